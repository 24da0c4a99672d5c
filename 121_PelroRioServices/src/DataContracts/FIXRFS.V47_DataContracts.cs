/*
 * Declares all-string data contracts for request, order and execution-acknowledgement records,
 * plus a small outcome record. Every amount, rate, date, count and flag is a string, so parsing,
 * formatting and validation happen wherever these objects are built or read, not here. The classes
 * hold no logic and do not reference one another. Some members, such as FPRD_GFPRD_ID and
 * FPRD_Quote_ID, appear in more than one type under the same name. DC_Result pairs a bool with a
 * text message.
 */
using System.Runtime.Serialization;
using System.ServiceModel;

namespace PelroRio.Services.DataContracts
{
    public class DC_FXO_RFQ_Data
    {
        /// <summary>
        /// This type has three separate RFQ identifier strings: this one, FR_RFQ_ID and FRD_RFQ_ID.
        /// Nothing here links or checks them against each other, so a reader must use whichever one
        /// the producer filled.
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
        /// Amounts and rates are strings, so this type fixes no number format. The producer and the
        /// consumer must agree on decimal separator and precision; "1,000.50" and "1000.50" are
        /// both accepted as they are.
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
        /// Dates are plain strings with no enforced format. Comparing them as strings orders them
        /// correctly only if every producer writes the same fixed-width, year-first form.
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
        /// Flags ending in YN are strings, not bools. An unset flag therefore arrives as null
        /// rather than false, and readers must handle null, empty and unexpected text themselves.
        /// </summary>
        [DataMember]
        public string FR_DF_NDF_YN { get; set; }
        /// <summary>
        /// The object has a single FRD_ field set, so one instance carries detail for at most one
        /// leg, whatever FR_Legs holds.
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
        /// <summary>
        /// This name breaks the FRD_ underscore pattern. A DataMember without an explicit Name is
        /// serialized under the property name, so renaming it changes the wire name and breaks
        /// existing peers.
        /// </summary>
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
        /// <summary>
        /// Barrier levels exist twice on this type, here and as FR_Lower_Barrier and
        /// FR_Upper_Barrier further down. Knock styles likewise come in plain and Leg_ variants.
        /// The type does not keep either pair in step.
        /// </summary>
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
        [DataMember]
        public string FR_Frequency { get; set; }
        /// <summary>
        /// These parameters are strings like everything else, so a leverage of 2 travels as "2" and
        /// must be parsed by whoever reads it.
        /// </summary>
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
        /// <summary>
        /// There are two notional-per-fixing members, this one and FR_NotionalPerFixingInCcy2.
        /// Nothing in this type derives one from the other or checks that they agree.
        /// </summary>
        [DataMember]
        public string FR_NotionalPerFixing { get; set; }
        [DataMember]
        public string Strike_Adjusted_Type { get; set; }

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
        /// Because no Name is given, this spelling is the serialized member name. It matches the
        /// member of the same name on DC_FXO_Order_Data, so changing it on only one type breaks
        /// that match.
        /// </summary>
        [DataMember]
        public string FR_BTB_Protfolio_Code { get; set; }
        [DataMember]
        public string FR_CapLossType { get; set; }
        [DataMember]
        public string FR_FinalPayType { get; set; }
        [DataMember]
        public string DF_Strike_Adjusted_Type { get; set; }
        [DataMember]
        public string FR_NotionalPerFixingInCcy2 { get; set; }
        /// <summary>
        /// Default Constructor
        /// </summary>
        public DC_FXO_RFQ_Data()
        {
        }
    }

    /// <summary>
    /// Order record that carries the request identifiers (FR_RFQ_ID, FPRD_RFQ_Request_ID,
    /// FPRD_Quote_ID) alongside order terms and a subset of the leg fields seen on DC_FXO_RFQ_Data.
    /// Under DataContract only members marked DataMember are serialized, so a new property needs
    /// the attribute to be sent.
    /// </summary>
    [DataContract]
    public class DC_FXO_Order_Data
    {
        [DataMember]
        public string FR_RFQ_ID { get; set; }
        [DataMember]
        public string FPRD_RFQ_Request_ID { get; set; }
        [DataMember]
        public string Internal_Order_ID { get; set; }
        [DataMember]
        public string FPRD_Quote_ID { get; set; }
        [DataMember]
        public string FR_Product_Type { get; set; }
        [DataMember]
        public string HandInstrument { get; set; }
        [DataMember]
        public string Symbol { get; set; }
        [DataMember]
        public string SecurityType { get; set; }
        [DataMember]
        public string Side { get; set; }
        /// <summary>
        /// Quantity and price are strings. A value such as "1000000" reaches the reader unparsed,
        /// with no range or sign check here.
        /// </summary>
        [DataMember]
        public string OrderQty { get; set; }
        [DataMember]
        public string OrdType { get; set; }
        [DataMember]
        public string Price { get; set; }
        [DataMember]
        public string Currency { get; set; }
        [DataMember]
        public string Depo_Currency { get; set; }
        [DataMember]
        public string TimeInForce { get; set; }
        [DataMember]
        public string FR_Deal_Type { get; set; }
        [DataMember]
        public string FR_Fixing_Date { get; set; }
        [DataMember]
        public string SessionID { get; set; }
        [DataMember]
        public string FR_Option_Cut { get; set; }
        [DataMember]
        public string Strike_Price { get; set; }
        [DataMember]
        public string FR_CutOff { get; set; }
        [DataMember]
        public string Non_Delivery_YN { get; set; }
        [DataMember]
        public string Settled_In_Ccy { get; set; }
        [DataMember]
        public string FR_Metal_YN { get; set; }
        [DataMember]
        public string FR_Legs { get; set; }
        /// <summary>
        /// Only one leg identifier and one LegNominal exist on this type, so an order instance
        /// describes a single leg.
        /// </summary>
        [DataMember]
        public string FRD_Leg_ID { get; set; }
        [DataMember]
        public string LegNominal { get; set; }
        [DataMember]
        public string FR_Trade_Date { get; set; }
        [DataMember]
        public string FPRD_GFPRD_ID { get; set; }
        /// <summary>
        /// Queue names travel inside the message as free strings. This type does not check that
        /// they are present or that they differ.
        /// </summary>
        [DataMember]
        public string PP_QueueToRead { get; set; }
        [DataMember]
        public string PP_QueueToWrite { get; set; }
        /// <summary>
        /// Any string is accepted here; nothing in the type restricts the message type to a known
        /// set of values.
        /// </summary>
        [DataMember]
        public string Msg_Type { get; set; }
        [DataMember]
        public string PremiumAmount { get; set; }
        [DataMember]
        public string FR_Maturity_Date { get; set; }
        [DataMember]
        public string FR_Value_Date { get; set; }
        [DataMember]
        public string Knock_In_Style { get; set; }
        [DataMember]
        public string Knock_Out_Style { get; set; }
        [DataMember]
        public string FRD_Deal_Dir { get; set; }
        [DataMember]
        public string FRD_Deal_Pair { get; set; }
        [DataMember]
        public string FRD_Option_Cut { get; set; }
        [DataMember]
        public string FRD_Fixing_Date { get; set; }
        [DataMember]
        public string FRD_Deposit_Ccy { get; set; }
        [DataMember]
        public string FRD_Deal_Type { get; set; }
        [DataMember]
        public string FRD_Prem_Ccy { get; set; }
        [DataMember]
        public string FRD_Ccy1_Amt { get; set; }
        [DataMember]
        public string FRD_Deal_Rate { get; set; }
        [DataMember]
        public string FR_CIF_Code { get; set; }
        [DataMember]
        public string FR_BTB_Protfolio_Code { get; set; }
        [DataMember]
        public string FR_Marketer_Code { get; set; }
        [DataMember]
        public string FR_Strategy_Code { get; set; }
        [DataMember]
        public string FRD_Product_Type { get; set; }
        [DataMember]
        public string FPRD_Cust_Prem_Amt { get; set; }
        [DataMember]
        public string FR_Party_ID { get; set; }
        [DataMember]
        public string FR_NotionalPerFixing { get; set; }
        [DataMember]
        public string FR_PricingModel { get; set; }
        [DataMember]
        public string FRD_Maturity_Date { get; set; }
        /// <summary>
        /// Default Constructor
        /// </summary>
        public DC_FXO_Order_Data()
        {
        }

    }

    /// <summary>
    /// Acknowledgement record holding internal and external order and execution identifiers, a
    /// status, a rejection reason and a done-at time, all as strings. Its first member is
    /// FPRD_RFQ_ID, whereas the other types use FR_RFQ_ID and FPRD_RFQ_Request_ID. These names are
    /// serialized as written, so they do not line up by name across types.
    /// </summary>
    [DataContract]
    public class DC_FXO_OrderExecAck_Data
    {
        [DataMember]
        public string FPRD_RFQ_ID { get; set; }
        [DataMember]
        public string FPRD_Quote_ID { get; set; }
        [DataMember]
        public string FPRD_Internal_Order_ID { get; set; }
        [DataMember]
        public string FPRD_External_Order_ID { get; set; }
        [DataMember]
        public string FPRD_External_Execution_ID { get; set; }
        /// <summary>
        /// The rejection reason and OrderStatus are independent strings. The type neither requires
        /// a reason for any status nor clears it for others.
        /// </summary>
        [DataMember]
        public string FPRD_Order_Rejection_Reason { get; set; }
        [DataMember]
        public string OrderStatus { get; set; }
        /// <summary>
        /// This time is a string with no format or time zone enforced here.
        /// </summary>
        [DataMember]
        public string FPRD_LP_Trade_Done_At { get; set; }
        [DataMember]
        public string FPRD_GFPRD_ID { get; set; }
        /// <summary>
        /// Default Constructor
        /// </summary>
        public DC_FXO_OrderExecAck_Data()
        {
        }
    }

    /// <summary>
    /// The serializer leaves members missing from the payload at their defaults. A result received
    /// without them therefore reads as ResultFlag false with a null Message, so callers should not
    /// take a missing message as a sign of success.
    /// </summary>
    [DataContract]
    public class DC_Result
    {
        [DataMember]
        public bool ResultFlag { get; set; }
        [DataMember]
        public string Message { get; set; }
    }
}
