// Stand-in for the ERP Link web service: serves service.asmx (through Mono's System.Web, in this
// process) and the upload handlers (*.ashx) on a loopback port, over a data folder.
// Usage: ErpLinkService.exe PORT DATA_FOLDER
using System;
using System.Collections.Specialized;
using System.IO;
using System.Net;
using System.Web;
using System.Web.Hosting;

namespace ErpLinkService
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            if (args.Length != 2)
            {
                Console.WriteLine("Usage: ErpLinkService.exe PORT DATA_FOLDER");
                return 1;
            }

            var dataFolder = Path.GetFullPath(args[1]);
            var host = CreateHost(dataFolder);

            var listener = new HttpListener();
            var prefix = string.Format("http://127.0.0.1:{0}/", int.Parse(args[0]));
            listener.Prefixes.Add(prefix);
            listener.Start();
            Console.WriteLine("Listening on {0}service.asmx", prefix);

            // One request at a time, so the data files are never written by two requests at once.
            while (true)
            {
                var context = listener.GetContext();
                try
                {
                    if (context.Request.Url.AbsolutePath.EndsWith(".ashx", StringComparison.OrdinalIgnoreCase))
                        Upload(context, dataFolder);
                    else
                        Serve(context, host);
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex);
                    context.Response.StatusCode = 500;
                }
                context.Response.Close();
            }
        }

        /// <summary>
        /// Lays out a site with service.asmx and this program's assemblies in bin/, and starts
        /// ASP.NET on it.
        /// </summary>
        private static Host CreateHost(string dataFolder)
        {
            var programFolder = AppDomain.CurrentDomain.BaseDirectory;
            var site = Path.Combine(Path.GetTempPath(), "erplink-site-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(site, "bin"));
            File.Copy(Path.Combine(programFolder, "service.asmx"), Path.Combine(site, "service.asmx"));
            foreach (var file in Directory.GetFiles(programFolder))
            {
                if (file.EndsWith(".dll") || file.EndsWith(".exe"))
                    File.Copy(file, Path.Combine(site, "bin", Path.GetFileName(file)));
            }

            var host = (Host)ApplicationHost.CreateApplicationHost(typeof(Host), "/", site);
            host.SetDataFolder(dataFolder);
            return host;
        }

        private static void Serve(HttpListenerContext context, Host host)
        {
            byte[] body;
            using (var buffer = new MemoryStream())
            {
                context.Request.InputStream.CopyTo(buffer);
                body = buffer.ToArray();
            }

            var reply = host.Process(context.Request.HttpMethod, context.Request.Url.AbsolutePath.TrimStart('/'),
                context.Request.Url.Query.TrimStart('?'), body, context.Request.ContentType, context.Request.Headers["SOAPAction"]);

            context.Response.StatusCode = reply.Status;
            context.Response.ContentType = reply.ContentType;
            context.Response.OutputStream.Write(reply.Body, 0, reply.Body.Length);
        }

        /// <summary>
        /// Stores an uploaded file (a log, an export) under its file name in the uploads folder.
        /// </summary>
        private static void Upload(HttpListenerContext context, string dataFolder)
        {
            NameValueCollection query = HttpUtility.ParseQueryString(context.Request.Url.Query);
            if (!Data.IsAccount(dataFolder, query["Email"], query["Password"]))
            {
                context.Response.StatusCode = 401;
                return;
            }

            var folder = Path.Combine(dataFolder, "uploads");
            Directory.CreateDirectory(folder);
            using (var file = File.Create(Path.Combine(folder, Path.GetFileName(query["Filename"]))))
                context.Request.InputStream.CopyTo(file);
        }
    }

    [Serializable]
    public class Reply
    {
        public int Status;
        public string ContentType;
        public byte[] Body;
    }

    /// <summary>
    /// Lives in the ASP.NET application domain and runs one request through it.
    /// </summary>
    public class Host : MarshalByRefObject
    {
        public void SetDataFolder(string dataFolder)
        {
            Service.DataFolder = dataFolder;
        }

        public Reply Process(string verb, string page, string query, byte[] body, string contentType, string soapAction)
        {
            var request = new WorkerRequest(verb, page, query, body, contentType, soapAction);
            HttpRuntime.ProcessRequest(request);
            request.Done.WaitOne();
            return request.Reply;
        }

        public override object InitializeLifetimeService()
        {
            return null;
        }
    }

    /// <summary>
    /// Hands the verb, body, Content-Type and SOAPAction of a request to ASP.NET, and keeps what
    /// it answers.
    /// </summary>
    public class WorkerRequest : SimpleWorkerRequest
    {
        private readonly string _verb;
        private readonly byte[] _body;
        private readonly string _contentType;
        private readonly string _soapAction;
        private readonly MemoryStream _output = new MemoryStream();

        public readonly System.Threading.ManualResetEvent Done = new System.Threading.ManualResetEvent(false);
        public readonly Reply Reply = new Reply { Status = 200 };

        public WorkerRequest(string verb, string page, string query, byte[] body, string contentType, string soapAction)
            : base(page, query, new StringWriter())
        {
            _verb = verb;
            _body = body;
            _contentType = contentType;
            _soapAction = soapAction;
        }

        public override string GetHttpVerbName() { return _verb; }
        public override byte[] GetPreloadedEntityBody() { return _body; }
        public override bool IsEntireEntityBodyIsPreloaded() { return true; }
        public override int GetTotalEntityBodyLength() { return _body.Length; }
        public override int GetPreloadedEntityBodyLength() { return _body.Length; }
        public override int ReadEntityBody(byte[] buffer, int size) { return 0; }

        public override string GetKnownRequestHeader(int index)
        {
            if (index == HeaderContentType)
                return _contentType;
            if (index == HeaderContentLength)
                return _body.Length.ToString();
            return base.GetKnownRequestHeader(index);
        }

        public override string GetUnknownRequestHeader(string name)
        {
            return string.Equals(name, "SOAPAction", StringComparison.OrdinalIgnoreCase) ? _soapAction : base.GetUnknownRequestHeader(name);
        }

        public override string[][] GetUnknownRequestHeaders()
        {
            return _soapAction == null ? new string[0][] : new[] { new[] { "SOAPAction", _soapAction } };
        }

        public override void SendStatus(int statusCode, string statusDescription) { Reply.Status = statusCode; }

        public override void SendKnownResponseHeader(int index, string value)
        {
            if (index == HeaderContentType)
                Reply.ContentType = value;
        }

        public override void SendResponseFromMemory(byte[] data, int length) { _output.Write(data, 0, length); }

        public override void EndOfRequest()
        {
            Reply.Body = _output.ToArray();
            Done.Set();
        }
    }
}
