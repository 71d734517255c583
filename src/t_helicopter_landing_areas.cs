/*
 * Derives from _t_helicopter_landing_areas, adding only an empty public constructor.
 */
using MyGeneration.dOOdads;

namespace CivilProt
{
  public class t_helicopter_landing_areas : _t_helicopter_landing_areas
  {
    public t_helicopter_landing_areas()
    {
    }
  }
}
