namespace AlbumBrowser
{
	partial class SplashScreen
	{
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TextBox status;
        private System.Windows.Forms.Button cancel;
        private System.Windows.Forms.ToolTip toolTip1;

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
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SplashScreen));
            status = new System.Windows.Forms.TextBox();
            cancel = new System.Windows.Forms.Button();
            toolTip1 = new System.Windows.Forms.ToolTip(components);
            SuspendLayout();
            // 
            // status
            // 
            status.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            status.BackColor = System.Drawing.Color.FromArgb(68, 68, 68);
            status.BorderStyle = System.Windows.Forms.BorderStyle.None;
            status.Cursor = System.Windows.Forms.Cursors.AppStarting;
            status.Font = new System.Drawing.Font("Georgia", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            status.ForeColor = System.Drawing.Color.White;
            status.Location = new System.Drawing.Point(12, 79);
            status.Multiline = true;
            status.Name = "status";
            status.Size = new System.Drawing.Size(430, 160);
            status.TabIndex = 11;
            status.Text = "Starting (please wait) ...";
            status.MouseEnter += SplashScreen_MouseEnter;
            // 
            // cancel
            // 
            cancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            cancel.Cursor = System.Windows.Forms.Cursors.Hand;
            cancel.FlatAppearance.BorderColor = System.Drawing.Color.SteelBlue;
            cancel.FlatAppearance.MouseDownBackColor = System.Drawing.Color.White;
            cancel.FlatAppearance.MouseOverBackColor = System.Drawing.Color.AliceBlue;
            cancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            cancel.ForeColor = System.Drawing.Color.SteelBlue;
            cancel.Location = new System.Drawing.Point(367, 216);
            cancel.Name = "cancel";
            cancel.Size = new System.Drawing.Size(75, 23);
            cancel.TabIndex = 0;
            cancel.Text = "Cancel";
            toolTip1.SetToolTip(cancel, "Cancel Application Startup");
            cancel.UseVisualStyleBackColor = true;
            cancel.Click += cancel_Click;
            // 
            // SplashScreen
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            BackColor = System.Drawing.Color.FromArgb(68, 68, 68);
            ClientSize = new System.Drawing.Size(454, 251);
            ControlBox = false;
            Controls.Add(cancel);
            Controls.Add(status);
            Cursor = System.Windows.Forms.Cursors.AppStarting;
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
            Name = "SplashScreen";
            Opacity = 0.93;
            ShowInTaskbar = false;
            StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            Text = "Muso (starting)";
            toolTip1.SetToolTip(this, "Muso Starting ...");
            TopMost = true;
            MouseEnter += SplashScreen_MouseEnter;
            MouseLeave += SplashScreen_MouseLeave;
            FormClosing += SplashScreen_FormClosing;
            ResumeLayout(false);
            PerformLayout();
        }
	}
}
