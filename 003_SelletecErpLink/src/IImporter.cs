using System.Xml.Xsl;

namespace Selletec.ErpLink
{
    /// <summary>
    /// Imports order documents into the client's system: a session (Open, Close) in which each
    /// Import returns the created order number.
    /// </summary>
    public interface IImporter : Xml.IImporter, ISession
    {
        /// <summary>
        /// Whether AddXsltExtensions adds anything; the importer is asked for extensions only then.
        /// </summary>
        bool IsXsltExtensionsExists { get; }

        void AddXsltExtensions(XsltArgumentList argumentList);
    }
}
