/*
 * Holds the outcome of a send/receive exchange: a status and, when a message came back, the SysEx
 * response. The response constructor sets the status to Rxed, while the status-only constructor
 * leaves Response null.
 */
using Multimedia.Midi;

namespace P3Tools.Misc
{
	/// <summary>
	/// Summary description for TxRxState.
	/// </summary>
	public class TxRxState
	{
		private TxRxStatus	m_Status = TxRxStatus.Invalid;
		private SysExMessage m_SysEx = null;

		#region The Public domain...

			/// <summary>
			/// Invalid is -1 and AllOK is 0; the rest count upward from 1.
			/// </summary>
			public enum TxRxStatus
			{
				Invalid = -1,
				AllOK = 0,
				Waiting,
				Rxed,
				Ack,
				Nak,
				NoDataToTx,
				Timeout,
				Failed,
				Cancelled
			}

		#endregion
		
		public TxRxState(SysExMessage p_SysExResponse)
		{
			this.m_Status = TxRxStatus.Rxed;
			this.m_SysEx = p_SysExResponse;
		}

		public TxRxState(TxRxStatus p_Status)
		{
			m_Status = p_Status;
		}


		public TxRxStatus Status
		{
			get
			{
				return(this.m_Status);
			}
			set
			{
				m_Status = value;
			}
		}

		public SysExMessage Response
		{
			get
			{
				return (m_SysEx);
			}
		}
	}
}
