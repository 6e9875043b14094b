// Stand-in for the ERP Link web service: the web methods of service.asmx, each answered from the
// files of the data folder (see Data), for the one account set there.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml;
using Newtonsoft.Json;
using Selletec.ErpLink;
using Selletec.ErpLink.Contracts;
using Selletec.ErpLink.Contracts.Data;

namespace ErpLinkService
{
    [WebService(Namespace = PublicServiceAgent.NAMESPACE)]
    public class Service : WebService
    {
        public static string DataFolder;

        public CredentialsHeader Header;

        private Data Data
        {
            get
            {
                if (Header == null || !Data.IsAccount(DataFolder, Header.Email, Header.Password))
                    throw new SoapException("Invalid email or password.", SoapException.ClientFaultCode);
                return new Data(DataFolder);
            }
        }

        [WebMethod, SoapHeader("Header")]
        public XmlNode GetXslt()
        {
            var stylesheet = Data.ReadText(Data.STYLESHEET_FILE);
            if (stylesheet == null)
                return null;
            var document = new XmlDocument();
            document.LoadXml(stylesheet);
            return document.DocumentElement;
        }

        [WebMethod, SoapHeader("Header")]
        public string GetDefaultXslt()
        {
            return Data.ReadText(Data.STYLESHEET_FILE);
        }

        [WebMethod, SoapHeader("Header")]
        public ExportSettings GetExportSettings()
        {
            var settings = Data.ReadText("exportsettings.xml");
            return settings == null ? null : (ExportSettings)XmlHelper.DeserializeXml(typeof(ExportSettings), settings);
        }

        [WebMethod, SoapHeader("Header")]
        public string GetAccountSettings()
        {
            return Data.ReadText("accountsettings.json");
        }

        [WebMethod, SoapHeader("Header")]
        public string GetCommonSettings()
        {
            return Data.ReadText("commonsettings.json");
        }

        [WebMethod, SoapHeader("Header")]
        public string GetLogLevel()
        {
            return Data.Account.GetAttribute("LogLevel");
        }

        [WebMethod, SoapHeader("Header")]
        public XmlNode GetOrderDetails(int orderId, string options)
        {
            return Data.GetOrder(orderId).DocumentElement;
        }

        [WebMethod, SoapHeader("Header")]
        public string GetOrderJson(int[] orderIds)
        {
            var data = Data;
            return "[" + string.Join(",", orderIds.Select(id => JsonConvert.SerializeXmlNode(data.GetOrder(id).DocumentElement))) + "]";
        }

        /// <summary>
        /// The ids of the orders in the period with one of the statuses; imported orders only when
        /// asked for, and only printed ones when asked for.
        /// </summary>
        [WebMethod, SoapHeader("Header")]
        public int[] GetOrderListByQuery(OrderListQuery query)
        {
            var data = Data;
            var imported = data.ReadRecords(Data.IMPORTED_FILE);
            return data.GetOrderIds()
                .Where(id =>
                {
                    var order = data.GetOrder(id).DocumentElement;
                    var date = XmlConvert.ToDateTime(order.GetAttribute("Date"), XmlDateTimeSerializationMode.Unspecified);
                    var status = order.GetAttribute("Status");
                    return date >= query.FromDate && date.Date <= query.ToDate.Date
                        && (query.OrderStatuses.Count == 0 || query.OrderStatuses.Any(s => s.ToString() == status))
                        && (query.OrderStatusNames.Count == 0 || query.OrderStatusNames.Contains(status))
                        && (query.IncludeImportedOrders || !imported.ContainsKey(id.ToString()))
                        && (!query.OnlyPrinted || order.GetAttribute("Printed") == "true");
                })
                .ToArray();
        }

        /// <summary>
        /// One customer for each customer number recorded for a contact.
        /// </summary>
        [WebMethod, SoapHeader("Header")]
        public List<CustomerResource> GetCustomers(CustomersQuery query)
        {
            return Data.ReadRecords(Data.CUSTOMER_NUMBERS_FILE).Select(record => new CustomerResource()).ToList();
        }

        [WebMethod, SoapHeader("Header")]
        public void OrderImportSuccess(int orderId, string clientOrderId, bool updateOrderStatus)
        {
            Data.MarkImported(orderId, clientOrderId);
        }

        [WebMethod, SoapHeader("Header")]
        public void ConfirmOrderImport(ConfirmOrderImportCommand command)
        {
            Data.MarkImported(command.OrderId, command.ExternalOrderCode);
        }

        /// <summary>
        /// Records the customer number of a contact; an earlier one stays unless overwrite.
        /// </summary>
        [WebMethod, SoapHeader("Header")]
        public void SaveCustomerNumber1(string contactId, string customerNumber, bool overwrite)
        {
            var data = Data;
            var numbers = data.ReadRecords(Data.CUSTOMER_NUMBERS_FILE);
            if (overwrite || !numbers.ContainsKey(contactId))
                numbers[contactId] = customerNumber;
            data.WriteRecords(Data.CUSTOMER_NUMBERS_FILE, numbers);
        }

        [WebMethod, SoapHeader("Header")]
        public void PostExceptionReport1(string adminEmail, string report)
        {
            Data.AppendText("reports.txt", "To: " + adminEmail + "\r\n" + report + "\r\n");
        }

        [WebMethod, SoapHeader("Header")]
        public OrderData GetOrderLinesMinCostVendor(int orderId)
        {
            Data.GetOrder(orderId);
            return new OrderData();
        }
    }

    /// <summary>
    /// The files of the data folder: account.xml (Email, Password, LogLevel), stylesheet.xslt,
    /// exportsettings.xml, accountsettings.json, commonsettings.json, orders/ID.xml (an order
    /// with Date, Status and Printed on its root). What the service records goes into
    /// imported.txt and customernumbers.txt (lines of two values parted by a tab), reports.txt and
    /// uploads/.
    /// </summary>
    public class Data
    {
        public const string STYLESHEET_FILE = "stylesheet.xslt";
        public const string IMPORTED_FILE = "imported.txt";
        public const string CUSTOMER_NUMBERS_FILE = "customernumbers.txt";

        private readonly string _folder;

        public Data(string folder)
        {
            _folder = folder;
        }

        public XmlElement Account
        {
            get
            {
                return XmlHelper.LoadXml(Path.Combine(_folder, "account.xml")).DocumentElement;
            }
        }

        public static bool IsAccount(string folder, string email, string password)
        {
            var account = new Data(folder).Account;
            return email == account.GetAttribute("Email") && password == account.GetAttribute("Password");
        }

        public string ReadText(string file)
        {
            var path = Path.Combine(_folder, file);
            return File.Exists(path) ? File.ReadAllText(path) : null;
        }

        public void AppendText(string file, string text)
        {
            File.AppendAllText(Path.Combine(_folder, file), text);
        }

        public IEnumerable<int> GetOrderIds()
        {
            return Directory.GetFiles(Path.Combine(_folder, "orders"), "*.xml")
                .Select(file => int.Parse(Path.GetFileNameWithoutExtension(file)))
                .OrderBy(id => id);
        }

        public XmlDocument GetOrder(int orderId)
        {
            var path = Path.Combine(_folder, "orders", orderId + ".xml");
            if (!File.Exists(path))
                throw new SoapException(string.Format("Order #{0} is not found.", orderId), SoapException.ClientFaultCode);
            return XmlHelper.LoadXml(path);
        }

        public void MarkImported(int orderId, string clientOrderNumber)
        {
            GetOrder(orderId);
            var imported = ReadRecords(IMPORTED_FILE);
            imported[orderId.ToString()] = clientOrderNumber;
            WriteRecords(IMPORTED_FILE, imported);
        }

        public Dictionary<string, string> ReadRecords(string file)
        {
            var text = ReadText(file) ?? string.Empty;
            return text.Split(new[] { '\n' }, StringSplitOptions.RemoveEmptyEntries)
                .Select(line => line.TrimEnd('\r').Split('\t'))
                .ToDictionary(fields => fields[0], fields => fields[1]);
        }

        public void WriteRecords(string file, Dictionary<string, string> records)
        {
            File.WriteAllLines(Path.Combine(_folder, file), records.Select(record => record.Key + "\t" + record.Value));
        }
    }
}
