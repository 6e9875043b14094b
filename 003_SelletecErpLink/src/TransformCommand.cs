/*
 * Re-runs the XSLT stylesheet over order files already saved in the working folder and writes the
 * results as import files, without downloading or importing anything. Execute loads the transform,
 * lists the .xml order files for the filter's order id, then transforms each file with one shared
 * argument list. A failing file is reported and skipped.
 */
using System;
using System.Collections.Generic;
using System.Xml.Xsl;
using log4net;
using System.IO;
using Selletec.ErpLink.Properties;

namespace Selletec.ErpLink
{
  public class TransformCommand : ICommand
  {
    private static readonly ILog _log = Logger.Get<TransformCommand>();

    private readonly IImporter _importer;
    private readonly FilterSettings _filter;
    private readonly OrderFileStorage _storage;
  	private readonly string _xsltFile;

    public TransformCommand(CommandLineArguments arguments, SettingsBase settings, IImporter importer = null)
    {
      if (arguments == null)
        throw new ArgumentNullException("arguments");

      if(settings == null)
        throw new ArgumentNullException("settings");

      _filter = arguments.Filter ?? settings.Filter;
      _xsltFile = arguments.XsltFile;
      // The importer is optional; without one, stylesheets get only the urn:selletec extension.
      _importer = importer;
      _storage = new OrderFileStorage(arguments.WorkingFolder);
    }

    public void Execute()
    {
      var transform = ServiceAgent.Current.GetTransform(_xsltFile);
      // No stylesheet means there is nothing to do, so the folder is not even scanned.
      if(transform == null)
        return;

      var orderFiles = _storage.GetOrderFiles(_filter.OrderId, ".xml");
      Dialogs.ReportBatchSize(orderFiles);

      if(orderFiles.Count == 0) 
        return;

      // controlLifetime is true here: the provider opens the importer for the whole batch and
      // closes it on disposal, provided the importer supports XSLT extensions.
      using (var provider = new ExtensionProvider(_importer, true))
        TransformOrders(orderFiles, transform, provider.CreateArguments());
    }

    private void TransformOrders(IEnumerable<string> files, XslCompiledTransform transform, XsltArgumentList arguments)
    {
      foreach (var file in files)
      {
        try
        {
          TransformFile(file, transform, arguments);
        }
        catch (Exception exception)
        {
          Console.WriteLine(Resources.Text_ErrorMessage, exception.Message);
          _log.Error(exception);
        }
      }
    }

    private void TransformFile(string file, XslCompiledTransform transform, XsltArgumentList arguments)
    {
      Console.WriteLine(Resources.Text_TransformingFile, Path.GetFileName(file));

      Console.Write(Resources.Text_Transforming);
      var resultXml = XmlHelper.LoadXml(file).Transform(transform, arguments);
      // The import file is named from the source file through GetBatchName rather than from an
      // order key.
      _storage.SaveImportFile(resultXml, _storage.GetBatchName(file));
      _log.Debug("Xsl transformation successfully completed.");
      Console.WriteLine(Resources.Text_Ok);
    }
  }
}
