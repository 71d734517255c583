/*
 * Role assignment rows; this Load hides the base Load and fetches the row whose Jir_key equals
 * iroleId.
 */
using MyGeneration.dOOdads;

namespace CivilProt
{
	public class j_individuals_roles : _j_individuals_roles
	{
		public static readonly string[] roleColumns = {
      "jir_cellphone", "jir_email",
      "jir_phone", "jir_fax"};

		public new bool Load(int iroleId)
		{
			base.Where.Jir_key.Value = iroleId;
			return base.Query.Load();
		}
	}
}
