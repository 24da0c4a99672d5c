/*
 * Holds the e-mail channel's settings on top of the shared base fields. These are the outgoing
 * server and port, the sender address, password and display name, the default To and Cc addresses,
 * and an SSL switch.
 */
using System;
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.INTMap
{
	/// <summary>
	/// E-mail channel template settings.
	/// </summary>
	[DataContract(Namespace = "http://PelroRio/DataContracts/INTMap/09/SEP/2015/PelroRioEmailTemplateDetailsDTO/")]
	public class PelroRioEmailTemplateDetailsDTO : PelroRioCommunicationTemplateDetailDTO
	{
		[DataMember]
		public string DefaultMailCcAddress { get; set; }
		[DataMember]
		public string DefaultMailSenderAddress { get; set; }
		[DataMember]
		public string DefaultMailSenderPassword { get; set; }
		[DataMember]
		public string DefaultMailToAddress { get; set; }
		[DataMember]
		public string OutgoingMailServerName { get; set; }
		[DataMember]
		public string OutgoingMailServerPort { get; set; }
		[DataMember]
		public string SenderDisplayName { get; set; }
		/// <summary>
		/// This reads as false when the member is absent on deserialization.
		/// </summary>
		[DataMember]
		public bool SSLEnabled { get; set; }
	}
}
