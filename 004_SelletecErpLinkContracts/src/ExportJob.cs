/*
 * Holds the JSON-bound settings for one export job, plus the filter that picks which orders it
 * exports. Nullable members let a job leave an option unset, so an unset option differs from false
 * or zero.
 */
using Newtonsoft.Json;
using System;

namespace Selletec.ErpLink.Contracts
{
    public class ExportJob
    {
        /// <summary>
        /// Newtonsoft rejects JSON where Id is absent or null, so every deserialized job carries an
        /// Id.
        /// </summary>
        [JsonProperty(Required = Required.Always)]
        public Guid Id { get; set; }
        
        public string Name { get; set; }
        
        /// <summary>
        /// GetDefaultExportJob reads this flag only when the settings hold more than one job.
        /// </summary>
        public bool Default { get; set; }
        
        [JsonConverter(typeof(StringJsonConverter))]
        public string Account { get; set; }

        public bool? TestMode { get; set; }

        public bool? UpdateOrderStatus { get; set; }

        public string AdminEmail { get; set; }

        public int? ImportDelayMs { get; set; }

        public bool? SendReport { get; set; }
        
        public ExportJobFilter Filter { get; set; }
    }

    public class ExportJobFilter
    {
        /// <summary>
        /// OrderId narrows the export to one order.
        /// </summary>
        public int? OrderId { get; set; }

        /// <summary>
        /// FromDate and ToDate bound an explicit date range, while LastDaysCount gives a relative
        /// one.
        /// </summary>
        public DateTime? FromDate { get; set; }

        public DateTime? ToDate { get; set; }

        public int? LastDaysCount { get; set; }

        public bool? OnlyPrinted { get; set; }

        public bool? OnlyNotImported { get; set; }

        public bool? OnlyCorporate { get; set; }

        public bool? SkipVendorOrdersCheck { get; set; }

        public bool? OnlyProjectOrders { get; set; }

        public bool? CheckStatus { get; set; }

        public string Status { get; set; }

        /// <summary>
        /// Status is a single string, while StatusNames is also kept as one string, not a list.
        /// </summary>
        public string StatusNames { get; set; }

        public string CreditStatus { get; set; }

        public int? CustomerId { get; set; }
        
        public string CustomerNumber { get; set; }

        /// <summary>
        /// The exclusion counterpart of CustomerId; ExcludeCustomerNumbers below excludes customers
        /// by number instead.
        /// </summary>
        public int? ExcludeCustomerId { get; set; }

        public bool? OnlyNotExported { get; set; }

        public System.Collections.Generic.List<string> ExcludeCustomerNumbers { get; set; }
    }
}
