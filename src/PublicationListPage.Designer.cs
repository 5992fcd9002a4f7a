namespace cyvenor
{
    partial class PublicationListPage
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
            this.pubListBox = new System.Windows.Forms.ListBox();
            this.addPublicationButton = new System.Windows.Forms.Button();
            this.SignOutLink = new System.Windows.Forms.LinkLabel();
            this.workspaceListBox = new System.Windows.Forms.ComboBox();
            this.refreshButton = new System.Windows.Forms.Button();
            this.folderListBox = new System.Windows.Forms.ComboBox();
            this.BCCinfo = new System.Windows.Forms.Label();
            this.versionNumLabel = new System.Windows.Forms.Label();
            this.uniqueTrackingCheck = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // pubListBox
            // 
            this.pubListBox.FormattingEnabled = true;
            this.pubListBox.Location = new System.Drawing.Point(0, 39);
            this.pubListBox.Name = "pubListBox";
            this.pubListBox.Size = new System.Drawing.Size(200, 238);
            this.pubListBox.TabIndex = 0;
            this.pubListBox.SelectedIndexChanged += new System.EventHandler(this.pubListBox_SelectedIndexChanged);
            // 
            // addPublicationButton
            // 
            this.addPublicationButton.Location = new System.Drawing.Point(3, 403);
            this.addPublicationButton.Name = "addPublicationButton";
            this.addPublicationButton.Size = new System.Drawing.Size(200, 40);
            this.addPublicationButton.TabIndex = 1;
            this.addPublicationButton.Text = "Add Publication";
            this.addPublicationButton.UseVisualStyleBackColor = true;
            this.addPublicationButton.Click += new System.EventHandler(this.addPublicationButton_Click);
            // 
            // SignOutLink
            // 
            this.SignOutLink.AutoSize = true;
            this.SignOutLink.LinkColor = System.Drawing.Color.Gray;
            this.SignOutLink.Location = new System.Drawing.Point(73, 451);
            this.SignOutLink.Name = "SignOutLink";
            this.SignOutLink.Size = new System.Drawing.Size(51, 13);
            this.SignOutLink.TabIndex = 2;
            this.SignOutLink.TabStop = true;
            this.SignOutLink.Text = "Sign Out.";
            this.SignOutLink.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.SignOut);
            // 
            // workspaceListBox
            // 
            this.workspaceListBox.FormattingEnabled = true;
            this.workspaceListBox.Location = new System.Drawing.Point(3, 10);
            this.workspaceListBox.Name = "workspaceListBox";
            this.workspaceListBox.Size = new System.Drawing.Size(138, 21);
            this.workspaceListBox.TabIndex = 4;
            this.workspaceListBox.SelectionChangeCommitted += new System.EventHandler(this.workspaceListBox_SelectionChangeCommitted);
            // 
            // refreshButton
            // 
            this.refreshButton.Location = new System.Drawing.Point(144, 10);
            this.refreshButton.Name = "refreshButton";
            this.refreshButton.Size = new System.Drawing.Size(56, 23);
            this.refreshButton.TabIndex = 5;
            this.refreshButton.Text = "Refresh";
            this.refreshButton.UseVisualStyleBackColor = true;
            this.refreshButton.Click += new System.EventHandler(this.refresh_click);
            // 
            // folderListBox
            // 
            this.folderListBox.FormattingEnabled = true;
            this.folderListBox.Location = new System.Drawing.Point(44, 336);
            this.folderListBox.Name = "folderListBox";
            this.folderListBox.Size = new System.Drawing.Size(97, 21);
            this.folderListBox.TabIndex = 6;
            this.folderListBox.Visible = false;
            this.folderListBox.SelectedIndexChanged += new System.EventHandler(this.folderListBox_SelectedIndexChanged);
            // 
            // BCCinfo
            // 
            this.BCCinfo.AutoSize = true;
            this.BCCinfo.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.BCCinfo.ForeColor = System.Drawing.Color.DimGray;
            this.BCCinfo.Location = new System.Drawing.Point(5, 327);
            this.BCCinfo.Name = "BCCinfo";
            this.BCCinfo.Size = new System.Drawing.Size(166, 60);
            this.BCCinfo.TabIndex = 8;
            this.BCCinfo.Text = "Note: This can be slow when \r\nsending to large lists. If you \r\nencounter a problem try \r\ndisabling this option.";
            this.BCCinfo.Click += new System.EventHandler(this.BCCinfo_Click);
            // 
            // versionNumLabel
            // 
            this.versionNumLabel.AutoSize = true;
            this.versionNumLabel.ForeColor = System.Drawing.Color.Gray;
            this.versionNumLabel.Location = new System.Drawing.Point(0, 460);
            this.versionNumLabel.Name = "versionNumLabel";
            this.versionNumLabel.Size = new System.Drawing.Size(0, 13);
            this.versionNumLabel.TabIndex = 9;
            // 
            // uniqueTrackingCheck
            // 
            this.uniqueTrackingCheck.AutoSize = true;
            this.uniqueTrackingCheck.Location = new System.Drawing.Point(8, 296);
            this.uniqueTrackingCheck.Name = "uniqueTrackingCheck";
            this.uniqueTrackingCheck.Size = new System.Drawing.Size(154, 17);
            this.uniqueTrackingCheck.TabIndex = 10;
            this.uniqueTrackingCheck.Text = "Enable advanced analytics";
            this.uniqueTrackingCheck.UseVisualStyleBackColor = true;
            this.uniqueTrackingCheck.CheckedChanged += new System.EventHandler(this.uniqueTrackingCheck_CheckedChanged);
            // 
            // PublicationListPage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.uniqueTrackingCheck);
            this.Controls.Add(this.versionNumLabel);
            this.Controls.Add(this.BCCinfo);
            this.Controls.Add(this.folderListBox);
            this.Controls.Add(this.refreshButton);
            this.Controls.Add(this.workspaceListBox);
            this.Controls.Add(this.SignOutLink);
            this.Controls.Add(this.addPublicationButton);
            this.Controls.Add(this.pubListBox);
            this.Margin = new System.Windows.Forms.Padding(2);
            this.Name = "PublicationListPage";
            this.Size = new System.Drawing.Size(200, 473);
            this.Load += new System.EventHandler(this.PublicationListPage_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.ListBox pubListBox;
        private System.Windows.Forms.Button addPublicationButton;
        private System.Windows.Forms.LinkLabel SignOutLink;
        private System.Windows.Forms.ComboBox workspaceListBox;
        private System.Windows.Forms.Button refreshButton;
        private System.Windows.Forms.ComboBox folderListBox;
        private System.Windows.Forms.Label BCCinfo;
        private System.Windows.Forms.Label versionNumLabel;
        private System.Windows.Forms.CheckBox uniqueTrackingCheck;
    }
}
