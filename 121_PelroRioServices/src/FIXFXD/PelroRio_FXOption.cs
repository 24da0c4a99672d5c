/*
 * Defines the data shapes exchanged for FX option quoting and ordering: request-for-quote records,
 * orders, order execution acknowledgements, quote cancellations and a success/failure result. Four
 * wrapper classes each hold a list of one record type, so a batch travels as a single object.
 * Every record value except DC_Result.ResultFlag is a string, so parsing and validation fall to
 * the code that fills or reads these objects. No DataMember gives an explicit Name or Order, so
 * the serialized names are the member names themselves, and renaming any member changes the
 * exchanged format.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
namespace PelroRio.Services.FIXFXD
{
    /// <summary>
    /// Wrapper for a batch of RFQ records. The list starts empty, not null, on a new instance,
    /// though the public field can be reassigned.
    /// </summary>
    [DataContract]
    public class FXO_RFQ_Details
    {
        public List<DC_FXO_RFQ_Data> DC_FXO_RFQ_Data = new List<DC_FXO_RFQ_Data>();
    }

    /// <summary>
    /// Follows the same list-wrapper pattern as FXO_RFQ_Details, holding order records.
    /// </summary>
    public class FXO_Order_Details
    {
        public List<DC_FXO_Order_Data> DC_FXO_Order_Data = new List<DC_FXO_Order_Data>();
    }

    /// <summary>
    /// List wrapper for execution acknowledgements; despite the Data suffix it holds many records,
    /// each a DC_FXO_OrderExecAck_Data.
    /// </summary>
    public class FXO_OrderExecAck_Data
    {
        public List<DC_FXO_OrderExecAck_Data> DC_FXO_OrderExecAck_Data = new List<DC_FXO_OrderExecAck_Data>();
    }

    /// <summary>
    /// List wrapper for quote-cancel records, built the same way.
    /// </summary>
    public class FXO_QuoteCancel_Data
    {
        public List<DC_FXO_QuoteCancel_Data> DC_FXO_QuoteCancel_Data = new List<DC_FXO_QuoteCancel_Data>();
    }

    /// <summary>
    /// Identifies what to cancel by RFQ ID, FPRD_GFPRD_ID, entity and product type; it carries
    /// nothing else.
    /// </summary>
    public class DC_FXO_QuoteCancel_Data
    {
        [DataMember]
        public string FR_RFQ_ID { get; set; }
        [DataMember]
        public string FPRD_GFPRD_ID { get; set; }
        [DataMember]
        public string FR_Entity_ID { get; set; }
        [DataMember]
        public string FR_Product_Type { get; set; }
    }

    /// <summary>
    /// One flat RFQ record with two parallel groups. FR_-prefixed and FRD_-prefixed members repeat
    /// the same set (deal class, product, direction, pair, currencies, amounts, rate, dates, cut),
    /// followed by option features such as barriers, knock styles, strikes, fixings and capped-loss
    /// settings.
    /// </summary>
    public class DC_FXO_RFQ_Data
    {
        /// <summary>
        /// FPRD_RFQ_Request_ID and FR_RFQ_ID are separate members, and the acknowledgement record
        /// uses yet another name, FPRD_RFQ_ID, so code linking records must map names explicitly.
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
        /// Amounts and rates are held as text with no format enforced here, so any numeric use
        /// needs parsing by the consumer.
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
        /// Dates are plain strings too; this type imposes no date format.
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
        /// Flags ending in YN are strings rather than bool, so every consumer compares text values.
        /// </summary>
        [DataMember]
        public string FR_DF_NDF_YN { get; set; }
        [DataMember]
        public string FR_Legs { get; set; }
        /// <summary>
        /// Starts the FRD_ group, which repeats the FR_ fields above and carries FRD_RFQ_ID and
        /// FRD_Leg_ID as its own keys.
        /// </summary>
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
        /// <summary>
        /// HedgeTradeType and FRD_CutOff have no FR_ counterpart in this class, while FR_Option_Cut
        /// and FRD_Option_Cut both exist beside the cut-off.
        /// </summary>
        [DataMember]
        public string HedgeTradeType { get; set; }
        [DataMember]
        public string FRD_CutOff { get; set; }

        /// <summary>
        /// Barrier levels appear twice in this class: FRD_Lower_Barrier and FRD_Upper_Barrier here,
        /// and FR_Lower_Barrier and FR_Upper_Barrier further down.
        /// </summary>
        [DataMember]
        public string FRD_Lower_Barrier { get; set; }

        [DataMember]
        public string FRD_Upper_Barrier { get; set; }

        /// <summary>
        /// Knock_In_Style and Knock_Out_Style have Leg_-prefixed twins below. Each pair is
        /// independent, so setting one leaves the other untouched.
        /// </summary>
        [DataMember]
        public string Knock_In_Style { get; set; }

        [DataMember]
        public string Knock_Out_Style { get; set; }


        /// <summary>
        /// Non_Delivery_YN and Settled_In_Ccy likewise have Leg_ twins, and the same two names
        /// reappear on DC_FXO_Order_Data.
        /// </summary>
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
        public string Leg_Knock_In_Style
        {
            get;
            set;
        }

        [DataMember]
        public string Leg_Knock_Out_Style
        {
            get;
            set;
        }

        [DataMember]
        public string Leg_Non_Delivery_YN
        {
            get;
            set;
        }

        [DataMember]
        public string Leg_Settled_In_Ccy
        {
            get;
            set;
        }
        [DataMember]
        public string FR_Lower_Barrier { get; set; }

        [DataMember]
        public string FR_Upper_Barrier { get; set; }
        [DataMember]
        public string FR_Party_ID
        {
            get;
            set;
        }
        [DataMember]
        public string FR_Frequency
        {
            get;
            set;
        }

        [DataMember]
        public string FR_Leverage
        {
            get;
            set;
        }
        [DataMember]
        public string FR_GuaranteedPeriods
        {
            get;
            set;
        }
        [DataMember]
        public string FR_GuaranteedStrike
        {
            get;
            set;
        }
        [DataMember]
        public string FR_Strike2
        {
            get;
            set;
        }
        [DataMember]
        public string FR_Strike3
        {
            get;
            set;
        }
        [DataMember]
        public string FR_KIType
        {
            get;
            set;
        }
        [DataMember]
        public string FR_Target { get; set; }
        [DataMember]
        public string FR_TargetType { get; set; }
        /// <summary>
        /// Three strike-adjustment members exist separately: DF_Strike_Adjusted_YN here, and
        /// Strike_Adjusted_Type and DF_Strike_Adjusted_Type below. Each is serialized under its own
        /// name.
        /// </summary>
        [DataMember]
        public string DF_Strike_Adjusted_YN { get; set; }

        /// <summary>
        /// FR_CapLossYN, FR_CapLossCcy, FR_CapLossAmount and the later FR_CapLossType are
        /// independent strings; nothing here keeps them consistent.
        /// </summary>
        [DataMember]
        public string FR_CapLossYN
        {
            get;
            set;
        }
        [DataMember]
        public string FR_CapLossCcy
        {
            get;
            set;
        }
        [DataMember]
        public string FR_CapLossAmount
        {
            get;
            set;
        }
        [DataMember]
        public string FR_Soft_Maturity
        {
            get;
            set;
        }
        /// <summary>
        /// FR_NotionalPerFixing and FR_NotionalPerFixingInCcy2, at the end of the class, are
        /// distinct members; the order record carries only FR_NotionalPerFixing.
        /// </summary>
        [DataMember]
        public string FR_NotionalPerFixing { get; set; }
        [DataMember]
        public string Strike_Adjusted_Type { get; set; }
        public string ForwardPremiumYN
        {
            get;
            set;
        }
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
        /// The member name is also its serialized name, here and on DC_FXO_Order_Data, so any
        /// rename changes both formats.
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
    }

    /// <summary>
    /// One order record. Beside the RFQ-derived fields it carries routing data (session, queues,
    /// message type), and fields such as Side, OrderQty, OrdType, Price and TimeInForce share names
    /// with FIX order fields.
    /// </summary>
    [DataContract]
    public class DC_FXO_Order_Data
    {
        [DataMember]
        public string FR_RFQ_ID { get; set; }
        [DataMember]
        public string FPRD_RFQ_Request_ID { get; set; }
        /// <summary>
        /// The acknowledgement record has a member named FPRD_Internal_Order_ID. Because the names
        /// differ, no serializer matches the two automatically.
        /// </summary>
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
        [DataMember]
        public string FRD_Leg_ID { get; set; }
        [DataMember]
        public string LegNominal { get; set; }
        [DataMember]
        public string FR_Trade_Date { get; set; }
        [DataMember]
        public string FPRD_GFPRD_ID { get; set; }
        /// <summary>
        /// Queue names travel inside each order record, so they can be set per order.
        /// </summary>
        [DataMember]
        public string PP_QueueToRead { get; set; }
        [DataMember]
        public string PP_QueueToWrite { get; set; }
        [DataMember]
        public string Msg_Type { get; set; }
        /// <summary>
        /// PremiumAmount and FPRD_Cust_Prem_Amt are separate strings; this class does not derive
        /// either from the other.
        /// </summary>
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

        /// <summary>
        /// These FRD_ members are a subset of the same-named members on DC_FXO_RFQ_Data, so copying
        /// between the two by name carries only these.
        /// </summary>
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
        public string FR_Party_ID
        {
            get;
            set;
        }
        [DataMember]
        public string FR_NotionalPerFixing
        {
            get;
            set;
        }
        [DataMember]
        public string FR_PricingModel { get; set; }
        [DataMember]
        public string FRD_Maturity_Date { get; set; }
    }

    /// <summary>
    /// Acknowledgement for an order. It holds the external order and execution IDs, a rejection
    /// reason, a status and the trade-done value, all as strings, the status included.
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
        /// The rejection reason sits beside OrderStatus as separate text; this type does not
        /// require it to be set for any particular status.
        /// </summary>
        [DataMember]
        public string FPRD_Order_Rejection_Reason { get; set; }
        [DataMember]
        public string OrderStatus { get; set; }
        [DataMember]
        public string FPRD_LP_Trade_Done_At { get; set; }
        [DataMember]
        public string FPRD_GFPRD_ID { get; set; }
    }

    /// <summary>
    /// Outcome wrapper pairing a flag with a free-text message; ResultFlag is the only bool member
    /// in this file.
    /// </summary>
    [DataContract]
    public class DC_Result
    {
        /// <summary>
        /// A new DC_Result has ResultFlag false and Message null until they are set.
        /// </summary>
        [DataMember]
        public bool ResultFlag { get; set; }
        [DataMember]
        public string Message { get; set; }
    }
}
