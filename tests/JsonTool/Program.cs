using System.IO;
using Newtonsoft.Json.Linq;
using Selletec.ErpLink;

namespace JsonTool
{
    /// <summary>
    /// ProgramBase in JSON mode: its importer records each order it is given in imported.json
    /// (in the current folder) and returns "J" and the order's id.
    /// </summary>
    public class Program : ProgramBase<Program.JsonSettings>
    {
        public static void Main(string[] args)
        {
            new Program().Start(ImportProgram.Navision370, args, useJson: true);
        }

        /// <summary>
        /// Read from the same settings.xml as the Navision tool.
        /// </summary>
        [System.Xml.Serialization.XmlRoot("Settings")]
        public class JsonSettings : SettingsBase
        {
        }

        protected override Selletec.ErpLink.Json.IImporter CreateJsonImporter(JsonSettings settings)
        {
            return new Importer();
        }

        private class Importer : Selletec.ErpLink.Json.IImporter
        {
            public string Import(string orderJson)
            {
                var order = JArray.Parse(orderJson)[0]["Order"];
                File.AppendAllText("imported.json", order.ToString(Newtonsoft.Json.Formatting.None) + "\n");
                return "J" + (string)order["@Id"];
            }
        }
    }
}
