/*
 * Defines the data contracts that the FX order-entry service sends and receives: order positions
 * and details, ready-order rows, audit entries, currency thresholds, proximity checks, push
 * tokens, zone definitions and status replies. Each class is a plain property bag marked for
 * DataContractSerializer, so only members tagged DataMember are serialized, and each one's wire
 * name is its property name. Some classes fix element order with DataMember Order; the others are
 * serialized alphabetically by name. None holds logic or shared state: callers fill the
 * properties, and the service interface carries the objects across the wire.
 */
using System.Data.SqlTypes;
using System.Runtime.Serialization;
using System;

namespace PelroRio.DataContracts.OrderEntry
{
    /// <summary>
    /// Carries an order position for a pair and direction together with the market bid, offer and
    /// mid rates. Amounts, levels and counts are strings, so consumers must parse them; the rates
    /// and timestamps are typed.
    /// </summary>
    [DataContract]
    public class OrderPosition
    {
        /// <summary>
        /// The explicit Order values fix the serialized element sequence. A new member should take
        /// an unused number, because renumbering changes the sequence that other endpoints expect.
        /// </summary>
        [DataMember(Order = 1)]
        public string Pair { get; set; }

        [DataMember(Order = 2)]
        public string Direction { get; set; }

        [DataMember(Order = 3)]
        public string Aggregate_Amount { get; set; }

        [DataMember(Order = 4)]
        public string Target_Level { get; set; }

        /// <summary>
        /// Order_Count here and OrderCount at Order 12 are two separate members with different wire
        /// names, so they serialize as two distinct elements.
        /// </summary>
        [DataMember(Order = 5)]
        public string Order_Count { get; set; }

        /// <summary>
        /// DateTime is not nullable here, so an unset value is serialized as DateTime.MinValue
        /// instead of being left out.
        /// </summary>
        [DataMember(Order = 6)]
        public DateTime LastOrderAt { get; set; }

        [DataMember(Order = 7)]
        public double MarketBidRate { get; set; }

        [DataMember(Order = 8)]
        public double MarketOfferRate { get; set; }

        [DataMember(Order = 9)]
        public double MarketMidRate { get; set; }

        [DataMember(Order = 10)]
        public DateTime LastRateRefreshAt { get; set; }

        [DataMember(Order = 11)]
        public string ReadyToFill { get; set; }

        [DataMember(Order = 12)]
        public string OrderCount { get; set; }

        [DataMember(Order = 13)]
        public string Order_Type { get; set; }

        [DataMember(Order = 14)]
        public string Flash { get; set; }

        [DataMember(Order = 15)]
        public string TargetZone { get; set; }

        /// <summary>
        /// These range bounds are numeric, while Target_Level, TargetZone and ZoneRange travel as
        /// text.
        /// </summary>
        [DataMember(Order = 16)]
        public double MinTargetLevel { get; set; }

        [DataMember(Order = 17)]
        public double MaxTargetLevel { get; set; }

        [DataMember(Order = 18)]
        public string ZoneRange { get; set; }

        [DataMember(Order = 19)]
        public string Ready_YN { get; set; }
    }

    /// <summary>
    /// Holds a near and a far threshold as doubles; the threshold setup contract below carries the
    /// same two values together with an ID and a pair code.
    /// </summary>
    [DataContract]
    public class CcyThresholdResponse
    {
        [DataMember(Order = 1)]
        public double Near_Threshold { get; set; }

        [DataMember(Order = 2)]
        public double Far_Threshold { get; set; }
    }

    /// <summary>
    /// Success is a string flag, not a bool, so callers compare its text; ErrorDesc carries the
    /// description that goes with it.
    /// </summary>
    [DataContract]
    public class OrderDealUpdateStatus
    {
        [DataMember(Order = 1)]
        public string Success { get; set; }

        [DataMember(Order = 2)]
        public string ErrorDesc { get; set; }
    }

    /// <summary>
    /// Reply to an order token push, giving the order number and a queue name in a fixed order,
    /// whereas the request below sets no Order values.
    /// </summary>
    [DataContract]
    public class PushTokenResponse
    {
        [DataMember(Order = 1)]
        public long OrderNO { get; set; }

        [DataMember(Order = 2)]
        public string QueueName { get; set; }
    }

    /// <summary>
    /// Members without Order values are serialized alphabetically, so the elements go out as
    /// ButtonName, LoginID, Order_No, Remark, whatever order they are declared in.
    /// </summary>
    [DataContract]
    public class PushTokenRequest
    {
        [DataMember]
        public long Order_No { get; set; }

        [DataMember]
        public string LoginID { get; set; }

        [DataMember]
        public string ButtonName { get; set; }

        [DataMember]
        public string Remark { get; set; }
    }

    /// <summary>
    /// Two string flags with a YN suffix, returned as an array by checkOrderSystemStatus for an
    /// entity ID.
    /// </summary>
    [DataContract]
    public class OrderSystemResponse
    {
        [DataMember]
        public string EPM_ActiveYN { get; set; }

        [DataMember]
        public string EPM_AutoExecuteYN { get; set; }
    }

    /// <summary>
    /// A row of the currency threshold setup; the update and delete operations identify a row by a
    /// matching Int64 ID.
    /// </summary>
    [DataContract]
    public class OrderWatch_Ccy_ThresholdSetupContract
    {
        [DataMember]
        public long ID { get; set; }

        [DataMember]
        public string Ccy_Pair { get; set; }

        [DataMember]
        public double Near_Threshold { get; set; }

        [DataMember]
        public double Far_Threshold { get; set; }
    }

    /// <summary>
    /// Input to CheckOrderProximity. Target_Rate is a string even though thresholds are numeric
    /// elsewhere, so the receiving side must parse it.
    /// </summary>
    [DataContract]
    public class OrderProximityReq
    {
        [DataMember]
        public string Bank_Dir { get; set; }

        [DataMember]
        public string Ccy_Pair { get; set; }

        [DataMember]
        public string Target_Rate { get; set; }

        [DataMember]
        public string Rateset_Name { get; set; }
    }

    /// <summary>
    /// Every result of the proximity check, including the thresholds and the success flag, comes
    /// back as a string; FailedReason is the text that goes with the outcome.
    /// </summary>
    [DataContract]
    public class OrderProximityResp
    {
        [DataMember]
        public string Executable { get; set; }

        [DataMember]
        public string NearThreshold { get; set; }

        [DataMember]
        public string FarThreshold { get; set; }

        [DataMember]
        public string SuccessfulYN { get; set; }

        [DataMember]
        public string FailedReason { get; set; }
    }
    /// <summary>
    /// One audit entry for an order, with the limit figures around the order, the pair, amounts,
    /// several dates, and USD and THB equivalents. With no Order values, its elements are
    /// serialized alphabetically by property name, and the mixed casing of names such as
    /// order_updated_At is part of the wire name.
    /// </summary>
    [DataContract]
    public class DcOrderAuditTrail
    {
        [DataMember]
        public long OrderID { get; set; }

        [DataMember]
        public long Customer_ID { get; set; }

        [DataMember]
        public long RM_ID { get; set; }

        [DataMember]
        public double Order_rate { get; set; }

        [DataMember]
        public string Active_YN { get; set; }

        [DataMember]
        public string BCFX_Order_ID { get; set; }

        [DataMember]
        public long Limit_Id { get; set; }

        /// <summary>
        /// The three limit figures are stored as given; this class does not compute the after-order
        /// figure from the before-order figure and the earmark.
        /// </summary>
        [DataMember]
        public double Limit_Earmark_Amt { get; set; }

        [DataMember]
        public double Limit_Before_Order { get; set; }

        [DataMember]
        public double Limit_After_Order { get; set; }

        [DataMember]
        public double Limit_Amount { get; set; }

        [DataMember]
        public string Order_Pair { get; set; }

        [DataMember]
        public string Order_Type { get; set; }

        [DataMember]
        public double Spot_Ref { get; set; }

        [DataMember]
        public double Order_Amount { get; set; }

        [DataMember]
        public string Order_Updated_By { get; set; }

        [DataMember]
        public DateTime order_updated_At { get; set; }

        [DataMember]
        public long OD_Entity_Id { get; set; }

        [DataMember]
        public string Timezone { get; set; }

        [DataMember]
        public string ordervalidity_type { get; set; }

        [DataMember]
        public double USD_Eqvi { get; set; }

        [DataMember]
        public double THB_Eqvi { get; set; }
        
        [DataMember]
        public string Transaction_Type { get; set; }

        [DataMember]
        public string FX_product_Code { get; set; }

        [DataMember]
        public DateTime Value_date { get; set; }

        [DataMember]
        public DateTime SPOT_Date { get; set; }

        [DataMember]
        public DateTime Maturity_Date { get; set; }

        [DataMember]
        public string Order_Dir { get; set; }

        [DataMember]
        public string Tenor { get; set; }

        [DataMember]
        public string Trade_ID { get; set; }

        [DataMember]
        public DateTime Order_Date { get; set; }

        [DataMember]
        public Double SM_SPOTMargin { get; set; }
    }

    [DataContract]
    public class OrderCancelDTO
    {
        [DataMember]
        public string verified_Cancel_Reason { get; set; }
    }

    /// <summary>
    /// Order details returned for cancel and rebook. Most values are nullable, so an absent value
    /// is serialized as nil instead of a default, but Spread, Amount2 and TargetCover are plain
    /// doubles that default to 0.
    /// </summary>
    [DataContract]
    public class OrderDetailsDTO
    {
        [DataMember(Order = 1)]
        public string OrderEntryType { get; set; }

        [DataMember(Order = 2)]
        public string OrderID { get; set; }

        [DataMember(Order = 3)]
        public long? Customer_ID { get; set; }

        [DataMember(Order = 4)]
        public string OrderValidty_Type { get; set; }

        [DataMember(Order = 5)]
        public DateTime? ExpirydateTime { get; set; }

        [DataMember(Order = 6)]
        public string Timezone { get; set; }

        [DataMember(Order = 7)]
        public long? Block_No { get; set; }

        [DataMember(Order = 8)]
        public string Block_Type { get; set; }

        [DataMember(Order = 9)]
        public long? Leg_No { get; set; }

        [DataMember(Order = 10)]
        public string Direction { get; set; }

        [DataMember(Order = 11)]
        public string Order_Pair { get; set; }

        [DataMember(Order = 12)]
        public string Order_Type { get; set; }

        [DataMember(Order = 13)]
        public double? MarketRate { get; set; }

        [DataMember(Order = 14)]
        public double? TargetRate { get; set; }

        [DataMember(Order = 15)]
        public double? OrderAmount { get; set; }

        /// <summary>
        /// The OCO and if-then links use YN string flags, with one flag for whether a link is
        /// defined and another for whether it has tripped.
        /// </summary>
        [DataMember(Order = 16)]
        public string Main_OCO_Defined_YN { get; set; }

        [DataMember(Order = 17)]
        public string Main_OCO_Tripped_YN { get; set; }

        [DataMember(Order = 18)]
        public string IfThen_Defined_YN { get; set; }

        [DataMember(Order = 19)]
        public string IfThen_OCO_Defined_YN { get; set; }

        [DataMember(Order = 20)]
        public string IfThen_Tripped_YN { get; set; }

        [DataMember(Order = 21)]
        public string IfThen_OCO_Tripped_YN { get; set; }

        [DataMember(Order = 22)]
        public double Spread { get; set; }

        [DataMember(Order = 23)]
        public double Amount2 { get; set; }

        [DataMember(Order = 24)]
        public double TargetCover { get; set; }

    }

    /// <summary>
    /// Chooses how InsertUpdateFXOrder handles the orders it is given. Only values tagged
    /// EnumMember are serialized, and they travel by name, so renaming a value breaks callers that
    /// still send the old name.
    /// </summary>
    [DataContract]
    public enum OrderInsertionModes
    {
        [EnumMember]
        NEWORDER,
        [EnumMember]
        CANCEL,
        [EnumMember]
        AMEND
    }

    /// <summary>
    /// ZoneLimit is a float and keeps only about seven significant digits, so a value such as
    /// 1.2345678 may not come back exactly. Zones are read per PairCode and saved or deleted in
    /// arrays through the service.
    /// </summary>
    [DataContract]
    public class OrderZoneDef
    {
        [DataMember]
        public int ZoneID { get; set; }

        [DataMember]
        public string ZoneName { get; set; }

        [DataMember]
        public string PairCode { get; set; }

        [DataMember]
        public float ZoneLimit { get; set; }
    }

    /// <summary>
    /// One row of the ready-orders list, with bank and customer directions side by side, fill
    /// status and amount, swap and spot figures, and USD and THB equivalents. Numeric members are
    /// nullable, so an absent value is serialized as nil instead of 0.
    /// </summary>
    [DataContract]
    public class ReadyOrderDTO
    {
        [DataMember(Order = 1)]
        public long OrderID { get; set; }

        [DataMember(Order = 2)]
        public string CustomerName { get; set; }

        [DataMember(Order = 3)]
        public long? Customer_ID { get; set; }

        [DataMember(Order = 4)]
        public string BankDirection { get; set; }

        [DataMember(Order = 5)]
        public string CustomerDirection { get; set; }

        [DataMember(Order = 6)]
        public string Order_Pair { get; set; }

        [DataMember(Order = 7)]
        public double? Amount1 { get; set; }

        [DataMember(Order = 8)]
        public double? OrderRate { get; set; }

        [DataMember(Order = 9)]
        public double? Amount2 { get; set; }

        [DataMember(Order = 10)]
        public double? Margin { get; set; }

        [DataMember(Order = 11)]
        public string OrderStatus { get; set; }

        [DataMember(Order = 12)]
        public string FillStatus { get; set; }

        [DataMember(Order = 13)]
        public double? FillAmount { get; set; }

        [DataMember(Order = 14)]
        public string Active_YN { get; set; }

        [DataMember(Order = 15)]
        public double? CustRollback { get; set; }

        [DataMember(Order = 16)]
        public double? Cust_ALLinFarSwap { get; set; }

        [DataMember(Order = 17)]
        public double? Cust_ALLinNearSwap { get; set; }

        [DataMember(Order = 18)]
        public string Data_Input { get; set; }

        [DataMember(Order = 19)]
        public long? Limit_ID { get; set; }

        [DataMember(Order = 20)]
        public double? USD_Eqvi { get; set; }

        [DataMember(Order = 21)]
        public double? THB_Eqvi { get; set; }

        [DataMember(Order = 22)]
        public string Transaction_Type { get; set; }

        [DataMember(Order = 23)]
        public string FX_Product_Code { get; set; }

        [DataMember(Order = 24)]
        public double? CUST_SBSPOT { get; set; }

        [DataMember(Order = 25)]
        public double? Cust_TTSPOT { get; set; }

        [DataMember(Order = 26)]
        public double? Cust_Rate { get; set; }

        [DataMember(Order = 27)]
        public string LeftUSD_Pair { get; set; }

        [DataMember(Order = 28)]
        public string RightUSD_Pair { get; set; }

        [DataMember(Order = 29)]
        public string Tenor { get; set; }

        [DataMember(Order = 30)]
        public string Misc2 { get; set; }

        [DataMember(Order = 31)]
        public string Status { get; set; }

        [DataMember(Order = 32)]
        public string Block_Type { get; set; }

        [DataMember(Order = 33)]
        public long? Leg_No { get; set; }

        [DataMember(Order = 34)]
        public string Ready_YN { get; set; }

        [DataMember(Order = 35)]
        public string Repeat_Order_YN { get; set; }
    }
}
