/*
 * Contract for a project file whose text is loaded as a StringBuilder and saved back.
 */
using System.Text;

namespace Dorveren.VisualStudio.Addin.Framework.IO
{
    public interface TextProjectFile {
        StringBuilder Load();
        void Save();
    }
}
