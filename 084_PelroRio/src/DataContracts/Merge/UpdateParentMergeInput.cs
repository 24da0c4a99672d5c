/*
 * Request to record a merge on the parent deal. It carries merge flags, the user, the child and
 * parent deal numbers, the deal status, and the merged, available and original amounts in both
 * currencies, all as strings. It also carries a DealInsertionMode from the DealEntry.FX namespace.
 */
using PelroRio.DataContracts.DealEntry.FX;
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.Merge
{
    [DataContract]
    public class UpdateParentMergeInput
    {
        [DataMember]
        public string MergedYN { get; set; }
        [DataMember]
        public string PartialMergeYN { get; set; }
        [DataMember]
        public string MergedBy { get; set; }
        [DataMember]
        public string ChildDealNo { get; set; }
        [DataMember]
        public string ParentDealNo { get; set; }
        [DataMember]
        public string MergedAmt1 { get; set; }
        [DataMember]
        public string MergedAmt2 { get; set; }
        [DataMember]
        public string AvailableAmt1 { get; set; }
        [DataMember]
        public string AvailableAmt2 { get; set; }
        [DataMember]
        public string DealStatus { get; set; }

        [DataMember]
        public DealInsertionMode Mode { get; set; }

        [DataMember]
        public string OrgAmtCCY1 { get; set; }
        [DataMember]
        public string OrgAmtCCY2 { get; set; }
    }
}
