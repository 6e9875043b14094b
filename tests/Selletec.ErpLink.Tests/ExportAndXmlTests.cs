/*
 * Tests for the settings and export parts. One test reads the default export job from common
 * account settings JSON. Another runs ExportCommand on an export settings file, with
 * RecordingExporter standing in for a real exporter, so the test sees which queries were picked. A
 * third saves XML through a SAP export query and checks the CSV it becomes. The last checks that
 * XmlHelper writes XML without namespaces. Each test builds its own input, and files go into
 * folders from Paths.NewFolder.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Newtonsoft.Json;
using Selletec.ErpLink.Contracts;
using Xunit;

namespace Selletec.ErpLink.Tests
{
    public class ExportAndXmlTests
    {
        /// <summary>
        /// Keeps each query handed to Export, in call order, and exports nothing, so a test can
        /// check which queries ExportCommand chose and in what order.
        /// </summary>
        private class RecordingExporter : IExporter
        {
            public readonly List<ExportQuery> Queries = new List<ExportQuery>();

            public void Export(ExportQuery query)
            {
                Queries.Add(query);
            }
        }

        [Fact]
        public void DefaultExportJobIsReadFromJsonWhoseAccountIsANumber()
        {
            // The default job gives Account as the number 12345, and the assertion below expects
            // the string "12345", so the settings must accept a JSON number for it; the second job
            // has no Default and must not be picked.
            var settings = JsonConvert.DeserializeObject<CommonAccountSettings>(
                "{ \"ExportJobs\": [ { \"Id\": \"6f0c3f5e-3c1a-4a59-9f55-3d4c3b1c2a10\", \"Account\": 12345, \"Default\": true }," +
                " { \"Id\": \"0b5a3c1e-7d2f-4e61-8a93-5c6d7e8f9a01\", \"Account\": \"other\" } ] }");

            var job = settings.GetDefaultExportJob();

            Assert.Equal(new Guid("6f0c3f5e-3c1a-4a59-9f55-3d4c3b1c2a10"), job.Id);
            Assert.Equal("12345", job.Account);

            // With Default cleared on its one default job, no job is default, and
            // GetDefaultExportJob is expected to throw InvalidOperationException.
            settings.ExportJobs[0].Default = false;
            Assert.Throws<InvalidOperationException>(() => settings.GetDefaultExportJob());
        }

        [Fact]
        public void ExportCommandReadsQueriesOfTwoKindsFromItsSettingsFile()
        {
            // The two queries are told apart only by xsi:type, so reading this file needs both
            // DineroExportQuery and SapExportQuery known as kinds of ExportQuery.
            var file = Path.Combine(Paths.NewFolder(), "export.xml");
            File.WriteAllText(file,
                "<ExportSettings xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\"><Queries>" +
                "<ExportQuery xsi:type=\"DineroExportQuery\"><Name>Invoices</Name><ExportFields><Field header=\"Amount\">Total</Field></ExportFields></ExportQuery>" +
                "<ExportQuery xsi:type=\"SapExportQuery\"><Name>Orders</Name><EntityName>SalesOrder</EntityName><Properties><Property>DocNum</Property></Properties></ExportQuery>" +
                "</Queries></ExportSettings>");

            // With no eq: argument, every query in the file is expected, in file order; with
            // eq:Orders, only the query of that name.
            var all = Export("-export", "exf:" + file);
            var dinero = Assert.IsType<DineroExportQuery>(all[0]);
            Assert.Equal("Total", dinero.ExportFields.Single().Field);
            Assert.Equal("SalesOrder", Assert.IsType<SapExportQuery>(all[1]).EntityName);

            var named = Export("-export", "exf:" + file, "eq:Orders");
            Assert.Equal("Orders", named.Single().Name);
        }

        /// <summary>
        /// The factory ignores the export settings it is given and always returns the one recording
        /// exporter, so its Queries list holds everything Execute exported.
        /// </summary>
        private static List<ExportQuery> Export(params string[] args)
        {
            var settings = new SettingsBase();
            var exporter = new RecordingExporter();
            new ExportCommand(CommandLineArguments.Parse(args), settings, exportSettings => exporter, new ErrorReport(settings)).Execute();
            return exporter.Queries;
        }

        [Fact]
        public void XmlSavedToAFolderWithConvertXmlToCsvBecomesCsv()
        {
            var query = new SapExportQuery { Name = "Orders", TargetDir = Paths.NewFolder(), ConvertXmlToCsv = true };
            var xml = XElement.Parse(
                "<Orders><Order><No>SO1</No><Customer>Hansen, Aarhus</Customer></Order><Order><No>SO2</No><Total>10</Total></Order></Orders>");

            // The expected header is every child element name in order of first appearance: No and
            // Customer from SO1, then Total from SO2. A missing value is left empty, and a value
            // holding a comma is quoted.
            query.SaveFile(xml, "orders", null);

            var lines = File.ReadAllLines(Path.Combine(query.TargetDir, "orders.csv"));
            Assert.Equal(new[] { "No,Customer,Total", "SO1,\"Hansen, Aarhus\",", "SO2,,10" }, lines);
        }

        [Fact]
        public void SerializeToXmlWithoutNamespaceLeavesOutNamespaces()
        {
            var header = new CredentialsHeader { Email = "shop@erplink.example", Program = ImportProgram.Navision370 };

            // The assertions check that no xmlns appears anywhere and that Email can be read by
            // its bare name.
            var xml = XmlHelper.SerializeToXmlWithoutNamespace(header);

            Assert.DoesNotContain("xmlns", xml);
            var element = XElement.Parse(xml);
            Assert.Equal(XNamespace.None, element.Name.Namespace);
            Assert.Equal("shop@erplink.example", element.Element("Email").Value);
        }
    }
}
