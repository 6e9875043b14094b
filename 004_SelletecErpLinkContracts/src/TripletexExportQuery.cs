/*
 * Defines a Superkoll query (an entity and its Property elements) and a Tripletex field mapping
 * with header and defaultValue attributes.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Selletec.ErpLink.Contracts
{
    public class SuperkollExportQuery : ExportQuery
    {
        public string EntityName { get; set; }

        [XmlArrayItem("Property")]
        public List<string> Properties { get; set; }
    }

    public class TripletexExportField
    {
        [XmlAttribute("header")]
        public string Header { get; set; }

        [XmlText]
        public string Field { get; set; }

        /// <summary>
        /// Stays empty, not null, when the defaultValue attribute is missing.
        /// </summary>
        [XmlAttribute("defaultValue")]
        public string DefaultValue { get; set; } = string.Empty;
    }
}
