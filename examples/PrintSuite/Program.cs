using System;
using System.Drawing;
using System.Windows.Forms;
using Lormenix.PrintSuite.Designer;
using Lormenix.PrintSuite.Providers;

namespace PrintSuiteExample
{
	/// <summary>
	/// A preview with its toolbar and status bar, joined to a document designer whose document has
	/// two sections that use the providers on data this form makes.
	/// </summary>
	class MainForm : Form
	{
		[STAThread]
		static void Main()
		{
			Application.Run(new MainForm());
		}

		readonly DocumentDesigner designer = new DocumentDesigner();

		MainForm()
		{
			Text = "Lormenix Print Suite";
			ClientSize = new Size(1200, 900);
			PrintPreviewControl preview = new PrintPreviewControl { Dock = DockStyle.Fill, AutoZoom = true };
			PreviewToolbar toolbar = new PreviewToolbar { Dock = DockStyle.Top };
			PreviewStatusBar statusBar = new PreviewStatusBar { Dock = DockStyle.Bottom };
			Controls.Add(preview);
			Controls.Add(toolbar);
			Controls.Add(statusBar);

			designer.Preview = preview;
			toolbar.DocumentDesigner = designer;
			statusBar.DocumentDesigner = designer;
			toolbar.StatusBar = statusBar;

			designer.Document.Sections.Add(TextSection());
			designer.Document.Sections.Add(GridSection());
		}

		DocumentSection TextSection()
		{
			DocumentSection section = new DocumentSection("Texts");
			Bitmap mark = new Bitmap(300, 120);
			using (Graphics g = Graphics.FromImage(mark))
			using (Font font = new Font("Arial", 48, FontStyle.Bold))
			{
				g.Clear(Color.White);
				g.DrawString("DRAFT", font, Brushes.SteelBlue, 10, 20);
			}
			section.Page.Add(new WatermarkProvider { Image = mark, Opacity = 30, Scale = 80 });
			section.Page.Add(new EvenOddProvider { ProviderOdd = Header("Odd page", ContentAlignment.MiddleRight), ProviderEven = Header("Even page", ContentAlignment.MiddleLeft) });
			section.Page.Add(new ContentIndentProvider { Size = 10, Unit = GraphicsUnit.Millimeter });

			string text = "";
			for (int i = 1; i <= 60; i++)
				text += "Paragraph " + i + ": the text provider flows this text over as many pages as it needs.\n";
			section.Content.Add(new TextProvider { Text = text + "\f", WordWrap = true, PageBreak = true });

			TextBox textBox = new TextBox { Multiline = true, Text = "A TextBox's text, printed by TextBoxProvider." };
			section.Content.Add(new TextBoxProvider { TextBox = textBox, ForeColor = Color.DarkGreen });
			ListBox listBox = new ListBox();
			listBox.Items.AddRange(new object[] { "ListBox item one", "ListBox item two", "ListBox item three" });
			section.Content.Add(new ListBoxProvider { ListBox = listBox });
			ComboBox comboBox = new ComboBox();
			comboBox.Items.AddRange(new object[] { "ComboBox item A", "ComboBox item B" });
			section.Content.Add(new ComboBoxProvider { ComboBox = comboBox });
			RichTextBox richTextBox = new RichTextBox { Text = "A RichTextBox's text, paged by RichTextBoxProvider through EM_FORMATRANGE." };
			section.Content.Add(new RichTextBoxProvider { RichTextBox = richTextBox });
			return section;
		}

		static TextGridProvider Header(string text, ContentAlignment align)
		{
			TextGridProvider header = new TextGridProvider();
			header.DefaultLayout.Alignmemt = align;
			header.MeasureColumn += (s, e) => { e.Width = e.ContentBounds.Width; e.HasMoreColumns = false; };
			header.CellText += (s, e) => { e.Text = "Lormenix Print Suite example - " + text + " " + (e.SectionPage + 1); e.HasMoreRows = false; };
			return header;
		}

		DocumentSection GridSection()
		{
			DocumentSection section = new DocumentSection("Grids");
			DataGridView grid = new DataGridView { AllowUserToAddRows = false };
			grid.Columns.Add("Product", "Product");
			grid.Columns.Add("Price", "Price");
			grid.Columns.Add("Stock", "Stock");
			for (int i = 1; i <= 70; i++)
				grid.Rows.Add("Product " + i, (i * 1.25).ToString("0.00"), (i * 7 % 50).ToString());
			Controls.Add(grid);
			grid.Visible = false;
			section.Content.Add(new DataGridViewProvider { DataGridView = grid, HeaderMode = HeaderMode.Page });

			ListView list = new ListView { View = View.Details };
			list.Columns.Add("City", 120);
			list.Columns.Add("Country", 120);
			foreach (string[] row in new[] { new[] { "Lisbon", "Portugal" }, new[] { "Oslo", "Norway" }, new[] { "Quito", "Ecuador" } })
				list.Items.Add(new ListViewItem(row));
			Controls.Add(list);
			list.Visible = false;
			section.Content.Add(new ListViewProvider { ListView = list });

			section.Content.Add(new FixedGridProvider { ColumnCount = 3, ColumnsPerPage = 3, RowCount = 2, RowsPerPage = 8 });

			TextGridProvider table = new TextGridProvider();
			table.MeasureColumn += (s, e) => { e.Width = 150; e.HasMoreColumns = e.Column < 3; };
			table.CellText += (s, e) => { e.Text = e.Column + " x " + e.Row + " = " + e.Column * e.Row; e.HasMoreRows = e.Row < 9; };
			section.Content.Add(table);
			return section;
		}
	}
}
