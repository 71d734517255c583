using MyGeneration.dOOdads;

namespace CivilProt
{
	/// <summary>
	/// Empty subclass over the view join_radio_links; read only.
	/// </summary>
	public class join_radio_links : _join_radio_links
	{
		public join_radio_links()
		{
		}
	}
}
