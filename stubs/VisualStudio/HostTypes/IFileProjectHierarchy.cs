// Stand-in for the report designer host's file-based project hierarchy: what a ProjectExt holds
// as its ProjectHierarchy and what hands out the project's manager (for a report project, its
// IReportProject).
namespace Microsoft.DataWarehouse.VsIntegration.Shell.Project
{
    public interface IFileProjectHierarchy
    {
        /// <summary>
        /// The object that manages the project; a report project's manager is an IReportProject.
        /// </summary>
        object ProjectManager { get; }
    }
}
