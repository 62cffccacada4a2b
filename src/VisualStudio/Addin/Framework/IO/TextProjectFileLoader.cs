/*
 * Contract that opens a TextProjectFile for a path inside a DTE2 instance.
 */
using EnvDTE80;

namespace Dorveren.VisualStudio.Addin.Framework.IO
{
    public interface TextProjectFileLoader
    {
        TextProjectFile Load(string path, DTE2 application);
    }
}
