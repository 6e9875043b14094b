/*
 * Static hub that fans each log call out to every registered appender, in the order they were
 * registered. A BufferAppender is always registered first, so GetBufferedLog works without any
 * setup. Add and Remove change the shared list.
 */
using System;
using System.Collections.Generic;
using Selletec.ErpLink.Loger;

namespace Selletec.ErpLink.Loger
{
    /// <summary>
    /// 管理本系统的日志接口
    /// </summary>
    public class LogManager
    {
        private static readonly List<ILogAppender> _appenders;
        private static readonly BufferAppender _bufferAppender;

        static LogManager()
        {
            _appenders = new List<ILogAppender>();
            _bufferAppender = new BufferAppender();

            _appenders.Add(_bufferAppender);
        }

        /// <summary>
        /// Duplicates are not checked, so adding the same appender twice makes it receive every
        /// message twice.
        /// </summary>
        public static void Add(ILogAppender appender)
        {
            if (appender == null)
            {
                throw new ArgumentNullException("appender");
            }

            _appenders.Add(appender);
        }

        /// <summary>
        /// List.Remove drops only the first matching entry and does nothing if the appender is
        /// absent.
        /// </summary>
        public static void Remove(ILogAppender appender)
        {
            if (appender == null)
            {
                throw new ArgumentNullException("appender");
            }

            _appenders.Remove(appender);
        }

        public static void Debug(string name, string message)
        {
            // Takes the time once so every appender records the same timestamp; an exception from
            // one appender stops the appenders after it from being called.
            DateTime now = DateTime.Now;

            foreach (ILogAppender appender in _appenders)
            {
                appender.Debug(now, name, message);
            }
        }

        public static void Info(string name, string message)
        {
            DateTime now = DateTime.Now;

            foreach (ILogAppender appender in _appenders)
            {
                appender.Info(now, name, message);
            }
        }

        public static void Warning(string name, string message)
        {
            DateTime now = DateTime.Now;

            foreach (ILogAppender appender in _appenders)
            {
                appender.Warning(now, name, message);
            }
        }

        public static void Error(string name, string message)
        {
            DateTime now = DateTime.Now;

            foreach (ILogAppender appender in _appenders)
            {
                appender.Error(now, name, message);
            }
        }

        public static string GetBufferedLog()
        {
            return _bufferAppender.GetBufferedLog();
        }
    }
}
