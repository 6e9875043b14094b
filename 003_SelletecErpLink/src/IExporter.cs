/*
 * Declares an export step that takes an ExportQuery and returns nothing.
 */
using Selletec.ErpLink.Contracts;

namespace Selletec.ErpLink
{
    public interface IExporter
    {
        void Export(ExportQuery query);
    }
}
