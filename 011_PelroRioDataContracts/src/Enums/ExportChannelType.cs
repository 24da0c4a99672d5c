/*
 * Channels a communication template can send through, numbered 0 to 7.
 */
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.Enums
{
	/// <summary>
	/// The channel a communication template sends through.
	/// </summary>
	[DataContract(Namespace = "http://PelroRio/DataContracts/Enums/Enums/09/SEP/2015/ExportChannelType/")]
	public enum ExportChannelType
	{
		/// <summary>
		/// Each member is serialized by its EnumMember name, so renaming one changes the wire
		/// contract.
		/// </summary>
		[EnumMember]
		EMail = 0,
		[EnumMember]
		FTP = 1,
		[EnumMember]
		HardDrive = 2,
		[EnumMember]
		MQ = 3,
		[EnumMember]
		SFTP = 4,
		[EnumMember]
		BrarariaSession = 5,
		[EnumMember]
		BrarariaSSLSession = 6,
		[EnumMember]
		SonicMQ = 7
	}
}
