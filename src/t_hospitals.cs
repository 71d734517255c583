using MyGeneration.dOOdads;

namespace CivilProt
{
	/// <summary>
	/// Empty subclass; columns and queries all come from _t_hospitals.
	/// </summary>
	public class t_hospitals : _t_hospitals
	{
		public t_hospitals()
		{
		}
	}
}
