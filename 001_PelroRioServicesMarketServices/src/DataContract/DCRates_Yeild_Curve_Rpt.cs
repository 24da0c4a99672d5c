/*
 * Carries one yield curve report row as a data contract, with every property serialized under its
 * own name. Tenor days and the mid rate are strings, and AuditActionAt is the only DateTime.
 */
namespace PelroRio.Services.MarketServices.DataContract
{
    using System;
    using System.Runtime.Serialization;

    [DataContract]
    public class DCRates_Yeild_Curve_Rpt
    {
        [DataMember]
        public string RYH_AuditId { get; set; }

        [DataMember]
        public string Record_Id { get; set; }

        [DataMember]
        public string RSR_Id { get; set; }

        [DataMember]
        public string YC_Index { get; set; }

        /// <summary>
        /// Property names such as YC_MAsterCurve_YN are also the serialized names, so their exact
        /// spelling and casing must stay for clients.
        /// </summary>
        [DataMember]
        public string YC_MAsterCurve_YN { get; set; }

        [DataMember]
        public string YC_Currency { get; set; }

        [DataMember]
        public string YC_Tenor_Code { get; set; }

        [DataMember]
        public string YC_Tenor_Days { get; set; }

        [DataMember]
        public string YC_Rate_Mid { get; set; }

        [DataMember]
        public string Action { get; set; }

        [DataMember]
        public string Audit_IP { get; set; }

        [DataMember]
        public string Image { get; set; }

        /// <summary>
        /// Non-nullable, so it is sent as DateTime.MinValue when never assigned.
        /// </summary>
        [DataMember]
        public DateTime AuditActionAt { get; set; }

        [DataMember]
        public string AuditActionBy { get; set; }
    }
}
