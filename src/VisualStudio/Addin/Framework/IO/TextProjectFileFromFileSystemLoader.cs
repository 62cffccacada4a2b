/*
 * Wraps the file on disk behind a project path as a text project file, or returns null when the
 * path does not resolve to an item with exactly one file.
 */
using EnvDTE80;
using System.IO;

namespace Dorveren.VisualStudio.Addin.Framework.IO {
    public class TextProjectFileFromFileSystemLoader : TextProjectFileLoader
    {
        #region TextProjectFileLoader Members

        public TextProjectFile Load(string path, DTE2 application)
        {
            FileInfo fileInfo = DTEUtils.GetFileInfo(path, application);
            return fileInfo == null ? null : new FileInfoProjectFile(fileInfo);
        }

        #endregion
    }
}
