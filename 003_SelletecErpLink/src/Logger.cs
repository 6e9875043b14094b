/*
 * Returns a log4net logger named after the given class type.
 */
using log4net;

namespace Selletec.ErpLink
{
    public static class Logger
    {
        public static ILog Get<T>() where T : class
        {
            return LogManager.GetLogger(typeof(T));
        }
    }
}
