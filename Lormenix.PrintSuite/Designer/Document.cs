/*
 * Holds a document as an ordered list of sections, each with two provider lists, Page and Content,
 * and converts that model to and from a TreeView. GetTreeNodes builds one node per section with a
 * "Page" child at position 0 and a "Content" child at position 1, and puts each provider in the
 * Tag of its node. FromTree reads a tree back by those same positions. The image indexes 1, 2 and
 * 3 assume the caller's ImageList already starts with the section, page, content and fallback
 * provider bitmaps in that order.
 */
using System.Collections.Generic;
using System.ComponentModel;
using Lormenix.PrintSuite.Providers;
using System.Windows.Forms;
using System.Drawing;

namespace Lormenix.PrintSuite.Designer
{
    public class Document
    {
        /// <summary>
        /// Created once and never replaced: Sections has only a getter, and callers change its
        /// contents in place.
        /// </summary>
        private SectionList sections = new SectionList();

        /// <summary>
        /// Content visibility makes the designer serialize the items of the list instead of
        /// assigning the property.
        /// </summary>
        [
        DesignerSerializationVisibility(DesignerSerializationVisibility.Content)
        ]
        public SectionList Sections
        {
            get { return sections; }
        }

        public Document()
        { }

        public override string ToString()
        {
            return "(Document)";
        }
        
        /// <summary>
        /// Returns one node per section, in list order. Each provider that has a type image appends
        /// that image to the shared imageList.
        /// </summary>
        public TreeNode[] GetTreeNodes(ImageList imageList)
        {
            TreeNode[] nodes = new TreeNode[Sections.Count];
            int i = 0;
            foreach (DocumentSection section in Sections)
            {
                nodes[i] = section.GetTreeNodes(imageList);
                i++;
            }
            return nodes;
        }

        /// <summary>
        /// Rebuilds the document from scratch. Each top-level node becomes a section named by its
        /// Text. Nodes[0] is read as Page and Nodes[1] as Content, so a section node with fewer
        /// than two children throws. A Tag that is not a PrintProvider is added as null.
        /// </summary>
        public void FromTree(TreeNodeCollection src)
        {
            Clear();
            DocumentSection section;
            foreach (TreeNode node in src)
            {
                section = new DocumentSection(node.Text);
                Sections.Add(section);
                foreach (TreeNode provider in node.Nodes[0].Nodes)
                    section.Page.Add(provider.Tag as PrintProvider);
                foreach (TreeNode provider in node.Nodes[1].Nodes)
                    section.Content.Add(provider.Tag as PrintProvider);
            }
        }

        /// <summary>
        /// Empties each section's provider lists before dropping the sections, so any reference
        /// still held to an old section sees empty lists.
        /// </summary>
        public void Clear()
        {
            foreach (DocumentSection section in Sections)
            {
                section.Content.Clear();
                section.Page.Clear();
            }
            Sections.Clear();
        }

    }


    [
    ToolboxItem(false),
    DesignTimeVisible(false),
    ]
    public class DocumentSection : Component
    {
        private string name;
        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        private ProviderList page = new ProviderList();
        private ProviderList content = new ProviderList();

        [
        DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
        ]
        public ProviderList Page
        {
            get { return page; }
        }

        [
        DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
        ]
        public ProviderList Content
        {
            get { return content; }
        }

        public DocumentSection()
        {
            name = "New section";
        }

        public DocumentSection(string name)
        {
            this.name = name;
        }

        /// <summary>
        /// Appends to the target without clearing it. The same provider instances end up shared by
        /// both sections.
        /// </summary>
        public void CopyTo(DocumentSection target)
        {
            target.Content.AddRange(Content);
            target.Page.AddRange(Page);
        }

        /// <summary>
        /// Builds the section node: the Page folder comes first and the Content folder second,
        /// which is the order FromTree relies on.
        /// </summary>
        public TreeNode GetTreeNodes(ImageList imageList)
        {
            TreeNode node = new TreeNode(Name);
            TreeNode pageNode = new TreeNode("Page");
            pageNode.ImageIndex = 1;
            pageNode.SelectedImageIndex = 1;
            node.Nodes.Add(pageNode);
            // New images go after the ones already in the list. For example, with 4 images
            // present, two providers that have images get indexes 4 and 5, and a provider without
            // an image gets the fallback index 3.
            int i = imageList.Images.Count;
            TreeNode child;
            Image image;
            foreach (PrintProvider provider in Page)
            {
                child = pageNode.Nodes.Add(provider.ToString());
                child.Tag = provider;
                image = Service.GetTypeImage(provider.GetType());
                if (image != null)
                {
                    imageList.Images.Add(image);
                    child.ImageIndex = i;
                    child.SelectedImageIndex = i;
                    i++;
                }
                else
                {
                    // Index 3 is the generic provider bitmap, the fourth one loaded by the edit
                    // form.
                    child.ImageIndex = 3;
                    child.SelectedImageIndex = 3;
                }
            }
            TreeNode contentNode = new TreeNode("Content");
            contentNode.ImageIndex = 2;
            contentNode.SelectedImageIndex = 2;
            node.Nodes.Add(contentNode);
            foreach (PrintProvider provider in Content)
            {
                child = contentNode.Nodes.Add(provider.ToString());
                child.Tag = provider;
                image = Service.GetTypeImage(provider.GetType());
                if (image != null)
                {
                    imageList.Images.Add(image);
                    child.ImageIndex = i;
                    child.SelectedImageIndex = i;
                    i++;
                }
                else
                {
                    child.ImageIndex = 3;
                    child.SelectedImageIndex = 3;
                }
            }
            return node;
        }

    }

    public class SectionList : List<DocumentSection>
    { }

    public class ProviderList : List<PrintProvider>
    { }

}
