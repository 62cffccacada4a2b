// Stand-in for the LN application server: answers the DLL calls of the Adapter4Erp replacement
// over HTTP on 127.0.0.1 from an LNDATA file (REPORT elements with LABEL and PROPERTY elements,
// VARIANTS elements with CODE and LANGUAGE holding LABEL elements).
using System;
using System.Net;
using System.Security;
using System.Text;
using System.Threading;
using System.Xml;

namespace LNServer
{
    /// <summary>
    /// Answers CALL documents posted to http://127.0.0.1:{port}/ until disposed:
    /// ottideierdll.GetReportMetaData and ottrpidllutil.GetLabelVariants from the data file, an
    /// error for anything else.
    /// </summary>
    public class Server : IDisposable
    {
        private readonly XmlDocument m_data = new XmlDocument();
        private readonly HttpListener m_listener = new HttpListener();

        /// <summary>
        /// Loads the data file; it is read once, here.
        /// </summary>
        public Server(string dataFile)
        {
            m_data.XmlResolver = null;
            m_data.Load(dataFile);
        }

        /// <summary>
        /// Starts listening on the loopback port and answers on a background thread.
        /// </summary>
        public void Start(int port)
        {
            m_listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            m_listener.Prefixes.Add("http://localhost:" + port + "/");
            m_listener.Start();
            var thread = new Thread(Listen);
            thread.IsBackground = true;
            thread.Start();
        }

        public void Dispose()
        {
            m_listener.Close();
        }

        private void Listen()
        {
            while (true)
            {
                HttpListenerContext context;
                try
                {
                    context = m_listener.GetContext();
                }
                catch (Exception)
                {
                    // The listener was closed.
                    return;
                }
                string answer;
                try
                {
                    var call = new XmlDocument();
                    call.XmlResolver = null;
                    call.Load(context.Request.InputStream);
                    answer = Answer(call.DocumentElement);
                }
                catch (Exception e)
                {
                    context.Response.StatusCode = 500;
                    answer = "<ERROR>" + SecurityElement.Escape(e.Message) + "</ERROR>";
                }
                byte[] bytes = Encoding.UTF8.GetBytes("<ANSWER>" + answer + "</ANSWER>");
                try
                {
                    context.Response.ContentType = "text/xml; charset=utf-8";
                    context.Response.ContentLength64 = bytes.Length;
                    context.Response.OutputStream.Write(bytes, 0, bytes.Length);
                    context.Response.Close();
                }
                catch (Exception)
                {
                    // The client has gone; serve the next one.
                }
            }
        }

        /// <summary>
        /// The OUT parameter elements that answer the call.
        /// </summary>
        private string Answer(XmlElement call)
        {
            string function = call.GetAttribute("DLL") + "." + call.GetAttribute("FUNCTION");
            var value = new StringBuilder();
            if (function == "ottideierdll.GetReportMetaData")
            {
                var callInfo = new XmlDocument();
                callInfo.XmlResolver = null;
                callInfo.LoadXml(In(call, "REPORTCODE"));
                XmlNode name = callInfo.SelectSingleNode("CALLINFO/REPORT");
                if (name == null || callInfo.SelectSingleNode("CALLINFO/MODE") == null)
                {
                    throw new ArgumentException("REPORTCODE needs CALLINFO with REPORT and MODE.");
                }
                foreach (XmlElement report in m_data.DocumentElement.SelectNodes("REPORT"))
                {
                    if (report.GetAttribute("NAME") == name.InnerText)
                    {
                        return Out("RETURN_VALUE", value.Append(report.InnerXml));
                    }
                }
                return Out("RETURN_VALUE", value.Append("<ERROR>Report '" + SecurityElement.Escape(name.InnerText) + "' is not known.</ERROR>"));
            }
            if (function == "ottrpidllutil.GetLabelVariants")
            {
                string code = In(call, "LABELCODE");
                string language = In(call, "LANGUAGE");
                foreach (XmlElement variants in m_data.DocumentElement.SelectNodes("VARIANTS"))
                {
                    if (variants.GetAttribute("CODE") == code && variants.GetAttribute("LANGUAGE") == language)
                    {
                        value.Append(variants.InnerXml);
                    }
                }
                return Out("RETURN_XML", value);
            }
            throw new NotSupportedException("Unknown function " + function + ".");
        }

        private static string In(XmlElement call, string name)
        {
            foreach (XmlElement parameter in call.SelectNodes("PARAMETER"))
            {
                if (parameter.GetAttribute("NAME") == name && parameter.GetAttribute("SCOPE") == "in")
                {
                    return parameter.InnerText;
                }
            }
            throw new ArgumentException("The IN parameter " + name + " is missing.");
        }

        private static string Out(string name, StringBuilder content)
        {
            return "<PARAMETER NAME=\"" + name + "\">" + SecurityElement.Escape("<" + name + ">" + content + "</" + name + ">") + "</PARAMETER>";
        }
    }
}
