using System;
using System.Windows.Forms;
using Multimedia.Midi;
using P3Tools.Misc;

namespace P3Tools.P3
{
	/// <summary>
	/// Summary description for P3Pattern.
	/// </summary>
	[Serializable()]
	public class P3Pattern : P3BasicItem
	{
        public const byte DataType = 0x01;
        public const byte DataTypeRqst = 0x21;

		private const byte INTERNAL_ITEM_TYPE = 0x1E;

		#region DLOS Offsets

		private const int DLOS_PATTERN_STATUS_START = 0x30;
		private const int DLOS_NOTE_ACC_LIMIT_1 = 0x28;
		private const int DLOS_NOTE_ACC_LIMIT_2 = 0x29;
		private const int DLOS_VELOCITY_ACC_LIMIT_1 = 0x2A;
		private const int DLOS_VELOCITY_ACC_LIMIT_2 = 0x2B;
		private const int DLOS_AUXD_ACC_LIMIT_1 = 0x2C;
		private const int DLOS_AUXD_ACC_LIMIT_2 = 0x2D;
		private const int DLOS_AUXA_START = 0x40;
		private const int DLOS_AUXB_START = 0x50;
		private const int DLOS_AUXC_START = 0x60;
		private const int DLOS_AUXD_START = 0x70;


		private const int DLOS_NOTE_ACC_LIMIT_BEHAVE = 0x2F;
		private const int DLOS_NOTE_ACC_RESULT_BEHAVE = 0x28;
		private const int DLOS_VELOCITY_ACC_LIMIT_BEHAVE = 0x2F;
		private const int DLOS_VELOCITY_ACC_RESULT_BEHAVE = 0x2A;
		private const int DLOS_AUXD_ACC_LIMIT_BEHAVE = 0x2E;
		private const int DLOS_AUXD_ACC_RESULT_BEHAVE = 0x2C;
		private const int DLOS_ACC_CONFIG = 0x2E;

		private const int DLOS_PATTERN_LAST_STEP = 0x80;
		private const int DLOS_AUXA = 0x81;
		private const int DLOS_AUXB = 0x82;
		private const int DLOS_AUXC = 0x83;
		private const int DLOS_AUXD = 0x84;


		#endregion


		#region Instance Variables

		private int m_UBank = 0;
		private int m_UTrack = 0;
		private int m_UPattern = 0;

		#endregion

		#region Enums

		public enum LimitBehaviour : int
		{
			ReturnToZero = 0,
			Clip = 1,
			// No 2 is special and used at no event AUX values
			Reverse = 3	
		}
		public enum ResultBehaviour : int
		{
			Clip = 0,
			Wrap = 1
		}

		#endregion



		public P3Pattern(P3Seq p_P3Seq, int p_PBank, int p_PTrack, int p_PPattern) : base(p_P3Seq, INTERNAL_ITEM_TYPE, p_PBank, p_PTrack, p_PPattern)
		{
		}

        #region Properties

		public override int UBank
		{
			get
			{
				return m_UBank;
			}
			set
			{
				m_UBank = value;
			}
		}
		public override int UTrack
		{
			get
			{
				return m_UTrack;
			}
			set
			{
				m_UTrack = value;
			}
		}
		public override int UPattern
		{
			get
			{
				return m_UPattern;
			}
			set
			{
				m_UPattern = value;
			}
		}

        public override int IdLength
        {
            get
            {
                return 2;
            }
        }

		public override SysExMessage RqstSysEx
		{
			get
			{
				// Return only the specific bytes as apposed to the full id

				if (base.RqstSysEx == null)
				{
					// The track is packed into the low three bits under the bank, so PTrack must
					// stay within 0-7. For example, bank 2 and track 5 give (2 << 3) + 5 = 0x15.
					byte[] data = 
						{	Consts.Instance.ManufacturerId[0],
							Consts.Instance.ManufacturerId[1],
							Consts.Instance.ManufacturerId[2],
							0x00,
							0x50,
							0x33,
							DataTypeRqst,
							(byte)((PBank << 3) + PTrack), 
							(byte)PPattern,
							0xF7
						};
					
					base.RqstSysEx = new SysExMessage(SysExType.Start,data);
				}

				return base.RqstSysEx;
			}
		}

		#endregion

		#region P3Item Implementations

		public override string Label
		{
			get
			{
				// Nothing can be decoded before the pattern data has arrived, so the label stays
				// empty.
				if (m_DataSysEx == null)
				{
					return "";
				}

				// Letters are always added in the order N, A, B, C, D. An upper-case aux letter
				// marks event values and a lower-case one marks parameter locks. For example,
				// notes plus an event on A and a lock on B gives "NAb".
				string auxs = "";

				if (this.HasNotes == true)
				{
					auxs = "N";
				}
				if (this.HasAuxA == true)
				{
					if (this.AuxAIsEvent == true)
					{
						auxs = auxs + "A";
					}
					else
					{
						auxs = auxs + "a";
					}
				}
				if (this.HasAuxB == true)
				{
					if (this.AuxBIsEvent == true)
					{
						auxs = auxs + "B";
					}
					else
					{
						auxs = auxs + "b";
					}
				}
				if (this.HasAuxC == true)
				{
					if (this.AuxCIsEvent == true)
					{
						auxs = auxs + "C";
					}
					else
					{
						auxs = auxs + "c";
					}
				}
				if (this.HasAuxD == true)
				{
					if (this.AuxDIsEvent == true)
					{
						auxs = auxs + "D";
					}
					else
					{
						auxs = auxs + "d";
					}
				}


				auxs = auxs.Trim();



				if (auxs != "")
				{
					// An empty name is shown as "*" so that a used but unnamed pattern still shows
					// text.
					if (Name == "")
					{
						return auxs + " : *";
					}
					else
					{
						return auxs + " : " + Name;
					}
				}
				else
				{
					if (Name == "")
					{
						return "*";
					}
					else
					{
						return Name;
					}
				}
			}
		}

        //  Item is pastable into this item
        public override bool IsPastableIntoThis(P3BasicItem p_CopiedItem, Consts.CopyType p_CopyType)
        {
            bool lRetVal = false;

            // A paste needs the same item type and the same pattern slot, and the copied item must
            // hold data. The copy type then decides how much more of the position must match.
            if ((this.TypeId == p_CopiedItem.TypeId)
                && (this.UPattern == p_CopiedItem.UPattern)
                && (p_CopiedItem.DataSysEx != null))
            {
                switch (p_CopyType)
                {
                    case Consts.CopyType.Pattern:
                        lRetVal = true;
                        break;
                    case Consts.CopyType.Track:
                        lRetVal = true;
                        break;
                    // A bank copy also needs the same track.
                    case Consts.CopyType.Bank:
                        if (this.UTrack != p_CopiedItem.UTrack)
                        {
                            break;
                        }
                        lRetVal = true;
                        break;
                    // A copy of everything needs both the same track and the same bank.
                    case Consts.CopyType.All:
                        if ((this.UTrack != p_CopiedItem.UTrack)
                            || (this.UBank != p_CopiedItem.UBank))
                        {
                            break;
                        }
                        lRetVal = true;
                        break;
                }
            }

            return lRetVal;
        }


		#endregion

		#region Public Properties

		/// <summary>
		/// Determines whether the Pattern resets when selected during playback.
		/// </summary>
		public bool ResetOnPatternSelect
		{
			get
			{
				// A bit to reset means don't reset - so just inverse and send back
				return !Utilities.BitsInByteAreSet(this.DecodedDataBytes[DLOS_ACC_CONFIG],0x80);
			}
			set
			{
				// If the bit is set we must NOT reset
				if (value == false)
				{
					this.DecodedDataBytes[DLOS_ACC_CONFIG] = Utilities.SetBitsInByte(this.DecodedDataBytes[DLOS_ACC_CONFIG],0x80);
				}
				else
				{
					this.DecodedDataBytes[DLOS_ACC_CONFIG] = Utilities.ClearBitsInByte(this.DecodedDataBytes[DLOS_ACC_CONFIG],0x80);
				}
			}
		}

		/// <summary>
		/// Determines whether the currently set aux in the pattern disconnects that aux parameter connection at Y accumulator values
		/// </summary>
		public bool AuxDAccDisconnect
		{
			get
			{
				// This reads the 0x40 bit of byte 46. It shares that byte with the reset flag and
				// the Aux D limit behaviour.
				return Utilities.BitsInByteAreSet(this.DecodedDataBytes[DLOS_ACC_CONFIG],0x40);
			}
			set
			{
				// If the bit is set we must disconnect
				if (value == true)
				{
					this.DecodedDataBytes[DLOS_ACC_CONFIG] = Utilities.SetBitsInByte(this.DecodedDataBytes[DLOS_ACC_CONFIG],0x40);
				}
				else
				{
					this.DecodedDataBytes[DLOS_ACC_CONFIG] = Utilities.ClearBitsInByte(this.DecodedDataBytes[DLOS_ACC_CONFIG],0x40);
				}
			}
		}

		/// <summary>
		/// Determines whether the AUX values are events (true) or parameter locks (false)
		/// </summary>
		public bool AuxAIsEvent
		{
			get
			{
				// The top bit (0x80) of each aux type byte holds the event flag. The low seven
				// bits are left for AuxXValue.
				return Utilities.BitsInByteAreSet(this.DecodedDataBytes[DLOS_AUXA],0x80);
			}
			set
			{
				// If the bit is set this is an event (value == true)
				if (value == true)
				{
					this.DecodedDataBytes[DLOS_AUXA] = Utilities.SetBitsInByte(this.DecodedDataBytes[DLOS_AUXA],0x80);
				}
				else
				{
					this.DecodedDataBytes[DLOS_AUXA] = Utilities.ClearBitsInByte(this.DecodedDataBytes[DLOS_AUXA],0x80);
				}
			}
		}

		/// <summary>
		/// Determines whether the AUX values are events (true) or parameter locks (false)
		/// </summary>
		public bool AuxBIsEvent
		{
			get
			{
				return Utilities.BitsInByteAreSet(this.DecodedDataBytes[DLOS_AUXB],0x80);
			}
			set
			{
				// If the bit is set this is an event (value == true)
				if (value == true)
				{
					this.DecodedDataBytes[DLOS_AUXB] = Utilities.SetBitsInByte(this.DecodedDataBytes[DLOS_AUXB],0x80);
				}
				else
				{
					this.DecodedDataBytes[DLOS_AUXB] = Utilities.ClearBitsInByte(this.DecodedDataBytes[DLOS_AUXB],0x80);
				}
			}
		}

		/// <summary>
		/// Determines whether the AUX values are events (true) or parameter locks (false)
		/// </summary>
		public bool AuxCIsEvent
		{
			get
			{
				return Utilities.BitsInByteAreSet(this.DecodedDataBytes[DLOS_AUXC],0x80);
			}
			set
			{
				// If the bit is set this is an event (value == true)
				if (value == true)
				{
					this.DecodedDataBytes[DLOS_AUXC] = Utilities.SetBitsInByte(this.DecodedDataBytes[DLOS_AUXC],0x80);
				}
				else
				{
					this.DecodedDataBytes[DLOS_AUXC] = Utilities.ClearBitsInByte(this.DecodedDataBytes[DLOS_AUXC],0x80);
				}
			}
		}

		/// <summary>
		/// Determines whether the AUX values are events (true) or parameter locks (false)
		/// </summary>
		public bool AuxDIsEvent
		{
			get
			{
				return Utilities.BitsInByteAreSet(this.DecodedDataBytes[DLOS_AUXD],0x80);
			}
			set
			{
				// If the bit is set this is an event (value == true)
				if (value == true)
				{
					this.DecodedDataBytes[DLOS_AUXD] = Utilities.SetBitsInByte(this.DecodedDataBytes[DLOS_AUXD],0x80);
				}
				else
				{
					this.DecodedDataBytes[DLOS_AUXD] = Utilities.ClearBitsInByte(this.DecodedDataBytes[DLOS_AUXD],0x80);
				}
			}
		}

		public byte AuxAValue
		{
			get
			{
				// Only the low seven bits are returned, so the event flag in bit 7 never leaks
				// into the value.
				return (byte)(this.DecodedDataBytes[DLOS_AUXA] & 0x7F);
			}
			set
			{					
				// Only the bits under the mask are replaced, so the event flag in the same byte
				// survives a value change.
				this.DecodedDataBytes[DLOS_AUXA] = Utilities.SetValueInByte(this.DecodedDataBytes[DLOS_AUXA],Utilities.ByteMask("01111111"),value);				
			}

		}

		public byte AuxBValue
		{
			get
			{
				return (byte)(this.DecodedDataBytes[DLOS_AUXB] & 0x7F);
			}
			set
			{					
				this.DecodedDataBytes[DLOS_AUXB] = Utilities.SetValueInByte(this.DecodedDataBytes[DLOS_AUXB],Utilities.ByteMask("01111111"),value);				
			}

		}

		public byte AuxCValue
		{
			get
			{
				return (byte)(this.DecodedDataBytes[DLOS_AUXC] & 0x7F);
			}
			set
			{					
				this.DecodedDataBytes[DLOS_AUXC] = Utilities.SetValueInByte(this.DecodedDataBytes[DLOS_AUXC],Utilities.ByteMask("01111111"),value);				
			}

		}

		public byte AuxDValue
		{
			get
			{
				return (byte)(this.DecodedDataBytes[DLOS_AUXD] & 0x7F);
			}
			set
			{					
				this.DecodedDataBytes[DLOS_AUXD] = Utilities.SetValueInByte(this.DecodedDataBytes[DLOS_AUXD],Utilities.ByteMask("01111111"),value);				
			}

		}

		/// <summary>
		/// The X value (0 - 128) used as a limit for Note edit
		/// </summary>
		public byte NoteAccLimit
		{
			get
			{
				// The limit is split over two bytes. Three bits in the first byte (mask 01110000)
				// form the upper part, and the high nibble of the second byte forms the lower four
				// bits. The result therefore lies in 0-127.
				byte msn = Utilities.GetValueInByte(this.DecodedDataBytes[DLOS_NOTE_ACC_LIMIT_1], Utilities.ByteMask("01110000"));
				byte lsn = Utilities.GetValueInByte(this.DecodedDataBytes[DLOS_NOTE_ACC_LIMIT_2], Utilities.ByteMask("11110000"));

				return (byte)((msn << 4) + lsn);
			}
			set
			{
				// Bit 7 of value is dropped. For example, 0x5A stores 5 in the first byte and 0xA
				// in the second.
				byte msn = (byte)((value & 0x70) >> 4);
				byte lsn = (byte)(value & 0x0F);

				// The top bit of the first byte is left alone, because it holds
				// NoteAccResultBehave.
				this.DecodedDataBytes[DLOS_NOTE_ACC_LIMIT_1] = Utilities.SetValueInByte(this.DecodedDataBytes[DLOS_NOTE_ACC_LIMIT_1],Utilities.ByteMask("01110000"),msn);
				this.DecodedDataBytes[DLOS_NOTE_ACC_LIMIT_2] = Utilities.SetValueInByte(this.DecodedDataBytes[DLOS_NOTE_ACC_LIMIT_2],Utilities.ByteMask("11110000"),lsn);
			}
		}

		/// <summary>
		/// The X value (0 - 128) used as a limit for Velocity edit
		/// </summary>
		public byte VelocityAccLimit
		{
			get
			{
				byte msn = Utilities.GetValueInByte(this.DecodedDataBytes[DLOS_VELOCITY_ACC_LIMIT_1], Utilities.ByteMask("01110000"));
				byte lsn = Utilities.GetValueInByte(this.DecodedDataBytes[DLOS_VELOCITY_ACC_LIMIT_2], Utilities.ByteMask("11110000"));

				return (byte)((msn << 4) + lsn);
			}
			set
			{
				byte msn = (byte)((value & 0x70) >> 4);
				byte lsn = (byte)(value & 0x0F);

				this.DecodedDataBytes[DLOS_VELOCITY_ACC_LIMIT_1] = Utilities.SetValueInByte(this.DecodedDataBytes[DLOS_VELOCITY_ACC_LIMIT_1],Utilities.ByteMask("01110000"),msn);
				this.DecodedDataBytes[DLOS_VELOCITY_ACC_LIMIT_2] = Utilities.SetValueInByte(this.DecodedDataBytes[DLOS_VELOCITY_ACC_LIMIT_2],Utilities.ByteMask("11110000"),lsn);
			}
		}


		/// <summary>
		/// The X value (0 - 128) used as a limit for Aux D edit
		/// </summary>
		public byte AuxDAccLimit
		{
			get
			{
				// This uses the same two-byte split as NoteAccLimit, over bytes 0x2C and 0x2D.
				byte msn = Utilities.GetValueInByte(this.DecodedDataBytes[DLOS_AUXD_ACC_LIMIT_1], Utilities.ByteMask("01110000"));
				byte lsn = Utilities.GetValueInByte(this.DecodedDataBytes[DLOS_AUXD_ACC_LIMIT_2], Utilities.ByteMask("11110000"));

				return (byte)((msn << 4) + lsn);
			}
			set
			{
				byte msn = (byte)((value & 0x70) >> 4);
				byte lsn = (byte)(value & 0x0F);

				this.DecodedDataBytes[DLOS_AUXD_ACC_LIMIT_1] = Utilities.SetValueInByte(this.DecodedDataBytes[DLOS_AUXD_ACC_LIMIT_1],Utilities.ByteMask("01110000"),msn);
				this.DecodedDataBytes[DLOS_AUXD_ACC_LIMIT_2] = Utilities.SetValueInByte(this.DecodedDataBytes[DLOS_AUXD_ACC_LIMIT_2],Utilities.ByteMask("11110000"),lsn);
			}
		}

		public LimitBehaviour NoteAccLimitBehave
		{
			get
			{
				LimitBehaviour lRetVal;

				// Two bits are read from byte 0x2F. A raw value of 2, or any other unlisted value,
				// reads back as ReturnToZero.
				switch (Utilities.GetValueInByte(this.DecodedDataBytes[DLOS_NOTE_ACC_LIMIT_BEHAVE],Utilities.ByteMask("00110000")))
				{
					case 0x03:
						lRetVal = LimitBehaviour.Reverse;
						break;
					case 0x01:
						lRetVal = LimitBehaviour.Clip;
						break;
					default:
						lRetVal = LimitBehaviour.ReturnToZero;
						break;
				}

				return lRetVal;
			}
			set
			{
				// The enum value is written straight into the two bits, so the enum numbers must
				// match the stored codes.
				this.DecodedDataBytes[DLOS_NOTE_ACC_LIMIT_BEHAVE] = Utilities.SetValueInByte(this.DecodedDataBytes[DLOS_NOTE_ACC_LIMIT_BEHAVE],Utilities.ByteMask("00110000"),(byte)value);
			}
		}
		public LimitBehaviour VelocityAccLimitBehave
		{
			get
			{
				LimitBehaviour lRetVal;

				// Velocity uses the top two bits of byte 0x2F, and Note uses bits 4-5 of the same
				// byte. Each setter therefore touches only its own mask.
				switch (Utilities.GetValueInByte(this.DecodedDataBytes[DLOS_VELOCITY_ACC_LIMIT_BEHAVE],Utilities.ByteMask("11000000")))
				{
					case 0x03:
						lRetVal = LimitBehaviour.Reverse;
						break;
					case 0x01:
						lRetVal = LimitBehaviour.Clip;
						break;
					default:
						lRetVal = LimitBehaviour.ReturnToZero;
						break;
				}

				return lRetVal;
			}
			set
			{
				this.DecodedDataBytes[DLOS_VELOCITY_ACC_LIMIT_BEHAVE] = Utilities.SetValueInByte(this.DecodedDataBytes[DLOS_VELOCITY_ACC_LIMIT_BEHAVE],Utilities.ByteMask("11000000"),(byte)value);
			}
		}
		public LimitBehaviour AuxDAccLimitBehave
		{
			get
			{
				LimitBehaviour lRetVal;

				// This is byte 0x2E, shared with the two flags in bits 6 and 7 that are kept at
				// index 46.
				switch (Utilities.GetValueInByte(this.DecodedDataBytes[DLOS_AUXD_ACC_LIMIT_BEHAVE],Utilities.ByteMask("00110000")))
				{
					case 0x03:
						lRetVal = LimitBehaviour.Reverse;
						break;
					case 0x01:
						lRetVal = LimitBehaviour.Clip;
						break;
					default:
						lRetVal = LimitBehaviour.ReturnToZero;
						break;
				}

				return lRetVal;
			}
			set
			{
				this.DecodedDataBytes[DLOS_AUXD_ACC_LIMIT_BEHAVE] = Utilities.SetValueInByte(this.DecodedDataBytes[DLOS_AUXD_ACC_LIMIT_BEHAVE],Utilities.ByteMask("00110000"),(byte)value);
			}
		}

		public ResultBehaviour NoteAccResultBehave
		{
			get
			{
				ResultBehaviour lRetVal;

				// The result behaviour is the top bit of the first limit byte. The limit itself
				// uses only the bits below it.
				switch (Utilities.GetValueInByte(this.DecodedDataBytes[DLOS_NOTE_ACC_RESULT_BEHAVE],Utilities.ByteMask("10000000")))
				{
					case 0x01:
						lRetVal = ResultBehaviour.Wrap;
						break;
					default:
						lRetVal = ResultBehaviour.Clip;
						break;
				}

				return lRetVal;
			}
			set
			{
				this.DecodedDataBytes[DLOS_NOTE_ACC_RESULT_BEHAVE] = Utilities.SetValueInByte(this.DecodedDataBytes[DLOS_NOTE_ACC_RESULT_BEHAVE],Utilities.ByteMask("10000000"),(byte) value);
			}
		}
		public ResultBehaviour VelocityAccResultBehave
		{
			get
			{
				ResultBehaviour lRetVal;

				switch (Utilities.GetValueInByte(this.DecodedDataBytes[DLOS_VELOCITY_ACC_RESULT_BEHAVE],Utilities.ByteMask("10000000")))
				{
					case 0x01:
						lRetVal = ResultBehaviour.Wrap;
						break;
					default:
						lRetVal = ResultBehaviour.Clip;
						break;
				}

				return lRetVal;
			}
			set
			{
				this.DecodedDataBytes[DLOS_VELOCITY_ACC_RESULT_BEHAVE] = Utilities.SetValueInByte(this.DecodedDataBytes[DLOS_VELOCITY_ACC_RESULT_BEHAVE],Utilities.ByteMask("10000000"),(byte) value);
			}
		}

		public ResultBehaviour AuxDAccResultBehave
		{
			get
			{
				ResultBehaviour lRetVal;

				switch (Utilities.GetValueInByte(this.DecodedDataBytes[DLOS_AUXD_ACC_RESULT_BEHAVE],Utilities.ByteMask("10000000")))
				{
					case 0x01:
						lRetVal = ResultBehaviour.Wrap;
						break;
					default:
						lRetVal = ResultBehaviour.Clip;
						break;
				}

				return lRetVal;
			}
			set
			{
				this.DecodedDataBytes[DLOS_AUXD_ACC_RESULT_BEHAVE] = Utilities.SetValueInByte(this.DecodedDataBytes[DLOS_AUXD_ACC_RESULT_BEHAVE],Utilities.ByteMask("10000000"),(byte) value);
			}
		}

		/// <summary>
		/// The last step of the pattern - WARNING Numbers are 0 - 15 and NOT 1 - 16 as in the Pattern editing screens
		/// </summary>
		public byte LastStep
		{
			get
			{
				// Only the low nibble is used, so the value is in 0-15. A value of 15 means 16
				// steps.
				return Utilities.GetValueInByte(this.DecodedDataBytes[DLOS_PATTERN_LAST_STEP],Utilities.ByteMask("00001111"));
			}
			set
			{
				// Values above 15 lose their upper bits under the 00001111 mask.
				this.DecodedDataBytes[DLOS_PATTERN_LAST_STEP] = Utilities.SetValueInByte(this.DecodedDataBytes[DLOS_PATTERN_LAST_STEP],Utilities.ByteMask("00001111"),value);
			}
		}

		/// <summary>
		/// Determines whether the pattern has notes at any of the steps up to the Last Step
		/// </summary>
		public bool HasNotes
		{
			get
			{
				// The loop always runs at least once, because LastStep is never negative. The
				// result is therefore the flag of the last step checked: true as soon as a step
				// has bit 7 set, and otherwise false.
				bool b = true;

				// This checks LastStep + 1 step bytes starting at 0x30. For example, LastStep 3
				// checks 0x30 to 0x33.
				for (int i=DLOS_PATTERN_STATUS_START; i<=DLOS_PATTERN_STATUS_START + this.LastStep; i++)
				{
					b = Utilities.BitsInByteAreSet(this.DecodedDataBytes[i],0x80);

					if (b == true)
					{
						break;
					}
				}

				return b;
			}
		}

		/// <summary>
		/// Determines whether the pattern has values for AUX A at any of the steps up to the Last Step
		/// </summary>
		public bool HasAuxA
		{
			get
			{
				bool b = true;

				// Aux A step bytes start at 0x40. Steps after LastStep are ignored even if they
				// hold values.
				for (int i=DLOS_AUXA_START; i<=DLOS_AUXA_START + this.LastStep; i++)
				{
					b = Utilities.BitsInByteAreSet(this.DecodedDataBytes[i],0x80);

					if (b == true)
					{
						break;
					}
				}

				return b;
			}
		}

		/// <summary>
		/// Determines whether the pattern has values for AUX B at any of the steps up to the Last Step
		/// </summary>
		public bool HasAuxB
		{
			get
			{
				bool b = true;

				for (int i=DLOS_AUXB_START; i<=DLOS_AUXB_START + this.LastStep; i++)
				{
					b = Utilities.BitsInByteAreSet(this.DecodedDataBytes[i],0x80);

					if (b == true)
					{
						break;
					}
				}

				return b;
			}
		}

		/// <summary>
		/// Determines whether the pattern has values for AUX C at any of the steps up to the Last Step
		/// </summary>
		public bool HasAuxC
		{
			get
			{
				bool b = true;

				for (int i=DLOS_AUXC_START; i<=DLOS_AUXC_START + this.LastStep; i++)
				{
					b = Utilities.BitsInByteAreSet(this.DecodedDataBytes[i],0x80);

					if (b == true)
					{
						break;
					}
				}

				return b;
			}
		}

		/// <summary>
		/// Determines whether the pattern has values for AUX D at any of the steps up to the Last Step
		/// </summary>
		public bool HasAuxD
		{
			get
			{
				bool b = true;

				for (int i=DLOS_AUXD_START; i<=DLOS_AUXD_START + this.LastStep; i++)
				{
					b = Utilities.BitsInByteAreSet(this.DecodedDataBytes[i],0x80);

					if (b == true)
					{
						break;
					}
				}

				return b;
			}
		}


		#endregion 

		#region Public Methods

		/// <summary>
		/// This rewrites one aux circuit so that each step byte holds a type taken from the lookup
		/// tables, and the type byte keeps only the event flag. Any exception is swallowed, which
		/// can leave the circuit partly rewritten.
		/// </summary>
		private void TranslateAux(int AuxTypeOffset, int AuxValuesStartOffset)
		{
			try
			{
				byte v = this.DecodedDataBytes[AuxTypeOffset];

				// Check to see if it is in a right value to be translated
				// Values lower do not exist on the Elektron and event values (highest bit set) 
				// will not be translated - but all have to stay unset
				if ((v >= 0x80) && (v <= 0x97)) 
				{
					byte[] auxEventLookup = new byte[] {0x80, 0x80, 0x80, 0x80, 0x80, 0x80, 0x80, 0x80, 0x80, 0x80, 0x80, 0x80, 0x80, 0x80, 0x81, 0x81, 0x81, 0x81, 0x81, 0x81, 0x81, 0x81, 0x81, 0x81};
					byte[] auxTypeLookup = new byte[] {0x00, 0x01, 0x02, 0x03, 0x04, 0x05, 0x06, 0x07, 0x08, 0x0A, 0x0B, 0x0C, 0x0D, 0x0E, 0x00, 0x01, 0x02, 0x03, 0x04, 0x05, 0x07, 0x0B, 0x0C, 0x0D};


					byte ve = auxEventLookup[v & 0x7F];
					byte ut = auxTypeLookup[v & 0x7F];

					// Now go through all values for current AUX circuit
					for (int i=AuxValuesStartOffset; i<=AuxValuesStartOffset + this.LastStep; i++)
					{
						// parse out the bits we want from the values and move them to the correct place for the 
						// new user types system at that value
						if (Utilities.BitsInByteAreSet(this.DecodedDataBytes[i],0x80))
						{
							byte c = Utilities.GetValueInByte(this.DecodedDataBytes[i],Utilities.ByteMask("01110000"));
							// This keeps the field under mask 01110000, puts the table type above
							// it by shifting left by 3, and sets bit 7 so the step still counts as
							// having a value.
							byte n = (byte)((ut << 3) | c | 0x80);

							this.DecodedDataBytes[i] = n;
						}
					}

					// Finally we know what the type is 
					this.DecodedDataBytes[AuxTypeOffset] = ve;
				}
			}
			catch 
			{
			}

		}


		/// <summary>
		/// Each aux circuit is translated on its own, using its type byte and its step block.
		/// </summary>
		public void TranslateAuxes()
		{
			this.TranslateAux(DLOS_AUXA,DLOS_AUXA_START);
			this.TranslateAux(DLOS_AUXB,DLOS_AUXB_START);
			this.TranslateAux(DLOS_AUXC,DLOS_AUXC_START);
			this.TranslateAux(DLOS_AUXD,DLOS_AUXD_START);
		}



		#endregion
	}
}
