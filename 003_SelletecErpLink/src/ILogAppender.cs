/*
 * Contract for log sinks: each level method receives a caller-supplied timestamp, a source name
 * and the message, and every sink is disposable.
 */
using System;

namespace Selletec.ErpLink
{
    /// <summary>
    /// 根据其它程序让输出到那里而加载不同的Appender
    /// </summary>
    public interface ILogAppender : IDisposable
    {
        void Debug(DateTime appended, string name, string message);

        void Info(DateTime appended, string name, string message);

        void Warning(DateTime appended, string name, string message);

        void Error(DateTime appended, string name, string message);
    }
}
