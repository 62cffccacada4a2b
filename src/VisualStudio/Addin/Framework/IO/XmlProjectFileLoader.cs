/*
 * Declares an XML view of a project file and a loader that opens one from a path in DTE2.
 */
using System.Xml;
using EnvDTE80;

namespace Dorveren.VisualStudio.Addin.Framework.IO
{
    public interface XmlProjectFile {
        XmlDocument Load();
        void Save();
    }

    public interface XmlProjectFileLoader
    {
        XmlProjectFile Load(string path, DTE2 application);
    }
}
