/*
 * Keeps every sheet column as a string, so no date or number is parsed while a sheet is carried.
 * It has none of the SDSP_ID, Pointshift, Entity_ID or RSP_ members of DC_SpecialSwapSetup.
 */
using System;
using System.Runtime.Serialization;

namespace PelroRio.Services.MarketServices.SpreadEngine.DataContract
{
    /// <summary>
    /// A row of an imported special swap points sheet, under the column names GenerateFilesFromByteSpecialSwap gives its headings.
    /// </summary>
    [DataContract]
    public class DC_SpecialSwapSetupImportContracts
    {
        [DataMember]
        public string Ccy_Pair { get; set; }
        [DataMember]
        public string Bid_Points { get; set; }
        [DataMember]
        public string Ask_Points { get; set; }
        [DataMember]
        public string SwapPointDate { get; set; }
        /// <summary>
        /// Created_At is text here but a DateTime in DC_SpecialSwapSetup, so copying a row across
        /// needs an explicit parse of this value.
        /// </summary>
        [DataMember]
        public string Created_At { get; set; }
        [DataMember]
        public string Created_By { get; set; }
        [DataMember]
        public string Updated_At { get; set; }
        [DataMember]
        public string Updated_By { get; set; }
        [DataMember]
        public string Verified_YN { get; set; }
        [DataMember]
        public string Verfied_At { get; set; }
        [DataMember]
        public string Verfied_By { get; set; }
        [DataMember]
        public string Rejected_YN { get; set; }
        [DataMember]
        public string Rejected_At { get; set; }
        [DataMember]
        public string Rejected_By { get; set; }
        [DataMember]
        public string Deleted_YN { get; set; }
    }
}
