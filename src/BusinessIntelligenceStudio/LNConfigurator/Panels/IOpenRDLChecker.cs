/*
 * Contract answering, for an RdlSelection, whether unsaved open RDLs exist.
 */
using Dorveren.BusinessIntelligenceStudio.LNConfigurator;

namespace Dorveren.BusinessIntelligenceStudio.LNConfigurator.Panels
{
    public interface IOpenRDLChecker
    {
        bool HasUnsavedOpenRDLs(RdlSelection rdlSelection);
    }
}
