// Stand-in for the Multimedia.Midi library (not served by any registry): the SysEx message
// types and events that P3 Toolkit calls, written from its callers.
using System;

namespace Multimedia.Midi
{
	public enum SysExType { Start, Continuation }

	/// <summary>
	/// A system exclusive message: the bytes after the F0 (or F7) status byte, F7 included.
	/// </summary>
	public class SysExMessage
	{
		private readonly SysExType m_Type;
		private readonly byte[] m_Data;

		public SysExMessage(SysExType type, byte[] data)
		{
			m_Type = type;
			m_Data = (byte[])data.Clone();
		}

		public SysExType Type { get { return m_Type; } }

		public int Length { get { return m_Data.Length; } }

		public byte this[int index] { get { return m_Data[index]; } }
	}

	public class SysExEventArgs : EventArgs
	{
		private readonly SysExMessage m_Message;

		public SysExEventArgs(SysExMessage message)
		{
			m_Message = message;
		}

		public SysExMessage Message { get { return m_Message; } }
	}

	public delegate void SysExEventHandler(object sender, SysExEventArgs e);

	/// <summary>
	/// Channel messages are never produced by the stand-in; the type exists for the handler.
	/// </summary>
	public class ChannelMessageEventArgs : EventArgs
	{
	}

	public delegate void ChannelMessageEventHandler(object sender, ChannelMessageEventArgs e);
}
