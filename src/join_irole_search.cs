using MyGeneration.dOOdads;

namespace CivilProt
{
	/// <summary>
	/// Empty subclass over the view join_irole_search; read only.
	/// </summary>
	public class join_irole_search : _join_irole_search
	{
		public join_irole_search()
		{
		}
	}
}
