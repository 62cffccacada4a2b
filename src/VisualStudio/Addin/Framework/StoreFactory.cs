/*
 * Creates the add-in-wide store and the per-solution store; the solution store may be null.
 */
namespace Dorveren.VisualStudio.Addin.Framework
{
    public interface StoreFactory
    {
        Store createAddInStore();

        Store createSolutionStore();
    }
}
