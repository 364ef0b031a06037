/*
 * Grid cell bound to a P3BasicItem; Refresh copies the item's Label into the cell's Value, so
 * P3Item must be set first.
 */
using SourceGrid2.Cells.Real;

namespace P3Tools.P3
{
	/// <summary>
	/// Summary description for P3VisualItem.
	/// </summary>
	public class P3VisualItem : Cell
	{
		private P3BasicItem	m_P3Item = null;

		public P3VisualItem()
		{
		}

		public P3BasicItem P3Item
		{
			get
			{
				return(this.m_P3Item);
			}
			set
			{
				m_P3Item = value;
			}
		}

		public virtual void Refresh()
		{
			this.Value = P3Item.Label;
		}
	}
}
