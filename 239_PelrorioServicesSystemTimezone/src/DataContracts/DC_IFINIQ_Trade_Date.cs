/*
 * Declares the business date and trade date contracts. get_DB_BusinessDate returns
 * BusinessDate_Contract arrays, set_BusinessDate takes a TradeDate_Contract, and DC_EntityName is
 * a plain id and name pair. Dates in both date contracts travel as strings, with one exception:
 * FTD_Verified_At on BusinessDate_Contract is a DateTime.
 */
using System;
using System.Runtime.Serialization;

namespace Pelrorio.Services.SystemTimezone.DataContracts
{
    [DataContract]
    public class BusinessDate_Contract
    {
        [DataMember]
        public Int64 FTD_Entity_ID { get; set; }

        [DataMember]
        public string FTD_Transaction_Date { get; set; }

        [DataMember]
        public string FTD_UnverifiedTransaction_Date { get; set; }

        [DataMember]
        public string FTD_Updated_By { get; set; }

        [DataMember]
        public string FTD_Verified_By { get; set; }

        /// <summary>
        /// Because this is a non-nullable DateTime, a record with no verification time still
        /// serializes a value, DateTime.MinValue when unset. TradeDate_Contract keeps the same
        /// field as a string.
        /// </summary>
        [DataMember]
        public DateTime FTD_Verified_At { get; set; }

        [DataMember]
        public string FTD_ActiveYN { get; set; }
    }

    [DataContract]
    public class DC_EntityName
    {
        [DataMember]
        public Int64 entity_id { get; set; }

        [DataMember]
        public string entity_name { get; set; }
    }

    /// <summary>
    /// Ids here are declared long, and BusinessDate_Contract declares them Int64. Both are the same
    /// 64-bit type, so the values carry over without conversion.
    /// </summary>
    [DataContract]
    public class TradeDate_Contract
    {
        [DataMember]
        public long FTD_ID { get; set; }

        [DataMember]
        public long FTD_Product_ID { get; set; }

        [DataMember]
        public long FTD_Entity_ID { get; set; }

        [DataMember]
        public long FTD_Sub_Entity_ID { get; set; }

        [DataMember]
        public string FTD_Transaction_Date { get; set; }

        [DataMember]
        public string FTD_Previous_Date { get; set; }

        [DataMember]
        public string FTD_Remark { get; set; }

        [DataMember]
        public string FTD_Verifed_Remark { get; set; }

        [DataMember]
        public string FTD_ActiveYN { get; set; }

        [DataMember]
        public string FTD_VerifiedYN { get; set; }

        [DataMember]
        public string FTD_Created_By { get; set; }

        [DataMember]
        public string FTD_Created_At { get; set; }

        [DataMember]
        public string FTD_UnverifiedTransaction_Date { get; set; }

        [DataMember]
        public string FTD_Updated_By { get; set; }

        [DataMember]
        public string FTD_Updated_At { get; set; }

        [DataMember]
        public string FTD_Verified_By { get; set; }

        [DataMember]
        public string FTD_Verified_At { get; set; }


    } 
   
}
