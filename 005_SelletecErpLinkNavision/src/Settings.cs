/*
 * Holds Navision connection settings and table names; the constructor creates a default
 * TableNames.
 */
namespace Selletec.ErpLink.Navision
{
	public class Settings : SettingsBase
	{
		public NavisionConnectionSettings Navision { get; set; }

		public TableNames Tables { get; set; }

		public Settings()
		{
			Tables = new TableNames();
		}
	}
}
