using System;
using Multimedia.Midi;

namespace P3Tools.P3
{
	/// <summary>
	/// The base of the four P3 items (configuration, bank FTS, part/playlist and pattern). An
	/// item holds its decoded data bytes; its data SysEx is built from its own address and those
	/// bytes, so an item pasted elsewhere is still sent to its own slot.
	/// </summary>
	public class P3BasicItem : IComparable
	{
		private byte m_TypeId;
		private int m_PBank;
		private int m_PTrack;
		private int m_PPattern;
		private string m_Name = "";
		private byte[] m_DecodedDataBytes = null;
		private SysExMessage m_RqstSysEx = null;
		private P3VisualItem m_VisualItem = null;

		/// <summary>
		/// Null while the item holds no data; the labels test it.
		/// </summary>
		protected SysExMessage m_DataSysEx = null;

		public P3BasicItem(P3Seq p_P3Seq, byte p_TypeId)
			: this(p_P3Seq, p_TypeId, 0, 0, 0)
		{
		}

		/// <summary>
		/// A part/playlist: its bank and its id within the bank.
		/// </summary>
		public P3BasicItem(P3Seq p_P3Seq, byte p_TypeId, int p_PBank, int p_Id)
			: this(p_P3Seq, p_TypeId, p_PBank, p_Id, 0)
		{
		}

		public P3BasicItem(P3Seq p_P3Seq, byte p_TypeId, int p_PBank, int p_PTrack, int p_PPattern)
		{
			m_TypeId = p_TypeId;
			m_PBank = p_PBank;
			m_PTrack = p_PTrack;
			m_PPattern = p_PPattern;
		}

		public byte TypeId
		{
			get
			{
				return (m_TypeId);
			}
		}

		public int PBank
		{
			get
			{
				return (m_PBank);
			}
		}

		public int PTrack
		{
			get
			{
				return (m_PTrack);
			}
		}

		public int PPattern
		{
			get
			{
				return (m_PPattern);
			}
		}

		/// <summary>
		/// Only patterns are placed apart from their physical slot; for the other items the user
		/// position is the physical one.
		/// </summary>
		public virtual int UBank
		{
			get
			{
				return (m_PBank);
			}
			set
			{
				m_PBank = value;
			}
		}

		public virtual int UTrack
		{
			get
			{
				return (m_PTrack);
			}
			set
			{
				m_PTrack = value;
			}
		}

		public virtual int UPattern
		{
			get
			{
				return (m_PPattern);
			}
			set
			{
				m_PPattern = value;
			}
		}

		/// <summary>
		/// The number of id bytes after the packet type in this item's request and data packets.
		/// </summary>
		public virtual int IdLength
		{
			get
			{
				return (0);
			}
		}

		public virtual SysExMessage RqstSysEx
		{
			get
			{
				return (m_RqstSysEx);
			}
			set
			{
				m_RqstSysEx = value;
			}
		}

		public virtual string Label
		{
			get
			{
				return (m_Name);
			}
		}

		public string Name
		{
			get
			{
				return (m_Name);
			}
			set
			{
				m_Name = value;
			}
		}

		public byte[] DecodedDataBytes
		{
			get
			{
				return (m_DecodedDataBytes);
			}
			set
			{
				m_DecodedDataBytes = value;
				m_DataSysEx = BuildDataSysEx();
			}
		}

		/// <summary>
		/// Setting it decodes the packet's data bytes, each sent as a high and a low nibble.
		/// </summary>
		public SysExMessage DataSysEx
		{
			get
			{
				m_DataSysEx = BuildDataSysEx();
				return (m_DataSysEx);
			}
			set
			{
				byte[] decoded = null;
				if (value != null)
				{
					int start = Consts.PKT_ID_IDX_BYTE + IdLength;
					decoded = new byte[(value.Length - start - 2) / 2];
					for (int i = 0; i < decoded.Length; i++)
						decoded[i] = (byte)((value[start + 2 * i] << 4) | (value[start + 2 * i + 1] & 0x0f));
				}
				DecodedDataBytes = decoded;
			}
		}

		public P3VisualItem VisualItem
		{
			get
			{
				if (m_VisualItem == null)
				{
					m_VisualItem = new P3VisualItem();
					m_VisualItem.P3Item = this;
				}
				return (m_VisualItem);
			}
		}

		/// <summary>
		/// A part/playlist, bank FTS or configuration takes the copied item of its own kind and
		/// id: a bank copy matches any bank, a copy of all only the same bank.
		/// </summary>
		public virtual bool IsPastableIntoThis(P3BasicItem p_CopiedItem, Consts.CopyType p_CopyType)
		{
			return ((this.TypeId == p_CopiedItem.TypeId)
				&& (this.UTrack == p_CopiedItem.UTrack)
				&& (this.UPattern == p_CopiedItem.UPattern)
				&& (p_CopiedItem.DataSysEx != null)
				&& (p_CopyType != Consts.CopyType.All || this.UBank == p_CopiedItem.UBank));
		}

		/// <summary>
		/// Takes the copied item's data and name; the address stays this item's own.
		/// </summary>
		public void CopyFrom(P3BasicItem p_Item)
		{
			byte[] decoded = p_Item.DecodedDataBytes;
			DecodedDataBytes = (decoded == null) ? null : (byte[])decoded.Clone();
			Name = p_Item.Name;
		}

		/// <summary>
		/// Items sort by type, then by physical bank, track and pattern.
		/// </summary>
		public int CompareTo(object p_Object)
		{
			P3BasicItem item = (P3BasicItem)p_Object;
			int result = TypeId.CompareTo(item.TypeId);
			if (result == 0)
				result = PBank.CompareTo(item.PBank);
			if (result == 0)
				result = PTrack.CompareTo(item.PTrack);
			if (result == 0)
				result = PPattern.CompareTo(item.PPattern);
			return (result);
		}

		/// <summary>
		/// The request's header and id bytes with the data type, the data as nibbles, the
		/// checksum and F7; null while there is no data.
		/// </summary>
		private SysExMessage BuildDataSysEx()
		{
			if (m_DecodedDataBytes == null)
				return (null);

			SysExMessage rqst = RqstSysEx;
			int idx = Consts.PKT_ID_IDX_BYTE + IdLength;
			byte[] data = new byte[idx + m_DecodedDataBytes.Length * 2 + 2];
			for (int i = 0; i < idx; i++)
				data[i] = rqst[i];
			data[Consts.PKT_ID_IDX_SYSEX] = (byte)(rqst[Consts.PKT_ID_IDX_SYSEX] - 0x20);
			foreach (byte b in m_DecodedDataBytes)
			{
				data[idx++] = (byte)(b >> 4);
				data[idx++] = (byte)(b & 0x0f);
			}
			data[idx] = P3Seq.CalcCsum(data, Consts.PKT_ID_IDX_SYSEX, idx - 1);
			data[idx + 1] = 0xf7;
			return (new SysExMessage(SysExType.Start, data));
		}
	}
}
