using System.IO;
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
	
		[Fact]
		public void StartLoadsAResetSp3FoundAloneInTheWorkingFolder()
		{
			string folder = Path.Combine(Path.GetTempPath(), "P3ToolsResetSp3");
			Directory.CreateDirectory(folder);
			File.WriteAllLines(Path.Combine(folder, "Reset.sp3"), new string[] {
				"Evvalio P3 Data file,1.01,DO NOT EDIT", "Start", "", "", "", "", "", "", "", "", "", "", "",
				"", "F000205F005033030708070807080708070807080708070807080708070807080000000000000000"
				+ "000000000000000000000000000000000000000037F7" });
			MainForm form = TestHelpers.StartMainForm(folder);
			try
			{
				Assert.Equal("Start, T1   [120]", TestHelpers.TopGrid(form)[1, 0].Value);
				Assert.Equal("Start, T1   [120]", TestHelpers.BottomGrid(form)[1, 0].Value);
			}
			finally
			{
				form.Close();
				Directory.Delete(folder, true);
			}
		}
	}
}
