/*
 * Holds the MQ channel's queue settings for a communication template. It keeps separate queue
 * manager and channel names for getting and for putting messages, beside the shared base fields.
 */
using System;
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.INTMap
{
	/// <summary>
	/// MQ channel template settings.
	/// </summary>
	[DataContract(Namespace = "http://PelroRio/DataContracts/INTMap/09/SEP/2015/FinIQMQTemplateDetailsDTO/")]
	public class FinIQMQTemplateDetailsDTO : PelroRioCommunicationTemplateDetailDTO
	{
		/// <summary>
		/// This is kept beside IP as a separate string, and nothing here checks either value.
		/// </summary>
		[DataMember]
		public string FailoverIP { get; set; }
		[DataMember]
		public string Get_ChannelQName { get; set; }
		[DataMember]
		public string Get_QManagerName { get; set; }
		[DataMember]
		public string GetQName { get; set; }
		[DataMember]
		public string IP { get; set; }
		[DataMember]
		public string Put_ChannelQName { get; set; }
		[DataMember]
		public string Put_QManagerName { get; set; }
		[DataMember]
		public string PutQName { get; set; }
	}
}
