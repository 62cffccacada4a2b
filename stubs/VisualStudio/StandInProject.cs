// Stand-in for a project of the host's solution (EnvDTE.Project): a folder beside the .sln with
// its project file; its items are the files and folders inside, read from disk.
using System;
using System.IO;

namespace VisualStudio.StandIn
{
    public class StandInProject : EnvDTE.Project
    {
        private readonly StandInDte _dte;
        private readonly string _projectFile;

        public StandInProject(StandInDte dte, string projectFile)
        {
            _dte = dte;
            _projectFile = Path.GetFullPath(projectFile);
        }

        /// <summary>
        /// The folder that holds the project file and the project's items.
        /// </summary>
        public string ProjectDirectory
        {
            get { return Path.GetDirectoryName(_projectFile); }
        }

        public string Name { get => Path.GetFileNameWithoutExtension(_projectFile); set => throw new NotImplementedException(); }
        public EnvDTE.DTE DTE => _dte;

        /// <summary>
        /// The items on disk now: the project folder's files and folders, without the project
        /// file itself and the bin and obj folders.
        /// </summary>
        public EnvDTE.ProjectItems ProjectItems => new StandInProjectItems(_dte, ProjectDirectory, _projectFile);

        // Not used by the add-in.
        public string FileName => throw new NotImplementedException();
        public string FullName => throw new NotImplementedException();
        public bool IsDirty { get => throw new NotImplementedException(); set => throw new NotImplementedException(); }
        public EnvDTE.Projects Collection => throw new NotImplementedException();
        public string Kind => throw new NotImplementedException();
        public EnvDTE.Properties Properties => throw new NotImplementedException();
        public string UniqueName => throw new NotImplementedException();
        public object Object => throw new NotImplementedException();
        public object get_Extender(string ExtenderName) => throw new NotImplementedException();
        public object ExtenderNames => throw new NotImplementedException();
        public string ExtenderCATID => throw new NotImplementedException();
        public bool Saved { get => throw new NotImplementedException(); set => throw new NotImplementedException(); }
        public EnvDTE.ConfigurationManager ConfigurationManager => throw new NotImplementedException();
        public EnvDTE.Globals Globals => throw new NotImplementedException();
        public EnvDTE.ProjectItem ParentProjectItem => throw new NotImplementedException();
        public EnvDTE.CodeModel CodeModel => throw new NotImplementedException();
        public void SaveAs(string NewFileName) => throw new NotImplementedException();
        public void Save(string FileName) => throw new NotImplementedException();
        public void Delete() => throw new NotImplementedException();
    }
}
