/*
 * Data contract carrying one deal's amounts, direction, type codes and Deleted_By; the amounts are
 * nullable, so a missing or nil element comes back as null rather than 0.
 */
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.DealEntry.Split
{
    [DataContract]
    public class SplitRemoveDetails
    {
        /// <summary>
        /// Deal_No is a string here, while ChildDealDetails and SplitSaveDetails carry deal numbers
        /// as long.
        /// </summary>
        [DataMember]
        public string Deal_No { get; set; }

        [DataMember]
        public double? Ccy1_Amt { get; set; }

        [DataMember]
        public double? Ccy2_Amt { get; set; }

        [DataMember]
        public string Deal_Dir { get; set; }

        [DataMember]
        public string Deal_Type_Code { get; set; }

        [DataMember]
        public string Deal_Type { get; set; }

        [DataMember]
        public string Deleted_By { get; set; }

        [DataMember]
        public double? USDEqvtAmt { get; set; }

        [DataMember]
        public double? THBEqvtAmt { get; set; }
    }
}
