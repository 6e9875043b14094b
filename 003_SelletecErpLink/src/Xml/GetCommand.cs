/*
 * Downloads each order the filter selects as an XML document and saves it to the working folder,
 * without importing it. A failure is printed and logged per order, and the loop moves on to the
 * next order.
 */
using System;

using System.Collections.Generic;

using log4net;

using Selletec.ErpLink.Properties;


namespace Selletec.ErpLink.Xml
{
    public class GetCommand : ICommand
    {
        //--------------------------------------//

        private readonly OrderFileStorage _storage;

        private readonly FilterSettings _filter;


        //--------------------------------------//

        private static readonly ILog _log = Logger.Get<GetCommand>();

        //--------------------------------------//


        public GetCommand(CommandLineArguments arguments, SettingsBase settings)
        {
            if (arguments == null) throw new ArgumentNullException("arguments");
            if (settings == null) throw new ArgumentNullException("settings");

            _storage = new OrderFileStorage(arguments.WorkingFolder);
            _filter = arguments.Filter ?? settings.Filter;
        }


        public void Execute()
        {
            IList<int> orderKeys = ServiceAgent.Current.GetOrderKeys(_filter);
            Dialogs.ReportBatchSize(orderKeys);

            // There is no early return for an empty key list here; an empty list simply skips the
            // loop.
            foreach (int orderId in orderKeys)
            {
                try
                {
                    Console.Write(Resources.Text_DownloadOrder, orderId);

                    var document = ServiceAgent.Current.GetOrderDocument(orderId);
                    // Ok is printed as soon as the download returns, before the file is saved. A
                    // save error therefore appears after the Ok text.
                    Console.WriteLine(Resources.Text_Ok);

                    _storage.SaveOrderFile(document, Convert.ToString(orderId));
                }
                catch (Exception ex)
                {
                    Console.WriteLine();
                    Console.WriteLine(Resources.Text_ErrorMessage, ex.Message);
                    _log.Error(ex);
                }
            }
        }
    }
}
