/*
 * The account's export jobs; unlike ExportSettings, the list starts null.
 */
using System.Collections.Generic;

namespace Selletec.ErpLink.Contracts
{
    public class CommonAccountSettings
    {
        public List<ExportJob> ExportJobs { get; set; }
    }
}
