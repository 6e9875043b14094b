/*
 * Keeps the most recent log lines in memory as a bounded queue. All four levels go through
 * AddMessage, which stores "name:message" and discards the oldest line once the capacity is
 * exceeded. GetBufferedLog joins what remains, oldest first.
 */
using System;
using System.Text;
using System.Collections.Generic;

namespace Selletec.ErpLink.Loger
{
    /// <summary>
    /// 将当前运行中的日志信息写入到内存中，最多保留指定条数。
    /// 程序启动时，这个appender会默认注册到LogManager
    /// </summary>
    public class BufferAppender : ILogAppender
    {
        private const int DEFAULT_CAPACITY = 10;
        private int _capacity = DEFAULT_CAPACITY;
        private Queue<string> _buffer;

        #region Constructors...
        public BufferAppender()
            : this(DEFAULT_CAPACITY)
        {
        }

        /// <summary>
        /// A negative capacity makes the Queue constructor throw; with zero, each message is
        /// removed as soon as it is added, so the buffer stays empty.
        /// </summary>
        public BufferAppender(int capacity)
        {
            _buffer = new Queue<string>(capacity);
            _capacity = capacity;
        }
        #endregion

        //添加消息到队列
        private void AddMessage(string name, string message)
        {
            // Level and timestamp are dropped, so a message "connected" from "Db" is stored as
            // "Db:connected".
            string line = string.Format("{0}:{1}", name, message);
            _buffer.Enqueue(line);

            // Trims after enqueueing: with capacity 10, the 11th message raises Count to 11 and
            // the oldest line is dequeued.
            if (_buffer.Count > _capacity)
            {
                _buffer.Dequeue();
            }
        }

        public string GetBufferedLog()
        {
            StringBuilder sb = new StringBuilder();

            foreach (string line in _buffer)
            {
                sb.Append(line);
                // Each line, including the last, ends with CRLF; an empty buffer yields an empty
                // string.
                sb.Append("\r\n");
            }

            return sb.ToString();
        }

        #region ILogAppender Memebers...
        public void Info(DateTime appended, string name, string message)
        {
            AddMessage(name, message);
        }

        public void Warning(DateTime appended, string name, string message)
        {
            AddMessage(name, message);
        }

        public void Error(DateTime appended, string name, string message)
        {
            AddMessage(name, message);
        }

        public void Debug(DateTime appended, string name, string message)
        {
            AddMessage(name, message);
        }

        public void Dispose()
        {
            _buffer.Clear();
        }
        #endregion
    }
}
