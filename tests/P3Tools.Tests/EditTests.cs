/*
 * Runs MainForm's context-menu commands the way a user would and checks the result in two places.
 * Each test starts the form, picks a cell with ClickCell and invokes the private command method by
 * name. It then checks both the grid text and the P3Seq model behind that view. Rows are 1 + bank
 * * 8 + track and pattern columns start at 9, so cell (1, 9) is bank 0, track 0, pattern 0.
 * Commands that open a modal dialog get their input queued with WhenShown before the call, because
 * the call returns only when the dialog closes. Each form is closed in finally so a failed
 * assertion doesn't leave it open.
 */
using System.Windows.Forms;
using Xunit;
using SourceGrid2;
using P3Tools.P3;

namespace P3Tools.Tests
{
	/// <summary>
	/// Copy / Paste, Convert Aux and the edit dialogs, as MainForm opens them on the clicked item.
	/// </summary>
	public class EditTests
	{
		[Fact]
		public void PasteItemIntoTheOtherViewKeepsTheTargetsSlot()
		{
			MainForm form = TestHelpers.StartMainForm();
			try
			{
				P3Pattern copied = TestHelpers.TopP3(form).SetPatternUserValues(0, 0, 0);
				copied.DecodedDataBytes[0x30] = 0x80;
				copied.Name = "Kick";
				TestHelpers.ClickCell(TestHelpers.TopGrid(form), 1, 9);
				TestHelpers.Call(form, "CopyItem");
				TestHelpers.ClickCell(TestHelpers.BottomGrid(form), 2, 10);
				TestHelpers.Call(form, "PasteItem");

				// The target cell (2, 10) is bank 0, track 1, pattern 1 of the bottom view.
				P3Pattern pasted = TestHelpers.BottomP3(form).SetPatternUserValues(0, 1, 1);
				// A label is the letters drawn from the data, a colon and the name, with *
				// standing for an empty name.
				Assert.Equal("N : Kick", TestHelpers.BottomGrid(form)[2, 10].Value);
				Assert.Equal(copied.DecodedDataBytes, pasted.DecodedDataBytes);
				// The pasted packet's two id bytes are the target's own slot, (0 << 3) + 1 and
				// pattern 1, not the source's zeros.
				Assert.Equal(0x01, pasted.DataSysEx[7]);
				Assert.Equal(0x01, pasted.DataSysEx[8]);
				// The bottom view's bank 0, track 0, pattern 0 stays empty, so only the clicked
				// slot receives the paste.
				Assert.Equal("*", TestHelpers.BottomGrid(form)[1, 9].Value);
			}
			finally
			{
				form.Close();
			}
		}

		[Fact]
		public void PasteBankCopiesPatternsPartsAndMidiChannelsIntoTheSelectedBank()
		{
			MainForm form = TestHelpers.StartMainForm();
			try
			{
				P3Seq p3 = TestHelpers.TopP3(form);
				p3.SetPatternUserValues(0, 3, 5).Name = "Snare";
				p3.GetUserPartsPlayList(0, 2).Name = "Intro";
				p3.GetConfig().SetMidiChannel(0, 3, 9);
				TestHelpers.ClickCell(TestHelpers.TopGrid(form), 1, 9);
				TestHelpers.Call(form, "CopyBank");
				// Row 17 is 1 + 2 * 8, the first row of user bank 2, so the copied bank 0 lands in
				// bank 2.
				TestHelpers.ClickCell(TestHelpers.TopGrid(form), 17, 9);
				TestHelpers.Call(form, "PasteBank");

				Assert.Equal("Snare", p3.SetPatternUserValues(2, 3, 5).Name);
				// Only track 3 was named in the source, so the neighbouring track stays unnamed in
				// the target.
				Assert.Equal("", p3.SetPatternUserValues(2, 4, 5).Name);
				Assert.Equal("Intro", p3.GetUserPartsPlayList(2, 2).Name);
				Assert.Equal(9, p3.GetConfig().GetMidiChannel(2, 3));

				// A new mode renders the view again and leaves no item selected
				TestHelpers.Field<RadioButton>(form, "rdo6x8Top").Checked = true;
				// The menu is checked through its popup handler, as opening the context menu would
				// run it. With no item selected, Paste Bank is off.
				TestHelpers.Call(form, "MnuP3MenuPopup", null, System.EventArgs.Empty);
				Assert.False(TestHelpers.Field<MenuItem>(form, "mnuPasteBank").Enabled);
			}
			finally
			{
				form.Close();
			}
		}

		[Fact]
		public void PasteAllFromA6x8ViewRendersTheOtherViewIn6x8()
		{
			MainForm form = TestHelpers.StartMainForm();
			try
			{
				TestHelpers.Field<RadioButton>(form, "rdo6x8Top").Checked = true;
				TestHelpers.TopP3(form).SetPatternUserValues(3, 2, 5).DecodedDataBytes[0x30] = 0x81;
				TestHelpers.TopP3(form).GetUserPartsPlayList(5, 1).DecodedDataBytes[1] = 0x42;
				TestHelpers.ClickCell(TestHelpers.TopGrid(form), 1, 9);
				TestHelpers.Call(form, "CopyAll");
				TestHelpers.ClickCell(TestHelpers.BottomGrid(form), 1, 9);
				TestHelpers.Call(form, "PasteAll");

				Assert.Equal(0x81, TestHelpers.BottomP3(form).SetPatternUserValues(3, 2, 5).DecodedDataBytes[0x30]);
				Assert.Equal(0x42, TestHelpers.BottomP3(form).GetUserPartsPlayList(5, 1).DecodedDataBytes[1]);
				// Paste All carries the bank mode along with the data, and the bottom radio button
				// follows it.
				Assert.Equal(P3Config.BankMode.Mode6x8, TestHelpers.BottomP3(form).BankMode);
				Assert.True(TestHelpers.Field<RadioButton>(form, "rdo6x8Bottom").Checked);
				// A 6x8 view has one title row plus eight track rows for each of six banks: 1 + 6
				// * 8 = 49 rows, against 25 in 3x16.
				Assert.Equal(1 + 6 * 8, TestHelpers.BottomGrid(form).Rows.Count);
			}
			finally
			{
				form.Close();
			}
		}

		[Fact]
		public void ConvertAuxRewritesTheAuxTypes()
		{
			MainForm form = TestHelpers.StartMainForm();
			try
			{
				P3Pattern pattern = TestHelpers.TopP3(form).SetPatternUserValues(1, 2, 3);
				pattern.DecodedDataBytes[0x81] = 0x8F;
				pattern.DecodedDataBytes[0x40] = 0xB0;
				// The clicked cell is bank 0, track 0, pattern 0, yet user pattern 1, 2, 3 gets
				// rewritten, so Convert Aux reaches past the clicked item.
				TestHelpers.ClickCell(TestHelpers.TopGrid(form), 1, 9);
				TestHelpers.Call(form, "ConvertAux");

				Assert.Equal(0x81, pattern.DecodedDataBytes[0x81]);
				Assert.Equal(0x8B, pattern.DecodedDataBytes[0x40]);
			}
			finally
			{
				form.Close();
			}
		}

		[Fact]
		public void EditP3ConfigurationSavesTheSettingsAndChannels()
		{
			MainForm form = TestHelpers.StartMainForm();
			try
			{
				TestHelpers.ClickCell(TestHelpers.TopGrid(form), 1, 9);
				// The handler must be queued before the call that opens the dialog, since its
				// timer fires inside the dialog's modal loop.
				TestHelpers.WhenShown<frmEditP3Configuration>(delegate(frmEditP3Configuration dialog)
				{
					TestHelpers.Field<CheckBox>(dialog, "chkTxMidiClock").Checked = true;
					TestHelpers.Field<Grid>(dialog, "grdMidiChnls")[1, 1].Value = 12;
					TestHelpers.Field<Button>(dialog, "btnSave").PerformClick();
				});

				Assert.Equal(DialogResult.OK, TestHelpers.Call(form, "EditP3Configuration"));
				P3Config config = TestHelpers.TopP3(form).GetConfig();
				Assert.True(config.TxMidiClock);
				Assert.False(config.SafeStop);
				// The grid cell at row 1, column 1 is bank 0, track 0. The 12 typed there is
				// stored as 11 because the model counts channels from 0.
				Assert.Equal(11, config.GetMidiChannel(0, 0));
			}
			finally
			{
				form.Close();
			}
		}

		[Fact]
		public void EditPatternConfigurationWritesThePatternsData()
		{
			MainForm form = TestHelpers.StartMainForm();
			try
			{
				P3Pattern pattern = TestHelpers.TopP3(form).SetPatternUserValues(0, 0, 1);
				pattern.DecodedDataBytes[0x40] = 0x80;
				TestHelpers.ClickCell(TestHelpers.TopGrid(form), 1, 10);
				TestHelpers.WhenShown<frmEditPatternConfiguration>(delegate(frmEditPatternConfiguration dialog)
				{
					TestHelpers.Field<NumericUpDown>(dialog, "numLastStep").Value = 8;
					TestHelpers.Field<NumericUpDown>(dialog, "numNoteAccLimit").Value = 90;
					TestHelpers.Field<ComboBox>(dialog, "cboVelocityAccLimitBehave").SelectedItem = P3Pattern.LimitBehaviour.Reverse;
					TestHelpers.Field<CheckBox>(dialog, "chkAuxAIsEvent").Checked = true;
					TestHelpers.Field<NumericUpDown>(dialog, "numAuxAValue").Value = 64;
					TestHelpers.Field<Button>(dialog, "btnSaveAndTx").PerformClick();
				});

				Assert.Equal(DialogResult.Yes, TestHelpers.Call(form, "EditP3Pattern"));
				// Decoding the pattern's outgoing packet with a fresh P3Seq checks the bytes that
				// were sent, not just the in-memory fields.
				P3Pattern sent = (P3Pattern)new P3Seq().HandleRxedSysExPacket(pattern.DataSysEx);
				// The dialog counts steps from 1 and the pattern stores them from 0, so 8 becomes
				// 7.
				Assert.Equal(7, sent.LastStep);
				Assert.Equal(90, sent.NoteAccLimit);
				Assert.Equal(P3Pattern.LimitBehaviour.Reverse, sent.VelocityAccLimitBehave);
				Assert.Equal(P3Pattern.LimitBehaviour.ReturnToZero, sent.NoteAccLimitBehave);
				Assert.True(sent.AuxAIsEvent);
				Assert.Equal(64, sent.AuxAValue);
				Assert.Equal("A : *", TestHelpers.TopGrid(form)[1, 10].Value);
			}
			finally
			{
				form.Close();
			}
		}

		[Fact]
		public void NameBankShowsTheNameInTheRowTitles()
		{
			MainForm form = TestHelpers.StartMainForm();
			try
			{
				// Row 9 is 1 + 1 * 8, the first track of bank 1.
				TestHelpers.ClickCell(TestHelpers.BottomGrid(form), 9, 9);
				TestHelpers.WhenShown<frmBankName>(delegate(frmBankName dialog)
				{
					TestHelpers.Field<TextBox>(dialog, "txtName").Text = "Leads";
					TestHelpers.Field<Button>(dialog, "btnOK").PerformClick();
				});
				TestHelpers.Call(form, "EditBankName");

				// The name shows on each track row of the bank: row 10 is track 2 of bank 1, not
				// the clicked row.
				Assert.Equal("Leads, T2   [120]", TestHelpers.BottomGrid(form)[10, 0].Value);
				Assert.Equal("Leads", TestHelpers.BottomP3(form).GetBankFTS().GetBankName(1));
			}
			finally
			{
				form.Close();
			}
		}
	}
}
