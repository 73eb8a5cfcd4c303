namespace Lormenix.PrintSuite
{
    partial class LicenseDialog
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.buttonLicenseAgreements = new System.Windows.Forms.Button();
            this.buttonOrder = new System.Windows.Forms.Button();
            this.checkBoxDoNotShow = new System.Windows.Forms.CheckBox();
            this.buttonClose = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(12, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(397, 41);
            this.label1.TabIndex = 0;
            this.label1.Text = "Lormenix Print Suite .Net is free for non-commercial use or for 30-days trial only" +
                ".\r\nYou have to license this software for all other purposes.";
            // 
            // buttonLicenseAgreements
            // 
            this.buttonLicenseAgreements.Location = new System.Drawing.Point(15, 53);
            this.buttonLicenseAgreements.Name = "buttonLicenseAgreements";
            this.buttonLicenseAgreements.Size = new System.Drawing.Size(198, 23);
            this.buttonLicenseAgreements.TabIndex = 1;
            this.buttonLicenseAgreements.Text = "Read License Agreements";
            this.buttonLicenseAgreements.UseVisualStyleBackColor = true;
            this.buttonLicenseAgreements.Click += new System.EventHandler(this.buttonLicenseAgreements_Click);
            // 
            // buttonOrder
            // 
            this.buttonOrder.Location = new System.Drawing.Point(219, 53);
            this.buttonOrder.Name = "buttonOrder";
            this.buttonOrder.Size = new System.Drawing.Size(190, 23);
            this.buttonOrder.TabIndex = 2;
            this.buttonOrder.Text = "Order License";
            this.buttonOrder.UseVisualStyleBackColor = true;
            this.buttonOrder.Click += new System.EventHandler(this.buttonOrder_Click);
            // 
            // checkBoxDoNotShow
            // 
            this.checkBoxDoNotShow.AutoSize = true;
            this.checkBoxDoNotShow.Location = new System.Drawing.Point(15, 94);
            this.checkBoxDoNotShow.Name = "checkBoxDoNotShow";
            this.checkBoxDoNotShow.Size = new System.Drawing.Size(173, 17);
            this.checkBoxDoNotShow.TabIndex = 3;
            this.checkBoxDoNotShow.Text = "Do not show this window again";
            this.checkBoxDoNotShow.UseVisualStyleBackColor = true;
            // 
            // buttonClose
            // 
            this.buttonClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonClose.Location = new System.Drawing.Point(334, 88);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new System.Drawing.Size(75, 23);
            this.buttonClose.TabIndex = 4;
            this.buttonClose.Text = "Close";
            this.buttonClose.UseVisualStyleBackColor = true;
            // 
            // LicenseDialog
            // 
            this.AcceptButton = this.buttonClose;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonClose;
            this.ClientSize = new System.Drawing.Size(422, 122);
            this.Controls.Add(this.buttonClose);
            this.Controls.Add(this.checkBoxDoNotShow);
            this.Controls.Add(this.buttonOrder);
            this.Controls.Add(this.buttonLicenseAgreements);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "LicenseDialog";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Lormenix Print Suite .Net License Agreements";
            this.Load += new System.EventHandler(this.License_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button buttonLicenseAgreements;
        private System.Windows.Forms.Button buttonOrder;
        private System.Windows.Forms.CheckBox checkBoxDoNotShow;
        private System.Windows.Forms.Button buttonClose;
    }
}
