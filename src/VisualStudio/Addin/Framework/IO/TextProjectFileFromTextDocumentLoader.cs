/*
 * Wraps a project file only if it is already open in the editor. Passing false means a closed file
 * is never opened, so null is returned and another loader can take over.
 */
using EnvDTE80;

namespace Dorveren.VisualStudio.Addin.Framework.IO {
    public class TextProjectFileFromTextDocumentLoader : TextProjectFileLoader
    {
        #region TextProjectFileLoader Members

        public TextProjectFile Load(string path, DTE2 application)
        {
            EnvDTE.TextDocument textDocument = DTEUtils.GetTextDocument(path, application, false);
            return textDocument == null ? null : new TextDocumentProjectFile(textDocument);
        }

        #endregion
    }
}
