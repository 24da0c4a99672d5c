/*
 * Groups several single-file results from one multi-file download, with an overall error flag and
 * message. The array and text start as null.
 */
using System.Runtime.Serialization;

namespace PelroRio.Services.Interface.MarketDataImport.V47.DataContracts
{
    [DataContract(Name = "DownlodedFileDetailsList")]
    public class DownlodedMultiFileDetails_DTO
    {
	[DataMember(Order = 1)]
	public DownlodedFileDetails_DTO[] DownlodedFileDetails { get; set; }
	[DataMember(Order = 2)]
	public bool isError { get; set; }
	[DataMember(Order = 3)]
	public string errorText { get; set; }

    }
}
