/*
 * Holds per-bank names and tempo values on top of P3BasicItem. Names live only in this object,
 * while each BPM is read from and written to the decoded data bytes, one byte per bank starting at
 * offset zero. The request message is built on first access and cached in the base class.
 */
using Multimedia.Midi;
using P3Tools.Misc;

namespace P3Tools.P3
{
	/// <summary>
	/// Summary description for P3BankFTS.
	/// </summary>
	public class P3BankFTS : P3BasicItem
	{
		public const byte DataType = 0x03;
		public const byte DataTypeRqst = 0x23;

		private const byte INTERNAL_ITEM_TYPE = 10;	// To pass into P3BasicItem.

		private const int DLOS_BPM_START = 0;
		private const int DLOS_PRGNUM_START = 12;
		
		/// <summary>
		/// One name per bank, twelve in all.
		/// </summary>
		private string[] BankNames = new string[Consts.MAX_NUM_OF_LOGICAL_BANKS];

		public P3BankFTS(P3Seq p_P3Seq)
			: base(p_P3Seq, INTERNAL_ITEM_TYPE)
		{
			// The loop body is empty; the increment inside the index expression sets every slot to
			// an empty string, which GetVisualBankName tests for.
			for (int i = 0; i < Consts.MAX_NUM_OF_LOGICAL_BANKS; BankNames[i++] = "");
		}

		public override SysExMessage RqstSysEx
		{
			get
			{
				if (base.RqstSysEx == null)
				{
					byte[] rqstSysEx = 
						new byte[] { Consts.Instance.ManufacturerId[0], 
										Consts.Instance.ManufacturerId[1], 
					                    Consts.Instance.ManufacturerId[2], 
					                    0x00, 0x50, 0x33, DataTypeRqst, 0xf7 };
					base.RqstSysEx = new SysExMessage(SysExType.Start, rqstSysEx);
				}
				return (base.RqstSysEx);
			}
		}

		public string GetVisualBankName(int Bank)
		{
			string sBankName = GetBankName(Bank);

			// An unnamed bank gets a one-based label, so bank 0 becomes "B1".
			if (sBankName == "")
				sBankName = "B"+(Bank+1).ToString();

			return sBankName;
		}
		
		public string GetBankName(int Bank)
		{
			return BankNames[Bank];
		}
		
		public void PutBankName(int Bank, string Name)
		{
			BankNames[Bank] = Name;
		}
		
		public byte GetBankBPM(int Bank)
		{
			return (DecodedDataBytes[DLOS_BPM_START + Bank]);
		}
		
		public void PutBankBPM(int Bank, byte BPM)
		{
			DecodedDataBytes[DLOS_BPM_START + Bank] = BPM;
		}
   	}
}
