using Xunit;
using SourceGrid2;

namespace P3Tools.Tests
{
	public class StartTests
	{
		[Fact]
		public void StartLoadsResetSyxIntoBothViewsIn3x16()
		{
			MainForm form = TestHelpers.StartMainForm();
			try
			{
				foreach (Grid grid in new Grid[] { TestHelpers.TopGrid(form), TestHelpers.BottomGrid(form) })
				{
					Assert.Equal(1 + 3 * 8, grid.RowsCount);
					Assert.Equal(9 + 16, grid.ColumnsCount);
					Assert.Equal("B1, T1   [120]", grid[1, 0].Value);
					Assert.Equal("Pattern 16", grid[0, 24].Value);
				}
			}
			finally
			{
				form.Close();
			}
		}
	}
}
