/*
 * Contract for a controller whose unsaved state can be queried and saved on demand.
 */
namespace Dorveren.VisualStudio.Addin.Framework
{
    public interface CanSave
    {
        void Save();

        bool IsSaved();
    }
}
