/*
 * Runs one export pass. Settings come from the XML file named on the command line, or from the
 * service when that yields nothing. The queries are narrowed to the one named on the command line,
 * if any. An exporter built by the injected factory then runs each query inside a single session.
 * A failing query is printed, logged and added to the shared error report, and the loop goes on
 * with the next query.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using log4net;
using Selletec.ErpLink.Contracts;
using Selletec.ErpLink.Properties;

namespace Selletec.ErpLink
{
	/// <summary>
	/// Represents the command "Export".
	/// </summary>
	public class ExportCommand : ICommand
	{
		private static readonly ILog _log = Logger.Get<ExportCommand>();

		private readonly Func<ExportSettings, IExporter> _exporterFactory;
		private readonly string _settingsFile;
		private readonly string _queryName;
		private readonly ErrorReport _report;

		/// <summary>
		/// Initializes a new instance of the <see cref="ExportCommand"/> class.
		/// </summary>
		/// <param name="arguments">The command line arguments.</param>
		/// <param name="settings">The application settings.</param>
		/// <param name="exporterFactory">The exporter factory.</param>
		/// <param name="report">The error report.</param>
		public ExportCommand(CommandLineArguments arguments, SettingsBase settings, Func<ExportSettings, IExporter> exporterFactory, ErrorReport report)
		{
			if (arguments == null)
			{
				throw new ArgumentNullException("arguments");
			}
			if (settings == null)
			{
				throw new ArgumentNullException("settings");
			}
			if (exporterFactory == null)
			{
				throw new ArgumentNullException("exporterFactory");
			}
			if (report == null)
			{
				throw new ArgumentNullException("report");
			}

			_settingsFile = arguments.ExportSettingsFile;
			_queryName = arguments.ExportQuery;
			_exporterFactory = exporterFactory;
			_report = report;
		}

		/// <summary>
		/// Executes this instance.
		/// </summary>
		public void Execute()
		{
			// The service is asked only when no file is named or deserializing the file returns
			// null.
			var exportSettings = LoadSettingsFromFile(_settingsFile) ?? GetExportSettings();
			if (exportSettings == null)
			{
				Console.WriteLine(Resources.Text_NoExportSettings);
				return;
			}

			// Matching is exact and case-sensitive, and every query with that name is kept; for
			// example, a filter of "Orders" skips a query named "orders".
			var exportQueries =
				!string.IsNullOrEmpty(_queryName)
					? exportSettings.Queries.Where(query => _queryName == query.Name).ToList()
					: exportSettings.Queries.ToList();

			if (exportQueries.Count == 0)
			{
				Console.WriteLine(Resources.Text_NoExportQueries);
				return;
			}

			var exporter = _exporterFactory(exportSettings);
			// If the exporter implements ISession, NewSession opens it and disposal closes it;
			// otherwise NewSession returns null, which using accepts.
			using (exporter.NewSession())
			{
				Export(exporter, exportQueries);
			}

			_log.Info("Export finished.");
		}

		private void Export(IExporter exporter, ICollection<ExportQuery> exportQueries)
		{
			if (exportQueries.Count > 1)
			{
				Console.WriteLine(string.Format("{0} export queries.", exportQueries.Count));
			}
			foreach (var exportQuery in exportQueries)
			{
				Console.WriteLine("Processing export query \"" + exportQuery.Name + "\"... ");
				// The catch is per query, so one failure does not stop the remaining queries.
				try
				{
					exporter.Export(exportQuery);
				}
				catch (Exception ex)
				{
					Console.WriteLine(Resources.Text_ErrorMessage, ex.Message);
					_log.Error(ex);
					_report.Add("Query " + exportQuery.Name + " export error: " + ex.Message);
				}
			}
		}

		private ExportSettings GetExportSettings()
		{
			// Write leaves the line open so that the Ok text completes it; a service exception
			// propagates out of Execute.
			Console.Write(Resources.Text_LoadingExportSettingsFromService);
			var settings = ServiceAgent.Current.GetExportSettings();
			Console.WriteLine(Resources.Text_Ok);
			return settings;
		}

		private ExportSettings LoadSettingsFromFile(string exportSettingsFile)
		{
			if (string.IsNullOrEmpty(exportSettingsFile))
			{
				return null;
			}
			var xmlFileContent = File.ReadAllText(exportSettingsFile);
			return (ExportSettings)XmlHelper.DeserializeXml(typeof(ExportSettings), xmlFileContent);
		}
	}
}
