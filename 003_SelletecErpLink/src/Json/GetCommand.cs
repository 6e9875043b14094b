/*
 * Downloads the JSON of each order the filter matches and saves it in the working folder, without
 * importing anything. Each order is fetched and stored on its own, so a failure is printed and
 * logged and the remaining orders still download.
 */
using System;

using System.Collections.Generic;

using log4net;

using Selletec.ErpLink.Properties;


namespace Selletec.ErpLink.Json
{
    public class GetCommand : ICommand
    {
        //--------------------------------------//

        private const string FILE_EXTENSION = ".json";


        //--------------------------------------//

        private readonly FilterSettings _filter;

        private readonly OrderFileStorage _storage;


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

            if (orderKeys.Count == 0) return;

            // There is no importer session and no delay here, so orders are fetched back to back.
            foreach (int orderId in orderKeys)
            {
                Download(orderId);
            }
        }
        

        private void Download(int orderId)
        {
            try
            {
                // Write leaves the line open so that Ok lands on the same console line. On error,
                // an empty WriteLine ends that line before the message.
                Console.Write(Resources.Text_DownloadOrder, orderId);

                string orderJson = ServiceAgent.Current.GetOrderJson(new int[] { orderId });

                // The single placeholder only turns the id into text, which becomes the file name.
                _storage.SaveOrderFile(orderJson, String.Format("{0}", orderId), FILE_EXTENSION);

                Console.WriteLine(Resources.Text_Ok);
            }
            catch(Exception ex)
            {
                Console.WriteLine();
                Console.WriteLine(Resources.Text_ErrorMessage, ex.Message);
                _log.Error(ex);
            }
        }
    }
}
