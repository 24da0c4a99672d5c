/*
 * Holds the settings that every communication channel template shares, and is the declared type
 * under which any channel's settings travel. Its KnownType attributes list nine channel DTOs, so
 * DataContractSerializer can read any of them back where this base is declared. A new channel DTO
 * must be added to that list, or deserializing it fails.
 */
using System;
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.INTMap
{
	/// <summary>
	/// Settings shared by every communication channel template; each channel's DTO adds its own.
	/// </summary>
	[DataContract(Namespace = "http://PelroRio/DataContracts/INTMap/09/SEP/2015/PelroRioCommunicationTemplateDetailDTO/")]
	[KnownType(typeof(PelroRioEmailTemplateDetailsDTO))]
	[KnownType(typeof(FinIQFTPTemplateDetailsDTO))]
	[KnownType(typeof(PelroRioHardDriveTemplateDetailsDTO))]
	[KnownType(typeof(FinIQMQTemplateDetailsDTO))]
	[KnownType(typeof(FinIQSFTPTemplateDetailsDTO))]
	[KnownType(typeof(PelroRioBrarariaTemplateDetailsDTO))]
	[KnownType(typeof(PelroRioBrarariaSSLTemplateDetailsDTO))]
	[KnownType(typeof(PelroRioSonicMQTemplateDetailsDTO))]
	[KnownType(typeof(FinIQHTTPPOSTTemplateDetailsDTO))]
	public class PelroRioCommunicationTemplateDetailDTO
	{
		/// <summary>
		/// Channel names the export channel, but nothing here ties its value to the runtime type of
		/// the object.
		/// </summary>
		[DataMember]
		public PelroRio.DataContracts.Enums.ExportChannelType Channel { get; set; }
		[DataMember]
		public string ArchiveFilePath { get; set; }
		[DataMember]
		public string ConditionType { get; set; }
		[DataMember]
		public string ConditionValue { get; set; }
		/// <summary>
		/// ConditionYN and HBApplicableYN are text flags, unlike the bool members, so any string
		/// passes serialization.
		/// </summary>
		[DataMember]
		public string ConditionYN { get; set; }
		[DataMember]
		public bool EnableDebugLog { get; set; }
		[DataMember]
		public string EventDescription { get; set; }
		[DataMember]
		public bool GUIModeIsOn { get; set; }
		[DataMember]
		public string HBApplicableYN { get; set; }
		[DataMember]
		public string HBTemplateDocumentPath { get; set; }
		[DataMember]
		public string InterfaceMessageType { get; set; }
		[DataMember]
		public string LocalFileName { get; set; }
		[DataMember]
		public string LocalFolderName { get; set; }
		[DataMember]
		public string LogFilePath { get; set; }
		[DataMember]
		public string OutPutDocumentPath { get; set; }
		[DataMember]
		public string OutPutFileExtension { get; set; }
		[DataMember]
		public string SentBy { get; set; }
		[DataMember]
		public string SentTo { get; set; }
		[DataMember]
		public string SourceFileExtension { get; set; }
		[DataMember]
		public string TemplateDocumentPath { get; set; }
		/// <summary>
		/// PortNo is text and sits in the base, beside channel-specific port members such as
		/// OutgoingMailServerPort.
		/// </summary>
		[DataMember]
		public string PortNo { get; set; }
	}
}
