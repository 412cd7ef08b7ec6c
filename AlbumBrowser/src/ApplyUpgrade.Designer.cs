namespace AlbumBrowser
{
    partial class ApplyUpgrade
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label status;
        private System.Windows.Forms.ProgressBar progress;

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
            status = new System.Windows.Forms.Label();
            progress = new System.Windows.Forms.ProgressBar();
            SuspendLayout();
            // 
            // status
            // 
            status.ForeColor = System.Drawing.Color.White;
            status.Location = new System.Drawing.Point(12, 12);
            status.Name = "status";
            status.Size = new System.Drawing.Size(400, 30);
            status.TabIndex = 0;
            status.Text = "Upgrading muso";
            // 
            // progress
            // 
            progress.Location = new System.Drawing.Point(12, 50);
            progress.Name = "progress";
            progress.Size = new System.Drawing.Size(400, 18);
            progress.TabIndex = 1;
            // 
            // ApplyUpgrade
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            BackColor = System.Drawing.Color.FromArgb(68, 68, 68);
            ClientSize = new System.Drawing.Size(424, 82);
            ControlBox = false;
            Controls.Add(status);
            Controls.Add(progress);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            Name = "ApplyUpgrade";
            ShowInTaskbar = false;
            StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            Text = "muso - Upgrade";
            ResumeLayout(false);
        }
    }
}
