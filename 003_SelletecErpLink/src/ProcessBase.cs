/*
 * Moves orders through three stages: it downloads them from the service as XML, transforms them
 * with XSLT, and imports them through an IImporter. GetOrders, TransformOrders and ImportOrders
 * each run one stage alone, passing work between stages through per-order files in the working
 * folder, such as 42_wmx.xml (downloaded) and 42_erp.xml (transformed). Batch runs all three
 * stages in memory for each order and still saves both files. Each per-order failure is caught,
 * logged and added to a text report, which is posted to the admin e-mail after the loop, so one
 * bad order does not stop the rest. The import stages open the importer before their loop, close
 * it afterwards, and log an ImportSummary at the end.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Xsl;
using System.Xml.XPath;
using log4net;
using Selletec.ErpLink.Properties;

namespace Selletec.ErpLink
{
	public class ProcessBase
	{
        #region Consts

        private const string FILE_POSTFIX_ERP = "_erp";
        #endregion
        private const string FILE_POSTFIX_WMX = "_wmx";
		private static readonly ILog _log = LogManager.GetLogger(typeof(ProcessBase));

        /// <summary>
        /// Builds the masks "*_erp.xml" and "*_wmx.xml", which match the names GetFilePath produces
        /// for each postfix.
        /// </summary>
        private static readonly string _filesMaskErp = string.Format("*{0}.xml", FILE_POSTFIX_ERP);
        private static readonly string _filesMaskWmx = string.Format("*{0}.xml", FILE_POSTFIX_WMX);

		private readonly IImporter _importer;
		private readonly XslCompiledTransform _xslTransform;
        private readonly string _workingFolder;

		/// <summary>
		/// Both accessors throw on use rather than at construction, because the constructor accepts
		/// a null importer and a null transform.
		/// </summary>
		private XslCompiledTransform XslTransform
		{
			get
			{
				if (_xslTransform == null)
					throw new ApplicationException("\"XslTransform\" is not initialized");
				return _xslTransform;
			}
		}

		private IImporter Importer
		{
			get
			{
				if (_importer == null)
					throw new ApplicationException("\"Importer\" is not initialixed");
				return _importer;
			}
		}

		/// <summary>
		/// Only the folder is validated; it is created here if missing, so later file writes and
		/// directory scans find it.
		/// </summary>
		public ProcessBase(IImporter importer, string workingFolder, XslCompiledTransform transform)
		{
            if (string.IsNullOrEmpty(workingFolder))
                throw new ArgumentNullException("workingFolder");
            _importer = importer;

            _workingFolder = workingFolder;
            _xslTransform = transform;
            InitWorkingFolder();
		}

        /// <summary>
        /// Downloads each selected order and saves it as its _wmx file; errors are collected and
        /// posted as one report after every order has been tried.
        /// </summary>
        public virtual void GetOrders(SettingsBase settings)
        {
            var ids = GetIds(settings.Filter);
            // A null or empty id list ends the stage with a console message and no report.
            if (ids == null || ids.Length == 0)
            {
                Console.WriteLine(Resources.Text_NoOrdersForDowloading);
                return;
            }

            Console.WriteLine(Resources.Text_OrderDownloadingCount, ids.Length);

            StringBuilder sb = new StringBuilder();
            foreach (int orderId in ids)
            {
                try
                {
                    Console.WriteLine(Resources.Text_DownloadOrder, orderId);
                    DoGetOrderDetails(orderId);
                    Console.WriteLine(Resources.Text_OrderDownloaded, orderId);
                }
                catch (Exception ex)
                {
                    Console.WriteLine(Resources.Text_ErrorMessage, ex.Message);
                    _log.Error(ex);
                    sb.AppendFormat("Order #{0} loading error: {1}\n", orderId, ex.Message);
                }
            }
            // The report is posted only when at least one order failed.
            if (sb.Length > 0)
                ServiceAgent.Current.PostExceptionReport(sb.ToString(), settings.AdminEmail);

        }

        /// <summary>
        /// A positive OrderId wins on its own. Otherwise a LastDaysCount of zero or more selects
        /// recent orders by day count, and a negative count falls back to the FromDate/ToDate
        /// range. For example, OrderId 0 with LastDaysCount 0 uses the day-count overload, not the
        /// date range.
        /// </summary>
        static int[] GetIds(FilterSettings filter)
        {
            if (filter.OrderId > 0)
                return new[] { filter.OrderId };

            var options = filter.GetOptions();

            if (filter.LastDaysCount >= 0)
                
                return ServiceAgent.Current.GetOrderList(filter.LastDaysCount, options, 
                    filter.ParseStatusNames(), filter.ParseStatuses(), filter.GetCreditStatuses());
            
            return ServiceAgent.Current.GetOrderList(filter.FromDate, filter.ToDate, options,
                filter.ParseStatusNames(), filter.ParseStatuses(), filter.GetCreditStatuses());
        }

        public virtual void TransformOrders(SettingsBase settings)
        {
            // With a single OrderId the path is built without checking that the file exists; a
            // missing file then fails in Load and is reported like any other error.
            var files = settings.Filter.OrderId > 0
                            ? new[] {GetFilePath(settings.Filter.OrderId, FILE_POSTFIX_WMX)}
                            : GetOrderFiles();
			if (files == null || files.Length == 0)
			{
				Console.WriteLine(Resources.Text_NoOrderForTransform);
				return;
			}
			Console.WriteLine(Resources.Text_OrdersTransformationCount, files.Length);
			// The importer is opened only when it supplies XSLT extension objects, the one case in
			// which the transformation calls into it.
			if (Importer.IsXsltExtensionsExists)
				Importer.Open();

            StringBuilder sb = new StringBuilder();
			foreach (string file in files)
			{
				try
				{
					Console.WriteLine(Resources.Text_TransformingFile, Path.GetFileName(file));
                    XmlDocument xmlDoc = new XmlDocument();
                    xmlDoc.Load(file);

                    string fileName = Path.GetFileNameWithoutExtension(file);
                    // The order id is the text before the first underscore, so "42_wmx" gives 42;
                    // a name without an underscore makes Substring throw (IndexOf returns -1), and
                    // that lands in this file's catch.
                    int orderId = Int32.Parse(fileName.Substring(0, fileName.IndexOf("_", StringComparison.Ordinal)));
					DoTransformOrder(orderId, xmlDoc);
					Console.WriteLine(Resources.Text_FileTransformed, Path.GetFileName(file));
				}
				catch (Exception ex)
				{
					Console.WriteLine(Resources.Text_ErrorMessage, ex.Message);
					_log.Error(ex);
                    sb.AppendFormat("File '{0}' transform error: {1}\n", file, ex.Message);
				}
			}
			// Close mirrors the conditional Open above and runs before the report is posted.
			if (Importer.IsXsltExtensionsExists) 
				Importer.Close();
            if (sb.Length > 0) ServiceAgent.Current.PostExceptionReport(sb.ToString(), settings.AdminEmail);
		}

		/// <summary>
		/// Returns quietly when there are no _erp files to import; otherwise one open importer is
		/// used for every file.
		/// </summary>
		public virtual void ImportOrders(SettingsBase settings)
		{
            var files = settings.Filter.OrderId > 0
                            ? new[] { GetFilePath(settings.Filter.OrderId, FILE_POSTFIX_ERP) }
                            : GetTransformedFiles();
            if (files == null || files.Length == 0) return;
			Console.WriteLine(Resources.Text_OrderImportingCount, files.Length);
			Importer.Open();

            StringBuilder sb = new StringBuilder();
            ImportSummary summary = new ImportSummary();
			foreach (string file in files)
			{
				// Reset for each file, so a file name that does not parse adds no summary entry.
				int currentOrderId = 0;
				try
				{
					Console.WriteLine(Resources.Text_ImportOrderFromFile, Path.GetFileName(file));

                    string fileName = Path.GetFileNameWithoutExtension(file);
                    currentOrderId = Int32.Parse(fileName.Substring(0, fileName.IndexOf("_", StringComparison.Ordinal)));
                    XmlDocument doc = new XmlDocument();
                    doc.Load(file);

                    DoImportOrder(Importer, doc, currentOrderId, summary, settings);
                    
				}
				catch (Exception ex)
				{
					Console.WriteLine(Resources.Text_ErrorMessage, ex.Message);
                    sb.AppendFormat("File '{0}' import error: {1}\n", file, ex.Message);
					_log.Error(ex);
                    if (currentOrderId != 0) summary.AddImportInfo(currentOrderId, ex.Message, false);
				}
			}
			Importer.Close();
            if (sb.Length > 0) ServiceAgent.Current.PostExceptionReport(sb.ToString(), settings.AdminEmail);
            // The summary holds one entry per file whose id parsed, whether its import succeeded
            // or failed.
            _log.Info(summary.GenerateReport(Resources.Text_SummaryHeader, Resources.Text_SuccessSummaryInfo, Resources.Text_ErrorSummaryInfo));
		}

        /// <summary>
        /// Download, transform and import run back to back for each order without rereading files,
        /// but DoGetOrderDetails and DoTransformOrder still save the _wmx and _erp copies.
        /// </summary>
        public virtual void Batch(SettingsBase settings)
        {
            var ids = GetIds(settings.Filter);
            if (ids == null || ids.Length == 0)
            {
                Console.WriteLine(Resources.Text_NoOrdersForImport);
                return;
            }

            Console.WriteLine(Resources.Text_CountOfProcessingOrders, ids.Length);
            Importer.Open();

            StringBuilder sb = new StringBuilder();
            ImportSummary summary = new ImportSummary();
            foreach (int orderId in ids)
            {
                try
                {
                    Console.WriteLine(Resources.Text_ImportingOrder, orderId);
                    XmlDocument order = DoGetOrderDetails(orderId);
                    DoImportOrder(Importer, DoTransformOrder(orderId, order), orderId, summary, settings);
                }
                catch (Exception ex)
                {
                    Console.WriteLine(Resources.Text_ErrorMessage, ex.Message);
                    _log.Error(ex);
                    sb.AppendFormat("Order #{0} import error: {1}\n", orderId, ex.Message);
                    // orderId comes from the id list, so the failure is recorded in the summary
                    // even when the download or transform step threw.
                    if (orderId != 0) summary.AddImportInfo(orderId, ex.Message, false);
                }
            }
            Importer.Close();
            if (sb.Length > 0) ServiceAgent.Current.PostExceptionReport(sb.ToString(), settings.AdminEmail);
            _log.Info(summary.GenerateReport(Resources.Text_SummaryHeader, Resources.Text_SuccessSummaryInfo, Resources.Text_ErrorSummaryInfo));
        }

	    /// <summary>
	    /// Writes the transform output through a writer appended to an empty XmlDocument's
	    /// navigator; the using block must dispose the writer, flushing it, before the document is
	    /// returned.
	    /// </summary>
	    private XmlDocument TransformXml(IXPathNavigable doc)
	    {
	        _log.Debug(Resources.Text_StartingXslTransformation);
            
            XmlDocument result = new XmlDocument();
            XPathNavigator nav = result.CreateNavigator();

	        using (XmlWriter dest = nav.AppendChild())
	        {
                // A new argument list is built for each call, so the extension objects are
                // registered once per transformation.
                XsltArgumentList arguments = new XsltArgumentList();    
                if (Importer.IsXsltExtensionsExists)
                    Importer.AddXsltExtensions(arguments);
                // Registered after the importer's own extensions; if both use "urn:selletec" the
                // second registration throws.
                arguments.AddExtensionObject("urn:selletec", new WmxTransformationExtension());
	            XPathNavigator xml = doc.CreateNavigator();
                XslTransform.Transform(xml, arguments, dest);
	        }

	        _log.Debug(Resources.Text_XslTransformationCompleted);
	        return result;
	    }

        private void InitWorkingFolder()
        {
            if (!Directory.Exists(_workingFolder))
                Directory.CreateDirectory(_workingFolder);
        }

        /// <summary>
        /// Loads the stylesheet from the given file path or, when no path is given, from the XML
        /// node that the service returns.
        /// </summary>
        protected virtual XslCompiledTransform CreateXslTransform(string xsltFile)
        {
            XslCompiledTransform transform = new XslCompiledTransform();
            if (!string.IsNullOrEmpty(xsltFile))
            {
                _log.Debug(string.Format(Resources.Text_XsltFile, xsltFile));
                Console.WriteLine(Resources.Text_XsltFile, xsltFile);
                transform.Load(xsltFile);
            }
            else
            {
                Console.Write(Resources.Text_LoadingXsltFromService);
                XmlNode node = ServiceAgent.Current.GetXslt();
                _log.Debug(node.OuterXml);
                IXPathNavigable navigator = node.CreateNavigator();
                transform.Load(navigator);
                Console.WriteLine(Resources.Text_Ok);
            }
            return transform;
        }

        /// <summary>
        /// The _wmx copy is saved before the document is returned; a failed save is only logged, so
        /// the download still counts as successful.
        /// </summary>
        protected virtual XmlDocument DoGetOrderDetails(int orderId)
        {
            Console.Write(Resources.Text_GettingDetails);
            XmlDocument order = ServiceAgent.Current.GetOrderDetails(orderId);
            WriteLogFile(FILE_POSTFIX_WMX, orderId, order);
            Console.WriteLine(Resources.Text_Ok);
            return order;
        }

        private XmlDocument DoTransformOrder(int orderId, IXPathNavigable order)
        {
            Console.Write(Resources.Text_Transforming, orderId);
            // The _erp copy is saved before returning, so a later ImportOrders run can pick this
            // order up from the working folder.
            XmlDocument result = TransformXml(order);
            WriteLogFile(FILE_POSTFIX_ERP, orderId, result);
            Console.WriteLine(Resources.Text_Ok);
            return result;
        }

        /// <summary>
        /// A null client number from Import means no sales order was created: nothing is sent back
        /// to the service, and the summary records the not-created text instead of a number.
        /// </summary>
        static void DoImportOrder(IImporter importer, XmlDocument transformedOrder, int currentOrderId, ImportSummary summary, SettingsBase settings)
        {
            Console.Write(Resources.Text_Importing);
            string clientNumber = importer.Import(transformedOrder);
            string message = clientNumber == null ? Resources.Text_SalesOrderNotCreated : Resources.Text_Ok;
            Console.WriteLine(message);
            if (clientNumber != null)
            {
                SendClientNumber(currentOrderId, clientNumber, settings.UpdateOrderStatus);
                summary.AddImportInfo(currentOrderId, clientNumber, true);
            }

            else
                summary.AddImportInfo(currentOrderId, Resources.Text_SalesOrderNotCreated, true);
        }

        /// <summary>
        /// Reports the number assigned on the ERP side back to the service for this order, passing
        /// updateOrderStatus through unchanged.
        /// </summary>
        protected static void SendClientNumber(int orderId, string clientNumber, bool updateOrderStatus)
        {
            Console.Write(Resources.Text_SendClientOrderNumber);
            _log.InfoFormat("Sending client order number. [Order: #{0} ClientNumber: \"{1}\"]", orderId, clientNumber);
            ServiceAgent.Current.OrderImportSuccess(orderId, clientNumber, updateOrderStatus);
            Console.WriteLine(Resources.Text_Ok);
        }

        private string[] GetOrderFiles()
        {
            return Directory.GetFiles(_workingFolder, _filesMaskWmx, SearchOption.TopDirectoryOnly);
        }

        private string[] GetTransformedFiles()
        {
            return Directory.GetFiles(_workingFolder, _filesMaskErp, SearchOption.TopDirectoryOnly);
        }

        /// <summary>
        /// Any exception from Save is logged and swallowed, so a disk problem does not abort the
        /// stage that called this.
        /// </summary>
        private void WriteLogFile(string filePostfix, int orderId, XmlDocument doc)
        {
            try
            {
                doc.Save(GetFilePath(orderId, filePostfix));
            }
            catch (Exception ex)
            {
                _log.Error(ex);
            }
        }

        private string GetFilePath(int orderId, string postfix)
        {
            // Trailing backslashes are trimmed first, so a folder "C:\work\" with order 42 and
            // postfix "_erp" gives "C:\work\42_erp.xml".
            return string.Format("{0}\\{1}{2}.xml", _workingFolder.TrimEnd('\\'), orderId, postfix);
        }
	}
}
