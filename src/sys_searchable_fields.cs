using MyGeneration.dOOdads;

namespace CivilProt
{
	/// <summary>
	/// Empty subclass; the fields searched per class come from _sys_searchable_fields.
	/// </summary>
	public class sys_searchable_fields : _sys_searchable_fields
	{
		public sys_searchable_fields()
		{
		}
	}
}
