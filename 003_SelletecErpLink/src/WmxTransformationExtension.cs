using System;
using System.Globalization;
using System.Xml;

namespace Selletec.ErpLink
{
	/// <summary>
	/// Methods of this class are called from the stylesheet through the "urn:selletec" extension
	/// namespace; each returns null when given null.
	/// </summary>
	internal class WmxTransformationExtension
	{
		public string UpperCase(String arg)
		{
			if (arg == null)
				return null;
			return arg.ToUpper(CultureInfo.CurrentCulture);
		}

		public string LowerCase(string arg)
		{
			if (arg == null)
				return null;
			return arg.ToLower(CultureInfo.CurrentCulture);
		}

        /// <summary>
        /// Parses an xs:dateTime string, adds the days (fractions allowed, negatives go back) and
        /// returns it as xs:dateTime without changing its time zone handling.
        /// </summary>
        public string AddDaysToDate(string date, double days)
        {
            var result = XmlConvert.ToDateTime(date, XmlDateTimeSerializationMode.RoundtripKind).AddDays(days);

            return XmlConvert.ToString(result, XmlDateTimeSerializationMode.RoundtripKind);
        }
	}
}
