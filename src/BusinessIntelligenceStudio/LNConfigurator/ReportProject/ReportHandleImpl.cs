/*
 * Gives access to one report in a report project. LoadRdlReport parses the file's text into a
 * Report, with each data source's credentials taken from the project. Save writes the serialized
 * report back into the same text buffer, saves the file and stores the credentials again.
 * LoadRdlReport must run before Save, which uses the buffer and report it kept.
 */
using System.IO;
using System.Text;
using Dorveren.VisualStudio.Addin.Framework.IO;
using Microsoft.ReportingServices.RdlObjectModel;


namespace Dorveren.BusinessIntelligenceStudio.LNConfigurator.ReportProject
{
    public class ReportHandleImpl : ReportHandle
    {
        private readonly TextProjectFile _projectFile;
        private readonly Microsoft.ReportDesigner.IReportProject _reportProject;
        private StringBuilder _fileContents;
        private Report _report;

        public ReportHandleImpl(TextProjectFile projectFile, 
            Microsoft.ReportDesigner.IReportProject reportProject)
        {
            _projectFile = projectFile;
            _reportProject = reportProject;
        }

        public Report LoadRdlReport()
        {
            _fileContents = _projectFile.Load();
            _report = Report.Load(
                Encoding.UTF8.GetBytes(_fileContents.ToString()));
            foreach (DataSource dataSource in _report.DataSources)
            {
                dataSource.Credentials =
                     _reportProject.GetDataSourceCredentials(dataSource);
            }
            return _report;
        }

        public void Save()
        {
            // The StringBuilder obtained from the project file is cleared and refilled in place,
            // not replaced; the project file's Save is then called without arguments.
            _fileContents.Remove(0, _fileContents.Length);

            var reportStream = new MemoryStream();
            ReportProjectUtils.Serialize(reportStream, _report);
            // Rewinds the stream so the reader starts at the beginning of the serialized text.
            reportStream.Position = 0;

            _fileContents.Insert(0, new StreamReader(reportStream).ReadToEnd());
            _projectFile.Save();
            foreach (DataSource dataSource in _report.DataSources)
            {
                _reportProject.StoreDataSourceCredentials(dataSource);
            }
        }
    }
}
