using System.Web.Services.Protocols;

namespace Selletec.ErpLink
{
    /// <summary>
    /// The SOAP header that identifies the tool and its account on every call to the service.
    /// </summary>
    [System.Xml.Serialization.XmlRoot(Namespace = PublicServiceAgent.NAMESPACE)]
    public class CredentialsHeader : SoapHeader
    {
        public ImportProgram Program { get; set; }
        public string Version { get; set; }
        public string Email { get; set; }
        public string Password { get; set; }
    }
}
