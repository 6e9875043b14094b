using System;
using System.Text;

namespace Selletec.ErpLink
{
	/// <summary>
	/// Represents the application error report.
	/// </summary>
	public class ErrorReport
	{
		private readonly string _adminEmail;
		private readonly StringBuilder _report;

		/// <summary>
		/// Initializes a new instance of the <see cref="ErrorReport"/> class.
		/// </summary>
		/// <param name="settings">The application settings.</param>
		public ErrorReport(SettingsBase settings)
		{
			if (settings == null)
			{
				throw new ArgumentNullException("settings");
			}

			// The address is read once here, so later changes to the settings do not affect this
			// report.
			_adminEmail = settings.AdminEmail;
			_report = new StringBuilder();
		}
		
		/// <summary>
		/// Adds the specified message to the error report.
		/// </summary>
		/// <param name="message">The message.</param>
		public void Add(string message)
		{
			_report.AppendLine(message);
		}

		/// <summary>
		/// Sends the error report to administrator.
		/// </summary>
		public void Send()
		{
			// Nothing is sent when no message was added, so a run without errors produces no
			// report.
			if (_report.Length > 0)
			{
				ServiceAgent.Current.PostExceptionReport(_report.ToString(), _adminEmail);	
			}
		}
	}
}
