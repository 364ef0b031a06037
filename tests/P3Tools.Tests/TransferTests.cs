using System;
using System.Collections;
using System.IO;
using System.Windows.Forms;
using Xunit;
using Multimedia.Midi;
using P3Tools.Misc;
using P3Tools.P3;

namespace P3Tools.Tests
{
	/// <summary>
	/// Transfers with the P3 stand-in behind the stand-in MIDI ports, through MainForm's own
	/// transfer code, for the P3 the clicked view has selected.
	/// </summary>
	public class TransferTests
	{
		[Fact]
		public void TransmitAllIsAcknowledgedPacketByPacket()
		{
			MainForm form = TestHelpers.StartMainForm();
			try
			{
				TestHelpers.ClickCell(TestHelpers.TopGrid(form), 1, 9);
				TestHelpers.Call(form, "TransmitAll");

				// Started and transferred counts are equal and nothing was resent, so each of the
				// 482 packets was answered on the first try.
				Assert.Equal(1 + 1 + 96 + 384, TestHelpers.Field<int>(form, "m_StartCount"));
				Assert.Equal(1 + 1 + 96 + 384, TestHelpers.Field<int>(form, "m_XferCount"));
				Assert.Equal(0, TestHelpers.Field<int>(form, "m_RetriesCount"));
			}
			finally
			{
				form.Close();
			}
		}

		[Fact]
		public void RequestItemGetsWhatTheOtherViewTransmitted()
		{
			MainForm form = TestHelpers.StartMainForm();
			try
			{
				P3Pattern sent = TestHelpers.TopP3(form).SetPatternUserValues(1, 6, 9);
				sent.DecodedDataBytes[0x30] = 0x80;
				sent.AuxCIsEvent = true;
				sent.DecodedDataBytes[0x60] = 0x80;
				// Row 1 + 8 + 6 is bank 1, track 6, and column 9 + 9 is pattern 9, the slot filled
				// just above.
				TestHelpers.ClickCell(TestHelpers.TopGrid(form), 1 + 8 + 6, 9 + 9);
				TestHelpers.Call(form, "TransmitSelectedP3Item");
				TestHelpers.ClickCell(TestHelpers.BottomGrid(form), 1 + 8 + 6, 9 + 9);
				TestHelpers.Call(form, "RqstSelectedP3Item");

				// The N comes from the notes byte, and the C comes from Aux C being an event with
				// its byte set.
				Assert.Equal("NC : *", TestHelpers.BottomGrid(form)[1 + 8 + 6, 9 + 9].Value);
				Assert.Equal(sent.DecodedDataBytes, TestHelpers.BottomP3(form).SetPatternUserValues(1, 6, 9).DecodedDataBytes);
			}
			finally
			{
				form.Close();
			}
		}

		[Fact]
		public void FirmwareUploadSendsEachPacketOfTheFile()
		{
			string file = Path.Combine(Path.GetTempPath(), "P3ToolsFirmware.syx");
			// Three minimal packets, so the counts show one transfer per packet in the file.
			File.WriteAllBytes(file, new byte[] {
				0xF0, 0x00, 0x20, 0x5F, 0x00, 0x50, 0x33, 0x40, 0x01, 0xF7,
				0xF0, 0x00, 0x20, 0x5F, 0x00, 0x50, 0x33, 0x40, 0x02, 0xF7,
				0xF0, 0x00, 0x20, 0x5F, 0x00, 0x50, 0x33, 0x40, 0x03, 0xF7 });
			MainForm form = TestHelpers.StartMainForm();
			try
			{
				TestHelpers.ClickCell(TestHelpers.TopGrid(form), 1, 9);
				TestHelpers.Field<OpenFileDialog>(form, "opnFileSelect").FileName = file;
				// opnFileSelect is preset with the file, and the queued handler presses Open on
				// the modal form the upload shows.
				TestHelpers.WhenShown<Form>(delegate(Form dialog)
				{
					foreach (Control control in dialog.Controls)
						if (control is Button && control.Text == "Open")
							((Button)control).PerformClick();
				});
				TestHelpers.Call(form, "FirmwareUpload");

				Assert.Equal(3, TestHelpers.Field<int>(form, "m_StartCount"));
				Assert.Equal(3, TestHelpers.Field<int>(form, "m_XferCount"));
			}
			finally
			{
				form.Close();
				File.Delete(file);
			}
		}
	
		[Fact]
		public void RequestWithoutAnAnswerFailsAfterTheTimeLimit()
		{
			MainForm form = TestHelpers.StartMainForm();
			try
			{
				TestHelpers.ClickCell(TestHelpers.TopGrid(form), 1, 9);
				Queue requests = new Queue();
				// The request's bytes follow the F0 that SysExType.Start stands for. This test
				// expects it to get no answer.
				requests.Enqueue(new SysExMessage(SysExType.Start, new byte[] { 0x00, 0x20, 0x5F, 0x00, 0x50, 0x33, 0x21, 0x78, 0x00, 0xF7 }));
				Assert.True((bool)TestHelpers.Call(form, "OpenSelectedMidiPorts"));
				DateTime start = DateTime.Now;
				// The two limits are 300 ms and 5 s. The elapsed-time assertion shows that Failed
				// comes only after the 5-second limit.
				TxRxState state = (TxRxState)TestHelpers.Call(form, "TxRqstList", requests, TimeSpan.FromMilliseconds(300), TimeSpan.FromSeconds(5));
				TestHelpers.Call(form, "CloseMidiPorts");

				Assert.Equal(TxRxState.TxRxStatus.Failed, state.Status);
				Assert.True(DateTime.Now - start >= TimeSpan.FromSeconds(5));
				Assert.Equal(0, TestHelpers.Field<int>(form, "m_XferCount"));
			}
			finally
			{
				form.Close();
			}
		}
	}
}
