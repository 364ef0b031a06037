// Stand-in for the SourceGrid2 cells, visual and behaviour models and editors, and for the
// SourceLibrary enum they use (not served by any registry), written from P3 Toolkit's calls.
using System;
using System.Collections;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace SourceGrid2.Cells.Real
{
	/// <summary>
	/// A cell of a grid: a value drawn as text in its colours and font, covering RowSpan rows.
	/// </summary>
	public class Cell
	{
		private object m_Value;
		private Color m_BackColor = Color.White;
		private Color m_ForeColor = SystemColors.ControlText;
		private Font m_Font = null;
		private int m_RowSpan = 1;
		private Grid m_Grid = null;
		private int m_Row = -1;
		private int m_Column = -1;
		private readonly DataModels.DataModel m_Editor;

		public Cell() : this(null, null)
		{
		}

		public Cell(object value) : this(value, null)
		{
		}

		public Cell(object value, DataModels.DataModel editor)
		{
			m_Value = value;
			m_Editor = editor;
		}

		public object Value
		{
			get { return m_Value; }
			set { m_Value = value; Invalidate(); }
		}

		public Color BackColor
		{
			get { return m_BackColor; }
			set { m_BackColor = value; Invalidate(); }
		}

		public Color ForeColor
		{
			get { return m_ForeColor; }
			set { m_ForeColor = value; Invalidate(); }
		}

		public Font Font
		{
			get { return m_Font; }
			set { m_Font = value; Invalidate(); }
		}

		public int RowSpan
		{
			get { return m_RowSpan; }
			set { m_RowSpan = value; Invalidate(); }
		}

		public int Row { get { return m_Row; } }

		public int Column { get { return m_Column; } }

		internal Grid Grid { get { return m_Grid; } }

		internal DataModels.DataModel Editor { get { return m_Editor; } }

		internal void Attach(Grid grid, int row, int column)
		{
			m_Grid = grid;
			m_Row = row;
			m_Column = column;
		}

		internal void Detach()
		{
			m_Grid = null;
			m_Row = -1;
			m_Column = -1;
		}

		internal int PreferredWidth(Font gridFont)
		{
			return TextRenderer.MeasureText(Convert.ToString(m_Value), m_Font ?? gridFont).Width + 8;
		}

		protected void Invalidate()
		{
			if (m_Grid != null)
				m_Grid.InvalidateCell(this);
		}

		internal virtual void Draw(Graphics g, Rectangle rect, Font gridFont, bool selected, bool focused)
		{
			using (Brush back = new SolidBrush(m_BackColor))
				g.FillRectangle(back, rect);
			DrawText(g, rect, gridFont, TextFormatFlags.Left);
			g.DrawRectangle(SystemPens.ControlDark, rect.X, rect.Y, rect.Width - 1, rect.Height - 1);
			DrawSelection(g, rect, selected, focused);
		}

		protected void DrawText(Graphics g, Rectangle rect, Font gridFont, TextFormatFlags align)
		{
			Rectangle textRect = new Rectangle(rect.X + 2, rect.Y, rect.Width - 4, rect.Height);
			TextRenderer.DrawText(g, Convert.ToString(m_Value), m_Font ?? gridFont, textRect, m_ForeColor,
				align | TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis | TextFormatFlags.SingleLine);
		}

		protected static void DrawSelection(Graphics g, Rectangle rect, bool selected, bool focused)
		{
			if (selected)
				using (Brush highlight = new SolidBrush(Color.FromArgb(80, SystemColors.Highlight)))
					g.FillRectangle(highlight, rect);
			if (focused)
				using (Pen pen = new Pen(SystemColors.Highlight, 2))
					g.DrawRectangle(pen, rect.X + 1, rect.Y + 1, rect.Width - 3, rect.Height - 3);
		}
	}

	/// <summary>
	/// A heading cell drawn with its header visual model.
	/// </summary>
	public class ColumnHeader : Cell
	{
		private readonly VisualModels.Header m_Header;

		public ColumnHeader(string text, VisualModels.Header header, BehaviorModels.ColumnHeader behavior)
			: base(text)
		{
			m_Header = header;
			BackColor = header.BackColor;
		}

		internal override void Draw(Graphics g, Rectangle rect, Font gridFont, bool selected, bool focused)
		{
			using (Brush back = new SolidBrush(BackColor))
				g.FillRectangle(back, rect);
			ControlPaint.DrawBorder3D(g, rect, m_Header.Border);
			DrawText(g, rect, gridFont, TextFormatFlags.HorizontalCenter);
		}
	}

	/// <summary>
	/// A cell drawn as a push button.
	/// </summary>
	public class Button : Cell
	{
		public Button(string text) : base(text)
		{
			BackColor = SystemColors.Control;
		}

		internal override void Draw(Graphics g, Rectangle rect, Font gridFont, bool selected, bool focused)
		{
			ControlPaint.DrawButton(g, rect, selected ? ButtonState.Pushed : ButtonState.Normal);
			DrawText(g, rect, gridFont, TextFormatFlags.HorizontalCenter);
		}
	}
}

namespace SourceGrid2.Cells.Virtual
{
	using SourceGrid2.Cells.Real;

	public class CellVirtualCollection
	{
		private readonly ArrayList m_Cells;

		internal CellVirtualCollection(ArrayList cells)
		{
			m_Cells = new ArrayList(cells);
		}

		public int Count { get { return m_Cells.Count; } }

		public Cell this[int index] { get { return (Cell)m_Cells[index]; } }
	}
}

namespace SourceGrid2.VisualModels
{
	/// <summary>
	/// The look of heading cells: a raised 3D border on the control colour.
	/// </summary>
	public class Header : ICloneable
	{
		public static readonly Header ColumnHeader = new Header();

		public Color BackColor = SystemColors.Control;
		public Border3DStyle Border = Border3DStyle.Raised;

		/// <summary>
		/// A copy of this model; p_ReadOnly is kept for the callers' form and has no effect.
		/// </summary>
		public object Clone(bool p_ReadOnly)
		{
			return MemberwiseClone();
		}

		object ICloneable.Clone()
		{
			return Clone(false);
		}
	}
}

namespace SourceGrid2.BehaviorModels
{
	/// <summary>
	/// How a heading cell behaves; the grid neither sorts nor resizes, so this only names it.
	/// </summary>
	public class ColumnHeader
	{
		public static readonly ColumnHeader NoSortNoResizeHeader = new ColumnHeader();
	}
}

namespace SourceGrid2.DataModels
{
	using SourceLibrary.Windows.Forms;

	/// <summary>
	/// An editor: which characters may be typed and which texts give a value.
	/// </summary>
	public abstract class DataModel
	{
		internal abstract bool IsValidChar(char p_Char);

		internal abstract bool TryParse(string p_Text, out object p_Value);
	}

	/// <summary>
	/// Edits a number of the given type within MinimumValue and MaximumValue; an empty text is
	/// taken only when AllowNull is set.
	/// </summary>
	public class EditorTextBoxNumeric : DataModel
	{
		private readonly Type m_Type;

		public EditorTextBoxNumeric(Type p_Type)
		{
			m_Type = p_Type;
			AllowNull = true;
		}

		public NumericCharStyle NumericCharStyle { get; set; }

		public object MinimumValue { get; set; }

		public object MaximumValue { get; set; }

		public bool AllowNull { get; set; }

		internal override bool IsValidChar(char p_Char)
		{
			return char.IsDigit(p_Char);
		}

		internal override bool TryParse(string p_Text, out object p_Value)
		{
			p_Value = null;
			string text = p_Text.Trim();
			if (text == "")
				return AllowNull;
			try
			{
				p_Value = Convert.ChangeType(text, m_Type, CultureInfo.CurrentCulture);
			}
			catch (Exception)
			{
				return false;
			}
			IComparable number = (IComparable)p_Value;
			if (MinimumValue != null && number.CompareTo(Convert.ChangeType(MinimumValue, m_Type)) < 0)
				return false;
			if (MaximumValue != null && number.CompareTo(Convert.ChangeType(MaximumValue, m_Type)) > 0)
				return false;
			return true;
		}
	}
}

namespace SourceLibrary.Windows.Forms
{
	/// <summary>
	/// Which characters beside digits a numeric editor takes; None takes digits only.
	/// </summary>
	public enum NumericCharStyle { None }
}
