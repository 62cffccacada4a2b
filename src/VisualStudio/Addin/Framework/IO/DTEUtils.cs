/*
 * Resolves slash-separated paths such as "MyProj/Reports/a.rdl" against the Visual Studio solution
 * through the DTE automation model. The first segment names a project, and each further segment
 * names a nested project item, matched by exact name. The helpers build on this lookup to return a
 * FileInfo, an open text document or the project, and they return null as soon as any segment is
 * not found.
 */
using System.IO;
using EnvDTE80;
using EnvDTE;

namespace Dorveren.VisualStudio.Addin.Framework.IO {
    public class DTEUtils
    {
        private DTEUtils()
        {
        }

        private const char separator = '/';

        public static FileInfo GetFileInfo(string path, DTE2 application)
        {
            EnvDTE.ProjectItem projectItem = GetProjectItem(path, application);
            // Only items backed by exactly one file produce a FileInfo; any other count gives
            // null.
            return projectItem != null && projectItem.FileCount == 1
                                          ? new FileInfo(projectItem.FileNames[0])
                                          : null;
        }

        public static EnvDTE.TextDocument GetTextDocument(string path, DTE2 application, bool openIfClosed = true)
        {
            EnvDTE.ProjectItem projectItem = GetProjectItem(path, application);
            if (projectItem == null)
            {
                return null;
            }
            else if (projectItem.Document != null)
            {
                // Returns the text view of the document that is already open.
                return (TextDocument)projectItem.Document.Object("TextDocument");
            }
            else if (openIfClosed && projectItem.FileCount == 1)
            {
                // The path is quoted so names with spaces reach the command as a single argument;
                // this call still returns null.
                application.ExecuteCommand("File.OpenFile", @"""" + projectItem.FileNames[0] + @"""");
            }
            return null;
        }

        public static EnvDTE.ProjectItem GetProjectItem(string name, EnvDTE.ProjectItems projectItems)
        {
            if (projectItems != null)
            {
                foreach (ProjectItem item in projectItems)
                {
                    // Comparison is ordinal and case-sensitive, and the first match wins.
                    if (item.Name.Equals(name))
                    {
                        return item;
                    }
                }
            }
            return null;
        }

        public static EnvDTE.ProjectItem GetProjectItem(string path, DTE2 application)
        {
            EnvDTE.ProjectItem projectItem = null;
            string[] splitPath = path.Split(separator);
            // A path without '/' returns null even when a project of that name exists, because a
            // project is not a project item.
            if (splitPath.Length > 1)
            {
                EnvDTE.Project project = GetProject(splitPath[0], application);
                if (project != null)
                {
                    projectItem = GetProjectItem(splitPath, 1, project.ProjectItems);
                }
            }
            return projectItem;
        }

        private static EnvDTE.ProjectItem GetProjectItem(string[] splitPath, int index, EnvDTE.ProjectItems projectItems)
        {
            EnvDTE.ProjectItem projectItem = GetProjectItem(splitPath[index], projectItems);
            // Recursion ends at the last segment or at the first miss. For "P/Reports/a.rdl" it
            // looks up "Reports" at index 1, then "a.rdl" inside it at index 2.
            if (projectItem != null && splitPath.Length > index + 1)
            {
                projectItem = GetProjectItem(splitPath, index + 1, projectItem.ProjectItems);
            }
            return projectItem;
        }

        public static EnvDTE.Project GetProjectOfFile(string path, DTE2 application)
        {
            string[] splitPath = path.Split(separator);
            // Only the first segment is used, and the rest of the path is not checked.
            return splitPath.Length > 1 ? GetProject(splitPath[0], application) : null;
        }

        public static EnvDTE.Project GetProject(string name, DTE2 application)
        {
            foreach(EnvDTE.Project project in application.Solution.Projects)
            {
                if (project.Name.Equals(name))
                {
                    return project;
                }
            }
            return null;
        }

        public static bool HasDirtyDocuents(DTE2 application)
        {
            // Returns true at the first open document that has unsaved changes.
            foreach(EnvDTE.Document document in application.Documents) {
                if (!document.Saved)
                {
                    return true;
                }
            }
            return false;
        }
	}
}
