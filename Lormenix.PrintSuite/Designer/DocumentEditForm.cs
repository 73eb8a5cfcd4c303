/*
 * Modal dialog that edits a document as a three-level TreeView: level 0 is a section, level 1 is
 * its Page or Content folder, and level 2 is a provider. The constructor loads four embedded
 * bitmaps and then the tree built from the editor's document. Buttons, keys and drag-and-drop only
 * rearrange tree nodes, and ValidateControls re-enables the buttons after each selection or
 * structural change. The document itself is left untouched; DocumentEditor reads DocumentTree
 * after OK and rebuilds the document from it.
 */
using System;
using System.Windows.Forms;
using Lormenix.PrintSuite.Providers;
using System.IO;
using System.Reflection;

namespace Lormenix.PrintSuite.Designer
{
    internal partial class DocumentEditForm : Form
    {
        /// <summary>
        /// Set when a drag starts in this tree and cleared after the drop. While it is null,
        /// DragEnter, DragOver and DragDrop do nothing, so outside drags and folder drags are
        /// ignored.
        /// </summary>
        TreeNode DragNode;
        /// <summary>
        /// Handed on to ProvidersForm when providers are added.
        /// </summary>
        DocumentEditor Editor;
        public DocumentEditForm(DocumentEditor editor)
        {
            InitializeComponent();
            Editor = editor;
            Stream stream;
            // Load order fixes the image indexes: 0 section, 1 page, 2 content, 3 fallback
            // provider. Document.GetTreeNodes and the tree's default ImageIndex of 0 depend on
            // this. If a resource is missing, the images that follow it move down one place.
            Assembly assembly = Assembly.GetExecutingAssembly();
            stream = assembly.GetManifestResourceStream("Lormenix.PrintSuite.Designer.DocumentSection.bmp");
            if (stream != null)
                imageListTree.Images.Add(System.Drawing.Image.FromStream(stream));
            stream = assembly.GetManifestResourceStream("Lormenix.PrintSuite.Designer.DocumentSectionPage.bmp");
            if (stream != null)
                imageListTree.Images.Add(System.Drawing.Image.FromStream(stream));
            stream = assembly.GetManifestResourceStream("Lormenix.PrintSuite.Designer.DocumentSectionContent.bmp");
            if (stream != null)
                imageListTree.Images.Add(System.Drawing.Image.FromStream(stream));
            stream = assembly.GetManifestResourceStream("Lormenix.PrintSuite.Designer.PrintProvider.bmp");
            if (stream != null)
                imageListTree.Images.Add(System.Drawing.Image.FromStream(stream));

            // No tree is shown when there is no editor or no document.
            if (editor != null)
            if (editor.Document != null)
                treeViewSections.Nodes.AddRange(editor.Document.GetTreeNodes(imageListTree));
        }



        public TreeNodeCollection DocumentTree
        {
            get { return treeViewSections.Nodes; }
        }

        /// <summary>
        /// Section buttons apply only to a selected level 0 node, Add only to a folder (level 1),
        /// and the other provider buttons only to a level 2 node. Up and Down check the node's
        /// position among its siblings. For example, with the last of three sections selected,
        /// Index 2 equals Count-1, so Down is disabled and Up is enabled.
        /// </summary>
        void ValidateControls()
        {
            bool docsects = treeViewSections.Nodes.Count > 0;
            bool sel = treeViewSections.SelectedNode != null;
            bool mainsel = sel && (treeViewSections.SelectedNode.Level == 0);
            bool layersel = sel && (treeViewSections.SelectedNode.Level == 2);
            buttonSectionDel.Enabled = (docsects && sel) && mainsel;
            buttonSectionUp.Enabled = docsects && sel && mainsel && (treeViewSections.SelectedNode.Index > 0);
            buttonSectionDown.Enabled = docsects && sel && mainsel && (treeViewSections.SelectedNode.Index < treeViewSections.Nodes.Count - 1);
            buttonProviderAdd.Enabled = docsects && sel && (treeViewSections.SelectedNode.Level == 1);
            buttonProviderDel.Enabled = (docsects && sel) && layersel;
            buttonProviderUp.Enabled = docsects && sel && layersel && (treeViewSections.SelectedNode.Index > 0);
            buttonProviderDown.Enabled = docsects && sel && layersel && (treeViewSections.SelectedNode.Index < treeViewSections.SelectedNode.Parent.Nodes.Count - 1);
        }

        /// <summary>
        /// Only section names can be edited; folder and provider labels stay fixed. The section
        /// text becomes Name when FromTree runs.
        /// </summary>
        private void treeViewSections_BeforeLabelEdit(object sender, NodeLabelEditEventArgs e)
        {
            e.CancelEdit = e.Node.Level > 0;
        }

        /// <summary>
        /// Folder nodes cannot be dragged, which keeps every section's Page/Content pair intact.
        /// </summary>
        private void treeViewSections_ItemDrag(object sender, ItemDragEventArgs e)
        {
            DragNode = e.Item as TreeNode;
            if (DragNode.Level != 1)
                this.DoDragDrop(e.Item, DragDropEffects.Move);
            else
                DragNode = null;
        }

        /// <summary>
        /// The pointer arrives in screen coordinates and is converted to tree client coordinates
        /// before the hit test.
        /// </summary>
        private void treeViewSections_DragDrop(object sender, DragEventArgs e)
        {
            if (DragNode != null)
            {
                System.Drawing.Point pt = (sender as TreeView).PointToClient(new System.Drawing.Point(e.X, e.Y));
                TreeNode node = treeViewSections.GetNodeAt(pt);

                if (node != null)
                    if (node != DragNode)
                    {
                        switch (DragNode.Level)
                        {
                            // A section moves only onto another section. The target index is read
                            // after the dragged node is removed, so it reflects the shortened
                            // list.
                            case 0:
                                if (node.Level == 0)
                                {
                                    DragNode.Remove();
                                    if (node.Index < DragNode.Index)
                                        treeViewSections.Nodes.Insert(node.Index, DragNode);
                                    else
                                        treeViewSections.Nodes.Insert(node.Index + 1, DragNode);
                                }
                                break;
                            // Never reached, because ItemDrag clears DragNode for folders.
                            case 1:
                                break;
                            // DragOver allows a provider drop only on a level 1 or level 2 node.
                            // On a provider, the dragged node is inserted beside it in that
                            // folder, which may belong to another section; on a folder, it is
                            // appended.
                            case 2:
                                DragNode.Remove();
                                if (node.Level == 2)
                                {
                                    if (node.Index < DragNode.Index)
                                        node.Parent.Nodes.Insert(node.Index, DragNode);
                                    else
                                        node.Parent.Nodes.Insert(node.Index + 1, DragNode);
                                }
                                else
                                {
                                    node.Nodes.Add(DragNode);
                                }
                                break;
                        }
                        // Keeps the moved node selected so the buttons reflect its new position.
                        treeViewSections.SelectedNode = DragNode;
                    }
                ValidateControls();
                DragNode = null;
            }
        }

        private void treeViewSections_DragEnter(object sender, DragEventArgs e)
        {
            if (DragNode != null)
            {
                System.Drawing.Point pt = (sender as TreeView).PointToClient(new System.Drawing.Point(e.X, e.Y));
                treeViewSections.SelectedNode = treeViewSections.GetNodeAt(pt);
                e.Effect = DragDropEffects.Move;
            }
        }

        /// <summary>
        /// Sections may be dropped only onto sections, and providers onto folders or providers.
        /// &amp;&amp; binds tighter than ||, so the condition reads (provider and target level &gt;
        /// 0) or (same level).
        /// </summary>
        private void treeViewSections_DragOver(object sender, DragEventArgs e)
        {
            if (DragNode != null)
            {
                System.Drawing.Point pt = (sender as TreeView).PointToClient(new System.Drawing.Point(e.X, e.Y));
                TreeNode node = treeViewSections.GetNodeAt(pt);

                if ((node != null) && 
                    (DragNode.Level == 2 && node.Level > 0 || node.Level == DragNode.Level))
                {
                    treeViewSections.SelectedNode = treeViewSections.GetNodeAt(pt);
                    e.Effect = DragDropEffects.Move;
                }
                else
                    e.Effect = DragDropEffects.None;
            }
            else
                e.Effect = DragDropEffects.None;
        }

        /// <summary>
        /// The target folder is read before the dialog opens. Each selected list item becomes a
        /// child of that folder and carries the provider object in its Tag. An item whose type has
        /// no image gets index -1.
        /// </summary>
        private void buttonProviderAdd_Click(object sender, EventArgs e)
        {
            ProvidersForm form = new ProvidersForm(Editor);
            form.Font = System.Drawing.SystemFonts.MessageBoxFont;
            TreeNode node;
            TreeNode current = treeViewSections.SelectedNode;
            if (form.ShowDialog() == DialogResult.OK)
            {
                System.Drawing.Image image;
                int index;
                foreach (ListViewItem item in form.Providers.Items)
                    if (item.Selected)
                    {
                        image = Service.GetTypeImage(item.Tag.GetType());
                        if (image != null)
                        {
                            imageListTree.Images.Add(image);
                            index = imageListTree.Images.Count - 1;
                        }
                        else
                            index = -1;
                        node = current.Nodes.Add(item.Text);
                        node.ImageIndex = index;
                        node.SelectedImageIndex = index;
                        node.Tag = item.Tag;
                    }
                current.Expand();
                ValidateControls();
            }
            // The dialog is disposed whichever button closed it.
            form.Dispose();
        }

        private void treeViewSections_AfterSelect(object sender, TreeViewEventArgs e)
        {
            ValidateControls();
        }

        /// <summary>
        /// The children are added as "Page" and then "Content", the positions FromTree reads.
        /// BeginEdit lets the user rename the section right away.
        /// </summary>
        private void buttonSectionNew_Click(object sender, EventArgs e)
        {
            TreeNode node = new TreeNode();
            node.Text = "Document Section";
            node.Nodes.Add("Page");
            node.Nodes.Add("Content");
            treeViewSections.Nodes.Add(node);
            treeViewSections.SelectedNode = node;
            ValidateControls();
            node.ExpandAll();
            node.BeginEdit();
        }

        private void buttonSectionDel_Click(object sender, EventArgs e)
        {
            TreeNode node = treeViewSections.SelectedNode;
            if (node != null)
            {
                treeViewSections.Nodes.Remove(node);
                ValidateControls();
            }
        }

        /// <summary>
        /// The node is removed and reinserted one place earlier among the top-level nodes. The
        /// button is enabled only for sections that are not first.
        /// </summary>
        private void buttonSectionUp_Click(object sender, EventArgs e)
        {
            TreeNode node = treeViewSections.SelectedNode;
            if (node != null)
            {
                int index = node.Index;
                if (index > 0)
                {
                    node.Remove();
                    treeViewSections.Nodes.Insert(index - 1, node);
                    treeViewSections.SelectedNode = node;
                    ValidateControls();
                }
            }
        }

        private void buttonSectionDown_Click(object sender, EventArgs e)
        {
            TreeNode node = treeViewSections.SelectedNode;
            if (node != null)
            { 
                int index = node.Index;
                if (index < treeViewSections.Nodes.Count - 1)
                {
                    node.Remove();
                    treeViewSections.Nodes.Insert(index + 1, node);
                    treeViewSections.SelectedNode = node;
                    ValidateControls();
                }
            }
        }

        /// <summary>
        /// The button is enabled only on a provider, so folders and sections are not removed here.
        /// </summary>
        private void buttonProviderDel_Click(object sender, EventArgs e)
        {
            TreeNode node = treeViewSections.SelectedNode;
            if (node != null)
            {
                node.Remove();
                ValidateControls();
            }
        }

        private void treeViewSections_AfterLabelEdit(object sender, NodeLabelEditEventArgs e)
        {
        }
		/// <summary>
		/// The parent is captured before Remove, because a removed node no longer has a parent.
		/// </summary>
		private void buttonProviderUp_Click(object sender, EventArgs e)
		{
            TreeNode node = treeViewSections.SelectedNode;
            if (node != null)
            {
                int index = node.Index;
                if (index > 0)
                {
                    TreeNode parent = node.Parent;
                    node.Remove();
                    parent.Nodes.Insert(index - 1, node);
                    treeViewSections.SelectedNode = node;
                    ValidateControls();
                }
            }
		}

        /// <summary>
        /// The bound is checked against the folder's own child count, not the section count.
        /// </summary>
        private void buttonProviderDown_Click(object sender, EventArgs e)
        {
            TreeNode node = treeViewSections.SelectedNode;
            if (node != null)
            {
                TreeNode parent = node.Parent;
                int index = node.Index;
                if (index < parent.Nodes.Count - 1)
                {
                    node.Remove();
                    parent.Nodes.Insert(index + 1, node);
                    treeViewSections.SelectedNode = node;
                    ValidateControls();
                }
            }
        }

        /// <summary>
        /// Keyboard shortcuts are Insert, Delete, Ctrl+Up/Down and F2. They route to the section or
        /// provider buttons by level, and PerformClick does nothing on a disabled button, so the
        /// ValidateControls rules also apply to keys. F2 on a non-section node is cancelled by
        /// BeforeLabelEdit.
        /// </summary>
        private void treeViewSections_KeyUp(object sender, KeyEventArgs e)
        {
            TreeView tree = sender as TreeView;
            TreeNode node = tree.SelectedNode;
            if (node != null)
            {
                switch (e.KeyCode)
                {
                    case Keys.Insert:
                        if (node.Level == 0) buttonSectionNew.PerformClick();
                        else buttonProviderAdd.PerformClick();
                        break;
                    case Keys.Delete:
                        if (node.Level == 0) buttonSectionDel.PerformClick();
                        else buttonProviderDel.PerformClick();
                        break;
                    case Keys.Up:
                        if (e.Control)
                        {
                            if (node.Level == 0) buttonSectionUp.PerformClick();
                            else buttonProviderUp.PerformClick();
                        }
                        break;
                    case Keys.Down:
                        if (e.Control)
                        {
                            if (node.Level == 0) buttonSectionDown.PerformClick();
                            else buttonProviderDown.PerformClick();
                        }
                        break;
                    case Keys.F2:
                        node.BeginEdit();
                        break;
                    case Keys.Right:
                        break;
                }
            }
        }
    }
}
