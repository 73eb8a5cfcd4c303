/*
 * Prints a grid of cells page by page, taking column widths, row heights, layouts, spans and cell
 * drawing from events or from overridable On methods. On the first content call it measures every
 * column. Each call then picks the block of columns that fits the page width, starting at
 * PS.BeginCol, and prints rows until the page or the rows run out. It saves where it stopped in PS
 * so the next call, on a new page, continues from there. When the grid is wider than a page, the
 * same rows are printed again for the next column block before printing moves down. Merged cells
 * from CellSpan are kept in Span, cut at page edges by CheckColSpan and CheckRowSpan, and drawn
 * once their last cell is reached.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace Lormenix.PrintSuite.Providers
{
    [ToolboxBitmap(typeof(GridProvider))]
	public class GridProvider : ContentProvider
	{
		public GridProvider()
		{
			// Matches the DefaultValue attribute on CellClip, so cell content is clipped to the
			// padded area unless this is changed.
			CellClip = CellClipMode.Padding;
		}
		
		#region Private Types
		#region Span
		/// <summary>
		/// Role of a cell relative to one span part: its last cell, its first cell, a cell inside
		/// it, or a cell outside it.
		/// </summary>
		enum SpanState
		{
			None,
			Begin,
			Span,
			End
		}
		/// <summary>
		/// One rectangular part of a merged cell. BeginCol and BeginRow keep the top-left cell of
		/// the whole span. PartBeginCol and PartBeginRow mark where this part starts after a page
		/// edge has split it. BeginPosition is the part's top-left point on the page, or (-1,-1)
		/// until its first cell is printed.
		/// </summary>
		class SpanData
		{
			#region Properties
			ColumnsList ColumnsData;
			
			public Point BeginPosition { get; set; }
			public int BeginCol { get; set; }
			public int BeginRow { get; set; }
			public int PartBeginCol { get; set; }
			public int PartBeginRow { get; set; }
			public int EndCol { get; set; }
			public int EndRow { get; set; }
			public int ColumnPortion { get; set; }
			public int RowPortion { get; set; }
			#endregion
			public SpanData(
				int x, int y,
				int beginCol, int beginRow,
				int partBeginCol, int partBeginRow,
				int endCol, int endRow,
				ColumnsList columnsData
			)
			{
				ColumnsData = columnsData;
				BeginPosition = new Point(x, y);
				BeginCol = beginCol;
				BeginRow = beginRow;
				PartBeginCol = partBeginCol;
				PartBeginRow = partBeginRow;
				EndCol = endCol;
				// Clamps the span to the last measured column, so a span asked to reach past the
				// grid ends at its right edge.
				if (EndCol > ColumnsData.Count - 1)
					EndCol = ColumnsData.Count - 1;
				EndRow = endRow;
			}
			/// <summary>
			/// End is tested first, so a part whose begin and end cells coincide, which clamping
			/// can cause, reports End and is drawn at once.
			/// </summary>
			public SpanState State(int c, int r)
			{
				if (c == EndCol && r == EndRow)
					return SpanState.End;
				if (c == PartBeginCol && r == PartBeginRow)
					return SpanState.Begin;
				// Inclusive rectangle test, so begin and end cells also fall inside it, but the
				// earlier checks catch them first.
				if (c >= PartBeginCol && c <= EndCol && r >= PartBeginRow && r <= EndRow)
					return SpanState.Span;
				return SpanState.None;
			}
		}
		class SpanList : List<SpanData>
		{
			#region Methods
			/// <summary>
			/// Returns the first part in list order that matches, or null; for Span the range
			/// includes the begin and end cells.
			/// </summary>
			public SpanData FindSpan(int c, int r, SpanState s) 
			{
				foreach (SpanData data in this)
				{
					if (s == SpanState.End && c == data.EndCol && r == data.EndRow) 
						return data;
					if (s == SpanState.Begin && c == data.PartBeginCol && r == data.PartBeginRow) 
						return data;
					if (s == SpanState.Span && c >= data.PartBeginCol && c <= data.EndCol && r >= data.PartBeginRow && r <= data.EndRow)
						return data;
				}
				return null;
			}
			public bool IsState(int c, int r, SpanState s)
			{
				// A cell is free only when no part begins, covers or ends there; OnPrintContent
				// uses this to decide whether to ask for a new span and whether to print the cell
				// on its own.
				if (s == SpanState.None)
					return (
						FindSpan(c, r, SpanState.Begin) == null &&
						FindSpan(c, r, SpanState.Span) == null &&
						FindSpan(c, r, SpanState.End) == null
					);
				return FindSpan(c, r, s) == null;
			}
			#endregion
		}
		#endregion
		#region ColumnData
		/// <summary>
		/// Per-column data: width in device units after conversion and capping to the content
		/// width, whether the column must start a new page, and the layout for the row being
		/// printed, which is refreshed on every row.
		/// </summary>
		class ColumnData
		{
			#region Properties
			public int Width { get; set; }
			public bool BeginFromNewPage { get; set; }
			public CellLayout Layout { get; set; }
			#endregion
		}
		class ColumnsList : List<ColumnData>
		{}
		#endregion
		#region PrintSave
		/// <summary>
		/// State kept between OnPrintContent calls so the next page resumes at the right row and
		/// column block; BeginRow is the first row of the current page, so a page holding a later
		/// column block can start again from it.
		/// </summary>
		class PrintSave
		{
			#region Properties
			public int BeginRow { get; set; }
			public int RowHeight { get; set; }
			public int CurrentRow { get; set; }
			public int BeginCol { get; set; }
			public int EndCol { get; set; }
			public int CurrentCol { get; set; }
			/// <summary>
			/// Set whenever a new page is requested, which lets a row's own new-page request be
			/// honored only once.
			/// </summary>
			public bool NewPageForced { get; set; }
			public bool MultiPageColumns { get; set; }
			#endregion
		}
		#endregion
		#endregion
		#region Attributes
		/// <summary>
		/// Template copied for every cell before CellLayout is raised; handlers get a copy, so
		/// changes made for one cell do not reach this object.
		/// </summary>
		[Category("Print Suite")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[TypeConverter(typeof(ExpandableObjectConverter))]
		public CellLayout DefaultLayout 
		{
			get { return defaultLayout; }
			set { defaultLayout = value; }
		}
		CellLayout defaultLayout = new CellLayout();
		[Category("Print Suite")]
		[DefaultValue(CellClipMode.Padding)]
		public CellClipMode CellClip { get; set; }
		[Category("Print Suite")]
		[DefaultValue(SpanMode.Split)]
		public SpanMode SpanMode { get; set; }
		[DefaultValue(InterpolationMode.Default)]
		[Category("Print Suite")]
		public InterpolationMode ImagesInterpolationMode { get; set; }
		[Category("Print Suite")]
		[DefaultValue(SmoothingMode.Default)]
		public SmoothingMode ImagesSmoothingMode { get; set; }
		#endregion
		
		#region Events
		[Category("Print Suite")]
		public event CellEventHandler BeginPrintRow;
		[Category("Print Suite")]
		public event CellEventHandler EndPrintRow;
		[Category("Print Suite")]
		public event MeasureColumnEventHandler MeasureColumn;
		[Category("Print Suite")]
		public event MeasureRowEventHandler MeasureRow;
		[Category("Print Suite")]
		public event CellSpanEventHandler CellSpan;
		[Category("Print Suite")]
		public event CellSpanChangedEventHandler CellSpanChanged;
		[Category("Print Suite")]
		public event PrintCellEventHandler PrintCell;
		[Category("Print Suite")]
		public event PrintCellEventHandler PrintCellFill;
		[Category("Print Suite")]
		public event PrintCellEventHandler PrintCellBorders;
		[Category("Print Suite")]
		public event PrintCellEventHandler PrintCellContent;
		[Category("Print Suite")]
		public event CellLayoutEventHandler CellLayout;
		#endregion
		
		#region Call event
		/// <summary>
		/// Each Call method raises its event when it has subscribers and otherwise runs the
		/// matching virtual On method, so an override is skipped once a handler is attached.
		/// </summary>
		public void CallBeginPrintRow(CellEventArgs args)
		{
			if (BeginPrintRow != null)
				BeginPrintRow(this, args);
			else
				OnBeginPrintRow(args);
		}
		public void CallEndPrintRow(CellEventArgs args)
		{
			if (EndPrintRow != null)
				EndPrintRow(this, args);
			else
				OnEndPrintRow(args);
		}
		public void CallMeasureColumn(MeasureColumnEventArgs args)
		{
			if (MeasureColumn != null)
				MeasureColumn(this, args);
			else
				OnMeasureColumn(args);
		}
		public void CallMeasureRow(MeasureRowEventArgs args)
		{
			if (MeasureRow != null)
				MeasureRow(this, args);
			else
				OnMeasureRow(args);
		}
		public void CallCellSpan(CellSpanEventArgs args)
		{
			if (CellSpan != null)
				CellSpan(this, args);
			else
				OnCellSpan(args);
		}
		public void CallCellSpanChanged(CellSpanChangedEventArgs args)
		{
			if (CellSpanChanged != null)
				CellSpanChanged(this, args);
			else
				OnCellSpanChanged(args);
		}
		public void CallPrintCell(PrintCellEventArgs args)
		{
			if (PrintCell != null)
				PrintCell(this, args);
			else
				OnPrintCell(args);
		}
		public void CallPrintCellFill(PrintCellEventArgs args)
		{
			if (PrintCellFill != null)
				PrintCellFill(this, args);
			else
				OnPrintCellFill(args);
		}
		public void CallPrintCellContent(PrintCellEventArgs args)
		{
			if (PrintCellContent != null)
				PrintCellContent(this, args);
			else
				OnPrintCellContent(args);
		}
		public void CallPrintCellBorders(PrintCellEventArgs args)
		{
			if (PrintCellBorders != null)
				PrintCellBorders(this, args);
			else
				OnPrintCellBorders(args);
		}
		public void CallCellLayout(CellLayoutEventArgs args)
		{
			if (CellLayout != null)
				CellLayout(this, args);
			else
				OnCellLayout(args);
		}
		#endregion
		
		#region On event
		public virtual void OnBeginPrintRow(CellEventArgs args)
		{}
		public virtual void OnEndPrintRow(CellEventArgs args)
		{}
		public virtual void OnMeasureColumn(MeasureColumnEventArgs args)
		{}
		public virtual void OnMeasureRow(MeasureRowEventArgs args)
		{}
		public virtual void OnCellSpan(CellSpanEventArgs args)
		{}
		public virtual void OnCellSpanChanged(CellSpanChangedEventArgs args)
		{}
		/// <summary>
		/// Draws one cell in order: fill, then content under the clip chosen by CellClip, then
		/// borders. The clip is reset before the borders so lines on the cell edge are not cut by a
		/// padding clip. CellClip values other than Cell and Padding leave the clip unset.
		/// </summary>
		public virtual void OnPrintCell(PrintCellEventArgs args) 
		{
			GraphicsState gs = args.Graphics.Save();
			
			CallPrintCellFill(args);
			
			switch (CellClip)
			{
				case CellClipMode.Cell:
					args.Graphics.SetClip(args.CellBounds);
					break;
				case CellClipMode.Padding:
					args.Graphics.SetClip(args.CellPaddingBounds);
					break;
			}
			try
			{
				// The finally block resets the clip even if the content handler throws.
				CallPrintCellContent(args);
			}
			finally
			{
				args.Graphics.ResetClip();
			}
			CallPrintCellBorders(args);
			// Restores any transform or setting the handlers changed, so the next cell starts from
			// the saved state.
			args.Graphics.Restore(gs);
		}
		public virtual void OnPrintCellFill(PrintCellEventArgs args)
		{
			using (Brush b = new SolidBrush(args.CellLayout.BackColor))
			{
				args.Graphics.FillRectangle(b, args.CellBounds);
			}
		}
		public virtual void OnPrintCellBorders(PrintCellEventArgs args)
		{
			Pen p = new Pen(args.CellLayout.Borders.Color, args.CellLayout.Borders.Width);
			p.DashStyle = args.CellLayout.Borders.Style;
			
			// IsRectangle draws all four edges at once; otherwise each side is drawn only when its
			// own flag is set.
			if (args.CellLayout.Borders.IsRectangle)
				args.Graphics.DrawRectangle(p, args.CellBounds);
			else
			{
				if (args.CellLayout.Borders.Left)
				{
					args.Graphics.DrawLine(p, args.CellBounds.Location, new Point(args.CellBounds.Left, args.CellBounds.Bottom));
				}
				if (args.CellLayout.Borders.Top)
					args.Graphics.DrawLine(p, args.CellBounds.Location, new Point(args.CellBounds.Right, args.CellBounds.Top));
				if (args.CellLayout.Borders.Right)
					args.Graphics.DrawLine(p, new Point(args.CellBounds.Right, args.CellBounds.Top), new Point(args.CellBounds.Right, args.CellBounds.Bottom));
				if (args.CellLayout.Borders.Bottom)
					args.Graphics.DrawLine(p, new Point(args.CellBounds.Left, args.CellBounds.Bottom), new Point(args.CellBounds.Right, args.CellBounds.Bottom));
			}
			p.Dispose();
		}
		public virtual void OnPrintCellContent(PrintCellEventArgs args)
		{}
		public virtual void OnCellLayout(CellLayoutEventArgs args)
		{
			// OnPrintContent already seeds args.Layout with a copy of DefaultLayout, so this
			// default replaces it with a fresh copy.
			args.Layout = new CellLayout(DefaultLayout);
		}
		#endregion
		
		/// <summary>
		/// PS, ColumnsData and Span persist across the pages of one print run.
		/// </summary>
		PrintSave PS = new PrintSave();
		ColumnsList ColumnsData = new ColumnsList();
		SpanList Span = new SpanList();
		
		public override void OnBeginPrintProvider(PrintNotificationEventArgs args)
		{
			// Clears the column measurements and position at the start of a run, so the next
			// OnPrintContent measures the columns again.
			ColumnsData.Clear();

			PS.CurrentCol = 0;
			PS.CurrentRow = 0;
		}
		
		#region Span processing
		/// <summary>
		/// Combines absolute padding, converted from its unit by Service.ConvertSize, with relative
		/// padding given as a percentage of the cell size. For a cell 200 wide, with converted left
		/// and right padding of 5 and relative left and right padding of 10, the area starts 5 + 20
		/// in and is 200 - 5 - 5 - 40 = 150 wide. Integer division drops fractions.
		/// </summary>
		private Rectangle GetCellPadding(PrintContentEventArgs args, CellPadding padding, Rectangle cellBounds)
		{
			int paddingLeft = Service.ConvertSize(args, padding.Left, padding.Unit);
			int paddingTop = Service.ConvertSize(args, padding.Top, padding.Unit);

			return new Rectangle(
				cellBounds.Left + paddingLeft + padding.Relative.Left * cellBounds.Width / 100,
				cellBounds.Top + paddingTop + padding.Relative.Top * cellBounds.Height / 100,
				cellBounds.Width - paddingLeft - Service.ConvertSize(args, padding.Right, padding.Unit) - (padding.Relative.Left + padding.Relative.Right) * cellBounds.Width / 100,
				cellBounds.Height - paddingTop - Service.ConvertSize(args, padding.Bottom, padding.Unit) - (padding.Relative.Top + padding.Relative.Bottom) * cellBounds.Height / 100
			);
		}
		/// <summary>
		/// Called at the last column printed on a page, for spans that reach past it. Clip mode
		/// shortens such a part to end at column c. Split mode also shortens it. When the part is
		/// already placed on this page, Split mode also adds a continuation part starting at column
		/// c+1, with position (-1,-1) and ColumnPortion raised by one; that part is placed when its
		/// column is printed on a later page.
		/// </summary>
		private void CheckColSpan(PrintContentEventArgs args, int c, int r)
		{
			switch (SpanMode)
			{
				case SpanMode.Clip:
					foreach (SpanData data in Span)
					{
						SpanState st = data.State(c, r);
						if (
							(st == SpanState.Begin ||
								st == SpanState.Span) &&
							data.EndCol > c)
						{
							data.EndCol = c;
							CellSpanChangedEventArgs changedArgs = new CellSpanChangedEventArgs(args, data.BeginCol, data.BeginRow, data.ColumnPortion, data.RowPortion, c - data.BeginCol + 1, data.EndRow - data.BeginRow + 1, SpanChangeAction.Modified);
							
							CallCellSpanChanged(changedArgs);
						}
					}
					break;
				case SpanMode.Split:
					// New parts are collected here and added after the loop, because adding to
					// Span while enumerating it would throw.
					SpanList splitSpanData = new SpanList();
					foreach (SpanData data in Span)
					{
						SpanState st = data.State(c, r);
						if (
							(st == SpanState.Begin ||
								st == SpanState.Span) &&
							data.EndCol > c)
						{
							// A part with no position yet has not been drawn, so no continuation
							// is added and only its portion counter advances.
							if (
								data.BeginPosition.X != -1 &&
								data.BeginPosition.Y != -1)
							{
								SpanData sd = new SpanData(-1, -1, data.BeginCol, data.BeginRow, c + 1, data.PartBeginRow, data.EndCol, data.EndRow, ColumnsData);
								sd.RowPortion = data.RowPortion;
								sd.ColumnPortion = data.ColumnPortion + 1;
								
								splitSpanData.Add(sd);
								CellSpanChangedEventArgs changedArgs = new CellSpanChangedEventArgs(args, sd.BeginCol, sd.BeginRow, sd.ColumnPortion, sd.RowPortion, c - sd.BeginCol + 1, sd.EndRow - sd.BeginRow + 1, SpanChangeAction.Created);
								CallCellSpanChanged(changedArgs);
							}
							else
								data.ColumnPortion += 1;

							data.EndCol = c;
							CellSpanChangedEventArgs changedArgs2 = new CellSpanChangedEventArgs(args, data.BeginCol, data.BeginRow, data.ColumnPortion, data.RowPortion, c - data.BeginCol + 1, data.EndRow - data.BeginRow + 1, SpanChangeAction.Modified);
							CallCellSpanChanged(changedArgs2);
						}
					}
					Span.AddRange(splitSpanData);
					break;
			}
		}
		/// <summary>
		/// Row counterpart of CheckColSpan, run for each column of the block on the last row
		/// printed on a page; continuation parts start at row r+1.
		/// </summary>
		private void CheckRowSpan(PrintContentEventArgs args, int c, int r)
		{
			switch (SpanMode)
			{
				case SpanMode.Clip:
					foreach (SpanData data in Span)
					{
						SpanState st = data.State(c, r);
						if (
							(st == SpanState.Begin ||
								st == SpanState.Span) &&
							data.EndRow > r)
						{
							data.EndRow = r;
							CellSpanChangedEventArgs changedArgs = new CellSpanChangedEventArgs(args, data.BeginCol, data.BeginRow, data.ColumnPortion, data.RowPortion, data.EndCol - data.BeginCol + 1, r - data.BeginRow + 1, SpanChangeAction.Modified);
							
							CallCellSpanChanged(changedArgs);
						}
					}
					break;
				case SpanMode.Split:
					SpanList splitSpanData = new SpanList();
					foreach (SpanData data in Span)
					{
						SpanState st = data.State(c, r);
						if (
							(st == SpanState.Begin ||
								st == SpanState.Span) &&
							data.EndRow > r)
						{
							if (
								data.BeginPosition.X != -1 &&
								data.BeginPosition.Y != -1)
							{
								SpanData sd = new SpanData(-1, -1, data.BeginCol, data.BeginRow, data.PartBeginCol, r + 1, data.EndCol, data.EndRow, ColumnsData);
								sd.ColumnPortion = data.ColumnPortion;
								sd.RowPortion = data.RowPortion + 1;

								splitSpanData.Add(sd);
								CellSpanChangedEventArgs changedArgs = new CellSpanChangedEventArgs(args, sd.BeginCol, sd.BeginRow, sd.ColumnPortion, sd.RowPortion, c - sd.BeginCol + 1, sd.EndRow - sd.BeginRow + 1, SpanChangeAction.Created);
								CallCellSpanChanged(changedArgs);
							}
							else
								data.RowPortion += 1;

							data.EndRow = r;
							CellSpanChangedEventArgs changedArgs2 = new CellSpanChangedEventArgs(args, data.BeginCol, data.BeginRow, data.ColumnPortion, data.RowPortion, data.EndCol - data.BeginCol + 1, r - data.BeginRow + 1, SpanChangeAction.Modified);
							
							CallCellSpanChanged(changedArgs2);
						}
					}
					Span.AddRange(splitSpanData);
					break;
			}
		}
		/// <summary>
		/// Draws every part that ends at cell (c,r), looping because more than one part may end
		/// there. The bounds run from the part's BeginPosition to the far edges of the current
		/// cell. With BeginPosition (100,200), l = 250, width 50, t = 260 and RowHeight 30, the
		/// rectangle is 200 wide and 90 high. Padding and layout come from the end column. Each
		/// drawn part is removed and a Deleted notice is raised.
		/// </summary>
		private void DrawSpan(PrintContentEventArgs args, int c, int r, int l, int t, ColumnData coldata, ref bool moreRows)
		{

			SpanData data;
			while ((data = Span.FindSpan(c, r, SpanState.End)) != null)
			{
				Rectangle cellBounds = new Rectangle(data.BeginPosition.X, data.BeginPosition.Y, l - data.BeginPosition.X + coldata.Width, t - data.BeginPosition.Y + PS.RowHeight);
				PrintCellEventArgs cellArgs = new PrintCellEventArgs(
					args,
					data.BeginCol, data.BeginRow, data.ColumnPortion, data.RowPortion,
					cellBounds,
					GetCellPadding(args, coldata.Layout.Padding, cellBounds), coldata.Layout
				);
				CallPrintCell(cellArgs);

				// A span that reports no more rows clears moreRows, which ends the row loop for
				// this page.
				moreRows &= cellArgs.HasMoreRows;
				
				Span.Remove(data);
				CellSpanChangedEventArgs changedArgs = new CellSpanChangedEventArgs(args, data.BeginCol, data.BeginRow, data.ColumnPortion, data.RowPortion, c - data.BeginCol + 1, data.EndRow - data.BeginRow + 1, SpanChangeAction.Deleted);
				CallCellSpanChanged(changedArgs);
			}
		}
		#endregion
		/// <summary>
		/// Prints one page of the grid and sets ContinuePrint.Again while rows or column blocks
		/// remain.
		/// </summary>
		public override void OnPrintContent(PrintContentEventArgs args)
		{
			bool more = false;
			bool moreRows = false;

			// Columns are measured only on the first call. MeasureColumn is raised with a rising
			// index until a handler clears HasMoreColumns, and each column is added before that
			// check, so at least one column is recorded.
			if (args.ProviderContent == 0)
			{
				for (int i = 0; ; i++)
				{
					MeasureColumnEventArgs measureArgs = new MeasureColumnEventArgs(args, i, -1, -1, -1);
					CallMeasureColumn(measureArgs);
					ColumnData columnData = new ColumnData();
					columnData.Width = Service.ConvertSize(args, measureArgs.Width, measureArgs.Unit);
					columnData.BeginFromNewPage = measureArgs.BeginFromNewPage;
					// A column wider than the page is narrowed to fit, so every column block holds
					// at least one column.
					if (columnData.Width > args.ContentBounds.Width)
						columnData.Width = args.ContentBounds.Width;
					ColumnsData.Add(columnData);
					if (!measureArgs.HasMoreColumns)
						break;
				}
			}
			
			if (ColumnsData.Count == 0)
			{
				// With no columns the provider is marked skipped so printing can move on.
				args.Skipped = true;
				args.ContinuePrint = ContinuePrint.PrintContinue;
			}

			int l = args.ContentBounds.Left;
			int t = args.ContentBounds.Top;

			// Drops columns from the right until the rest fit: widths 300, 300 and 300 on a
			// 700-wide area total 900, then 600 with EndCol at 1. Because every width is capped,
			// EndCol never falls below BeginCol.
			int widthTotal = 0;
			for (int index = PS.BeginCol; index < ColumnsData.Count; index++)
				widthTotal += ColumnsData[index].Width;
			PS.EndCol = ColumnsData.Count - 1;
			while (widthTotal > args.ContentBounds.Width)
			{
				widthTotal -= ColumnsData[PS.EndCol].Width;
				PS.EndCol--;
			}
			// A column that asks to begin a new page ends the block just before it, unless it is
			// the block's first column.
			for (int index = PS.BeginCol + 1; index <= PS.EndCol; index++)
			{
				if (ColumnsData[index].BeginFromNewPage)
				{
					PS.EndCol = index - 1;
					break;
				}
			}

			// True when the grid is split across pages horizontally.
			PS.MultiPageColumns = (PS.BeginCol > 0) || (PS.EndCol < ColumnsData.Count - 1);

			// When PageProvider is nonzero, a multi-page grid is not started on this page; a new
			// page is requested instead.
			if (args.PageProvider != 0 && PS.MultiPageColumns)
			{
				PS.NewPageForced = true;
				args.ContinuePrint = ContinuePrint.Again;
				return;
			}
			else
			{
				PS.BeginRow = PS.CurrentRow;
				do
				{
					bool newPageRequest = false;

					// Measures the row across all columns, not just the block, so every block gets
					// the same height for the row. Each column's layout comes from CellLayout and
					// its height from MeasureRow plus vertical padding, and the tallest column
					// sets the height.
					if (PS.CurrentCol == 0) 
					{
						PS.RowHeight = 0;
						int j = 0;
						foreach (ColumnData data in ColumnsData)
						{
							CellLayoutEventArgs cellLayoutEventArgs = new CellLayoutEventArgs(args, j, PS.CurrentRow, -1, -1);
							cellLayoutEventArgs.Layout = new CellLayout(DefaultLayout);
							CallCellLayout(cellLayoutEventArgs);
							
							data.Layout = new CellLayout(cellLayoutEventArgs.Layout);
							
							MeasureRowEventArgs measureArgs = new MeasureRowEventArgs(args, j, PS.CurrentRow, -1, -1,
							                                                      data.Layout,
							                                                      data.Width - data.Layout.Padding.Diff(args).Width);
							CallMeasureRow(measureArgs);
							newPageRequest |= measureArgs.BeginFromNewPage;
							int h = Service.ConvertSize(args, measureArgs.Height, measureArgs.Unit) + data.Layout.Padding.Diff(args).Height;
							if (h > PS.RowHeight) 
								PS.RowHeight = h;
							
							j++;
						}
						
						// A row taller than the page moves to a new page when PageContent is
						// nonzero; otherwise it is cut to the page height so it can still print.
						if (PS.RowHeight > args.ContentBounds.Height)
							if (args.PageContent > 0)
							{
								PS.NewPageForced = true;
								args.ContinuePrint = ContinuePrint.Again;
								return;
							}
							else
								PS.RowHeight = args.ContentBounds.Height;
						
						// A row that doesn't fit below t ends this page; the break skips printing
						// it and goes on to cut and draw spans at the row before it.
						if (t + PS.RowHeight > args.ContentBounds.Bottom)
						{
							PS.NewPageForced = true;
							args.ContinuePrint = ContinuePrint.Again;
							break;
						}
						
						// A MeasureRow request for a new page is honored once: NewPageForced is
						// set before returning, so on the next call the same row prints instead of
						// asking again.
						if (newPageRequest && !PS.NewPageForced)
						{
							PS.NewPageForced = true;
							args.ContinuePrint = ContinuePrint.Again;
							return;
						}
						else
							PS.NewPageForced = false;
					}
					
					// Column index -1 in row events means the row starts or ends at the grid's
					// edge; otherwise the index of the block's first or last column is passed.
					if (PS.BeginCol == 0)
						CallBeginPrintRow(new CellEventArgs(args, -1, PS.CurrentRow, -1, -1));
					else
						CallBeginPrintRow(new CellEventArgs(args, PS.BeginCol, PS.CurrentRow, -1, -1));
					moreRows = true;
					l = args.ContentBounds.Left;
					for (int j = PS.BeginCol; j <= PS.EndCol; j++)
					{
						ColumnData data = ColumnsData[j];
						// Places span parts whose first cell on this page is here and that have no
						// position yet, such as continuations made by a split.
						foreach (SpanData spand in Span)
							if (
							    spand.PartBeginCol == j &&
							    spand.PartBeginRow == PS.CurrentRow &&
							    (spand.BeginPosition.X == -1 || spand.BeginPosition.Y == -1))
								spand.BeginPosition = new Point(l, t);
						// Only a free cell may start a span, and a span of 1 by 1 records nothing.
						if (Span.IsState(j, PS.CurrentRow, SpanState.None))
						{
							CellSpanEventArgs spanArgs = new CellSpanEventArgs(args, j, PS.CurrentRow, -1, -1);
							CallCellSpan(spanArgs);
							if (spanArgs.ColumnSpan > 1 || spanArgs.RowSpan > 1)
							{
								SpanData sd = new SpanData(l, t, j, PS.CurrentRow, j, PS.CurrentRow, j + spanArgs.ColumnSpan - 1, PS.CurrentRow + spanArgs.RowSpan - 1, ColumnsData);
								Span.Add(sd);
							}
						}

						// Checked again because a span just created here covers this cell.
						if (Span.IsState(j, PS.CurrentRow, SpanState.None))
						{
							Rectangle cellBounds = new Rectangle(l, t, data.Width, PS.RowHeight);
							PrintCellEventArgs cellArgs = new PrintCellEventArgs(
								args,
								j, PS.CurrentRow, -1, -1,
								cellBounds,
								GetCellPadding(args, data.Layout.Padding, cellBounds), data.Layout
							);
							CallPrintCell(cellArgs);
							// Cancel and Skipped are copied from each plain cell in turn, so the
							// last plain cell of the block decides them.
							args.Cancel = cellArgs.Cancel;
							args.Skipped = cellArgs.Skipped;
							moreRows &= cellArgs.HasMoreRows;
						}
						else
						{
							// At the page's right edge, spans that go further are cut before
							// drawing, so their part on this page ends here.
							if (j == PS.EndCol)
								CheckColSpan(args, j, PS.CurrentRow);
							DrawSpan(args, j, PS.CurrentRow, l, t, data, ref moreRows);
						}
						l += data.Width;
					}
					
					more = PS.EndCol < ColumnsData.Count - 1;
					if (!more)
						CallEndPrintRow(new CellEventArgs(args, -1, PS.CurrentRow, -1, -1));
					else
						CallEndPrintRow(new CellEventArgs(args, PS.EndCol, PS.CurrentRow, -1, -1));
					
					t += PS.RowHeight;
					PS.CurrentRow++;
				} while (moreRows && (t < args.ContentBounds.Bottom));
				
				// After the last row, spans that go further down are cut at it and then drawn,
				// using t - RowHeight as that row's top.
				for (int i = PS.BeginCol; i <= PS.EndCol; i++)
					CheckRowSpan(args, i, PS.CurrentRow - 1);
				l = args.ContentBounds.Left;
				for (int i = PS.BeginCol; i <= PS.EndCol; i++)
				{
					DrawSpan(args, i, PS.CurrentRow - 1, l, t - PS.RowHeight, ColumnsData[i], ref moreRows);
					l += ColumnsData[i].Width;
				}
				// If more column blocks remain, the next page restarts at this page's first row
				// with the next block; otherwise the column state resets so the next rows start
				// from column 0.
				if (more)
				{
					PS.CurrentRow = PS.BeginRow;
					PS.BeginCol = PS.EndCol + 1;
				}
				else
				{
					PS.CurrentCol = 0;
					PS.BeginCol = 0;
					PS.EndCol = 0;
				}
				if (moreRows || more)
				{
					PS.NewPageForced = true;
					args.ContinuePrint = ContinuePrint.Again;
				}
				else
				{
					// When the grid is done, the content area handed on shrinks. A multi-page grid
					// leaves a zero-height area at the bottom. Otherwise only the space below the
					// last row is kept: Top 100, Height 500 and t 340 give Top 340 and Height 260.
					if (PS.MultiPageColumns)
						args.ContentBounds = new Rectangle(args.ContentBounds.Left, args.ContentBounds.Bottom, args.ContentBounds.Width, 0);
					else
						args.ContentBounds = new Rectangle(args.ContentBounds.Left, args.ContentBounds.Top + (t - args.ContentBounds.Top), args.ContentBounds.Width, args.ContentBounds.Height - (t - args.ContentBounds.Top));
					args.ContinuePrint = ContinuePrint.PrintContinue;
				}
			}
		}
	}
}
