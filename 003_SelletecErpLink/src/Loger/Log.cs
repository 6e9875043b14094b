/*
 * Named logger that forwards each call to LogManager under a fixed source name. It takes the name
 * either directly or from a type's short Name, without its namespace. A null message throws
 * NullReferenceException from ToString.
 */
using System;

namespace Selletec.ErpLink.Loger
{
    /// <summary>
    /// 写日志
    /// </summary>
    public class Log
    {
        private readonly String _name;

        public Log(string name)
        {
            if (name == null)
            {
                throw new ArgumentNullException("name");
            }

            _name = name;
        }

        public Log(Type type)
        {
            if (type == null)
            {
                throw new ArgumentNullException("type");
            }

            _name = type.Name;
        }

        public void Info(object message)
        {
            LogManager.Info(_name, message.ToString());
        }

        public void Debug(object message)
        {
            LogManager.Debug(_name, message.ToString());
        }

        public void Warning(object message)
        {
            LogManager.Warning(_name, message.ToString());
        }

        public void Error(object message)
        {
            LogManager.Error(_name, message.ToString());
        }
    }
}
