/*
 * Static helpers that read values out of XmlDocument elements, convert between XmlDocument and
 * LINQ to XML, and serialize, deserialize and transform XML. The element readers share one rule: a
 * missing node yields null or a caller's default, unless required is set, in which case an
 * ApplicationException names the missing child or attribute. The typed attribute readers build on
 * GetAttribute and then parse its string. The serializers write to in-memory strings, and the
 * transform and conversion helpers return new documents rather than editing their input.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Globalization;
using System.IO;
using System.Xml;
using System.Xml.Linq;
using System.Xml.Serialization;
using System.Xml.XPath;
using System.Xml.Xsl;
using log4net;


namespace Selletec.ErpLink
{
    /// <summary>
    /// Provides auxiliary methods to work with XML-documents
    /// </summary>
    public static class XmlHelper
    {
        private static readonly ILog _log = LogManager.GetLogger(typeof(XmlHelper));


        /// <summary>
        /// Gets text of required element
        /// </summary>
        /// <param name="parent">Parent XML-element</param>
        /// <param name="name">Name of child element</param>
        /// <param name="required">Indicates whether element is required or not</param>
        /// <returns>Inner text of requested element if it is found; otherwise, null or exception if element is required</returns>
        public static string GetChildText(XmlElement parent, string name, bool required = false)
        {
            if (parent == null)
                throw new ArgumentNullException(nameof(parent));
            if (string.IsNullOrEmpty(name))
                throw new ArgumentNullException(nameof(name));
            // name is an XPath expression evaluated relative to parent, so the first match wins,
            // and a match that is not an element, such as an attribute, counts as missing.
            var child = parent.SelectSingleNode(name) as XmlElement;
            if ((child == null) && required)
                throw new ApplicationException(string.Format("Could not find required child element '{0}' in '{1}'", name, parent.Name));
            return child?.InnerText;
        }

        /// <summary>
        /// Gets the array of string values from child elements of the specified XML element.
        /// </summary>
        public static string[] GetChildsText(XmlElement element, string path)
        {
            if (element == null) throw new ArgumentNullException("element");
            // Every node the XPath selects is visited, but only element nodes contribute their
            // inner text, so the array can be shorter than the match count.
            var nodes = element.SelectNodes(path);
            var confirmationEmails = new List<string>(nodes.Count);
            foreach (var node in nodes)
            {
                var child = (node as XmlElement);
                if (child != null) confirmationEmails.Add(child.InnerText);
            }
            return confirmationEmails.ToArray();
        }

        /// <summary>
        /// Gets attribute value of specified element
        /// </summary>
        /// <param name="element">XML-element to search</param>
        /// <param name="name">Name of attribute which value is returned</param>
        /// <returns></returns>
        public static string GetAttribute(XmlElement element, string name)
        {
            return GetAttribute(element, name, false);
        }

        public static string GetAttribute(XmlElement element, string name, string defaultValue)
        {
            // The default applies only when the attribute is absent; a present but empty attribute
            // returns the empty string.
            return GetAttribute(element, name, false) ?? defaultValue;
        }

        public static string GetAttribute(XmlElement element, string name, bool required)
        {
            if (element == null)
                throw new ArgumentNullException(nameof(element));
            if (string.IsNullOrEmpty(name))
                throw new ArgumentNullException(nameof(name));
            var attribute = element.Attributes[name];
            if ((attribute == null) && required)
                throw new ApplicationException(string.Format("Could not find '{0}' attribute in '{1}' element", name, element.Name));

            return attribute != null ? attribute.Value : null;
        }

        public static int GetIntAttribute(XmlElement element, string name, int defaultValue)
        {
            var attribute = GetAttribute(element, name, false);
            // A present attribute must parse as an integer, so an empty value throws instead of
            // falling back to the default.
            return (attribute != null) ? int.Parse(attribute) : defaultValue;
        }

        public static int GetIntAttribute(XmlElement element, string name)
        {
            return int.Parse(GetAttribute(element, name, true));
        }

        public static bool GetBoolAttribute(XmlElement element, string name, bool defaultValue)
        {
            var attribute = GetAttribute(element, name, false);
            // Unlike the integer reader, an empty value here also falls back to the default;
            // bool.Parse accepts "true" or "False" in any case but throws on "1" or "yes".
            return !string.IsNullOrEmpty(attribute) ? bool.Parse(attribute) : defaultValue;
        }

        public static XmlElement GetChildElement(XmlElement parent, string childName)
        {
            return GetChildElement(parent, childName, false);
        }

        public static XmlElement GetChildElement(XmlElement parent, string childName, bool required)
        {
            if (parent == null)
                throw new ArgumentNullException("parent");
            var child = (parent.SelectSingleNode(childName) as XmlElement);
            if (required && (child == null))
                throw new ApplicationException(string.Format("Could not find child element '{0}' in '{1}'", childName, parent.Name));
            return child;
        }

        public static TEnum GetEnumAttribute<TEnum>(XmlElement element, string name)
        {
            // The attribute is required and matched case-sensitively against the enum's names, and
            // Enum.Parse also accepts a numeric string.
            return (TEnum)Enum.Parse(typeof(TEnum), GetAttribute(element, name, true));
        }

        public static string ToXml<TElement>(IEnumerable<TElement> items, string rootName, string itemName)
        {
            var xml = new XmlDocument();
            // The empty encoding and standalone arguments leave those pseudo-attributes out, so
            // the result starts with a bare version declaration.
            xml.AppendChild(xml.CreateXmlDeclaration("1.0", "", ""));
            var rootNode = xml.AppendChild(xml.CreateElement(rootName));

            foreach (var item in items)
                rootNode.AppendChild(xml.CreateElement(itemName)).InnerText = Convert.ToString(item, CultureInfo.InvariantCulture);

            return xml.InnerXml;
        }

        /// <summary>
        /// Deserializes object of specified type from XML-document as Unicode string
        /// </summary>
        /// <param name="type">Type of object to deserialize</param>
        /// <param name="xml">String that contains XMl-document</param>
        public static object DeserializeXml(Type type, string xml)
        {
            if (xml == null || xml.Length == 0) throw new ArgumentNullException("xml");
            using (var stringReader = new StringReader(xml))
            {
                var xs = new XmlSerializer(type);
                return xs.Deserialize(stringReader);
            }
        }

        public static string SerializeToXml(object obj)
        {
            var sw = new StringWriter();
            // The XmlWriter must be disposed before sw is read, since disposing flushes buffered
            // output into it; the result is indented and has no XML declaration.
            using (var xmlWriter = XmlWriter.Create(sw, new XmlWriterSettings { Indent = true, OmitXmlDeclaration = true }))
            {
                var serializer = new XmlSerializer(obj.GetType());
                serializer.Serialize(xmlWriter, obj);
            }
            return sw.ToString();
        }

        public static string SerializeToXmlWithoutNamespace(object obj)
        {
            var stringWriter = new StringWriter();
            var settings = new XmlWriterSettings { Indent = true, OmitXmlDeclaration = true };
            var ns = new XmlSerializerNamespaces();
            // Mapping the empty prefix to the empty namespace keeps XmlSerializer from adding its
            // default xmlns:xsi and xmlns:xsd declarations to the root.
            ns.Add(string.Empty, string.Empty);

            using (var xmlWriter = new NoNamespaceXmlWriter(XmlWriter.Create(stringWriter, settings)))
            {
                var serializer = new XmlSerializer(obj.GetType());
                serializer.Serialize(xmlWriter, obj, ns);
            }
            return stringWriter.ToString();
        }

        public static XmlDocument TransformXml(IXPathNavigable source, XslCompiledTransform transform, XsltArgumentList argumentList)
        {
            if (source == null) throw new ArgumentNullException("source");
            if (transform == null) throw new ArgumentNullException("transform");

            var result = new XmlDocument();
            // The writer appends the transform's output straight into the empty document, and that
            // output is complete only once the using block closes the writer.
            using (var writer = result.CreateNavigator().AppendChild())
                transform.Transform(source.CreateNavigator(), argumentList, writer);
            return result;
        }

        public static XmlDocument LoadXml(string file)
        {
            var xml = new XmlDocument();
            // With no resolver, external DTDs and entities that the file references are not
            // fetched during Load.
            xml.XmlResolver = null;
            xml.Load(file);
            return xml;
        }

        public static XmlDocument ToXmlDocument(this XDocument xml)
        {
            if (xml == null)
            {
                throw new ArgumentNullException(nameof(xml));
            }
            var result = new XmlDocument();
            // The XDocument is copied node by node through a reader, so later edits to either
            // document do not affect the other.
            using (var reader = xml.CreateReader())
                result.Load(reader);
            return result;
        }

        public static XElement ToXElement(this XmlElement xml)
        {
            if (xml == null)
            {
                throw new ArgumentNullException(nameof(xml));
            }
            using (var reader = new XmlNodeReader(xml))
            {
                // XElement.Load needs the reader positioned on an element, and MoveToContent does
                // this by skipping to the first content node.
                reader.MoveToContent();
                return XElement.Load(reader);
            }
        }
    }
}
