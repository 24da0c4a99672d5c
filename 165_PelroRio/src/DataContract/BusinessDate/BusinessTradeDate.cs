/*
 * Carries one business trade date record through a WCF data contract: product, entity and
 * sub-entity ids, the unverified, current and previous dates, remarks, active and verified flags,
 * and created, updated and verified stamps. Every member has an explicit Order from 1 to 17, so
 * DataContractSerializer writes them in that sequence, and renumbering or inserting a member
 * changes the element order on the wire.
 */
using System;
using System.Runtime.Serialization;

namespace PelroRio.DataContract.BusinessDate
{
    [DataContract]
    public class BusinessTradeDate
    {
        [DataMember(Order = 1)]
        public Int64 FTD_ID { get; set; }
        [DataMember(Order = 2)]
        public Int64 FTD_Product_ID { get; set; }
        [DataMember(Order = 3)]
        public Int64 FTD_Entity_ID { get; set; }
        [DataMember(Order = 4)]
        public Int64 FTD_Sub_Entity_ID { get; set; }
        [DataMember(Order = 5)]
        public String FTD_UnverifiedTransaction_Date { get; set; }
        [DataMember(Order = 6)]
        public String FTD_Transaction_Date { get; set; }
        [DataMember(Order = 7)]
        public String FTD_Previous_Date { get; set; }
        [DataMember(Order = 8)]
        public String FTD_Remark { get; set; }
        [DataMember(Order = 9)]
        public String FTD_Verified_Remark { get; set; }
        [DataMember(Order = 10)]
        public String FTD_ActiveYN { get; set; }
        [DataMember(Order = 11)]
        public String FTD_VerifiedYN { get; set; }
        [DataMember(Order = 12)]
        public String FTD_Created_By { get; set; }
        [DataMember(Order = 13)]
        public DateTime? FTD_Created_At { get; set; }
        [DataMember(Order = 14)]
        public String FTD_Updated_By { get; set; }
        [DataMember(Order = 15)]
        public DateTime? FTD_Updated_At { get; set; }
        [DataMember(Order = 16)]
        public String FTD_Verified_By { get; set; }
        [DataMember(Order = 17)]
        public DateTime? FTD_Verified_At { get; set; }
    }
}
