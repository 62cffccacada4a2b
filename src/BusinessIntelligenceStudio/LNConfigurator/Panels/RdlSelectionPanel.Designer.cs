namespace Dorveren.BusinessIntelligenceStudio.LNConfigurator.Panels
{
    partial class RdlSelectionPanel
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RdlSelectionPanel));
            this.panel = new System.Windows.Forms.Panel();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.switchButton = new System.Windows.Forms.Button();
            this.allToApplicableButton = new System.Windows.Forms.Button();
            this.toApplicableButton = new System.Windows.Forms.Button();
            this.allToNonApplicableButton = new System.Windows.Forms.Button();
            this.toNonApplicableButton = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.nonApplicableReports = new System.Windows.Forms.ListBox();
            this.applicableReports = new System.Windows.Forms.ListBox();
            this.label1 = new System.Windows.Forms.Label();
            this.switchAllButton = new System.Windows.Forms.Button();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.panel.SuspendLayout();
            this.groupBox1.SuspendLayout();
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
            this.groupBox1.Controls.Add(this.switchAllButton);
            this.groupBox1.Controls.Add(this.switchButton);
            this.groupBox1.Controls.Add(this.allToApplicableButton);
            this.groupBox1.Controls.Add(this.toApplicableButton);
            this.groupBox1.Controls.Add(this.allToNonApplicableButton);
            this.groupBox1.Controls.Add(this.toNonApplicableButton);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.nonApplicableReports);
            this.groupBox1.Controls.Add(this.applicableReports);
            this.groupBox1.Controls.Add(this.label1);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // switchButton
            // 
            resources.ApplyResources(this.switchButton, "switchButton");
            this.switchButton.Name = "switchButton";
            this.toolTip1.SetToolTip(this.switchButton, resources.GetString("switchButton.ToolTip"));
            this.switchButton.UseVisualStyleBackColor = true;
            this.switchButton.Click += new System.EventHandler(this.switchButton_Click);
            // 
            // allToApplicableButton
            // 
            resources.ApplyResources(this.allToApplicableButton, "allToApplicableButton");
            this.allToApplicableButton.Name = "allToApplicableButton";
            this.toolTip1.SetToolTip(this.allToApplicableButton, resources.GetString("allToApplicableButton.ToolTip"));
            this.allToApplicableButton.UseVisualStyleBackColor = true;
            this.allToApplicableButton.Click += new System.EventHandler(this.allToApplicableButton_Click);
            // 
            // toApplicableButton
            // 
            resources.ApplyResources(this.toApplicableButton, "toApplicableButton");
            this.toApplicableButton.Name = "toApplicableButton";
            this.toolTip1.SetToolTip(this.toApplicableButton, resources.GetString("toApplicableButton.ToolTip"));
            this.toApplicableButton.UseVisualStyleBackColor = true;
            this.toApplicableButton.Click += new System.EventHandler(this.toApplicableButton_Click);
            // 
            // allToNonApplicableButton
            // 
            resources.ApplyResources(this.allToNonApplicableButton, "allToNonApplicableButton");
            this.allToNonApplicableButton.Name = "allToNonApplicableButton";
            this.toolTip1.SetToolTip(this.allToNonApplicableButton, resources.GetString("allToNonApplicableButton.ToolTip"));
            this.allToNonApplicableButton.UseVisualStyleBackColor = true;
            this.allToNonApplicableButton.Click += new System.EventHandler(this.allToNonApplicableButton_Click);
            // 
            // toNonApplicableButton
            // 
            resources.ApplyResources(this.toNonApplicableButton, "toNonApplicableButton");
            this.toNonApplicableButton.Name = "toNonApplicableButton";
            this.toolTip1.SetToolTip(this.toNonApplicableButton, resources.GetString("toNonApplicableButton.ToolTip"));
            this.toNonApplicableButton.UseVisualStyleBackColor = true;
            this.toNonApplicableButton.Click += new System.EventHandler(this.toNonApplicableButton_Click);
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // nonApplicableReports
            // 
            this.nonApplicableReports.FormattingEnabled = true;
            resources.ApplyResources(this.nonApplicableReports, "nonApplicableReports");
            this.nonApplicableReports.Name = "nonApplicableReports";
            this.nonApplicableReports.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            // 
            // applicableReports
            // 
            this.applicableReports.FormattingEnabled = true;
            resources.ApplyResources(this.applicableReports, "applicableReports");
            this.applicableReports.Name = "applicableReports";
            this.applicableReports.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // switchAllButton
            // 
            resources.ApplyResources(this.switchAllButton, "switchAllButton");
            this.switchAllButton.Name = "switchAllButton";
            this.toolTip1.SetToolTip(this.switchAllButton, resources.GetString("switchAllButton.ToolTip"));
            this.switchAllButton.UseVisualStyleBackColor = true;
            this.switchAllButton.Click += new System.EventHandler(this.switchAllButton_Click);
            // 
            // RdlSelectionPanel
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panel);
            this.Name = "RdlSelectionPanel";
            this.panel.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);

        }
        
        #endregion

        private System.Windows.Forms.Panel panel;
        private System.Windows.Forms.Button allToApplicableButton;
        private System.Windows.Forms.Button toApplicableButton;
        private System.Windows.Forms.Button allToNonApplicableButton;
        private System.Windows.Forms.Button toNonApplicableButton;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ListBox nonApplicableReports;
        private System.Windows.Forms.ListBox applicableReports;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Button switchButton;
        private System.Windows.Forms.Button switchAllButton;
        private System.Windows.Forms.ToolTip toolTip1;
    }
}
