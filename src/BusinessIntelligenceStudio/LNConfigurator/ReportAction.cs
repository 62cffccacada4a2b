/*
 * Contract for a named operation run against an RDL object model Report, returning a bool.
 */
using Microsoft.ReportingServices.RdlObjectModel;

namespace Dorveren.BusinessIntelligenceStudio.LNConfigurator
{
    public interface ReportAction
    {
        bool Execute( Report report );
        string GetName();
    }
}
