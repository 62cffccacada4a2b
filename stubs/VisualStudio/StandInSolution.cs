// Stand-in for the host's open solution (EnvDTE.Solution, EnvDTE.Projects): read from a .sln
// path; its projects are the folders beside the .sln that hold a project file.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Microsoft.DataWarehouse.VsIntegration.Shell.Project.Extensibility;

namespace VisualStudio.StandIn
{
    public class StandInSolution : EnvDTE.Solution
    {
        private const string ReportProjectExtension = ".rptproj";

        private readonly StandInDte _dte;
        private readonly string _fullName;
        private readonly StandInProjects _projects;

        /// <summary>
        /// A folder beside the .sln holding a *.rptproj file is a report project (a ProjectExt with
        /// its report project); one holding another *.*proj file is a project of another kind.
        /// </summary>
        public StandInSolution(StandInDte dte, string solutionPath)
        {
            _dte = dte;
            _fullName = Path.GetFullPath(solutionPath);
            var projects = new List<StandInProject>();
            // Projects come from the folders beside the .sln on disk, not from the project entries
            // in the .sln file as in the host. Each folder gives at most one project: its .rptproj
            // if there is one, else its first project file by name.
            foreach (string folder in Directory.GetDirectories(Path.GetDirectoryName(_fullName)).OrderBy(d => d, StringComparer.OrdinalIgnoreCase))
            {
                string[] projectFiles = Directory.GetFiles(folder, "*.*proj").OrderBy(f => f, StringComparer.OrdinalIgnoreCase).ToArray();
                string reportProjectFile = projectFiles.FirstOrDefault(f => f.EndsWith(ReportProjectExtension, StringComparison.OrdinalIgnoreCase));
                if (reportProjectFile != null)
                {
                    projects.Add(new ProjectExt(dte, reportProjectFile, new StandInFileProjectHierarchy(new StandInReportProject())));
                }
                else if (projectFiles.Length > 0)
                {
                    projects.Add(new StandInProject(dte, projectFiles[0]));
                }
            }
            _projects = new StandInProjects(dte, projects);
        }

        public string FullName => _fullName;
        public EnvDTE.Projects Projects => _projects;
        public EnvDTE.DTE DTE => _dte;

        // Not used by the add-in.
        public string FileName => throw new NotImplementedException();
        public bool IsOpen => throw new NotImplementedException();
        /// <summary>
        /// Count, enumeration and Item throw NotImplementedException here, where the host's
        /// Solution gives its projects.
        /// </summary>
        public int Count => throw new NotImplementedException();
        public IEnumerator GetEnumerator() => throw new NotImplementedException();
        public EnvDTE.DTE Parent => throw new NotImplementedException();
        public EnvDTE.Properties Properties => throw new NotImplementedException();
        public bool IsDirty { get => throw new NotImplementedException(); set => throw new NotImplementedException(); }
        public string get_TemplatePath(string ProjectType) => throw new NotImplementedException();
        public bool Saved { get => throw new NotImplementedException(); set => throw new NotImplementedException(); }
        public EnvDTE.Globals Globals => throw new NotImplementedException();
        public EnvDTE.AddIns AddIns => throw new NotImplementedException();
        public object get_Extender(string ExtenderName) => throw new NotImplementedException();
        public object ExtenderNames => throw new NotImplementedException();
        public string ExtenderCATID => throw new NotImplementedException();
        public EnvDTE.SolutionBuild SolutionBuild => throw new NotImplementedException();
        public EnvDTE.Project Item(object index) => throw new NotImplementedException();
        public void SaveAs(string FileName) => throw new NotImplementedException();
        public EnvDTE.Project AddFromTemplate(string FileName, string Destination, string ProjectName, bool Exclusive) => throw new NotImplementedException();
        public EnvDTE.Project AddFromFile(string FileName, bool Exclusive) => throw new NotImplementedException();
        public void Open(string FileName) => throw new NotImplementedException();
        public void Close(bool SaveFirst) => throw new NotImplementedException();
        public void Remove(EnvDTE.Project proj) => throw new NotImplementedException();
        public void Create(string Destination, string Name) => throw new NotImplementedException();
        public EnvDTE.ProjectItem FindProjectItem(string FileName) => throw new NotImplementedException();
        public string ProjectItemsTemplatePath(string ProjectKind) => throw new NotImplementedException();
    }

    public class StandInProjects : EnvDTE.Projects
    {
        private readonly StandInDte _dte;
        private readonly List<StandInProject> _projects;

        public StandInProjects(StandInDte dte, IEnumerable<StandInProject> projects)
        {
            _dte = dte;
            _projects = projects.ToList();
        }

        public IEnumerator GetEnumerator() => _projects.GetEnumerator();

        public EnvDTE.DTE DTE => _dte;

        // Not used by the add-in.
        public int Count => throw new NotImplementedException();
        public EnvDTE.DTE Parent => throw new NotImplementedException();
        public EnvDTE.Properties Properties => throw new NotImplementedException();
        public string Kind => throw new NotImplementedException();
        public EnvDTE.Project Item(object index) => throw new NotImplementedException();
    }
}
