using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using log4net;
using Selletec.ErpLink.Contracts;

namespace Selletec.ErpLink
{
	/// <summary>
	/// <see cref="ExportQuery"/> extension methods.
	/// </summary>
	public static class ExportQueryExtension
	{
        private static readonly ILog _log = LogManager.GetLogger(typeof(ExportQueryExtension));

	    /// <summary>
	    /// UTF-16 little-endian; GetUnicodeBytes puts its byte order mark before the text.
	    /// </summary>
	    private static readonly Encoding _encoding = Encoding.Unicode;

		/// <summary>
		/// Saves the file.
		/// </summary>
		/// <param name="query">The export query.</param>
		/// <param name="content">The content.</param>
		/// <param name="fileName">Name of the file.</param>
		/// <param name="uploadHandler">The upload handler.</param>
		/// <exception cref="System.ArgumentNullException">query</exception>
		public static void SaveFile(this ExportQuery query, byte[] content, string fileName, string uploadHandler)
		{
            if (query == null)
            {
                throw new ArgumentNullException("query");
            }

			// content must not be null, since its length is read here before any other use.
			_log.Debug(string.Format("Saving fileName: {0} ContentSize: {1}", fileName, content.Length));
			Console.Write("Saving file \"" + fileName + "\"... ");

			// An empty upload handler means the file is written to the query's TargetDir;
			// otherwise it is uploaded through the service under the query name.
			if (SaveToLocalSystem(uploadHandler))
			{
				File.WriteAllBytes(Path.Combine(query.TargetDir, fileName), content);
			}
			else
			{
				ServiceAgent.Current.UploadFile(uploadHandler, fileName, content, query.Name);
            }

            Console.WriteLine("Done");
		}

		/// <summary>
		/// Saves the file.
		/// </summary>
		/// <param name="query">The export query.</param>
		/// <param name="content">The content.</param>
		/// <param name="fileName">Name of the file.</param>
		/// <param name="uploadHandler">The upload handler.</param>
		public static void SaveFile(this ExportQuery query, string content, string fileName, string uploadHandler)
		{
			query.SaveFile(GetUnicodeBytes(content), fileName, uploadHandler);
		}
		
		/// <summary>
		/// Saves the file.
		/// </summary>
		/// <param name="query">The export query.</param>
		/// <param name="xml">Content xml.</param>
		/// <param name="fileName">Name of the file.</param>
		/// <param name="uploadHandler">The upload handler.</param>
		public static void SaveFile(this ExportQuery query, XElement xml, string fileName, string uploadHandler)
		{
			// CSV conversion applies only to local saves; uploads always receive the XML as UTF-16
			// text with its original file name.
			if (query.ConvertXmlToCsv && SaveToLocalSystem(uploadHandler))
			{
				query.SaveFile(ConvertToCsv(xml), fileName + ".csv", uploadHandler);
			}
			else
			{
				query.SaveFile(GetUnicodeBytes(xml.ToString()), fileName, uploadHandler);
			}
		}

        /// <summary>
        /// Gets the unicode bytes.
        /// </summary>
        /// <param name="content">The content.</param>
	    private static byte[] GetUnicodeBytes(string content)
	    {
	        return _encoding.GetPreamble().Concat(_encoding.GetBytes(content)).ToArray();
	    }

        private static byte[] ConvertToCsv(XElement xml)
		{
			using (var stream = new MemoryStream())
			{
				// The writer must be disposed, which flushes it, before ToArray is called, or the
				// array may be incomplete. ToArray still works after the stream is closed. The
				// StreamWriter default is UTF-8 with no byte order mark, so CSV output differs in
				// encoding from the XML output.
				using (var writer = new StreamWriter(stream))
				{
					new XmlToCsvConverter(xml, null).ConvertTo(writer);
				}
				return stream.ToArray();
			}
		}

        private static bool SaveToLocalSystem(string uploadHandler)
        {
            return string.IsNullOrEmpty(uploadHandler);
        }
	}
}
