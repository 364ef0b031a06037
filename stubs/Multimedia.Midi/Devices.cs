// Stand-in for the Multimedia.Midi library (not served by any registry): one MIDI in and one
// MIDI out device, both "P3 stand-in", wired to the P3StandIn below instead of a MIDI driver.
using System;
using System.ComponentModel;
using System.Text;

namespace Multimedia.Midi
{
	public struct MidiInCaps
	{
		public byte[] name;
	}

	public struct MidiOutCaps
	{
		public byte[] name;
	}

	/// <summary>
	/// What the in and out device share: one device, id 0, and its open state.
	/// </summary>
	public abstract class MidiDevice : Component
	{
		protected bool m_IsOpen = false;

		protected MidiDevice(IContainer container)
		{
			container.Add(this);
		}

		/// <summary>
		/// Always 1 in this stub, unlike the library, which reports the number of MIDI devices the
		/// system's driver offers.
		/// </summary>
		public static int DeviceCount { get { return 1; } }

		public bool IsOpen() { return m_IsOpen; }
	}

	public class InputDevice : MidiDevice
	{
		private bool m_IsRecording = false;

		public event SysExEventHandler SysExReceived;
		public event ChannelMessageEventHandler ChannelMessageReceived;

		public InputDevice(IContainer container) : base(container)
		{
		}

		public static MidiInCaps GetCapabilities(int id)
		{
			P3StandIn.CheckDeviceId(id);
			MidiInCaps caps = new MidiInCaps();
			caps.name = Encoding.ASCII.GetBytes(P3StandIn.DeviceName);
			return caps;
		}

		public void Open(int id)
		{
			P3StandIn.CheckDeviceId(id);
			m_IsOpen = true;
			P3StandIn.Input = this;
		}

		public void Close()
		{
			Stop();
			m_IsOpen = false;
			if (P3StandIn.Input == this)
				P3StandIn.Input = null;
		}

		public void Start()
		{
			if (!m_IsOpen)
				throw new InvalidOperationException("The MIDI input device is not open.");
			m_IsRecording = true;
		}

		public void Stop() { m_IsRecording = false; }

		public bool IsRecording() { return m_IsRecording; }

		internal void Receive(SysExMessage message)
		{
			if (m_IsRecording && SysExReceived != null)
				SysExReceived(this, new SysExEventArgs(message));
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && m_IsOpen)
				Close();
			base.Dispose(disposing);
		}
	}

	public class OutputDevice : MidiDevice
	{
		public OutputDevice(IContainer container) : base(container)
		{
		}

		public static MidiOutCaps GetCapabilities(int id)
		{
			P3StandIn.CheckDeviceId(id);
			MidiOutCaps caps = new MidiOutCaps();
			caps.name = Encoding.ASCII.GetBytes(P3StandIn.DeviceName);
			return caps;
		}

		public void Open(int id)
		{
			P3StandIn.CheckDeviceId(id);
			m_IsOpen = true;
		}

		public void Close() { m_IsOpen = false; }

		public void Send(SysExMessage message)
		{
			if (!m_IsOpen)
				throw new InvalidOperationException("The MIDI output device is not open.");
			P3StandIn.Handle(message);
		}
	}
}
