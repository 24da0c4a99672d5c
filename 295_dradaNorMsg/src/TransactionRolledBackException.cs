using System;

namespace dradaNor.Msg
{
	/// <summary>
	/// This exception indicates a transaction has been rolled back. This may be thrown from
	/// calls to {@link Session#commit}. It must be thrown if the transaction is rolled back by
	/// the broker.
	/// </summary>
	[Serializable]
	public class TransactionRolledBackException : MsgException
	{
		/// <summary>
		/// Internal constructors mean applications only catch this, never throw it; the overloads
		/// differ only in whether arguments and an inner cause accompany the resource key.
		/// </summary>
		internal TransactionRolledBackException() : base()
		{
		}

		internal TransactionRolledBackException(string resourceID) : base(resourceID)
		{
		}

		internal TransactionRolledBackException(string resourceID, Exception cause) : base(resourceID, cause)
		{
		}

		internal TransactionRolledBackException(string resourceID, object[] args) : base(resourceID, args)
		{
		}

		internal TransactionRolledBackException(string resourceID, object[] args, Exception cause) : base(resourceID, args, cause)
		{
		}
	}
}
