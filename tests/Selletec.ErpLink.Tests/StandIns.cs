using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Xml;
using System.Xml.Linq;
using Xunit;

// The tool writes its log beside itself, so its runs go one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Selletec.ErpLink.Tests
{
    /// <summary>
    /// The repository's folders and the programs the solution builds.
    /// </summary>
    internal static class Paths
    {
        public static readonly string Root = FindRoot();
        public static readonly string Tool = Output("002_SelletecErpLinkNavisionv370b", "Selletec.ErpLink.Navision.v370b.exe");
        public static readonly string JsonTool = Output(Path.Combine("tests", "JsonTool"), "JsonTool.exe");
        public static readonly string Service = Output(Path.Combine("stubs", "ErpLinkService"), "ErpLinkService.exe");

        public static string Stubs(string name)
        {
            return Path.Combine(Root, "stubs", name);
        }

        public static string NewFolder()
        {
            var folder = Path.Combine(Path.GetTempPath(), "erplink-test-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            return folder;
        }

        public static void CopyFolder(string from, string to)
        {
            Directory.CreateDirectory(to);
            foreach (var file in Directory.GetFiles(from))
                File.Copy(file, Path.Combine(to, Path.GetFileName(file)));
            foreach (var folder in Directory.GetDirectories(from))
                CopyFolder(folder, Path.Combine(to, Path.GetFileName(folder)));
        }

        private static string Output(string project, string file)
        {
            // The tests run from bin/CONFIGURATION/net48 of their project.
            var configuration = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory.TrimEnd('/', '\\')).Parent.Name;
            return Path.Combine(Root, project, "bin", configuration, "net48", file);
        }

        private static string FindRoot()
        {
            var folder = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
            while (!File.Exists(Path.Combine(folder.FullName, "ErpLink.sln")))
                folder = folder.Parent;
            return folder.FullName;
        }
    }

    /// <summary>
    /// The ERP Link stand-in, started on a free loopback port over a copy of the sample data.
    /// </summary>
    internal sealed class ErpLinkStandIn : IDisposable
    {
        private readonly Process _process;

        public string DataFolder { get; private set; }
        public string Url { get; private set; }

        public ErpLinkStandIn()
        {
            DataFolder = Paths.NewFolder();
            Paths.CopyFolder(Paths.Stubs("data"), DataFolder);

            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();

            _process = Processes.Start(Paths.Service, Path.GetTempPath(), port.ToString(), DataFolder);
            var line = _process.StandardOutput.ReadLine();
            Assert.StartsWith("Listening", line);
            // Whatever it prints later is read, so that it never waits on a full pipe.
            _process.StandardOutput.ReadToEndAsync();
            _process.StandardError.ReadToEndAsync();
            Url = string.Format("http://127.0.0.1:{0}/service.asmx", port);
        }

        public string Read(string file)
        {
            var path = Path.Combine(DataFolder, file);
            return File.Exists(path) ? File.ReadAllText(path) : string.Empty;
        }

        public void SetAccount(string attribute, string value)
        {
            var account = XDocument.Load(Path.Combine(DataFolder, "account.xml"));
            account.Root.SetAttributeValue(attribute, value);
            account.Save(Path.Combine(DataFolder, "account.xml"));
        }

        public void Dispose()
        {
            if (!_process.HasExited)
                _process.Kill();
            _process.Dispose();
        }
    }

    /// <summary>
    /// A working folder for the tool: the sample settings.xml pointed at the stand-in and at a
    /// copy of the sample database, and an orders folder.
    /// </summary>
    internal sealed class ToolFolder
    {
        public string Folder { get; private set; }
        public string Database { get; private set; }
        public string Orders { get; private set; }

        public ToolFolder(ErpLinkStandIn service, Action<XmlDocument> editSettings = null)
        {
            Folder = Paths.NewFolder();
            Database = Path.Combine(Folder, "navision.xml");
            Orders = Path.Combine(Folder, "orders");
            File.Copy(Paths.Stubs("navision.xml"), Database);

            var settings = new XmlDocument();
            settings.Load(Paths.Stubs("settings.xml"));
            settings.SelectSingleNode("/Settings/WebServiceUrl").InnerText = service.Url;
            settings.SelectSingleNode("/Settings/Navision/DatabaseName").InnerText = Database;
            if (editSettings != null)
                editSettings(settings);
            settings.Save(Path.Combine(Folder, "settings.xml"));
        }

        /// <summary>
        /// Runs the tool with s:settings.xml f:orders before the arguments given.
        /// </summary>
        public string Run(params string[] args)
        {
            return Processes.Run(Paths.Tool, Folder, new[] { "s:settings.xml", "f:orders" }.Concat(args).ToArray());
        }

        /// <summary>
        /// Runs the tests' JSON-mode program the same way.
        /// </summary>
        public string RunJson(params string[] args)
        {
            return Processes.Run(Paths.JsonTool, Folder, new[] { "s:settings.xml", "f:orders" }.Concat(args).ToArray());
        }

        public string[] OrderFiles()
        {
            return Directory.Exists(Orders) ? Directory.GetFiles(Orders).Select(Path.GetFileName).OrderBy(name => name).ToArray() : new string[0];
        }

        /// <summary>
        /// The records of a table of the database file, each a map of field name to text.
        /// </summary>
        public List<Dictionary<string, string>> Records(string table)
        {
            return Database370.Records(Database, table);
        }
    }

    internal static class Database370
    {
        public static List<Dictionary<string, string>> Records(string databaseFile, string table)
        {
            var element = XDocument.Load(databaseFile).Descendants("Table").Single(t => (string)t.Attribute("Name") == table);
            var names = element.Elements("Field").ToDictionary(f => (string)f.Attribute("No"), f => (string)f.Attribute("Name"));
            return element.Elements("Record")
                .Select(r => r.Elements("Value").ToDictionary(v => names[(string)v.Attribute("Field")], v => v.Value))
                .ToList();
        }
    }

    internal static class Processes
    {
        public static Process Start(string program, string folder, params string[] args)
        {
            var info = new ProcessStartInfo("mono", "\"" + program + "\" " + string.Join(" ", args.Select(arg => "\"" + arg + "\"")))
            {
                WorkingDirectory = folder,
                UseShellExecute = false,
                RedirectStandardOutput = true,
                RedirectStandardError = true,
            };
            info.EnvironmentVariables["MONO_IOMAP"] = "all";
            return Process.Start(info);
        }

        /// <summary>
        /// Runs a program to its end and returns what it printed; it must exit with 0.
        /// </summary>
        public static string Run(string program, string folder, params string[] args)
        {
            using (var process = Start(program, folder, args))
            {
                var error = process.StandardError.ReadToEndAsync();
                var output = process.StandardOutput.ReadToEnd();
                Assert.True(process.WaitForExit(120000), "The program did not end.");
                Assert.True(process.ExitCode == 0, output + error.Result);
                return output + error.Result;
            }
        }
    }
}
