/*
 * Writes formatted log lines to a stream through a StreamWriter that owns the stream. Each line is
 * passed through LineFormat with category, timestamp, name and message. ImmediateFlush decides
 * whether each line is flushed at once or left buffered until Dispose. CreateFileAppender opens a
 * new file whose name does not already exist and wraps it.
 */
using System;
using System.IO;

namespace Selletec.ErpLink
{
	/// <summary>
	/// 将当前运行中的日志信息写入到流
	/// </summary>
	public class StreamAppender : ILogAppender
	{
        /// <summary>
        /// Placeholders: {0} level, {1} timestamp in long time pattern, {2} source name, {3}
        /// message.
        /// </summary>
        private string _lineFormat = "{1:T}\t[{0}]\t{2} :: {3}";
        public string LineFormat
        {
            get { return _lineFormat; }
            set { _lineFormat = value; }
        }

        private bool _immediateFlush = true;
        public bool ImmediateFlush
        {
            get { return _immediateFlush; }
            set { _immediateFlush = value; }
        }

        private StreamWriter _writer;
        public StreamWriter Writer
        {
            get { return _writer; }
        }

		public StreamAppender(Stream stream)
		{
			if (stream == null)
			{
				throw new ArgumentNullException("stream");
			}

            // Disposing this writer in Dispose also closes the stream passed in.
            _writer = new StreamWriter(stream);
		}

        public void Debug(DateTime appended, string name, string message)
        {
            WriteLine("DEBUG", appended, message, name);
        }

		public void Info(DateTime appended, string name, string message)
        {
			WriteLine("INFO", appended, message, name);
		}

		public void Warning(DateTime appended, string name, string message)
		{
			WriteLine("WARNING", appended, message, name);
		}

		public void Error(DateTime appended, string name, string message)
		{
			WriteLine("ERROR", appended, message, name);
		}

        public void Dispose()
        {
            // Buffered output is flushed only when lines were not already flushed one by one.
            if (!_immediateFlush)
            {
                _writer.Flush();
            }

            _writer.Dispose();
        }

        private void WriteLine(string category, DateTime appended, string message, string name)
        {
            // WriteLine receives message before name, but the Format arguments reorder them so
            // name fills {2} and message fills {3}.
            _writer.WriteLine(string.Format(LineFormat, category, appended, name, message));

            if (_immediateFlush)
            {
                _writer.Flush();
            }
        }

        public static StreamAppender CreateFileAppender(string folder, string fileNameFormat)
        {
            // The name format is filled with the current time; for example "app.log" with no
            // placeholder gives "app.log", and if that exists the loop tries "app(1).log",
            // "app(2).log" and so on.
            string file = Path.Combine(folder, string.Format(fileNameFormat, DateTime.Now));
            int count = 0;

            while (File.Exists(file))
            {
                ++count;

                // The time is read again on each retry, so a time-based name can change between
                // attempts.
                file = string.Format(fileNameFormat, DateTime.Now);
                file = Path.GetFileNameWithoutExtension(file) + "(" + count + ")" + Path.GetExtension(file);

                file = Path.Combine(folder, file);
            }

            // CreateNew throws IOException if the file appears after the existence check;
            // FileShare.Read lets other processes read the log while it is written.
            Stream stream = new FileStream(file, FileMode.CreateNew, FileAccess.Write, FileShare.Read);
            return new StreamAppender(stream);
        }
    }
}
