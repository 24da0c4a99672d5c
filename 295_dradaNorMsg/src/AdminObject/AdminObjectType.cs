using System.Collections;
using System.Collections.Generic;

namespace dradaNor.Msg.AdminObject
{
	/// <summary>
	/// Kind of an administered object: a connection factory or a destination
	/// </summary>
	internal enum AdminObjectType
	{
		/// <summary>
		/// Listed first, so it is zero and the enum's default value.
		/// </summary>
		Invalid,
		ConnectionFactory,
		Queue,
		Topic
	}
}
