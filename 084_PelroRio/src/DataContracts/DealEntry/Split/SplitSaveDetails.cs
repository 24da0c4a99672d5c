/*
 * Data contract for saving a split under the deal named by Parent_Deal_No. Amounts, remarks,
 * External_Ref_No and Tm_Sr_No values travel as separate lists, while the user and split fields
 * are single values for the whole save. No member ties the list lengths together, so any pairing
 * by index holds only if the code that fills and reads them keeps it. A list left unset is sent as
 * nil and deserializes to null, not to an empty list.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
namespace PelroRio.DataContracts.DealEntry.Split
{
    [DataContract]
    public class SplitSaveDetails
    {
        [DataMember]
        public long Parent_Deal_No { get; set; }

        [DataMember]
        public List<double> Ccy1_Amt { get; set; }

        [DataMember]
        public List<double> Ccy2_Amt { get; set; }

        [DataMember]
        public List<double> OrgAmtCCY1 { get; set; }

        [DataMember]
        public List<double> OrgAmtCCY2 { get; set; }

        [DataMember]
        public string Entered_By { get; set; }

        [DataMember]
        public string DFM_UserGroup { get; set; }

        [DataMember]
        public string Split_Send_YN { get; set; }

        [DataMember]
        public DateTime? Splited_At { get; set; }

        [DataMember]
        public string Splited_By { get; set; }

        [DataMember]
        public List<string> DFM_SplitRemark { get; set; }

        [DataMember]
        public List<string> External_Ref_No { get; set; }

        [DataMember]
        public string Data_Input { get; set; }

        [DataMember]
        public List<long> Tm_Sr_No { get; set; }

        [DataMember]
        public List<long> Tm_Sr_No2 { get; set; }

        [DataMember]
        public List<double> USDEqvtAmt { get; set; }

        [DataMember]
        public List<double> THBEqvtAmt { get; set; }
    }
}
