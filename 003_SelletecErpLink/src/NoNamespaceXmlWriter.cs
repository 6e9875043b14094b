/*
 * Forwards every write call to the wrapped writer, but starts elements and attributes by local
 * name only. One flag is set when an attribute starts and marks it as a namespace declaration.
 * While the flag is set, the attribute's text and qualified-name values are swallowed, and the
 * end-attribute call clears it. Character arrays go through WriteString so the flag applies to
 * them too, while raw and base64 data are forwarded as they are. Disposing the wrapper disposes
 * the inner writer.
 */
using System;
using System.Xml;

namespace Selletec.ErpLink
{
    /// <summary>
    /// Wraps another writer and writes elements and attributes without namespaces: prefixes and
    /// namespace URIs are dropped, and namespace declarations are not written at all.
    /// </summary>
    public class NoNamespaceXmlWriter : XmlWriter
    {
        /// <summary>
        /// The target of every forwarded call; Dispose disposes it along with this wrapper.
        /// </summary>
        private readonly XmlWriter _writer;
        /// <summary>
        /// True from the start to the end of a declaration attribute; each text write checks it
        /// before forwarding.
        /// </summary>
        private bool _skipAttribute;

        public NoNamespaceXmlWriter(XmlWriter writer)
        {
            if (writer == null)
                throw new ArgumentNullException(nameof(writer));

            _writer = writer;
        }

        public override WriteState WriteState
        {
            get { return _writer.WriteState; }
        }

        public override void WriteStartElement(string prefix, string localName, string ns)
        {
            // Prefix and namespace are dropped, so <p:Order xmlns:p="u"> comes out as <Order>, its
            // declaration removed by the attribute check below.
            _writer.WriteStartElement(localName);
        }

        public override void WriteStartAttribute(string prefix, string localName, string ns)
        {
            // A declaration is "xmlns" or "xmlns:p"; its value is skipped with it.
            _skipAttribute = prefix == "xmlns" || (string.IsNullOrEmpty(prefix) && localName == "xmlns");
            if (!_skipAttribute)
                _writer.WriteStartAttribute(localName);
        }

        public override void WriteEndAttribute()
        {
            if (!_skipAttribute)
                _writer.WriteEndAttribute();
            // Cleared after every attribute so that the next attribute and the element content are
            // written again.
            _skipAttribute = false;
        }

        public override void WriteString(string text)
        {
            if (!_skipAttribute)
                _writer.WriteString(text);
        }

        /// <summary>
        /// A qualified value such as p:Item is written as Item alone, since no prefix for its
        /// namespace will exist in the output.
        /// </summary>
        public override void WriteQualifiedName(string localName, string ns)
        {
            if (!_skipAttribute)
                _writer.WriteString(localName);
        }

        /// <summary>
        /// Every namespace maps to the empty prefix, so callers that look up a prefix before
        /// writing emit unprefixed names.
        /// </summary>
        public override string LookupPrefix(string ns)
        {
            return string.Empty;
        }

        public override void WriteEndElement() { _writer.WriteEndElement(); }
        public override void WriteFullEndElement() { _writer.WriteFullEndElement(); }
        public override void WriteStartDocument() { _writer.WriteStartDocument(); }
        public override void WriteStartDocument(bool standalone) { _writer.WriteStartDocument(standalone); }
        public override void WriteEndDocument() { _writer.WriteEndDocument(); }
        public override void WriteDocType(string name, string pubid, string sysid, string subset) { _writer.WriteDocType(name, pubid, sysid, subset); }
        public override void WriteCData(string text) { _writer.WriteCData(text); }
        public override void WriteComment(string text) { _writer.WriteComment(text); }
        public override void WriteProcessingInstruction(string name, string text) { _writer.WriteProcessingInstruction(name, text); }
        public override void WriteEntityRef(string name) { _writer.WriteEntityRef(name); }
        public override void WriteCharEntity(char ch) { _writer.WriteCharEntity(ch); }
        public override void WriteWhitespace(string ws) { _writer.WriteWhitespace(ws); }
        public override void WriteSurrogateCharEntity(char lowChar, char highChar) { _writer.WriteSurrogateCharEntity(lowChar, highChar); }
        /// <summary>
        /// Routed through WriteString rather than forwarded so that characters inside a skipped
        /// declaration are dropped as well.
        /// </summary>
        public override void WriteChars(char[] buffer, int index, int count) { WriteString(new string(buffer, index, count)); }
        public override void WriteRaw(char[] buffer, int index, int count) { _writer.WriteRaw(buffer, index, count); }
        public override void WriteRaw(string data) { _writer.WriteRaw(data); }
        public override void WriteBase64(byte[] buffer, int index, int count) { _writer.WriteBase64(buffer, index, count); }
        public override void Flush() { _writer.Flush(); }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                _writer.Dispose();
            base.Dispose(disposing);
        }
    }
}
