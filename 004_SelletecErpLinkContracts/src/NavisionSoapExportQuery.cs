/*
 * Defines the XML shape of a Navision SOAP export query: the target entity, field lists, an
 * optional SQL command and a raw search element.
 */
using System.Collections.Generic;
using System.Xml;
using System.Xml.Serialization;

namespace Selletec.ErpLink.Contracts
{
    public class NavisionSoapDbField
    {
        public string Name { get; set; }
        public string Type { get; set; }
    }

    public class NavisionSoapExportQuery : ExportQuery
    {
        public string EntityName { get; set; }

        [XmlArrayItem("Field")]
        public List<string> Fields { get; set; }

        /// <summary>
        /// Uses the same Field item name as Fields, but each item holds Name and Type child
        /// elements instead of plain text.
        /// </summary>
        [XmlArrayItem("Field")]
        public List<NavisionSoapDbField> DbFields { get; set; }

        public string SqlCommand { get; set; }

        /// <summary>
        /// Kept as an XmlElement so the search markup passes through without a typed model.
        /// </summary>
        public XmlElement SearchElement { get; set; }
    }
}
