// Replaces the RDL object model for this project: writes a report definition back.
using System.IO;

namespace Microsoft.ReportingServices.RdlObjectModel.Serialization
{
    public class RdlSerializer
    {
        public void Serialize(Stream stream, Report report)
        {
            report.Save(stream);
        }
    }
}
