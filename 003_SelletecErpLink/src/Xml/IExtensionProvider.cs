/*
 * Lets a component add its own extensions to an XSLT argument list.
 */
namespace Selletec.ErpLink.Xml
{
    public interface IExtensionProvider
    {
        void AddXsltExtensions(System.Xml.Xsl.XsltArgumentList arguments);
    }
}
