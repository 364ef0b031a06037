using System;
using System.Reflection;

namespace P3Tools.Misc
{
    public class Utilities
    {
        private Utilities()
        {
        }

        public static void DelayForMSecs(double p_Msecs)
        {
            DateTime StartTime = DateTime.Now;
            TimeSpan DelayTime = DateTime.Now - StartTime;
            while (DelayTime.TotalMilliseconds < p_Msecs)
            {
                DelayTime = DateTime.Now - StartTime;
            }
        }

        //bit manipulation stuff
        public static byte ByteMask( string Mask )
        {   //Make a byte from a string mask. E.g. "10101111" to 0xAF
            string MaskPad = "00000000" + Mask;
            MaskPad = MaskPad.Substring(MaskPad.Length - 8, 8);
            int Ret = 0;
            for (int i = 0; i < MaskPad.Length; i++)
            {
                Ret <<= 1;
                if (MaskPad[i] == '1') Ret += 1;
            }
            return (byte)Ret;
        }
        public static byte GetValueInByte(byte Byte, byte PositionMask)
        {   //Ret = (Byte & PosMask) >> PosMask
            //e.g. GetValueInByte( 0x34, 0xF0 ) is 0x3
            byte Val = (byte)(Byte & PositionMask);
            byte posMask = PositionMask;
            while ((posMask & 0x01) == 0)
            {
                posMask >>= 1;
                Val >>= 1;
            }
            return Val;
        }
        public static byte SetValueInByte(byte Byte, byte PositionMask, byte ToThisValue)
        {   //Ret = (Byte & PosInvd) | (ToThisValue << PosMask)
            //e.g. SetValueInByte( 0x34, 0xF0, 0x9 ) is 0x94
            byte PosMask = PositionMask;
            byte Value = ToThisValue;
            byte Ret = Byte;
            while ((PosMask & 0x01) == 0)
            {
                PosMask >>= 1;
                Value <<= 1;
            }
            Value &= PositionMask;
            Ret &= (byte)~PositionMask;
            return (byte)(Ret | Value);
        }
        public static byte SetBitsInByte(byte Byte, byte Mask)
        {   //Ret = Byte | BitMask
            //e.g. SetBitsInByte( 0x34, 0xF0 ) is 0xF4
            return (byte)(Byte | Mask);
        }
        public static byte ClearBitsInByte(byte Byte, byte Mask)
        {   //Ret = Byte & ~Mask
            //e.g. ClearBitsInByte( 0x34, 0xF0 ) is 0x04
            return (byte)(Byte & ~Mask);
        }
        public static bool BitsInByteAreSet(byte Byte, byte Mask)
        {   //Ret = (Byte & Mask) == Mask
            //e.g. BitsInByteAreSet( 0x34, 0x30 ) is true because 0x30 are set
            return ((Byte & Mask) == Mask);
        }
        public static bool AnyBitsInByteAreSet(byte Byte, byte Mask)
        {   //Ret = (Byte & Mask) != 0
            //e.g. AnyBitsInByteAreSet( 0x34, 0x23 ) is true because some bits in these 0x23 are set
            return ((Byte & Mask) != 0);
        }
        public static bool BitsInByteAreClear(byte Byte, byte Mask)
        {   //Ret = (Byte & Mask) == 0
            //e.g. BitsInByteAreClear( 0x34, 0x03 ) is true because 0x03 are clear
            return ((Byte & Mask) == 0);
        }

        public static byte[] GetFileAsByteArray(string p_FilePath)
        {
            System.IO.FileStream p3data_fs = new System.IO.FileStream(p_FilePath, System.IO.FileMode.Open, System.IO.FileAccess.Read);
            System.IO.BinaryReader p3data_br = new System.IO.BinaryReader(p3data_fs);

            byte[] ba_buf = p3data_br.ReadBytes((int)p3data_fs.Length);
            p3data_br.Close();
            p3data_fs.Close();

            return ba_buf;
        }

        public static void WriteByteArrayAsFile(string p_FilePath, byte[] p_ArrayToWrite)
        {
            using (var stream = System.IO.File.Open(p_FilePath, System.IO.FileMode.Create))
            {
                using (var binaryStream = new System.IO.BinaryWriter(stream))
                {
                    binaryStream.Write(p_ArrayToWrite);
                }
            }
        }
        public static void AppendByteArrayToFile(string p_FilePath, byte[] p_ArrayToWrite)
        {
            using (var stream = System.IO.File.Open(p_FilePath, System.IO.FileMode.Append))
            {
                using (var binaryStream = new System.IO.BinaryWriter(stream))
                {
                    binaryStream.Write(p_ArrayToWrite);
                }
            }
        }

        public static void AppendStringToSP3File(string p_FilePath, string p_String)
        {
            if (System.IO.File.Exists(p_FilePath) == false)
            {
                //create the file with its header line if required
                using (System.IO.StreamWriter stream = System.IO.File.CreateText(p_FilePath))
                {
                    stream.WriteLine("Evvalio P3 Data file,1.01,DO NOT EDIT");
                    stream.Flush();
                    stream.Close();
                }
            }

            using (System.IO.StreamWriter stream = System.IO.File.AppendText(p_FilePath))
            {
                stream.WriteLine(p_String);
                stream.Flush();
                stream.Close();
            }
        }
        public static void AppendSysExToSP3File(string p_FilePath, Multimedia.Midi.SysExMessage p_SysEx)
        {
            if (p_SysEx != null)
            {
                AppendStringToSP3File(p_FilePath, MidiUtilities.SysExAsString(p_SysEx));
            }
        }
        public static void AppendP3BasicItemToSP3File(string p_FilePath, P3.P3BasicItem p_P3BasicItem)
        {
            if (p_P3BasicItem.DataSysEx != null)
            {
                Utilities.AppendStringToSP3File(p_FilePath, p_P3BasicItem.Name);
                Utilities.AppendSysExToSP3File(p_FilePath, p_P3BasicItem.DataSysEx);
            }
        }
        public static void AppendTextToFile(bool p_AppendEnabled, string p_FileToAppendTo, string p_StringToAppend)
        {
            if (p_FileToAppendTo != "")
            {
                try
                {
                    System.IO.StreamWriter myFile;
                    myFile = System.IO.File.AppendText(p_FileToAppendTo);
                    myFile.WriteLine(p_StringToAppend);
                    myFile.Close();
                }
                catch { }
            }
        }

        public static string GetExeDirectory()
        {
            string Path = new Uri(Assembly.GetExecutingAssembly().CodeBase).LocalPath;
            return System.IO.Path.GetDirectoryName(Path) + System.IO.Path.DirectorySeparatorChar;
        }
    }
}
