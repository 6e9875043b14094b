/*
 * Describes one exported column for e-conomic: the element text names the field, and the
 * attributes carry the header and a fallback value.
 */
using System.Xml.Serialization;

namespace Selletec.ErpLink.Contracts
{
    public class EconomicExportField
    {
        [XmlAttribute("header")]
        public string Header { get; set; }

        [XmlText]
        public string Field { get; set; }

        [XmlAttribute("defaultValue")]
        public string DefaultValue { get; set; } = string.Empty;
    }
}
