/*
 * Contract for a report source that loads as an RDL Report and saves back.
 */
using Microsoft.ReportingServices.RdlObjectModel;

namespace Dorveren.BusinessIntelligenceStudio.LNConfigurator.ReportProject
{
    public interface ReportHandle
    {
        Report LoadRdlReport();
        void Save();
    }
}
