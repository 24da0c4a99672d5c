/*
 * Describes one insurance policy held by a customer: identity, insurer, currency amounts, premium
 * schedule, key dates, insured lives and owner, risk status, and payable and receivable totals.
 * Every member is an ordered data member, so the serializer writes elements in Order 0 to 32
 * whatever the property order in source. Most values, including dates and amounts, travel as
 * strings and are not parsed or checked here.
 */
using System.Runtime.Serialization;


namespace PelroRio.Services.CustomerHoldingReport.DataContract
{
    [DataContract]
    public class DC_Get_Insurance
    {
        /// <summary>
        /// No Name is given on any DataMember, so renaming a property changes its serialized
        /// element name.
        /// </summary>
        [DataMember(Order = 0)]
        public string Customer_CIF { get; set; }

        [DataMember(Order = 1)]
        public string Customer_Name { get; set; }

        [DataMember(Order = 2)]
        public string Policy_Name { get; set; }

        [DataMember(Order = 3)]
        public string Policy_Number { get; set; }

        [DataMember(Order = 4)]
        public string Insurer { get; set; }

        [DataMember(Order = 5)]
        public string Policy_Currency { get; set; }

        [DataMember(Order = 6)]
        public string Sum_Assured_BaseCcy { get; set; }

        /// <summary>
        /// Unlike its base currency partner, this amount is a non-nullable decimal, so it is always
        /// serialized and is 0 when never set.
        /// </summary>
        [DataMember(Order = 7)]
        public decimal Sum_Assured_LCYECcy { get; set; }

        [DataMember(Order = 8)]
        public string Face_Value_BaseCcy { get; set; }

        [DataMember(Order = 9)]
        public string Face_Value_LCYECcy { get; set; }

        [DataMember(Order = 10)]
        public string Policy_Tenor { get; set; }

        [DataMember(Order = 11)]
        public string Premium_Amount { get; set; }

        [DataMember(Order = 12)]
        public string Premium_Tenor { get; set; }

        [DataMember(Order = 13)]
        public string Premium_Payment_Mode { get; set; }

        [DataMember(Order = 14)]
        public string Policy_Inception_Date { get; set; }

        [DataMember(Order = 15)]
        public string Maturity_Date { get; set; }

        [DataMember(Order = 16)]
        public string Surrender_Value_BaseCcy { get; set; }

        /// <summary>
        /// Nullable, so a missing surrender value serializes as nil instead of 0, unlike the other
        /// decimal amounts here.
        /// </summary>
        [DataMember(Order = 17)]
        public decimal? Surrender_Value_LCYECcy { get; set; }

        [DataMember(Order = 18)]
        public string Market_Exchange_Rate { get; set; }

        [DataMember(Order = 19)]
        public string Life_Assured_1_Name { get; set; }

        [DataMember(Order = 20)]
        public string Life_Assured_1_Legal_ID_number { get; set; }

        [DataMember(Order = 21)]
        public string Life_Assured_2_Name { get; set; }

        [DataMember(Order = 22)]
        public string Life_Assured_2_Legal_ID_number { get; set; }

        [DataMember(Order = 23)]
        public string Policy_Owner_1_Name { get; set; }

        [DataMember(Order = 24)]
        public string Policy_Owner_1_Legal_ID_number { get; set; }

        [DataMember(Order = 25)]
        public string Next_premium_due_date { get; set; }

        [DataMember(Order = 26)]
        public string Premium_policy_status { get; set; }

        [DataMember(Order = 27)]
        public string Outstanding_premium_due_amount { get; set; }

        [DataMember(Order = 28)]
        public string Policy_Risk_Status { get; set; }

        [DataMember(Order = 29)]
        public string Policy_Risk_Commencement_Date { get; set; }

        [DataMember(Order = 30)]
        public string Processing_date { get; set; }

        /// <summary>
        /// Payable and Receivable are plain decimals, so an unset value is sent as 0 and cannot be
        /// told apart from a real zero.
        /// </summary>
        [DataMember(Order = 31)]
        public decimal Payable { get; set; }

        [DataMember(Order = 32)]
        public decimal Receivable { get; set; }
    }
}
