/*
 * Runs the full XML pipeline for every order the filter selects. It downloads the order document,
 * optionally runs it through an XSLT transform, imports the result and optionally confirms the
 * client order number with the service. The transform and its extension arguments are loaded once
 * per run, inside the importer session, and then shared by every order. A failure in one order
 * goes to the console, the log, the summary and the error report, and the loop continues. The
 * summary is logged once all orders are done.
 */
using System;

using System.Collections.Generic;

using System.Threading;

using System.Xml;

using System.Xml.Xsl;


using log4net;

using Selletec.ErpLink.Properties;


namespace Selletec.ErpLink.Xml
{
    public class BatchCommand : ICommand
    {
        //--------------------------------------//

        private readonly SettingsBase _settings;

        private readonly IImporter _importer;

        private readonly FilterSettings _filter;

        private readonly OrderFileStorage _storage;

        private readonly bool _confirmOrders;

        private readonly string _xsltFile;

        private readonly ErrorReport _report;

        /// <summary>
        /// _transform and _extensions stay null until Execute calls InitializeTransform. A null
        /// transform means documents are imported untransformed.
        /// </summary>
        private XslCompiledTransform _transform;

        private XsltArgumentList _extensions;


        //--------------------------------------//

        private static readonly ILog _log = Logger.Get<BatchCommand>();


        //--------------------------------------//


        public BatchCommand(CommandLineArguments arguments, SettingsBase settings, IImporter importer, ErrorReport report)
        {
            if (arguments == null) throw new ArgumentNullException("arguments");
            if (settings == null) throw new ArgumentNullException("settings");
            if (importer == null) throw new ArgumentNullException("importer");
            if (report == null) throw new ArgumentNullException("report");

            _filter = arguments.Filter ?? settings.Filter;
            _confirmOrders = arguments.ConfirmOrders;
            _xsltFile = arguments.XsltFile;
            _settings = settings;
            _importer = importer;
            _report = report;

            _storage = new OrderFileStorage(arguments.WorkingFolder);
        }


        public void Execute()
        {
            IList<int> orderKeys = ServiceAgent.Current.GetOrderKeys(_filter);
            Dialogs.ReportBatchSize(orderKeys);

            if (orderKeys.Count == 0) return;

            using(_importer.NewSession())
            {
                // The transform is loaded after the empty-batch check, so nothing is fetched when
                // there is nothing to import. It is loaded before the loop so that every order
                // reuses it.
                InitializeTransform();                

                ProcessOrders(orderKeys);
            }
        }


        private void InitializeTransform()
        {
            _transform = ServiceAgent.Current.GetTransform(_xsltFile);

            // The importer adds its own XSLT extensions only if it implements IExtensionProvider.
            // Otherwise the as cast yields null and only the built-in extension object is added.
            _extensions = new ExtensionBuilder(_importer as IExtensionProvider).Build();
        }


        private void ProcessOrders(IEnumerable<int> orderKeys)
        {
            var summary = new ImportSummary();

            foreach (int id in orderKeys)
            {
                // The pause is skipped while the summary still reports empty, so no wait comes
                // before the first order.
                if (!summary.IsEmpty) MakeDelay();

                try
                {
                    string clientNumber = ProcessOrder(id);

                    summary.LogSuccess(id, clientNumber);
                }
                catch (Exception ex)
                {
                    Console.WriteLine(Resources.Text_ErrorMessage, ex.Message);
                    _log.Error(ex);

                    summary.LogError(id, ex.Message);

                    _report.Add(String.Format("Order #{0} import error: {1}", id, ex.Message));
                }
            }

            _log.Info(summary.GenerateReport());
        }


        private string ProcessOrder(int id)
        {
            Console.WriteLine(Resources.Text_ImportingOrder, id);

            XmlDocument orderXml = Download(id);

            // When no transform is loaded, Transform returns the downloaded document unchanged,
            // and that document is imported.
            XmlDocument importXml = Transform(id, orderXml);

            string clientNumber = Import(importXml);

            Confirm(id, clientNumber);

            Console.WriteLine(Resources.Text_SuccessMessageFormat, id, clientNumber ?? Resources.Text_SalesOrderNotCreated);

            return clientNumber;
        }


        private XmlDocument Download(int id)
        {
            Console.WriteLine(Resources.Text_Downloading);

            XmlDocument orderXml = ServiceAgent.Current.GetOrderDocument(id);

            // The raw order document is saved before the transform runs, so the original is kept
            // even if transforming or importing fails.
            _storage.SaveOrderFile(orderXml, Convert.ToString(id));

            return orderXml;
        }


        private XmlDocument Transform(int id, XmlDocument orderXml)
        {            
            if (_transform == null) return orderXml;

            Console.WriteLine(Resources.Text_Transforming);

            XmlDocument result = orderXml.Transform(_transform, _extensions);

            // The transformed document is saved separately as the import file under the same order
            // id.
            _storage.SaveImportFile(result, Convert.ToString(id));

            _log.Debug("Xsl transformation successfully completed.");

            return result;
        }


        private string Import(XmlDocument importXml)
        {
            Console.WriteLine(Resources.Text_Importing);

            return _importer.Import(importXml);
        }


        private void Confirm(int id, string clientNumber)
        {
            // Nothing is sent back when no sales order was created or when confirmation was not
            // requested.
            if (clientNumber == null || !_confirmOrders) return;

            Console.WriteLine(Resources.Text_SendClientOrderNumber);

            ServiceAgent.Current.OrderImportSuccess(id, clientNumber, _settings.UpdateOrderStatus);
        }


        /// <summary>
        /// A missing or non-positive ImportDelayMs disables the pause between orders.
        /// </summary>
        private void MakeDelay()
        {
            if (!_settings.ImportDelayMs.HasValue) return;

            if (_settings.ImportDelayMs.Value <= 0) return;

            Thread.Sleep(_settings.ImportDelayMs.Value);
        }
    }
}
