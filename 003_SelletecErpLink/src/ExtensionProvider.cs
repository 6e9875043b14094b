/*
 * Builds the XSLT argument list for stylesheets: extension objects from an importer that reports
 * supporting them, plus a fixed urn:selletec extension. When asked to control lifetime, it opens
 * the importer on construction and closes it on Dispose, but only if that importer was kept.
 */
using System;
using System.Xml.Xsl;

namespace Selletec.ErpLink
{
  public class ExtensionProvider : IDisposable
  {
    private readonly bool _controlLifetime;
	private readonly IImporter _importer;

    private bool ControlLifetime
    {
      // An importer without XSLT extension support is replaced by null in the constructor, so
      // lifetime control is then skipped as well.
      get { return _controlLifetime && _importer != null; }
    }

  	public ExtensionProvider(IImporter importer, bool controlLifetime)
    {
    	_importer = SupportedImporter(importer);

    	_controlLifetime = controlLifetime;

    	if (ControlLifetime)
        _importer.Open();
    }

  	/// <summary>
  	/// Without an importer, only the urn:selletec extension is added and Dispose does nothing.
  	/// </summary>
  	public ExtensionProvider()
    {
    }

  	public XsltArgumentList CreateArguments()
    {
      var result = new XsltArgumentList();
      AddExtensions(result);
      return result;
    }

    public void AddExtensions(XsltArgumentList xsltArguments)
    {
      if(xsltArguments == null)
        throw new ArgumentNullException("xsltArguments");

      if (_importer != null)
        _importer.AddXsltExtensions(xsltArguments);

      // Added even without an importer, so stylesheets can always use the urn:selletec namespace.
      xsltArguments.AddExtensionObject("urn:selletec", new WmxTransformationExtension());
    }

    public void Dispose()
    {
      if (ControlLifetime)
        _importer.Close();
    }
    
    #region Helper methods
    
    static IImporter SupportedImporter(IImporter importer)
    {
      return importer != null && importer.IsXsltExtensionsExists
        ? importer
        : null;
    }

    #endregion
  }
}
