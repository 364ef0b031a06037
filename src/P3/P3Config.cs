/*
 * Gives typed access to the sequencer's configuration block, which P3BasicItem holds as the byte
 * array DecodedDataBytes. Each property reads or writes one byte at a fixed DLOS_ offset, and most
 * flags own a single bit there, changed through the Utilities bit helpers so the neighbouring bits
 * keep their values. The per-bank MIDI channel methods index two tables: eight track entries per
 * bank, then one program-strip entry per bank. Apart from P3BankMode, every accessor indexes
 * DecodedDataBytes directly, so the data must be decoded before they are used. RqstSysEx builds
 * and caches the request message sent to fetch this block.
 */
using System;
using Multimedia.Midi;
using P3Tools.Misc;

namespace P3Tools.P3
{
    /// <summary>
    /// One configuration item whose bytes are kept by the P3BasicItem base; this class only adds
    /// offsets, bit masks and clamping over them.
    /// </summary>
    public class P3Config : P3BasicItem
    {
        /// <summary>
        /// The numeric values are the bytes stored at DLOS_BANK_MODE, so casting between the enum
        /// and the raw byte needs no lookup table.
        /// </summary>
        public enum BankMode
        {
            Mode3x16 = 3,
            Mode6x8 = 6,
            Mode12x4 = 12
        };

        /// <summary>
        /// Entry i of the returned array is the label for ThruChannel value i, so the 18 entries
        /// cover exactly the 0..17 range that ThruChannel clamps to.
        /// </summary>
        public static string[] GetStringsForThruChnl()
        {
            // The array is built anew on each call, so a caller may change it without affecting
            // other callers.
            string[] StringsForThruChnl =
            {
                "1",
                "2",
                "3",
                "4",
                "5",
                "6",
                "7",
                "8",
                "9",
                "10",
                "11",
                "12",
                "13",
                "14",
                "15",
                "16",
                "Any",
                "Off"
            };
            return StringsForThruChnl;
        }

        /// <summary>
        /// Type code of the data message for this block; DataTypeRqst is the code placed in the
        /// request that asks for it.
        /// </summary>
        public const byte DataType = 0x04;
        public const byte DataTypeRqst = 0x24;
        /// <summary>
        /// Sum of the two codes, 0x04 + 0x24 = 0x28, passed to the base constructor as this item's
        /// type.
        /// </summary>
        const byte INTERNAL_ITEM_TYPE = (byte)(DataType + DataTypeRqst);

        /// <summary>
        /// Byte offsets into DecodedDataBytes; the order of the track channel table, program
        /// channel table and safe-stop byte follows from the additions below.
        /// </summary>
        private const int DLOS_BANK_MODE = 0;
        private const int DLOS_USER_CONFIG1 = 1;
        private const int DLOS_USER_CONFIG2 = 2;
        private const int DLOS_MIDI_CLOCK = 3;
        private const int DLOS_MIDI_THRU_CHNL = 4;
        private const int DLOS_RECORD_MODE_OPTIONS = 5;
        private const int DLOS_ARP_MODE_OPTIONS = 6;
        private const int DLOS_TRACK_MIDI_CHANNELS = 7;
        /// <summary>
        /// The track channel table holds NUM_OF_PHYSICAL_TRACKS entries for each of
        /// MAX_NUM_OF_LOGICAL_BANKS banks, and the program channel table starts straight after it.
        /// </summary>
        private const int DLOS_PGM_MIDI_CHANNELS = DLOS_TRACK_MIDI_CHANNELS + (Consts.NUM_OF_PHYSICAL_TRACKS * Consts.MAX_NUM_OF_LOGICAL_BANKS);
        private const int DLOS_SAFE_STOP_STATUS = DLOS_PGM_MIDI_CHANNELS + Consts.MAX_NUM_OF_LOGICAL_BANKS;
        private const int DLOS_BASE_NOTE_AND_RANGE = DLOS_SAFE_STOP_STATUS + 1;
        /// <summary>
        /// The randomizer bytes sit at fixed offsets rather than being derived from the tables
        /// above.
        /// </summary>
        private const int DLOS_RANDOMIZER_NOTE_BASE = 132;
        private const int DLOS_RANDOMIZER_NOTE_RANGE = 133;
        private const int DLOS_RANDOMIZER_CTRL_BASE = 134;
        private const int DLOS_RANDOMIZER_CTRL_RANGE = 135;

        /// <summary>
        /// Stands in for the bank mode only while DecodedDataBytes is null; once data is decoded,
        /// the stored byte is used and this field is ignored.
        /// </summary>
        BankMode m_OfflineMode = BankMode.Mode3x16;

        /// <summary>
        /// Only passes the sequencer and the combined item type to the base; no configuration bytes
        /// exist until the base decodes data.
        /// </summary>
        public P3Config(P3Seq p_P3Seq)
            :
            base(p_P3Seq, INTERNAL_ITEM_TYPE)
        {
        }

        public override SysExMessage RqstSysEx
        {
            get
            {
                // A request supplied from a file takes precedence; one is built only when the base
                // holds none.
                if (base.RqstSysEx == null)
                { //if not provided in file by user - calc rqst
                    // Layout: three manufacturer ID bytes, a zero byte, two address bytes, the
                    // request type code, then 0xF7 to close the SysEx.
                    byte[] TheArray = new byte[8];	//manufacturerId[3], addr[3], dataType, end of sysex
                    TheArray[0] = Consts.Instance.ManufacturerId[0];
                    TheArray[1] = Consts.Instance.ManufacturerId[1];
                    TheArray[2] = Consts.Instance.ManufacturerId[2];
                    TheArray[3] = 0x00;
                    //address byte 2
                    TheArray[4] = 0x50;
                    //address byte 1
                    TheArray[5] = 0x33;
                    //data type
                    TheArray[6] = DataTypeRqst;
                    //end of sysex
                    TheArray[7] = 0xF7;
                    // Storing the message in the base caches it, so later reads skip the build and
                    // return the same instance.
                    base.RqstSysEx = new SysExMessage(SysExType.Start, TheArray);
                }
                return base.RqstSysEx;
            }
        }
        /// <summary>
        /// The only accessor that works before data is decoded, by falling back to m_OfflineMode.
        /// </summary>
        public BankMode P3BankMode
        {
            get
            {
                if (DecodedDataBytes != null)
                {
                    // The cast does not check the byte, so a stored value other than 3, 6 or 12
                    // comes back as an enum value with no name.
                    return (BankMode)DecodedDataBytes[DLOS_BANK_MODE];
                }
                else
                {
                    return m_OfflineMode;
                }
            }
            set
            {
                // Writing while data exists changes only the decoded bytes; m_OfflineMode keeps
                // its previous value.
                if (DecodedDataBytes != null)
                {
                    DecodedDataBytes[DLOS_BANK_MODE] = (byte)value;
                }
                else
                m_OfflineMode = value;
            }
        }

        //general midi-channels-per-bank data
        public byte[] GetBanksMidiChannels(int p_Bank)
        {
            // Nine entries: indices 0 to 7 are the bank's tracks and index 8 is its program strip.
            byte[] TrackMidiChnls = new byte[9];
            //The 8 tracks midi-chnls
            int Addr = DLOS_TRACK_MIDI_CHANNELS;
            // Fixed stride of eight bytes per bank; for bank 2, the tracks come from offsets 23 to
            // 30.
            Addr += p_Bank * 8;
            for (int ii = 0; ii < 8; ii++)
            {
                // Masking to 0x7F drops the top bit, so every returned value is in 0..127.
                TrackMidiChnls[ii] = (byte)(DecodedDataBytes[Addr + ii] & 0x7F);
            }
            //The program-strips midi-chnls
            Addr = DLOS_PGM_MIDI_CHANNELS;
            Addr += p_Bank;
            // The program-strip table has one byte per bank, so bank 2 reads
            // DLOS_PGM_MIDI_CHANNELS + 2.
            TrackMidiChnls[8] = (byte)(DecodedDataBytes[Addr] & 0x7F);
            return TrackMidiChnls;
        }
        //general midi-channels-per-bank accessor
        public byte GetMidiChannel(int p_Bank, int p_TrackId)
        {
            // Any p_TrackId of 8 or more selects the program-strip entry, not only 8, so
            // out-of-range track numbers do not index the track table.
            byte Chnl = 0;
            int Addr = 0;
            //If 'PGM' track (TrackId == 8), choose PGM midi-chnls
            if (p_TrackId < 8)
            {
                Addr = DLOS_TRACK_MIDI_CHANNELS;
                // Bank 1, track 3 gives 7 + 8 + 3 = 18.
                Addr += p_Bank * 8 + p_TrackId;
            }
            else
            {
                Addr = DLOS_PGM_MIDI_CHANNELS;
                Addr += p_Bank;
            }
            Chnl = (byte)(DecodedDataBytes[Addr] & 0x7F);
            return Chnl;
        }

        //general midi-channels-per-bank data
        public void SetBanksMidiChannels(int p_Bank, byte[] p_MidiChannels)
        {
            //The 8 tracks midi-chnls
            int Addr = DLOS_TRACK_MIDI_CHANNELS;
            // Same layout as GetBanksMidiChannels, so its returned array can be written back
            // unchanged; p_MidiChannels needs at least nine elements.
            Addr += p_Bank * 8;
            for (int ii = 0; ii < 8; ii++)
            {
                // The top bit of each value is cleared before storing, so a value of 0x85 is saved
                // as 0x05.
                DecodedDataBytes[Addr + ii] = (byte)(p_MidiChannels[ii] & 0x7F);
            }
            //The program-strips midi-chnls
            Addr = DLOS_PGM_MIDI_CHANNELS;
            Addr += p_Bank;
            DecodedDataBytes[Addr] = (byte)(p_MidiChannels[8] & 0x7F);
        }
        //general midi-chnls-per-bank mutator
        public void SetMidiChannel(int p_Bank, int p_TrackId, byte p_MidiChannel)
        {
            // Mirrors GetMidiChannel's addressing, so a value set here reads back from the same
            // byte there.
            int Addr = 0;
            //If 'PGM' track (TrackId == 8), choose PGM midi-chnls
            if (p_TrackId < 8)
            {
                Addr = DLOS_TRACK_MIDI_CHANNELS;
                Addr += p_Bank * 8 + p_TrackId;
            }
            else
            {
                Addr = DLOS_PGM_MIDI_CHANNELS;
                Addr += p_Bank;
            }
            DecodedDataBytes[Addr] = (byte)(p_MidiChannel & 0x7F);
        }

        public bool SafeStop
        {
            get
            {
                // The safe-stop flag is bit 0x01 of its own byte; the other bits of that byte are
                // left alone by the setter.
                return Utilities.BitsInByteAreSet(DecodedDataBytes[DLOS_SAFE_STOP_STATUS], 0x01);
            }
            set
            {
                if (value == true)
                    DecodedDataBytes[DLOS_SAFE_STOP_STATUS] = Utilities.SetBitsInByte(DecodedDataBytes[DLOS_SAFE_STOP_STATUS], 0x01);
                else
                    DecodedDataBytes[DLOS_SAFE_STOP_STATUS] = Utilities.ClearBitsInByte(DecodedDataBytes[DLOS_SAFE_STOP_STATUS], 0x01);
            }
        }

        public bool TxMidiClock
        {
            get
            {
                // Bit 0x02 of the DLOS_MIDI_CLOCK byte.
                return Utilities.BitsInByteAreSet(DecodedDataBytes[DLOS_MIDI_CLOCK], 0x02);
            }
            set
            {
                if (value == true)
                    DecodedDataBytes[DLOS_MIDI_CLOCK] = Utilities.SetBitsInByte(DecodedDataBytes[DLOS_MIDI_CLOCK], 0x02);
                else
                    DecodedDataBytes[DLOS_MIDI_CLOCK] = Utilities.ClearBitsInByte(DecodedDataBytes[DLOS_MIDI_CLOCK], 0x02);
            }
        }

        public byte ThruChannel
        {
            get
            {
                // Only the low five bits carry the channel, and anything above 17 reads as 17; a
                // stored 0x3E gives 0x1E = 30, clamped to 17, the "Off" label.
                byte chnl = (byte)(DecodedDataBytes[DLOS_MIDI_THRU_CHNL] & 0x1f);
                if (chnl > 17)
                {
                    chnl = 17;
                }
                return chnl;
            }

            set
            {
                // The setter writes the whole byte, so besides clamping it also zeroes the upper
                // three bits; setting 20 stores 17.
                byte chnl = (byte)(value & 0x1f);
                if (chnl > 17)
                {
                    chnl = 17;
                }
                DecodedDataBytes[DLOS_MIDI_THRU_CHNL] = chnl;
            }
        }

        //User Config2 Byte
        public bool ApplyFtsToThruNotes
        {
            get
            {
                // The eight bits of the DLOS_USER_CONFIG2 byte are split across eight properties:
                // 0x01 here, 0x02 AutoSaveEdits, 0x04 EnableMixer, 0x08 NoteNumbers, 0x10
                // TxRemoteCtrl, 0x20 RxRemoteCtrl, 0x40 DisableAllNotesOff and 0x80 StickKeys.
                return (Utilities.BitsInByteAreSet(DecodedDataBytes[DLOS_USER_CONFIG2], 0x01));
            }
            set
            {
                // Set and clear go through OR and AND-NOT on the current byte, so the other seven
                // flags sharing it keep their values.
                if (value == true)
                    DecodedDataBytes[DLOS_USER_CONFIG2] = Utilities.SetBitsInByte(DecodedDataBytes[DLOS_USER_CONFIG2], 0x01);
                else
                    DecodedDataBytes[DLOS_USER_CONFIG2] = Utilities.ClearBitsInByte(DecodedDataBytes[DLOS_USER_CONFIG2], 0x01);
            }
        }
        public bool AutoSaveEdits
        {
            get
            {
                return (Utilities.BitsInByteAreSet(DecodedDataBytes[DLOS_USER_CONFIG2], 0x02));
            }
            set
            {
                if (value == true)
                    DecodedDataBytes[DLOS_USER_CONFIG2] = Utilities.SetBitsInByte(DecodedDataBytes[DLOS_USER_CONFIG2], 0x02);
                else
                    DecodedDataBytes[DLOS_USER_CONFIG2] = Utilities.ClearBitsInByte(DecodedDataBytes[DLOS_USER_CONFIG2], 0x02);
            }
        }
        public bool TxRemoteCtrl
        {
            get
            {
                return (Utilities.BitsInByteAreSet(DecodedDataBytes[DLOS_USER_CONFIG2], 0x10));
            }
            set
            {
                if (value == true)
                    DecodedDataBytes[DLOS_USER_CONFIG2] = Utilities.SetBitsInByte(DecodedDataBytes[DLOS_USER_CONFIG2], 0x10);
                else
                    DecodedDataBytes[DLOS_USER_CONFIG2] = Utilities.ClearBitsInByte(DecodedDataBytes[DLOS_USER_CONFIG2], 0x10);
            }
        }
        public bool RxRemoteCtrl
        {
            get
            {
                return (Utilities.BitsInByteAreSet(DecodedDataBytes[DLOS_USER_CONFIG2], 0x20));
            }
            set
            {
                if (value == true)
                    DecodedDataBytes[DLOS_USER_CONFIG2] = Utilities.SetBitsInByte(DecodedDataBytes[DLOS_USER_CONFIG2], 0x20);
                else
                    DecodedDataBytes[DLOS_USER_CONFIG2] = Utilities.ClearBitsInByte(DecodedDataBytes[DLOS_USER_CONFIG2], 0x20);
            }
        }
        public bool DisableAllNotesOff
        {
            get
            {
                return (Utilities.BitsInByteAreSet(DecodedDataBytes[DLOS_USER_CONFIG2], 0x40));
            }
            set
            {
                if (value == true)
                    DecodedDataBytes[DLOS_USER_CONFIG2] = Utilities.SetBitsInByte(DecodedDataBytes[DLOS_USER_CONFIG2], 0x40);
                else
                    DecodedDataBytes[DLOS_USER_CONFIG2] = Utilities.ClearBitsInByte(DecodedDataBytes[DLOS_USER_CONFIG2], 0x40);
            }
        }
        public bool StickKeys
        {
            get
            {
                return (Utilities.BitsInByteAreSet(DecodedDataBytes[DLOS_USER_CONFIG2], 0x80));
            }
            set
            {
                if (value == true)
                    DecodedDataBytes[DLOS_USER_CONFIG2] = Utilities.SetBitsInByte(DecodedDataBytes[DLOS_USER_CONFIG2], 0x80);
                else
                    DecodedDataBytes[DLOS_USER_CONFIG2] = Utilities.ClearBitsInByte(DecodedDataBytes[DLOS_USER_CONFIG2], 0x80);
            }
        }

        public bool EnableMixer
        {
            get
            {
                return (Utilities.BitsInByteAreSet(DecodedDataBytes[DLOS_USER_CONFIG2], 0x04));
            }
            set
            {
                if (value == true)
                    DecodedDataBytes[DLOS_USER_CONFIG2] = Utilities.SetBitsInByte(DecodedDataBytes[DLOS_USER_CONFIG2], 0x04);
                else
                    DecodedDataBytes[DLOS_USER_CONFIG2] = Utilities.ClearBitsInByte(DecodedDataBytes[DLOS_USER_CONFIG2], 0x04);
            }
        }
        public bool NoteNumbers
        {
            get
            {
                return (Utilities.BitsInByteAreSet(DecodedDataBytes[DLOS_USER_CONFIG2], 0x08));
            }
            set
            {
                if (value == true)
                    DecodedDataBytes[DLOS_USER_CONFIG2] = Utilities.SetBitsInByte(DecodedDataBytes[DLOS_USER_CONFIG2], 0x08);
                else
                    DecodedDataBytes[DLOS_USER_CONFIG2] = Utilities.ClearBitsInByte(DecodedDataBytes[DLOS_USER_CONFIG2], 0x08);
            }
        }

        //User Config1 Byte
        public bool QuickPatternSelect
        {
            get
            {
                // The DLOS_USER_CONFIG1 byte is likewise fully used, with masks written in
                // decimal: 1 here, then 2, 4, 8, 16, 32, 64 and 128 for the following seven
                // properties in order.
                return (Utilities.BitsInByteAreSet(DecodedDataBytes[DLOS_USER_CONFIG1], 1));
            }
            set
            {
                if (value == true)
                    DecodedDataBytes[DLOS_USER_CONFIG1] = Utilities.SetBitsInByte(DecodedDataBytes[DLOS_USER_CONFIG1], 1);
                else
                    DecodedDataBytes[DLOS_USER_CONFIG1] = Utilities.ClearBitsInByte(DecodedDataBytes[DLOS_USER_CONFIG1], 1);
            }
        }
        public bool HoldChainMute
        {
            get
            {
                return (Utilities.BitsInByteAreSet(DecodedDataBytes[DLOS_USER_CONFIG1], 2));
            }
            set
            {
                if (value == true)
                    DecodedDataBytes[DLOS_USER_CONFIG1] = Utilities.SetBitsInByte(DecodedDataBytes[DLOS_USER_CONFIG1], 2);
                else
                    DecodedDataBytes[DLOS_USER_CONFIG1] = Utilities.ClearBitsInByte(DecodedDataBytes[DLOS_USER_CONFIG1], 2);
            }
        }
        public bool AuxEditSetsOn
        {
            get
            {
                return (Utilities.BitsInByteAreSet(DecodedDataBytes[DLOS_USER_CONFIG1], 4));
            }
            set
            {
                if (value == true)
                    DecodedDataBytes[DLOS_USER_CONFIG1] = Utilities.SetBitsInByte(DecodedDataBytes[DLOS_USER_CONFIG1], 4);
                else
                    DecodedDataBytes[DLOS_USER_CONFIG1] = Utilities.ClearBitsInByte(DecodedDataBytes[DLOS_USER_CONFIG1], 4);
            }
        }
        public bool SendBpgmOnRun
        {
            get
            {
                return (Utilities.BitsInByteAreSet(DecodedDataBytes[DLOS_USER_CONFIG1], 8));
            }
            set
            {
                if (value == true)
                    DecodedDataBytes[DLOS_USER_CONFIG1] = Utilities.SetBitsInByte(DecodedDataBytes[DLOS_USER_CONFIG1], 8);
                else
                    DecodedDataBytes[DLOS_USER_CONFIG1] = Utilities.ClearBitsInByte(DecodedDataBytes[DLOS_USER_CONFIG1], 8);
            }
        }
        public bool LockBtempo
        {
            get
            {
                return (Utilities.BitsInByteAreSet(DecodedDataBytes[DLOS_USER_CONFIG1], 16));
            }
            set
            {
                if (value == true)
                    DecodedDataBytes[DLOS_USER_CONFIG1] = Utilities.SetBitsInByte(DecodedDataBytes[DLOS_USER_CONFIG1], 16);
                else
                    DecodedDataBytes[DLOS_USER_CONFIG1] = Utilities.ClearBitsInByte(DecodedDataBytes[DLOS_USER_CONFIG1], 16);
            }
        }
        public bool StartOnContinueMsg
        {
            get
            {
                return (Utilities.BitsInByteAreSet(DecodedDataBytes[DLOS_USER_CONFIG1], 32));
            }
            set
            {
                if (value == true)
                    DecodedDataBytes[DLOS_USER_CONFIG1] = Utilities.SetBitsInByte(DecodedDataBytes[DLOS_USER_CONFIG1], 32);
                else
                    DecodedDataBytes[DLOS_USER_CONFIG1] = Utilities.ClearBitsInByte(DecodedDataBytes[DLOS_USER_CONFIG1], 32);
            }
        }
        public bool RedirCCsToRec
        {
            get
            {
                return (Utilities.BitsInByteAreSet(DecodedDataBytes[DLOS_USER_CONFIG1], 64));
            }
            set
            {
                if (value == true)
                    DecodedDataBytes[DLOS_USER_CONFIG1] = Utilities.SetBitsInByte(DecodedDataBytes[DLOS_USER_CONFIG1], 64);
                else
                    DecodedDataBytes[DLOS_USER_CONFIG1] = Utilities.ClearBitsInByte(DecodedDataBytes[DLOS_USER_CONFIG1], 64);
            }
        }
        public bool MidiChansPerBank
        {
            get
            {
                // Bit 128 is the top bit of the byte.
                return (Utilities.BitsInByteAreSet(DecodedDataBytes[DLOS_USER_CONFIG1], 128));
            }
            set
            {
                if (value == true)
                    DecodedDataBytes[DLOS_USER_CONFIG1] = Utilities.SetBitsInByte(DecodedDataBytes[DLOS_USER_CONFIG1], 128);
                else
                    DecodedDataBytes[DLOS_USER_CONFIG1] = Utilities.ClearBitsInByte(DecodedDataBytes[DLOS_USER_CONFIG1], 128);
            }
        }

        //Randomizer mutators
        public byte RandomizerNoteBase
        {
            // The base is kept in 0..127 by masking with 0x7F on both read and write.
            get { return (byte)(DecodedDataBytes[DLOS_RANDOMIZER_NOTE_BASE] & 0x7f); }
            set
            {
                DecodedDataBytes[DLOS_RANDOMIZER_NOTE_BASE] = (byte)(value & 0x7f);
            }
        }
        public byte RandomizerNoteRange
        {
            get
            {
                // Range is clamped so base plus range never exceeds 127; with base 100 and a
                // stored range of 50, 27 is returned.
                byte Base = this.RandomizerNoteBase;
                byte Range = (byte)(DecodedDataBytes[DLOS_RANDOMIZER_NOTE_RANGE] & 0x7f);
                if (Range > 127 - Base) Range = (byte)(127 - Base);
                return Range;
            }
            set
            {
                // The clamp uses the base stored at the time of the write, so the base must be set
                // before the range; writing range 50 while base is 100 stores 27, and lowering the
                // base afterwards still reads 27.
                byte Base = this.RandomizerNoteBase;
                byte Range = (byte)(value & 0x7f);
                if (Range > 127 - Base) Range = (byte)(127 - Base);
                DecodedDataBytes[DLOS_RANDOMIZER_NOTE_RANGE] = Range;
            }
        }
        public byte RandomizerCtrlBase
        {
            get
            {
                // Same 7-bit masking as RandomizerNoteBase, for the controller randomizer.
                return (byte)(DecodedDataBytes[DLOS_RANDOMIZER_CTRL_BASE] & 0x7f);
            }
            set
            {
                DecodedDataBytes[DLOS_RANDOMIZER_CTRL_BASE] = (byte)(value & 0x7f);
            }
        }
        public byte RandomizerCtrlRange
        {
            get
            {
                // Same clamp as RandomizerNoteRange: base 120 with a stored range of 20 reads back
                // as 7.
                byte Base = this.RandomizerCtrlBase;
                byte Range = (byte)(DecodedDataBytes[DLOS_RANDOMIZER_CTRL_RANGE] & 0x7f);
                if (Range > 127 - Base) Range = (byte)(127 - Base);
                return Range;
            }
            set
            {
                // As with the note range, this depends on the current controller base, so set the
                // base first.
                byte Base = this.RandomizerCtrlBase;
                byte Range = (byte)(value & 0x7f);
                if (Range > 127 - Base) Range = (byte)(127 - Base);
                DecodedDataBytes[DLOS_RANDOMIZER_CTRL_RANGE] = Range;
            }

        }

        //Arp Options
        public bool ResetOnNewGroup
        {
            // Bit 0x02 of the DLOS_ARP_MODE_OPTIONS byte; the other bits of that byte are not
            // touched here.
            get { return (Utilities.BitsInByteAreSet(DecodedDataBytes[DLOS_ARP_MODE_OPTIONS], 0x02)); }
            set
            {
                if (value == true)
                    DecodedDataBytes[DLOS_ARP_MODE_OPTIONS] = Utilities.SetBitsInByte(DecodedDataBytes[DLOS_ARP_MODE_OPTIONS], 0x02);
                else
                    DecodedDataBytes[DLOS_ARP_MODE_OPTIONS] = Utilities.ClearBitsInByte(DecodedDataBytes[DLOS_ARP_MODE_OPTIONS], 0x02);
            }
        }

        //Record / Play Mode Options
        public bool PlayModeRecMidiThru
        {
            get
            {
                // Bits of the DLOS_RECORD_MODE_OPTIONS byte used here: 0x80, 0x40, 0x20, 0x10 and
                // 0x04; bits 0x08, 0x02 and 0x01 are not touched by this class.
                return (Utilities.BitsInByteAreSet(DecodedDataBytes[DLOS_RECORD_MODE_OPTIONS], 0x80));
            }
            set
            {
                if (value == true)
                    DecodedDataBytes[DLOS_RECORD_MODE_OPTIONS] = Utilities.SetBitsInByte(DecodedDataBytes[DLOS_RECORD_MODE_OPTIONS], 0x80);
                else
                    DecodedDataBytes[DLOS_RECORD_MODE_OPTIONS] = Utilities.ClearBitsInByte(DecodedDataBytes[DLOS_RECORD_MODE_OPTIONS], 0x80);
            }
        }
        public bool PatternEditRecMidiThru
        {
            get
            {
                return (Utilities.BitsInByteAreSet(DecodedDataBytes[DLOS_RECORD_MODE_OPTIONS], 0x40));
            }
            set
            {
                if (value == true)
                    DecodedDataBytes[DLOS_RECORD_MODE_OPTIONS] = Utilities.SetBitsInByte(DecodedDataBytes[DLOS_RECORD_MODE_OPTIONS], 0x40);
                else
                    DecodedDataBytes[DLOS_RECORD_MODE_OPTIONS] = Utilities.ClearBitsInByte(DecodedDataBytes[DLOS_RECORD_MODE_OPTIONS], 0x40);
            }
        }
        public bool RecTieOverlapNotes
        {
            get
            {
                // Inverted flag: a clear 0x10 bit reads as true, so a zeroed options byte means
                // overlapping notes are tied.
                return !(Utilities.BitsInByteAreSet(DecodedDataBytes[DLOS_RECORD_MODE_OPTIONS], 0x10)); //-ve logic!
            }
            set
            {
                // Setting true clears the bit and setting false sets it, keeping the inversion
                // consistent with the getter.
                if (value != true)
                    DecodedDataBytes[DLOS_RECORD_MODE_OPTIONS] = Utilities.SetBitsInByte(DecodedDataBytes[DLOS_RECORD_MODE_OPTIONS], 0x10);
                else
                    DecodedDataBytes[DLOS_RECORD_MODE_OPTIONS] = Utilities.ClearBitsInByte(DecodedDataBytes[DLOS_RECORD_MODE_OPTIONS], 0x10);
            }
        }
        public bool RecApplyFtsToThruNotes
        {
            get
            {
                return (Utilities.BitsInByteAreSet(DecodedDataBytes[DLOS_RECORD_MODE_OPTIONS], 0x20));
            }
            set
            {
                if (value == true)
                    DecodedDataBytes[DLOS_RECORD_MODE_OPTIONS] = Utilities.SetBitsInByte(DecodedDataBytes[DLOS_RECORD_MODE_OPTIONS], 0x20);
                else
                    DecodedDataBytes[DLOS_RECORD_MODE_OPTIONS] = Utilities.ClearBitsInByte(DecodedDataBytes[DLOS_RECORD_MODE_OPTIONS], 0x20);
            }
        }
        public bool RecNoteOverdub
        {
            get
            {
                // Bit 0x04 of the same record options byte, with the usual non-inverted logic.
                return (Utilities.BitsInByteAreSet(DecodedDataBytes[DLOS_RECORD_MODE_OPTIONS], 0x04));
            }
            set
            {
                if (value == true)
                    DecodedDataBytes[DLOS_RECORD_MODE_OPTIONS] = Utilities.SetBitsInByte(DecodedDataBytes[DLOS_RECORD_MODE_OPTIONS], 0x04);
                else
                    DecodedDataBytes[DLOS_RECORD_MODE_OPTIONS] = Utilities.ClearBitsInByte(DecodedDataBytes[DLOS_RECORD_MODE_OPTIONS], 0x04);
            }
        }
    }
}
