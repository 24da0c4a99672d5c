/*
 * Mirrors a bond note master record as one flat data contract in which every field is a string. It
 * covers identifiers, coupon schedule, dates, limits, issue sizes and pricing setup.
 */
using System;
using System.Runtime.Serialization;


namespace PelroRio.Services.MultiBlotterHedgeEntry.DataContract
{
    [DataContract]
    public class PelroRio_Bonds_Get_Bond_Note_master_Data
    {
        /// <summary>
        /// ISIN and CUSIP are free text. The contract does not check their format or length.
        /// </summary>
        [DataMember]
        public string ISIN { get; set; }

        [DataMember]
        public string Misc1 { get; set; }

        [DataMember]
        public string Interest_Rate { get; set; }

        [DataMember]
        public string Template_Sr_No { get; set; }

        [DataMember]
        public string C_YN_Note_Master { get; set; }

        /// <summary>
        /// Coupon and value dates are strings, so their format is whatever the producer writes, and
        /// every consumer must parse them the same way.
        /// </summary>
        [DataMember]
        public string NM_Last_Coupon_Date { get; set; }

        [DataMember]
        public string Value_Date { get; set; }

        [DataMember]
        public string CutOff_Time { get; set; }

        [DataMember]
        public string Currency { get; set; }

        [DataMember]
        public string NM_Next_Coupon_Date { get; set; }

        [DataMember]
        public string Asset { get; set; }

        [DataMember]
        public string Misc5 { get; set; }

        [DataMember]
        public string Note_Issuer_Date_Offset { get; set; }

        [DataMember]
        public string CUSIP { get; set; }

        [DataMember]
        public string Coupon_Frequency { get; set; }

        [DataMember]
        public string Curve_Code { get; set; }

        [DataMember]
        public string Note_Product_Rating { get; set; }

        /// <summary>
        /// The buy and sell limits must be parsed before they can be compared with an order amount.
        /// A missing element leaves them null.
        /// </summary>
        [DataMember]
        public string Bond_Cust_Buy_Limit { get; set; }

        [DataMember]
        public string Bond_Cust_Sell_Limit { get; set; }

        [DataMember]
        public string Coupon_PaymentType { get; set; }

        [DataMember]
        public string Restructured_YN { get; set; }

        [DataMember]
        public string NMP_Price_Provider { get; set; }

        [DataMember]
        public string Strategy_Code { get; set; }

        /// <summary>
        /// A string here, while NoteIssuerOffset_Details carries Maturity_Date as a DateTime, so
        /// moving values between the two needs conversion.
        /// </summary>
        [DataMember]
        public string Maturity_Date { get; set; }

        [DataMember]
        public string Misc6 { get; set; }

        [DataMember]
        public string Note_Master_ID { get; set; }

        [DataMember]
        public string Product_Name { get; set; }

        [DataMember]
        public string Denomination { get; set; }

        [DataMember]
        public string Issuer { get; set; }

        [DataMember]
        public string Template_ID { get; set; }

        [DataMember]
        public string Type { get; set; }

        /// <summary>
        /// Issue sizes and the minimum investment are also strings. They are null when absent and
        /// need parsing before any numeric check.
        /// </summary>
        [DataMember]
        public string Maximum_Issue_Size { get; set; }

        [DataMember]
        public string Minimum_Investment_Amount { get; set; }

        [DataMember]
        public string Minimum_Issue_Size { get; set; }

        [DataMember]
        public string Verify_YN_Flag { get; set; }
    }
}
