using System.Collections.Generic;

namespace dradaNor.Msg
{
	/// <summary>
	/// Provides the meta information about the connection.
	/// </summary>
	public interface IConnectionMetaData
	{
		/// <summary>
		/// Provider version information
		/// </summary>
		string MsgVersion{ get;}

		/// <summary>
		/// Provider major version
		/// </summary>
		int MsgMajorVersion{ get;}

		/// <summary>
		/// Provider minor version
		/// </summary>
		int MsgMinorVersion{ get;}

		/// <summary>
		/// Provider API major version number
		/// </summary>
		int MsgAPIMajorVersion{ get;}

		/// <summary>
		/// Provider API minor version number
		/// </summary>
		int MsgAPIMinorVersion{ get;}

		/// <summary>
		/// Provider API version
		/// </summary>
		string MsgAPIVersion{ get;}

		/// <summary>
		/// Provider specific message property names
		/// </summary>
		System.Collections.IEnumerator MsgXPropertyNames{ get;}
	}
}
