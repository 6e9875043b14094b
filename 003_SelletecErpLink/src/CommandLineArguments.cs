/*
 * Turns the program's argument array into a settings object in one pass: Parse creates an instance
 * with defaults, ParseInternal walks the arguments in order and fills the properties, and any
 * exception is caught in Parse, which prints the message and the usage text and returns null. That
 * includes the missing-command check at the end. A later argument of the same kind overwrites an
 * earlier one, and Filter is created only when a filter argument appears, so it stays null
 * otherwise.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using Selletec.ErpLink.Contracts;

namespace Selletec.ErpLink
{


    /// <summary>
    /// Provides program arguments and paramters
    /// </summary>
    public class CommandLineArguments
    {
        /// <summary>
        /// Exact pattern for the fd: and td: values, which is also passed into the usage text so
        /// the help shows the format the parser expects.
        /// </summary>
        private const string DATE_FORMAT = "dd/MM/yyyy";

        public string ExternalNumber { get; private set; }
        public FilterSettings Filter { get; private set; }
        public CommandName Command { get; private set; }
        public string WorkingFolder { get; private set; }
        public string SettingsFile { get; private set; }
        public string XsltFile { get; private set; }
        public bool ConfirmOrders { get; private set; }
        public bool EnablePurchaseProcessing { get; private set; }
        public string ExportQuery { get; private set; }
        public string ExportSettingsFile { get; private set; }
        /// <summary>
        /// Null means neither -debug nor -verbose was given; this setter is public, unlike the
        /// others.
        /// </summary>
        public LogLevel? LogLevel { get; set; }



        /// <summary>
        /// Initializes new instance of <see cref="CommandLineArguments"/> class with default parameters
        /// </summary>
        public CommandLineArguments()
        {
            // These defaults hold until an s: or noflag argument overrides them.
            SettingsFile = "settings.xml";
			ConfirmOrders = true;
        }

        /// <summary>
        /// Callers must treat null as a failed parse, because the error and the usage text have
        /// already been written to the console by then.
        /// </summary>
        public static CommandLineArguments Parse(string[] args)
        {
            var instance = new CommandLineArguments();

            try
            {
                instance.ParseInternal(args);

                return instance;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                WriteUsageInfo();
                return null;
            }
        }

        private void ParseInternal(IEnumerable<string> args)
        {
            foreach (var arg in args)
            {
                // These exact matches must come before the generic "-" branch, otherwise "debug"
                // would reach Enum.Parse as a command name and fail.
                if (arg.Equals("-debug"))
                    LogLevel = Contracts.LogLevel.debug;

                else if (arg.Equals("-verbose"))
                    LogLevel = Contracts.LogLevel.radar;

                // A command has "-" prefix in CLI
                else if (arg.StartsWith("-"))
                    Command = (CommandName)Enum.Parse(typeof(CommandName), arg.Substring(1), true);

                else if (arg.StartsWith("s:"))
                    SettingsFile = arg.Substring(2);

                else if (arg.StartsWith("f:"))
                    WorkingFolder = arg.Substring(2);

                else if (arg.StartsWith("xslt:"))
                    XsltFile = arg.Substring(5);

                else if (arg.StartsWith("o:"))
                {
                    // Each filter branch creates the settings object on first use, so several
                    // filter arguments, e.g. "o:42 p", build up one instance.
                    if (Filter == null)
                        Filter = new FilterSettings();

                    // A non-numeric value such as "o:abc" throws FormatException, which makes
                    // Parse return null.
                    Filter.OrderId = int.Parse(arg.Substring(2));
                }

                else if (arg.StartsWith("fd:"))
                {
                    if (Filter == null)
                        Filter = new FilterSettings();

                    // ParseExact rejects any text that does not match DATE_FORMAT, such as a value
                    // with dashes instead of slashes, and the failure ends parsing through Parse's
                    // catch.
                    Filter.FromDate = DateTime.ParseExact(arg.Substring(3), DATE_FORMAT, CultureInfo.InvariantCulture);
                }

                else if (arg.StartsWith("td:"))
                {
                    if (Filter == null)
                        Filter = new FilterSettings();

                    Filter.ToDate = DateTime.ParseExact(arg.Substring(3), DATE_FORMAT, CultureInfo.InvariantCulture);
                }

                else if (arg.StartsWith("l:"))
                {
                    if (Filter == null)
                        Filter = new FilterSettings();

                    // The count is stored as given, so zero or negative values pass through
                    // unchanged.
                    Filter.LastDaysCount = int.Parse(arg.Substring(2));
                }

                else if (arg.StartsWith("en:"))
                {
                    ExternalNumber = arg.Substring(3);
                }

                else if (arg.StartsWith("eq:"))
                    ExportQuery = arg.Substring(3);

                else if (arg.StartsWith("exf:"))
                    ExportSettingsFile = arg.Substring(4);

                else if (arg.Equals("p"))
                {
                    if (Filter == null)
                        Filter = new FilterSettings();

                    Filter.OnlyPrinted = true;
                }

                else if (arg.Equals("all"))
                {
                    if (Filter == null)
                        Filter = new FilterSettings();

                    Filter.CheckStatus = false;
                }

                else if (arg.Equals("purchase"))
                {
                    EnablePurchaseProcessing = true;
                }

                else if (arg.Equals("noflag"))
                {
                    // noflag turns off the ConfirmOrders default set in the constructor, and words
                    // that match none of the branches are skipped without error.
                    ConfirmOrders = false;
                }
            }

            // Command must be specified
            if (Command == CommandName.None)
                throw new InvalidOperationException("Command is not specified.");
        }

        /// <summary>
        /// Prints in standard output tool description and usage help
        /// </summary>
        public static void WriteUsageInfo()
        {
            var assemblyName = Assembly.GetEntryAssembly().GetName();

            // The resource text is a format string filled with the entry assembly's name, its
            // version and the date pattern, in that order.
            Console.WriteLine(Properties.Resources.Text_ToolUsingHelp, assemblyName.Name, assemblyName.Version, DATE_FORMAT);
        }
    }
}
