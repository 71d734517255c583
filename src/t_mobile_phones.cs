using MyGeneration.dOOdads;

namespace CivilProt
{
	/// <summary>
	/// Empty subclass; columns and queries all come from _t_mobile_phones.
	/// </summary>
	public class t_mobile_phones : _t_mobile_phones
	{
		public t_mobile_phones()
		{
		}
	}
}
