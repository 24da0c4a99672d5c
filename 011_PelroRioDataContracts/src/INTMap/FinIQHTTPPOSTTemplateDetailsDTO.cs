/*
 * Holds the HTTP POST channel's settings on top of the shared base fields. DataContractSerializer
 * writes each DataMember property, and the KnownType attribute on the base lets this subclass be
 * read back in the base's place.
 */
using System;
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.INTMap
{
	/// <summary>
	/// HTTP POST channel template settings.
	/// </summary>
	[DataContract(Namespace = "http://PelroRio/DataContracts/INTMap/09/SEP/2015/FinIQHTTPPOSTTemplateDetailsDTO/")]
	public class FinIQHTTPPOSTTemplateDetailsDTO : PelroRioCommunicationTemplateDetailDTO
	{
		[DataMember]
		public string ExportURL { get; set; }
		[DataMember]
		public string UserName { get; set; }
		[DataMember]
		public string UserPassword { get; set; }
		[DataMember]
		public string FunctionType { get; set; }
		[DataMember]
		public string FunctionSource { get; set; }
		[DataMember]
		public string FunctionName { get; set; }
		/// <summary>
		/// This is a plain bool, so it reads as false when the member is absent on deserialization.
		/// </summary>
		[DataMember]
		public bool EnableAuthentication { get; set; }
		[DataMember]
		public string SSLClientCertificatePath { get; set; }
		[DataMember]
		public string ProxyServerIPAddress { get; set; }
		[DataMember]
		public string ProxyServerPortNumber { get; set; }
		[DataMember]
		public AuthParamDefDTO AuthParams { get; set; }
	}
}
