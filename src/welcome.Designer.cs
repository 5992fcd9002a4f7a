namespace cyvenor
{
    partial class welcome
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
            this.infoLabel = new System.Windows.Forms.Label();
            this.continueButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // infoLabel
            // 
            this.infoLabel.Location = new System.Drawing.Point(3, 10);
            this.infoLabel.Name = "infoLabel";
            this.infoLabel.Size = new System.Drawing.Size(194, 120);
            this.infoLabel.Text = "You are signed in.\r\n\r\nA publication added to a mail is fetched again when the mail is sent, so recipients get its latest version.";
            // 
            // continueButton
            // 
            this.continueButton.Location = new System.Drawing.Point(3, 140);
            this.continueButton.Name = "continueButton";
            this.continueButton.Size = new System.Drawing.Size(194, 40);
            this.continueButton.TabIndex = 0;
            this.continueButton.Text = "Go to my publications";
            this.continueButton.UseVisualStyleBackColor = true;
            this.continueButton.Click += new System.EventHandler(this.continueButton_Click);
            // 
            // welcome
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.continueButton);
            this.Controls.Add(this.infoLabel);
            this.Name = "welcome";
            this.Size = new System.Drawing.Size(200, 473);
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.Label infoLabel;
        private System.Windows.Forms.Button continueButton;
    }
}
