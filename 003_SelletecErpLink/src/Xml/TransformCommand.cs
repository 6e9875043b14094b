/*
 * Runs an XSLT stylesheet over each stored XML order file and saves each output as an import file.
 * Execute gets the compiled transform, lists the matching files in the working folder and reports
 * how many there are. It then opens an optional session, builds the extension arguments once and
 * transforms the files one at a time, so every file in a run shares the same argument list. A file
 * that fails is printed and logged, and the loop goes on to the next file. A second class offers
 * case, date and version helper methods whose signatures use strings and numbers.
 */
using System.Globalization;
using System.Xml;
using System.Xml.Xsl;
using log4net;

namespace Selletec.ErpLink.Xml
{
    public class TransformCommand : ICommand
    {
        private static readonly ILog _log = Logger.Get<TransformCommand>();

        private readonly IExtensionProvider _extensionProvider;
        private readonly ISession           _session;
        private readonly FilterSettings     _filter;
        private readonly OrderFileStorage   _storage;
        private readonly string             _xsltFile;

        public TransformCommand(CommandLineArguments arguments, SettingsBase settings,
                                IExtensionProvider extensionProvider = null, ISession session = null)
        {
            if (arguments == null)
                throw new System.ArgumentNullException("arguments");
            if (settings == null)
                throw new System.ArgumentNullException("settings");

            // A filter given on the command line wins; the settings filter is used only when none
            // was passed.
            _filter = arguments.Filter ?? settings.Filter;
            _xsltFile = arguments.XsltFile;
            _extensionProvider = extensionProvider;
            _session = session;
            _storage = new OrderFileStorage(arguments.WorkingFolder);
        }

        /// <summary>
        /// The importer serves as extension provider and session only when it implements those
        /// interfaces; otherwise both stay null.
        /// </summary>
        public TransformCommand(CommandLineArguments arguments, SettingsBase settings, IImporter importer)
            : this(arguments, settings, importer as IExtensionProvider, GetSession(importer))
        {
        }

        public void Execute()
        {
            var transformer = ServiceAgent.Current.GetTransform(_xsltFile);
            // When no transform is returned, no files are read or written.
            if (transformer == null)
                return;

            var files = _storage.GetOrderFiles(_filter.OrderId, ".xml");
            Dialogs.ReportBatchSize(files);
            // The count is reported before this check, so an empty batch is still shown to the
            // user.
            if (files.Count == 0)
                return;

            // A using block accepts a null value, so with no session the orders are still
            // transformed, just outside any session.
            using (_session?.NewSession())
            {
                var extensions = new ExtensionBuilder(_extensionProvider).Build();
                TransformOrders(files, transformer, extensions);
            }
        }

        private static ISession GetSession(IImporter importer)
        {
            // A session is returned only when the importer is also an extension provider.
            return importer is IExtensionProvider ? importer as ISession : null;
        }

        private void TransformOrders(System.Collections.Generic.IEnumerable<string> files, XslCompiledTransform transform, XsltArgumentList extensions)
        {
            foreach (var file in files)
            {
                try
                {
                    TransformFile(file, transform, extensions);
                }
                catch (System.Exception error)
                {
                    System.Console.WriteLine(Properties.Resources.Text_ErrorMessage, error.Message);
                    _log.Error(error);
                }
            }
        }

        private void TransformFile(string file, XslCompiledTransform transform, XsltArgumentList extensions)
        {
            System.Console.WriteLine(Properties.Resources.Text_TransformingFile, System.IO.Path.GetFileName(file));
            System.Console.Write(Properties.Resources.Text_Transforming);

            // Xsl transformation
            var transformer = XmlHelper.LoadXml(file);
            var result = transformer.Transform(transform, extensions);

            // The output file takes the batch name derived from the source file's path.
            _storage.SaveImportFile(result, _storage.GetBatchName(file));

            _log.Debug("Xsl transformation successfully completed.");
            System.Console.WriteLine(Properties.Resources.Text_Ok);
        }
    }

    internal class WmxTransformationExtension
    {
        public string UpperCase(string arg)
        {
            // A null argument gives null instead of throwing an exception.
            return arg?.ToUpper(CultureInfo.CurrentCulture);
        }

        public string LowerCase(string arg)
        {
            return arg?.ToLower(CultureInfo.CurrentCulture);
        }

        /// <summary>
        /// Negative days move the date backwards; the time part and offset handling follow
        /// XmlDateTimeSerializationMode.RoundtripKind, so a UTC date stays UTC.
        /// </summary>
        public string AddDaysToDate(string date, double days)
        {
            return XmlConvert.ToString(
                XmlConvert.ToDateTime(date, XmlDateTimeSerializationMode.RoundtripKind).AddDays(days),
                XmlDateTimeSerializationMode.RoundtripKind);
        }

        public int DaysSince(string date)
        {
            var dt = XmlConvert.ToDateTime(date, XmlDateTimeSerializationMode.Unspecified).Date;
            // Counts whole days from the date part to today; for example, yesterday gives 1 and
            // tomorrow gives -1.
            return (int)(System.DateTime.Today - dt).TotalDays;
        }

        public int Version()
        {
            System.Version version = System.Reflection.Assembly.GetEntryAssembly().GetName().Version;
            // Packs the major and minor numbers into one integer; for example, version 2.5 gives
            // 2005.
            return version.Major*1000 + version.Minor;
        }

    }

}
