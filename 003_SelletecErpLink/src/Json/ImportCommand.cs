/*
 * Imports JSON order files already in the working folder instead of fetching order data from the
 * service. Execute lists the files for the filter's order id, opens one importer session for the
 * whole batch, and hands each file's text to the importer. The order id used for confirmation and
 * the summary comes from the file name. Errors during import are printed and logged per file and
 * do not stop the batch.
 */
using System;

using System.Collections.Generic;

using System.IO;

using System.Threading;

using log4net;

using Selletec.ErpLink.Properties;


namespace Selletec.ErpLink.Json
{
    public class ImportCommand : ICommand
    {
        //--------------------------------------//

        private const string EXTENSION = ".json";


        //--------------------------------------//

        private readonly SettingsBase _settings;

        private readonly FilterSettings _filter;

        private readonly OrderFileStorage _storage;

        private readonly IImporter _importer;

        private readonly bool _confirmOrders;

        //--------------------------------------//

        private static readonly ILog _log = Logger.Get<ImportCommand>();

        //--------------------------------------//


        public ImportCommand(CommandLineArguments arguments, SettingsBase settings, IImporter importer)
        {
            if (arguments == null) throw new ArgumentNullException("arguments");
            if (settings == null) throw new ArgumentNullException("settings");
            if (importer == null) throw new ArgumentNullException("importer");

            // Execute reads OrderId from this filter, so a filter must come from either the
            // arguments or the settings.
            _filter = arguments.Filter ?? settings.Filter;
            _confirmOrders = arguments.ConfirmOrders;
            _settings = settings;
            _importer = importer;

            _storage = new OrderFileStorage(arguments.WorkingFolder);
        }


        public void Execute()
        {
            // Only the filter's OrderId narrows the file list; no other filter value plays a part
            // when importing from disk.
            IList<string> files = _storage.GetOrderFiles(_filter.OrderId, EXTENSION);
            Dialogs.ReportBatchSize(files);

            if (files.Count == 0) return;

            using(_importer.NewSession())
            {
                Import(files);
            }
        }


        private void Import(IEnumerable<string> files)
        {
            var summary = new ImportSummary();

            foreach (string file in files)
            {
                if (!summary.IsEmpty) MakeDelay();

                // The id is parsed outside the try block. A file name that is not a number
                // therefore throws out of the loop and ends the batch, instead of being logged
                // like an import error.
                int orderId = ParseOrderId(file);

                try
                {
                    string clientNumber = Import(orderId, file);

                    summary.LogSuccess(orderId, clientNumber);
                }
                catch (Exception ex)
                {
                    summary.LogError(orderId, ex.Message);
                    Console.WriteLine(Resources.Text_ErrorMessage, ex.Message);
                    _log.Error(ex);
                }
            }

            _log.Info(summary.GenerateReport());
        }


        private string Import(int orderId, string file)
        {
            Console.WriteLine(Resources.Text_ImportOrderFromFile, Path.GetFileName(file));

            string json = File.ReadAllText(file);

            string clientNumber = _importer.Import(json);

            // A null result from the importer means no sales order was made, so the not-created
            // text is printed instead of Ok.
            Console.WriteLine(clientNumber == null ? Resources.Text_SalesOrderNotCreated : Resources.Text_Ok);

            ConfirmOrder(orderId, clientNumber);

            return clientNumber;
        }


        private void ConfirmOrder(int orderId, string orderCode)
        {
            // Confirmation is sent only when a sales order was created and confirmation was
            // requested on the command line.
            if (orderCode == null || !_confirmOrders) return;

            Console.Write(Resources.Text_SendClientOrderNumber);

            ServiceAgent.Current.OrderImportSuccess(orderId, orderCode, _settings.UpdateOrderStatus);

            Console.WriteLine(Resources.Text_Ok);
        }


        /// <summary>
        /// The file's batch name must parse as an Int32. A name of 1234 gives 1234, while a
        /// non-numeric name raises InvalidOperationException with the full path.
        /// </summary>
        private int ParseOrderId(string file)
        {
            string name = _storage.GetBatchName(file);
            int id;
            if (!Int32.TryParse(name, out id)) throw new InvalidOperationException("File name is invalid. [File: \"" + file + "\"]");
            return id;
        }


        /// <summary>
        /// A missing or non-positive ImportDelayMs means no pause between files.
        /// </summary>
        private void MakeDelay()
        {
            if (!_settings.ImportDelayMs.HasValue) return;

            if (_settings.ImportDelayMs.Value <= 0) return;

            Thread.Sleep(_settings.ImportDelayMs.Value);
        }
    }
}
