using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Lormenix.Data.Design;
using Lormenix.PrintSuite.Designer;
using Lormenix.PrintSuite.Providers;

namespace DesignerExample
{
	/// <summary>
	/// A designer host: a design surface holding a DocumentDesigner, some providers and a DataSet,
	/// and a PropertyGrid whose "..." buttons open the Print Suite and DataSet editors.
	/// </summary>
	class MainForm : Form
	{
		[STAThread]
		static void Main()
		{
			Initializer.Register();
			// components are made as a designer makes them, so design-time licensing applies
			LicenseManager.CurrentContext = new DesigntimeLicenseContext();
			Application.Run(new MainForm());
		}

		readonly DesignSurface surface = new DesignSurface();
		readonly PropertyGrid grid = new PropertyGrid { Dock = DockStyle.Fill };
		readonly ListBox components = new ListBox { Dock = DockStyle.Top, Height = 150 };

		MainForm()
		{
			Text = "Lormenix designer";
			ClientSize = new Size(900, 650);
			surface.BeginLoad(typeof(Form));
			IDesignerHost host = (IDesignerHost)surface.GetService(typeof(IDesignerHost));

			DocumentDesigner designer = (DocumentDesigner)host.CreateComponent(typeof(DocumentDesigner), "documentDesigner1");
			TextProvider text = (TextProvider)host.CreateComponent(typeof(TextProvider), "textProvider1");
			text.Text = "A text printed by the document that the editor arranges.\nEdit the Document property to add sections and providers.";
			FixedGridProvider fixedGrid = (FixedGridProvider)host.CreateComponent(typeof(FixedGridProvider), "fixedGridProvider1");
			ContentIndentProvider indent = (ContentIndentProvider)host.CreateComponent(typeof(ContentIndentProvider), "contentIndentProvider1");
			indent.Size = 20;
			host.CreateComponent(typeof(WatermarkProvider), "watermarkProvider1");
			DocumentSection section = new DocumentSection("Section 1");
			section.Page.Add(indent);
			section.Content.Add(text);
			section.Content.Add(fixedGrid);
			designer.Document.Sections.Add(section);
			host.Container.Add(section);

			DataSet dataSet = (DataSet)host.CreateComponent(typeof(DataSet), "dataSet1");
			DataTable customers = dataSet.Tables.Add("Customers");
			customers.Columns.Add("Id", typeof(int));
			DataTable orders = dataSet.Tables.Add("Orders");
			orders.Columns.Add("CustomerId", typeof(int));
			host.Container.Add(customers, "customers");
			host.Container.Add(orders, "orders");

			foreach (IComponent component in host.Container.Components)
				if (component != host.RootComponent && !(component is DocumentSection))
					components.Items.Add(component.Site.Name);
			components.SelectedIndexChanged += (s, e) => grid.SelectedObject = host.Container.Components[(string)components.SelectedItem];
			components.SelectedIndex = 0;

			Button preview = new Button { Text = "Preview the document", Dock = DockStyle.Bottom, Height = 30 };
			preview.Click += (s, e) => designer.PreviewDialog();
			SplitContainer split = new SplitContainer { Dock = DockStyle.Fill };
			Load += (s, e) => split.SplitterDistance = 520;
			Control view = (Control)surface.View;
			view.Dock = DockStyle.Fill;
			split.Panel1.Controls.Add(view);
			split.Panel2.Controls.Add(grid);
			split.Panel2.Controls.Add(components);
			split.Panel2.Controls.Add(preview);
			Controls.Add(split);
		}
	}
}
