/*
 * Contract that opens a ReportHandle for a path inside a DTE2 automation instance.
 */
using EnvDTE80;

namespace Dorveren.BusinessIntelligenceStudio.LNConfigurator.ReportProject
{
    public interface ReportHandleLoader
    {
        ReportHandle Load(string path, DTE2 application);
    }
}
