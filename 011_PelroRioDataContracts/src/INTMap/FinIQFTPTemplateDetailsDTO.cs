/*
 * Holds the FTP channel's settings for a communication template. Because the base type lists it in
 * its KnownType attributes, it can travel wherever that base type is declared.
 */
using System;
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.INTMap
{
	/// <summary>
	/// FTP channel template settings.
	/// </summary>
	[DataContract(Namespace = "http://PelroRio/DataContracts/INTMap/09/SEP/2015/FinIQFTPTemplateDetailsDTO/")]
	public class FinIQFTPTemplateDetailsDTO : PelroRioCommunicationTemplateDetailDTO
	{
		/// <summary>
		/// Every setting is plain text, and no format check happens here.
		/// </summary>
		[DataMember]
		public string FTPServerName { get; set; }
		[DataMember]
		public string FTPTargetFileName { get; set; }
		[DataMember]
		public string FTPTargetFolder { get; set; }
		[DataMember]
		public string FTPUserName { get; set; }
		[DataMember]
		public string FTPUserPassword { get; set; }
	}
}
