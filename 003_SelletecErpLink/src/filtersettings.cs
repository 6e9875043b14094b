using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using log4net;
using Selletec.ErpLink.Contracts;

namespace Selletec.ErpLink
{
    /// <summary>
    /// The filter parameters.
    /// </summary>
    public class FilterSettings
    {
        private static readonly ILog _log = LogManager.GetLogger(typeof(FilterSettings));

        /// <summary>
        /// These are used when no explicit Status is given and CheckStatus is true.
        /// </summary>
        private static readonly OrderStatus[] _checkedOrderStatuses =
        {
            OrderStatus.Approved,
            OrderStatus.Delivered,
            OrderStatus.Shipped
        };

        /// <summary>
        /// These are used when no explicit Status is given and CheckStatus is false; this wider set
        /// also includes New, InProduction and Produced.
        /// </summary>
        private static readonly OrderStatus[] _uncheckedOrderStatuses =
        {
            OrderStatus.New,
            OrderStatus.Approved,
            OrderStatus.Delivered,
            OrderStatus.InProduction,
            OrderStatus.Produced,
            OrderStatus.Shipped
        };

        /// <summary>
        /// Gets or sets the order Id for processing.
        /// </summary>
        public int? OrderId
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the user settings FromDate variable.
        /// </summary>
        public DateTime FromDate
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the user settings ToDate variable.
        /// </summary>
        public DateTime ToDate
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the last days count.
        /// </summary>
        public int LastDaysCount
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets a value indicating whether should we select only printed orders.
        /// </summary>
        public bool OnlyPrinted
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets a value indicating whether should we select only non imported orders.
        /// </summary>
        public bool OnlyNotImported
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets a value indicating whether should we select only non exported orders.
        /// </summary>
        public bool OnlyNotExported
        {
            // This is an alias that shares storage with OnlyNotImported; setting either one
            // changes both.
            get
            {
                return OnlyNotImported;
            }
            set
            {
                OnlyNotImported = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether should we select only orders of corporates.
        /// </summary>
        public bool OnlyCorporate
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets a value indicating whether should we skip some stuff while getting the order.
        /// </summary>
        public bool SkipVendorOrdersCheck
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets a value indicating whether need to ingore orders which are not project orders
        /// </summary>
        public bool OnlyProjectOrders
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets a value indicating whether check order status.
        /// </summary>
        public bool CheckStatus
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the list of order statuses.
        /// </summary>
        public string Status
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the customer status names.
        /// </summary>
        public string StatusNames
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the credit statuses.
        /// </summary>
        public string CreditStatus
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the customer identifier.
        /// </summary>
        public int? CustomerId
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the customer number.
        /// </summary>
        public string CustomerNumber
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the customer identifier for exclude filter.
        /// </summary>
        public int? ExcludeCustomerId
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the customer numbers for exclude filter.
        /// </summary>
        [XmlArray("ExcludeCustomerNumbers"), XmlArrayItem("CustomerNumber")]
        public List<string> ExcludeCustomerNumbers { get; set; } = new List<string>();

        /// <summary>
        /// Initializes a new instance of the <see cref="FilterSettings"/> class.
        /// </summary>
        public FilterSettings()
        {
            // Defaults: -1 for the day count, and an open date range from MinValue to MaxValue.
            // OnlyNotImported and CheckStatus start as true.
            LastDaysCount = -1;

            FromDate = DateTime.MinValue;
            ToDate = DateTime.MaxValue;
            OnlyNotImported = true;
            CheckStatus = true;
        }

        /// <summary>
        /// Parses the status list to enum array.
        /// </summary>
        /// <returns>
        /// An array of order statuses.
        /// </returns>
        public OrderStatus[] ParseStatuses()
        {
            // An explicit Status list overrides CheckStatus completely. If every entry fails to
            // parse, the result is an empty array, not a default set.
            if (!string.IsNullOrEmpty(Status))
            {
                return ParseEnumList<OrderStatus>(Status, "Status");
            }

            if (!CheckStatus)
            {
                return _uncheckedOrderStatuses;
            }

            return _checkedOrderStatuses;
        }

        /// <summary>
        /// Parses the customer status names list.
        /// </summary>
        /// <returns>Customer status names string array.</returns>
        public string[] ParseStatusNames()
        {
            // Null or empty gives null, not an empty array. Example: " A, ,B" gives "A", " "
            // trimmed to "", and "B"; only entries that were empty before trimming are dropped.
            if (string.IsNullOrEmpty(StatusNames))
            {
                return null;
            }
            var parsed = StatusNames.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
            var result = new string[parsed.Length];
            for (var i = 0; i < parsed.Length; i++)
            {
                result[i] = parsed[i].Trim();
            }
            return result;
        }

        /// <summary>
        /// Gets the credit statuses.
        /// </summary>
        public CreditStatus[] GetCreditStatuses()
        {
            if (!string.IsNullOrEmpty(CreditStatus))
            {
                return ParseEnumList<CreditStatus>(CreditStatus, "CreditStatus");
            }

            // Null means no credit status filter was set.
            return null;
        }

        private static T[] ParseEnumList<T>(string value, string sectionName) where T : struct
        {
            // Parsing ignores case, and names that cannot be parsed are logged and skipped.
            // Enum.Parse also accepts numeric strings, even values that are not defined in the
            // enum.
            var list = value.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);

            var result = new List<T>();
            foreach (var item in list)
            {
                try
                {
                    result.Add((T)Enum.Parse(typeof(T), item, true));
                }
                catch (ArgumentException)
                {
                    _log.WarnFormat("Could not parse a list item \"{0}\" in the settings section \"{1}\".", item, sectionName);
                }
            }

            return result.ToArray();
        }
    }
}
