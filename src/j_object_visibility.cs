/*
 * Empty subclass of _j_object_visibility, adding only a parameterless constructor.
 */
using MyGeneration.dOOdads;

namespace CivilProt
{
	public class j_object_visibility : _j_object_visibility
	{
		public j_object_visibility()
		{
		}
	}
}
