/*
 * Contract for a persistable store that is loaded and saved as a whole.
 */
namespace Dorveren.VisualStudio.Addin.Framework
{
    public interface Store
    {
        void Save();

        void Load();
    }
}
