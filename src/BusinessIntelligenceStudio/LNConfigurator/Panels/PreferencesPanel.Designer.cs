namespace Dorveren.BusinessIntelligenceStudio.LNConfigurator.Panels
{
    partial class PreferencesPanel
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Code gegenereerd via het Windows Form Designer

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PreferencesPanel));
            this.panel = new System.Windows.Forms.Panel();
            this.solutionPreferencesGroup = new System.Windows.Forms.GroupBox();
            this.languageTextBox = new System.Windows.Forms.TextBox();
            this.lblLanguage = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.connectionStringTextBox = new System.Windows.Forms.TextBox();
            this.saveButton = new System.Windows.Forms.Button();
            this.errorProvider = new System.Windows.Forms.ErrorProvider(this.components);
            this.errorPanel = new System.Windows.Forms.Panel();
            this.panel.SuspendLayout();
            this.solutionPreferencesGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // panel
            // 
            this.panel.Controls.Add(this.solutionPreferencesGroup);
            this.panel.Controls.Add(this.errorPanel);
            resources.ApplyResources(this.panel, "panel");
            this.panel.Name = "panel";
            // 
            // solutionPreferencesGroup
            // 
            this.solutionPreferencesGroup.Controls.Add(this.languageTextBox);
            this.solutionPreferencesGroup.Controls.Add(this.lblLanguage);
            this.solutionPreferencesGroup.Controls.Add(this.label2);
            this.solutionPreferencesGroup.Controls.Add(this.connectionStringTextBox);
            resources.ApplyResources(this.solutionPreferencesGroup, "solutionPreferencesGroup");
            this.solutionPreferencesGroup.Name = "solutionPreferencesGroup";
            this.solutionPreferencesGroup.TabStop = false;
            // 
            // languageTextBox
            // 
            resources.ApplyResources(this.languageTextBox, "languageTextBox");
            this.languageTextBox.Name = "languageTextBox";
            // 
            // lblLanguage
            // 
            resources.ApplyResources(this.lblLanguage, "lblLanguage");
            this.lblLanguage.Name = "lblLanguage";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // connectionStringTextBox
            // 
            resources.ApplyResources(this.connectionStringTextBox, "connectionStringTextBox");
            this.connectionStringTextBox.Name = "connectionStringTextBox";
            // 
            // saveButton
            // 
            resources.ApplyResources(this.saveButton, "saveButton");
            this.saveButton.Name = "saveButton";
            this.saveButton.UseVisualStyleBackColor = true;
            this.saveButton.Click += new System.EventHandler(this.saveButton_Click);
            // 
            // errorProvider
            // 
            this.errorProvider.BlinkStyle = System.Windows.Forms.ErrorBlinkStyle.NeverBlink;
            this.errorProvider.ContainerControl = this;
            // 
            // errorPanel
            // 
            resources.ApplyResources(this.errorPanel, "errorPanel");
            this.errorPanel.Name = "errorPanel";
            // 
            // PreferencesPanel
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panel);
            this.Controls.Add(this.saveButton);
            this.Name = "PreferencesPanel";
            this.panel.ResumeLayout(false);
            this.solutionPreferencesGroup.ResumeLayout(false);
            this.solutionPreferencesGroup.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.ResumeLayout(false);

        }
        
        #endregion

        private System.Windows.Forms.Panel panel;
        private System.Windows.Forms.Button saveButton;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox connectionStringTextBox;
        private System.Windows.Forms.GroupBox solutionPreferencesGroup;
        private System.Windows.Forms.ErrorProvider errorProvider;
        private System.Windows.Forms.TextBox languageTextBox;
        private System.Windows.Forms.Label lblLanguage;
        private System.Windows.Forms.Panel errorPanel;
    }
}
