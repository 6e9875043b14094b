/*
 * Sends log lines to System.Diagnostics.Trace. The level name becomes the Trace category, and the
 * text comes from LineFormat.
 */
using System;
using System.Diagnostics;

namespace Selletec.ErpLink
{
    /// <summary>
    /// 利用Trace输出日志的接口
    /// </summary>
    public class TraceAppender : ILogAppender
    {
        /// <summary>
        /// Placeholders: {0} timestamp, {1} source name, {2} message; the default leaves out the
        /// timestamp.
        /// </summary>
        private string _lineFormat = "{1}::{2}";
        public string LineFormat
        {
            get { return _lineFormat; }
            set { _lineFormat = value; }
        }

        #region ILogAppender Memebers...
        public void Debug(DateTime appended, string name, string message)
        {
            WriteLine("Debug", appended, name, message);
        }

        public void Info(DateTime appended, string name, string message)
        {
            WriteLine("Info", appended, name, message);
        }

        public void Warning(DateTime appended, string name, string message)
        {
            WriteLine("Warning", appended, name, message);
        }

        public void Error(DateTime appended, string name, string message)
        {
            WriteLine("Error", appended, name, message);
        }

        public void Dispose()
        {
            // Dispose holds nothing to release and only traces a marker line, with "TraceAppender"
            // as name and "Dispose" as message, under the Debug category.
            Trace.WriteLine(
                string.Format(
                _lineFormat,
                DateTime.Now,
                "TraceAppender",
                "Dispose"),
                "Debug");
        }

        #endregion

        private void WriteLine(string category, DateTime appended, string name, string message)
        {
            Trace.WriteLine(string.Format(_lineFormat, appended, name, message), category);
        }
    }
}
