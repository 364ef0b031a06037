// Stand-in for the DKJControlSuite Led control (not served by any registry), written from
// P3 Toolkit's calls: a round lamp drawn in ColorOn while Active, else in ColorOff.
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace DKJControlSuite
{
	public class Led : Control
	{
		private bool m_Active = false;
		private Color m_ColorOn = Color.Red;
		private Color m_ColorOff = Color.DarkRed;

		public Led()
		{
			SetStyle(ControlStyles.SupportsTransparentBackColor | ControlStyles.AllPaintingInWmPaint
				| ControlStyles.UserPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
		}

		public bool Active
		{
			get { return m_Active; }
			set
			{
				if (m_Active != value)
				{
					m_Active = value;
					Invalidate();
				}
			}
		}

		public Color ColorOn
		{
			get { return m_ColorOn; }
			set { m_ColorOn = value; Invalidate(); }
		}

		public Color ColorOff
		{
			get { return m_ColorOff; }
			set { m_ColorOff = value; Invalidate(); }
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
			Rectangle lamp = new Rectangle(1, 1, Width - 3, Height - 3);
			using (Brush brush = new SolidBrush(m_Active ? m_ColorOn : m_ColorOff))
				e.Graphics.FillEllipse(brush, lamp);
			e.Graphics.DrawEllipse(Pens.Black, lamp);
		}
	}
}
