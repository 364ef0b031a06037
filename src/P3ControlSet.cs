/*
 * Groups the P3 shown in one view with the grid, width track bar, three mode radio buttons and P3
 * selector box that belong to that view, so code can hand a single object around. Each reference
 * is fixed in the constructor and exposed read-only.
 */
using System.Windows.Forms;

namespace P3Tools
{
	/// <summary>
	/// The controls of one of the two views and the P3 it shows.
	/// </summary>
	public class P3ControlSet
	{
		private P3.P3Seq m_P3;
		private SourceGrid2.Grid m_Grid;
		private TrackBar m_WidthSelector;
		private RadioButton m_Mode3x16;
		private RadioButton m_Mode6x8;
		private RadioButton m_Mode12x4;
		private ComboBox m_P3Select;

		/// <summary>
		/// Only holds references to controls made elsewhere; nothing here creates or replaces them.
		/// </summary>
		public P3ControlSet(P3.P3Seq p_P3, SourceGrid2.Grid p_Grid, TrackBar p_WidthSelector,
			RadioButton p_Mode3x16, RadioButton p_Mode6x8, RadioButton p_Mode12x4, ComboBox p_P3Select)
		{
			m_P3 = p_P3;
			m_Grid = p_Grid;
			m_WidthSelector = p_WidthSelector;
			m_Mode3x16 = p_Mode3x16;
			m_Mode6x8 = p_Mode6x8;
			m_Mode12x4 = p_Mode12x4;
			m_P3Select = p_P3Select;
		}

		public P3.P3Seq P3 { get { return (m_P3); } }

		public SourceGrid2.Grid Grid { get { return (m_Grid); } }

		public TrackBar WidthSelector { get { return (m_WidthSelector); } }

		public RadioButton Mode3x16 { get { return (m_Mode3x16); } }

		public RadioButton Mode6x8 { get { return (m_Mode6x8); } }

		public RadioButton Mode12x4 { get { return (m_Mode12x4); } }

		public ComboBox P3Select { get { return (m_P3Select); } }
	}
}
