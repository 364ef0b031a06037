/*
 * Represents one part/playlist entry addressed by bank and id, exposing the scale and root stored
 * in its decoded data bytes, plus a display label. The request SysEx is built on first access from
 * the combined id and cached in the base class. Label reads FTSScale and FTSRoot, which clamp
 * out-of-range stored values to 0 before the name tables are indexed.
 */
using System;
using Multimedia.Midi;
using P3Tools.Misc;

namespace P3Tools.P3
{
	/// <summary>
	/// Summary description for P3PartsPlaylists.
	/// </summary>
	public class P3PartsPlaylists : P3BasicItem
	{
		public const byte DataType = 0x02;
		public const byte DataTypeRqst = 0x22;

		private const byte INTERNAL_ITEM_TYPE = 20;	// To pass into P3BasicItem.

		/// <summary>
		/// Byte offsets into DecodedDataBytes.
		/// </summary>
		private const int DLOS_GBAR_LENGTH = 0;
		private const int DLOS_CHAIN_RPT_COUNT = 1;
		private const int DLOS_INITIAL_TRACK_MUTE = 2;
		private const int DLOS_FTS_SCALE = 3;
		private const int DLOS_FTS_ROOT = 4;

		/// <summary>
		/// The long and short scale name tables are parallel, with 32 entries each. The scale
		/// getter checks against the long table but Label indexes the short one, so both tables
		/// must keep the same length and order.
		/// </summary>
		private static string[] m_FTSScaleLongNames = new string[]
			{
				"All Notes (Off)",
				"Major",
				"Aeolian",
				"Harmonic Minor",
				"Melodic Minor",
				"Blues 1",
				"Pentatonic",
				"Mixolydian",
				"Lyd. Dim.",
				"Blues 2",
				"Augmented",
				"Arabian",
				"Balinese",
				"Hungarian 1",
				"Oriental",
				"Raga-todi",
				"Chinese",
				"Hungarian 2",
				"Japanese 1",
				"Japanese 2",
				"Persian",
				"Diminished",
				"Whole Note",
				"User Scale 1",
				"User Scale 2",
				"User Scale 3",
				"User Scale 4",
				"User Scale 5",
				"User Scale 6",
				"User Scale 7",
				"User Scale 8",
				"User Scale 9"
			};

		private static string[] m_FTSScaleShortNames = new string[]
			{
				"Off",
				"Maj",
				"Aeo",
				"Har",
				"Mel",
				"Bl1",
				"Pen",
				"Mix",
				"Lyd",
				"Bl2",
				"Aug",
				"Arb",
				"Bal",
				"Hn1",
				"Ori",
				"Rga",
				"Chi",
				"Hn2",
				"Jp1",
				"Jp2",
				"Per",
				"Dim",
				"Whl",
				"Us1",
				"Us2",
				"Us3",
				"Us4",
				"Us5",
				"Us6",
				"Us7",
				"Us8",
				"Us9"
			};

		/// <summary>
		/// Flattens bank and id into one index: with N entries per bank, bank 2 and id 3 give 2N +
		/// 3.
		/// </summary>
		public static int GetPartsPlayListId(int p_Bank, int p_Id)
		{
			return (p_Bank * Consts.NUM_OF_PARTANDPLAYLISTSPERBANK) + (p_Id);
		}

		public P3PartsPlaylists(P3Seq p_P3Seq, int p_PBank, int p_Id)
			: base(p_P3Seq, INTERNAL_ITEM_TYPE, p_PBank, p_Id)
		{
		}

		public override int IdLength
		{
			get
			{
				return (1);
			}
		}

		public override SysExMessage RqstSysEx
		{
			get
			{
				if (base.RqstSysEx == null)
				{
					// Convert Bank + Patch Id to Singular Id.
					int id_internal = GetPartsPlayListId(this.PBank, this.PTrack);

					// The (byte) cast keeps only the low eight bits of the combined id.
					byte[] rqstSysEx = new byte[] { Consts.Instance.ManufacturerId[0], 
													Consts.Instance.ManufacturerId[1], 
					                                Consts.Instance.ManufacturerId[2], 
					                                0x00, 0x50, 0x33, DataTypeRqst, (byte)id_internal, 0xf7 };
					base.RqstSysEx = new SysExMessage(SysExType.Start, rqstSysEx);
				}
				return (base.RqstSysEx);
			}
		}
		
		public override string Label
		{

			get
			{
				if (m_DataSysEx == null)
				{
					return ("");
				}

				string mode;

				// Scale 0 means off, so no root is shown and the mode is just "Off". Otherwise the
				// mode is the root followed by the scale, e.g. root 0 and scale 1 give the first
				// note name then "Maj".
				if (FTSScale == 0)
				{
					mode = FTSScaleShortNames[FTSScale];
				}
				else
				{
					mode = string.Format("{0} {1}", FTSRootNotes[FTSRoot], FTSScaleShortNames[FTSScale]);
				}

				// An empty name shows as "*".
				if (this.Name == "")
				{
					return (string.Format("{0} : *", mode));
				}

				return (string.Format("{0} : {1}", mode, this.Name));
			}
		}

		private	string[]	FTSScaleLongNames
		{
			get
			{
				return (m_FTSScaleLongNames);
			}
		}

		private string[] FTSScaleShortNames
		{
			get
			{
				return (m_FTSScaleShortNames);
			}
		}

		private string[] FTSRootNotes
		{
			get
			{
				return MidiUtilities.GetNoteStringsForMidiNoteNums();
			}
		}

		public byte FTSRoot
		{
			get
			{
				// Only the low four bits hold the root, giving 0 to 15; a value past the end of
				// the note table falls back to 0.
				byte ftsRoot = (byte)(DecodedDataBytes[DLOS_FTS_ROOT] & 0x0f);

				if (ftsRoot >= FTSRootNotes.Length)
				{
					ftsRoot = 0;
				}
				return (ftsRoot);
			}
			set
			{
				byte ftsRoot = value;

				// Unlike the getter, the setter stores the value without masking and replaces an
				// out-of-range value with 0.
				if (ftsRoot >= FTSRootNotes.Length)
				{
					ftsRoot = 0;
				}
				DecodedDataBytes[DLOS_FTS_ROOT] = ftsRoot;
			}
		}

		public byte FTSScale
		{
			get
			{
				// The low six bits give 0 to 63, but only 0 to 31 name a scale, so 32 and up read
				// as 0.
				byte ftsScale = (byte)(DecodedDataBytes[DLOS_FTS_SCALE] & 0x3f);

				if (ftsScale >= FTSScaleLongNames.Length)
				{
					ftsScale = 0;
				}

				return (ftsScale);
			}
			set
			{
				byte ftsScale = value;

				if (ftsScale >= FTSScaleLongNames.Length)
				{
					ftsScale = 0;
				}

				DecodedDataBytes[DLOS_FTS_SCALE] = ftsScale;
			}
		}
	}
}
