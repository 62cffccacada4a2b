// Stand-in for the report designer host's project object: an EnvDTE.Project whose non-public
// ProjectHierarchy property holds the project's file hierarchy (and through it the report project).
using Microsoft.DataWarehouse.VsIntegration.Shell.Project;
using VisualStudio.StandIn;

namespace Microsoft.DataWarehouse.VsIntegration.Shell.Project.Extensibility
{
    public class ProjectExt : StandInProject
    {
        private readonly IFileProjectHierarchy _projectHierarchy;

        public ProjectExt(StandInDte dte, string projectFile, IFileProjectHierarchy projectHierarchy)
            : base(dte, projectFile)
        {
            _projectHierarchy = projectHierarchy;
        }

        internal IFileProjectHierarchy ProjectHierarchy
        {
            get { return _projectHierarchy; }
        }
    }
}
