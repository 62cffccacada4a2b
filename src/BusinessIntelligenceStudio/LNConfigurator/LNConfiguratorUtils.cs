/*
 * Fetches report metadata and label variants from an LN backend by calling functions in its
 * server-side DLLs through an adapter handler. Each public method first calls
 * GetOrCreateConnectionHandler, which stores the handler for the data source's connect string in
 * the shared field m_handler; the method then builds its DLL call on that field. Handlers are
 * cached for the process lifetime, keyed by the normalized connect string. Inputs go in as string
 * or XML-string parameters, the result comes back in an XML-string output parameter, and every
 * failure is raised as an XmlException.
 */
using System;
using System.Security;
using System.Xml;
using System.Collections.Generic;
using Adapter4Erp;
using Adapter4Erp.impl.dllclient;
using Adapter4Erp.impl.util;
using Microsoft.ReportingServices.RdlObjectModel;
using Dorveren.BusinessIntelligenceStudio.LNConfigurator.Resources;
using Dorveren.ReportingServices.LNDataExtension;

namespace Dorveren.BusinessIntelligenceStudio.LNConfigurator
{
    /// <summary>
    /// Utility methods for LN Configurator
    /// </summary>
    public class LNConfiguratorUtils
    {
        /// <summary>
        /// Holds the handler picked by the most recent GetOrCreateConnectionHandler call; both
        /// public methods read it right after that call, so the two steps must stay in that order.
        /// </summary>
        private static IHandler m_handler = null;
        /// <summary>
        /// Entries are never removed. Credentials are not part of the key, so a later data source
        /// with the same normalized connect string reuses the handler built with the first one's
        /// user name and password.
        /// </summary>
        private static Dictionary<string, IHandler> m_cache = new Dictionary<string, IHandler>();

        /// <summary>
        /// Gets the metadata of the requested report.
        /// </summary>
        /// <param name="dataSource">LN Data Source</param>
        /// <param name="erplnReportName">LN report name</param>
        /// <param name="mode">LN mode</param>
        /// <returns>Metadata</returns>
        public static XmlDocument GetReportMetadata(DataSource dataSource, string erplnReportName, MetaDataRetrievalMode mode)
        {
            // Sets m_handler, which the BaanDLLCall below is constructed with.
            GetOrCreateConnectionHandler(dataSource);

            //set parameters
            Parameter[] parameters = new Parameter[2];

            // create the ReportCode param
            var inputParam = new Parameter("REPORTCODE", Parameter.SCOPE_IN);
            inputParam.SetType(Parameter.TYPE_XMLSTRING);
            // The report name is escaped because it is embedded in markup: a name like "a<b" is
            // sent as "a&lt;b" and cannot break the CALLINFO element. The mode is sent as its enum
            // member name.
            inputParam.SetXMLValue("<CALLINFO><REPORT>" + SecurityElement.Escape(erplnReportName) + "</REPORT><MODE>" + mode.ToString() + "</MODE></CALLINFO>");
            parameters[0] = inputParam;

            // create the return_value param
            var returnXmlParam = new Parameter("RETURN_VALUE", Parameter.SCOPE_OUT);
            returnXmlParam.SetType(Parameter.TYPE_XMLSTRING);
            parameters[1] = returnXmlParam;

            // create the dll
            var dll = new BaanDLLCall(m_handler);
            dll.SetDLL("ottideierdll");
            dll.SetFunction("GetReportMetaData");
            dll.SetReturnType(Parameter.TYPE_VOID);
            dll.SetParameters(parameters);

            // execute
            try {
                // Any failure of the call is rethrown as an XmlException that carries the report
                // name and the message, with the original kept as the inner exception.
                dll.Execute();
            } catch (Exception e) {
                throw new XmlException(string.Format(LNConfiguratorResources.ExceptionMessageCannotRetrieveReportMetadata, erplnReportName, e.Message), e);
            }

            // convert to xml node
            XmlDocument returnValueDocument = new XmlDocument();
            // With no resolver, parsing the returned text never fetches external DTDs or entities.
            returnValueDocument.XmlResolver = null;
            string xmlContent = returnXmlParam.GetXMLValueAsString();
            // If the returned text is not well-formed, LoadXml throws its own XmlException; this
            // one is not wrapped with the report name.
            returnValueDocument.LoadXml(xmlContent);

            // The path is evaluated from the document node, so it matches only an ERROR child of a
            // root element named RETURN_VALUE. The whole error element goes into the message, and
            // no inner exception is set.
            XmlNode errorNode =  returnValueDocument.SelectSingleNode("RETURN_VALUE/ERROR");
            if ( errorNode != null) {
                throw new XmlException(string.Format(LNConfiguratorResources.ExceptionMessageCannotRetrieveReportMetadata, erplnReportName, errorNode.OuterXml));
            }

            return returnValueDocument;
        }

        /// <summary>
        /// Calls GetLabelVariants in the DLL with the label code and language as plain string
        /// parameters, then turns the returned XML string into an element. The inputs are not
        /// escaped here because they are not embedded in markup. Unlike GetReportMetadata, the
        /// result is not checked for an ERROR element.
        /// </summary>
        public static XmlElement GetLabelVariants(DataSource dataSource, string labelCode, string language)
        {
            GetOrCreateConnectionHandler(dataSource);

            Parameter[] parameters = new Parameter[3];

            // create the LabelCode param
            var param = new Parameter("LABELCODE", Parameter.SCOPE_IN);
            param.SetType(Parameter.TYPE_STRING);
            param.SetValue(labelCode);
            parameters[0] = param;

            // create the Language param
            var param2 = new Parameter("LANGUAGE", Parameter.SCOPE_IN);
            param2.SetType(Parameter.TYPE_STRING);
            param2.SetValue(language);
            parameters[1] = param2;

            // create the return_xml param
            var param3 = new Parameter("RETURN_XML", Parameter.SCOPE_OUT);
            param3.SetType(Parameter.TYPE_XMLSTRING);
            parameters[2] = param3;

            // create the dll
            var dll = new BaanDLLCall(m_handler);
            dll.SetDLL("ottrpidllutil");
            dll.SetFunction("GetLabelVariants");
            dll.SetReturnType(Parameter.TYPE_VOID);
            dll.SetParameters(parameters);

            // execute
            try
            {
                dll.Execute();
            }
            catch (Exception e)
            {
                throw new XmlException(string.Format(LNConfiguratorResources.ExceptionMessageCannotRetrieveLabelVariants, labelCode, e.Message), e);
            }
            string xmlContent = param3.GetXMLValueAsString();
            return XmlUtil.convertStringToNode(xmlContent);
        }

        #region private methods

        /// <summary>
        /// Gets the connection information of the Shared Data Source.
        /// </summary>
        /// <param name="dataSource">Shared Data Source</param>
        private static void GetOrCreateConnectionHandler(DataSource dataSource)
        {
            // The connect string is taken from the expression's raw text and is not evaluated.
            DataSourceCredentials dataSourceCredentials = dataSource.Credentials;
            ReportExpression expression = dataSource.ConnectionProperties.ConnectString;
            string connectString = expression.Expression;

            LNConnectionInfo connectionInfo = new LNConnectionInfo(connectString);

            // The normalized form produced by LNConnectionInfo is the cache key.
            string normalizedConnectionString = connectionInfo.NormalizedString;

            // See if handler is already found in cache
            if (!m_cache.TryGetValue(normalizedConnectionString, out m_handler))
            {
                // On a cache miss, TryGetValue has set m_handler to null. Credentials are required
                // only when a new handler is built; a cache hit never checks them.
                if (dataSourceCredentials == null) {
                    throw new ArgumentNullException("dataSourceCredentials");
                }

                // Handler is not in the cache. Create a new one from a new connection

                // create handler to talk to LN via the adapter.
                var factory = new HandlerFactory();
                var config = GetConfigSpec(connectionInfo);

                config.UserName = dataSourceCredentials.UserName;
                config.Password = dataSourceCredentials.Password;

                // The new handler is assigned to m_handler before it is cached, so the caller's
                // DLL call uses it right away.
                m_handler = factory.GetHandler(config);

                //now cache the handler
                m_cache.Add(normalizedConnectionString, m_handler);
            }
        }

        /// <summary>
        /// Gets connection configuration
        /// </summary>
        /// <param name="connectionInfo">Connection string of Shared Data Source</param>
        /// <returns>Connection configuration</returns>
        private static ConnectionConfig GetConfigSpec(LNConnectionInfo connectionInfo)
        {
            var spec = new ConnectionConfig();
            // Each LN protocol maps to the activation type of the same name; any other value falls
            // back to HTTP.
            switch (connectionInfo.Protocol)
            {
                case LNConnectionProtocol.HTTP:
                    spec.Activation = ActivationType.HTTP;
                    break;
                case LNConnectionProtocol.DCOM:
                    spec.Activation = ActivationType.DCOM;
                    break;
                case LNConnectionProtocol.IIOP:
                    spec.Activation = ActivationType.IIOP;
                    break;
                case LNConnectionProtocol.BOD:
                    spec.Activation = ActivationType.BOD;
                    break;
                default:
                    spec.Activation = ActivationType.HTTP;
                    break;
            }

            spec.Backend = connectionInfo.Hostname;
            spec.Bse = connectionInfo.BSE;
            spec.BshellName = connectionInfo.Bshell;
            // These settings are fixed and cannot be changed through the connect string.
            spec.Company = 0;
            spec.Command = "";
            spec.MaxConnections = 2;
            spec.MaxReferences = 2;
            spec.Port = connectionInfo.Port;
            spec.TimerDelay = 5;

            return spec;
        }

        #endregion // private methods
    }
}
