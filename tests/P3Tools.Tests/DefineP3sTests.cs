/*
 * Drives the Define P3's dialog and checks the configuration file it leaves behind. Each test
 * writes a configuration with no P3s and reloads the P3DefList singleton from it. It then adds
 * names through the dialog with Define and reloads P3DefList, so Names() shows what was actually
 * written to the file. The removal test also shows that the remaining entry is renumbered from
 * zero.
 */
using System.Collections;
using System.IO;
using System.Windows.Forms;
using Xunit;
using P3Tools.P3;
using P3Tools.Misc;

namespace P3Tools.Tests
{
	/// <summary>
	/// Options > Define P3's: the dialog writes the definitions to the configuration file and
	/// P3DefList reads them back.
	/// </summary>
	public class DefineP3sTests
	{
		private static void Define(params string[] p_Names)
		{
			frmDefineP3s dialog = new frmDefineP3s();
			dialog.Show();
			foreach (string name in p_Names)
			{
				// Add is clicked once per name before the name is typed, so two names give two Add
				// clicks, in the order the assertions later expect back.
				TestHelpers.Field<Button>(dialog, "btnAdd").PerformClick();
				TestHelpers.Field<TextBox>(dialog, "txtName").Text = name;
			}
			TestHelpers.Field<Button>(dialog, "btnOK").PerformClick();
			dialog.Close();
		}

		[Fact]
		public void DefinedP3sAreWrittenAndReadBack()
		{
			string config = TestHelpers.WriteConfig(false);
			// Reading first clears the singleton of definitions left by an earlier test before the
			// dialog opens.
			P3DefList.Instance.ReadDefinitions();
			Define("Studio", "Live");

			P3DefList.Instance.ReadDefinitions();
			Assert.Equal(new string[] { "Studio", "Live" }, Names());
			// Keys are numbered from 00 with two digits, so the second name, Live, is stored under
			// P3Name01.
			Assert.Contains("<add key=\"P3Name01\" value=\"Live\" />", File.ReadAllText(config));
			Assert.Contains("<add key=\"NumOfP3s\" value=\"2\" />", File.ReadAllText(config));

			ConfigFileAccess cfgFile = new ConfigFileAccess("exe");
			// Two P3s give no P3Name02 key, so GetValue returns the supplied default.
			Assert.Equal("none", cfgFile.GetValue(cfgFile.NodeTagKey("appSettings", "add", "P3Name02"), "none"));
			// A write that fails, as while another program holds the file, is not reported done
			using (new FileStream(config, FileMode.Open, FileAccess.Read, FileShare.Read))
				Assert.False(cfgFile.SetValue(cfgFile.NodeTagKey("appSettings", "add", "P3Name00"), "Home"));
		}

		[Fact]
		public void RemovedP3IsGoneFromTheConfiguration()
		{
			string config = TestHelpers.WriteConfig(false);
			P3DefList.Instance.ReadDefinitions();
			Define("Studio", "Live");

			frmDefineP3s dialog = new frmDefineP3s();
			dialog.Show();
			TestHelpers.Field<ListBox>(dialog, "lstP3s").SelectedIndex = 0;
			TestHelpers.Field<Button>(dialog, "btnRemove").PerformClick();
			TestHelpers.Field<Button>(dialog, "btnOK").PerformClick();
			dialog.Close();

			P3DefList.Instance.ReadDefinitions();
			Assert.Equal(new string[] { "Live" }, Names());
			// Once Studio at index 0 is removed, Live is the only definition left and no P3Name01
			// key remains.
			Assert.DoesNotContain("P3Name01", File.ReadAllText(config));
		}

		private static string[] Names()
		{
			// The names are collected in the order P3DefList enumerates its Values, which the
			// assertions take as the order of definition.
			ArrayList names = new ArrayList();
			foreach (P3Def p3Def in P3DefList.Instance.Values)
				names.Add(p3Def.Name);
			return (string[])names.ToArray(typeof(string));
		}
	}
}
