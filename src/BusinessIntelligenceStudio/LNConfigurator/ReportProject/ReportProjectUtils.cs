using System;
using System.IO;
using System.Reflection;
using Microsoft.DataWarehouse.VsIntegration.Shell.Project.Extensibility;
using Microsoft.ReportDesigner;
using Microsoft.DataWarehouse.VsIntegration.Shell.Project;

using Microsoft.ReportingServices.RdlObjectModel;

namespace Dorveren.BusinessIntelligenceStudio.LNConfigurator.ReportProject
{
    public class ReportProjectUtils
    {
        public static void Serialize(Stream reportStream, Report report)
        {
            // during installation the Microsoft.ReportingServices.RdlObjectModel assembly is not 
            // available. It is available after the pre- or full requirements are installed and 
            // the Dorveren BIS Studio is upgraded.To support this we need to run the code dynamically
            Assembly a = Assembly.GetAssembly(typeof(Report));			
			// The serializer is located by name at run time, so a renamed type or changed
			// Serialize signature only fails when this runs.
			var serializer = a.CreateInstance("Microsoft.ReportingServices.RdlObjectModel.Serialization.RdlSerializer");
			var type = serializer.GetType();
			var method = type.GetMethod("Serialize", new Type[] { typeof(Stream), typeof(Report) });
			method.Invoke(serializer, new object[] { reportStream, report });
        }

        /// <summary>
        /// Returns null when the project is not a ProjectExt or its hierarchy is not a report
        /// project, rather than throwing.
        /// </summary>
        public static IReportProject GetReportProject(EnvDTE.Project project)
        {
            var projectExt = project as ProjectExt;
            // ProjectHierarchy is a non-public property, so it is read through reflection.
            var fileProjectObj = projectExt == null ? null : typeof(ProjectExt).InvokeMember(
                "ProjectHierarchy",
                BindingFlags.NonPublic |
                BindingFlags.Instance |
                BindingFlags.GetProperty,
                null,
                projectExt,
                null);
            var fileProject = fileProjectObj as IFileProjectHierarchy;

            return fileProject == null ? null : fileProject.ProjectManager as IReportProject;
        }
    }
}
