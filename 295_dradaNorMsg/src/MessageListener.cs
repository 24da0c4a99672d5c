using System;

namespace dradaNor.Msg
{
	/// <summary>
	/// A listener used to handle asynchronously delivered messages
	/// </summary>
	public delegate void MessageListener(IMessage message);

	/// <summary>
	/// A listener used to handle asynchronoulsy delivered connection errors.
	/// </summary>
	public delegate void ExceptionListener(System.Exception ex);
}
