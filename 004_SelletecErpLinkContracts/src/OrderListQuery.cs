using System;
using System.Collections.Generic;

namespace Selletec.ErpLink.Contracts
{
    /// <summary>
    /// Selects the orders of an account; the service applies the period and the lists.
    /// </summary>
    public class OrderListQuery
    {
        public bool OnlyCorporate { get; set; }

        public bool OnlyPrinted { get; set; }

        public bool IncludeImportedOrders { get; set; }

        public bool OnlyProjectOrders { get; set; }

        public bool SkipVendorOrdersCheck { get; set; }

        public int? CustomerId { get; set; }

        public string CustomerNumber { get; set; }

        public Guid? ExportJobId { get; set; }

        public int? ExcludeCustomerId { get; set; }

        public List<string> ExcludeCustomerNumbers { get; set; } = new List<string>();

        /// <summary>
        /// Start of the period, inclusive.
        /// </summary>
        public DateTime FromDate { get; set; } = DateTime.MinValue;

        /// <summary>
        /// End of the period: orders of that day are still in it.
        /// </summary>
        public DateTime ToDate { get; set; } = DateTime.MaxValue;

        public List<string> OrderStatusNames { get; set; } = new List<string>();

        public List<OrderStatus> OrderStatuses { get; set; } = new List<OrderStatus>();

        public List<CreditStatus> CreditStatuses { get; set; } = new List<CreditStatus>();

        /// <summary>
        /// The period of the last days: 0 is today, 1 is since yesterday.
        /// </summary>
        public void SetPeriod(int lastDays)
        {
            SetPeriod(DateTime.Today.AddDays(-lastDays), DateTime.MaxValue);
        }

        public void SetPeriod(DateTime from, DateTime to)
        {
            FromDate = from;
            ToDate = to;
        }
    }
}
