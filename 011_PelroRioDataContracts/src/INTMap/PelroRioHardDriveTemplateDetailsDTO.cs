/*
 * Holds the hard drive channel's settings, adding an export file path, an import path and an
 * import archive path to the shared base fields.
 */
using System;
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.INTMap
{
	/// <summary>
	/// Hard drive channel template settings.
	/// </summary>
	[DataContract(Namespace = "http://PelroRio/DataContracts/INTMap/09/SEP/2015/PelroRioHardDriveTemplateDetailsDTO/")]
	public class PelroRioHardDriveTemplateDetailsDTO : PelroRioCommunicationTemplateDetailDTO
	{
		/// <summary>
		/// Each path is free text.
		/// </summary>
		[DataMember]
		public string HD_ExportFilePath { get; set; }
		[DataMember]
		public string HD_ImportArchiveFilePath { get; set; }
		[DataMember]
		public string HD_ImportFilePath { get; set; }
	}
}
