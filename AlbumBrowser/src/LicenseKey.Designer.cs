namespace AlbumBrowser
{
    partial class LicenseKey
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label machineIdLabel;
        private System.Windows.Forms.TextBox machineId;
        private System.Windows.Forms.Label emailLabel;
        private System.Windows.Forms.TextBox email;
        private System.Windows.Forms.Label keyLabel;
        private System.Windows.Forms.TextBox licenceKey;
        private System.Windows.Forms.Button ok;
        private System.Windows.Forms.Button cancel;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            machineIdLabel = new System.Windows.Forms.Label();
            machineId = new System.Windows.Forms.TextBox();
            emailLabel = new System.Windows.Forms.Label();
            email = new System.Windows.Forms.TextBox();
            keyLabel = new System.Windows.Forms.Label();
            licenceKey = new System.Windows.Forms.TextBox();
            ok = new System.Windows.Forms.Button();
            cancel = new System.Windows.Forms.Button();
            SuspendLayout();
            // 
            // machineIdLabel
            // 
            machineIdLabel.AutoSize = true;
            machineIdLabel.Location = new System.Drawing.Point(12, 15);
            machineIdLabel.Name = "machineIdLabel";
            machineIdLabel.Size = new System.Drawing.Size(65, 13);
            machineIdLabel.TabIndex = 0;
            machineIdLabel.Text = "Machine ID:";
            // 
            // machineId
            // 
            machineId.Location = new System.Drawing.Point(100, 12);
            machineId.Name = "machineId";
            machineId.ReadOnly = true;
            machineId.Size = new System.Drawing.Size(260, 20);
            machineId.TabIndex = 1;
            // 
            // emailLabel
            // 
            emailLabel.AutoSize = true;
            emailLabel.Location = new System.Drawing.Point(12, 45);
            emailLabel.Name = "emailLabel";
            emailLabel.Size = new System.Drawing.Size(76, 13);
            emailLabel.TabIndex = 2;
            emailLabel.Text = "E-mail address:";
            // 
            // email
            // 
            email.Location = new System.Drawing.Point(100, 42);
            email.Name = "email";
            email.Size = new System.Drawing.Size(260, 20);
            email.TabIndex = 3;
            // 
            // keyLabel
            // 
            keyLabel.AutoSize = true;
            keyLabel.Location = new System.Drawing.Point(12, 75);
            keyLabel.Name = "keyLabel";
            keyLabel.Size = new System.Drawing.Size(67, 13);
            keyLabel.TabIndex = 4;
            keyLabel.Text = "Licence key:";
            // 
            // licenceKey
            // 
            licenceKey.Location = new System.Drawing.Point(100, 72);
            licenceKey.Name = "licenceKey";
            licenceKey.Size = new System.Drawing.Size(260, 20);
            licenceKey.TabIndex = 5;
            // 
            // ok
            // 
            ok.Location = new System.Drawing.Point(204, 108);
            ok.Name = "ok";
            ok.Size = new System.Drawing.Size(75, 23);
            ok.TabIndex = 6;
            ok.Text = "OK";
            ok.UseVisualStyleBackColor = true;
            ok.Click += ok_Click;
            // 
            // cancel
            // 
            cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            cancel.Location = new System.Drawing.Point(285, 108);
            cancel.Name = "cancel";
            cancel.Size = new System.Drawing.Size(75, 23);
            cancel.TabIndex = 7;
            cancel.Text = "Cancel";
            cancel.UseVisualStyleBackColor = true;
            // 
            // LicenseKey
            // 
            AcceptButton = ok;
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            CancelButton = cancel;
            ClientSize = new System.Drawing.Size(374, 143);
            Controls.Add(machineIdLabel);
            Controls.Add(machineId);
            Controls.Add(emailLabel);
            Controls.Add(email);
            Controls.Add(keyLabel);
            Controls.Add(licenceKey);
            Controls.Add(ok);
            Controls.Add(cancel);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "LicenseKey";
            StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            Text = "muso - Enter Licence Key";
            TopMost = true;
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
