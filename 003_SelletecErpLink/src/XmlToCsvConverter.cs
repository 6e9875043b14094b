using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace Selletec.ErpLink
{
    /// <summary>
    /// Writes the rows of an XML element as CSV: each child element is a row and its child
    /// elements are the columns. The first line holds the column names, in the order they first
    /// appear.
    /// </summary>
    public class XmlToCsvConverter
    {
        private const string DEFAULT_DELIMITER = ",";

        private readonly XElement _xml;
        private readonly string _delimiter;

        /// <param name="xml">The element whose children are the rows.</param>
        /// <param name="delimiter">The field delimiter; null means a comma.</param>
        public XmlToCsvConverter(XElement xml, string delimiter)
        {
            if (xml == null)
                throw new ArgumentNullException(nameof(xml));

            _xml = xml;
            _delimiter = delimiter ?? DEFAULT_DELIMITER;
        }

        public void ConvertTo(TextWriter writer)
        {
            if (writer == null)
                throw new ArgumentNullException(nameof(writer));

            var rows = _xml.Elements().ToList();
            var columns = rows.SelectMany(row => row.Elements()).Select(cell => cell.Name).Distinct().ToList();

            writer.WriteLine(string.Join(_delimiter, columns.Select(column => Escape(column.LocalName))));
            foreach (var row in rows)
            {
                var values = columns.Select(column => row.Element(column)).Select(cell => cell == null ? string.Empty : Escape(cell.Value));
                writer.WriteLine(string.Join(_delimiter, values));
            }
        }

        private string Escape(string value)
        {
            // A value holding the delimiter, a quote or a line break is quoted, its quotes doubled.
            if (value.Contains(_delimiter) || value.IndexOfAny(new[] { '"', '\r', '\n' }) >= 0)
                return "\"" + value.Replace("\"", "\"\"") + "\"";

            return value;
        }
    }
}
