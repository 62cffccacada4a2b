/*
 * Context that keeps the current RDL selection beside the add-in and solution stores. It loads the
 * selection from the solution store when constructed and writes it back when
 * SaveRdlSelectionToStore is called.
 */
using Dorveren.VisualStudio.Addin.Framework;

namespace Dorveren.BusinessIntelligenceStudio.LNConfigurator
{
    public class LNConfiguratorContext : Context
    {
        RdlSelection rdlSelection;

        public LNConfiguratorContext(LNConfiguratorStore addInStore, LNConfiguratorSolutionStore solutionStore)
            : base(addInStore, solutionStore)
        {
            this.LoadRdlSelectionFromStore();
        }

        public RdlSelection RdlSelection
        {
            get { return this.rdlSelection; }
            set { this.rdlSelection = value; }
        }

        public void SaveRdlSelectionToStore()
        {
            var solutionStore = (LNConfiguratorSolutionStore)this.SolutionStore;
            // With no solution store, saving is skipped and the selection lives only in this
            // context.
            if (solutionStore != null)
                solutionStore.RdlSelection = this.RdlSelection;
        }

        public void LoadRdlSelectionFromStore()
        {
            var solutionStore = (LNConfiguratorSolutionStore)this.SolutionStore;
            // With no solution store, a new empty selection is used, so RdlSelection is not null
            // in that case. With a store, its value is taken as it is.
            this.RdlSelection = solutionStore == null ? new RdlSelection() : solutionStore.RdlSelection;
        }

    }
}
