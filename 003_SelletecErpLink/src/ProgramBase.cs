using System;
using System.IO;
using System.Net.NetworkInformation;
using System.Reflection;
using log4net;
using Selletec.ErpLink.Contracts;

namespace Selletec.ErpLink
{
	using Log;


	/// <summary>
	/// Provides base type for console tools for LANREBEX.ERP
	/// </summary>
	public abstract class ProgramBase<TSettings>
		where TSettings : SettingsBase
	{
		private readonly ILog _log = LogManager.GetLogger(nameof(ProgramBase<TSettings>));

		/// <summary>
		/// Represents RESTful handler for uploading log-file
		/// </summary>
		private const string LOG_UPLOAD_HANDLER_NAME = "LogFile.ashx";


		private ImportProgram _importProgram;
		private string _logFileName;
		private bool _useJson;


		/// <summary>
		/// Gets command line arguments
		/// </summary>
		protected CommandLineArguments Arguments { get; private set; }

		/// <summary>
		/// Gets program settings
		/// </summary>
		protected TSettings Settings { get; private set; }

		/// <summary>
		/// Gets error report instance
		/// </summary>
		protected ErrorReport Report { get; private set; }

		/// <summary>
		/// Gets current log level for the tool
		/// </summary>
		protected LogLevel LogLevel { get; private set; }

		/// <summary>
		/// Encapsulate program main execution logic
		/// </summary>
		/// <param name="importProgram">Instance of <see cref="ImportProgram"/> class which describes client program in import operations</param>
		/// <param name="args">Arguments of current running program</param>
		/// <param name="useJson">Defines whether tool should process JSON and used File API v.2</param>
		public void Start(ImportProgram importProgram, string[] args, bool useJson = false)
		{
			// The importer program and JSON flag are stored before initialization because
			// ServiceAgent.Initialize and ResolveCommand read them later.
			_importProgram = importProgram;
			_useJson = useJson;

			// Any exception from init or the command is logged and printed here so the error
			// report and log upload below still run.
			try
			{
				// Init program
				if (!InitProgram(args))
					return;

				// ObtainCredentials is handled before ResolveCommand, so it never needs a case in
				// either command switch.
				if (Arguments.Command == CommandName.ObtainCredentials)
				{
					ObtainCredentials();
					return;
				}

				// Resolve main command and invoke it
				var command = ResolveCommand(Arguments.Command);
				command.Execute();
			}
			catch (Exception ex)
			{
				_log.Error(ex);

				Console.WriteLine(Properties.Resources.Text_UnhandledErrorFormat, ex.Message);
			}

			// Report and Settings stay null when start-up fails before they are set: the report is
			// sent when there is one, and the log is uploaded once the settings are loaded.
			if (Report != null)
				Report.Send();

			if (Settings == null)
				return;

			// Send current log to the server for diagnistics
			UploadLastLog();
		}

		/// <summary>
		/// Default does nothing but log; tools that support credential retrieval override this.
		/// </summary>
		protected virtual void ObtainCredentials()
		{
			_log.Info("Obtaining auth credentials does not supported by this version of tool");
		}

		/// <summary>
		/// Initializes current program
		/// </summary>
		/// <param name="args">Arguments which specified for current running program</param>
		protected bool InitProgram(string[] args)
		{
			// Initialize Log4Net
			_logFileName = Log.Configuration.InitializeLog4Net();

			// Logging starts only after InitializeLog4Net, so these lines land in the file that
			// may later be uploaded.
			_log.InfoFormat("Utility: {0}", PrepareUtilityDescription());
			_log.InfoFormat("Version: {0}{1}", Assembly.GetEntryAssembly().GetName().Version, SettingsBase.Is64BitApp ? "[x64]" : "[x86]");

			// Parse command-line arguments
			Arguments = CommandLineArguments.Parse(args);

			// Parse has already printed the error and usage text, so returning false just ends the
			// run quietly.
			if (Arguments == null)
				return false;

			// Load all program settings
			Settings = SettingsBase.LoadFromXml<TSettings>(Arguments.SettingsFile);

			if (Settings == null)
				return false;

			// ServiceAgent must be initialized from the settings before ConfigureLogLevel, which
			// may ask the server for the level.
			_log.InfoFormat("Account: {0}", Settings.Email);

			// Global settings
			ServiceAgent.Initialize(_importProgram, Settings);

			ConfigureLogLevel();

			// Create error report and restore captured errors
			Report = new ErrorReport(Settings);

			// The error report is created last, so a failure in any earlier step leaves Report
			// unset.
			return true;
		}
		
		/// <summary>
		/// Produces command instance from specified command name.
		/// </summary>
		/// <param name="command">Command name.</param>
		/// <returns>New command instance.</returns>
		protected virtual ICommand ResolveCommand(CommandName command)
		{
			// Export resolves the same way in both modes; every other command depends on the JSON
			// flag.
			switch(command)
			{
				// "E"xport command is not default
				case CommandName.Export:
					return new ExportCommand(Arguments, Settings, CreateExporter, Report);
			}

			return _useJson ? ResolveJsonCommand(command) : ResolveXmlCommand(command);
		}

		private ICommand ResolveXmlCommand(CommandName command)
		{
			switch (command)
			{
				// Transform has no JSON counterpart, so in JSON mode it falls to the default and
				// throws.
				default:
					throw NotSupportedCommand(command);

				case CommandName.Get:
					return new Xml.GetCommand(Arguments, Settings);

				case CommandName.Transform:
					return new Xml.TransformCommand(Arguments, Settings, CreateImporter());

				case CommandName.Import:
					return new Xml.ImportCommand(Arguments, Settings, CreateImporter());

				case CommandName.Batch:
					return new Xml.BatchCommand(Arguments, Settings, CreateImporter(), Report);
			}
		}

		private ICommand ResolveJsonCommand(CommandName command)
		{
			switch (command)
			{
				default:
					throw NotSupportedCommand(command);

				case CommandName.Get:
					return new Json.GetCommand(Arguments, Settings);

				case CommandName.Import:
					return new Json.ImportCommand(Arguments, Settings, CreateJsonImporter(Settings));

				case CommandName.Batch:
					return new Json.BatchCommand(Arguments, Settings, CreateJsonImporter(Settings), Report);
			}
		}

		/// <summary>
		/// Creates importer on demand.
		/// </summary>
		protected virtual Json.IImporter CreateJsonImporter(TSettings settings) {
			// Subclasses override the factory methods only for the commands they support; the base
			// versions throw so that an unsupported command fails loudly.
			throw new NotSupportedException("Program does not support import.");
		}
		/// <summary>
		/// Creates importer on demand.
		/// </summary>
		protected virtual Xml.IImporter CreateImporter()
		{
			throw new NotSupportedException("Program does not support import.");
		}

		/// <summary>
		/// Creates exporter on demand.
		/// </summary>
		/// <param name="settings">Collection of export-specific settings.</param>
		protected virtual IExporter CreateExporter(ExportSettings settings)
		{
			throw new NotSupportedException("Program does not support export.");
		}

		/// <summary>
		/// This helper throws itself rather than returning, so the "throw" at its call sites is
		/// never reached.
		/// </summary>
		protected NotSupportedException NotSupportedCommand(CommandName command) {
			throw new NotSupportedException($"Command is not supported: {command}");
		}

		/// <summary>
		/// Stores and upload log-file with application diagnostics info on server for future analysis by adminitrator
		/// </summary>
		private void UploadLastLog()
		{
			_log.Info(string.Format("Uploading log content. [FileName: \"{0}\" SendReport: \"{1}\"]", _logFileName, Settings.SendReport));

			// An empty log file name means Log4Net produced no file, so there is nothing to
			// upload.
			if (string.IsNullOrEmpty(_logFileName))
				return;

			if (!Settings.SendReport)
				return;

			// LogManager.Shutdown flushes and closes the appenders so the file can be read in
			// full; after it, the _log calls below are not written.
			try
			{
				// Flushing log file
				LogManager.Shutdown();

				Console.Write("Generating report... ");
				var bytes = File.ReadAllBytes(_logFileName);
				var fileName = Path.GetFileName(_logFileName);

				// Send log file to the server
				ServiceAgent.Current.UploadFile(LOG_UPLOAD_HANDLER_NAME, fileName, bytes, null);

				_log.Info("Log content is uploaded.");
				Console.WriteLine("Done");
			}
			catch (Exception ex)
			{
				// An upload failure is printed and swallowed so it never masks the command's own
				// result.
				Console.WriteLine(ex.Message);
				_log.Error("Error uploading log content.", ex);
			}
		}

		private static string PrepareUtilityDescription()
		{
			// The current directory is stripped from the command line so the log shows a relative
			// invocation; for example, the quoted path to "tool.exe" followed by -get becomes:
			// tool.exe" -get.
			var commandLine = Environment.CommandLine;

			if (!string.IsNullOrEmpty(Environment.CurrentDirectory))
				commandLine = commandLine
					.Replace(Environment.CurrentDirectory, string.Empty);

			// Remove leading chars: \ /
			// Remove trailing chars: space "
			return commandLine
				.TrimStart('"', '\\', '/')
				.TrimEnd(' ', '"');
		}

		/// <summary>
		/// A level given on the command line wins; only when it is absent is the server asked.
		/// </summary>
		private void ConfigureLogLevel()
		{
			var hierarchy = (log4net.Repository.Hierarchy.Hierarchy) LogManager.GetRepository();

			// Override log level from command line
			if (Arguments.LogLevel != null)
			{
				LogLevel = Arguments.LogLevel.Value;

				hierarchy.Root.Level = GetLog4NetLevel( Arguments.LogLevel.Value);
			}

			// Request log level from remote server
			else
			{
				LogLevel = ServiceAgent.Current.GetLogLevel();
				hierarchy.Root.Level = GetLog4NetLevel(LogLevel);
			}
		}

		private log4net.Core.Level GetLog4NetLevel(LogLevel logLevel)
		{
			switch (logLevel)
			{
				case Contracts.LogLevel.info:
					return log4net.Core.Level.Info;
				case Contracts.LogLevel.debug:
					return log4net.Core.Level.Debug;
				// Any level other than info and debug, including radar from -verbose, turns on
				// every log4net level.
				default:
					return log4net.Core.Level.All;
			}
		}
	}
}
