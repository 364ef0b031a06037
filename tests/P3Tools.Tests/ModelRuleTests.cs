/*
 * Checks the P3Seq model directly, with no form open. It covers how user slots map to physical
 * ones in 6x8, how a request is matched to its reply by type and id bytes, and which slots
 * IsPastableIntoThis accepts for a bank paste and for an all paste. DataSysEx builds a reply
 * packet with the given id and an all-zero body.
 */
using Multimedia.Midi;
using Xunit;
using P3Tools.P3;

namespace P3Tools.Tests
{
	/// <summary>
	/// The rules of the P3 model that the grids, transfers and pastes rest on.
	/// </summary>
	public class ModelRuleTests
	{
		[Fact]
		public void UserPatternsMapToPhysicalPatternsIn6x8()
		{
			P3Seq p3 = new P3Seq();
			p3.BankMode = P3Config.BankMode.Mode6x8;

			// In 6x8 each physical bank holds two user banks of eight patterns. User bank 1 is the
			// second half of physical bank 0, so pattern 3 becomes 3 + 8 = 11.
			P3Pattern pattern = p3.SetPatternUserValues(1, 2, 3);
			Assert.Equal(new int[] { 0, 2, 11 }, new int[] { pattern.PBank, pattern.PTrack, pattern.PPattern });
			// User bank 5 is the second half of physical bank 2, so pattern 7 becomes 15.
			pattern = p3.SetPatternUserValues(5, 7, 7);
			Assert.Equal(new int[] { 2, 7, 15 }, new int[] { pattern.PBank, pattern.PTrack, pattern.PPattern });
			// The patterns divided across 8 tracks give 48 per track, six user banks of eight.
			Assert.Equal(48, p3.GetAllPatterns().Count / 8);
		}

		[Fact]
		public void IsMatchingResponseRefusesAnotherId()
		{
			P3Pattern pattern = new P3Seq().SetPatternUserValues(1, 5, 3);
			// The id bytes are (bank << 3) + track and then the pattern: 13 and 3 for bank 1,
			// track 5, pattern 3.
			SysExMessage reply = DataSysEx(P3Pattern.DataType, (1 << 3) + 5, 3);
			SysExMessage other = DataSysEx(P3Pattern.DataType, (1 << 3) + 5, 4);

			Assert.True(P3Seq.IsMatchingResponse(pattern.RqstSysEx, reply));
			Assert.False(P3Seq.IsMatchingResponse(pattern.RqstSysEx, other));
			// A request for a parts playlist refuses the pattern reply even though the packet is
			// otherwise well formed.
			Assert.False(P3Seq.IsMatchingResponse(new P3Seq().GetUserPartsPlayList(0, 5).RqstSysEx, reply));
		}

		private static SysExMessage DataSysEx(byte p_Type, byte p_Id1, byte p_Id2)
		{
			return P3Tools.Misc.MidiUtilities.BytesAsSysEx(
				TestHelpers.DataPacket(p_Type, new byte[] { p_Id1, p_Id2 }, new byte[133]));
		}

		[Fact]
		public void BankPasteNeedsTheSameTrackAndAllPasteTheSameBank()
		{
			P3Seq source = new P3Seq();
			P3Seq target = new P3Seq();
			P3Pattern copied = source.SetPatternUserValues(0, 4, 6);
			// The copied pattern gets a packet whose id matches its own slot, bank 0, track 4,
			// pattern 6.
			copied.DataSysEx = DataSysEx(P3Pattern.DataType, 0x04, 0x06);

			// A bank paste may change the bank but not the track; an all paste accepts only the
			// same bank.
			Assert.True(target.SetPatternUserValues(2, 4, 6).IsPastableIntoThis(copied, Consts.CopyType.Bank));
			Assert.False(target.SetPatternUserValues(2, 3, 6).IsPastableIntoThis(copied, Consts.CopyType.Bank));
			Assert.False(target.SetPatternUserValues(2, 4, 6).IsPastableIntoThis(copied, Consts.CopyType.All));
			Assert.True(target.SetPatternUserValues(0, 4, 6).IsPastableIntoThis(copied, Consts.CopyType.All));

			P3PartsPlaylists part = source.GetUserPartsPlayList(0, 2);
			part.DecodedDataBytes = new byte[8];
			Assert.True(target.GetUserPartsPlayList(1, 2).IsPastableIntoThis(part, Consts.CopyType.Bank));
			Assert.False(target.GetUserPartsPlayList(1, 3).IsPastableIntoThis(part, Consts.CopyType.Bank));
			Assert.False(target.GetUserPartsPlayList(1, 2).IsPastableIntoThis(part, Consts.CopyType.All));
			Assert.False(target.GetUserPartsPlayList(0, 2).IsPastableIntoThis(target.GetUserPartsPlayList(0, 2), Consts.CopyType.All));
		}
	}
}
