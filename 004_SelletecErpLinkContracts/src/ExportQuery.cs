using System.Xml.Serialization;

namespace Selletec.ErpLink.Contracts
{
    /// <summary>
    /// One query of the export settings; the kinds below are written with xsi:type in an export
    /// settings file.
    /// </summary>
    [XmlInclude(typeof(DineroExportQuery))]
    [XmlInclude(typeof(RackbeatExportQuery))]
    [XmlInclude(typeof(SapExportQuery))]
    [XmlInclude(typeof(SuperkollExportQuery))]
    [XmlInclude(typeof(NavisionSoapExportQuery))]
    public class ExportQuery
    {
        public string Name { get; set; }

        /// <summary>
        /// The folder a file is saved to when it is not uploaded.
        /// </summary>
        public string TargetDir { get; set; }

        public bool ConvertXmlToCsv { get; set; }
    }
}
