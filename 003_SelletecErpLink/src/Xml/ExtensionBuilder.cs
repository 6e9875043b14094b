/*
 * Builds the argument list handed to the XSLT transform. Extensions from an optional provider are
 * added first, then a WmxTransformationExtension is registered under the urn:selletec namespace.
 */
using System;

using System.Xml.Xsl;


namespace Selletec.ErpLink.Xml
{
    public class ExtensionBuilder
    {
        //--------------------------------------//

        private readonly IExtensionProvider _provider;

        
        //--------------------------------------//


        public ExtensionBuilder(IExtensionProvider provider = null)
        {
            _provider = provider;
        }


        public XsltArgumentList Build()
        {
            var result = new XsltArgumentList();

            AddExtensions(result);

            return result;
        }


        private void AddExtensions(XsltArgumentList xsltArguments)
        {
            if (xsltArguments == null) throw new ArgumentNullException("xsltArguments");

            // Provider extensions are added first. If a provider also registers urn:selletec, the
            // next AddExtensionObject call throws because that namespace is already taken.
            if (_provider != null) _provider.AddXsltExtensions(xsltArguments);

            xsltArguments.AddExtensionObject("urn:selletec", new WmxTransformationExtension());
        }
    }
}
