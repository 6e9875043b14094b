/*
 * Defines the XML shape of a Rackbeat export query: each Field element's text names a source
 * field, and its attributes give the column header and a fallback value.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Selletec.ErpLink.Contracts
{
    public class RackbeatExportField
    {
        [XmlAttribute("header")]
        public string Header { get; set; }

        [XmlText]
        public string Field { get; set; }

        /// <summary>
        /// Starts as an empty string, so an absent defaultValue attribute leaves it empty, not
        /// null.
        /// </summary>
        [XmlAttribute("defaultValue")]
        public string DefaultValue { get; set; } = string.Empty;
    }

    public class RackbeatExportQuery : ExportQuery
    {
        [XmlArrayItem("Field")]
        public List<RackbeatExportField> ExportFields { get; set; }
    }
}
