/*
 * Shows a borderless dialog that asks for a bookmark label, prefilled from the constructor
 * argument and read back through Label. The OK link sets DialogResult.OK only when the text is
 * non-empty, and Cancel always sets Cancel; either result closes a dialog opened with ShowDialog.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace AlbumBrowser {
	public class AddBookmark : Form {

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.TextBox bookmarkLabel;
		private System.Windows.Forms.Label label1;
		private CustomControlLibrary.RoundedPanel2 roundedPanel21;
		private System.Windows.Forms.LinkLabel lnkSave;
		private System.Windows.Forms.LinkLabel lnkCancel;

		public AddBookmark(string defaultText) {
			InitializeComponent();
			bookmarkLabel.Text = defaultText;
		}

		public string Label {
			get { return bookmarkLabel.Text; }
		}

		private void lnkCancel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e) {
			DialogResult = System.Windows.Forms.DialogResult.Cancel;
		}

		private void lnkSave_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e) {

			// An empty label leaves the dialog open, so the OK link never returns an empty Label.
			if (!String.IsNullOrEmpty(bookmarkLabel.Text)) {
				DialogResult = System.Windows.Forms.DialogResult.OK;
			}

		}

		protected override void Dispose(bool disposing) {
			if (disposing && components != null) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent() {
			this.label1 = new System.Windows.Forms.Label();
			this.bookmarkLabel = new System.Windows.Forms.TextBox();
			this.roundedPanel21 = new CustomControlLibrary.RoundedPanel2();
			this.lnkSave = new System.Windows.Forms.LinkLabel();
			this.lnkCancel = new System.Windows.Forms.LinkLabel();
			this.roundedPanel21.SuspendLayout();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.BackColor = System.Drawing.Color.Transparent;
			this.label1.ForeColor = System.Drawing.Color.Black;
			this.label1.Location = new System.Drawing.Point(10, 38);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(35, 14);
			this.label1.TabIndex = 3;
			this.label1.Text = "Label";
			// 
			// bookmarkLabel
			// 
			this.bookmarkLabel.Location = new System.Drawing.Point(12, 55);
			this.bookmarkLabel.Name = "bookmarkLabel";
			this.bookmarkLabel.Size = new System.Drawing.Size(381, 22);
			this.bookmarkLabel.TabIndex = 0;
			// 
			// roundedPanel21
			// 
			this.roundedPanel21.Controls.Add(this.lnkSave);
			this.roundedPanel21.Controls.Add(this.lnkCancel);
			this.roundedPanel21.Controls.Add(this.label1);
			this.roundedPanel21.Controls.Add(this.bookmarkLabel);
			this.roundedPanel21.Dock = System.Windows.Forms.DockStyle.Fill;
			this.roundedPanel21.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.roundedPanel21.ForeColor = System.Drawing.Color.IndianRed;
			this.roundedPanel21.GradientEndColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(220)))), ((int)(((byte)(193)))));
			this.roundedPanel21.GradientStartColor = System.Drawing.Color.WhiteSmoke;
			this.roundedPanel21.HeaderAlignment = System.Drawing.StringAlignment.Near;
			this.roundedPanel21.HeaderFont = new System.Drawing.Font("Tahoma", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.roundedPanel21.HeaderText = "Add Bookmark";
			this.roundedPanel21.Image = null;
			this.roundedPanel21.ImageLocation = new System.Drawing.Point(6, 38);
			this.roundedPanel21.Location = new System.Drawing.Point(0, 0);
			this.roundedPanel21.Name = "roundedPanel21";
			this.roundedPanel21.ShadowOffSet = 0;
			this.roundedPanel21.Size = new System.Drawing.Size(410, 120);
			this.roundedPanel21.TabIndex = 1;
			// 
			// lnkSave
			// 
			this.lnkSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.lnkSave.AutoSize = true;
			this.lnkSave.BackColor = System.Drawing.Color.Transparent;
			this.lnkSave.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lnkSave.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
			this.lnkSave.LinkColor = System.Drawing.Color.SteelBlue;
			this.lnkSave.Location = new System.Drawing.Point(366, 88);
			this.lnkSave.Name = "lnkSave";
			this.lnkSave.Size = new System.Drawing.Size(23, 14);
			this.lnkSave.TabIndex = 22;
			this.lnkSave.TabStop = true;
			this.lnkSave.Text = "OK";
			this.lnkSave.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkSave_LinkClicked);
			// 
			// lnkCancel
			// 
			this.lnkCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.lnkCancel.AutoSize = true;
			this.lnkCancel.BackColor = System.Drawing.Color.Transparent;
			this.lnkCancel.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lnkCancel.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
			this.lnkCancel.LinkColor = System.Drawing.Color.SteelBlue;
			this.lnkCancel.Location = new System.Drawing.Point(314, 88);
			this.lnkCancel.Name = "lnkCancel";
			this.lnkCancel.Size = new System.Drawing.Size(42, 14);
			this.lnkCancel.TabIndex = 21;
			this.lnkCancel.TabStop = true;
			this.lnkCancel.Text = "Cancel";
			this.lnkCancel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkCancel_LinkClicked);
			// 
			// AddBookmark
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.ClientSize = new System.Drawing.Size(410, 120);
			this.Controls.Add(this.roundedPanel21);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Name = "AddBookmark";
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Text = "AddBookmark";
			this.roundedPanel21.ResumeLayout(false);
			this.roundedPanel21.PerformLayout();
			this.ResumeLayout(false);
		}
	}
}
