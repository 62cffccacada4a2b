/*
 * Form that shows and edits the solution's connection string and language. It creates its
 * controller with InitializeValues as the update listener and itself as the CanSave, so the
 * controller's Save and IsSaved call back into this form. Save copies the text box contents into
 * the store through the controller. IsSaved compares the text boxes with the stored values.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Dorveren.BusinessIntelligenceStudio.LNConfigurator.Resources;
using Dorveren.VisualStudio.Addin.Framework;

namespace Dorveren.BusinessIntelligenceStudio.LNConfigurator.Panels
{
    public partial class PreferencesPanel : Form, CanSave
    {
        private readonly PreferencesController _controller;

        public PreferencesPanel()
        {
            // Created before InitializeComponent, so the text boxes, group and error provider are
            // still null at this point.
            _controller = new PreferencesController(InitializeValues, this);
            InitializeComponent();
        }

        private void saveButton_Click(object sender, EventArgs e)
        {
            Save();
        }

        /// <summary>
        /// Refills the controls from the store. Without a solution the group is disabled, both
        /// fields are blanked and an error is shown on the error panel.
        /// </summary>
        private void InitializeValues()
        {
            if (_controller.HasSolution)
            {
                // Setting an empty error string clears any error shown earlier.
                errorProvider.SetError(errorPanel, "");
                solutionPreferencesGroup.Enabled = true;
                connectionStringTextBox.Text = _controller.ConnectionString;
                languageTextBox.Text = _controller.Language;
            }
            else
            {
                errorProvider.SetError(errorPanel, LNConfiguratorResources.NoOpenSolution);
                solutionPreferencesGroup.Enabled = false;
                connectionStringTextBox.Text = "";
                languageTextBox.Text = "";
            }
        }

        /// <returns> the panel. </returns>
        public Panel Panel
        {
            get { return panel; }
        }

        public Controller Controller
        {
            get { return _controller; }
        }

        /// <summary>
        /// Builds a new list on each call, holding only the save button.
        /// </summary>
        public List<Button> Buttons
        {
            get { return new List<Button> {saveButton};}
        }

        public void Save()
        {
            _controller.ConnectionString = connectionStringTextBox.Text;
            _controller.Language = languageTextBox.Text;
        }

        /// <summary>
        /// Both fields must match their stored values for the form to count as saved.
        /// </summary>
        public bool IsSaved()
        {
            return IsSaved(connectionStringTextBox.Text, _controller.ConnectionString) && IsSaved(languageTextBox.Text, _controller.Language);
        }

        private static bool IsSaved(string preferenceValue, string controllerValue)
        {
            // Null and empty count as equal, so a blank box against a missing key is saved. For
            // example, "" against null gives true, while "nl" against null gives false.
            return (string.IsNullOrEmpty(preferenceValue) && string.IsNullOrEmpty(controllerValue)) || (preferenceValue != null && preferenceValue.Equals(controllerValue));
        }
    }
}
