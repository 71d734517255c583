using MyGeneration.dOOdads;

namespace CivilProt
{
	/// <summary>
	/// Empty subclass over the view join_equipments; read only.
	/// </summary>
	public class join_equipments : _join_equipments
	{
		public join_equipments()
		{
		}
	}
}
