/*
 * Runs each command of the built tool end to end against a fresh ErpLinkStandIn and a ToolFolder.
 * Each test then checks the printed output, the records written into the database file, and the
 * files the service keeps: imported.txt for confirmations, customernumbers.txt, and reports.txt
 * for error reports. Commands chain through the orders folder: -get saves _wmx files, -transform
 * builds _erp files from them, -import reads the _erp files, and -batch does all of this in one
 * run. Error paths are checked for an Error: line printed with exit code 0 rather than an
 * unhandled exception.
 */
using System.IO;
using System.Linq;
using Xunit;

namespace Selletec.ErpLink.Tests
{
    /// <summary>
    /// Every command of the tool end to end, run as its users run it, on the two stand-ins.
    /// </summary>
    public class ToolTests
    {
        [Fact]
        public void BatchImportsAndConfirmsEverySelectedOrder()
        {
            using (var service = new ErpLinkStandIn())
            {
                var tool = new ToolFolder(service);

                var output = tool.Run("-batch");

                Assert.Contains("Order #1001 is imported: SO0001", output);
                // Batch leaves both the _wmx and the _erp file of each selected order; 1003 is not
                // among them.
                Assert.Equal(new[] { "1001_erp.xml", "1001_wmx.xml", "1002_erp.xml", "1002_wmx.xml" }, tool.OrderFiles());
                // Each order becomes a Sales Header with its WEB number, and its lines share the
                // header's document number: two lines under SO0001 and one under SO0002.
                Assert.Equal(new[] { "WEB1001", "WEB1002" }, tool.Records("Sales Header").Select(header => header["External Document No."]));
                Assert.Equal(new[] { "SO0001", "SO0001", "SO0002" }, tool.Records("Sales Line").Select(line => line["Document No."]));
                // Each confirmation reaches the service as order number and document number, in
                // import order.
                Assert.Equal("1001\tSO0001\n1002\tSO0002\n", service.Read("imported.txt"));
                // One customer number goes back to the service for each order, C00001 and then
                // C00002.
                Assert.Equal("501\tC00001\n502\tC00002\n", service.Read("customernumbers.txt"));
                Assert.Contains("Import summary:", ServiceJobsTests.LastRunLog(service));
                // No order failed, so no error report was filed.
                Assert.Equal(string.Empty, service.Read("reports.txt"));
            }
        }

        [Fact]
        public void NoflagImportsTheOrdersWithoutConfirmingThem()
        {
            using (var service = new ErpLinkStandIn())
            {
                var tool = new ToolFolder(service);

                // noflag still writes the database records but sends no confirmations, so
                // imported.txt stays empty.
                var output = tool.Run("-batch", "noflag");

                Assert.Contains("Order #1001 is imported: SO0001", output);
                Assert.Equal(new[] { "WEB1001", "WEB1002" }, tool.Records("Sales Header").Select(header => header["External Document No."]));
                Assert.Equal(string.Empty, service.Read("imported.txt"));
            }
        }

        [Fact]
        public void BatchReportsAFailingOrderAndImportsTheOthers()
        {
            using (var service = new ErpLinkStandIn())
            {
                var order = Path.Combine(service.DataFolder, "orders", "1001.xml");
                // An item number the database lacks is written into order 1001 on the service side
                // before the tool runs.
                File.WriteAllText(order, File.ReadAllText(order).Replace("<ItemNo>1100</ItemNo>", "<ItemNo>9999</ItemNo>"));
                var tool = new ToolFolder(service);

                tool.Run("-batch");

                // 1002 still imports and, as the first success, gets SO0001; only its header is in
                // the database.
                Assert.Equal("1002\tSO0001\n", service.Read("imported.txt"));
                Assert.Equal(new[] { "WEB1002" }, tool.Records("Sales Header").Select(header => header["External Document No."]));
                // The failure reaches the service as a report to the admin address, quoting the
                // lookup that failed.
                var report = service.Read("reports.txt");
                Assert.Contains("To: admin@erplink.example", report);
                Assert.Contains("Order #1001 import error: Record with [No.] = '9999' in 'Item' table not found", report);
            }
        }

        [Fact]
        public void ImportTakesTheSavedImportFilesAndConfirmsEach()
        {
            using (var service = new ErpLinkStandIn())
            {
                var tool = new ToolFolder(service);
                // Import needs the _erp files that get and transform leave behind.
                tool.Run("-get", "all");
                tool.Run("-transform");

                // o:1003 imports just that file, which is first and so gets SO0001.
                tool.Run("-import", "o:1003");
                Assert.Equal("1003\tSO0001\n", service.Read("imported.txt"));

                tool.Run("-import");
                // A count of three after the unfiltered run shows 1003 was not imported twice; for
                // 1001 and 1002 only the SO000 prefix is checked.
                Assert.Equal(3, tool.Records("Sales Header").Count);
                var imported = service.Read("imported.txt");
                Assert.Contains("1001\tSO000", imported);
                Assert.Contains("1002\tSO000", imported);
                Assert.Contains("1003\tSO0001", imported);
            }
        }

        [Fact]
        public void ExportSaysThatThisToolHasNoExporter()
        {
            using (var service = new ErpLinkStandIn())
            {
                var tool = new ToolFolder(service);
                // One export query named Orders, which eq: below selects.
                File.WriteAllText(Path.Combine(tool.Folder, "export.xml"),
                    "<ExportSettings xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\"><Queries>" +
                    "<ExportQuery xsi:type=\"SapExportQuery\"><Name>Orders</Name></ExportQuery></Queries></ExportSettings>");

                var output = tool.Run("-export", "exf:export.xml", "eq:Orders");

                Assert.Contains("Error: Program does not support export.", output);
            }
        }

        [Fact]
        public void ArgumentsSettingsAndCommandsThatAreNotOffered()
        {
            using (var service = new ErpLinkStandIn())
            {
                var tool = new ToolFolder(service);

                // A non-numeric o: value makes the tool print its usage instead of running, still
                // with exit code 0.
                var usage = tool.Run("-get", "o:first");
                Assert.Contains("Usage: Selletec.ErpLink.Navision.v370b -COMMAND [arguments]", usage);
                Assert.Contains("fd:DATE              orders from this date (dd/MM/yyyy)", usage);

                // s: is read relative to the working folder, and a missing file is reported by
                // name.
                Assert.Contains("Settings file \"missing.xml\" is not found.", tool.Run("-get", "s:missing.xml"));
                var settingsFile = Path.Combine(tool.Folder, "settings.xml");
                // The file is held open for reading with read sharing, so LoadFromXml must open it
                // without asking for write access.
                using (new FileStream(settingsFile, FileMode.Open, FileAccess.Read, FileShare.Read))
                    Assert.Equal("shop@erplink.example", SettingsBase.LoadFromXml<Navision.Settings>(settingsFile).Email);
                // -confirm is parsed as a command, but this tool refuses it by the name Confirm.
                Assert.Contains("Error: Command is not supported: Confirm", tool.Run("-confirm"));

                // The message of -obtaincredentials is checked in the log folder beside the tool
                // executable, in the newest file there.
                tool.Run("-obtaincredentials");
                var logs = new DirectoryInfo(Path.Combine(Path.GetDirectoryName(Paths.Tool), "log")).GetFiles();
                var log = File.ReadAllText(logs.OrderBy(file => file.LastWriteTimeUtc).Last().FullName);
                Assert.EndsWith("Obtaining auth credentials does not supported by this version of tool", log.TrimEnd());
            }
        }

        [Fact]
        public void AStartUpFailureEndsWithItsMessage()
        {
            using (var service = new ErpLinkStandIn())
            {
                // An empty Email makes start-up fail with ArgumentNullException's standard
                // message, which is printed after Error:.
                var noEmail = new ToolFolder(service, settings => settings.SelectSingleNode("/Settings/Email").InnerText = "");
                var output = noEmail.Run("-get");
                Assert.Contains("Error: Value cannot be null.", output);
                Assert.DoesNotContain("Unhandled", output);

                // A settings path into a folder that does not exist gives a path-not-found
                // message, unlike the not-found text for missing.xml.
                output = noEmail.Run("-get", "s:nowhere/settings.xml");
                Assert.Contains("Error: Could not find a part of the path", output);
                Assert.DoesNotContain("Unhandled", output);

                // WebServiceUrl points away from the ErpLinkStandIn, so the connection failure is
                // caught the same way.
                var noService = new ToolFolder(service, settings => settings.SelectSingleNode("/Settings/WebServiceUrl").InnerText = "http://127.0.0.1:9/service.asmx");
                output = noService.Run("-get");
                Assert.Contains("Error: ", output);
                Assert.DoesNotContain("Unhandled", output);

                // With LogLevel trace on the account the run ends in an error, and the report step
                // still runs afterwards.
                service.SetAccount("LogLevel", "trace");
                output = new ToolFolder(service).Run("-get");
                Assert.Contains("Error: ", output);
                Assert.Contains("Generating report... Done", output);
            }
        }

        [Fact]
        public void JsonModeGetsAndImportsJsonOrders()
        {
            using (var service = new ErpLinkStandIn())
            {
                var tool = new ToolFolder(service);

                // JsonTool saves the same two orders as _wmx.json files.
                tool.RunJson("-get");
                Assert.Equal(new[] { "1001_wmx.json", "1002_wmx.json" }, tool.OrderFiles());

                // Its import confirms with J-numbered documents and writes one line per order to
                // imported.json; the second line holds City Cycles as a Name field.
                tool.RunJson("-import");
                Assert.Equal("1001\tJ1001\n1002\tJ1002\n", service.Read("imported.txt"));
                var imported = File.ReadAllLines(Path.Combine(tool.Folder, "imported.json"));
                Assert.Equal(2, imported.Length);
                Assert.Contains("\"Name\":\"City Cycles\"", imported[1]);
            }
        }
    }
}
