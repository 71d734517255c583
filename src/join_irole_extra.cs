using MyGeneration.dOOdads;

namespace CivilProt
{
	/// <summary>
	/// Empty subclass over the view join_irole_extra; read only.
	/// </summary>
	public class join_irole_extra : _join_irole_extra
	{
		public join_irole_extra()
		{
		}
	}
}
