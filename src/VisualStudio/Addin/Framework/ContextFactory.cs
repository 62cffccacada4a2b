namespace Dorveren.VisualStudio.Addin.Framework
{
    /// <summary>
    /// Builds the context shared by all controllers.
    /// </summary>
    public interface ContextFactory
    {
        /// <summary>
        /// It's the ContextFactory implementation's responsability to give the Context instance a context to work in.
        /// For example, the AddInStore and/or the SolutionStore.
        /// </summary>
        /// <returns>A context for the Controllers to work in.</returns>
        Context createContext(Store addInStore, Store solutionStore);
    }
}
