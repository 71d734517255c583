using MyGeneration.dOOdads;

namespace CivilProt
{
	/// <summary>
	/// Empty subclass over the view join_mobile_phones; read only.
	/// </summary>
	public class join_mobile_phones : _join_mobile_phones
	{
		public join_mobile_phones()
		{
		}
	}
}
