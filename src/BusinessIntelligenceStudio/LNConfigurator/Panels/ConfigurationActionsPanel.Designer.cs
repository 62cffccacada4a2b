namespace Dorveren.BusinessIntelligenceStudio.LNConfigurator.Panels
{
    partial class ConfigurationActionsPanel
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ConfigurationActionsPanel));
            this.panel = new System.Windows.Forms.Panel();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.checkBoxLabelsDataset = new System.Windows.Forms.CheckBox();
            this.checkBoxPropertiesDataset = new System.Windows.Forms.CheckBox();
            this.checkBoxTextFieldExpressions = new System.Windows.Forms.CheckBox();
            this.checkBoxCustomCode = new System.Windows.Forms.CheckBox();
            this.checkBoxLanguage = new System.Windows.Forms.CheckBox();
            this.label1 = new System.Windows.Forms.Label();
            this.buttonDeselectAll = new System.Windows.Forms.Button();
            this.buttonSelectAll = new System.Windows.Forms.Button();
            this.buttonExecuteActions = new System.Windows.Forms.Button();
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
            this.groupBox1.Controls.Add(this.checkBoxLabelsDataset);
            this.groupBox1.Controls.Add(this.checkBoxPropertiesDataset);
            this.groupBox1.Controls.Add(this.checkBoxTextFieldExpressions);
            this.groupBox1.Controls.Add(this.checkBoxCustomCode);
            this.groupBox1.Controls.Add(this.checkBoxLanguage);
            this.groupBox1.Controls.Add(this.label1);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // checkBoxLabelsDataset
            // 
            resources.ApplyResources(this.checkBoxLabelsDataset, "checkBoxLabelsDataset");
            this.checkBoxLabelsDataset.Name = "checkBoxLabelsDataset";
            this.toolTip1.SetToolTip(this.checkBoxLabelsDataset, resources.GetString("checkBoxLabelsDataset.ToolTip"));
            this.checkBoxLabelsDataset.UseVisualStyleBackColor = true;
            // 
            // checkBoxPropertiesDataset
            // 
            resources.ApplyResources(this.checkBoxPropertiesDataset, "checkBoxPropertiesDataset");
            this.checkBoxPropertiesDataset.Name = "checkBoxPropertiesDataset";
            this.toolTip1.SetToolTip(this.checkBoxPropertiesDataset, resources.GetString("checkBoxPropertiesDataset.ToolTip"));
            this.checkBoxPropertiesDataset.UseVisualStyleBackColor = true;
            // 
            // checkBoxTextFieldExpressions
            // 
            resources.ApplyResources(this.checkBoxTextFieldExpressions, "checkBoxTextFieldExpressions");
            this.checkBoxTextFieldExpressions.Name = "checkBoxTextFieldExpressions";
            this.toolTip1.SetToolTip(this.checkBoxTextFieldExpressions, resources.GetString("checkBoxTextFieldExpressions.ToolTip"));
            this.checkBoxTextFieldExpressions.UseVisualStyleBackColor = true;
            // 
            // checkBoxCustomCode
            // 
            resources.ApplyResources(this.checkBoxCustomCode, "checkBoxCustomCode");
            this.checkBoxCustomCode.Name = "checkBoxCustomCode";
            this.toolTip1.SetToolTip(this.checkBoxCustomCode, resources.GetString("checkBoxCustomCode.ToolTip"));
            this.checkBoxCustomCode.UseVisualStyleBackColor = true;
            // 
            // checkBoxLanguage
            // 
            resources.ApplyResources(this.checkBoxLanguage, "checkBoxLanguage");
            this.checkBoxLanguage.BackColor = System.Drawing.SystemColors.Control;
            this.checkBoxLanguage.Name = "checkBoxLanguage";
            this.toolTip1.SetToolTip(this.checkBoxLanguage, resources.GetString("checkBoxLanguage.ToolTip"));
            this.checkBoxLanguage.UseVisualStyleBackColor = false;
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // buttonDeselectAll
            // 
            resources.ApplyResources(this.buttonDeselectAll, "buttonDeselectAll");
            this.buttonDeselectAll.Name = "buttonDeselectAll";
            this.buttonDeselectAll.UseVisualStyleBackColor = true;
            this.buttonDeselectAll.Click += new System.EventHandler(this.buttonDeselectAll_Click);
            // 
            // buttonSelectAll
            // 
            resources.ApplyResources(this.buttonSelectAll, "buttonSelectAll");
            this.buttonSelectAll.Name = "buttonSelectAll";
            this.buttonSelectAll.UseVisualStyleBackColor = true;
            this.buttonSelectAll.Click += new System.EventHandler(this.buttonSelectAll_Click);
            // 
            // buttonExecuteActions
            // 
            resources.ApplyResources(this.buttonExecuteActions, "buttonExecuteActions");
            this.buttonExecuteActions.Name = "buttonExecuteActions";
            this.toolTip1.SetToolTip(this.buttonExecuteActions, resources.GetString("buttonExecuteActions.ToolTip"));
            this.buttonExecuteActions.UseVisualStyleBackColor = true;
            this.buttonExecuteActions.Click += new System.EventHandler(this.buttonExecuteActions_Click);
            // 
            // errorProvider
            // 
            this.errorProvider.BlinkStyle = System.Windows.Forms.ErrorBlinkStyle.NeverBlink;
            this.errorProvider.ContainerControl = this;
            // 
            // ConfigurationActionsPanel
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panel);
            this.Controls.Add(this.buttonSelectAll);
            this.Controls.Add(this.buttonExecuteActions);
            this.Controls.Add(this.buttonDeselectAll);
            this.Name = "ConfigurationActionsPanel";
            this.panel.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Panel panel;
        private System.Windows.Forms.CheckBox checkBoxLanguage;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.CheckBox checkBoxCustomCode;
        private System.Windows.Forms.Button buttonExecuteActions;
        private System.Windows.Forms.CheckBox checkBoxTextFieldExpressions;
        private System.Windows.Forms.ErrorProvider errorProvider;
        private System.Windows.Forms.Button buttonDeselectAll;
        private System.Windows.Forms.Button buttonSelectAll;
        private System.Windows.Forms.CheckBox checkBoxPropertiesDataset;
        private System.Windows.Forms.CheckBox checkBoxLabelsDataset;
        private System.Windows.Forms.GroupBox groupBox1;
    }
}
