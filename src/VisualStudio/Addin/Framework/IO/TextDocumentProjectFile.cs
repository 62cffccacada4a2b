/*
 * Exposes a document that is open in the editor as an editable text buffer. Load copies the text
 * from the start point to the end point into a StringBuilder. Save replaces the whole text with
 * that builder and saves the document, so Load must run before Save.
 */
using EnvDTE;
using System.Text;

namespace Dorveren.VisualStudio.Addin.Framework.IO {
    public class TextDocumentProjectFile : TextProjectFile
    {
        #region Attributes
        TextDocument textDocument;
        StringBuilder contents;
        #endregion

        #region TextProjectFile Members

        #region Constructor
        public TextDocumentProjectFile(TextDocument textDocument)
        {
            this.textDocument = textDocument;
        }
        #endregion

        public StringBuilder Load()
        {
            EditPoint editPoint = textDocument.StartPoint.CreateEditPoint();
            contents = new StringBuilder(editPoint.GetText(textDocument.EndPoint));
            return contents;
        }

        public void Save()
        {
            EditPoint editPoint = textDocument.StartPoint.CreateEditPoint();
            // All existing text is deleted first, so the builder's content becomes the full
            // document, not an insertion.
            editPoint.Delete(textDocument.EndPoint);
            editPoint.Insert(contents.ToString());
            textDocument.Parent.Save(""); // "" = save to "this" file.
        }

        #endregion
    }
}
