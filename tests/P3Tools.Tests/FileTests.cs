using System.IO;
using Xunit;
using Multimedia.Midi;
using P3Tools.Misc;
using P3Tools.P3;

namespace P3Tools.Tests
{
	/// <summary>
	/// Load and Save of SYX and SP3 files, through MainForm's own loaders and savers on the
	/// view that was clicked last.
	/// </summary>
	public class FileTests
	{
		private static byte[] NotesPattern()
		{
			byte[] data = new byte[133];
			data[0x30] = 0x80;
			return data;
		}

		[Fact]
		public void LoadSyxShowsLabelsAndSkipsABadChecksum()
		{
			string file = Path.GetTempFileName();
			byte[] bad = TestHelpers.DataPacket(P3Pattern.DataType, new byte[] { 0x00, 0x05 }, NotesPattern());
			bad[bad.Length - 2] ^= 0x01;
			using (FileStream stream = File.Create(file))
			{
				foreach (byte[] packet in new byte[][] {
					TestHelpers.DataPacket(P3Pattern.DataType, new byte[] { (1 << 3) + 1, 0x02 }, NotesPattern()),
					TestHelpers.DataPacket(P3PartsPlaylists.DataType, new byte[] { 3 }, new byte[] { 0, 0, 0, 1, 2, 0, 0, 0 }),
					bad })
					stream.Write(packet, 0, packet.Length);
			}
			MainForm form = TestHelpers.StartMainForm();
			try
			{
				TestHelpers.ClickCell(TestHelpers.TopGrid(form), 1, 9);
				TestHelpers.Call(form, "LoadSyx", file);

				// Physical bank 1, track 1, pattern 2 is user bank 1, pattern 2 in 3 X 16.
				Assert.Equal("N : *", TestHelpers.TopGrid(form)[1 + 8 + 1, 9 + 2].Value);
				Assert.Equal("D Maj : *", TestHelpers.TopGrid(form)[1, 1 + 3].Value);
				Assert.Equal("*", TestHelpers.TopGrid(form)[1, 9 + 5].Value);
				Assert.Equal(1, TestHelpers.Field<int>(form, "m_ErrorsCount"));
			}
			finally
			{
				form.Close();
				File.Delete(file);
			}
		}

		[Fact]
		public void LoadSp3SetsBankNamesAndItemNames()
		{
			string file = Path.GetTempFileName();
			SysExMessage pattern = MidiUtilities.BytesAsSysEx(
				TestHelpers.DataPacket(P3Pattern.DataType, new byte[] { 0x00, 0x00 }, NotesPattern()));
			File.WriteAllLines(file, new string[] { "Evvalio P3 Data file,1.01,DO NOT EDIT",
				"Drums", "", "", "", "", "", "", "", "", "", "", "",
				"Kick", MidiUtilities.SysExAsString(pattern) });
			MainForm form = TestHelpers.StartMainForm();
			try
			{
				TestHelpers.ClickCell(TestHelpers.BottomGrid(form), 1, 9);
				TestHelpers.Call(form, "LoadSP3", file);

				Assert.Equal("Drums, T1   [120]", TestHelpers.BottomGrid(form)[1, 0].Value);
				Assert.Equal("B2, T1   [120]", TestHelpers.BottomGrid(form)[9, 0].Value);
				Assert.Equal("N : Kick", TestHelpers.BottomGrid(form)[1, 9].Value);
				Assert.Equal("*", TestHelpers.TopGrid(form)[1, 9].Value);
			}
			finally
			{
				form.Close();
				File.Delete(file);
			}
		}

		[Fact]
		public void SaveSyxThenLoadSyxGivesTheSameData()
		{
			string file = Path.GetTempFileName();
			MainForm form = TestHelpers.StartMainForm();
			try
			{
				P3Pattern top = TestHelpers.TopP3(form).SetPatternUserValues(2, 7, 15);
				top.LastStep = 5;
				top.AuxBValue = 100;
				TestHelpers.ClickCell(TestHelpers.TopGrid(form), 1, 9);
				TestHelpers.Call(form, "SaveSyx", file);
				TestHelpers.ClickCell(TestHelpers.BottomGrid(form), 1, 9);
				TestHelpers.Call(form, "LoadSyx", file);

				P3Pattern bottom = TestHelpers.BottomP3(form).SetPatternUserValues(2, 7, 15);
				Assert.Equal(top.DecodedDataBytes, bottom.DecodedDataBytes);
				Assert.Equal(0, TestHelpers.Field<int>(form, "m_ErrorsCount"));
			}
			finally
			{
				form.Close();
				File.Delete(file);
			}
		}

		[Fact]
		public void SaveSp3ThenLoadSp3KeepsNamesAndBankNames()
		{
			string file = Path.GetTempFileName();
			MainForm form = TestHelpers.StartMainForm();
			try
			{
				P3Seq top = TestHelpers.TopP3(form);
				top.GetBankFTS().PutBankName(1, "Bass");
				top.GetBankFTS().PutBankBPM(1, 98);
				top.GetUserPartsPlayList(1, 4).Name = "Verse";
				TestHelpers.ClickCell(TestHelpers.TopGrid(form), 1, 9);
				TestHelpers.Call(form, "SaveSP3", file);
				TestHelpers.ClickCell(TestHelpers.BottomGrid(form), 1, 9);
				TestHelpers.Call(form, "LoadSP3", file);

				Assert.Equal("Bass, T1   [98]", TestHelpers.BottomGrid(form)[9, 0].Value);
				Assert.Equal("Off : Verse", TestHelpers.BottomGrid(form)[9, 1 + 4].Value);
			}
			finally
			{
				form.Close();
				File.Delete(file);
			}
		}
	}
}
