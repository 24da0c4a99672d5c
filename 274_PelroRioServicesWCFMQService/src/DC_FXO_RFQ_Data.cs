/*
 * Holds one RFQ record as a flat list of string properties serialized through the WCF
 * data-contract serializer, with no logic, nesting or collections. Many members come in pairs
 * whose names differ only by an FR_ or FRD_ prefix, such as FR_Deal_Pair and FRD_Deal_Pair or
 * FR_Option_Cut and FRD_Option_Cut. Knock_In_Style and its neighbours also have Leg_ counterparts.
 * The class sets no relation between the members of a pair, so each must be filled on its own.
 * Every property except ForwardPremiumYN is a data member, and any member that is not set stays
 * null.
 */
using System.Runtime.Serialization;
using System.ServiceModel;

namespace PelroRio.Services.WCFMQService
{
    [DataContract]
    public class DC_FXO_RFQ_Data
    {

        /// <summary>
        /// No data member here sets Name, Order or IsRequired. Each member is therefore written
        /// under its property name, in alphabetical order, and may be absent from incoming data
        /// without error, which leaves the property null.
        /// </summary>
        [DataMember]
        public string FPRD_RFQ_Request_ID { get; set; }

        [DataMember]
        public string FR_RFQ_ID { get; set; }

        [DataMember]
        public string FR_Product_Type { get; set; }

        [DataMember]
        public string FR_Target_Solve_Field { get; set; }

        [DataMember]
        public string User_Action { get; set; }

        [DataMember]
        public string User_Prompt { get; set; }

        [DataMember]
        public string Record_Status { get; set; }

        [DataMember]
        public string FR_Deal_Class { get; set; }

        [DataMember]
        public string FR_Deal_Product { get; set; }

        [DataMember]
        public string FR_Deal_Dir { get; set; }

        [DataMember]
        public string FR_Deal_Pair { get; set; }

        [DataMember]
        public string FR_Deposit_Ccy { get; set; }

        [DataMember]
        public string FR_Alternate_Ccy { get; set; }

        [DataMember]
        public string FR_Prem_Ccy { get; set; }

        [DataMember]
        public string FR_Deal_Type_Code { get; set; }

        [DataMember]
        public string FR_Deal_Type { get; set; }

        /// <summary>
        /// Amounts and rates are kept as text, so the contract preserves the sender's exact digits.
        /// Parsing, including any culture-specific decimal separator, is left to whatever reads the
        /// value.
        /// </summary>
        [DataMember]
        public string FR_Ccy1_Amt { get; set; }

        [DataMember]
        public string FR_Deal_Rate { get; set; }

        [DataMember]
        public string FR_Ccy2_Amt { get; set; }

        [DataMember]
        public string FR_Mkt_Prem { get; set; }

        [DataMember]
        public string FR_Mkt_Prem_Amt { get; set; }

        [DataMember]
        public string FR_Mkt_Spot { get; set; }

        [DataMember]
        public string FR_Mkt_Pts { get; set; }

        [DataMember]
        public string FR_Mkt_Fwd { get; set; }

        [DataMember]
        public string FR_Deal_Vol { get; set; }

        /// <summary>
        /// Dates are strings with no enforced format, so an ISO-style date and a locale-formatted
        /// one are both accepted unchanged.
        /// </summary>
        [DataMember]
        public string FR_Trade_Date { get; set; }

        [DataMember]
        public string FR_Value_Date { get; set; }

        [DataMember]
        public string FR_Spot_Date { get; set; }

        [DataMember]
        public string FR_Fixing_Date { get; set; }

        [DataMember]
        public string FR_Maturity_Date { get; set; }

        [DataMember]
        public string FR_Option_Cut { get; set; }

        [DataMember]
        public string FPRD_GFPRD_ID { get; set; }

        /// <summary>
        /// Members whose names end in YN are strings, not bools, so the contract accepts any text
        /// here and does no two-value check.
        /// </summary>
        [DataMember]
        public string FR_DF_NDF_YN { get; set; }

        /// <summary>
        /// FR_Legs and the leg identifier below are single strings rather than collections, so the
        /// contract carries no list of per-leg records.
        /// </summary>
        [DataMember]
        public string FR_Legs { get; set; }

        [DataMember]
        public string FRD_RFQ_ID { get; set; }

        [DataMember]
        public string FRD_Leg_ID { get; set; }

        [DataMember]
        public string FRD_Product_Type { get; set; }

        [DataMember]
        public string FRD_Target_Solve_Field { get; set; }

        [DataMember]
        public string FRDRecord_Status { get; set; }

        [DataMember]
        public string FRD_Deal_Class { get; set; }

        [DataMember]
        public string FRD_Deal_Product { get; set; }

        [DataMember]
        public string FRD_Deal_Dir { get; set; }

        [DataMember]
        public string FRD_Deal_Pair { get; set; }

        [DataMember]
        public string FRD_Deposit_Ccy { get; set; }

        [DataMember]
        public string FRD_Alternate_Ccy { get; set; }

        [DataMember]
        public string FRD_Prem_Ccy { get; set; }

        [DataMember]
        public string FRD_Deal_Type_Code { get; set; }

        [DataMember]
        public string FRD_Deal_Type { get; set; }

        [DataMember]
        public string FRD_Ccy1_Amt { get; set; }

        [DataMember]
        public string FRD_Deal_Rate { get; set; }

        [DataMember]
        public string FRD_Ccy2_Amt { get; set; }

        [DataMember]
        public string FRD_Mkt_Prem { get; set; }

        [DataMember]
        public string FRD_Mkt_Prem_Amt { get; set; }

        [DataMember]
        public string FRD_Deal_Vol { get; set; }

        [DataMember]
        public string FRD_Trade_Date { get; set; }

        [DataMember]
        public string FRD_Value_Date { get; set; }

        [DataMember]
        public string FRD_Spot_Date { get; set; }

        [DataMember]
        public string FRD_Fixing_Date { get; set; }

        [DataMember]
        public string FRD_Maturity_Date { get; set; }

        [DataMember]
        public string FRD_Option_Cut { get; set; }

        [DataMember]
        public string HedgeTradeType { get; set; }

        [DataMember]
        public string FRD_CutOff { get; set; }

        [DataMember]
        public string FRD_Lower_Barrier { get; set; }

        [DataMember]
        public string FRD_Upper_Barrier { get; set; }

        [DataMember]
        public string Knock_In_Style { get; set; }

        [DataMember]
        public string Knock_Out_Style { get; set; }

        [DataMember]
        public string Non_Delivery_YN { get; set; }

        [DataMember]
        public string Settled_In_Ccy { get; set; }

        [DataMember]
        public string FRD_Schedule_Id { get; set; }

        [DataMember]
        public string DCDRFQID { get; set; }

        [DataMember]
        public string FR_CIF_Code { get; set; }

        [DataMember]
        public string FR_Metal_YN { get; set; }

        /// <summary>
        /// The Leg_ members are separate from Knock_In_Style, Knock_Out_Style, Non_Delivery_YN and
        /// Settled_In_Ccy above, and setting one set does not affect the other.
        /// </summary>
        [DataMember]
        public string Leg_Knock_In_Style { get; set; }

        [DataMember]
        public string Leg_Knock_Out_Style { get; set; }

        [DataMember]
        public string Leg_Non_Delivery_YN { get; set; }

        [DataMember]
        public string Leg_Settled_In_Ccy { get; set; }

        [DataMember]
        public string FR_Lower_Barrier { get; set; }

        [DataMember]
        public string FR_Upper_Barrier { get; set; }

        [DataMember]
        public string FR_Party_ID { get; set; }

        /// <summary>
        /// Frequency, leverage and the fixing and settlement counts further down are also text, so
        /// a non-numeric value passes through serialization unchecked.
        /// </summary>
        [DataMember]
        public string FR_Frequency { get; set; }

        [DataMember]
        public string FR_Leverage { get; set; }

        [DataMember]
        public string FR_GuaranteedPeriods { get; set; }

        [DataMember]
        public string FR_GuaranteedStrike { get; set; }

        [DataMember]
        public string FR_Strike2 { get; set; }

        [DataMember]
        public string FR_Strike3 { get; set; }

        /// <summary>
        /// FR_KIType sits beside Knock_In_Style and Leg_Knock_In_Style as another independent
        /// string, and nothing here keeps the three consistent.
        /// </summary>
        [DataMember]
        public string FR_KIType { get; set; }

        [DataMember]
        public string FR_Target { get; set; }

        [DataMember]
        public string FR_TargetType { get; set; }

        [DataMember]
        public string DF_Strike_Adjusted_YN { get; set; }

        [DataMember]
        public string FR_CapLossYN { get; set; }

        [DataMember]
        public string FR_CapLossCcy { get; set; }

        [DataMember]
        public string FR_CapLossAmount { get; set; }

        [DataMember]
        public string FR_Soft_Maturity { get; set; }

        [DataMember]
        public string FR_NotionalPerFixing { get; set; }

        [DataMember]
        public string Strike_Adjusted_Type { get; set; }

        /// <summary>
        /// ForwardPremiumYN has no DataMember attribute, and because the class is a DataContract,
        /// the serializer skips it. A value set on one side is not written, and after
        /// deserialization the property is null.
        /// </summary>
        public string ForwardPremiumYN { get; set; }

        [DataMember]
        public string FR_No_Of_Fixings { get; set; }

        [DataMember]
        public string FR_No_Of_Settlements { get; set; }

        [DataMember]
        public string FR_Guaranteed_Leverage_YN { get; set; }

        [DataMember]
        public string FR_Pay_At_Strike { get; set; }

        [DataMember]
        public string FR_Fixing_Source { get; set; }

        [DataMember]
        public string FR_CIF_Code_For_PCI { get; set; }

        [DataMember]
        public string FR_PricingModel { get; set; }

        /// <summary>
        /// FR_BTB_Protfolio_Code shares its name with the member on the order contract, but the two
        /// classes are independent types.
        /// </summary>
        [DataMember]
        public string FR_BTB_Protfolio_Code { get; set; }
        [DataMember]
        public string FR_CapLossType { get; set; }

        [DataMember]
        public string FR_FinalPayType { get; set; }

        [DataMember]
        public string DF_Strike_Adjusted_Type { get; set; }

        /// <summary>
        /// Where a member is declared has no effect on the wire, because members without an Order
        /// value are written alphabetically and only the property name matters.
        /// </summary>
        [DataMember]
        public string FR_NotionalPerFixingInCcy2 { get; set; }

    }

}
