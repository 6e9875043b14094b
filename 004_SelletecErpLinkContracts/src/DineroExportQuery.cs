/*
 * Defines the XML shape of a Dinero export query: each Field element's text names a source field,
 * and its attributes give the column header and a fallback value.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Selletec.ErpLink.Contracts
{
    public class DineroExportField
    {
        [XmlAttribute("header")]
        public string Header { get; set; }

        [XmlText]
        public string Field { get; set; }

        [XmlAttribute("defaultValue")]
        public string DefaultValue { get; set; } = string.Empty;
    }

    public class DineroExportQuery : ExportQuery
    {
        [XmlArrayItem("Field")]
        public List<DineroExportField> ExportFields { get; set; }
    }
}
