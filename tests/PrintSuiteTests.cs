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

			// a font the provider was given stays the caller's when the provider is collected
			Font shared = new Font("Arial", 10);
			GiveFont(shared);
			GC.Collect();
			GC.WaitForPendingFinalizers();
			text.Font = shared;
			Assert.Equal(2, Preview(designer).Length);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		static void GiveFont(Font font)
		{
			new TextProvider { Font = font };
		}

		/// <summary>A provider that does what a handler tells it and records what it was given.</summary>
		static PrintProvider Recorder(List<PrintContentEventArgs> calls, Action<PrintContentEventArgs> act = null)
		{
			PrintProvider provider = new PrintProvider();
			provider.PrintContent += (s, e) => { calls.Add(e); if (act != null) act(e); };
			return provider;
		}

		[Fact]
		public void SectionsStartOnNewPagesWithTheirOwnPageSettings()
		{
			List<PrintContentEventArgs> first = new List<PrintContentEventArgs>(), second = new List<PrintContentEventArgs>();
			PrintProvider landscape = Recorder(second);
			landscape.QueryPageSettings += (s, e) => e.PageSettings.Landscape = true;
			DocumentDesigner designer = Designer(new PrintProvider[0], new PrintProvider[] { Recorder(first) },
				new PrintProvider[0], new PrintProvider[] { landscape });
			Assert.Equal(2, Preview(designer).Length);
			Assert.Equal(0, Assert.Single(first).DocumentPage);
			Assert.False(first[0].PageSettings.Landscape);
			Assert.Equal(1, Assert.Single(second).DocumentPage);
			Assert.Equal(1, second[0].DocumentSection);
			Assert.Equal(0, second[0].SectionPage);
			Assert.True(second[0].PageSettings.Landscape);
		}

		[Fact]
		public void SkippedContentIsNotCountedAndCancelStopsThePrint()
		{
			List<PrintContentEventArgs> skipped = new List<PrintContentEventArgs>(), after = new List<PrintContentEventArgs>(), endless = new List<PrintContentEventArgs>();
			DocumentDesigner designer = Designer(new PrintProvider[0], new PrintProvider[] {
				Recorder(skipped, e => e.Skipped = true),
				Recorder(after),
				Recorder(endless, e => { e.ContinuePrint = ContinuePrint.NextPage; e.Cancel = e.ProviderPage == 2; }) });
			Assert.Equal(3, Preview(designer).Length);
			Assert.Equal(0, after[0].PageContent);
			Assert.Equal(0, after[0].PageProvider);
			Assert.Equal(1, endless[0].PageContent);
			Assert.Equal(1, endless[0].PageProvider);
			Assert.Equal(new[] { 0, 1, 2 }, endless.Select(e => e.DocumentPage));
		}

		[Fact]
		public void PageProvidersShrinkTheContentArea()
		{
			List<PrintContentEventArgs> calls = new List<PrintContentEventArgs>();
			DocumentDesigner designer = Designer(new PrintProvider[] { new ContentIndentProvider { Size = 1, Unit = GraphicsUnit.Inch } },
				new PrintProvider[] { Recorder(calls) });
			Preview(designer);
			PrintContentEventArgs args = Assert.Single(calls);
			Assert.Equal(args.MarginBounds.Top + 100, args.ContentBounds.Top);
			Assert.Equal(args.MarginBounds.Height - 100, args.ContentBounds.Height);
		}

		[Fact]
		public void EvenAndOddPagesGetTheirOwnProvider()
		{
			List<PrintContentEventArgs> odd = new List<PrintContentEventArgs>(), even = new List<PrintContentEventArgs>();
			EvenOddProvider evenOdd = new EvenOddProvider { ProviderOdd = Recorder(odd), ProviderEven = Recorder(even) };
			DocumentDesigner designer = Designer(new PrintProvider[] { evenOdd }, new PrintProvider[] { new TextProvider { Text = Lines(120) } });
			Assert.Equal(3, Preview(designer).Length);
			Assert.Equal(new[] { 0, 2 }, odd.Select(e => e.SectionPage));
			Assert.Equal(new[] { 0, 1 }, odd.Select(e => e.ProviderPage));
			Assert.Equal(new[] { 1 }, even.Select(e => e.SectionPage));
		}

		[Fact]
		public void GridWiderThanThePageGoesOnToFurtherPages()
		{
			List<string> rows = new List<string>();
			FixedGridProvider grid = new FixedGridProvider { ColumnCount = 4, ColumnsPerPage = 2, RowCount = 2, RowsPerPage = 4 };
			grid.BeginPrintRow += (s, e) => rows.Add(e.DocumentPage + ":" + e.Column + ":" + e.Row);
			Assert.Equal(2, Preview(Designer(new PrintProvider[0], new PrintProvider[] { grid })).Length);
			Assert.Equal(new[] { "0:-1:0", "0:-1:1", "1:2:0", "1:2:1" }, rows);
		}

		[Fact]
		public void GridSpanIsPrintedAsOneCellAndThenDeleted()
		{
			List<string> changes = new List<string>();
			List<(Rectangle bounds, Rectangle copied)> cells = new List<(Rectangle, Rectangle)>();
			FixedGridProvider grid = new FixedGridProvider { ColumnCount = 2, RowCount = 2 };
			grid.CellSpan += (s, e) => { if (e.Column == 0 && e.Row == 0) e.ColumnSpan = e.RowSpan = 2; };
			grid.CellSpanChanged += (s, e) => changes.Add(e.Action + " " + e.NewColumnSpan + "x" + e.NewRowSpan);
			grid.PrintCell += (s, e) => cells.Add((e.CellBounds, new PrintCellEventArgs(e).CellBounds));
			Preview(Designer(new PrintProvider[0], new PrintProvider[] { grid }));
			Assert.Equal(new[] { "Deleted 2x2" }, changes);
			var cell = Assert.Single(cells);
			Assert.False(cell.bounds.IsEmpty);
			Assert.Equal(cell.bounds, cell.copied);
		}

		[Fact]
		public void RowTooTallMovesDownAndOneTallerThanThePageIsCut()
		{
			List<string> rows = new List<string>();
			TextGridProvider grid = new TextGridProvider();
			grid.MeasureColumn += (s, e) => { e.Width = 200; e.HasMoreColumns = false; };
			grid.MeasureRow += (s, e) => e.Height = e.Row == 0 ? 500 : 2000;
			grid.CellText += (s, e) => { e.Text = "row " + e.Row; e.HasMoreRows = e.Row < 1; };
			grid.BeginPrintRow += (s, e) => rows.Add(e.DocumentPage + ":" + e.Row);
			DocumentDesigner designer = Designer(new PrintProvider[0], new PrintProvider[] { new TextProvider { Text = Lines(30) }, grid });
			Assert.Equal(3, Preview(designer).Length);
			Assert.Equal(new[] { "1:0", "2:1" }, rows);
		}

		class DataGridViewRecorder : DataGridViewProvider
		{
			public List<string> Texts = new List<string>();
			public override void OnCellText(CellTextEventArgs args)
			{
				base.OnCellText(args);
				Texts.Add(args.DocumentPage + ":" + args.Row + ":" + args.Text);
			}
		}

		class ListViewRecorder : ListViewProvider
		{
			public List<string> Texts = new List<string>();
			public override void OnCellText(CellTextEventArgs args)
			{
				base.OnCellText(args);
				Texts.Add(args.DocumentPage + ":" + args.Row + ":" + args.Text);
			}
		}

		/// <summary>The first text printed on each page, and the pages where the header shows.</summary>
		static void AssertHeader(List<string> texts, HeaderMode mode, int pages)
		{
			var byPage = texts.Select(t => t.Split(':')).GroupBy(t => t[0]).Select(g => g.OrderBy(t => int.Parse(t[1])).First()[2]).ToList();
			Assert.Equal(pages, byPage.Count);
			int headers = texts.Select(t => t.Split(':')).Where(t => t[2] == "Name").Select(t => t[0]).Distinct().Count();
			Assert.Equal(mode == HeaderMode.Page ? pages : mode == HeaderMode.Grid ? 1 : 0, headers);
			Assert.Equal(mode == HeaderMode.None ? "item 1" : "Name", byPage[0]);
			Assert.Equal(mode == HeaderMode.Page, byPage.All(t => t == "Name"));
		}

		[Fact]
		public void GridProvidersPrintTheHeaderAsTheirModeSays()
		{
			DataGridView dataGridView = new DataGridView { AllowUserToAddRows = false };
			dataGridView.Columns.Add("Name", "Name");
			ListView listView = new ListView { View = View.Details };
			listView.Columns.Add("Name", 100);
			for (int i = 1; i <= 80; i++)
			{
				dataGridView.Rows.Add("item " + i);
				listView.Items.Add("item " + i);
			}
			foreach (HeaderMode mode in Enum.GetValues(typeof(HeaderMode)))
			{
				DataGridViewRecorder grid = new DataGridViewRecorder { DataGridView = dataGridView, HeaderMode = mode };
				int pages = Preview(Designer(new PrintProvider[0], new PrintProvider[] { grid })).Length;
				Assert.True(pages > 1);
				AssertHeader(grid.Texts, mode, pages);
				ListViewRecorder list = new ListViewRecorder { ListView = listView, HeaderMode = mode };
				pages = Preview(Designer(new PrintProvider[0], new PrintProvider[] { list })).Length;
				AssertHeader(list.Texts, mode, pages);
			}
		}

		[Fact]
		public void WatermarkIsClampedTiledOrCheckered()
		{
			Bitmap red = new Bitmap(10, 10);
			using (Graphics g = Graphics.FromImage(red))
				g.Clear(Color.Red);
			var cases = new (WatermarkProvider.WatermarkMode mode, PointF red, PointF white)[] {
				(WatermarkProvider.WatermarkMode.Clamp, new PointF(0.5f, 0.5f), new PointF(0.1f, 0.1f)),
				(WatermarkProvider.WatermarkMode.Tile, new PointF(0.1f, 0.1f), new PointF(-1, -1)),
				(WatermarkProvider.WatermarkMode.Checker, new PointF(0.25f, 0.18f), new PointF(0.7f, 0.18f)),
			};
			foreach (var c in cases)
			{
				WatermarkProvider watermark = new WatermarkProvider { Image = red, Opacity = 100, Scale = 50, Mode = c.mode };
				using (Bitmap page = new Bitmap(Preview(Designer(new PrintProvider[] { watermark }, new PrintProvider[0]))[0].Image))
				{
					Func<PointF, Color> at = p => page.GetPixel((int)(p.X * page.Width), (int)(p.Y * page.Height));
					Assert.Equal(Color.Red.ToArgb(), at(c.red).ToArgb());
					if (c.white.X >= 0)
						Assert.Equal(Color.White.ToArgb(), at(c.white).ToArgb());
				}
			}
		}

		[Fact]
		public void DraftPrintPutsSeveralPagesOnOneSheet()
		{
			DocumentDesigner designer = Designer(new PrintProvider[0], new PrintProvider[] { new TextProvider { Text = Lines(250) } });
			Assert.Equal(5, Preview(designer).Length);
			designer.DraftPrint = DraftPrint.x4;
			Assert.Equal(2, Preview(designer).Length);
			Assert.Equal(2, designer.PageCount);
		}

		[Fact]
		public void RightAlignedTextIsDrawnAtTheRightOfItsBounds()
		{
			TextProvider text = new TextProvider { Text = "right", Align = HorizontalAlignment.Right };
			using (Bitmap page = new Bitmap(Preview(Designer(new PrintProvider[0], new PrintProvider[] { text }))[0].Image))
			{
				int left = Enumerable.Range(0, page.Width).First(x =>
					Enumerable.Range(0, page.Height / 5).Any(y => page.GetPixel(x, y).ToArgb() != Color.White.ToArgb()));
				Assert.True(left > page.Width / 2, "text starts at " + left + " of " + page.Width);
			}
		}

		[Fact]
		public void RichTextBoxProviderPagesItsTextToAnEnd()
		{
			RichTextBox box = new RichTextBox { Text = new string('x', 10000) };
			DocumentDesigner designer = Designer(new PrintProvider[0], new PrintProvider[] { new RichTextBoxProvider { RichTextBox = box } });
			Assert.Equal(3, Preview(designer).Length);
		}

		[Fact]
		public void PrintMakesAPdfOfThePagesInThePdfQueue()
		{
			string folder = System.IO.Path.Combine(Environment.GetEnvironmentVariable("HOME"), "PDF");
			System.IO.Directory.CreateDirectory(folder);
			var before = new HashSet<string>(System.IO.Directory.GetFiles(folder));
			DocumentDesigner designer = Designer(new PrintProvider[0], new PrintProvider[] { new TextProvider { Text = Lines(120) } });
			Preview(designer);
			designer.Print();
			Assert.True(designer.PageCount > 1);
			string pdf = null;
			for (int i = 0; i < 200 && pdf == null; i++, System.Threading.Thread.Sleep(100))
				pdf = System.IO.Directory.GetFiles(folder).FirstOrDefault(f => !before.Contains(f) && f.EndsWith(".pdf") && new System.IO.FileInfo(f).Length > 0);
			Assert.NotNull(pdf);
			System.Threading.Thread.Sleep(500);
			string content = System.Text.Encoding.ASCII.GetString(System.IO.File.ReadAllBytes(pdf));
			Assert.Equal(designer.PageCount, System.Text.RegularExpressions.Regex.Matches(content, @"/Type\s*/Page[^s]").Count);
		}
	}
}
