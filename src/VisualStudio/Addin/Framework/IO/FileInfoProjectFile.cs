/*
 * Exposes a file on disk as an editable text buffer. Load reads the whole file into a
 * StringBuilder, and Save writes that same builder back. Load must therefore run before Save.
 */
using System.Text;
using System.IO;

namespace Dorveren.VisualStudio.Addin.Framework.IO {
    public class FileInfoProjectFile : TextProjectFile
    {
        #region Attributes
        FileInfo fileInfo;
        StringBuilder contents;
        #endregion

        #region TextProjectFile Members

        #region Constructor
        public FileInfoProjectFile(FileInfo fileInfo)
        {
            this.fileInfo = fileInfo;
        }
        #endregion

        public StringBuilder Load()
        {
            StreamReader sr = new StreamReader(fileInfo.OpenRead());
            // The returned builder is the one Save writes, so any edits the caller makes to it are
            // what gets saved.
            contents = new StringBuilder(sr.ReadToEnd());
            sr.Close();
            return contents;
        }

        public void Save()
        {
            // Create truncates the existing file before the buffer is written.
            StreamWriter sw = new StreamWriter(fileInfo.Create());
            sw.Write(contents.ToString());
            sw.Close();
        }

        #endregion
    }
}
