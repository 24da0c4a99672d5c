using System;

namespace dradaNor.Msg
{
	/// <summary>
	/// Acknowledgement mode of a session
	/// </summary>
	public enum AcknowledgeMode
	{
		/// <summary>
		/// Messages are acknowledged by the transaction
		/// </summary>
		Transacted = 0,
		/// <summary>
		/// Messages are acknowledged automatically
		/// </summary>
		Auto = 1,
		/// <summary>
		/// Messages are acknowledged by the client
		/// </summary>
		Client = 2,
		/// <summary>
		/// Lazy acknowledgement, duplicate messages are tolerated
		/// </summary>
		DupsOK = 3
	}
}
