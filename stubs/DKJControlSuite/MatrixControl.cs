// Stand-in for the DKJControlSuite MatrixControl (not served by any registry), written from
// P3 Toolkit's calls: an LCD of Columns x Rows characters drawn in OnColor on BkColor, every
// character cell outlined in OffColor.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DKJControlSuite
{
	public class MatrixControl : Control
	{
		private int m_Columns = 16;
		private int m_Rows = 2;
		private char[,] m_Chars = new char[2, 16];
		private Color m_BkColor = Color.Black;
		private Color m_OnColor = Color.Yellow;
		private Color m_OffColor = Color.DimGray;

		public MatrixControl()
		{
			SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint
				| ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
			Clear();
		}

		public int Columns
		{
			get { return m_Columns; }
			set { m_Columns = value; ResizeMatrix(); }
		}

		public int Rows
		{
			get { return m_Rows; }
			set { m_Rows = value; ResizeMatrix(); }
		}

		public Color BkColor
		{
			get { return m_BkColor; }
			set { m_BkColor = value; Invalidate(); }
		}

		public Color OnColor
		{
			get { return m_OnColor; }
			set { m_OnColor = value; Invalidate(); }
		}

		public Color OffColor
		{
			get { return m_OffColor; }
			set { m_OffColor = value; Invalidate(); }
		}

		/// <summary>
		/// Setting the text blanks the display and writes the text from the first cell on.
		/// </summary>
		public override string Text
		{
			get { return base.Text; }
			set
			{
				base.Text = value;
				Clear();
				WriteText(0, 0, value);
			}
		}

		public void Clear()
		{
			for (int row = 0; row < m_Rows; row++)
				for (int col = 0; col < m_Columns; col++)
					m_Chars[row, col] = ' ';
			Invalidate();
		}

		/// <summary>
		/// Writes the text from the given cell on; what passes the end of the row is cut off.
		/// </summary>
		public void WriteText(int col, int row, string text)
		{
			if (row < 0 || row >= m_Rows || text == null)
				return;
			for (int i = 0; i < text.Length && col + i < m_Columns; i++)
				if (col + i >= 0)
					m_Chars[row, col + i] = text[i];
			Invalidate();
		}

		private void ResizeMatrix()
		{
			m_Chars = new char[m_Rows, m_Columns];
			Clear();
			WriteText(0, 0, base.Text);
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			Graphics g = e.Graphics;
			g.Clear(m_BkColor);
			float cellWidth = (float)ClientSize.Width / m_Columns;
			float cellHeight = (float)ClientSize.Height / m_Rows;
			using (Font font = new Font(FontFamily.GenericMonospace, cellHeight * 0.6f, FontStyle.Bold, GraphicsUnit.Pixel))
			using (Brush onBrush = new SolidBrush(m_OnColor))
			using (Pen offPen = new Pen(m_OffColor))
			using (StringFormat format = new StringFormat())
			{
				format.Alignment = StringAlignment.Center;
				format.LineAlignment = StringAlignment.Center;
				for (int row = 0; row < m_Rows; row++)
				{
					for (int col = 0; col < m_Columns; col++)
					{
						RectangleF cell = new RectangleF(col * cellWidth, row * cellHeight, cellWidth, cellHeight);
						g.DrawRectangle(offPen, cell.X + 1, cell.Y + 1, cell.Width - 2, cell.Height - 2);
						g.DrawString(m_Chars[row, col].ToString(), font, onBrush, cell, format);
					}
				}
			}
		}
	}
}
