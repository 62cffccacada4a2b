/*
 * A form whose panel lets the user tick configuration actions and run them against the selected
 * reports. The constructor maps each action flag both to its check box and to a ReportAction named
 * after that check box's text. It hands the action map, with UpdateView as update listener, to the
 * controller. UpdateView enables the execute button only when reports are selected and none are
 * open with unsaved changes. Clicking execute ORs the checked flags into one value for the
 * controller, and a failure offers a retry.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using static Dorveren.VisualStudio.Addin.Framework.Controller;
using Dorveren.BusinessIntelligenceStudio.LNConfigurator.Resources;
using log4net;

namespace Dorveren.BusinessIntelligenceStudio.LNConfigurator.Panels
{
    public partial class ConfigurationActionsPanel : Form
    {
        private static readonly ILog log = LogManager.GetLogger(typeof(ConfigurationActionsPanel));
        /// <summary>
        /// UpdateView uses this checker to block execution while any selected RDL is open with
        /// unsaved changes.
        /// </summary>
        private readonly IOpenRDLChecker _openRdlChecker;

        ConfigurationActionsController controller;
        /// <summary>
        /// None has no entry here, so collecting the checked flags and select/deselect all only
        /// ever touch the five real actions.
        /// </summary>
        Dictionary<ConfigurationActionsController.ConfigurationAction, CheckBox> actionsDictionary;

        public ConfigurationActionsPanel(IOpenRDLChecker openRdlChecker)
        {
            _openRdlChecker = openRdlChecker;
            // InitializeComponent must run first because it creates the check boxes, and both
            // dictionaries below read them and their resource-loaded texts.
            InitializeComponent();

            actionsDictionary = new Dictionary<ConfigurationActionsController.ConfigurationAction, CheckBox>()
            {
                {ConfigurationActionsController.ConfigurationAction.SetReportLanguage, checkBoxLanguage},
                {ConfigurationActionsController.ConfigurationAction.AddCustomCodeDeclarations, checkBoxCustomCode},
                {ConfigurationActionsController.ConfigurationAction.GenerateTextfieldExpressions, checkBoxTextFieldExpressions},
                {ConfigurationActionsController.ConfigurationAction.AddLabelsDataset, checkBoxLabelsDataset},
                {ConfigurationActionsController.ConfigurationAction.AddPropertiesDataset, checkBoxPropertiesDataset}
            };

            // Each action object takes the check box text as its name, so the name used in logs
            // and error messages matches the label the user ticked.
            Dictionary<ConfigurationActionsController.ConfigurationAction, ReportAction> dictionary = new Dictionary<ConfigurationActionsController.ConfigurationAction, ReportAction>();
            dictionary.Add(ConfigurationActionsController.ConfigurationAction.None, null);
            dictionary.Add(ConfigurationActionsController.ConfigurationAction.SetReportLanguage, new ReportLanguageModifier(checkBoxLanguage.Text));
            dictionary.Add(ConfigurationActionsController.ConfigurationAction.AddCustomCodeDeclarations, new CustomCodeModifier(checkBoxCustomCode.Text));
            dictionary.Add(ConfigurationActionsController.ConfigurationAction.GenerateTextfieldExpressions, new TextfieldExpressionsGenerator(checkBoxTextFieldExpressions.Text));
            dictionary.Add(ConfigurationActionsController.ConfigurationAction.AddLabelsDataset, new LabelsDatasetCreator(checkBoxLabelsDataset.Text));
            dictionary.Add(ConfigurationActionsController.ConfigurationAction.AddPropertiesDataset, new PropertiesDatasetCreator(checkBoxPropertiesDataset.Text));

            // UpdateView reaches the controller only as this listener; nothing else in the panel
            // calls it.
            controller = new ConfigurationActionsController(dictionary, new UpdateListener(UpdateView));
        }

        private void UpdateView()
        {
            // The button starts disabled, so both error branches leave it off and only the final
            // branch turns it on.
            buttonExecuteActions.Enabled = false;

            // The explicit cast lets a null store through to the check below, but a store of any
            // other type throws here.
            var store = (LNConfiguratorSolutionStore)controller.Context.SolutionStore;
            if (store == null || store.RdlSelection == null || store.RdlSelection.ActiveRdls.Count == 0)
            {
                this.errorProvider.SetError(buttonExecuteActions, LNConfiguratorResources.NoReportsSelected);
            }
            else if (_openRdlChecker.HasUnsavedOpenRDLs(store.RdlSelection))
            {
                this.errorProvider.SetError(buttonExecuteActions, LNConfiguratorResources.RDLFilesDirty);
            }
            else
            {
                // Setting an empty string clears the error icon shown beside the button.
                this.errorProvider.SetError(buttonExecuteActions, "");
                buttonExecuteActions.Enabled = true;
            }
        }

        /// <summary>
        /// This is only the inner panel holding the check box group; the three buttons sit on the
        /// form itself and are exposed through Buttons.
        /// </summary>
        public Panel Panel
        {
            get { return panel; }
        }

        public ConfigurationActionsController Controller
        {
            get
            {
                return controller;
            }
        }

        private void buttonExecuteActions_Click(object sender, EventArgs e)
        {
            // The flags are combined bitwise. For example, ticking language and custom code gives
            // SetReportLanguage | AddCustomCodeDeclarations, whatever order the dictionary yields
            // them.
            ConfigurationActionsController.ConfigurationAction actions = ConfigurationActionsController.ConfigurationAction.None;
            foreach (KeyValuePair<ConfigurationActionsController.ConfigurationAction, CheckBox> kvp in actionsDictionary)
            {
                if (kvp.Value != null && kvp.Value.Checked)
                {
                    actions |= kvp.Key;
                }
            }

            // When nothing is ticked, a warning is shown and the controller is never called.
            if (actions.Equals(ConfigurationActionsController.ConfigurationAction.None))
            {
                MessageBox.Show(
                    LNConfiguratorResources.ConfigurationActionsPanelNoActionMessage,
                    LNConfiguratorResources.ConfigurationActionsPanelNoActionTitle,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Warning);
                return;
            }

            ExecuteActions(actions);
        }

        /// <summary>
        /// Retry calls this method again with the same flags, so attempts repeat until one succeeds
        /// or the user picks Cancel.
        /// </summary>
        private void ExecuteActions(ConfigurationActionsController.ConfigurationAction actions)
        {
            try
            {
                controller.ExecuteActions(actions);

                MessageBox.Show(
                    LNConfiguratorResources.ConfigurationActionsPanelSuccessMessage,
                    LNConfiguratorResources.ConfigurationActionsPanelSuccessTitle,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Information);
            }
            catch (Exception e)
            {
                // The full exception goes to the log, while the dialog shows only its message.
                log.Error("Error in ExecuteActions.", e);

                DialogResult dialogResult = MessageBox.Show(
                    string.Format(LNConfiguratorResources.ConfigurationActionsPanelFailMessage, e.Message),
                    LNConfiguratorResources.ConfigurationActionsPanelFailTitle,
                    MessageBoxButtons.RetryCancel,
                    MessageBoxIcon.Error);
                if (dialogResult.Equals(DialogResult.Retry))
                {
                    ExecuteActions(actions);
                }
            }
        }

        private void buttonSelectAll_Click(object sender, EventArgs e)
        {
            ChangeAllSelection(true);
        }

        private void buttonDeselectAll_Click(object sender, EventArgs e)
        {
            ChangeAllSelection(false);
        }

        /// <summary>
        /// Each mapped check box is set to the given state, and null entries are skipped.
        /// </summary>
        private void ChangeAllSelection(bool selectAll)
        {
            foreach (KeyValuePair<ConfigurationActionsController.ConfigurationAction, CheckBox> kvp in actionsDictionary)
            {
                if (kvp.Value != null)
                {
                    kvp.Value.Checked = selectAll;
                }
            }
        }

        /// <summary>
        /// A new list is built on each call, always in the order select all, deselect all, execute.
        /// </summary>
        public List<Button> Buttons
        {
            get
            {
                return new List<Button>
                {
                    buttonSelectAll,
                    buttonDeselectAll,
                    buttonExecuteActions
                };
            }
        }
    }
}
