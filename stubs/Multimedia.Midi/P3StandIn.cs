// P3 stand-in: a plain stand-in for the P3 sequencer hardware, which these machines lack. What
// is sent to the stand-in's MIDI out device comes here; the answer goes to the open MIDI in
// device. It follows the SysEx contract of shared/PLAN.md and does nothing more:
// - a request (type 0x21..0x24) is answered with the stored data packet of that type and id,
//   and with silence when none is stored;
// - a data packet (type 0x01..0x04) is stored, replacing the one of the same type and id, and
//   acknowledged with H, 0x10, F7;
// - any other SysEx is acknowledged as a firmware packet with H, 0x11, F7.
// It starts with the data packets of the .syx file named by the environment variable
// P3_STANDIN_SYX, when that is set.
using System;
using System.Collections;
using System.IO;

namespace Multimedia.Midi
{
	internal static class P3StandIn
	{
		public const string DeviceName = "P3 stand-in";

		private const int TYPE_IDX = 6;
		private const int ID_IDX = 7;

		private static readonly Hashtable m_Store = new Hashtable();

		internal static InputDevice Input = null;

		static P3StandIn()
		{
			string file = Environment.GetEnvironmentVariable("P3_STANDIN_SYX");
			if (!string.IsNullOrEmpty(file))
				LoadSyx(File.ReadAllBytes(file));
		}

		public static void CheckDeviceId(int id)
		{
			if (id != 0)
				throw new ArgumentOutOfRangeException("id", id, "There is no MIDI device with this id.");
		}

		public static void Handle(SysExMessage message)
		{
			SysExMessage answer = null;
			if (IsP3Packet(message) && message[TYPE_IDX] >= 0x21 && message[TYPE_IDX] <= 0x24)
			{
				answer = (SysExMessage)m_Store[Key((byte)(message[TYPE_IDX] - 0x20), message, message.Length - ID_IDX - 1)];
			}
			else if (IsDataPacket(message))
			{
				Store(message);
				answer = Ack(message, 0x10);
			}
			else
			{
				answer = Ack(message, 0x11);
			}

			if (answer != null && Input != null)
				Input.Receive(answer);
		}

		private static void LoadSyx(byte[] bytes)
		{
			int start = -1;
			for (int i = 0; i < bytes.Length; i++)
			{
				if (bytes[i] == 0xF0)
				{
					start = i + 1;
				}
				else if (bytes[i] == 0xF7 && start >= 0)
				{
					byte[] data = new byte[i + 1 - start];
					Array.Copy(bytes, start, data, 0, data.Length);
					SysExMessage message = new SysExMessage(SysExType.Start, data);
					if (IsDataPacket(message))
						Store(message);
					start = -1;
				}
			}
		}

		private static void Store(SysExMessage data)
		{
			m_Store[Key(data[TYPE_IDX], data, IdLength(data[TYPE_IDX]))] = data;
		}

		/// <summary>
		/// Id bytes of a data packet: two for a pattern, one for a part/playlist, none otherwise.
		/// </summary>
		private static int IdLength(byte dataType)
		{
			switch (dataType)
			{
				case 0x01: return 2;
				case 0x02: return 1;
				default: return 0;
			}
		}

		private static string Key(byte dataType, SysExMessage message, int idLength)
		{
			string key = dataType.ToString("X2");
			for (int i = 0; i < idLength && ID_IDX + i < message.Length; i++)
				key += message[ID_IDX + i].ToString("X2");
			return key;
		}

		private static bool IsP3Packet(SysExMessage message)
		{
			return message.Length > ID_IDX
				&& message[3] == 0x00 && message[4] == 0x50 && message[5] == 0x33
				&& message[message.Length - 1] == 0xF7;
		}

		private static bool IsDataPacket(SysExMessage message)
		{
			return IsP3Packet(message) && message[TYPE_IDX] >= 0x01 && message[TYPE_IDX] <= 0x04;
		}

		private static SysExMessage Ack(SysExMessage message, byte ackType)
		{
			byte[] ack = new byte[] { 0, 0, 0, 0x00, 0x50, 0x33, ackType, 0xF7 };
			for (int i = 0; i < 3 && i < message.Length; i++)
				ack[i] = message[i];
			return new SysExMessage(SysExType.Start, ack);
		}
	}
}
