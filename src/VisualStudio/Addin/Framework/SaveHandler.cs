/*
 * Offers to save a controller's unsaved changes before the user leaves it. A false return tells
 * the caller to abort the pending action.
 */
using System.Windows.Forms;

namespace Dorveren.VisualStudio.Addin.Framework
{
    class SaveHandler
    {
        public bool Handle(Controller controller)
        {
            bool continueExecution = true;

            var saveable = controller as CanSave;
            // Controllers that don't implement CanSave, or report they are saved, pass without a
            // prompt.
            if (saveable != null && !saveable.IsSaved()) {
                DialogResult result = MessageBox.Show(AddInResources.UnsavedChangesDialogMessage, AddInResources.UnsavedChangesDialogTitle, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Exclamation);
                // Yes saves and continues, No continues without saving, and Cancel stops the
                // action.
                if (result == DialogResult.Yes) {
                    saveable.Save();
                } else if (result == DialogResult.Cancel) {
                    continueExecution = false;
                }
            }

            return continueExecution;
        }
    }
}
