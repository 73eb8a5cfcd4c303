using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using System.Windows.Forms;
using Lormenix.PrintSuite;
using Lormenix.PrintSuite.Designer;
using Lormenix.PrintSuite.Providers;
using Xunit;

namespace Tests
{
	public class PrintSuiteTests
	{
		/// <summary>
		/// Joins the designer to a preview control as a user does, and renders the preview's pages.
		/// </summary>
		static PreviewPageInfo[] Preview(DocumentDesigner designer)
		{
			PrintPreviewControl control = new PrintPreviewControl();
			designer.Preview = control;
			PreviewPrintController controller = new PreviewPrintController();
			control.Document.PrintController = controller;
			control.Document.Print();
			return controller.GetPreviewPageInfo();
		}

		static DocumentDesigner Designer(params PrintProvider[][] sections)
		{
			DocumentDesigner designer = new DocumentDesigner();
			for (int i = 0; i + 1 < sections.Length; i += 2)
			{
				DocumentSection section = new DocumentSection("Section " + i / 2);
				section.Page.AddRange(sections[i]);
				section.Content.AddRange(sections[i + 1]);
				designer.Document.Sections.Add(section);
			}
			return designer;
		}

		static string Lines(int count, string prefix = "line ")
		{
			return string.Join("\n", Enumerable.Range(1, count).Select(i => prefix + i));
		}

		[Fact]
		public void TextFlowsOntoPagesAndAFormFeedBreaksThePage()
		{
			TextProvider text = new TextProvider { Text = Lines(120) };
			DocumentDesigner designer = Designer(new PrintProvider[0], new PrintProvider[] { text });
			Assert.Equal(3, Preview(designer).Length);
			Assert.Equal(3, designer.PageCount);

			text.Text = Lines(5) + "\n\f" + Lines(5);
			text.PageBreak = true;
			Assert.Equal(2, Preview(designer).Length);
		}
	}
}
