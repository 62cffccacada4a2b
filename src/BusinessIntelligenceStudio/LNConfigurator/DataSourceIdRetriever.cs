using System;
using System.Xml;

namespace Dorveren.BusinessIntelligenceStudio.LNConfigurator {
    /// <summary>
    /// Retrieves the content of the DataSourceId tag
    /// </summary>
    public class DataSourceIdRetriever {
        private const string ReportTag = "Report";
        private const string DataSourcesTag = "DataSources";
        private const string DataSourceTag = "DataSource";
        private const string DataSourceIDTag = "DataSourceID";

        /// <summary>
        /// Resolves to Report/DataSources/DataSource/DataSourceID; the "def" and "rd" prefixes must
        /// be registered in the namespace manager passed to GetDataSourceGuid, or the XPath query
        /// throws.
        /// </summary>
        private const string DataSourceIDPath = "/def:" + ReportTag + "/def:" + DataSourcesTag + "/def:" + DataSourceTag + "/rd:" + DataSourceIDTag;

        private DataSourceIdRetriever() { }


        /// <summary>
        /// Retrieves the datasource GUID of the passed XML element
        /// </summary>
        /// <param name="rdlDocument">The XmlDocument object containing the RDL</param>
        /// <param name="nsManager">The Namepspacemanager object that contains the namespaces used in the rdlDocument</param>
        /// <returns>The GUId of the datasource defined in the rdl as GUID.</returns>
        public static Guid GetDataSourceGuid(XmlDocument rdlDocument, XmlNamespaceManager nsManager) {
            // Only the first DataSource element is read, so a report with several data sources
            // yields the GUID of the first one.
            XmlNode dataSourceIdNode = rdlDocument.SelectSingleNode(DataSourceIDPath, nsManager);

            // Create a new GUID instance with the retrieved textual GUID description
            return new Guid(dataSourceIdNode.InnerText);
        }
    }
}
