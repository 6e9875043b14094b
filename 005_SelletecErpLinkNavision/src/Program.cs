using log4net;

namespace Selletec.ErpLink.Navision
{
	/// <summary>
	/// Base class for Navision programs.
	/// </summary>
	public abstract class NavisionProgram : ProgramBase<Settings>
	{
		/// <summary>
		/// Get navision provider depends on settings.
		/// </summary>
		/// <param name="settings">Navision connection settings.</param>
		/// <returns>Navision provider.</returns>
		protected abstract NavisionProvider GetNavisionProvider(NavisionConnectionSettings settings);

		/// <summary>
		/// Settings.Navision is not checked here; a null provider makes the Importer constructor
		/// throw.
		/// </summary>
		protected override Xml.IImporter CreateImporter()
		{
			return new Importer(GetNavisionProvider(Settings.Navision), Settings.Tables);
		}
	}
}
