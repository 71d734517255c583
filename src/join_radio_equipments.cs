using MyGeneration.dOOdads;

namespace CivilProt
{
	/// <summary>
	/// Empty subclass over the view join_radio_equipments; read only.
	/// </summary>
	public class join_radio_equipments : _join_radio_equipments
	{
		public join_radio_equipments()
		{
		}
	}
}
