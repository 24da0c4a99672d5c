/*
 * Carries one deal's details as a flat data contract of strings, numbers and dates. The names mix
 * casing, and each [DataMember] uses its property name, so the wire names keep that exact casing.
 */
using System;
using System.Runtime.Serialization;
using System.ServiceModel;


namespace PelroRio.Services.EventCalendar.DataContract
{
    [DataContract]
    public class DealDetailsFormDataContracts
    {
        [DataMember]
        public string note_deal_ID { get; set; }
        
        [DataMember]
        public string Note_Product_Name { get; set; }

        [DataMember]
        public string Asset_Code { get; set; }

        /// <summary>
        /// tenor_days is a long stored next to trade_Date, value_date and maturity_date, and this
        /// type does not check that it agrees with them.
        /// </summary>
        [DataMember]
        public long tenor_days { get; set; }

        [DataMember]
        public string Issuer_Name { get; set; }

        [DataMember]
        public string Note_ccy { get; set; }

        /// <summary>
        /// Nominal_Amt and DecimalAmount are doubles, so amounts are subject to binary
        /// floating-point rounding.
        /// </summary>
        [DataMember]
        public double Nominal_Amt { get; set; }

        [DataMember]
        public DateTime trade_Date { get; set; }

        [DataMember]
        public DateTime maturity_date { get; set; }

        [DataMember]
        public string customer_name { get; set; }

        [DataMember]
        public string book_name { get; set; }

        [DataMember]
        public double DecimalAmount { get; set; }
        
        [DataMember]
        public string Dealer_Name { get; set; }

        [DataMember]
        public string RM_Name { get; set; }

        /// <summary>
        /// The three flag properties are plain strings, and nothing here limits their content.
        /// </summary>
        [DataMember]
        public string Active_YNFlag { get; set; }

        [DataMember]
        public string Matured_YN_flag { get; set; }

        [DataMember]
        public string PreMatured_YN_flag { get; set; }

        [DataMember]
        public DateTime value_date { get; set; }
    }
}
