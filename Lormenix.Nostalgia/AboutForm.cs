/*
 * Modal about box showing a logo, a description, two clickable web links and a version line, all
 * laid out by InitializeComponent. Callers set Version before showing it. Either link opens its
 * own text through the shell, and the Close button serves as both the accept and the cancel
 * button.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

namespace Lormenix.Nostalgia
{
	internal class AboutForm : Form
	{
		private System.Windows.Forms.LinkLabel linkLabelHomepage;
		private System.Windows.Forms.Label labelDescription;
		private System.Windows.Forms.PictureBox pictureBoxLogo;
		private System.Windows.Forms.LinkLabel linkLabelOrder;
		private System.Windows.Forms.Label labelOrder;
		private System.Windows.Forms.Button buttonClose;
		private System.Windows.Forms.Label labelVersion;
		private System.ComponentModel.IContainer components = null;
		private void linkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			// The target is the link label's own text, so changing a label's Text also changes
			// where it leads.
			Process.Start((sender as LinkLabel).Text);
		}
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		internal string Version {
			set { labelVersion.Text = value; }
		}
		internal AboutForm()
		{
			InitializeComponent();
			Font = SystemFonts.MessageBoxFont;
		}
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AboutForm));
			this.linkLabelHomepage = new System.Windows.Forms.LinkLabel();
			this.labelDescription = new System.Windows.Forms.Label();
			this.pictureBoxLogo = new System.Windows.Forms.PictureBox();
			this.linkLabelOrder = new System.Windows.Forms.LinkLabel();
			this.labelOrder = new System.Windows.Forms.Label();
			this.buttonClose = new System.Windows.Forms.Button();
			this.labelVersion = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxLogo)).BeginInit();
			this.SuspendLayout();
			// 
			// linkLabelHomepage
			// 
			this.linkLabelHomepage.AutoSize = true;
			this.linkLabelHomepage.Location = new System.Drawing.Point(157, 52);
			this.linkLabelHomepage.Name = "linkLabelHomepage";
			this.linkLabelHomepage.Size = new System.Drawing.Size(206, 13);
			this.linkLabelHomepage.TabIndex = 3;
			this.linkLabelHomepage.TabStop = true;
			this.linkLabelHomepage.Text = "http://www.lormenix.example/dotnet/nostalgia/";
			this.linkLabelHomepage.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel_LinkClicked);
			// 
			// labelDescription
			// 
			this.labelDescription.AutoSize = true;
			this.labelDescription.Location = new System.Drawing.Point(157, 19);
			this.labelDescription.Name = "labelDescription";
			this.labelDescription.Size = new System.Drawing.Size(198, 26);
			this.labelDescription.TabIndex = 2;
			this.labelDescription.Text = "Win32 classes and components for .Net\r\nCopyright © 2011-2014 Lormenix Software";
			// 
			// pictureBoxLogo
			// 
			this.pictureBoxLogo.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxLogo.Image")));
			this.pictureBoxLogo.Location = new System.Drawing.Point(19, 19);
			this.pictureBoxLogo.Name = "pictureBoxLogo";
			this.pictureBoxLogo.Size = new System.Drawing.Size(109, 135);
			this.pictureBoxLogo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			this.pictureBoxLogo.TabIndex = 8;
			this.pictureBoxLogo.TabStop = false;
			// 
			// linkLabelOrder
			// 
			this.linkLabelOrder.AutoSize = true;
			this.linkLabelOrder.Location = new System.Drawing.Point(157, 100);
			this.linkLabelOrder.Name = "linkLabelOrder";
			this.linkLabelOrder.Size = new System.Drawing.Size(252, 13);
			this.linkLabelOrder.TabIndex = 7;
			this.linkLabelOrder.TabStop = true;
			this.linkLabelOrder.Text = "http://www.lormenix.example/dotnet/nostalgia/order.html";
			this.linkLabelOrder.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel_LinkClicked);
			// 
			// labelOrder
			// 
			this.labelOrder.AutoSize = true;
			this.labelOrder.Location = new System.Drawing.Point(157, 85);
			this.labelOrder.Name = "labelOrder";
			this.labelOrder.Size = new System.Drawing.Size(198, 13);
			this.labelOrder.TabIndex = 6;
			this.labelOrder.Text = "Pricing, ordering and license agreements";
			// 
			// buttonClose
			// 
			this.buttonClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonClose.Location = new System.Drawing.Point(160, 195);
			this.buttonClose.Name = "buttonClose";
			this.buttonClose.Size = new System.Drawing.Size(75, 23);
			this.buttonClose.TabIndex = 0;
			this.buttonClose.Text = "Close";
			this.buttonClose.UseVisualStyleBackColor = true;
			// 
			// labelVersion
			// 
			this.labelVersion.AutoSize = true;
			this.labelVersion.Location = new System.Drawing.Point(157, 138);
			this.labelVersion.Name = "labelVersion";
			this.labelVersion.Size = new System.Drawing.Size(64, 13);
			this.labelVersion.TabIndex = 8;
			this.labelVersion.Text = "labelVersion";
			// 
			// AboutForm
			// 
			this.AcceptButton = this.buttonClose;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.SystemColors.ButtonFace;
			this.CancelButton = this.buttonClose;
			this.ClientSize = new System.Drawing.Size(472, 237);
			this.Controls.Add(this.labelVersion);
			this.Controls.Add(this.buttonClose);
			this.Controls.Add(this.linkLabelOrder);
			this.Controls.Add(this.labelOrder);
			this.Controls.Add(this.linkLabelHomepage);
			this.Controls.Add(this.labelDescription);
			this.Controls.Add(this.pictureBoxLogo);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "AboutForm";
			this.Padding = new System.Windows.Forms.Padding(16);
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "About Lormenix Nostalgia for .Net";
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxLogo)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
