/*
 * Queries starts as an empty list, so a fresh instance has none.
 */
using System.Collections.Generic;

namespace Selletec.ErpLink.Contracts
{
    public class ExportSettings
    {
        public List<ExportQuery> Queries { get; set; } = new List<ExportQuery>();
    }
}
