/*
 * Works out where stores live and leaves store construction to subclasses. The add-in store goes
 * in the directory holding the add-in's satellite DLL. The solution store goes in the directory
 * holding the solution file.
 */
using System.IO;
using EnvDTE;

namespace Dorveren.VisualStudio.Addin.Framework
{
    public abstract class AbstractStoreFactory : StoreFactory
    {
        private AddIn addIn;

        public AbstractStoreFactory(AddIn addIn)
        {
            this.addIn = addIn;
        }

        abstract protected Store createAddInStore(DirectoryInfo storeDirectory);
        abstract protected Store createSolutionStore(DirectoryInfo storeDirectory);

        public Store createAddInStore()
        {
            DirectoryInfo addInDirectory = Directory.GetParent(addIn.SatelliteDllPath);
            return createAddInStore(addInDirectory);
        }

        public Store createSolutionStore()
        {
            Store store = null;
            Solution solution = addIn.DTE.Solution;
            // A missing solution, or a null, empty or whitespace-only FullName, yields null;
            // AbstractAddIn checks for this before loading or saving.
            if (solution != null && solution.FullName != null && !solution.FullName.Trim().Equals(""))
            {
                DirectoryInfo solutionDirectory = Directory.GetParent(solution.FullName);
                store = createSolutionStore(solutionDirectory);
            }
            return store;
        }
    }

}
