using System;

namespace Selletec.ErpLink.Contracts
{
    /// <summary>
    /// Tells the service which client order an imported order became.
    /// </summary>
    public class ConfirmOrderImportCommand
    {
        public int OrderId { get; set; }

        public string ExternalOrderCode { get; set; }

        public Guid? ExportJobId { get; set; }
    }
}
