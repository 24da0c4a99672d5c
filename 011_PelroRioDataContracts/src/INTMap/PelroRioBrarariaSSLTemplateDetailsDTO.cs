/*
 * Holds the settings of a Brararia session channel that uses SSL. It declares the same seven
 * members as the plain Brararia DTO again, since both derive only from the base, and adds the SSL
 * protocol and trust store folder.
 */
using System;
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.INTMap
{
	/// <summary>
	/// Brararia SSL session channel template settings.
	/// </summary>
	[DataContract(Namespace = "http://PelroRio/DataContracts/INTMap/09/SEP/2015/PelroRioBrarariaSSLTemplateDetailsDTO/")]
	public class PelroRioBrarariaSSLTemplateDetailsDTO : PelroRioCommunicationTemplateDetailDTO
	{
		[DataMember]
		public string DeliveryMode { get; set; }
		[DataMember]
		public string Destination { get; set; }
		[DataMember]
		public string Password { get; set; }
		[DataMember]
		public string QueueName { get; set; }
		[DataMember]
		public string ServerAddress { get; set; }
		[DataMember]
		public string UserName { get; set; }
		[DataMember]
		public string VPNName { get; set; }
		/// <summary>
		/// Both SSL members are free text.
		/// </summary>
		[DataMember]
		public string SSLProtocol { get; set; }
		[DataMember]
		public string SSLTrustStoreDir { get; set; }
	}
}
