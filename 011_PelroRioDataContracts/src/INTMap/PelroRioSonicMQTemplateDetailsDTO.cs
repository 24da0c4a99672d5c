/*
 * Holds the SonicMQ channel's settings on top of the shared base fields. These are the URL,
 * credentials, sender and receiver queues, correlating method, interface communication and
 * time-out, each stored as a string.
 */
using System;
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.INTMap
{
	/// <summary>
	/// SonicMQ channel template settings.
	/// </summary>
	[DataContract(Namespace = "http://PelroRio/DataContracts/INTMap/09/SEP/2015/PelroRioSonicMQTemplateDetailsDTO/")]
	public class PelroRioSonicMQTemplateDetailsDTO : PelroRioCommunicationTemplateDetailDTO
	{
		[DataMember]
		public string SMQ_CorrelatingMethod { get; set; }
		[DataMember]
		public string SMQ_InterfaceCommunication { get; set; }
		[DataMember]
		public string SMQ_Password { get; set; }
		[DataMember]
		public string SMQ_ReceiverQueue { get; set; }
		[DataMember]
		public string SMQ_SenderQueue { get; set; }
		/// <summary>
		/// The time-out is text, and no unit is fixed here.
		/// </summary>
		[DataMember]
		public string SMQ_TimeOut { get; set; }
		[DataMember]
		public string SMQ_URL { get; set; }
		[DataMember]
		public string SMQ_UserName { get; set; }
	}
}
