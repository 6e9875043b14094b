/*
 * Downloads each pending order from the service, optionally runs it through an XSLT stylesheet,
 * imports the result through the importer and reports the returned client number back to the
 * service. Execute fetches the order keys for the filter, opens the importer, builds the transform
 * and its extension arguments once, processes orders one by one, and closes the importer in every
 * case. A failing order is recorded in the summary, the log and the error report without stopping
 * the batch. The downloaded and transformed documents are saved to the working folder before the
 * import is attempted.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Xml;
using System.Xml.Xsl;
using log4net;
using Selletec.ErpLink.Properties;

namespace Selletec.ErpLink
{
  public class BatchCommand : ICommand
  {
    private static readonly ILog _log = Logger.Get<BatchCommand>();

    private readonly SettingsBase _settings;
    private readonly IImporter _importer;
    private readonly FilterSettings _filter;
    private readonly OrderFileStorage _storage;

    private readonly string _xsltFile;
    private readonly ErrorReport _report;

    private XslCompiledTransform _transform;
    private XsltArgumentList _transformArguments;

    public BatchCommand(CommandLineArguments arguments, SettingsBase settings, IImporter importer, ErrorReport report)
    {
      if (arguments == null)
        throw new ArgumentNullException("arguments");

      if (settings == null)
        throw new ArgumentNullException("settings");

      if (importer == null)
        throw new ArgumentNullException("importer");

      if(report == null)
        throw new ArgumentNullException("report");

      // A filter given on the command line replaces the settings filter entirely; the two are not
      // merged.
      _filter = arguments.Filter ?? settings.Filter;
      _xsltFile = arguments.XsltFile;

      _settings = settings;
      _importer = importer;
      _report = report;

      _storage = new OrderFileStorage(arguments.WorkingFolder);
    }

    public void Execute()
    {
      var pendingOrders = ServiceAgent.Current.GetOrderKeys(_filter);
      Dialogs.ReportBatchSize(pendingOrders);

      // With no pending orders the importer is never opened.
      if (pendingOrders.Count == 0) 
        return;

      _importer.Open();

      try
      {
        // Inside the try, so a failure here still closes the importer.
        InitializeTransform();

        ProcessOrders(pendingOrders);
      }
      finally
      {
        _importer.Close();
      }
    }

    private void InitializeTransform()
    {
      _transform = ServiceAgent.Current.GetTransform(_xsltFile);
      // controlLifetime is false because Execute has already opened the importer and closes it
      // itself; the provider only contributes extension objects here.
      using(var provider = new ExtensionProvider(_importer, false))
        _transformArguments = provider.CreateArguments();
    }

    private void ProcessOrders(IEnumerable<int> orderKeys)
    {
      var summary = new ImportSummary();

      foreach (var key in orderKeys)
      {
        // There is no pause before the first order; once the summary is no longer empty, each
        // further order waits ImportDelayMs first.
        if (!summary.IsEmpty)
          MakeDelay();

        try
        {
          var clientNumber = ProcessOrder(key);
          summary.LogSuccess(key, clientNumber);
        }
        catch (Exception exception)
        {
          Console.WriteLine(Resources.Text_ErrorMessage, exception.Message);
          _log.Error(exception);
          summary.LogError(key, exception.Message);
          // The error also goes to the shared report passed into the constructor, in addition to
          // the console and log.
          _report.Add(String.Format("Order #{0} import error: {1}", key, exception.Message));
        }
      }

      _log.Info(summary.GenerateReport());
    }

    private string ProcessOrder(int id)
    {
      Console.WriteLine(Resources.Text_ImportingOrder, id);

      var orderXml = Download(id);
      var importXml = Transform(id, orderXml);

      var clientNumber = Import(importXml);
      // Confirm runs only after Import has returned, so the service is told of success only for
      // orders the importer accepted.
      Confirm(id, clientNumber);
      Console.WriteLine(Resources.Text_SuccessMessageFormat, id, clientNumber ?? Resources.Text_SalesOrderNotCreated);

      return clientNumber;
    }

    private XmlDocument Download(int id)
    {
      Console.WriteLine(Resources.Text_Downloading);
      var orderXml = ServiceAgent.Current.GetOrderDocument(id);
      _storage.SaveOrderFile(orderXml, Convert.ToString(id));

      return orderXml;
    }

    private XmlDocument Transform(int id, XmlDocument orderXml)
    {
      // With no stylesheet, the downloaded order document is imported unchanged and no import file
      // is saved.
      if (_transform == null) 
        return orderXml;

      Console.WriteLine(Resources.Text_Transforming);
      var importXml = orderXml.Transform(_transform, _transformArguments);
      _storage.SaveImportFile(importXml, Convert.ToString(id));
      _log.Debug("Xsl transformation successfully completed.");

      return importXml;
    }
    
    private string Import(XmlDocument importXml)
    {
      Console.WriteLine(Resources.Text_Importing);
      return _importer.Import(importXml);
    }

    private void Confirm(int id, string clientNumber)
    {
      // A null client number means no sales order was created; the order still counts as a success
      // in the summary but is not confirmed to the service.
      if(clientNumber == null)
        return;

      Console.WriteLine(Resources.Text_SendClientOrderNumber);
      ServiceAgent.Current.OrderImportSuccess(id, clientNumber, _settings.UpdateOrderStatus);
    }

    private void MakeDelay()
    {
      // A missing, zero or negative delay means no pause at all.
      if(!_settings.ImportDelayMs.HasValue) 
        return;

      if(_settings.ImportDelayMs.Value <= 0) 
        return;

      Thread.Sleep(_settings.ImportDelayMs.Value);
    }
  }
}
