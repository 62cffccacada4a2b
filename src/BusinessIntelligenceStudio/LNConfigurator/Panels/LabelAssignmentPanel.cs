using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using static Dorveren.VisualStudio.Addin.Framework.Controller;
using Dorveren.BusinessIntelligenceStudio.LNConfigurator.LabelAssignment;
using Dorveren.BusinessIntelligenceStudio.LNConfigurator.ReportProject;
using Dorveren.BusinessIntelligenceStudio.LNConfigurator.Resources;

namespace Dorveren.BusinessIntelligenceStudio.LNConfigurator.Panels
{
    /// <summary>
    /// Lists the text runs and the labels of the one applicable report, assigns a label to a text
    /// run as reference or expression, edits a text run's expression and previews its label value.
    /// </summary>
    public partial class LabelAssignmentPanel : Form
    {
        private readonly LabelAssignmentController controller;

        /// <summary>
        /// The controls that only work on a loaded report; disabled while the controller is not
        /// valid.
        /// </summary>
        private readonly Control[] assignmentControls;

        public LabelAssignmentPanel(EnvDTE80.DTE2 application, ReportHandleLoader reportHandleLoader, IOpenRDLChecker openRdlChecker)
        {
            InitializeComponent();
            assignmentControls = new Control[] { textRunList, labelList, referenceRadioButton, expressionRadioButton, assignButton, expressionTextBox, applyExpressionButton, previewTextBox, saveButton };

            // One filter item per kind; its check tells whether text runs of that kind are listed.
            foreach (LabelAssignmentType type in Enum.GetValues(typeof(LabelAssignmentType)))
            {
                var item = new ToolStripMenuItem(KindText(type)) { Tag = type };
                item.Click += filterItem_Click;
                filterMenu.Items.Add(item);
            }

            controller = new LabelAssignmentController(new UpdateListener(UpdateView), application, reportHandleLoader, openRdlChecker);
        }

        public Panel Panel
        {
            get { return panel; }
        }

        public LabelAssignmentController Controller
        {
            get { return controller; }
        }

        public List<Button> Buttons
        {
            get { return new List<Button> { saveButton, resetButton }; }
        }

        private static string KindText(LabelAssignmentType type)
        {
            switch (type)
            {
                case LabelAssignmentType.Reference: return LNConfiguratorResources.LabelAssignmentReference;
                case LabelAssignmentType.Expression: return LNConfiguratorResources.LabelAssignmentExpression;
                case LabelAssignmentType.DataReference: return LNConfiguratorResources.LabelAssignmentDataReference;
                case LabelAssignmentType.Static: return LNConfiguratorResources.LabelAssignmentStatic;
                default: return LNConfiguratorResources.LabelAssignmentOther;
            }
        }

        /// <summary>
        /// Runs after each Initialize of the controller: fills both lists from the loaded report, or
        /// disables the controls and shows why there is nothing to assign.
        /// </summary>
        private void UpdateView()
        {
            var selection = ((LNConfiguratorContext)controller.Context).RdlSelection;
            int applicable = selection == null ? 0 : selection.ActiveRdls.Count;
            bool valid = applicable == 1 && controller.ValidControl;

            foreach (Control control in assignmentControls)
            {
                control.Enabled = valid;
            }
            textRunList.Items.Clear();
            labelList.Items.Clear();
            expressionTextBox.Text = "";
            previewTextBox.Text = "";

            if (!valid)
            {
                groupBox1.Text = LNConfiguratorResources.LabelAssignmentGroupBoxHeaderNoRdl;
                errorProvider.SetError(labelTextRuns, applicable != 1 ? LNConfiguratorResources.OnlyOneRDLFile : controller.ErrorMessage);
                return;
            }

            errorProvider.SetError(labelTextRuns, "");
            groupBox1.Text = String.Format(LNConfiguratorResources.LabelAssignmentGroupBoxHeader, controller.CurrentRDL);
            labelList.Items.AddRange(controller.LabelControls.ToArray());

            var kinds = controller.MenuFilter;
            foreach (ToolStripMenuItem item in filterMenu.Items)
            {
                item.Checked = kinds.Contains((LabelAssignmentType)item.Tag);
            }
            FillTextRuns();
        }

        /// <summary>
        /// Lists the text runs of the kinds checked in the filter menu.
        /// </summary>
        private void FillTextRuns()
        {
            var kinds = controller.MenuFilter;
            textRunList.BeginUpdate();
            textRunList.Items.Clear();
            foreach (TextboxControl textRun in controller.TextboxControls.Where(t => kinds.Contains(t.Type)))
            {
                var row = new ListViewItem(new[] { "", "", "" }) { Tag = textRun };
                ShowTextRun(row);
                textRunList.Items.Add(row);
            }
            textRunList.EndUpdate();
        }

        private static void ShowTextRun(ListViewItem row)
        {
            var textRun = (TextboxControl)row.Tag;
            // The name follows the text run's label, which an assignment changes.
            row.SubItems[0].Text = textRun.Name;
            row.SubItems[1].Text = KindText(textRun.Type);
            row.SubItems[2].Text = textRun.Value;
        }

        private TextboxControl SelectedTextRun
        {
            get { return textRunList.SelectedItems.Count == 1 ? (TextboxControl)textRunList.SelectedItems[0].Tag : null; }
        }

        private void textRunList_SelectedIndexChanged(object sender, EventArgs e)
        {
            var textRun = SelectedTextRun;
            expressionTextBox.Text = textRun == null ? "" : textRun.Value;
            try
            {
                previewTextBox.Text = textRun == null ? "" : controller.GetLabelValue(textRun);
            }
            catch (Exception ex)
            {
                // A label missing from the Labels dataset or a missing variant shows its message.
                previewTextBox.Text = ex.Message;
            }
        }

        /// <summary>
        /// Shows the changed value and kind in the selected row, its expression and its preview.
        /// </summary>
        private void ShowSelectedTextRun()
        {
            ShowTextRun(textRunList.SelectedItems[0]);
            textRunList_SelectedIndexChanged(textRunList, EventArgs.Empty);
        }

        private void assignButton_Click(object sender, EventArgs e)
        {
            var label = labelList.SelectedItem as LabelControl;
            if (SelectedTextRun == null || label == null)
            {
                return;
            }
            controller.AssignLabel(SelectedTextRun, label, referenceRadioButton.Checked ? LabelAssignmentType.Reference : LabelAssignmentType.Expression);
            ShowSelectedTextRun();
        }

        private void applyExpressionButton_Click(object sender, EventArgs e)
        {
            if (SelectedTextRun == null)
            {
                return;
            }
            controller.UpdateExpressionText(SelectedTextRun, expressionTextBox.Text);
            ShowSelectedTextRun();
        }

        /// <summary>
        /// Toggles the clicked kind, keeps the checked kinds as the controller's filter and lists
        /// the text runs again.
        /// </summary>
        private void filterItem_Click(object sender, EventArgs e)
        {
            var clicked = (ToolStripMenuItem)sender;
            clicked.Checked = !clicked.Checked;
            controller.MenuFilter = filterMenu.Items.Cast<ToolStripMenuItem>().Where(i => i.Checked).Select(i => (LabelAssignmentType)i.Tag).ToList();
            FillTextRuns();
        }

        private void saveButton_Click(object sender, EventArgs e)
        {
            controller.Save();
        }

        private void resetButton_Click(object sender, EventArgs e)
        {
            controller.Reset();
        }
    }
}
