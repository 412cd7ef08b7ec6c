namespace AlbumBrowser
{
    partial class NagScreen
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label message;
        private System.Windows.Forms.Button buy;
        private System.Windows.Forms.Button enterKey;
        private System.Windows.Forms.Button ok;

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
            message = new System.Windows.Forms.Label();
            buy = new System.Windows.Forms.Button();
            enterKey = new System.Windows.Forms.Button();
            ok = new System.Windows.Forms.Button();
            SuspendLayout();
            // 
            // message
            // 
            message.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            message.Font = new System.Drawing.Font("Georgia", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            message.ForeColor = System.Drawing.Color.White;
            message.Location = new System.Drawing.Point(12, 12);
            message.Name = "message";
            message.Size = new System.Drawing.Size(430, 150);
            message.TabIndex = 0;
            // 
            // buy
            // 
            buy.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            buy.DialogResult = System.Windows.Forms.DialogResult.Retry;
            buy.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            buy.ForeColor = System.Drawing.Color.SteelBlue;
            buy.BackColor = System.Drawing.Color.White;
            buy.Location = new System.Drawing.Point(154, 175);
            buy.Name = "buy";
            buy.Size = new System.Drawing.Size(100, 23);
            buy.TabIndex = 1;
            buy.Text = "Buy a Licence";
            // 
            // enterKey
            // 
            enterKey.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            enterKey.DialogResult = System.Windows.Forms.DialogResult.Yes;
            enterKey.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            enterKey.ForeColor = System.Drawing.Color.SteelBlue;
            enterKey.BackColor = System.Drawing.Color.White;
            enterKey.Location = new System.Drawing.Point(260, 175);
            enterKey.Name = "enterKey";
            enterKey.Size = new System.Drawing.Size(100, 23);
            enterKey.TabIndex = 2;
            enterKey.Text = "Enter Key";
            // 
            // ok
            // 
            ok.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            ok.DialogResult = System.Windows.Forms.DialogResult.OK;
            ok.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            ok.ForeColor = System.Drawing.Color.SteelBlue;
            ok.BackColor = System.Drawing.Color.White;
            ok.Location = new System.Drawing.Point(366, 175);
            ok.Name = "ok";
            ok.Size = new System.Drawing.Size(75, 23);
            ok.TabIndex = 3;
            ok.Text = "OK";
            // 
            // NagScreen
            // 
            AcceptButton = ok;
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            BackColor = System.Drawing.Color.FromArgb(68, 68, 68);
            ClientSize = new System.Drawing.Size(454, 210);
            Controls.Add(message);
            Controls.Add(buy);
            Controls.Add(enterKey);
            Controls.Add(ok);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "NagScreen";
            StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            Text = "muso - licence";
            TopMost = true;
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
