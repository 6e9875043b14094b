namespace Selletec.ErpLink.Navision
{
	/// <summary>
	/// How the client connects to the Navision database (the Navision element of settings.xml).
	/// </summary>
	public class NavisionConnectionSettings
	{
		public string DriverType { get; set; }

		public string ServerName { get; set; }

		public string NetType { get; set; }

		public string DatabaseName { get; set; }

		public int CacheSize { get; set; }

		public bool UseCommitCache { get; set; }

		public bool UseWindowsAuthentication { get; set; }

		public string User { get; set; }

		public string Password { get; set; }

		public string CompanyName { get; set; }
	}
}
