// Stand-in for the maker's CommonUtils library: the XML document members that UWDBootstrapper_Common calls.
using System.Xml;

namespace CommonUtils.OsFiles.XmlDocumentWrapper
{
    public interface IXmlDocumentWrapper
    {
        XmlNode AppendChild(XmlNode newChild);
        XmlElement CreateElement(string name);
        XmlDeclaration CreateXmlDeclaration(string version, string encoding, string standalone);
        XmlElement GetDocumentElement();
        XmlNode InsertBefore(XmlNode newChild, XmlNode refChild);
        void Load(string path, long maxCharacters, DtdProcessing dtdProcessing);
        void RemoveAll();
        void Save(string path);
        XmlNode SelectSingleNode(string xpath);
    }

    public interface IXmlDocumentWrapperProvider
    {
        IXmlDocumentWrapper GetXmlDocumentWrapper();
    }
}
