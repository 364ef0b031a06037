using System;
using System.Collections;
using Multimedia.Midi;
using P3Tools.Misc;

namespace P3Tools.P3
{
	/// <summary>
	/// The items of one P3: its configuration, its bank FTS, 12 banks of 8 part/playlists and
	/// 3 physical banks of 8 tracks of 16 patterns. The bank mode shares the patterns out to
	/// the user banks: user pattern n of a track, counted over the user banks, is physical
	/// pattern n % 16 of physical bank n / 16.
	/// </summary>
	public class P3Seq
	{
		private P3Config m_Config;
		private P3BankFTS m_BankFTS;
		private P3PartsPlaylistsSet m_PartsPlaylists = new P3PartsPlaylistsSet();
		private P3PatternSet m_Patterns = new P3PatternSet();

		public P3Seq()
		{
			m_Config = new P3Config(this);
			m_BankFTS = new P3BankFTS(this);

			for (int bank = 0; bank < Consts.MAX_NUM_OF_LOGICAL_BANKS; bank++)
				for (int id = 0; id < Consts.NUM_OF_PARTANDPLAYLISTSPERBANK; id++)
					m_PartsPlaylists.Add(P3PartsPlaylists.GetPartsPlayListId(bank, id), new P3PartsPlaylists(this, bank, id));

			for (int bank = 0; bank < Consts.NUM_OF_PHYSICAL_BANKS; bank++)
				for (int track = 0; track < Consts.NUM_OF_PHYSICAL_TRACKS; track++)
					for (int pattern = 0; pattern < Consts.NUM_OF_PHYSICAL_PATTERNS; pattern++)
						m_Patterns.Add(GetPatternKey(bank, track, pattern), new P3Pattern(this, bank, track, pattern));
		}

		public P3Config.BankMode BankMode
		{
			get
			{
				return (m_Config.P3BankMode);
			}
			set
			{
				m_Config.P3BankMode = value;
			}
		}

		public int NumOfUserBanks
		{
			get
			{
				return ((int)BankMode);
			}
		}

		public int NumOfUserTracks
		{
			get
			{
				return (Consts.NUM_OF_PHYSICAL_TRACKS);
			}
		}

		public int NumOfUserPatternsPerTrack
		{
			get
			{
				return ((Consts.NUM_OF_PHYSICAL_BANKS * Consts.NUM_OF_PHYSICAL_PATTERNS) / NumOfUserBanks);
			}
		}

		public P3Config GetConfig()
		{
			return (m_Config);
		}

		public P3BankFTS GetBankFTS()
		{
			return (m_BankFTS);
		}

		public P3PartsPlaylists GetUserPartsPlayList(int p_UBank, int p_Id)
		{
			return (m_PartsPlaylists[P3PartsPlaylists.GetPartsPlayListId(p_UBank, p_Id)]);
		}

		/// <summary>
		/// Finds the physical pattern behind a user position and gives it that position.
		/// </summary>
		public P3Pattern SetPatternUserValues(int p_UBank, int p_UTrack, int p_UPattern)
		{
			int n = p_UBank * NumOfUserPatternsPerTrack + p_UPattern;
			P3Pattern pattern = m_Patterns[GetPatternKey(n / Consts.NUM_OF_PHYSICAL_PATTERNS, p_UTrack, n % Consts.NUM_OF_PHYSICAL_PATTERNS)];
			pattern.UBank = p_UBank;
			pattern.UTrack = p_UTrack;
			pattern.UPattern = p_UPattern;
			return (pattern);
		}

		public ArrayList GetAllUTrackPatterns(int p_UBank, int p_UTrack)
		{
			ArrayList patterns = new ArrayList();
			for (int pattern = 0; pattern < NumOfUserPatternsPerTrack; pattern++)
				patterns.Add(SetPatternUserValues(p_UBank, p_UTrack, pattern));
			return (patterns);
		}

		public ArrayList GetAllUBankPatterns(int p_UBank)
		{
			ArrayList patterns = new ArrayList();
			for (int track = 0; track < NumOfUserTracks; track++)
				patterns.AddRange(GetAllUTrackPatterns(p_UBank, track));
			return (patterns);
		}

		public ArrayList GetAllUBankPartsPlaylists(int p_UBank)
		{
			ArrayList partsPlaylists = new ArrayList();
			for (int id = 0; id < Consts.NUM_OF_PARTANDPLAYLISTSPERBANK; id++)
				partsPlaylists.Add(GetUserPartsPlayList(p_UBank, id));
			return (partsPlaylists);
		}

		/// <summary>
		/// Restricted to the banks of the bank mode, or all 12.
		/// </summary>
		public ArrayList GetAllPartsPlaylists(bool p_BankModeRestricted)
		{
			ArrayList partsPlaylists = new ArrayList();
			int banks = p_BankModeRestricted ? NumOfUserBanks : Consts.MAX_NUM_OF_LOGICAL_BANKS;
			for (int bank = 0; bank < banks; bank++)
				partsPlaylists.AddRange(GetAllUBankPartsPlaylists(bank));
			return (partsPlaylists);
		}

		/// <summary>
		/// Every pattern, each given its user position in the current bank mode.
		/// </summary>
		public ArrayList GetAllPatterns()
		{
			ArrayList patterns = new ArrayList();
			for (int bank = 0; bank < NumOfUserBanks; bank++)
				patterns.AddRange(GetAllUBankPatterns(bank));
			return (patterns);
		}

		/// <summary>
		/// Stores a data packet in the item it addresses and returns that item.
		/// </summary>
		public P3BasicItem HandleRxedSysExPacket(SysExMessage p_SysEx)
		{
			P3BasicItem item = null;
			switch (p_SysEx[Consts.PKT_ID_IDX_SYSEX])
			{
				case P3Pattern.DataType:
					byte bankTrack = p_SysEx[Consts.PKT_ID_IDX_BYTE];
					item = m_Patterns[GetPatternKey(bankTrack >> 3, bankTrack & 0x07, p_SysEx[Consts.PKT_ID_IDX_BYTE + 1])];
					break;
				case P3PartsPlaylists.DataType:
					item = m_PartsPlaylists[p_SysEx[Consts.PKT_ID_IDX_BYTE]];
					break;
				case P3BankFTS.DataType:
					item = m_BankFTS;
					break;
				case P3Config.DataType:
					item = m_Config;
					break;
			}
			item.DataSysEx = p_SysEx;
			return (item);
		}

		/// <summary>
		/// A data packet of the P3: its header, a data type and F7.
		/// </summary>
		public static bool IsP3SysExPacket(SysExMessage p_SysEx)
		{
			return (HasP3Header(p_SysEx)
				&& p_SysEx[Consts.PKT_ID_IDX_SYSEX] >= P3Pattern.DataType
				&& p_SysEx[Consts.PKT_ID_IDX_SYSEX] <= P3Config.DataType);
		}

		/// <summary>
		/// The checksum byte before F7 holds the low 7 bits of the sum from the type byte to the
		/// last data byte.
		/// </summary>
		public static bool P3CsumIsOK(SysExMessage p_SysEx)
		{
			byte[] bytes = MidiUtilities.SysExAsBytes(p_SysEx);
			return (CalcCsum(bytes, Consts.PKT_ID_IDX_SYSEX + 1, bytes.Length - 3) == bytes[bytes.Length - 2]);
		}

		/// <summary>
		/// A reply matches a request when its type is the request's less 0x20 and it carries the
		/// request's id bytes.
		/// </summary>
		public static bool IsMatchingResponse(SysExMessage p_RqstSysEx, SysExMessage p_Response)
		{
			if (!HasP3Header(p_Response) || p_Response[Consts.PKT_ID_IDX_SYSEX] != p_RqstSysEx[Consts.PKT_ID_IDX_SYSEX] - 0x20)
				return (false);
			for (int i = Consts.PKT_ID_IDX_BYTE; i < p_RqstSysEx.Length - 1; i++)
				if (i >= p_Response.Length || p_Response[i] != p_RqstSysEx[i])
					return (false);
			return (true);
		}

		public static bool IsGoodDataAck(SysExMessage p_SysEx)
		{
			return (IsAck(p_SysEx, 0x10));
		}

		public static bool IsFirmwareAck(SysExMessage p_SysEx)
		{
			return (IsAck(p_SysEx, 0x11));
		}

		public static bool IsFirmwareAllOkAck(SysExMessage p_SysEx)
		{
			return (IsAck(p_SysEx, 0x12));
		}

		internal static byte CalcCsum(byte[] p_Bytes, int p_First, int p_Last)
		{
			int sum = 0;
			for (int i = p_First; i <= p_Last; i++)
				sum += p_Bytes[i];
			return ((byte)(sum & 0x7f));
		}

		private static bool IsAck(SysExMessage p_SysEx, byte p_AckType)
		{
			return (HasP3Header(p_SysEx) && p_SysEx.Length == Consts.PKT_ID_IDX_BYTE + 1
				&& p_SysEx[Consts.PKT_ID_IDX_SYSEX] == p_AckType);
		}

		/// <summary>
		/// The manufacturer id, the address 00 50 33, a type byte, and F7 at the end.
		/// </summary>
		private static bool HasP3Header(SysExMessage p_SysEx)
		{
			byte[] header = new byte[] { Consts.Instance.ManufacturerId[0], Consts.Instance.ManufacturerId[1],
										   Consts.Instance.ManufacturerId[2], 0x00, 0x50, 0x33 };
			if (p_SysEx.Length <= Consts.PKT_ID_IDX_BYTE || p_SysEx[p_SysEx.Length - 1] != 0xf7)
				return (false);
			for (int i = 0; i < header.Length; i++)
				if (p_SysEx[i] != header[i])
					return (false);
			return (true);
		}

		private static int GetPatternKey(int p_PBank, int p_PTrack, int p_PPattern)
		{
			return (((p_PBank * Consts.NUM_OF_PHYSICAL_TRACKS) + p_PTrack) * Consts.NUM_OF_PHYSICAL_PATTERNS + p_PPattern);
		}
	}
}
