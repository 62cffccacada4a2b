/*
 * A store factory that plugs the configurator's store types into AbstractStoreFactory. The add-in
 * store becomes an LNConfiguratorStore and the solution store an LNConfiguratorSolutionStore, each
 * built on the directory it is given.
 */
using Dorveren.VisualStudio.Addin.Framework;
using EnvDTE;
using System.IO;

namespace Dorveren.BusinessIntelligenceStudio.LNConfigurator
{
    public class LNConfiguratorStoreFactory : AbstractStoreFactory
    {
        public LNConfiguratorStoreFactory(AddIn addIn)
            : base(addIn)
        {
        }

        protected override Store createAddInStore(DirectoryInfo storeDirectory)
        {
            return new LNConfiguratorStore(storeDirectory);
        }

        protected override Store createSolutionStore(DirectoryInfo storeDirectory)
        {
            return new LNConfiguratorSolutionStore(storeDirectory);
        }
    }
}
