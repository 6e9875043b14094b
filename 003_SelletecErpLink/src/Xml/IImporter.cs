/*
 * Takes an order as a loaded XML document and returns a string result.
 */
namespace Selletec.ErpLink.Xml
{
    public interface IImporter
    {
        string Import(System.Xml.XmlDocument order);
    }
}
