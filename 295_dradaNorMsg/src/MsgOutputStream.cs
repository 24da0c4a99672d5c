using System;
using System.IO;

namespace dradaNor.Msg {
	/// <summary>
	/// A write-only stream that sends what is written to it as a series of messages
	/// (see <see cref="dradaNor.Msg.Impl.MsgOutputStream"/>).
	/// </summary>
	public abstract class MsgOutputStream : Stream {

		/// <summary>
		/// The id that the stream's messages carry.
		/// </summary>
		public abstract string StreamId {
			get;
			set;
		}
	}
}
