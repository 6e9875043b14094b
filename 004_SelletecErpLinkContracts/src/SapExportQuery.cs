/*
 * Defines a SAP export query as an entity name plus the properties to read, each serialized as a
 * Property element.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Selletec.ErpLink.Contracts
{
    public class SapExportQuery : ExportQuery
    {
        public string EntityName { get; set; }

        [XmlArrayItem("Property")]
        public List<string> Properties { get; set; }
    }
}
