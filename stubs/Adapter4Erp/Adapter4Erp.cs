// Stand-in for the Adapter4Erp client library (not served): the connection settings, handler and
// parameter types this project calls. Calls go over HTTP to http://{Backend}:{Port}/ as a CALL
// document; the server answers an ANSWER document (see BaanDLLCall).
using System;
using System.IO;
using System.Net;
using System.Xml;
using Adapter4Erp.impl.util;

namespace Adapter4Erp
{
    /// <summary>
    /// How the server is reached; this replacement carries HTTP only.
    /// </summary>
    public enum ActivationType
    {
        HTTP,
        DCOM,
        IIOP,
        BOD
    }

    /// <summary>
    /// The settings of a connection to an LN server.
    /// </summary>
    public class ConnectionConfig
    {
        public ActivationType Activation { get; set; }
        public string Backend { get; set; }
        public int Port { get; set; }
        public string Bse { get; set; }
        public string BshellName { get; set; }
        public int Company { get; set; }
        public string Command { get; set; }
        public int MaxConnections { get; set; }
        public int MaxReferences { get; set; }
        public int TimerDelay { get; set; }
        public string UserName { get; set; }
        public string Password { get; set; }
    }

    /// <summary>
    /// A connection to an LN server that carries call documents.
    /// </summary>
    public interface IHandler
    {
        /// <summary>
        /// Sends a call document and returns the server's answer document.
        /// </summary>
        XmlDocument Send(XmlDocument call);
    }

    public class HandlerFactory
    {
        /// <summary>
        /// Creates a handler for the settings as they are now.
        /// </summary>
        /// <exception cref="NotSupportedException">For an activation other than HTTP.</exception>
        public IHandler GetHandler(ConnectionConfig config)
        {
            if (config.Activation != ActivationType.HTTP)
            {
                throw new NotSupportedException("Activation " + config.Activation + " is not supported; use HTTP.");
            }
            return new HttpHandler(config);
        }

        private class HttpHandler : IHandler
        {
            private readonly Uri m_uri;

            public HttpHandler(ConnectionConfig config)
            {
                m_uri = new UriBuilder(Uri.UriSchemeHttp, config.Backend, config.Port).Uri;
            }

            public XmlDocument Send(XmlDocument call)
            {
                var request = (HttpWebRequest)WebRequest.Create(m_uri);
                request.Method = "POST";
                request.ContentType = "text/xml; charset=utf-8";
                // The LN server is reached directly, never through a proxy.
                request.Proxy = null;
                WebResponse response;
                try
                {
                    using (Stream stream = request.GetRequestStream())
                    {
                        call.Save(stream);
                    }
                    response = request.GetResponse();
                }
                catch (WebException e)
                {
                    if (e.Response == null)
                    {
                        throw new WebException("No answer from the LN server at " + m_uri + ": " + e.Message, e, e.Status, null);
                    }
                    response = e.Response;
                }
                using (response)
                {
                    try
                    {
                        return XmlUtil.convertStringToNode(new StreamReader(response.GetResponseStream()).ReadToEnd()).OwnerDocument;
                    }
                    catch (XmlException e)
                    {
                        throw new WebException("The LN server at " + m_uri + " gave no valid answer (HTTP " + (int)((HttpWebResponse)response).StatusCode + ").", e);
                    }
                }
            }
        }
    }

    /// <summary>
    /// A parameter of a DLL call: IN parameters carry a value to the server, OUT parameters are
    /// filled from its answer.
    /// </summary>
    public class Parameter
    {
        public const string SCOPE_IN = "in";
        public const string SCOPE_OUT = "out";
        public const string TYPE_VOID = "void";
        public const string TYPE_STRING = "string";
        public const string TYPE_XMLSTRING = "xmlstring";

        public Parameter(string name, string scope)
        {
            Name = name;
            Scope = scope;
            Type = TYPE_STRING;
        }

        internal string Name { get; private set; }
        internal string Scope { get; private set; }
        internal string Type { get; private set; }
        internal string Value { get; set; }

        public void SetType(string type)
        {
            Type = type;
        }

        public void SetValue(string value)
        {
            Value = value;
        }

        public void SetXMLValue(string xml)
        {
            Value = xml;
        }

        public string GetXMLValueAsString()
        {
            return Value;
        }
    }
}
