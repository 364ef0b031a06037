using System;
using System.Collections;
using Multimedia.Midi;

namespace P3Tools.Misc {
	

	/// <summary>
	/// Utility functions enabling general midi work
	/// </summary>
	public class MidiUtilities
	{
		public MidiUtilities()
		{
		}


		/// <summary>
		/// Converts a firmware file into a collection of sysexes and returns the queue
		/// </summary>
		/// <param name="p_Firmware"></param>
		/// <returns></returns>
		static public Queue SplitSysExStream(byte[] p_Firmware)
		{
			Queue lSysExs = new Queue();
			ArrayList lSysEx = new ArrayList();

			for (int i = 0; i < p_Firmware.Length; i++)
			{
				switch (p_Firmware[i])
				{
					case 0xF0:  // Start
						// Clearing on F0 also drops any stray bytes between messages. Bytes before
						// the first F0 become part of the first message.
						lSysEx.Clear();
						break;
					case 0xF7: // End
						lSysEx.Add(p_Firmware[i]);
						// ToArray copies the list, so the same list can be reused for the next
						// message.
						byte[] msg = (byte[])lSysEx.ToArray(typeof(byte));
						SysExMessage m = new SysExMessage(SysExType.Start,msg);
						lSysExs.Enqueue(m);
						break;
					// Trailing bytes with no closing F7 are never queued.
					default:
						lSysEx.Add(p_Firmware[i]);
						break;
				}
			}

			return lSysExs;
		}


		/// <summary>
		/// Test whether two sysexes are identical or not
		/// </summary>
		/// <param name="p_SysEx1"></param>
		/// <param name="p_SysEx2"></param>
		/// <returns></returns>
		static public bool SysExAreEqual(SysExMessage p_SysEx1, SysExMessage p_SysEx2)
		{
			bool b = true;

			// Type
			if (p_SysEx1.Type != p_SysEx2.Type)
			{
				b = false;
			}
			else if (p_SysEx1.Length != p_SysEx2.Length)
			{
				b = false;
			}
			else
			{
				// Go through all bytes
				for (int i=0; i<p_SysEx1.Length; i++)
				{
					if (p_SysEx1[i] != p_SysEx2[i])
					{
						b = false;
						break;
					}
				}
			}


			return b;
		}


		/// <summary>
		/// Converts a sysex into bytes - including 0xF0
		/// </summary>
		/// <param name="p_SysEx"></param>
		/// <returns></returns>
		public static byte[] SysExAsBytes(SysExMessage p_SysEx)
		{
			// One extra leading byte holds the status byte that SysExMessage does not store.
			byte[] b = new byte[p_SysEx.Length + 1];
		
			switch (p_SysEx.Type)
			{
				case SysExType.Start:
					b[0] = 0xF0;
					break;

				// Other types leave the leading byte as 0.
				case SysExType.Continuation:
					b[0] = 0xF7;
					break;
			}

			for (int i = 0; i < p_SysEx.Length; i++)
			{
				b[i+1] = p_SysEx[i];
			}

			return b;
		}

		/// <summary>
		/// Converts bytes into a sysex
		/// </summary>
		/// <param name="p_Bytes"></param>
		/// <returns></returns>
		public static SysExMessage BytesAsSysEx(byte[] p_Bytes)
		{
			SysExType typ = SysExType.Start;
			byte[] msg = null;

			// An unknown first byte is treated as Start. The first byte is always stripped,
			// whatever its value, and an empty array throws.
			switch (p_Bytes[0])
			{
				case 0xF0:
					typ = SysExType.Start;
					break;

				case 0xF7:
					typ = SysExType.Continuation;
					break;
			}

			msg = ArrayFuncs.DuplicateArrayBytes(p_Bytes,1,p_Bytes.Length-1);
						
			return new SysExMessage(typ,msg);
		}

		/// <summary>
		/// Converts a SysEx message into a string 
		/// </summary>
		/// <param name="p_SysEx"></param>
		/// <returns></returns>
		public static string SysExAsString(SysExMessage p_SysEx)
		{
			string s = "";
			byte[] b = SysExAsBytes(p_SysEx);

			foreach (byte b1 in b)
			{
				s = s + b1.ToString("X2");
			}

			return s;
		}

		/// <summary>
		/// Converts a string into a SysEx message
		/// </summary>
		/// <param name="p_SysExStr"></param>
		/// <returns></returns>
		public static SysExMessage StringAsSysEx(string p_SysExStr)
		{
			byte[] b = new byte[p_SysExStr.Length / 2];
			string str = p_SysExStr;

			for (int i=0; i<b.Length; i++)
			{
				string str1 = str.Substring(0,2);
				str = str.Remove(0,2);

				b[i] = Convert.ToByte(str1,16);
			}

			return BytesAsSysEx(b);
		}


		/// <summary>
		/// Default note strings for one octave starting at C
		/// </summary>
		/// <returns></returns>
		public static string[] GetNoteStringsForMidiNoteNums()
		{
			string[] s = new string[] {	"C", 
										  "C#", 
										  "D", 
										  "D#", 
										  "E", 
										  "F", 
										  "F#", 
										  "G", 
										  "G#", 
										  "A", 
										  "A#", 
										  "B"
									  };

			return s;
		}


		/// <summary>
		/// Default note strings starting at specified value and with specified separating character. Should have all 128 values
		/// </summary>
		/// <param name="LowestNum"></param>
		/// <param name="Seperator"></param>
		/// <returns></returns>
		public static string[] GetNoteStringsForMidiNoteNums(int LowestNum, string Seperator)
		{
			string[] s = new string[] {	"C", 
										  "C#", 
										  "D", 
										  "D#", 
										  "E", 
										  "F", 
										  "F#", 
										  "G", 
										  "G#", 
										  "A", 
										  "A#", 
										  "B"
									  };

			ArrayList al = new ArrayList();
			// The first pass through the loop (k == 0) increments n, which is why n starts one
			// below LowestNum.
			int n = LowestNum - 1;

			for (int i=0; i<128; i++)
			{
				int k = i % s.Length;
				if (k == 0)
				{
					n++;
				}

				string m = s[k] + Seperator + n.ToString();

				al.Add(m);
			}

			return (string[])al.ToArray(typeof(string));
		}

		/// <summary>
		/// Default name array for MIDI channel numbers
		/// </summary>
		/// <returns></returns>
		public static string[] GetStringsForMidiChnlNums()
		{
			string[] s = new string[] {	"1", 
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
									  };
			return s;
		}

		/// <summary>
		/// Default name array for MIDI CC values
		/// </summary>
		/// <returns></returns>
		public static string[] GetStringsForMidiCtrlValues()
		{
			string[] s = new string[128];

			for (int i=0; i<s.Length; i++)
			{
				s[i] = i.ToString();
			}

			return s;
		}
	}
}
