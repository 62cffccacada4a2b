/*
 * Tests cover the add-in from connection to shutdown. The command is registered and enabled, and
 * running it shows a modal tree dialog. Disconnecting writes Properties.xml under
 * addin/LNConfiguratorStore in the session folder. A Windows Forms timer ticks on the UI thread
 * while the modal loop runs, so it can inspect and close forms that ExecuteCommand waits on. The
 * second test checks that Cancel in the Close save prompt keeps the dialog open, and that No lets
 * it close.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Dorveren.BusinessIntelligenceStudio.LNConfigurator.Panels;
using EnvDTE;
using Extensibility;
using Xunit;

namespace LNConfigurator.Tests
{
    public class StartTests
    {
        [Fact]
        public void ConnectRegistersItsCommandOpensTheDialogAndSavesTheAddInStore()
        {
            using (var session = new AddInSession())
            {
                Assert.NotNull(session.Dte.Commands.Item(AddInSession.CommandName, -1));
                // The status starts as unsupported, so the assert shows QueryStatus actually set
                // it.
                vsCommandStatus status = vsCommandStatus.vsCommandStatusUnsupported;
                object commandText = null;
                session.Connect.QueryStatus(AddInSession.CommandName, vsCommandStatusTextWanted.vsCommandStatusTextWantedNone, ref status, ref commandText);
                Assert.Equal(vsCommandStatus.vsCommandStatusSupported | vsCommandStatus.vsCommandStatusEnabled, status);

                // The dialog is modal: once it shows, read its tree and close it.
                string[] nodes = null;
                var timer = new Timer { Interval = 200 };
                timer.Tick += (sender, e) =>
                {
                    var dialog = Application.OpenForms.OfType<Dorveren.VisualStudio.Addin.Framework.TreeMenuAddInForm>().FirstOrDefault();
                    if (dialog != null)
                    {
                        timer.Stop();
                        // Each top-level node becomes "text/child count", for example "RDL
                        // selection/3" for a node with three children.
                        nodes = dialog.TreeView.Nodes.Cast<TreeNode>().Select(node => node.Text + "/" + node.Nodes.Count).ToArray();
                        dialog.Close();
                    }
                };
                timer.Start();
                // ExecuteCommand returns only after the timer has closed the modal dialog.
                session.Dte.ExecuteCommand(AddInSession.CommandName);
                timer.Dispose();
                Assert.Equal(new[] { "RDL selection/3", "Preferences/0" }, nodes);

                // OnDisconnection takes its custom array by reference, so an empty one is passed.
                Array custom = new object[0];
                session.Connect.OnDisconnection(ext_DisconnectMode.ext_dm_HostShutdown, ref custom);
                Assert.True(File.Exists(Path.Combine(session.Folder, "addin", "LNConfiguratorStore", "Properties.xml")));
            }
        }

        [Fact]
        public void CancelInTheSavePromptOfCloseKeepsTheDialogAndTheAddInOpen()
        {
            using (var session = new AddInSession())
            {
                string addInStore = Path.Combine(session.Folder, "addin", "LNConfiguratorStore", "Properties.xml");
                int prompts = 0;
                // savedAfterCancel starts true, so the later false assert shows it was really set
                // after the Cancel.
                bool started = false, openAfterCancel = false, savedAfterCancel = true;
                var timer = new Timer { Interval = 200 };
                timer.Tick += (sender, e) =>
                {
                    // The save prompt is answered Cancel the first time and No (discard) the second.
                    Form prompt = Application.OpenForms.Cast<Form>().FirstOrDefault(form => form.Visible && !(form is Dorveren.VisualStudio.Addin.Framework.TreeMenuAddInForm));
                    // Prompt handling runs before the dialog check, so a tick while the prompt
                    // shows only answers it.
                    if (prompt != null)
                    {
                        prompt.DialogResult = ++prompts == 1 ? DialogResult.Cancel : DialogResult.No;
                        return;
                    }
                    var dialog = Application.OpenForms.OfType<Dorveren.VisualStudio.Addin.Framework.TreeMenuAddInForm>().FirstOrDefault();
                    // The started flag ensures the setup and both clicks are queued only once,
                    // even though the dialog stays open across many ticks.
                    if (dialog == null || started)
                    {
                        return;
                    }
                    started = true;
                    // The second node, Preferences in the first test's tree, is selected so its
                    // language box is live and can be edited to leave unsaved changes.
                    dialog.TreeView.SelectedNode = dialog.TreeView.Nodes[1];
                    session.Control<PreferencesController, TextBox>("languageTextBox").Text = "nl";
                    Button close = dialog.ButtonsPanel.Controls.OfType<Button>().Single(button => button.Text == "Close");
                    // Clicked outside the tick, so that the timer ticks on while the prompt shows.
                    dialog.BeginInvoke(new MethodInvoker(() =>
                    {
                        close.PerformClick();
                        // The first click was answered Cancel, so the dialog must still be visible
                        // here.
                        openAfterCancel = dialog.Visible;
                        // The add-in store is not yet written after the Cancel.
                        savedAfterCancel = File.Exists(addInStore);
                        // The second click is answered No, which lets the dialog close and
                        // ExecuteCommand return.
                        close.PerformClick();
                    }));
                };
                timer.Start();
                session.Dte.ExecuteCommand(AddInSession.CommandName);
                timer.Dispose();

                Assert.True(openAfterCancel);
                Assert.False(savedAfterCancel);
                // Exactly two prompts show, one for each click.
                Assert.Equal(2, prompts);
                // The add-in store file exists once the dialog has closed, even though the prompt
                // was answered No.
                Assert.True(File.Exists(addInStore));
            }
        }
    }
}
