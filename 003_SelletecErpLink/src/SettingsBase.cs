/*
 * Settings for the order client that can be serialized to XML: credentials, service URL, proxy,
 * order filter, test and reporting flags, and an optional export job id. LoadFromXml reads a
 * settings file into a given subclass, and ServiceAgent.Initialize consumes the result. Static
 * helpers report the Program Files folder based on the bitness of the running process.
 */
using System;
using System.IO;
using System.Net;
using System.Runtime.InteropServices;
using System.Xml.Serialization;
using Selletec.ErpLink.Properties;

namespace Selletec.ErpLink
{
    [Serializable]
    public class SettingsBase
    {
        #region Constructor

        public SettingsBase()
        {
            // XmlSerializer runs this constructor, so Filter is non-null even when the XML omits
            // it. Proxy stays null, so GetWebProxy returns null.
            Filter = new FilterSettings();
        }

        #endregion
        
        #region

        public ProxySettings Proxy { get; set; }
        public FilterSettings Filter { get; set; }
        public string WebServiceUrl { get; set; }
        public string Email { get; set; }
        public string Password { get; set; }
        public bool TestMode { get; set; }
        public bool UpdateOrderStatus { get; set; }
        public string AdminEmail { get; set; }

        private bool? _sendReport;
        public bool SendReport
        {
            // Until it is set, the value follows TestMode inversely: with TestMode true it reads
            // false. Once set, the stored value wins in both modes.
            get { return _sendReport ?? !TestMode; }
            set { _sendReport = value; }
        }

        public int? ImportDelayMs { get; set; }

        public Guid? ExportJobId { get; set; }

        #endregion

        #region Methods

        /// <summary>
        /// A missing file or an unreadable format prints a message and returns null. Other I/O
        /// errors, such as a missing directory or denied access, propagate to the caller.
        /// </summary>
        public static TSettingsType LoadFromXml<TSettingsType>(string fileName)
            where TSettingsType : SettingsBase
        {
            try
            {
                using (var stream = new FileStream(fileName, FileMode.Open, FileAccess.Read))
                {
                    try
                    {
                        var serializer = new XmlSerializer(typeof(TSettingsType));
                        return (TSettingsType)serializer.Deserialize(stream);
                    }
                    catch (Exception ex)
                    {
                        Console.WriteLine(Resources.Text_InvalidSettingsFileFormat, ex.Message);
                    }
                }
            }
            catch (FileNotFoundException)
            {
                Console.WriteLine(Resources.Text_SettingsFileNotFound, fileName);
            }
            return null;
        }

        public IWebProxy GetWebProxy()
        {
            if (Proxy == null)
                return null;

            // Port 0 means no separate port, so the address string is used alone, including any
            // port it contains.
            return Proxy.Port == 0
                ? new WebProxy(Proxy.Address) : new WebProxy(Proxy.Address, Proxy.Port);
        }

        public static string GetProgramFilesDir()
        {
            return Is64BitApp ? Get64BitProgramFilesDir() : Get32BitProgramFilesDir();
        }

        public static string Get32BitProgramFilesDir()
        {
            // Windows defines PROCESSOR_ARCHITEW6432 only for 32-bit processes on 64-bit Windows.
            // In that case the x86 folder is read explicitly.
            return string.IsNullOrEmpty(Environment.GetEnvironmentVariable("PROCESSOR_ARCHITEW6432")) ?
                Environment.GetEnvironmentVariable("ProgramFiles") : Environment.GetEnvironmentVariable("ProgramFiles(x86)");
        }

        public static string Get64BitProgramFilesDir()
        {
            return Environment.GetEnvironmentVariable("ProgramFiles");
        }
        #endregion

        #region Internal fields

        private const int POINTER_SIZE_64 = 8;

        public static bool Is64BitApp
        {
            // An 8-byte pointer shows that the process runs as 64-bit, not merely that the
            // operating system is 64-bit.
            get { return IntPtr.Size == POINTER_SIZE_64; }
        }

        #endregion

    }
}
