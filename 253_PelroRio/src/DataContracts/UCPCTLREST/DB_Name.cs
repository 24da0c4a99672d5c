/*
 * Declares a data contract enum whose members, each marked EnumMember, travel over the wire by
 * name, so renaming one breaks existing clients.
 */
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.UCPCTLREST
{
	#region Updated on 01-DEC-2016

	[DataContract]
	public enum DB_Name
	{
		[EnumMember]
		DCD,
		[EnumMember]
		Definition,
		[EnumMember]
		PelroRio_Common,
		[EnumMember]
		Rates,
		[EnumMember]
		Customer,
		[EnumMember]
		DOCGEN,
		[EnumMember]
		Collateral,
	}
	#endregion
}
