/*
 * Sets up log4net logging and reports where the log file goes. InitializeLog4Net reads the XML
 * configuration, preferring a log4net.config file in the current directory over the copy embedded
 * in the assembly. It then returns the file path of the first configured appender of this
 * namespace's FileAppender type. OpenResource supplies the embedded stream and fails loudly if it
 * is absent. RegisterBufferAppender only stores the appender it is given in a static field.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using log4net;
using log4net.Config;

namespace Selletec.ErpLink.Log
{
    public static class Configuration
    {
        const string  LOG_CONFIG_FILE_NAME = @"log4net.config";
        const string  LOG_CONFIG_RESOURCE_NAME = "Selletec.ErpLink.Log.log4net.config";
        
        public static string InitializeLog4Net()
        {
            // The relative name is checked against the current working directory, so a file placed
            // there overrides the embedded configuration without rebuilding.
            var logConfigStream = File.Exists(LOG_CONFIG_FILE_NAME) ? 
                File.OpenRead(LOG_CONFIG_FILE_NAME) : OpenResource(LOG_CONFIG_RESOURCE_NAME);

            // Configure reads the whole stream, so the stream can be disposed right after it
            // returns.
            using (logConfigStream)
            {
                XmlConfigurator.Configure(logConfigStream);
            }

            var repository = LogManager.GetRepository();
            // FileAppender here is this namespace's subclass, so plain log4net file appenders are
            // skipped; with none configured the method returns null.
            var path = repository.GetAppenders()
                .OfType<FileAppender>().Select(appender => appender.File).FirstOrDefault();
            return path;
        }

        /// <summary>
        /// The buffer appender that log4net configured, kept for showing its last events.
        /// </summary>
        static BufferAppender _bufferAppender;

        public static void RegisterBufferAppender(BufferAppender appender)
        {
            _bufferAppender = appender;
        }

        /// <summary>
        /// Throwing here keeps InitializeLog4Net from passing a null stream to the configurator
        /// when the resource name does not match.
        /// </summary>
        static Stream OpenResource(string resourceName)
        {
            var result = Assembly.GetExecutingAssembly().GetManifestResourceStream(resourceName);
            if (result == null)
            {
                throw new InvalidOperationException(string.Format(
                    "Could not open assembly resource. [Name: \"{0}\"]", resourceName));
            }

            return result;
        }
    }
}
