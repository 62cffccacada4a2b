/*
 * Creates the LN configurator context, casting both stores to their LN types; a store of any other
 * type makes the cast throw.
 */
using Dorveren.VisualStudio.Addin.Framework;

namespace Dorveren.BusinessIntelligenceStudio.LNConfigurator
{
    public class LNConfiguratorContextFactory : ContextFactory
    {
        public Context createContext(Store addInStore, Store solutionStore)
        {
            return new LNConfiguratorContext((LNConfiguratorStore) addInStore, (LNConfiguratorSolutionStore) solutionStore);
        }
    }
}
