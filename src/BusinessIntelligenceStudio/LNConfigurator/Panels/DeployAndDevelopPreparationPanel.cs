/*
 * A form with deployment and development buttons that ask the controller to prepare the selected
 * reports for one of the two modes. UpdateView is the controller's update listener and also runs
 * after each success. Both buttons need a non-empty selection with no unsaved open RDLs. The
 * development button also needs a non-empty "connectionstring" property in the solution store.
 * Results appear in message boxes, and on failure Retry reruns the same prepare method through a
 * delegate.
 */
using System;
using System.Windows.Forms;
using static Dorveren.VisualStudio.Addin.Framework.Controller;
using Dorveren.BusinessIntelligenceStudio.LNConfigurator.Resources;

namespace Dorveren.BusinessIntelligenceStudio.LNConfigurator.Panels
{
    public partial class DeployAndDevelopPreparationPanel : Form
    {
        private readonly IOpenRDLChecker _openRdlChecker;
        DeployAndDevelopPreparationController controller = null;

        public DeployAndDevelopPreparationPanel(IOpenRDLChecker openRdlChecker)
        {
            _openRdlChecker = openRdlChecker;
            InitializeComponent();

            controller = new DeployAndDevelopPreparationController(new UpdateListener(UpdateView));
        }

        private void UpdateView()
        {
            // Both buttons start disabled, so each branch below only has to enable what its checks
            // allow.
            deploymentButton.Enabled = false;
            developmentButton.Enabled = false;

            var store = (LNConfiguratorSolutionStore)controller.Context.SolutionStore;
            if (store == null || store.RdlSelection == null || store.RdlSelection.ActiveRdls.Count == 0)
            {
                this.errorProvider.SetError(deploymentButton, LNConfiguratorResources.NoReportsSelected);
                this.errorProvider.SetError(developmentButton, LNConfiguratorResources.NoReportsSelected);
            }
            else if (_openRdlChecker.HasUnsavedOpenRDLs(store.RdlSelection))
            {
                this.errorProvider.SetError(deploymentButton, LNConfiguratorResources.RDLFilesDirty);
                this.errorProvider.SetError(developmentButton, LNConfiguratorResources.RDLFilesDirty);
            }
            else
            {
                // Deployment needs only the selection and saved-file checks, so it is enabled
                // before the connection string is examined.
                deploymentButton.Enabled = true;
                this.errorProvider.SetError(deploymentButton, "");

                // The key is checked first so the indexer is only read for an existing entry. A
                // null value and an empty string count as missing as well.
                if (!store.Properties.ContainsKey("connectionstring") || store.Properties["connectionstring"]==null || store.Properties["connectionstring"].Equals(""))
                {
                    this.errorProvider.SetError(developmentButton, LNConfiguratorResources.NoDevelopmentConnectionString);
                }
                else
                {
                    developmentButton.Enabled = true;
                    this.errorProvider.SetError(developmentButton, "");
                }
            }
        }

        public Panel Panel
        {
            get { return panel; }
        }

        public DeployAndDevelopPreparationController Controller
        {
            get
            {
                return controller;
            }
        }

        private void deploymentButton_Click(object sender, EventArgs e)
        {
            PrepareForDeployment();
        }

        /// <summary>
        /// HandleResult uses this delegate to rerun whichever prepare method produced the failed
        /// result.
        /// </summary>
        private delegate void RetryPrepare();

        private void PrepareForDeployment()
        {
            Result result = controller.PrepareForDeployment();
            HandleResult(result, LNConfiguratorResources.PrepareForDeployment, new RetryPrepare(PrepareForDeployment));
        }

        private void developmentButton_Click(object sender, EventArgs e)
        {
            PrepareForDevelopment();
        }

        private void PrepareForDevelopment()
        {
            Result result = controller.PrepareForDevelopment();
            HandleResult(result, LNConfiguratorResources.PrepareForDevelopment, new RetryPrepare(PrepareForDevelopment));
        }

        /// <summary>
        /// The mode is the resource text for deployment or development and is inserted into each
        /// message. On success the same text serves as message and title, and the buttons are
        /// re-evaluated. On failure Retry calls back into a prepare method, which calls this method
        /// again, so attempts repeat until one succeeds or the user picks Cancel.
        /// </summary>
        private void HandleResult(Result result, String mode, RetryPrepare retryPrepare)
        {
            if (result.Success)
            {
                String message = String.Format(LNConfiguratorResources.DeployAndDevelopPreparationPanelSuccess, mode);
                MessageBox.Show(
                    message,
                    message,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Information);
                UpdateView();
            }
            else
            {
                DialogResult dialogResult = MessageBox.Show(
                    String.Format(LNConfiguratorResources.DeployAndDevelopPreparationPanelFailedMessage, mode, result.Message),
                    String.Format(LNConfiguratorResources.DeployAndDevelopPreparationPanelFailedTitle, mode),
                    MessageBoxButtons.RetryCancel,
                    MessageBoxIcon.Error);
                if (dialogResult.Equals(DialogResult.Retry))
                {
                    retryPrepare(); 
                }
            }
        }

        private void groupBox1_Enter(object sender, EventArgs e)
        {

        }

        private void label5_Click(object sender, EventArgs e)
        {

        }
    }
}
