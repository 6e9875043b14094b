/*
 * Maps each web method of the ERP Link service to a typed call. Each method passes its arguments
 * to SoapHttpClientProtocol.Invoke under the same method name and casts the first element of the
 * returned array to its result type. The Header field is sent as the SOAP header of each call
 * through the SoapHeader attributes, so it has to be set before calling. Requests, responses and
 * actions all use the one namespace constant, which the credentials header also uses for its XML
 * root.
 */
using System.Collections.Generic;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml;
using Selletec.ErpLink.Contracts;
using Selletec.ErpLink.Contracts.Data;

namespace Selletec.ErpLink
{
    /// <summary>
    /// The SOAP client of the ERP Link web service (service.asmx). Every call carries the
    /// credentials header.
    /// </summary>
    [WebServiceBinding(Name = "ServiceSoap", Namespace = NAMESPACE)]
    public class PublicServiceAgent : SoapHttpClientProtocol
    {
        /// <summary>
        /// Also prefixes every SOAP action and names the credentials header's XML namespace, so
        /// changing it changes every request.
        /// </summary>
        public const string NAMESPACE = "http://erplink.selletec.example/";

        /// <summary>
        /// Each SoapHeader attribute below names this member, so renaming it breaks all of them.
        /// </summary>
        public CredentialsHeader Header;

        [SoapHeader("Header")]
        [SoapDocumentMethod(NAMESPACE + "GetXslt", RequestNamespace = NAMESPACE, ResponseNamespace = NAMESPACE)]
        public XmlNode GetXslt()
        {
            // Invoke returns the response values as an array whose element 0 is the return value;
            // an empty argument array means the method takes no parameters.
            return (XmlNode)Invoke("GetXslt", new object[0])[0];
        }

        [SoapHeader("Header")]
        [SoapDocumentMethod(NAMESPACE + "GetDefaultXslt", RequestNamespace = NAMESPACE, ResponseNamespace = NAMESPACE)]
        public string GetDefaultXslt()
        {
            return (string)Invoke("GetDefaultXslt", new object[0])[0];
        }

        [SoapHeader("Header")]
        [SoapDocumentMethod(NAMESPACE + "GetExportSettings", RequestNamespace = NAMESPACE, ResponseNamespace = NAMESPACE)]
        public ExportSettings GetExportSettings()
        {
            return (ExportSettings)Invoke("GetExportSettings", new object[0])[0];
        }

        [SoapHeader("Header")]
        [SoapDocumentMethod(NAMESPACE + "GetAccountSettings", RequestNamespace = NAMESPACE, ResponseNamespace = NAMESPACE)]
        public string GetAccountSettings()
        {
            return (string)Invoke("GetAccountSettings", new object[0])[0];
        }

        [SoapHeader("Header")]
        [SoapDocumentMethod(NAMESPACE + "GetCommonSettings", RequestNamespace = NAMESPACE, ResponseNamespace = NAMESPACE)]
        public string GetCommonSettings()
        {
            return (string)Invoke("GetCommonSettings", new object[0])[0];
        }

        [SoapHeader("Header")]
        [SoapDocumentMethod(NAMESPACE + "GetLogLevel", RequestNamespace = NAMESPACE, ResponseNamespace = NAMESPACE)]
        public string GetLogLevel()
        {
            return (string)Invoke("GetLogLevel", new object[0])[0];
        }

        [SoapHeader("Header")]
        [SoapDocumentMethod(NAMESPACE + "GetOrderDetails", RequestNamespace = NAMESPACE, ResponseNamespace = NAMESPACE)]
        public XmlNode GetOrderDetails(int orderId, string options)
        {
            // Invoke matches the values to this method's parameters by position, so the array must
            // list them in the declared order.
            return (XmlNode)Invoke("GetOrderDetails", new object[] { orderId, options })[0];
        }

        [SoapHeader("Header")]
        [SoapDocumentMethod(NAMESPACE + "GetOrderJson", RequestNamespace = NAMESPACE, ResponseNamespace = NAMESPACE)]
        public string GetOrderJson(int[] orderIds)
        {
            return (string)Invoke("GetOrderJson", new object[] { orderIds })[0];
        }

        [SoapHeader("Header")]
        [SoapDocumentMethod(NAMESPACE + "GetOrderListByQuery", RequestNamespace = NAMESPACE, ResponseNamespace = NAMESPACE)]
        public int[] GetOrderListByQuery(OrderListQuery query)
        {
            return (int[])Invoke("GetOrderListByQuery", new object[] { query })[0];
        }

        [SoapHeader("Header")]
        [SoapDocumentMethod(NAMESPACE + "GetCustomers", RequestNamespace = NAMESPACE, ResponseNamespace = NAMESPACE)]
        public List<CustomerResource> GetCustomers(CustomersQuery query)
        {
            return (List<CustomerResource>)Invoke("GetCustomers", new object[] { query })[0];
        }

        [SoapHeader("Header")]
        [SoapDocumentMethod(NAMESPACE + "OrderImportSuccess", RequestNamespace = NAMESPACE, ResponseNamespace = NAMESPACE)]
        public void OrderImportSuccess(int orderId, string clientOrderId, bool updateOrderStatus)
        {
            // Void calls ignore the returned array; a SOAP fault from the service surfaces as an
            // exception thrown by Invoke.
            Invoke("OrderImportSuccess", new object[] { orderId, clientOrderId, updateOrderStatus });
        }

        [SoapHeader("Header")]
        [SoapDocumentMethod(NAMESPACE + "ConfirmOrderImport", RequestNamespace = NAMESPACE, ResponseNamespace = NAMESPACE)]
        public void ConfirmOrderImport(ConfirmOrderImportCommand command)
        {
            Invoke("ConfirmOrderImport", new object[] { command });
        }

        [SoapHeader("Header")]
        [SoapDocumentMethod(NAMESPACE + "SaveCustomerNumber1", RequestNamespace = NAMESPACE, ResponseNamespace = NAMESPACE)]
        public void SaveCustomerNumber1(string contactId, string customerNumber, bool overwrite)
        {
            // Parameter names become element names in the request, so renaming contactId,
            // customerNumber or overwrite changes what the service receives.
            Invoke("SaveCustomerNumber1", new object[] { contactId, customerNumber, overwrite });
        }

        [SoapHeader("Header")]
        [SoapDocumentMethod(NAMESPACE + "PostExceptionReport1", RequestNamespace = NAMESPACE, ResponseNamespace = NAMESPACE)]
        public void PostExceptionReport1(string adminEmail, string report)
        {
            Invoke("PostExceptionReport1", new object[] { adminEmail, report });
        }

        [SoapHeader("Header")]
        [SoapDocumentMethod(NAMESPACE + "GetOrderLinesMinCostVendor", RequestNamespace = NAMESPACE, ResponseNamespace = NAMESPACE)]
        public OrderData GetOrderLinesMinCostVendor(int orderId)
        {
            return (OrderData)Invoke("GetOrderLinesMinCostVendor", new object[] { orderId })[0];
        }
    }
}
