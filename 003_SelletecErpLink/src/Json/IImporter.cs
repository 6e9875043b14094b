/*
 * Takes an order as JSON text and returns a string result.
 */
namespace Selletec.ErpLink.Json
{
    public interface IImporter
    {
        string Import(string orderJson);
    }
}
