/*
 * Extends the base store with a persisted report selection. Save writes the base store data and
 * then the active and inactive lists together as one two-element list of lists. Load reads the
 * base data and then that list, in the same order. The element order (active first, inactive
 * second) is the file format, so Save and Load must change together.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Dorveren.VisualStudio.Addin.Framework;

namespace Dorveren.BusinessIntelligenceStudio.LNConfigurator
{
    public class LNConfiguratorSolutionStore : LNConfiguratorStore
    {
        private const string RDL_SELECTION_FILE = "RdlSelection.xml";

        /// <summary>
        /// Starts as an empty selection so Load can fill it in place without creating one first.
        /// </summary>
        private RdlSelection rdlSelection = new RdlSelection();

        public LNConfiguratorSolutionStore(DirectoryInfo storeDirectory) : base(storeDirectory)
        {
        }

        public RdlSelection RdlSelection
        {
            get { return rdlSelection; }
            set { rdlSelection = value; }
        }

        public override void Save()
        {
            // With a null selection nothing is written at all, not even the base store data.
            if (RdlSelection != null)
            {
                base.Save();

                List<List<String>> rdls = new List<List<String>>();
                rdls.Add(RdlSelection.ActiveRdls);
                rdls.Add(RdlSelection.InActiveRdls);
                SerializeToFile(GetFileInfo(RDL_SELECTION_FILE), rdls, typeof(List<List<String>>));
            }
        }

        public override void Load()
        {
            base.Load();
            // When deserialization returns null, the current selection is left unchanged.
            List<List<String>> rdls = (List<List<String>>)DeserializeFromFile(GetFileInfo(RDL_SELECTION_FILE), typeof(List<List<String>>));
            if (rdls != null)
            {
                // Index 0 is the active list and index 1 the inactive list, matching the order
                // Save adds them in.
                RdlSelection.ActiveRdls = rdls[0];
                RdlSelection.InActiveRdls = rdls[1];
            }
        }
    }
}
