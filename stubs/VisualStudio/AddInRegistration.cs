// Stand-in for the host's reading of an add-in registration file (.AddIn, XML in the
// AutomationExtensibility namespace): which assembly to load and which class to create.
using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace VisualStudio.StandIn
{
    public class AddInRegistration
    {
        public const string Namespace = "http://schemas.microsoft.com/AutomationExtensibility";

        public string FriendlyName { get; private set; }

        /// <summary>
        /// The add-in DLL's full path: the registration's Assembly, taken beside the registration
        /// file unless it is a full path.
        /// </summary>
        public string AssemblyPath { get; private set; }

        /// <summary>
        /// The class to create, also the add-in's ProgID.
        /// </summary>
        public string FullClassName { get; private set; }

        public static AddInRegistration Load(string path)
        {
            XNamespace ns = Namespace;
            XElement addIn = XDocument.Load(path).Root.Element(ns + "Addin");
            if (addIn == null)
            {
                throw new FormatException(path + " has no Addin element in namespace " + Namespace + ".");
            }
            string assembly = Required(addIn, ns + "Assembly", path);
            return new AddInRegistration
            {
                FriendlyName = (string)addIn.Element(ns + "FriendlyName"),
                AssemblyPath = Path.GetFullPath(Path.Combine(Path.GetDirectoryName(Path.GetFullPath(path)), assembly)),
                FullClassName = Required(addIn, ns + "FullClassName", path)
            };
        }

        private static string Required(XElement addIn, XName name, string path)
        {
            string value = ((string)addIn.Element(name) ?? "").Trim();
            if (value.Length == 0)
            {
                throw new FormatException(path + " names no " + name.LocalName + ".");
            }
            return value;
        }
    }
}
