/*
 * Imports XML import files already in the working folder, using one importer session for the whole
 * batch, with an optional confirmation to the service per order. The order id comes from each
 * file's name. Loading the file and parsing the id both sit inside the per-file try block, so an
 * unreadable file or a bad name is printed, logged and skipped. The summary is logged after the
 * last file.
 */
using System;

using System.Collections.Generic;

using System.IO;

using System.Threading;

using log4net;

using Selletec.ErpLink.Properties;


namespace Selletec.ErpLink.Xml
{
    public class ImportCommand : ICommand
    {
        //--------------------------------------//

        private readonly SettingsBase _settings;

        private readonly IImporter _importer;

        private readonly FilterSettings _filter;

        private readonly OrderFileStorage _storage;

        private readonly bool _confirmOrders;


        //--------------------------------------//

        private static readonly ILog _log = Logger.Get<ImportCommand>();


        //--------------------------------------//


        public ImportCommand(CommandLineArguments arguments, SettingsBase settings, IImporter importer)
        {
            if (arguments == null) throw new ArgumentNullException("arguments");
            if (settings == null) throw new ArgumentNullException("settings");
            if (importer == null) throw new ArgumentNullException("importer");

            _filter = arguments.Filter ?? settings.Filter;
            _confirmOrders = arguments.ConfirmOrders;
            _settings = settings;
            _importer = importer;

            _storage = new OrderFileStorage(arguments.WorkingFolder);
        }


        public void Execute()
        {
            // The import files are read here, not the order files, and only the filter's OrderId
            // narrows the list.
            IList<string> files = _storage.GetImportFiles(_filter.OrderId, ".xml");
            Dialogs.ReportBatchSize(files);

            if (files.Count == 0) return;

            using(_importer.NewSession())
            {
                ProcessOrders(files);
            }
        }


        private void ProcessOrders(IEnumerable<string> files)
        {
            var summary = new ImportSummary();

            foreach (string file in files)
            {
                // The pause is skipped while the summary still reports empty, so no wait comes
                // before the first file.
                if (!summary.IsEmpty) MakeDelay();

                try
                {
                    Console.WriteLine(Resources.Text_ImportOrderFromFile, Path.GetFileName(file));

                    var document = XmlHelper.LoadXml(file);

                    // The document is loaded before the name is parsed. If either step fails,
                    // ProcessOrder never runs, so that file gets no summary entry, only console
                    // and log output.
                    ProcessOrder(ParseOrderId(file), document, summary);
                }
                catch(Exception ex)
                {
                    Console.WriteLine(Resources.Text_ErrorMessage, ex.Message);
                    _log.Error(ex);
                }
            }

            _log.Info(summary.GenerateReport());
        }


        private int ParseOrderId(string file)
        {
            string name = _storage.GetBatchName(file);
            int id;
            if(!Int32.TryParse(name, out id)) throw new InvalidOperationException(String.Format("File name is invalid. [File: \"{0}\"]", file));
            return id;
        }


        /// <summary>
        /// The outcome is recorded in the summary, and errors are then rethrown so the caller
        /// prints and logs them. A summary entry exists only for files whose XML loaded and whose
        /// name parsed.
        /// </summary>
        private void ProcessOrder(int orderId, System.Xml.XmlDocument orderDocument, ImportSummary summary)
        {
            try
            {
                string clientNumber = Import(orderDocument);

                // Confirm runs before LogSuccess. A failed confirmation is therefore recorded as
                // an error, even though the importer already created the order.
                Confirm(orderId, clientNumber);

                summary.LogSuccess(orderId, clientNumber);
            }
            catch (Exception ex)
            {
                summary.LogError(orderId, ex.Message);
                throw;
            }
        }


        private string Import(System.Xml.XmlDocument doc)
        {
            // Write keeps the importing text and its result on one console line. The result is Ok,
            // or the not-created text when the importer returns null.
            Console.Write(Resources.Text_Importing);

            string clientNumber = _importer.Import(doc);

            Console.WriteLine(clientNumber == null ? Resources.Text_SalesOrderNotCreated : Resources.Text_Ok);

            return clientNumber;
        }


        private void Confirm(int orderId, string clientNumber)
        {
            // Confirmation is sent only when a sales order was created and confirmation was
            // requested on the command line.
            if (clientNumber == null || !_confirmOrders) return;

            Console.Write(Resources.Text_SendClientOrderNumber);

            ServiceAgent.Current.OrderImportSuccess(orderId, clientNumber, _settings.UpdateOrderStatus);

            Console.WriteLine(Resources.Text_Ok);
        }
        

        /// <summary>
        /// A missing or non-positive ImportDelayMs means the next file starts without waiting.
        /// </summary>
        private void MakeDelay()
        {
            if (!_settings.ImportDelayMs.HasValue) return;

            if (_settings.ImportDelayMs.Value <= 0) return;

            Thread.Sleep(_settings.ImportDelayMs.Value);
        }
    }
}
