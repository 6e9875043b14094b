/*
 * Downloads every order matching the filter from the service and saves each one to the working
 * folder, without transforming or importing it. A failed download is written to the console and
 * log, and the loop moves on to the next order.
 */
using System;
using log4net;
using Selletec.ErpLink.Properties;

namespace Selletec.ErpLink
{
  public class GetCommand : ICommand
  {
    private static readonly ILog _log = Logger.Get<GetCommand>();

    private readonly OrderFileStorage _storage;
    private readonly FilterSettings _filter;

    public GetCommand(CommandLineArguments arguments, SettingsBase settings)
    {
      if (arguments == null) 
        throw new ArgumentNullException("arguments");

      if (settings == null) 
        throw new ArgumentNullException("settings");

      _storage = new OrderFileStorage(arguments.WorkingFolder);
      // A filter from the command line takes precedence over the settings filter.
      _filter = arguments.Filter ?? settings.Filter;
    }

    public void Execute()
    {
      var pendingOrders = ServiceAgent.Current.GetOrderKeys(_filter);
      Dialogs.ReportBatchSize(pendingOrders);

      foreach (var key in pendingOrders)
      {
        try
        {
          Console.Write(Resources.Text_DownloadOrder, key);
          var orderXml = ServiceAgent.Current.GetOrderDocument(key);
          Console.WriteLine(Resources.Text_Ok);

          _storage.SaveOrderFile(orderXml, Convert.ToString(key));
        }
        catch (Exception exception)
        {
          // Ends the line started by Console.Write before the error is printed.
          Console.WriteLine();
          Console.WriteLine(Resources.Text_ErrorMessage, exception.Message);
          _log.Error(exception);
        }
      }
    }
  }
}
