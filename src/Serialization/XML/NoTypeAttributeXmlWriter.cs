using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Schema;

namespace de.welrotix.ShopConnector.Serialization.XML
{
    /// <summary>
    /// An indented XML writer that leaves out the xsi:type attributes XmlSerializer writes for
    /// derived types, and the xsi/xsd namespace declarations, so the file holds plain elements.
    /// </summary>
    public class NoTypeAttributeXmlWriter : XmlTextWriter
    {
        private bool skipAttribute;

        public NoTypeAttributeXmlWriter(Stream stream, Encoding encoding) : base(stream, encoding)
        {
            Formatting = Formatting.Indented;
        }

        public override void WriteStartAttribute(string prefix, string localName, string ns)
        {
            if (ns == XmlSchema.InstanceNamespace || prefix == "xmlns" || ns == "http://www.w3.org/2000/xmlns/")
            {
                skipAttribute = true;
                return;
            }
            base.WriteStartAttribute(prefix, localName, ns);
        }

        public override void WriteString(string text)
        {
            if (!skipAttribute) base.WriteString(text);
        }

        public override void WriteQualifiedName(string localName, string ns)
        {
            if (!skipAttribute) base.WriteQualifiedName(localName, ns);
        }

        public override void WriteEndAttribute()
        {
            if (skipAttribute)
            {
                skipAttribute = false;
                return;
            }
            base.WriteEndAttribute();
        }
    }
}
