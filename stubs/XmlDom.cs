// Stand-in for Windows.Data.Xml.Dom, the Windows-only XML DOM; System.Xml does the work.
namespace Windows.Data.Xml.Dom
{
    public interface IXmlNode
    {
        /// <summary>
        /// Uses System.Xml types, where the platform interface uses XmlNamedNodeMap for Attributes
        /// and takes and returns IXmlNode in AppendChild.
        /// </summary>
        System.Xml.XmlAttributeCollection Attributes { get; }
        System.Xml.XmlNode AppendChild(System.Xml.XmlNode newChild);
    }

    public class XmlDocument : System.Xml.XmlDocument
    {
        public string GetXml()
        {
            return OuterXml;
        }

        public new XmlNodeList GetElementsByTagName(string name)
        {
            return new XmlNodeList(base.GetElementsByTagName(name));
        }

        public new XmlAttribute CreateAttribute(string name)
        {
            return new XmlAttribute(name, this);
        }

        public override System.Xml.XmlElement CreateElement(string prefix, string localName, string namespaceURI)
        {
            return new XmlElement(prefix, localName, namespaceURI, this);
        }
    }

    public class XmlElement : System.Xml.XmlElement, IXmlNode
    {
        public XmlElement(string prefix, string localName, string namespaceURI, XmlDocument document)
            : base(prefix, localName, namespaceURI, document)
        {
        }
    }

    public class XmlAttribute : System.Xml.XmlAttribute
    {
        public XmlAttribute(string name, XmlDocument document)
            : base(null, name, null, document)
        {
        }

        public string NodeValue
        {
            get { return Value; }
            set { Value = value; }
        }
    }

    public class XmlNodeList
    {
        private System.Xml.XmlNodeList nodes;

        public XmlNodeList(System.Xml.XmlNodeList nodes)
        {
            this.nodes = nodes;
        }

        [System.Runtime.CompilerServices.IndexerName("ItemOf")]
        public IXmlNode this[int index]
        {
            get { return Item(index); }
        }

        public IXmlNode Item(int index)
        {
            return (IXmlNode)nodes[index];
        }
    }
}
