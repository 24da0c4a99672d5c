/*
 * Carries one spot bid and ask rate report row as a data contract, with every property serialized
 * under its own name. The quotes and retail rates are strings, and Updtaed_At,
 * Retail_Rate_Updated_At and AuditActionAt are DateTime values.
 */
namespace PelroRio.Services.MarketServices.DataContract
{
    using System;
    using System.Runtime.Serialization;

    [DataContract]
    public class DCRates_Spot_Bid_Ask_Rpt
    {
        [DataMember]
        public string ID { get; set; }

        [DataMember]
        public string Pair_Code { get; set; }

        [DataMember]
        public string Direct_Quote_YN { get; set; }

        [DataMember]
        public string Bid_Quote { get; set; }

        [DataMember]
        public string Ask_Quote { get; set; }

        /// <summary>
        /// The serialized member name is taken from this property name as written, so renaming the
        /// property changes what clients read.
        /// </summary>
        [DataMember]
        public DateTime Updtaed_At { get; set; }

        [DataMember]
        public string Quote_Type { get; set; }

        [DataMember]
        public string Retail_Bid { get; set; }

        [DataMember]
        public string Retail_Ask { get; set; }

        [DataMember]
        public string Retail_Rate_Updated_By { get; set; }

        /// <summary>
        /// Non-nullable, so a row whose retail time is left unset still carries DateTime.MinValue.
        /// </summary>
        [DataMember]
        public DateTime Retail_Rate_Updated_At { get; set; }

        [DataMember]
        public string Action { get; set; }

        [DataMember]
        public string Image { get; set; }

        [DataMember]
        public DateTime AuditActionAt { get; set; }

        [DataMember]
        public string AuditActionBy { get; set; }

        [DataMember]
        public string Audit_ID { get; set; }
    }
}
