// Stand-in for the host's project items (EnvDTE.ProjectItems, EnvDTE.ProjectItem): the files and
// folders of a project folder, as physical file and physical folder items.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace VisualStudio.StandIn
{
    /// <summary>
    /// The items are read from disk at each enumeration, so every file and folder there is listed.
    /// The host instead lists only the items that the project includes.
    /// </summary>
    public class StandInProjectItems : EnvDTE.ProjectItems
    {
        private readonly StandInDte _dte;
        private readonly string _directory;
        private readonly string _projectFile;

        /// <summary>
        /// The items of a directory; at the project's top level (projectFile not null) the project
        /// file and the bin and obj folders are left out.
        /// </summary>
        public StandInProjectItems(StandInDte dte, string directory, string projectFile)
        {
            _dte = dte;
            _directory = directory;
            _projectFile = projectFile;
        }

        private List<StandInProjectItem> Items
        {
            get
            {
                var items = new List<StandInProjectItem>();
                if (_directory == null || !Directory.Exists(_directory))
                {
                    return items;
                }
                foreach (string folder in Directory.GetDirectories(_directory).OrderBy(d => d, StringComparer.OrdinalIgnoreCase))
                {
                    string name = Path.GetFileName(folder);
                    if (_projectFile != null && (name.Equals("bin", StringComparison.OrdinalIgnoreCase) || name.Equals("obj", StringComparison.OrdinalIgnoreCase)))
                    {
                        continue;
                    }
                    items.Add(new StandInProjectItem(_dte, folder, true));
                }
                foreach (string file in Directory.GetFiles(_directory).OrderBy(f => f, StringComparer.OrdinalIgnoreCase))
                {
                    if (_projectFile != null && Path.GetFullPath(file).Equals(_projectFile))
                    {
                        continue;
                    }
                    items.Add(new StandInProjectItem(_dte, file, false));
                }
                return items;
            }
        }

        public IEnumerator GetEnumerator() => Items.GetEnumerator();

        // Not used by the add-in.
        public object Parent => throw new NotImplementedException();
        /// <summary>
        /// Count, Item and the Add methods throw NotImplementedException here. In the host they
        /// give the number of items, give one item and add items.
        /// </summary>
        public int Count => throw new NotImplementedException();
        public EnvDTE.Project ContainingProject => throw new NotImplementedException();
        public EnvDTE.DTE DTE => throw new NotImplementedException();
        public string Kind => throw new NotImplementedException();
        public EnvDTE.ProjectItem Item(object index) => throw new NotImplementedException();
        public EnvDTE.ProjectItem AddFromFile(string FileName) => throw new NotImplementedException();
        public EnvDTE.ProjectItem AddFromTemplate(string FileName, string Name) => throw new NotImplementedException();
        public EnvDTE.ProjectItem AddFromDirectory(string Directory) => throw new NotImplementedException();
        public EnvDTE.ProjectItem AddFolder(string Name, string Kind) => throw new NotImplementedException();
        public EnvDTE.ProjectItem AddFromFileCopy(string FilePath) => throw new NotImplementedException();
    }

    public class StandInProjectItem : EnvDTE.ProjectItem
    {
        private readonly StandInDte _dte;
        private readonly string _path;
        private readonly bool _isFolder;

        public StandInProjectItem(StandInDte dte, string path, bool isFolder)
        {
            _dte = dte;
            _path = Path.GetFullPath(path);
            _isFolder = isFolder;
        }

        public string Name { get => Path.GetFileName(_path); set => throw new NotImplementedException(); }
        public string Kind => _isFolder ? EnvDTE.Constants.vsProjectItemKindPhysicalFolder : EnvDTE.Constants.vsProjectItemKindPhysicalFile;
        public short FileCount => 1;

        /// <summary>
        /// The item's full path, for index 0.
        /// </summary>
        public string get_FileNames(short index)
        {
            if (index != 0)
            {
                throw new ArgumentOutOfRangeException("index");
            }
            return _path;
        }

        /// <summary>
        /// A folder's items; a file has none.
        /// </summary>
        public EnvDTE.ProjectItems ProjectItems => new StandInProjectItems(_dte, _isFolder ? _path : null, null);

        /// <summary>
        /// The document when the file is open in the editor, else null.
        /// </summary>
        public EnvDTE.Document Document => _isFolder ? null : _dte.FindDocument(_path);
        public EnvDTE.DTE DTE => _dte;

        // Not used by the add-in.
        public EnvDTE.ProjectItems Collection => throw new NotImplementedException();
        /// <summary>
        /// These throw NotImplementedException here. In the host, for example, ContainingProject
        /// gives the item's project and Open opens the item in a window.
        /// </summary>
        public EnvDTE.Project ContainingProject => throw new NotImplementedException();
        public bool IsDirty { get => throw new NotImplementedException(); set => throw new NotImplementedException(); }
        public EnvDTE.Properties Properties => throw new NotImplementedException();
        public bool get_IsOpen(string ViewKind) => throw new NotImplementedException();
        public object Object => throw new NotImplementedException();
        public object get_Extender(string ExtenderName) => throw new NotImplementedException();
        public object ExtenderNames => throw new NotImplementedException();
        public string ExtenderCATID => throw new NotImplementedException();
        public bool Saved { get => throw new NotImplementedException(); set => throw new NotImplementedException(); }
        public EnvDTE.ConfigurationManager ConfigurationManager => throw new NotImplementedException();
        public EnvDTE.FileCodeModel FileCodeModel => throw new NotImplementedException();
        public EnvDTE.Project SubProject => throw new NotImplementedException();
        public bool SaveAs(string NewFileName) => throw new NotImplementedException();
        public EnvDTE.Window Open(string ViewKind) => throw new NotImplementedException();
        public void Remove() => throw new NotImplementedException();
        public void ExpandView() => throw new NotImplementedException();
        public void Save(string FileName) => throw new NotImplementedException();
        public void Delete() => throw new NotImplementedException();
    }
}
