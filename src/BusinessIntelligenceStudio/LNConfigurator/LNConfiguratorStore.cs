/*
 * A store rooted in an "LNConfiguratorStore" subdirectory of the given directory, which
 * IOUtils.GetOrCreateSubdirectory resolves before the base store is built.
 */
using System;
using System.IO;
using Dorveren.VisualStudio.Addin.Framework.IO;

namespace Dorveren.BusinessIntelligenceStudio.LNConfigurator
{
    public class LNConfiguratorStore : Dorveren.VisualStudio.Addin.Framework.AbstractStore
    {
        private const String STORE_SUB_DIR = "LNConfiguratorStore";

        public LNConfiguratorStore(DirectoryInfo storeDirectory)
            : base(IOUtils.GetOrCreateSubdirectory(storeDirectory, STORE_SUB_DIR))
        {
        }
    }
}
