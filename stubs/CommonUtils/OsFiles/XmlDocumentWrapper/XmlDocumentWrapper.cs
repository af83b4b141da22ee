// Stand-in for the maker's CommonUtils library: IXmlDocumentWrapper over System.Xml.XmlDocument, and its provider.
using System.Xml;

namespace CommonUtils.OsFiles.XmlDocumentWrapper
{
    public class XmlDocumentWrapper : IXmlDocumentWrapper
    {
        #region Private Fields

        private readonly XmlDocument m_document = new XmlDocument { XmlResolver = null };

        #endregion Private Fields

        #region Public Methods

        public XmlNode AppendChild(XmlNode newChild)
        {
            return m_document.AppendChild(newChild);
        }

        public XmlElement CreateElement(string name)
        {
            return m_document.CreateElement(name);
        }

        public XmlDeclaration CreateXmlDeclaration(string version, string encoding, string standalone)
        {
            return m_document.CreateXmlDeclaration(version, encoding, standalone);
        }

        public XmlElement GetDocumentElement()
        {
            return m_document.DocumentElement;
        }

        public XmlNode InsertBefore(XmlNode newChild, XmlNode refChild)
        {
            return m_document.InsertBefore(newChild, refChild);
        }

        public void Load(string path, long maxCharacters, DtdProcessing dtdProcessing)
        {
            XmlReaderSettings settings = new XmlReaderSettings
            {
                MaxCharactersInDocument = maxCharacters,
                DtdProcessing = dtdProcessing,
                XmlResolver = null
            };
            using (XmlReader reader = XmlReader.Create(path, settings))
            {
                m_document.Load(reader);
            }
        }

        public void RemoveAll()
        {
            m_document.RemoveAll();
        }

        public void Save(string path)
        {
            m_document.Save(path);
        }

        public XmlNode SelectSingleNode(string xpath)
        {
            return m_document.SelectSingleNode(xpath);
        }

        #endregion Public Methods
    }

    public class XmlDocumentWrapperProvider : IXmlDocumentWrapperProvider
    {
        public IXmlDocumentWrapper GetXmlDocumentWrapper()
        {
            return new XmlDocumentWrapper();
        }
    }
}
