/*
 * Settings passed into service operations as a serialized contract. Every value is a string that
 * consumers must parse themselves, and members serialize in the given order.
 */
using System.Runtime.Serialization;

namespace PelroRio.Services.Interface.MarketDataImport.V47.DataContracts
{
    [DataContract(Name = "Settings")]
    public class PelroRio_ConfigSettings
    {
	/// <summary>
	/// Read by DownloadFile through int.Parse as a whole number of minutes, so a blank or
	/// non-numeric value throws there. The file is downloaded only when its server timestamp lies
	/// within this many minutes of now.
	/// </summary>
	[DataMember(Order = 1)]
	public string SHAREFILESTALELIMITCHECKINMINUTES { get; set; }
	[DataMember(Order = 2)]
	public string SMTP_ENABLE_SSL { get; set; }
	[DataMember(Order = 3)]
	public string SMTP_MAIL_PASSWORD { get; set; }
	[DataMember(Order = 4)]
	public string SMTP_MAIL_PORT { get; set; }
	[DataMember(Order = 5)]
	public string SMTP_MAIL_SERVER { get; set; }
	[DataMember(Order = 6)]
	public string SMTP_MAIL_USER { get; set; }
	[DataMember(Order = 7)]
	public string PELRORIO_INTERNAL_SUPPORT_EMAIL_ID { get; set; }
	[DataMember(Order = 8)]
	public string SENDMAILALERT_YN { get; set; }
	/// <summary>
	/// DownloadFile receives a skip flag as a plain string and treats "Y" or "YES", in any letter
	/// case, as skip. Any other non-null value leads to the FTP path.
	/// </summary>
	[DataMember(Order = 9)]
	public string EQC_SKIPFTPFILEDOWNLOAD_EQTRDS_YN { get; set; }
	[DataMember(Order = 10)]
	public string EQC_SKIPFTPFILEDOWNLOAD_RTIMPT_YN { get; set; }
	[DataMember(Order = 11)]
	public string EQC_SKIPFTPFILEDOWNLOAD_TRDSIM_YN { get; set; }
	[DataMember(Order = 12)]
	public string EQC_SKIPFTPFILEDOWNLOAD_FXRTIM_YN { get; set; }
	[DataMember(Order = 13)]
	public string EQC_MultiEntityMarketDataFeed_YN { get; set; }
	[DataMember(Order = 14)]
	public string EQC_ArchiveFile_EQTRDS_YN_ { get; set; }
	[DataMember(Order = 15)]
	public string EQC_ArchiveFile_RTIMPT_YN_ { get; set; }
	[DataMember(Order = 16)]
	public string EQC_ArchiveFile_TRDSIM_YN_ { get; set; }
	[DataMember(Order = 17)]
	public string EQC_ArchiveFile_FXRTIM_YN_ { get; set; }

    }
}
