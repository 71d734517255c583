/*
 * Derives from _j_classes_functions, adding only an empty public constructor.
 */
using MyGeneration.dOOdads;

namespace CivilProt
{
	public class j_classes_functions : _j_classes_functions
	{
		public j_classes_functions()
		{
		}
	}
}
