using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Xml;
using log4net;

namespace Selletec.ErpLink
{
	/// <summary>
	/// Order files storage.
	/// </summary>
	public class OrderFileStorage
	{
	    private const string FILE_POSTFIX_ERP = "_erp";
	    private const string FILE_POSTFIX_WMX = "_wmx";
	    private const string ANY_FILE_MASK = "*";
	    private const string XML_EXTENSION = ".xml";
	    private const string UNDERSCORE = "_";
	    private static readonly ILog _log = Logger.Get<OrderFileStorage>();
        private readonly string _workingFolder;

		/// <summary>
		/// Initializes a new instance of the <see cref="OrderFileStorage"/> class.
		/// </summary>
		/// <param name="workingFolder">The working folder.</param>
		public OrderFileStorage(string workingFolder = null)
		{
            // With no folder given, files go to an "Orders" folder under the application base
            // directory, which is created if it is missing.
            _workingFolder = workingFolder ?? Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Orders");
			if (!Directory.Exists(_workingFolder))
			{
				Directory.CreateDirectory(_workingFolder);
			}
		}

		/// <summary>
		/// Saves the order file with the dedicated name. If order file exists it is overwritten.
		/// </summary>
		/// <param name="orderContent">Content of the order.</param>
		/// <param name="batchName">Name of the batch - part of the file name. If not specified the last order file is overwritten.</param>
		/// <param name="fileExtension">The file extension.</param>
		public void SaveOrderFile(string orderContent, string batchName, string fileExtension)
		{
			try
			{
                // Write failures are logged and swallowed, so callers never see a save error.
                File.WriteAllText(GetFilePath(batchName, FILE_POSTFIX_WMX, fileExtension), orderContent, Encoding.UTF8);
			}
			catch (Exception e)
			{
				_log.Error(e);
			}
		}

		/// <summary>
		/// Saves the order file with the dedicated name. If order file exists it is overwritten.
		/// </summary>
		/// <param name="orderContent">Content of the order.</param>
		/// <param name="batchName">Name of the batch - part of the file name. If not specified the last order file is overwritten.</param>
		public void SaveOrderFile(XmlDocument orderContent, string batchName)
		{
			try
			{
                orderContent.Save(GetFilePath(batchName, FILE_POSTFIX_WMX, XML_EXTENSION));
			}
			catch (Exception e)
			{
				_log.Error(e);
			}
		}

		/// <summary>
		/// Saves the import file with the dedicated name. If order file exists it is overwritten.
		/// </summary>
		/// <param name="importXml">The import Xml.</param>
		/// <param name="batchName">Name of the batch - part of the file name. If not specified the last order file is overwritten.</param>
		public void SaveImportFile(XmlDocument importXml, string batchName)
		{
			try
			{
				importXml.Save(GetFilePath(batchName, FILE_POSTFIX_ERP, XML_EXTENSION));
			}
			catch (Exception e)
			{
				_log.Error(e);
			}
		}

	    /// <summary>
	    /// Gets the order files.
	    /// </summary>
	    /// <param name="orderId">The order id.</param>
	    /// <param name="fileExtension">The file extension.</param>
	    /// <returns>Orders files list.</returns>
	    public IList<string> GetOrderFiles(int? orderId, string fileExtension = XML_EXTENSION)
        {
            // A null id becomes an empty string, which GetFiles turns into the "*" mask, so all
            // order files match. Example: id 42 gives the pattern "42_wmx.xml".
            return GetFiles(orderId.ToString(), FILE_POSTFIX_WMX, fileExtension);
        }

        /// <summary>
        /// Gets the import files.
	    /// </summary>
	    /// <param name="orderId">The order identifier.</param>
	    /// <param name="fileExtension">The file extension.</param>
        /// <returns>Import files list.</returns>
        public IList<string> GetImportFiles(int? orderId, string fileExtension = XML_EXTENSION)
	    {
	        return GetFiles(orderId.ToString(), FILE_POSTFIX_ERP, fileExtension);
	    }

        /// <summary>
        /// Example: batch "17", postfix "_erp" and ".xml" give "17_erp.xml". A null batch name
        /// gives just "_erp.xml".
        /// </summary>
        private string GetFileName(string batchName, string postfix, string fileExtension)
        {
            if (string.IsNullOrEmpty(fileExtension))
            {
                // A null or empty extension is rejected because the name would have no extension
                // and the search mask would be unusable.
                throw new ArgumentNullException("fileExtension");
            }
            return batchName + postfix + fileExtension;
        }

        private IList<string> GetFiles(string batchName, string postfix, string fileExtension = null)
        {
            if (string.IsNullOrWhiteSpace(batchName))
            {
                batchName = ANY_FILE_MASK;
            }
            var fileSearchPattern = GetFileName(batchName, postfix, fileExtension);

            return Directory.GetFiles(_workingFolder, fileSearchPattern, SearchOption.TopDirectoryOnly);
        }

        private string GetFilePath(string batchName, string postfix, string extension)
        {
			// The folder is trimmed of a trailing backslash so that exactly one separator is
			// placed before the file name.
			return _workingFolder.TrimEnd('\\') + "\\" + GetFileName(batchName, postfix, extension);
        }

		/// <summary>
		/// Extracts a batch name from the specified file.
		/// </summary>
		/// <param name="file">The file.</param>
		/// <exception cref="System.ArgumentException">Not a name of file.;file</exception>
		public string GetBatchName(string file)
		{
			var fileName = Path.GetFileNameWithoutExtension(file);
			if (fileName == null)
			{
				throw new ArgumentException("Not a name of file.", "file");
			}
			// The batch name is the text before the first underscore. Example: "17_wmx.xml" gives
			// "17". With no underscore, or an underscore first, the whole name is returned.
			var i = fileName.IndexOf(UNDERSCORE, StringComparison.Ordinal);
			return i <= 0 ? fileName : fileName.Substring(0, i);
		}
	}
}
