using MyGeneration.dOOdads;

namespace CivilProt
{
	/// <summary>
	/// Empty subclass over the view join_materials; read only.
	/// </summary>
	public class join_materials : _join_materials
	{
		public join_materials()
		{
		}
	}
}
