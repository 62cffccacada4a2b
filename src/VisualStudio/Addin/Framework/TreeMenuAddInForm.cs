/*
 * Modal dialog with a tree menu on the left, a panel container on the right and a button strip
 * below. Selecting a node swaps in the mapped panel, rebuilds the buttons (the panel's own plus
 * Close) and initializes that panel's controller. Before the selection moves or the form closes,
 * SaveHandler offers to save the current controller, and its Cancel vetoes the change. The Close
 * button closes the form and, unless that close was cancelled, closes the add-in.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;
using System.ComponentModel;


namespace Dorveren.VisualStudio.Addin.Framework
{
    public class TreeMenuAddInForm : Form
    {
        /// <summary>
        /// With the default 480x300 panel the form becomes 678x378.
        /// </summary>
        private const int PIXEL_PADDING_RIGHT_OF_PANEL = 198;
        private const int PIXEL_PADDING_BELOW_PANEL = 78;
        /// <summary>
        /// ButtonsPanel Y is panel height plus 18; for 300 that is 318, the designer location.
        /// </summary>
        private const int DISTANCE_BELOW_PANEL = 18;

        private System.ComponentModel.IContainer components = null;

        private Dictionary<TreeNode, AddInPanel> panelMap;

        /// <summary>
        /// Null before the first selection and again after the Close button; HandlePanelSave then
        /// skips the prompt.
        /// </summary>
        private AddInPanel _currentPanel = null;

        private TreeMenuAddIn addIn;

        private readonly SaveHandler _saveHandler;

        private System.Windows.Forms.Button closeButton;
        private System.Windows.Forms.Panel panelContainer;
        private System.Windows.Forms.TreeView treeView;
        private FlowLayoutPanel buttonsPanel;

        public TreeMenuAddInForm(List<TreeNode> rootNodes, Dictionary<TreeNode, AddInPanel> panelMap) {
            this.panelMap = panelMap;
            this._saveHandler = new SaveHandler();

            InitializeComponent();

            // Initialize the tree's root nodes
            BuildTreeViewMenu(rootNodes);

            // TreeViewCancelEventArgs derives from CancelEventArgs, so one handler serves both
            // events; cancelling keeps the old node selected.
            this.treeView.BeforeSelect += new TreeViewCancelEventHandler(BeforeClose);
            this.Closing += new System.ComponentModel.CancelEventHandler(this.BeforeClose);
        }

        private void BeforeClose(object sender, System.ComponentModel.CancelEventArgs e) {
            if (!HandlePanelSave()) {
                e.Cancel = true;
            }
        }

        public TreeMenuAddIn AddIn { set { addIn = value; } }

        private void BuildTreeViewMenu(List<TreeNode> rootNodes) {
            this.treeView.Nodes.AddRange(rootNodes.ToArray());
        }

        private void treeView_AfterSelect(object sender, TreeViewEventArgs e)
        {
            if (panelMap.ContainsKey(e.Node))
            {
                _currentPanel = panelMap[e.Node];

                // Copied so appending Close leaves the panel's own Buttons list unchanged.
                var customButtons = new List<Button>(_currentPanel.Buttons);
                customButtons.Add(closeButton);
                AddInFormUtils.InitializeButtons(ButtonsPanel, customButtons);

                // Controls.Clear removes the previous panel without disposing it, so it can be
                // shown again later.
                PanelContainer.Controls.Clear();
                PanelContainer.Controls.Add(_currentPanel.Panel);

                PanelContainer.Refresh();

                Cursor.Current = Cursors.WaitCursor;
                // Initialize runs on every selection, including reselecting a panel seen before.
                _currentPanel.Controller.Initialize();
                Cursor.Current = Cursors.Default;
            }
        }

        private bool HandlePanelSave() {
            if (_currentPanel == null) {
                // Nothing selected yet means nothing to save.
                return true;
            }

            return _saveHandler.Handle(_currentPanel.Controller);
        }

        /// <summary>
        /// The form is closed first so the save prompt runs before controllers close and the stores
        /// are saved; Cancel in that prompt keeps the window and the add-in open.
        /// </summary>
        private void closeButton_Click(object sender, EventArgs e)
        {
            Close();
            // A modal form whose Closing was cancelled keeps DialogResult None and stays visible,
            // which is how a cancelled prompt is detected here.
            if (DialogResult == DialogResult.None && Visible) {
                return;
            }
            addIn.Close();
            // Cleared so later Closing or selection events don't prompt for a controller that is
            // already closed.
            _currentPanel = null;
        }

        public TreeView TreeView { get { return this.treeView; } }

        public Panel PanelContainer { get { return this.panelContainer; } }

        public Panel ButtonsPanel { get { return this.buttonsPanel; } }

        public void SetPanelSize(Size panelSize) {

            // Example: panel 480x300 gives a form of 678x378.
            this.Size = new Size(panelSize.Width + PIXEL_PADDING_RIGHT_OF_PANEL, panelSize.Height + PIXEL_PADDING_BELOW_PANEL);
            PanelContainer.Size = panelSize;
            ButtonsPanel.Size = new Size(panelSize.Width, ButtonsPanel.Height);
            // Buttons sit under the panel container, aligned with its left edge.
            ButtonsPanel.Location = new Point(PanelContainer.Location.X, panelSize.Height + DISTANCE_BELOW_PANEL);
            // The tree keeps its width and matches the panel's height.
            TreeView.Size = new Size(TreeView.Size.Width, panelSize.Height);
        }


        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer-style layout for the default 480x300 panel; SetPanelSize later resizes and
        /// repositions these controls, and buttonsPanel flows right to left.
        /// </summary>
        private void InitializeComponent()
        {
            this.closeButton = new System.Windows.Forms.Button();
            this.panelContainer = new System.Windows.Forms.Panel();
            this.treeView = new System.Windows.Forms.TreeView();
            this.buttonsPanel = new FlowLayoutPanel();
            this.buttonsPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // closeButton
            // 
            this.closeButton.Location = new System.Drawing.Point(383, 3);
            this.closeButton.Name = "closeButton";
            this.closeButton.Size = new System.Drawing.Size(75, 23);
            this.closeButton.TabIndex = 5;
            this.closeButton.Text = "Close";
            this.closeButton.UseVisualStyleBackColor = true;
            this.closeButton.Click += new System.EventHandler(this.closeButton_Click);
            // 
            // panelContainer
            // 
            this.panelContainer.Location = new System.Drawing.Point(185, 12);
            this.panelContainer.Name = "panelContainer";
            this.panelContainer.Size = new System.Drawing.Size(480, 300);
            this.panelContainer.TabIndex = 4;
            // 
            // treeView
            // 
            this.treeView.Location = new System.Drawing.Point(12, 12);
            this.treeView.Name = "treeView";
            this.treeView.Size = new System.Drawing.Size(167, 300);
            this.treeView.TabIndex = 3;
            this.treeView.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeView_AfterSelect);
            // 
            // buttonsPanel
            //
            this.buttonsPanel.FlowDirection = FlowDirection.RightToLeft;
            this.buttonsPanel.Location = new System.Drawing.Point(185, 318);
            this.buttonsPanel.Name = "buttonsPanel";
            this.buttonsPanel.Size = new System.Drawing.Size(480, 32);
            this.buttonsPanel.TabIndex = 0;
            // 
            // TreeMenuAddInForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(672, 350);
            this.Controls.Add(this.buttonsPanel);
            this.Controls.Add(this.panelContainer);
            this.Controls.Add(this.treeView);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "TreeMenuAddInForm";
            this.Text = "FrameworkPanel";
            this.buttonsPanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }

    }
}
