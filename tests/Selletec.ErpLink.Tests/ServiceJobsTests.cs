/*
 * Runs the built tool as a separate process against a fresh ErpLinkStandIn for the jobs that talk
 * to the web service. These jobs fetch orders, transform them, take the log level from the service
 * account, upload the run log and fail on a bad password. Each test gets its own service data and
 * ToolFolder, so one test's files never reach another. Where a test runs the tool twice, the
 * second run works on what the first left in the same folder. LastRunLog reads back the log that a
 * run uploaded to the service.
 */
using System.IO;
using System.Linq;
using Xunit;

namespace Selletec.ErpLink.Tests
{
    /// <summary>
    /// The jobs that rest on the web service, run by the tool against the ERP Link stand-in.
    /// </summary>
    public class ServiceJobsTests
    {
        [Fact]
        public void GetSavesTheOrdersThatTheFilterSelects()
        {
            using (var service = new ErpLinkStandIn())
            {
                var tool = new ToolFolder(service);

                // With no filter argument, get saves only 1001 and 1002, each with a _wmx.xml
                // suffix; 1003 needs o:1003 or all.
                tool.Run("-get");
                Assert.Equal(new[] { "1001_wmx.xml", "1002_wmx.xml" }, tool.OrderFiles());
                // The saved file is the order as XML, with the customer name under
                // /Order/Customer/Name.
                Assert.Equal("Hansen Bikes", XmlHelper.LoadXml(Path.Combine(tool.Orders, "1001_wmx.xml")).SelectSingleNode("/Order/Customer/Name").InnerText);

                // o: picks one order by number, and an f: given after the f:orders that Run puts
                // first sends the file to the folder "one" instead.
                tool.Run("-get", "o:1003", "f:one");
                Assert.Equal(new[] { "1003_wmx.xml" }, Directory.GetFiles(Path.Combine(tool.Folder, "one")).Select(Path.GetFileName));

                // fd: takes a dd/MM/yyyy from-date; a date in 2027 selects nothing, so the tool
                // says so, yet it still creates the target folder, left empty, as GetFiles below
                // needs.
                var output = tool.Run("-get", "fd:01/01/2027", "f:none");
                Assert.Contains("There are no orders for processing.", output);
                Assert.Empty(Directory.GetFiles(Path.Combine(tool.Folder, "none")));
            }
        }

        [Fact]
        public void TransformAppliesTheServiceStylesheetOrAnXsltFile()
        {
            using (var service = new ErpLinkStandIn())
            {
                var tool = new ToolFolder(service);
                // all also fetches 1003, so three _wmx files are there to transform.
                tool.Run("-get", "all");

                // Without xslt:, each _wmx.xml gets an _erp.xml beside it, built with the
                // stylesheet that the service supplies.
                tool.Run("-transform");
                Assert.Equal(3, tool.OrderFiles().Count(name => name.EndsWith("_erp.xml")));
                var import = XmlHelper.LoadXml(Path.Combine(tool.Orders, "1001_erp.xml"));
                Assert.Equal("AARHUS", import.SelectSingleNode("/Import/Customer/City").InnerText);
                // The city comes out upper-cased and the order number gets a WEB prefix.
                Assert.Equal("WEB1001", import.SelectSingleNode("/Import/Sales_Header/External_Document_No.-").InnerText);

                // The stylesheet calls extension functions under the sel prefix: AddDaysToDate
                // adds one day and keeps the time and the Z marker, and LowerCase lowers the
                // customer name.
                File.WriteAllText(Path.Combine(tool.Folder, "own.xslt"),
                    "<xsl:stylesheet version=\"1.0\" xmlns:xsl=\"http://www.w3.org/1999/XSL/Transform\" xmlns:sel=\"urn:selletec\">" +
                    "<xsl:template match=\"/Order\"><Own due=\"{sel:AddDaysToDate('2026-01-01T10:00:00Z', 1)}\"><xsl:value-of select=\"sel:LowerCase(string(Customer/Name))\" /></Own></xsl:template>" +
                    "</xsl:stylesheet>");
                // xslt: takes a full path to the file that replaces the service stylesheet, and
                // o:1002 limits the run to that order.
                tool.Run("-transform", "o:1002", "xslt:" + Path.Combine(tool.Folder, "own.xslt"));
                var own = XmlHelper.LoadXml(Path.Combine(tool.Orders, "1002_erp.xml")).DocumentElement;
                Assert.Equal("city cycles", own.InnerText);
                // 2026-01-01T10:00:00Z plus one day gives 2026-01-02T10:00:00Z.
                Assert.Equal("2026-01-02T10:00:00Z", own.GetAttribute("due"));
            }
        }

        [Fact]
        public void TheLogLevelComesFromTheServiceWhenTheCommandLineGivesNone()
        {
            using (var service = new ErpLinkStandIn())
            {
                var tool = new ToolFolder(service);
                tool.Run("-get", "all");

                tool.Run("-transform");
                // Before LogLevel is set on the account, no DEBUG lines reach the uploaded log.
                Assert.DoesNotContain("DEBUG", LastRunLog(service));

                // SetAccount writes the attribute into the service's account.xml; with no level on
                // the command line, the next run takes debug from the service.
                service.SetAccount("LogLevel", "debug");
                tool.Run("-transform");
                Assert.Contains("DEBUG", LastRunLog(service));
            }
        }

        [Fact]
        public void TheLogIsUploadedOnlyWhenSendReportHolds()
        {
            using (var service = new ErpLinkStandIn())
            {
                // The editSettings callback appends a SendReport element set to false; that run
                // uploads nothing, so the uploads folder is never created.
                new ToolFolder(service, settings => settings.DocumentElement.AppendChild(settings.CreateElement("SendReport")).InnerText = "false").Run("-get");
                Assert.False(Directory.Exists(Path.Combine(service.DataFolder, "uploads")));

                // The sample settings as they stand send the report: the run prints the report
                // step, and the uploaded log names the account.
                var output = new ToolFolder(service).Run("-get");
                Assert.Contains("Generating report... Done", output);
                Assert.Contains("Account: shop@erplink.example", LastRunLog(service));
            }
        }

        [Fact]
        public void AWrongPasswordEndsWithTheServiceFault()
        {
            using (var service = new ErpLinkStandIn())
            {
                // Only the password is changed, so the service rejects the login.
                var tool = new ToolFolder(service, settings => settings.SelectSingleNode("/Settings/Password").InnerText = "wrong");

                var output = tool.Run("-get");

                // The service fault is printed after Error:, and the process still exits 0, as Run
                // asserts, with no unhandled-exception trace and no order saved.
                Assert.Contains("Error: ", output);
                Assert.Contains("Invalid email or password.", output);
                Assert.DoesNotContain("Unhandled", output);
                Assert.Empty(tool.OrderFiles());
            }
        }

        /// <summary>
        /// The part of the newest uploaded log that the last run wrote.
        /// </summary>
        internal static string LastRunLog(ErpLinkStandIn service)
        {
            // The newest upload is the file with the latest write time; with no uploads, Last
            // throws, so callers need a run that sent its report.
            var log = new DirectoryInfo(Path.Combine(service.DataFolder, "uploads")).GetFiles().OrderBy(file => file.LastWriteTimeUtc).Last();
            var text = File.ReadAllText(log.FullName);
            // A file can hold several runs, so only the text from the last "Utility:" onward is
            // returned; if it is absent, LastIndexOf gives -1 and Substring throws.
            return text.Substring(text.LastIndexOf("Utility:"));
        }
    }
}
