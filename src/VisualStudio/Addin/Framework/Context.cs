/*
 * Abstract holder of the add-in store and solution store given to controllers; SolutionStore may
 * be null when no solution store was created.
 */
namespace Dorveren.VisualStudio.Addin.Framework
{
    public abstract class Context
    {
        private Store addInStore;
        private Store solutionStore;

        public Context(Store addInStore, Store solutionStore)
        {
            this.addInStore = addInStore;
            this.solutionStore = solutionStore;
        }

        public Store AddInStore {
            get { return addInStore; }
        }

        public Store SolutionStore {
            get { return solutionStore; }
        }
    }
}
