/*
 * Request to update a child deal during a merge. It carries the deal number, the two currency
 * amounts as strings, the user, the book, the product acronym, and a DealInsertionMode from
 * DealEntry.FX.
 */
using PelroRio.DataContracts.DealEntry.FX;
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.Merge
{
    [DataContract]
    public class UpdateChildMergeReq
    {

        [DataMember]
        public string ChildDealNo { get; set; }


        [DataMember]
        public string CCYAmt1 { get; set; }

        [DataMember]
        public string CCYAmt2 { get; set; }

        [DataMember]
        public string MergedBy { get; set; }

        [DataMember]
        public string book_id { get; set; }

        [DataMember]
        public string Product_Acronym { get; set; }

        [DataMember]
        public DealInsertionMode Mode { get; set; }
    }

}
