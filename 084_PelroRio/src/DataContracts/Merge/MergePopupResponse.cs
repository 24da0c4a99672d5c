/*
 * Result row for the merge pop-up, describing one deal. Ccy1_Amt, Ccy2_Amt and Deal_Rate are
 * strings, while AvailableAmtCCY1 and AvailableAmtCCY2 are doubles. Original and available amounts
 * therefore arrive in different forms and need converting before they can be compared.
 */
using System;
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.Merge
{
    [DataContract]
    public class MergePopupResponse
    {
        [DataMember]
        public Int64 Deal_No { get; set; }

        [DataMember]
        public string Deal_Dir { get; set; }

        [DataMember]
        public string Cust_Name { get; set; }

        [DataMember]
        public Int64 Cust_PAN { get; set; }

        [DataMember]
        public string Deal_Pair { get; set; }
        [DataMember]
        public string Deal_Rate { get; set; }

        [DataMember]
        public double AvailableAmtCCY1 { get; set; }

        [DataMember]
        public double AvailableAmtCCY2 { get; set; }

        [DataMember]
        public string Ccy1_Amt { get; set; }

        [DataMember]
        public string Ccy2_Amt { get; set; }

        [DataMember]
        public string Trade_Date { get; set; }

        [DataMember]
        public string Maturity_Date { get; set; }

    }
}
