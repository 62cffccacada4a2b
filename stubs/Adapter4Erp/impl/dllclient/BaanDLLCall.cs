// Stand-in for the DLL call of the Adapter4Erp client library (not served). The call goes out as
// <CALL DLL= FUNCTION= RETURNTYPE=><PARAMETER NAME= SCOPE= TYPE=>value</PARAMETER>...</CALL>;
// the answer is <ANSWER><PARAMETER NAME=>value</PARAMETER>...</ANSWER> or <ANSWER><ERROR>text</ERROR></ANSWER>.
using System;
using System.Xml;

namespace Adapter4Erp.impl.dllclient
{
    public class BaanDLLCall
    {
        private readonly IHandler m_handler;
        private string m_dll;
        private string m_function;
        private string m_returnType = Parameter.TYPE_VOID;
        private Parameter[] m_parameters = new Parameter[0];

        public BaanDLLCall(IHandler handler)
        {
            m_handler = handler;
        }

        public void SetDLL(string dll)
        {
            m_dll = dll;
        }

        public void SetFunction(string function)
        {
            m_function = function;
        }

        public void SetReturnType(string type)
        {
            m_returnType = type;
        }

        public void SetParameters(Parameter[] parameters)
        {
            m_parameters = parameters ?? new Parameter[0];
        }

        /// <summary>
        /// Sends the call with the values of its IN parameters and fills its OUT parameters from
        /// the answer.
        /// </summary>
        /// <exception cref="InvalidOperationException">When the server answers an error.</exception>
        /// <exception cref="System.Net.WebException">When the server cannot be reached.</exception>
        public void Execute()
        {
            var call = new XmlDocument();
            XmlElement root = call.CreateElement("CALL");
            root.SetAttribute("DLL", m_dll);
            root.SetAttribute("FUNCTION", m_function);
            root.SetAttribute("RETURNTYPE", m_returnType);
            call.AppendChild(root);
            foreach (Parameter parameter in m_parameters)
            {
                XmlElement element = call.CreateElement("PARAMETER");
                element.SetAttribute("NAME", parameter.Name);
                element.SetAttribute("SCOPE", parameter.Scope);
                element.SetAttribute("TYPE", parameter.Type);
                if (parameter.Scope != Parameter.SCOPE_OUT)
                {
                    element.InnerText = parameter.Value ?? string.Empty;
                }
                root.AppendChild(element);
            }
            XmlElement answer = m_handler.Send(call).DocumentElement;
            XmlNode error = answer.SelectSingleNode("ERROR");
            if (error != null)
            {
                throw new InvalidOperationException(m_dll + "." + m_function + " failed on the LN server: " + error.InnerText);
            }
            foreach (Parameter parameter in m_parameters)
            {
                if (parameter.Scope == Parameter.SCOPE_OUT)
                {
                    parameter.Value = null;
                    foreach (XmlElement element in answer.SelectNodes("PARAMETER"))
                    {
                        if (element.GetAttribute("NAME") == parameter.Name)
                        {
                            parameter.Value = element.InnerText;
                        }
                    }
                }
            }
        }
    }
}
