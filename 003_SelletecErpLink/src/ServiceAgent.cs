/*
 * Client for the remote order service, built on a PublicServiceAgent proxy that carries a
 * credentials header with program, version, email and password. Initialize builds the shared
 * instance from SettingsBase, and Current exposes it; Current throws until Initialize has run.
 * Most methods forward one call to the proxy. In test mode, the methods that mark orders imported
 * or save customer numbers only log. File uploads skip the proxy and POST raw bytes to a handler
 * URL beside the service URL, with the credentials in the query string. XSLT transforms come
 * either from a local file or from the service.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Web;
using System.Xml;
using System.Xml.Xsl;
using log4net;
using Selletec.ErpLink.Contracts;
using Selletec.ErpLink.Contracts.Data;

namespace Selletec.ErpLink
{
    public class ServiceAgent
    {
        #region Fields

        private static readonly ILog _log = LogManager.GetLogger(typeof(ServiceAgent));

        /// <summary>
        /// GetEntryAssembly can return null, for example under an unmanaged host; the version then
        /// falls back to 1.0.0.0. The value is sent in the header and in upload queries.
        /// </summary>
        private static readonly Version _version =
            Assembly.GetEntryAssembly()?.GetName().Version ?? new Version(1, 0, 0, 0);

        private const string SERVICE_URL = "https://secure.erplink.example/erplinkservice/service.asmx";
        private const string STYLESHEET_ID_ATTRIBUTE = "id";
        /// <summary>
        /// Only Initialize assigns this field; instances built with the public constructor never
        /// become Current.
        /// </summary>
        private static ServiceAgent _current;
        private readonly PublicServiceAgent _service;
        private readonly bool _testMode;
        private readonly SettingsBase _settings;

        #endregion

        #region Properties

        public static ServiceAgent Current
        {
            get
            {
                if (_current == null)
                {
                    throw new ApplicationException("'ServiceAgent' is not initialized");
                }
                return _current;
            }
        }

        #endregion

        #region Constructor

        /// <summary>
        /// A null or whitespace url falls back to SERVICE_URL. This path uses no proxy, keeps test
        /// mode off and uses default settings, so ExportJobId in GetOrderKeys is null.
        /// </summary>
        public ServiceAgent(ImportProgram program,
            string url, string email, string password) :
                this(program, String.IsNullOrWhiteSpace(url)
                    ? SERVICE_URL : url, email, password, null, false, new SettingsBase())
        {
        }

        /// <summary>
        /// The checks run in the order url, password, email, and reject null or empty values. A
        /// whitespace-only email or password still passes.
        /// </summary>
        private ServiceAgent(
            ImportProgram program,
            string url, string email, string password,
            IWebProxy proxy, bool testMode,
            SettingsBase settings)
        {

            if (string.IsNullOrEmpty(url)) throw new ArgumentNullException("url");
            if (string.IsNullOrEmpty(password)) throw new ArgumentNullException("password");
            if (string.IsNullOrEmpty(email)) throw new ArgumentNullException("email");

            var header = new CredentialsHeader
            {
                Program = program,
                Version = _version.ToString(),
                Email = email,
                Password = password
            };

            _service = new PublicServiceAgent
            {
                Url = url,
                UseDefaultCredentials = true,
                Proxy = proxy,
                Header = header
            };
            _testMode = testMode;
            _settings = settings;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Unlike the public constructor, this only replaces a null or empty URL, so a whitespace
        /// URL is passed on as is. Each call replaces the previous Current instance.
        /// </summary>
        internal static void Initialize(ImportProgram program, SettingsBase settings)
        {
            var url = string.IsNullOrEmpty(settings.WebServiceUrl) ? SERVICE_URL : settings.WebServiceUrl;
            _current = new ServiceAgent(program,
                url, settings.Email, settings.Password, settings.GetWebProxy(), settings.TestMode, settings);
        }

        public string GetDefaultXslt()
        {
            return _service.GetDefaultXslt();
        }

        public void UploadFile(string uploadHandlerName, string fileName, byte[] content, string queryName)
        {
            // GetResponse throws for error statuses. The response is closed at once and its body
            // is never read.
            var t = (HttpWebRequest)WebRequest.Create(GetUploadRequest(uploadHandlerName, fileName, queryName));
            t.Method = "POST";
            t.ContentLength = content.Length;
            using (var s = t.GetRequestStream())
            {
                s.Write(content, 0, content.Length);
            }
            t.GetResponse().Close();
        }

        /// <summary>
        /// The handler name is resolved relative to the service URL, which replaces the last
        /// segment. A base ending in /erplinkservice/service.asmx with handler Upload.ashx gives
        /// /erplinkservice/Upload.ashx. A handler starting with "/" replaces the whole path
        /// instead.
        /// </summary>
        private Uri GetUploadRequest(string handlerName, string fileName, string queryName)
        {            
            string query = string.Format(
                "Program={0}&Email={1}&Password={2}&Version={3}&Filename={4}",                
                HttpUtility.UrlEncode(_service.Header.Program.ToString()),
                HttpUtility.UrlEncode(_service.Header.Email),
                HttpUtility.UrlEncode(_service.Header.Password),
                HttpUtility.UrlEncode(_service.Header.Version),
                HttpUtility.UrlEncode(fileName));                

            // QueryName is left out only when it is null; an empty string still adds an empty
            // QueryName parameter.
            if (queryName != null)
                query += string.Format("&QueryName={0}", HttpUtility.UrlEncode(queryName));

            var builder = new UriBuilder(new Uri(new Uri(_service.Url), handlerName)) { Query = query };
            return builder.Uri;
        }

        /// <summary>
        /// A null file name means the stylesheet comes from the service. That path can return null
        /// when the service has none.
        /// </summary>
        public XslCompiledTransform GetTransform(string fileName)
        {
            if (fileName == null)
            {
                return GetCurrentTransform();
            }

            return LoadTransformFile(fileName);
        }

        public ExportSettings GetExportSettings()
        {
            return _service.GetExportSettings();
        }

        public string GetAccountSettings()
        {
            return _service.GetAccountSettings();
        }

        public string GetCommonSettings()
        {
            return _service.GetCommonSettings();
        }

        /// <summary>
        /// Enum.Parse is case-sensitive and throws ArgumentException when the service returns a
        /// name that LogLevel lacks.
        /// </summary>
        public LogLevel GetLogLevel()
        {
            return (LogLevel)Enum.Parse(typeof(LogLevel), _service.GetLogLevel());
        }

        public XmlDocument GetOrderDocument(int orderId)
        {
            var orderDoc = new XmlDocument();
            // The returned node belongs to another document, so it is deep-imported before it can
            // become this document's root.
            orderDoc.AppendChild(orderDoc.ImportNode(_service.GetOrderDetails(orderId, null), true));
            CleanNamespace(orderDoc.DocumentElement);
            return orderDoc;
        }

        /// <summary>
        /// Makes one service call per key and passes each cleaned order element to ImportNode on a
        /// synthetic Root element. An empty list yields a document holding only an empty Root.
        /// </summary>
        public XmlDocument GetOrderDocument(IList<int> orderKeys)
        {
            var rootDoc = new XmlDocument();
            var rootNode = rootDoc.AppendChild(rootDoc.CreateElement("Root"));

            foreach (var orderKey in orderKeys)
            {
                var orderEl = (XmlElement)_service.GetOrderDetails(orderKey, null);
                rootNode.ImportNode(CleanNamespace(orderEl));
            }
            return rootDoc;
        }

        public System.Collections.Generic.List<CustomerResource> GetCustomers(CustomersQuery query)
        {
            return _service.GetCustomers(query);
        }

        public string GetOrderJson(System.Collections.Generic.IEnumerable<int> orderKeys)
        {
            return _service.GetOrderJson(orderKeys.ToArray());
        }

        public string GetOrderJson(params int[] orderKeys)
        {
            return _service.GetOrderJson(orderKeys);
        }

        /// <summary>
        /// A set OrderId short-circuits everything: it returns that single key without calling the
        /// service, and all other filters are ignored.
        /// </summary>
        public System.Collections.Generic.IList<int> GetOrderKeys(FilterSettings filter)
        {
            if (filter.OrderId != null)
            {
                return new[] { filter.OrderId.Value };
            }

            // IncludeImportedOrders is the inverse of OnlyNotImported. ExportJobId comes from the
            // agent's settings, not from the filter.
            var query = new OrderListQuery
            {
                OnlyCorporate = filter.OnlyCorporate,
                OnlyPrinted = filter.OnlyPrinted,
                IncludeImportedOrders = !filter.OnlyNotImported,
                OnlyProjectOrders = filter.OnlyProjectOrders,
                SkipVendorOrdersCheck = filter.SkipVendorOrdersCheck,
                CustomerId = filter.CustomerId,
                CustomerNumber = filter.CustomerNumber,
                ExportJobId = _settings.ExportJobId,
                ExcludeCustomerId = filter.ExcludeCustomerId,
                ExcludeCustomerNumbers = filter.ExcludeCustomerNumbers,
            };

            // Any count of zero or more selects a relative period, so LastDaysCount 0 still calls
            // SetPeriod(0). Only a negative count falls back to the From/To dates.
            if (filter.LastDaysCount >= 0)
            {
                query.SetPeriod(filter.LastDaysCount);
            }
            else
            {
                query.SetPeriod(filter.FromDate, filter.ToDate);
            }

            // Status names take precedence: when names are given, numeric statuses from
            // ParseStatuses are not added at all.
            if (!string.IsNullOrWhiteSpace(filter.StatusNames))
            {
                query.OrderStatusNames.AddRange(filter.ParseStatusNames());
            }
            else
            {
                query.OrderStatuses.AddRange(filter.ParseStatuses());
            }

            if (!string.IsNullOrWhiteSpace(filter.CreditStatus))
            {
                query.CreditStatuses.AddRange(filter.GetCreditStatuses());
            }

            return _service.GetOrderListByQuery(query);
        }

        public void OrderImportSuccess(int orderId, string clientOrderId, bool updateOrderStatus)
        {
            // The message is logged before the test-mode check, so it appears even when nothing is
            // sent.
            _log.InfoFormat("Sending client order number. [Order: #{0} ClientNumber: \"{1}\"]", orderId, clientOrderId);
            if (_testMode)
            {
                _log.Info("Order is not marked as imported due to test mode.");
                return;
            }
            _service.OrderImportSuccess(orderId, clientOrderId, updateOrderStatus);
        }

        public void ConfirmOrderImport(ConfirmOrderImportCommand command)
        {
            _log.InfoFormat("Sending client order number. [Order: #{0} ExternalOrderCode: \"{1}\" ExternalJobId: \"{2}\"]",
                command.OrderId, command.ExternalOrderCode, command.ExportJobId);
            if (_testMode)
            {
                _log.Info("Order is not marked as imported due to test mode.");
                return;
            }
            _service.ConfirmOrderImport(command);
        }

        /// <summary>
        /// Keeps any customer number already stored, since overwrite is false.
        /// </summary>
        public void SaveCustomerNumber(string contactId, string customerNumber)
        {
            SaveCustomerNumber(contactId, customerNumber, false);
        }

        public void SaveCustomerNumber(string contactId, string customerNumber, bool overwrite)
        {
            // Unlike the order methods, the test-mode check comes before logging, so in test mode
            // only the skip message is written.
            if (_testMode)
            {
                _log.Info("Customer number is not saved due to test mode.");
                return;
            }

            _log.Info("Saving customer number. [CustomerNumber: \"" + customerNumber + "\"]");
            _service.SaveCustomerNumber1(contactId, customerNumber, overwrite);
        }

        /// <summary>
        /// A null adminEmail only suppresses the log line and is still passed to the service. The
        /// report is prefixed with an account line built from the header email.
        /// </summary>
        public void PostExceptionReport(string report, string adminEmail)
        {
            if (report == null)
                throw new ArgumentNullException("report");

            if (adminEmail != null)
                _log.Info("Sending error report to " + adminEmail + ".");

            _service.PostExceptionReport1(adminEmail, "Account: '" + _service.Header.Email + "'\r\n" + report);
        }

        public OrderData GetOrderLinesMinCostVendor(int orderId)
        {
            return _service.GetOrderLinesMinCostVendor(orderId);
        }

        private static XmlElement CleanNamespace(XmlElement element)
        {
            // XmlElement.GetAttribute returns an empty string both for a missing attribute and for
            // an empty one, and removing a missing attribute does nothing. So any empty default
            // namespace declaration is dropped.
            if (element.GetAttribute("xmlns") == string.Empty)
                element.RemoveAttribute("xmlns");

            return element;
        }

        private static XslCompiledTransform LoadTransformFile(string fileName)
        {
            var transform = new XslCompiledTransform();
            // XsltSettings(true, true) enables the document() function and embedded script blocks.
            // The XmlUrlResolver lets xsl:include and xsl:import load relative files.
            transform.Load(fileName, new XsltSettings(true, true), new XmlUrlResolver());
            return transform;
        }

        private XslCompiledTransform GetCurrentTransform()
        {
            var transform = new XslCompiledTransform();
            var xslt = _service.GetXslt();
            if (xslt == null)
            {
                return null;
            }
            // Logs the stylesheet's id attribute so each run records which server template was
            // used.
            _log.InfoFormat("Xslt: {0}", GetTemplateName(xslt));
            var navigator = xslt.CreateNavigator();
            if (navigator == null)
                throw new InvalidOperationException("XpathNavigator is a null reference");

            transform.Load(navigator, new XsltSettings(true, true), new XmlUrlResolver());
            return transform;
        }

        private static string GetTemplateName(XmlNode node)
        {
            // A node that is not an element, such as a whole document, gives a null name.
            var el = node as XmlElement;
            if (el == null)
                return null;
            return XmlHelper.GetAttribute(el, STYLESHEET_ID_ATTRIBUTE, false);
        }

        #endregion
    }
}
