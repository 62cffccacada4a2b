namespace Dorveren.BusinessIntelligenceStudio.LNConfigurator.Panels
{
    partial class LabelAssignmentPanel
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LabelAssignmentPanel));
            this.panel = new System.Windows.Forms.Panel();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.labelTextRuns = new System.Windows.Forms.Label();
            this.textRunList = new System.Windows.Forms.ListView();
            this.columnName = new System.Windows.Forms.ColumnHeader();
            this.columnKind = new System.Windows.Forms.ColumnHeader();
            this.columnValue = new System.Windows.Forms.ColumnHeader();
            this.filterMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.labelLabels = new System.Windows.Forms.Label();
            this.labelList = new System.Windows.Forms.ListBox();
            this.referenceRadioButton = new System.Windows.Forms.RadioButton();
            this.expressionRadioButton = new System.Windows.Forms.RadioButton();
            this.assignButton = new System.Windows.Forms.Button();
            this.labelExpression = new System.Windows.Forms.Label();
            this.expressionTextBox = new System.Windows.Forms.TextBox();
            this.applyExpressionButton = new System.Windows.Forms.Button();
            this.labelPreview = new System.Windows.Forms.Label();
            this.previewTextBox = new System.Windows.Forms.TextBox();
            this.saveButton = new System.Windows.Forms.Button();
            this.resetButton = new System.Windows.Forms.Button();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.errorProvider = new System.Windows.Forms.ErrorProvider(this.components);
            this.panel.SuspendLayout();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // panel
            // 
            this.panel.Controls.Add(this.groupBox1);
            resources.ApplyResources(this.panel, "panel");
            this.panel.Name = "panel";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.previewTextBox);
            this.groupBox1.Controls.Add(this.labelPreview);
            this.groupBox1.Controls.Add(this.applyExpressionButton);
            this.groupBox1.Controls.Add(this.expressionTextBox);
            this.groupBox1.Controls.Add(this.labelExpression);
            this.groupBox1.Controls.Add(this.assignButton);
            this.groupBox1.Controls.Add(this.expressionRadioButton);
            this.groupBox1.Controls.Add(this.referenceRadioButton);
            this.groupBox1.Controls.Add(this.labelList);
            this.groupBox1.Controls.Add(this.labelLabels);
            this.groupBox1.Controls.Add(this.textRunList);
            this.groupBox1.Controls.Add(this.labelTextRuns);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // labelTextRuns
            // 
            resources.ApplyResources(this.labelTextRuns, "labelTextRuns");
            this.labelTextRuns.Name = "labelTextRuns";
            // 
            // textRunList
            // 
            this.textRunList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnName,
            this.columnKind,
            this.columnValue});
            this.textRunList.ContextMenuStrip = this.filterMenu;
            this.textRunList.FullRowSelect = true;
            this.textRunList.HideSelection = false;
            this.textRunList.MultiSelect = false;
            resources.ApplyResources(this.textRunList, "textRunList");
            this.textRunList.Name = "textRunList";
            this.toolTip1.SetToolTip(this.textRunList, resources.GetString("textRunList.ToolTip"));
            this.textRunList.UseCompatibleStateImageBehavior = false;
            this.textRunList.View = System.Windows.Forms.View.Details;
            this.textRunList.SelectedIndexChanged += new System.EventHandler(this.textRunList_SelectedIndexChanged);
            // 
            // columnName, columnKind, columnValue
            // 
            resources.ApplyResources(this.columnName, "columnName");
            resources.ApplyResources(this.columnKind, "columnKind");
            resources.ApplyResources(this.columnValue, "columnValue");
            // 
            // filterMenu
            // 
            this.filterMenu.Name = "filterMenu";
            // 
            // labelLabels
            // 
            resources.ApplyResources(this.labelLabels, "labelLabels");
            this.labelLabels.Name = "labelLabels";
            // 
            // labelList
            // 
            this.labelList.FormattingEnabled = true;
            resources.ApplyResources(this.labelList, "labelList");
            this.labelList.Name = "labelList";
            // 
            // referenceRadioButton
            // 
            resources.ApplyResources(this.referenceRadioButton, "referenceRadioButton");
            this.referenceRadioButton.Checked = true;
            this.referenceRadioButton.Name = "referenceRadioButton";
            this.referenceRadioButton.TabStop = true;
            this.referenceRadioButton.UseVisualStyleBackColor = true;
            // 
            // expressionRadioButton
            // 
            resources.ApplyResources(this.expressionRadioButton, "expressionRadioButton");
            this.expressionRadioButton.Name = "expressionRadioButton";
            this.expressionRadioButton.UseVisualStyleBackColor = true;
            // 
            // assignButton
            // 
            this.assignButton.Image = global::Dorveren.BusinessIntelligenceStudio.LNConfigurator.Properties.Resources.arrow;
            resources.ApplyResources(this.assignButton, "assignButton");
            this.assignButton.Name = "assignButton";
            this.toolTip1.SetToolTip(this.assignButton, resources.GetString("assignButton.ToolTip"));
            this.assignButton.UseVisualStyleBackColor = true;
            this.assignButton.Click += new System.EventHandler(this.assignButton_Click);
            // 
            // labelExpression
            // 
            resources.ApplyResources(this.labelExpression, "labelExpression");
            this.labelExpression.Name = "labelExpression";
            // 
            // expressionTextBox
            // 
            resources.ApplyResources(this.expressionTextBox, "expressionTextBox");
            this.expressionTextBox.Name = "expressionTextBox";
            // 
            // applyExpressionButton
            // 
            this.applyExpressionButton.Image = global::Dorveren.BusinessIntelligenceStudio.LNConfigurator.Properties.Resources.check;
            resources.ApplyResources(this.applyExpressionButton, "applyExpressionButton");
            this.applyExpressionButton.Name = "applyExpressionButton";
            this.toolTip1.SetToolTip(this.applyExpressionButton, resources.GetString("applyExpressionButton.ToolTip"));
            this.applyExpressionButton.UseVisualStyleBackColor = true;
            this.applyExpressionButton.Click += new System.EventHandler(this.applyExpressionButton_Click);
            // 
            // labelPreview
            // 
            resources.ApplyResources(this.labelPreview, "labelPreview");
            this.labelPreview.Name = "labelPreview";
            // 
            // previewTextBox
            // 
            resources.ApplyResources(this.previewTextBox, "previewTextBox");
            this.previewTextBox.Name = "previewTextBox";
            this.previewTextBox.ReadOnly = true;
            // 
            // saveButton
            // 
            resources.ApplyResources(this.saveButton, "saveButton");
            this.saveButton.Name = "saveButton";
            this.saveButton.UseVisualStyleBackColor = true;
            this.saveButton.Click += new System.EventHandler(this.saveButton_Click);
            // 
            // resetButton
            // 
            this.resetButton.Image = global::Dorveren.BusinessIntelligenceStudio.LNConfigurator.Properties.Resources.icon_only_refresh_lowcontrastdefaultenabled_333333_12x12;
            this.resetButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            resources.ApplyResources(this.resetButton, "resetButton");
            this.resetButton.Name = "resetButton";
            this.toolTip1.SetToolTip(this.resetButton, resources.GetString("resetButton.ToolTip"));
            this.resetButton.UseVisualStyleBackColor = true;
            this.resetButton.Click += new System.EventHandler(this.resetButton_Click);
            // 
            // errorProvider
            // 
            this.errorProvider.BlinkStyle = System.Windows.Forms.ErrorBlinkStyle.NeverBlink;
            this.errorProvider.ContainerControl = this;
            // 
            // LabelAssignmentPanel
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panel);
            this.Controls.Add(this.saveButton);
            this.Controls.Add(this.resetButton);
            this.Name = "LabelAssignmentPanel";
            this.panel.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Panel panel;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label labelTextRuns;
        private System.Windows.Forms.ListView textRunList;
        private System.Windows.Forms.ColumnHeader columnName;
        private System.Windows.Forms.ColumnHeader columnKind;
        private System.Windows.Forms.ColumnHeader columnValue;
        private System.Windows.Forms.ContextMenuStrip filterMenu;
        private System.Windows.Forms.Label labelLabels;
        private System.Windows.Forms.ListBox labelList;
        private System.Windows.Forms.RadioButton referenceRadioButton;
        private System.Windows.Forms.RadioButton expressionRadioButton;
        private System.Windows.Forms.Button assignButton;
        private System.Windows.Forms.Label labelExpression;
        private System.Windows.Forms.TextBox expressionTextBox;
        private System.Windows.Forms.Button applyExpressionButton;
        private System.Windows.Forms.Label labelPreview;
        private System.Windows.Forms.TextBox previewTextBox;
        private System.Windows.Forms.Button saveButton;
        private System.Windows.Forms.Button resetButton;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.ErrorProvider errorProvider;
    }
}
