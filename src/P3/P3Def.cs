namespace P3Tools.P3
{
	/// <summary>
	/// A P3 the user has defined: its name and the MIDI in and out devices it is reached on.
	/// </summary>
	public class P3Def
	{
		private string m_Name;
		private int m_InDevice;
		private int m_OutDevice;

		public P3Def(string p_Name, int p_InDevice, int p_OutDevice)
		{
			m_Name = p_Name;
			m_InDevice = p_InDevice;
			m_OutDevice = p_OutDevice;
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

		public int InDevice
		{
			get
			{
				return (m_InDevice);
			}
			set
			{
				m_InDevice = value;
			}
		}

		public int OutDevice
		{
			get
			{
				return (m_OutDevice);
			}
			set
			{
				m_OutDevice = value;
			}
		}

		/// <summary>
		/// The selectors and the Define P3's list show the name.
		/// </summary>
		public override string ToString()
		{
			return (m_Name);
		}
	}
}
