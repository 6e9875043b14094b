using System;
using System.Xml;
using System.Xml.Xsl;

namespace Selletec.ErpLink
{
	/// <summary>
	/// <remarks>.NET C# 4.0 or higher</remarks>
	/// </summary>
	public static class XmlDocumentExtension
	{
		/// <summary>
		/// Applies transformation to xml document.
		/// </summary>
		/// <param name="document">Document to transform.</param>
		/// <param name="transform">Xsl transformation.</param>
		/// <param name="arguments">Transformation aruments. Could be null.</param>
		/// <returns>The transformed document.</returns>
		public static XmlDocument Transform(this XmlDocument document, XslCompiledTransform transform, XsltArgumentList arguments)
		{
			// Null arguments are allowed here and passed through unchanged; the helper decides how
			// they are treated.
			return XmlHelper.TransformXml(document, transform, arguments);
		}

		/// <summary>
		/// Import and appendchild in one step 
		/// </summary>
		/// <param name="parent">Xml node to append a child to.</param>
		/// <param name="child">Xml node to append.</param>
		public static void ImportNode(this XmlNode parent, XmlNode child)
		{
			if (parent == null)
			{
				throw new ArgumentNullException("parent");
			}
			if (parent.OwnerDocument == null)
			{
				throw new ArgumentException("Root is missing", "parent");
			}

			// The child is deep-copied into the parent's document first, because AppendChild
			// rejects a node owned by a different document.
			parent.AppendChild(parent.OwnerDocument.ImportNode(child, true));
		}
	}
}
