/*
 * Derives from _j_individual_visibility, adding only an empty public constructor.
 */
using MyGeneration.dOOdads;

namespace CivilProt
{
  public class j_individual_visibility : _j_individual_visibility
  {
      public j_individual_visibility()
      {
      }
  }
}
