/*
 * Finds the report project that owns a file path and pairs it with the file's text, loaded through
 * the given loader, in a ReportHandleImpl. A path with no project, or whose project is not a
 * report project, raises an ArgumentException naming the path. This happens before any file text
 * is loaded.
 */
using Dorveren.VisualStudio.Addin.Framework.IO;
using System;


namespace Dorveren.BusinessIntelligenceStudio.LNConfigurator.ReportProject
{
    public class ReportHandleLoaderImpl : ReportHandleLoader
    {
        TextProjectFileLoader textProjectFileLoader;

        public ReportHandleLoaderImpl(TextProjectFileLoader textProjectFileLoader)
        {
            this.textProjectFileLoader = textProjectFileLoader;
        }

        public ReportHandle Load(string path, EnvDTE80.DTE2 application)
        {
            EnvDTE.Project proj = DTEUtils.GetProjectOfFile(path, application);
            var reportProject = proj == null ? null : ReportProjectUtils.GetReportProject(proj);
            if (reportProject == null)
            {
                throw new ArgumentException(
                    String.Format(
                        Resources.LNConfiguratorResources.
                            ExceptionCannotGetReportProject, path));
            }
            var projectFile = textProjectFileLoader.Load(path, application);
            return new ReportHandleImpl(projectFile, reportProject);
        }
    }
}
