/*
 * Downloads each order the filter selects from the service, one at a time. Each order's JSON is
 * saved to the working folder and passed to the importer, and the resulting client order number
 * can optionally be sent back to the service. All orders run inside a single importer session.
 * When one order fails, the error is recorded and the loop moves on to the next order. A summary
 * of successes and errors is logged at the end.
 */
using System;

using System.Collections.Generic;

using System.Threading;


using log4net;

using Selletec.ErpLink.Properties;


namespace Selletec.ErpLink.Json
{
    internal class BatchCommand : ICommand
    {
        //--------------------------------------//

        private const string JSON = ".json";

        //--------------------------------------//

        private readonly FilterSettings _filter;

        private readonly SettingsBase _settings;

        private readonly OrderFileStorage _storage;

        private readonly ErrorReport _report;

        private readonly IImporter _importer;

        private readonly bool _confirmOrders;

        private static readonly ILog _log = Logger.Get<BatchCommand>();

        //--------------------------------------//


        public BatchCommand(CommandLineArguments arguments, SettingsBase settings, IImporter importer, ErrorReport report)
        {
            if (arguments == null) throw new ArgumentNullException("arguments");
            if (settings == null) throw new ArgumentNullException("settings");
            if (importer == null) throw new ArgumentNullException("importer");
            if (report == null) throw new ArgumentNullException("report");

            // A filter given on the command line takes precedence; the settings filter is used
            // only when the argument's filter is null.
            _filter = arguments.Filter ?? settings.Filter;
            _confirmOrders = arguments.ConfirmOrders;
            _settings = settings;
            _importer = importer;
            _report = report;

            _storage = new OrderFileStorage(arguments.WorkingFolder);
        }


        public void Execute()
        {
            IList<int> orderKeys = ServiceAgent.Current.GetOrderKeys(_filter);
            Dialogs.ReportBatchSize(orderKeys);

            // Returning here, before NewSession, means no importer session is opened for an empty
            // batch.
            if (orderKeys.Count == 0) return;

            using(_importer.NewSession())
            {
                ProcessOrders(orderKeys);
            }
        }


        private void ProcessOrders(IEnumerable<int> orderKeys)
        {
            var summary = new ImportSummary();

            foreach(int id in orderKeys)
            {
                // The pause is skipped while the summary still reports empty, so no wait comes
                // before the first order. With three orders and a positive delay setting, the loop
                // sleeps twice.
                if (!summary.IsEmpty) MakeDelay();

                try
                {
                    string clientNumber = Process(id);

                    summary.LogSuccess(id, clientNumber);
                }
                catch (Exception ex)
                {
                    // Catching every exception keeps one bad order from stopping the batch. The
                    // message goes to the console, the log, the shared error report and the
                    // summary.
                    Console.WriteLine(Resources.Text_ErrorMessage, ex.Message);
                    _log.Error(ex);

                    _report.Add(String.Format("Order #{0} import error: {1}", id, ex.Message));

                    summary.LogError(id, ex.Message);
                }
            }

            _log.Info(summary.GenerateReport());
        }


        /// <summary>
        /// The steps run in the order download, import, confirm. An exception at any step skips the
        /// rest, so an order is confirmed only after the importer returns. The downloaded file
        /// stays on disk even when the import fails.
        /// </summary>
        private string Process(int id)
        {
            Console.WriteLine(Resources.Text_ImportingOrder, id);

            string orderJson = Download(id);

            string clientNumber = Import(orderJson);

            Confirm(id, clientNumber);

            // A null client number means the importer created no sales order, so the line shows
            // the not-created text instead of a number.
            Console.WriteLine(Resources.Text_SuccessMessageFormat, id, clientNumber ?? Resources.Text_SalesOrderNotCreated);

            return clientNumber;
        }


        private void Confirm(int id, string clientNumber)
        {
            // Nothing is sent back when no sales order was created or when confirmation was not
            // requested on the command line.
            if (clientNumber == null || !_confirmOrders) return;

            Console.WriteLine(Resources.Text_SendClientOrderNumber);

            ServiceAgent.Current.OrderImportSuccess(id, clientNumber, _settings.UpdateOrderStatus);
        }


        private string Import(string orderJson)
        {
            Console.WriteLine(Resources.Text_Importing);

            return _importer.Import(orderJson);
        }


        private string Download(int id)
        {
            Console.WriteLine(Resources.Text_Downloading);

            string orderJson = ServiceAgent.Current.GetOrderJson(new int[] { id });

            // The file is written before the import starts, with the order id as its name and
            // .json as its extension.
            _storage.SaveOrderFile(orderJson, Convert.ToString(id), JSON);

            return orderJson;
        }


        /// <summary>
        /// A missing or non-positive ImportDelayMs disables the pause; otherwise the current thread
        /// sleeps that many milliseconds.
        /// </summary>
        private void MakeDelay()
        {
            if (!_settings.ImportDelayMs.HasValue) return;

            if (_settings.ImportDelayMs.Value <= 0) return;

            Thread.Sleep(_settings.ImportDelayMs.Value);
        }
    }
}
