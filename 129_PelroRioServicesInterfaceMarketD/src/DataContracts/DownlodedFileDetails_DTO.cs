/*
 * Carries the result of one file-download attempt, serialized under the contract name
 * "DownlodedFileDetails" with its members in a fixed order. The constructor sets every string to
 * empty and both flags to false, so unset members serialize as empty values rather than null.
 */
using System.Runtime.Serialization;

namespace PelroRio.Services.Interface.MarketDataImport.V47.DataContracts
{
    [DataContract(Name = "DownlodedFileDetails")]
    public class DownlodedFileDetails_DTO
    {
	[DataMember(Order = 1)]
	public bool isFileDownloaded { get; set; }
	[DataMember(Order = 2)]
	public string downloadedFileName { get; set; }
	[DataMember(Order = 3)]
	public string archiveFileName { get; set; }
	[DataMember(Order = 4)]
	public bool staleFileFound { get; set; }
	/// <summary>
	/// Held as text: the server's modification time after an FTP check, or the current time when
	/// the transfer was skipped.
	/// </summary>
	[DataMember(Order = 5)]
	public string lastModifiedTimestamp { get; set; }
	[DataMember(Order = 6)]
	public string errorMessage { get; set; }
	[DataMember(Order = 7)]
	public string templateCode { get; set; }

	public DownlodedFileDetails_DTO()
	{
	    this.templateCode = "";
	    this.isFileDownloaded = false;
	    this.downloadedFileName = "";
	    this.archiveFileName = "";
	    this.staleFileFound = false;
	    this.lastModifiedTimestamp = "";
	    this.errorMessage = "";
	}
    }
}
