/*
 * Data contracts for the currency pair group service: one carries a group row with its audit and
 * approval fields, the other a currency pair lookup row.
 */
using System;
using System.Runtime.Serialization;

namespace PelroRio.Services.CurrencyPairGroup.DataContract
{
    /// <summary>
    /// Order fixes the serialization sequence from 1 to 18. When saving or verifying, the database
    /// layer reads ID, Entity_Id, CurrencyPairGroup, Priority, the user-name fields and
    /// DeletePendingYN.
    /// </summary>
    [DataContract(Namespace = "http://PelroRio.example/DataContract/CurrencyPairGroup.DataContract/CurrencyPairGroup_DTO")]
    public class CurrencyPairGroup_DTO
    {
        [DataMember(Order = 1)]
        public Int64 ID { get; set; }

        [DataMember(Order = 2)]
        public Int64 Entity_Id { get; set; }

        [DataMember(Order = 3)]
        public String Ccy { get; set; }

        [DataMember(Order = 4)]
        public DateTime? Updated_At { get; set; }

        [DataMember(Order = 5)]
        public String Updated_By { get; set; }

        [DataMember(Order = 6)]
        public String Verify_YN { get; set; }

        [DataMember(Order = 7)]
        public DateTime? Verified_At { get; set; }

        [DataMember(Order = 8)]
        public String Verified_By { get; set; }

        [DataMember(Order = 9)]
        public String Rejected_YN { get; set; }

        [DataMember(Order = 10)]
        public DateTime? Rejected_At { get; set; }

        [DataMember(Order = 11)]
        public String Rejected_By { get; set; }

        [DataMember(Order = 12)]
        public String DeletePendingYN { get; set; }

        [DataMember(Order = 13)]
        public String CurrencyPairGroup { get; set; }

     

        [DataMember(Order = 14)]
        public DateTime? Created_At { get; set; }

        [DataMember(Order = 15)]
        public String Created_By { get; set; }

        [DataMember(Order = 16)]
        public Int32 Currency_ID { get; set; }

        [DataMember(Order = 17)]
        public String CcyPair { get; set; }

        /// <summary>
        /// Priority is text and is handed to the database parameter unchanged.
        /// </summary>
        [DataMember(Order = 18)]
        public String Priority { get; set; }

    }
    /// <summary>
    /// These members have no Order, so the serializer uses its default alphabetical order. The
    /// names match the ID, Code, Asset2 and Asset1 columns that DB_CurrencyPairGroupCurrencyPair
    /// selects.
    /// </summary>
    [DataContract(Namespace = "http://PelroRio.example/DataContract/CurrencyPairGroup.DataContract/CurrencyGrpCcyPair_DTO")]
    public class CurrencyGrpCcyPair_DTO
    {
        [DataMember]
        public String ID { get; set; }

        [DataMember]
        public String Code { get; set; }

        [DataMember]
        public String Asset2 { get; set; }

        [DataMember]
        public String Asset1 { get; set; }
    }

}
