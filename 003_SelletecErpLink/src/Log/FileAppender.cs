/*
 * A log4net file appender that ignores any configured file name. It writes each run to a new
 * report file under log/ whose name carries a minute-resolution timestamp, and adds a counter when
 * that name is already taken.
 */
using System;
using System.IO;
using log4net.Appender;

namespace Selletec.ErpLink.Log
{    
    public class FileAppender : log4net.Appender.FileAppender    
    {
        private const string FILE_NAME_FORMAT = @"log/report_{0:yyMMddHHmm}.txt";
        private const string DUPLICATE_FILE_NAME_FORMAT = @"log/report_{0:yyMMddHHmm}({1}).txt";

        public override void ActivateOptions()
        {
            // The file name has to be set before base.ActivateOptions, because that call opens the
            // file.
            File = GetAppropriateFileName();
            base.ActivateOptions();
        }

        static string GetAppropriateFileName()        
        {            
            var result = string.Format(FILE_NAME_FORMAT, DateTime.Now);
            int duplicates = 0;
            
            // Names repeat within one minute, so a second run in the same minute gets "(1)" before
            // .txt, a third "(2)", and so on until an unused name is found.
            while (System.IO.File.Exists(result))
            {
                duplicates++;
                result = string.Format(DUPLICATE_FILE_NAME_FORMAT, DateTime.Now, duplicates);
            }

            return result;
        }
    }
}
