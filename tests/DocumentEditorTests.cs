using System;
using System.ComponentModel.Design;
using System.Linq;
using System.Windows.Forms;
using Lormenix.PrintSuite.Designer;
using Lormenix.PrintSuite.Providers;
using Xunit;

namespace Tests
{
	public class DocumentEditorTests
	{
		[Fact]
		public void DocumentEditorWritesTheEditedTreeBackThroughTheHost()
		{
			DesignSurface surface = new DesignSurface();
			surface.BeginLoad(typeof(Form));
			IDesignerHost host = (IDesignerHost)surface.GetService(typeof(IDesignerHost));
			GC.SuppressFinalize(host);
			DocumentDesigner designer = (DocumentDesigner)host.CreateComponent(typeof(DocumentDesigner), "documentDesigner1");
			PrintProvider text1 = (PrintProvider)host.CreateComponent(typeof(TextProvider), "text1");
			PrintProvider text2 = (PrintProvider)host.CreateComponent(typeof(TextProvider), "text2");
			PrintProvider grid1 = (PrintProvider)host.CreateComponent(typeof(FixedGridProvider), "grid1");
			DocumentSection first = new DocumentSection("S1");
			first.Content.AddRange(new[] { text1, text2 });
			designer.Document.Sections.Add(first);
			host.Container.Add(first);
			bool changed = false;
			((IComponentChangeService)host.GetService(typeof(IComponentChangeService))).ComponentChanged +=
				(s, e) => changed |= e.Component == designer && e.Member.Name == "Document";

			Ui.WhenShown<Form>(f => f.GetType().Name == "DocumentEditForm", form =>
			{
				TreeView tree = Ui.Find<TreeView>(form, t => true);
				Func<string, Button> button = name => (Button)form.Controls.Find(name, true)[0];
				button("buttonSectionNew").PerformClick();
				tree.Nodes[1].EndEdit(true);
				tree.Nodes[1].Text = "S2";
				tree.SelectedNode = tree.Nodes[1];
				button("buttonSectionUp").PerformClick();
				tree.SelectedNode = tree.Nodes[0].Nodes[1];
				Ui.WhenShown<Form>(f => f.GetType().Name == "ProvidersForm", providers =>
				{
					Ui.Find<ListView>(providers, l => true).Items.Cast<ListViewItem>().First(i => i.Text == "grid1").Selected = true;
					Ui.Click(providers, "OK");
				});
				button("buttonProviderAdd").PerformClick();
				tree.SelectedNode = tree.Nodes[1].Nodes[1].Nodes[1];
				button("buttonProviderUp").PerformClick();
				tree.SelectedNode = tree.Nodes[1].Nodes[1].Nodes[1];
				button("buttonProviderDel").PerformClick();
				button("buttonSectionNew").PerformClick();
				tree.Nodes[2].EndEdit(true);
				tree.SelectedNode = tree.Nodes[2];
				button("buttonSectionDel").PerformClick();
				Ui.Click(form, "OK");
			});
			Ui.Edit(designer, "Document");

			Assert.True(changed);
			Assert.Equal(new[] { "S2", "S1" }, designer.Document.Sections.Select(s => s.Name));
			Assert.Equal(new[] { grid1 }, designer.Document.Sections[0].Content);
			Assert.Equal(new[] { text2 }, designer.Document.Sections[1].Content);
			Assert.All(designer.Document.Sections, s => Assert.NotNull(s.Site));
		}

		[Fact]
		public void TypeImageIsLookedUpAlongTheBaseTypes()
		{
			Assert.NotNull(Lormenix.PrintSuite.Service.GetTypeImage(typeof(PrintProvider)));
			Assert.Null(Lormenix.PrintSuite.Service.GetTypeImage(typeof(Exception)));
		}
	}
}
