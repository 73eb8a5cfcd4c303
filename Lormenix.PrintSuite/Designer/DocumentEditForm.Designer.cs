namespace Lormenix.PrintSuite.Designer
{
    internal partial class DocumentEditForm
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
            this.components = new System.ComponentModel.Container();
            this.treeViewSections = new System.Windows.Forms.TreeView();
            this.imageListTree = new System.Windows.Forms.ImageList(this.components);
            this.labelStructure = new System.Windows.Forms.Label();
            this.groupBoxSection = new System.Windows.Forms.GroupBox();
            this.buttonSectionDown = new System.Windows.Forms.Button();
            this.buttonSectionUp = new System.Windows.Forms.Button();
            this.buttonSectionDel = new System.Windows.Forms.Button();
            this.buttonSectionNew = new System.Windows.Forms.Button();
            this.groupBoxProvider = new System.Windows.Forms.GroupBox();
            this.buttonProviderDown = new System.Windows.Forms.Button();
            this.buttonProviderUp = new System.Windows.Forms.Button();
            this.buttonProviderDel = new System.Windows.Forms.Button();
            this.buttonProviderAdd = new System.Windows.Forms.Button();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.groupBoxSection.SuspendLayout();
            this.groupBoxProvider.SuspendLayout();
            this.SuspendLayout();
            // 
            // treeViewSections
            // 
            this.treeViewSections.AllowDrop = true;
            this.treeViewSections.HideSelection = false;
            this.treeViewSections.ImageIndex = 0;
            this.treeViewSections.ImageList = this.imageListTree;
            this.treeViewSections.LabelEdit = true;
            this.treeViewSections.Location = new System.Drawing.Point(12, 31);
            this.treeViewSections.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.treeViewSections.Name = "treeViewSections";
            this.treeViewSections.SelectedImageIndex = 0;
            this.treeViewSections.Size = new System.Drawing.Size(330, 356);
            this.treeViewSections.TabIndex = 0;
            this.treeViewSections.AfterLabelEdit += new System.Windows.Forms.NodeLabelEditEventHandler(this.treeViewSections_AfterLabelEdit);
            this.treeViewSections.DragDrop += new System.Windows.Forms.DragEventHandler(this.treeViewSections_DragDrop);
            this.treeViewSections.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeViewSections_AfterSelect);
            this.treeViewSections.DragEnter += new System.Windows.Forms.DragEventHandler(this.treeViewSections_DragEnter);
            this.treeViewSections.KeyUp += new System.Windows.Forms.KeyEventHandler(this.treeViewSections_KeyUp);
            this.treeViewSections.BeforeLabelEdit += new System.Windows.Forms.NodeLabelEditEventHandler(this.treeViewSections_BeforeLabelEdit);
            this.treeViewSections.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.treeViewSections_ItemDrag);
            this.treeViewSections.DragOver += new System.Windows.Forms.DragEventHandler(this.treeViewSections_DragOver);
            // 
            // imageListTree
            // 
            this.imageListTree.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
            this.imageListTree.ImageSize = new System.Drawing.Size(16, 16);
            this.imageListTree.TransparentColor = System.Drawing.Color.Fuchsia;
            // 
            // labelStructure
            // 
            this.labelStructure.AutoSize = true;
            this.labelStructure.Location = new System.Drawing.Point(9, 11);
            this.labelStructure.Name = "labelStructure";
            this.labelStructure.Size = new System.Drawing.Size(110, 16);
            this.labelStructure.TabIndex = 1;
            this.labelStructure.Text = "Document Structure";
            // 
            // groupBoxSection
            // 
            this.groupBoxSection.Controls.Add(this.buttonSectionDown);
            this.groupBoxSection.Controls.Add(this.buttonSectionUp);
            this.groupBoxSection.Controls.Add(this.buttonSectionDel);
            this.groupBoxSection.Controls.Add(this.buttonSectionNew);
            this.groupBoxSection.Location = new System.Drawing.Point(12, 406);
            this.groupBoxSection.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.groupBoxSection.Name = "groupBoxSection";
            this.groupBoxSection.Padding = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.groupBoxSection.Size = new System.Drawing.Size(330, 59);
            this.groupBoxSection.TabIndex = 5;
            this.groupBoxSection.TabStop = false;
            this.groupBoxSection.Text = "Section";
            // 
            // buttonSectionDown
            // 
            this.buttonSectionDown.Enabled = false;
            this.buttonSectionDown.Location = new System.Drawing.Point(249, 23);
            this.buttonSectionDown.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.buttonSectionDown.Name = "buttonSectionDown";
            this.buttonSectionDown.Size = new System.Drawing.Size(75, 28);
            this.buttonSectionDown.TabIndex = 8;
            this.buttonSectionDown.Text = "Down";
            this.buttonSectionDown.UseVisualStyleBackColor = true;
            this.buttonSectionDown.Click += new System.EventHandler(this.buttonSectionDown_Click);
            // 
            // buttonSectionUp
            // 
            this.buttonSectionUp.Enabled = false;
            this.buttonSectionUp.Location = new System.Drawing.Point(168, 23);
            this.buttonSectionUp.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.buttonSectionUp.Name = "buttonSectionUp";
            this.buttonSectionUp.Size = new System.Drawing.Size(75, 28);
            this.buttonSectionUp.TabIndex = 7;
            this.buttonSectionUp.Text = "Up";
            this.buttonSectionUp.UseVisualStyleBackColor = true;
            this.buttonSectionUp.Click += new System.EventHandler(this.buttonSectionUp_Click);
            // 
            // buttonSectionDel
            // 
            this.buttonSectionDel.Enabled = false;
            this.buttonSectionDel.Location = new System.Drawing.Point(87, 23);
            this.buttonSectionDel.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.buttonSectionDel.Name = "buttonSectionDel";
            this.buttonSectionDel.Size = new System.Drawing.Size(75, 28);
            this.buttonSectionDel.TabIndex = 6;
            this.buttonSectionDel.Text = "Delete";
            this.buttonSectionDel.UseVisualStyleBackColor = true;
            this.buttonSectionDel.Click += new System.EventHandler(this.buttonSectionDel_Click);
            // 
            // buttonSectionNew
            // 
            this.buttonSectionNew.Location = new System.Drawing.Point(6, 23);
            this.buttonSectionNew.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.buttonSectionNew.Name = "buttonSectionNew";
            this.buttonSectionNew.Size = new System.Drawing.Size(75, 28);
            this.buttonSectionNew.TabIndex = 5;
            this.buttonSectionNew.Text = "New";
            this.buttonSectionNew.UseVisualStyleBackColor = true;
            this.buttonSectionNew.Click += new System.EventHandler(this.buttonSectionNew_Click);
            // 
            // groupBoxProvider
            // 
            this.groupBoxProvider.Controls.Add(this.buttonProviderDown);
            this.groupBoxProvider.Controls.Add(this.buttonProviderUp);
            this.groupBoxProvider.Controls.Add(this.buttonProviderDel);
            this.groupBoxProvider.Controls.Add(this.buttonProviderAdd);
            this.groupBoxProvider.Location = new System.Drawing.Point(12, 473);
            this.groupBoxProvider.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.groupBoxProvider.Name = "groupBoxProvider";
            this.groupBoxProvider.Padding = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.groupBoxProvider.Size = new System.Drawing.Size(330, 59);
            this.groupBoxProvider.TabIndex = 6;
            this.groupBoxProvider.TabStop = false;
            this.groupBoxProvider.Text = "Provider";
            // 
            // buttonProviderDown
            // 
            this.buttonProviderDown.Enabled = false;
            this.buttonProviderDown.Location = new System.Drawing.Point(249, 23);
            this.buttonProviderDown.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.buttonProviderDown.Name = "buttonProviderDown";
            this.buttonProviderDown.Size = new System.Drawing.Size(75, 28);
            this.buttonProviderDown.TabIndex = 8;
            this.buttonProviderDown.Text = "Down";
            this.buttonProviderDown.UseVisualStyleBackColor = true;
            this.buttonProviderDown.Click += new System.EventHandler(this.buttonProviderDown_Click);
            // 
            // buttonProviderUp
            // 
            this.buttonProviderUp.Enabled = false;
            this.buttonProviderUp.Location = new System.Drawing.Point(168, 23);
            this.buttonProviderUp.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.buttonProviderUp.Name = "buttonProviderUp";
            this.buttonProviderUp.Size = new System.Drawing.Size(75, 28);
            this.buttonProviderUp.TabIndex = 7;
            this.buttonProviderUp.Text = "Up";
            this.buttonProviderUp.UseVisualStyleBackColor = true;
            this.buttonProviderUp.Click += new System.EventHandler(this.buttonProviderUp_Click);
            // 
            // buttonProviderDel
            // 
            this.buttonProviderDel.Enabled = false;
            this.buttonProviderDel.Location = new System.Drawing.Point(87, 23);
            this.buttonProviderDel.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.buttonProviderDel.Name = "buttonProviderDel";
            this.buttonProviderDel.Size = new System.Drawing.Size(75, 28);
            this.buttonProviderDel.TabIndex = 6;
            this.buttonProviderDel.Text = "Delete";
            this.buttonProviderDel.UseVisualStyleBackColor = true;
            this.buttonProviderDel.Click += new System.EventHandler(this.buttonProviderDel_Click);
            // 
            // buttonProviderAdd
            // 
            this.buttonProviderAdd.Enabled = false;
            this.buttonProviderAdd.Location = new System.Drawing.Point(6, 23);
            this.buttonProviderAdd.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.buttonProviderAdd.Name = "buttonProviderAdd";
            this.buttonProviderAdd.Size = new System.Drawing.Size(75, 28);
            this.buttonProviderAdd.TabIndex = 5;
            this.buttonProviderAdd.Text = "Add...";
            this.buttonProviderAdd.UseVisualStyleBackColor = true;
            this.buttonProviderAdd.Click += new System.EventHandler(this.buttonProviderAdd_Click);
            // 
            // buttonOK
            // 
            this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOK.Location = new System.Drawing.Point(180, 561);
            this.buttonOK.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(75, 28);
            this.buttonOK.TabIndex = 7;
            this.buttonOK.Text = "OK";
            this.buttonOK.UseVisualStyleBackColor = true;
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(261, 561);
            this.buttonCancel.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 28);
            this.buttonCancel.TabIndex = 8;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // DocumentEditForm
            // 
            this.AcceptButton = this.buttonOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(355, 599);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.groupBoxProvider);
            this.Controls.Add(this.groupBoxSection);
            this.Controls.Add(this.labelStructure);
            this.Controls.Add(this.treeViewSections);
            this.Font = new System.Drawing.Font("Trebuchet MS", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DocumentEditForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Document";
            this.groupBoxSection.ResumeLayout(false);
            this.groupBoxProvider.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.TreeView treeViewSections;
        private System.Windows.Forms.Label labelStructure;
        private System.Windows.Forms.GroupBox groupBoxSection;
        private System.Windows.Forms.Button buttonSectionDown;
        private System.Windows.Forms.Button buttonSectionUp;
        private System.Windows.Forms.Button buttonSectionDel;
        private System.Windows.Forms.Button buttonSectionNew;
        private System.Windows.Forms.GroupBox groupBoxProvider;
        private System.Windows.Forms.Button buttonProviderDown;
        private System.Windows.Forms.Button buttonProviderUp;
        private System.Windows.Forms.Button buttonProviderDel;
        private System.Windows.Forms.Button buttonProviderAdd;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.ImageList imageListTree;
    }
}
