using System;
using System.Collections.Generic;

namespace dradaNor.Msg
{
	/// <summary>
	/// An object that allows a message queue to be browsed.
	/// </summary>
	public interface IQueueBrowser : IDisposable
	{
		/// <summary>
		/// Closes the queue browser
		/// </summary>
		void Close();

		/// <summary>
		/// The queue being browsed
		/// </summary>
		IDestination Queue{ get;}

		/// <summary>
		/// The queue browser message selector expression
		/// </summary>
		string MessageSelector{ get;}

		/// <summary>
		/// Enumerates the messages in the queue.
		/// </summary>
		System.Collections.IEnumerator GetEnumerator();
	}
}
