/*
 * Lifecycle contract for an add-in: show it, disconnect it, close it.
 */
namespace Dorveren.VisualStudio.Addin.Framework
{
    public interface IAddIn
    {
        void Show();

        void Disconnect();

        void Close();
    }
}
