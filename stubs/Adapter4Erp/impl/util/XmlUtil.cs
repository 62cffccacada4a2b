// Stand-in for the XML helper of the Adapter4Erp client library (not served).
using System.Xml;

namespace Adapter4Erp.impl.util
{
    public static class XmlUtil
    {
        /// <summary>
        /// Parses XML text into its document element; external entities are not resolved.
        /// </summary>
        /// <exception cref="XmlException">When the text is not well-formed XML.</exception>
        public static XmlElement convertStringToNode(string xml)
        {
            var document = new XmlDocument();
            document.XmlResolver = null;
            document.LoadXml(xml);
            return document.DocumentElement;
        }
    }
}
