// Stand-in for the SourceGrid2 grid control (not served by any registry), written from the calls
// of P3 Toolkit only: a grid of cells with fixed rows and columns that stay in view while the
// rest scrolls, row spans, click selection, in-place editing and the events the forms use.
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using SourceGrid2.Cells.Real;
using SourceGrid2.Cells.Virtual;

namespace SourceGrid2
{
	public enum ContextMenuStyle { None }

	public enum GridSelectionMode { Cell, Row }

	[Flags]
	public enum AutoSizeMode
	{
		None = 0,
		EnableAutoSize = 1,
		EnableStretch = 2,
		Default = EnableAutoSize | EnableStretch
	}

	[Flags]
	public enum GridSpecialKeys
	{
		None = 0,
		Ctrl_C = 1,
		Ctrl_V = 2,
		Ctrl_X = 4,
		Delete = 8,
		Arrows = 16,
		Tab = 32,
		PageDownUp = 64,
		Enter = 128,
		Escape = 256,
		Control = 512,
		Shift = 1024,
		Default = Ctrl_C | Ctrl_V | Ctrl_X | Delete | Arrows | Tab | PageDownUp | Enter | Escape | Control | Shift
	}

	public struct Position
	{
		public static readonly Position Empty = new Position(-1, -1);

		private readonly int m_Row;
		private readonly int m_Column;

		public Position(int row, int column)
		{
			m_Row = row;
			m_Column = column;
		}

		public int Row { get { return m_Row; } }
		public int Column { get { return m_Column; } }

		public bool IsEmpty()
		{
			return m_Row < 0 || m_Column < 0;
		}
	}

	public class ColumnInfo
	{
		private readonly Grid m_Grid;
		private int m_Width = 50;

		internal ColumnInfo(Grid grid, int index)
		{
			m_Grid = grid;
			Index = index;
			AutoSizeMode = AutoSizeMode.Default;
		}

		public int Index { get; internal set; }

		public AutoSizeMode AutoSizeMode { get; set; }

		public int Width
		{
			get { return m_Width; }
			set { m_Width = value; m_Grid.LayoutGrid(); }
		}

		/// <summary>
		/// Fits the width to the widest text in the column; false leaves the fixed rows out.
		/// </summary>
		public void AutoSize(bool p_IncludeFixedRows)
		{
			int width = m_Grid.AutoSizeMinWidth;
			for (int row = p_IncludeFixedRows ? 0 : m_Grid.FixedRows; row < m_Grid.RowsCount; row++)
			{
				Cell cell = m_Grid[row, Index];
				if (cell != null)
					width = Math.Max(width, cell.PreferredWidth(m_Grid.Font));
			}
			Width = width;
		}
	}

	public class RowInfo
	{
		private readonly Grid m_Grid;
		private int m_Height = 20;

		internal RowInfo(Grid grid, int index)
		{
			m_Grid = grid;
			Index = index;
		}

		public int Index { get; internal set; }

		public int Height
		{
			get { return m_Height; }
			set { m_Height = value; m_Grid.LayoutGrid(); }
		}
	}

	public class ColumnInfoCollection : IEnumerable
	{
		internal readonly ArrayList m_List = new ArrayList();

		public int Count { get { return m_List.Count; } }

		public ColumnInfo this[int index] { get { return (ColumnInfo)m_List[index]; } }

		public IEnumerator GetEnumerator() { return m_List.GetEnumerator(); }
	}

	public class RowInfoCollection : IEnumerable
	{
		internal readonly ArrayList m_List = new ArrayList();

		public int Count { get { return m_List.Count; } }

		public RowInfo this[int index] { get { return (RowInfo)m_List[index]; } }

		public IEnumerator GetEnumerator() { return m_List.GetEnumerator(); }
	}

	public class SelectionChangeEventArgs : EventArgs
	{
	}

	public delegate void SelectionChangeEventHandler(object sender, SelectionChangeEventArgs e);

	/// <summary>
	/// The selected cells of a grid: a clicked cell, or its row with GridSelectionMode.Row.
	/// </summary>
	public class Selection
	{
		private readonly Grid m_Grid;
		private readonly ArrayList m_Cells = new ArrayList();

		internal Selection(Grid grid)
		{
			m_Grid = grid;
			EnableMultiSelection = true;
			SelectionMode = GridSelectionMode.Cell;
		}

		public event SelectionChangeEventHandler SelectionChange;

		public Grid Grid { get { return m_Grid; } }

		public bool EnableMultiSelection { get; set; }

		public GridSelectionMode SelectionMode { get; set; }

		public CellVirtualCollection GetCells()
		{
			return new CellVirtualCollection(m_Cells);
		}

		public void Clear()
		{
			if (m_Cells.Count > 0)
			{
				m_Cells.Clear();
				OnSelectionChange();
			}
		}

		internal bool Contains(Cell cell)
		{
			return m_Cells.Contains(cell);
		}

		internal void Remove(Cell cell)
		{
			if (m_Cells.Contains(cell))
			{
				m_Cells.Remove(cell);
				OnSelectionChange();
			}
		}

		/// <summary>
		/// Selects the cell (or its row); the earlier selection is kept only for a Ctrl click
		/// while multi selection is enabled.
		/// </summary>
		internal void Select(Cell cell, bool p_Add)
		{
			if (!(p_Add && EnableMultiSelection))
				m_Cells.Clear();
			if (SelectionMode == GridSelectionMode.Row)
			{
				for (int col = 0; col < m_Grid.ColumnsCount; col++)
					if (m_Grid[cell.Row, col] != null && !m_Cells.Contains(m_Grid[cell.Row, col]))
						m_Cells.Add(m_Grid[cell.Row, col]);
			}
			else if (!m_Cells.Contains(cell))
			{
				m_Cells.Add(cell);
			}
			OnSelectionChange();
		}

		private void OnSelectionChange()
		{
			m_Grid.ScrollablePanel.Invalidate();
			if (SelectionChange != null)
				SelectionChange(this, new SelectionChangeEventArgs());
		}
	}

	/// <summary>
	/// The panel that shows the cells. Mouse presses go first to the grid (focus cell and
	/// selection, then the grid's MouseDown) and then to this panel's own MouseDown handlers.
	/// </summary>
	public class GridSubPanel : Panel
	{
		private readonly Grid m_Grid;
		private DataObject m_DragData = null;
		private DragDropEffects m_DragAllowed = DragDropEffects.None;
		private DragDropEffects m_DragEffect = DragDropEffects.None;
		private Point m_DragStart;
		private GridSubPanel m_DragTarget = null;

		internal GridSubPanel(Grid grid)
		{
			m_Grid = grid;
			SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint
				| ControlStyles.OptimizedDoubleBuffer | ControlStyles.Selectable, true);
			TabStop = true;
		}

		public Grid Grid { get { return m_Grid; } }

		public Point PointPanelToGrid(Point p_Point)
		{
			return new Point(p_Point.X + Left, p_Point.Y + Top);
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			m_Grid.PaintCells(e.Graphics);
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			Focus();
			m_Grid.PanelMouseDown(e);
			base.OnMouseDown(e);
		}

		/// <summary>
		/// Starts dragging the data from this panel while the mouse button is held; the panels
		/// under the mouse that allow drops get DragEnter, DragOver, DragLeave and, on release,
		/// DragDrop with screen coordinates. It returns at once with None.
		/// </summary>
		public new DragDropEffects DoDragDrop(object p_Data, DragDropEffects p_Allowed)
		{
			// Control.DoDragDrop, which this method hides, runs the whole drag before it returns
			// the effect that was performed, and it can drop into any window. Here, callers get
			// None back before any drop happens, and only panels of this window take part.
			m_DragData = new DataObject(p_Data);
			m_DragAllowed = p_Allowed;
			m_DragEffect = DragDropEffects.None;
			m_DragStart = MousePosition;
			m_DragTarget = null;
			Capture = true;
			return DragDropEffects.None;
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove(e);
			if (m_DragData == null)
				return;
			Point screen = PointToScreen(e.Location);
			Size moved = new Size(Math.Abs(screen.X - m_DragStart.X), Math.Abs(screen.Y - m_DragStart.Y));
			if (m_DragTarget == null && moved.Width <= SystemInformation.DragSize.Width && moved.Height <= SystemInformation.DragSize.Height)
				return;
			GridSubPanel target = PanelAt(screen);
			if (target != m_DragTarget)
			{
				if (m_DragTarget != null)
					m_DragTarget.OnDragLeave(EventArgs.Empty);
				m_DragTarget = target;
				m_DragEffect = DragDropEffects.None;
				if (target != null)
					m_DragEffect = target.RaiseDrag(0, m_DragData, screen, m_DragAllowed, m_DragEffect);
			}
			if (target != null)
				m_DragEffect = target.RaiseDrag(1, m_DragData, screen, m_DragAllowed, m_DragEffect);
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			if (m_DragData != null)
			{
				if (m_DragTarget != null && m_DragEffect != DragDropEffects.None)
					m_DragTarget.RaiseDrag(2, m_DragData, PointToScreen(e.Location), m_DragAllowed, m_DragEffect);
				m_DragData = null;
				m_DragTarget = null;
				Capture = false;
			}
			base.OnMouseUp(e);
		}

		/// <summary>
		/// The panel that allows drops under a screen point, in this panel's window.
		/// </summary>
		private GridSubPanel PanelAt(Point p_Screen)
		{
			Control control = TopLevelControl;
			Control child = control;
			while (child != null)
			{
				control = child;
				child = control.GetChildAtPoint(control.PointToClient(p_Screen));
			}
			GridSubPanel panel = control as GridSubPanel;
			return (panel != null && panel.AllowDrop) ? panel : null;
		}

		/// <summary>
		/// Raises DragEnter (0), DragOver (1) or DragDrop (2) and returns the effect it sets.
		/// </summary>
		private DragDropEffects RaiseDrag(int p_Event, IDataObject p_Data, Point p_Screen, DragDropEffects p_Allowed, DragDropEffects p_Effect)
		{
			// The key state is always 0 here. A WinForms drag reports the held mouse buttons and
			// the Shift, Ctrl and Alt keys, so a handler here that picks copy or move by a
			// modifier key never sees one held.
			DragEventArgs e = new DragEventArgs(p_Data, 0, p_Screen.X, p_Screen.Y, p_Allowed, p_Effect);
			if (p_Event == 0)
				OnDragEnter(e);
			else if (p_Event == 1)
				OnDragOver(e);
			else
				OnDragDrop(e);
			return e.Effect;
		}

		protected override void OnDoubleClick(EventArgs e)
		{
			base.OnDoubleClick(e);
			m_Grid.PanelDoubleClick(e);
		}

		protected override void OnMouseWheel(MouseEventArgs e)
		{
			base.OnMouseWheel(e);
			m_Grid.ScrollBy(0, -e.Delta / 120 * 3 * Font.Height);
		}

		protected override void OnKeyDown(KeyEventArgs e)
		{
			base.OnKeyDown(e);
			if ((e.KeyCode == Keys.Enter || e.KeyCode == Keys.F2) && m_Grid.FocusCell != null)
				m_Grid.BeginEdit(m_Grid.FocusCell, null);
		}

		protected override void OnKeyPress(KeyPressEventArgs e)
		{
			base.OnKeyPress(e);
			if (m_Grid.FocusCell != null && m_Grid.FocusCell.Editor != null && m_Grid.FocusCell.Editor.IsValidChar(e.KeyChar))
				m_Grid.BeginEdit(m_Grid.FocusCell, e.KeyChar.ToString());
		}
	}

	public class Grid : UserControl
	{
		private Cell[,] m_Cells = new Cell[0, 0];
		private readonly RowInfoCollection m_Rows = new RowInfoCollection();
		private readonly ColumnInfoCollection m_Columns = new ColumnInfoCollection();
		private readonly GridSubPanel m_Panel;
		private readonly HScrollBar m_HScroll = new HScrollBar();
		private readonly VScrollBar m_VScroll = new VScrollBar();
		private readonly Selection m_Selection;
		private int m_FixedRows = 0;
		private int m_FixedColumns = 0;
		private Cell m_FocusCell = null;
		private EditTextBox m_EditBox = null;
		private Cell m_EditCell = null;

		public Grid()
		{
			m_Panel = new GridSubPanel(this);
			m_Selection = new Selection(this);
			m_HScroll.Visible = false;
			m_VScroll.Visible = false;
			m_HScroll.ValueChanged += new EventHandler(ScrollValueChanged);
			m_VScroll.ValueChanged += new EventHandler(ScrollValueChanged);
			Controls.Add(m_Panel);
			Controls.Add(m_HScroll);
			Controls.Add(m_VScroll);
			AutoSizeMinHeight = 10;
			AutoSizeMinWidth = 10;
			SpecialKeys = GridSpecialKeys.Default;
			LayoutGrid();
		}

		#region Properties set by the designer
		public int AutoSizeMinHeight { get; set; }
		public int AutoSizeMinWidth { get; set; }
		public bool AutoStretchColumnsToFitWidth { get; set; }
		public bool AutoStretchRowsToFitHeight { get; set; }
		public ContextMenuStyle ContextMenuStyle { get; set; }
		public bool CustomSort { get; set; }
		public bool GridToolTipActive { get; set; }
		public GridSpecialKeys SpecialKeys { get; set; }
		#endregion

		public GridSubPanel ScrollablePanel { get { return m_Panel; } }

		public Selection Selection { get { return m_Selection; } }

		public Cell FocusCell { get { return m_FocusCell; } }

		public RowInfoCollection Rows { get { return m_Rows; } }

		public ColumnInfoCollection Columns { get { return m_Columns; } }

		public int RowsCount
		{
			get { return m_Rows.Count; }
			set { Redim(value, ColumnsCount); }
		}

		public int ColumnsCount
		{
			get { return m_Columns.Count; }
			set { Redim(RowsCount, value); }
		}

		public int FixedRows
		{
			get { return m_FixedRows; }
			set { m_FixedRows = value; LayoutGrid(); }
		}

		public int FixedColumns
		{
			get { return m_FixedColumns; }
			set { m_FixedColumns = value; LayoutGrid(); }
		}

		public Cell this[int row, int col]
		{
			get { return m_Cells[row, col]; }
			set
			{
				Cell old = m_Cells[row, col];
				if (old != null)
					Detach(old);
				m_Cells[row, col] = value;
				if (value != null)
					value.Attach(this, row, col);
				m_Panel.Invalidate();
			}
		}

		/// <summary>
		/// Sets the number of rows and columns; the cells and sizes that still fit are kept.
		/// </summary>
		public void Redim(int rows, int cols)
		{
			EndEdit(false);
			Cell[,] cells = new Cell[rows, cols];
			for (int row = 0; row < m_Rows.Count; row++)
			{
				for (int col = 0; col < m_Columns.Count; col++)
				{
					if (row < rows && col < cols)
						cells[row, col] = m_Cells[row, col];
					else if (m_Cells[row, col] != null)
						Detach(m_Cells[row, col]);
				}
			}
			m_Cells = cells;
			while (m_Rows.Count > rows)
				m_Rows.m_List.RemoveAt(m_Rows.Count - 1);
			while (m_Rows.Count < rows)
				m_Rows.m_List.Add(new RowInfo(this, m_Rows.Count));
			while (m_Columns.Count > cols)
				m_Columns.m_List.RemoveAt(m_Columns.Count - 1);
			while (m_Columns.Count < cols)
				m_Columns.m_List.Add(new ColumnInfo(this, m_Columns.Count));
			LayoutGrid();
		}

		public void RemoveCell(int row, int col)
		{
			this[row, col] = null;
		}

		/// <summary>
		/// Fits the EnableAutoSize columns to their text and every row to the font, then
		/// stretches the columns if AutoStretchColumnsToFitWidth is set.
		/// </summary>
		public new void AutoSize()
		{
			foreach (ColumnInfo column in m_Columns)
				if ((column.AutoSizeMode & SourceGrid2.AutoSizeMode.EnableAutoSize) != 0)
					column.AutoSize(true);
			foreach (RowInfo row in m_Rows)
				row.Height = Math.Max(AutoSizeMinHeight, Font.Height + 6);
			StretchColumns();
		}

		/// <summary>
		/// The cell at a point in the grid's client area; a point inside a row span gives the
		/// spanning cell's position.
		/// </summary>
		public Position PositionAtPoint(Point p_Point)
		{
			int col = IndexAt(p_Point.X, m_FixedColumns, m_HScroll.Visible ? m_HScroll.Value : 0, false);
			int row = IndexAt(p_Point.Y, m_FixedRows, m_VScroll.Visible ? m_VScroll.Value : 0, true);
			if (row < 0 || col < 0)
				return Position.Empty;
			for (int r = row; r >= 0; r--)
				if (m_Cells[r, col] != null)
					return (r + m_Cells[r, col].RowSpan > row) ? new Position(r, col) : new Position(row, col);
			return new Position(row, col);
		}

		public bool IsCellVisible(Cell p_Cell)
		{
			if (p_Cell == null || p_Cell.Grid != this)
				return true;
			Rectangle rect = CellRectangle(p_Cell);
			Rectangle view = ScrollableView();
			bool colVisible = p_Cell.Column < m_FixedColumns || (rect.Left >= view.Left && rect.Right <= view.Right);
			bool rowVisible = p_Cell.Row < m_FixedRows || (rect.Top >= view.Top && rect.Bottom <= view.Bottom);
			return colVisible && rowVisible;
		}

		public void ShowCell(Cell p_Cell)
		{
			if (IsCellVisible(p_Cell))
				return;
			Rectangle rect = CellRectangle(p_Cell);
			Rectangle view = ScrollableView();
			int dx = 0, dy = 0;
			if (p_Cell.Column >= m_FixedColumns)
				dx = rect.Left < view.Left ? rect.Left - view.Left : Math.Max(0, rect.Right - view.Right);
			if (p_Cell.Row >= m_FixedRows)
				dy = rect.Top < view.Top ? rect.Top - view.Top : Math.Max(0, rect.Bottom - view.Bottom);
			ScrollBy(dx, dy);
		}

		public override void Refresh()
		{
			m_Panel.Invalidate();
			base.Refresh();
		}

		protected override void OnResize(EventArgs e)
		{
			base.OnResize(e);
			StretchColumns();
			LayoutGrid();
		}

		#region Internals
		internal void InvalidateCell(Cell p_Cell)
		{
			m_Panel.Invalidate();
		}

		internal void ScrollBy(int dx, int dy)
		{
			if (m_HScroll.Visible && dx != 0)
				m_HScroll.Value = Clamp(m_HScroll.Value + dx, 0, m_HScroll.Maximum - m_HScroll.LargeChange + 1);
			if (m_VScroll.Visible && dy != 0)
				m_VScroll.Value = Clamp(m_VScroll.Value + dy, 0, m_VScroll.Maximum - m_VScroll.LargeChange + 1);
		}

		internal void PanelMouseDown(MouseEventArgs e)
		{
			EndEdit(true);
			Point gridPoint = m_Panel.PointPanelToGrid(e.Location);
			Position pos = PositionAtPoint(gridPoint);
			if (!pos.IsEmpty() && m_Cells[pos.Row, pos.Column] != null)
			{
				m_FocusCell = m_Cells[pos.Row, pos.Column];
				m_Selection.Select(m_FocusCell, (ModifierKeys & Keys.Control) != 0);
			}
			OnMouseDown(new MouseEventArgs(e.Button, e.Clicks, gridPoint.X, gridPoint.Y, e.Delta));
		}

		internal void PanelDoubleClick(EventArgs e)
		{
			if (m_FocusCell != null)
				BeginEdit(m_FocusCell, null);
			OnDoubleClick(e);
		}

		/// <summary>
		/// Opens a text box over a cell that has an editor; p_Text replaces the value's text.
		/// </summary>
		internal void BeginEdit(Cell p_Cell, string p_Text)
		{
			if (p_Cell.Editor == null || m_EditBox != null)
				return;
			m_EditCell = p_Cell;
			m_EditBox = new EditTextBox(p_Cell.Editor);
			m_EditBox.Bounds = CellRectangle(p_Cell);
			m_EditBox.Text = p_Text != null ? p_Text : Convert.ToString(p_Cell.Value);
			m_EditBox.KeyDown += new KeyEventHandler(EditBoxKeyDown);
			m_EditBox.Leave += new EventHandler(EditBoxLeave);
			m_Panel.Controls.Add(m_EditBox);
			m_EditBox.Focus();
			m_EditBox.SelectionStart = m_EditBox.Text.Length;
		}

		/// <summary>
		/// Closes the text box; on commit, text that the editor refuses leaves the old value.
		/// </summary>
		internal void EndEdit(bool p_Commit)
		{
			if (m_EditBox == null)
				return;
			EditTextBox box = m_EditBox;
			Cell cell = m_EditCell;
			m_EditBox = null;
			m_EditCell = null;
			object value;
			if (p_Commit && cell.Editor.TryParse(box.Text, out value))
				cell.Value = value;
			m_Panel.Controls.Remove(box);
			box.Dispose();
			m_Panel.Focus();
		}

		private void EditBoxKeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Enter || e.KeyCode == Keys.Escape)
			{
				e.Handled = true;
				EndEdit(e.KeyCode == Keys.Enter);
			}
		}

		private void EditBoxLeave(object sender, EventArgs e)
		{
			EndEdit(true);
		}

		private void Detach(Cell p_Cell)
		{
			if (p_Cell == m_EditCell)
				EndEdit(false);
			if (p_Cell == m_FocusCell)
				m_FocusCell = null;
			m_Selection.Remove(p_Cell);
			p_Cell.Detach();
		}

		private void ScrollValueChanged(object sender, EventArgs e)
		{
			EndEdit(true);
			m_Panel.Invalidate();
		}

		private static int Clamp(int value, int min, int max)
		{
			return Math.Max(min, Math.Min(value, Math.Max(min, max)));
		}

		private int ColumnLeft(int col)
		{
			int x = 0;
			for (int i = 0; i < col; i++)
				x += m_Columns[i].Width;
			return x;
		}

		private int RowTop(int row)
		{
			int y = 0;
			for (int i = 0; i < row; i++)
				y += m_Rows[i].Height;
			return y;
		}

		private int TotalWidth() { return ColumnLeft(m_Columns.Count); }

		private int TotalHeight() { return RowTop(m_Rows.Count); }

		/// <summary>
		/// The index of the column (or row) at a panel coordinate, or -1.
		/// </summary>
		private int IndexAt(int p_Coord, int p_Fixed, int p_Scroll, bool p_Rows)
		{
			int count = p_Rows ? m_Rows.Count : m_Columns.Count;
			int start = 0;
			for (int i = 0; i < count; i++)
			{
				int size = p_Rows ? m_Rows[i].Height : m_Columns[i].Width;
				int offset = i < p_Fixed ? 0 : p_Scroll;
				if (i == p_Fixed && p_Coord < start)
					return -1;
				if (p_Coord >= start - offset && p_Coord < start - offset + size)
					return i;
				start += size;
			}
			return -1;
		}

		/// <summary>
		/// A cell's rectangle on the panel, scrolled unless it is in a fixed row or column.
		/// </summary>
		internal Rectangle CellRectangle(Cell p_Cell)
		{
			int x = ColumnLeft(p_Cell.Column) - (p_Cell.Column < m_FixedColumns || !m_HScroll.Visible ? 0 : m_HScroll.Value);
			int y = RowTop(p_Cell.Row) - (p_Cell.Row < m_FixedRows || !m_VScroll.Visible ? 0 : m_VScroll.Value);
			int height = 0;
			for (int row = p_Cell.Row; row < p_Cell.Row + Math.Max(1, p_Cell.RowSpan) && row < m_Rows.Count; row++)
				height += m_Rows[row].Height;
			return new Rectangle(x, y, m_Columns[p_Cell.Column].Width, height);
		}

		/// <summary>
		/// The part of the panel left for the scrolling cells.
		/// </summary>
		private Rectangle ScrollableView()
		{
			int fixedWidth = ColumnLeft(Math.Min(m_FixedColumns, m_Columns.Count));
			int fixedHeight = RowTop(Math.Min(m_FixedRows, m_Rows.Count));
			return new Rectangle(fixedWidth, fixedHeight,
				m_Panel.ClientSize.Width - fixedWidth, m_Panel.ClientSize.Height - fixedHeight);
		}

		private void StretchColumns()
		{
			if (!AutoStretchColumnsToFitWidth || m_Columns.Count == 0)
				return;
			int stretchable = 0;
			foreach (ColumnInfo column in m_Columns)
				if ((column.AutoSizeMode & SourceGrid2.AutoSizeMode.EnableStretch) != 0)
					stretchable++;
			int extra = ClientSize.Width - (m_VScroll.Visible ? m_VScroll.Width : 0) - TotalWidth();
			if (stretchable == 0 || extra <= 0)
				return;
			foreach (ColumnInfo column in m_Columns)
				if ((column.AutoSizeMode & SourceGrid2.AutoSizeMode.EnableStretch) != 0)
					column.Width += extra / stretchable;
		}

		/// <summary>
		/// Places the panel and shows the scroll bars that the cells need.
		/// </summary>
		internal void LayoutGrid()
		{
			if (m_Panel == null)
				return;
			Size client = ClientSize;
			int width = TotalWidth(), height = TotalHeight();
			bool needH = width > client.Width;
			bool needV = height > client.Height - (needH ? m_HScroll.Height : 0);
			needH = width > client.Width - (needV ? m_VScroll.Width : 0);
			int panelWidth = Math.Max(0, client.Width - (needV ? m_VScroll.Width : 0));
			int panelHeight = Math.Max(0, client.Height - (needH ? m_HScroll.Height : 0));
			m_Panel.Bounds = new Rectangle(0, 0, panelWidth, panelHeight);
			int fixedWidth = ColumnLeft(Math.Min(m_FixedColumns, m_Columns.Count));
			int fixedHeight = RowTop(Math.Min(m_FixedRows, m_Rows.Count));
			SetScrollBar(m_HScroll, needH, width - fixedWidth, panelWidth - fixedWidth,
				new Rectangle(0, panelHeight, panelWidth, m_HScroll.Height));
			SetScrollBar(m_VScroll, needV, height - fixedHeight, panelHeight - fixedHeight,
				new Rectangle(panelWidth, 0, m_VScroll.Width, panelHeight));
			m_Panel.Invalidate();
		}

		private static void SetScrollBar(ScrollBar p_Bar, bool p_Needed, int p_Content, int p_View, Rectangle p_Bounds)
		{
			p_Bar.Visible = p_Needed;
			if (!p_Needed)
			{
				p_Bar.Value = 0;
				return;
			}
			p_Bar.Bounds = p_Bounds;
			p_Bar.Minimum = 0;
			p_Bar.Maximum = Math.Max(0, p_Content - 1);
			p_Bar.LargeChange = Math.Max(1, p_View);
			p_Bar.SmallChange = 16;
			p_Bar.Value = Clamp(p_Bar.Value, 0, p_Content - p_View);
		}

		/// <summary>
		/// Draws the scrolling cells first, then the fixed rows, the fixed columns and their
		/// corner over them.
		/// </summary>
		internal void PaintCells(Graphics g)
		{
			g.Clear(m_Panel.BackColor);
			Rectangle view = ScrollableView();
			PaintArea(g, m_FixedRows, m_Rows.Count, m_FixedColumns, m_Columns.Count, view);
			PaintArea(g, 0, m_FixedRows, m_FixedColumns, m_Columns.Count, new Rectangle(view.Left, 0, view.Width, view.Top));
			PaintArea(g, m_FixedRows, m_Rows.Count, 0, m_FixedColumns, new Rectangle(0, view.Top, view.Left, view.Height));
			PaintArea(g, 0, m_FixedRows, 0, m_FixedColumns, new Rectangle(0, 0, view.Left, view.Top));
			g.ResetClip();
		}

		private void PaintArea(Graphics g, int p_Row1, int p_Row2, int p_Col1, int p_Col2, Rectangle p_Clip)
		{
			g.SetClip(p_Clip);
			for (int row = 0; row < p_Row2 && row < m_Rows.Count; row++)
			{
				for (int col = p_Col1; col < p_Col2 && col < m_Columns.Count; col++)
				{
					Cell cell = m_Cells[row, col];
					if (cell == null || row + Math.Max(1, cell.RowSpan) <= p_Row1)
						continue;
					Rectangle rect = CellRectangle(cell);
					if (rect.IntersectsWith(p_Clip))
						cell.Draw(g, rect, Font, m_Selection.Contains(cell), cell == m_FocusCell);
				}
			}
		}
		#endregion

		/// <summary>
		/// Keeps Enter and Escape for the edit instead of the form's accept and cancel buttons,
		/// and lets only characters of a number be typed.
		/// </summary>
		private class EditTextBox : TextBox
		{
			private readonly DataModels.DataModel m_Editor;

			public EditTextBox(DataModels.DataModel p_Editor)
			{
				m_Editor = p_Editor;
			}

			protected override bool IsInputKey(Keys keyData)
			{
				Keys key = keyData & Keys.KeyCode;
				return key == Keys.Enter || key == Keys.Escape || base.IsInputKey(keyData);
			}

			protected override void OnKeyPress(KeyPressEventArgs e)
			{
				if (!char.IsControl(e.KeyChar) && !m_Editor.IsValidChar(e.KeyChar))
					e.Handled = true;
				base.OnKeyPress(e);
			}
		}
	}
}
