/*
 * Flat contract holding one request-for-quote record: tenor, currencies, principal, parties,
 * rates, remarks, amounts and dates. Every field is a string, so numbers such as Spot_Rate or
 * Premium_PC travel as text that callers must parse and format consistently. No member sets Order
 * or Name, so the wire names equal the property names and DataContractSerializer writes them in
 * alphabetical order, not declaration order. Renaming a property therefore changes the contract.
 */
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.PelroRio_GetAll_Market_Data
{
    [DataContract()]
    public class DI_RFQDetails
    {
        /// <summary>
        /// No member is marked IsRequired, so any field absent from incoming data deserializes as
        /// null rather than failing.
        /// </summary>
        [DataMember]
        public string Input_Tenure { get; set; }

        [DataMember]
        public string Deposit_Ccy { get; set; }

        [DataMember]
        public string Alternate_Ccy { get; set; }

        [DataMember]
        public string Input_Principal { get; set; }

        [DataMember]
        public string Target_Solve_Field { get; set; }

        [DataMember]
        public string RM_Margin_PC { get; set; }

        [DataMember]
        public string RM_Name { get; set; }

        [DataMember]
        public string RM_ID { get; set; }

        [DataMember]
        public string Value_Days_Type { get; set; }

        [DataMember]
        public string Customer_ID { get; set; }

        [DataMember]
        public string Customer_Name { get; set; }

        [DataMember]
        public string Entity_ID { get; set; }

        [DataMember]
        public string Entity_Name { get; set; }

        [DataMember]
        public string OptionCut { get; set; }

        [DataMember]
        public string Spot_Rate { get; set; }

        [DataMember]
        public string Strike_Rate { get; set; }

        [DataMember]
        public string Enhanced_Yield_PA { get; set; }

        [DataMember]
        public string Dealer_Name { get; set; }

        [DataMember]
        public string Dealer_ID { get; set; }

        [DataMember]
        public string CAI_ID { get; set; }

        [DataMember]
        public string Product_ID { get; set; }

        [DataMember]
        public string Product_Code { get; set; }

        [DataMember]
        public string Remark_Txt { get; set; }

        [DataMember]
        public string RM_Remark { get; set; }

        [DataMember]
        public string Dealer_Remark { get; set; }

        [DataMember]
        public string Pricing_Remarks { get; set; }

        [DataMember]
        public string Book_Name { get; set; }

        [DataMember]
        public string Book_ID { get; set; }

        [DataMember]
        public string Customer_BookName { get; set; }

        /// <summary>
        /// Held as a string like every other field, so this value is never converted to bool.
        /// </summary>
        [DataMember]
        public string DI_YN { get; set; }

        [DataMember]
        public string DealNum { get; set; }

        [DataMember]
        public string Internal_Cost_PA { get; set; }

        [DataMember]
        public string Vol { get; set; }

        [DataMember]
        public string Premium_PC { get; set; }

        [DataMember]
        public string IR1 { get; set; }

        [DataMember]
        public string IR2 { get; set; }

        [DataMember]
        public string Spread_Amt { get; set; }

        [DataMember]
        public string Profit_USD_Amt { get; set; }

        [DataMember]
        public string Repayment1_Amt { get; set; }

        [DataMember]
        public string Repayment2_Amt { get; set; }

        [DataMember]
        public string InterestAmountDepo { get; set; }

        [DataMember]
        public string InterestAmountAlt { get; set; }

        /// <summary>
        /// Both identifiers here are plain text with no link to another record enforced by this
        /// type.
        /// </summary>
        [DataMember]
        public string ParentRFQNumber { get; set; }
        [DataMember]
        public string NoteMasterID { get; set; }
        /// <summary>
        /// The date fields below have no format fixed by this type, so the same date text must be
        /// produced and parsed with one agreed format.
        /// </summary>
        [DataMember]
        public string TradeDate { get; set; }

        [DataMember]
        public string SpotDate { get; set; }

        [DataMember]
        public string ExpiryDate { get; set; }

        [DataMember]
        public string ValueDate { get; set; }

        [DataMember]
        public string MaturityDate { get; set; }

        /// <summary>
        /// A day count kept as text, so it must be parsed before any arithmetic.
        /// </summary>
        [DataMember]
        public string DepositDays { get; set; }
    }
}
