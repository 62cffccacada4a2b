using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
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
                        nodes = dialog.TreeView.Nodes.Cast<TreeNode>().Select(node => node.Text + "/" + node.Nodes.Count).ToArray();
                        dialog.Close();
                    }
                };
                timer.Start();
                session.Dte.ExecuteCommand(AddInSession.CommandName);
                timer.Dispose();
                Assert.Equal(new[] { "RDL selection/3", "Preferences/0" }, nodes);

                Array custom = new object[0];
                session.Connect.OnDisconnection(ext_DisconnectMode.ext_dm_HostShutdown, ref custom);
                Assert.True(File.Exists(Path.Combine(session.Folder, "addin", "LNConfiguratorStore", "Properties.xml")));
            }
        }
    }
}
