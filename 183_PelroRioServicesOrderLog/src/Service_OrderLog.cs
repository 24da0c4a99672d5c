/*
 * Declares plain data-transfer shapes for order headers, order legs, currency pairs, dealer names,
 * trade history and single-id lookups. None of them has behaviour beyond auto-property storage.
 * Eight of the nine classes are marked [DataContract], so DataContractSerializer, which WCF uses
 * by default, writes only members carrying [DataMember], sorted by ascending Order and then by
 * name for ties. Nearly every member sets IsRequired = true, so an incoming message that omits one
 * fails to deserialize instead of silently keeping a default. The types share no state and need no
 * call order: callers fill the properties and hand the objects to the serializer.
 */
using System;
using System.Runtime.Serialization;
using System.ServiceModel;
using System.ServiceModel.Web;

using System.Data.SqlTypes;




namespace PelroRio.Services.OrderLog
{
    #region DALObjects

    /// <summary>
    /// Order header record holding customer, expiry, status flags and an audit trail for creation,
    /// confirmation, amendment, deletion and verification. Each action pairs a string "By" member
    /// with a non-nullable DateTime "At" member. Because these DateTime members cannot be null, an
    /// unset one is still serialized, as DateTime.MinValue.
    /// </summary>
    [DataContract]
    public class DC_OrderLog
    {
        [DataMember(IsRequired = true, Order = 1)]
        public long OM_ID { get; set; }
        [DataMember(IsRequired = true, Order = 2)]
        public string OrderID { get; set; }
        [DataMember(IsRequired = true, Order = 3)]
        public long Customer_ID { get; set; }
        [DataMember(IsRequired = true, Order = 4)]
        public string CustomerName { get; set; }
        [DataMember(IsRequired = true, Order = 5)]
        public long RM_ID { get; set; }
        /// <summary>
        /// Expiry travels as a string, while Order_Expiry_At below is a typed DateTime, so the two
        /// are separate values and nothing here keeps them in step.
        /// </summary>
        [DataMember(IsRequired = true, Order = 6)]
        public string Expiry { get; set; }
        [DataMember(IsRequired = true, Order = 7)]
        public DateTime Order_Expiry_At { get; set; }
        [DataMember(IsRequired = true, Order = 8)]
        public string OM_Status { get; set; }
        /// <summary>
        /// The _YN members are typed char, so each holds exactly one character. An unset one keeps
        /// '\0' and is still written out, because EmitDefaultValue is left at its default of true.
        /// </summary>
        [DataMember(IsRequired = true, Order = 9)]
        public char Active_YN { get; set; }
        [DataMember(IsRequired = true, Order = 10)]
        public char Main_OCO_Defined_YN { get; set; }
        [DataMember(IsRequired = true, Order = 11)]
        public char Main_OCO_Tripped_YN { get; set; }
        [DataMember(IsRequired = true, Order = 12)]
        public char IfThen_Defined_YN { get; set; }
        [DataMember(IsRequired = true, Order = 13)]
        public char IfThen_Tripped_YN { get; set; }
        [DataMember(IsRequired = true, Order = 14)]
        public char Then_Triggered_YN { get; set; }
        [DataMember(IsRequired = true, Order = 15)]
        public char IfThen_OCO_Defined_YN { get; set; }
        [DataMember(IsRequired = true, Order = 16)]
        public char IfThen_OCO_Tripped_YN { get; set; }
        /// <summary>
        /// The wire name defaults to the property name, so this element is "comm_Medium".
        /// DC_FxOrderLogDetails names its member "Comm_Medium", and since XML element names are
        /// case-sensitive, the two do not match on the wire.
        /// </summary>
        [DataMember(IsRequired = true, Order = 17)]
        public string comm_Medium { get; set; }
        [DataMember(IsRequired = true, Order = 18)]
        public string Call_Email { get; set; }
        [DataMember(IsRequired = true, Order = 19)]
        public string Client_Type { get; set; }
        /// <summary>
        /// DRM_ID is a string, while RM_ID above is a long, so the two cannot be compared without a
        /// conversion.
        /// </summary>
        [DataMember(IsRequired = true, Order = 20)]
        public string DRM_ID { get; set; }
        [DataMember(IsRequired = true, Order = 21)]
        public string Remark { get; set; }
        [DataMember(IsRequired = true, Order = 22)]
        public string Order_Created_By { get; set; }
        [DataMember(IsRequired = true, Order = 23)]
        public DateTime Order_Created_At { get; set; }
        [DataMember(IsRequired = true, Order = 24)]
        public string Order_Confirmed_By { get; set; }
        [DataMember(IsRequired = true, Order = 25)]
        public DateTime Order_Confirmed_At { get; set; }
        [DataMember(IsRequired = true, Order = 26)]
        public string Order_Amended_By { get; set; }
        [DataMember(IsRequired = true, Order = 27)]
        public DateTime Order_Amended_At { get; set; }
        [DataMember(IsRequired = true, Order = 28)]
        public string Order_Deleted_By { get; set; }
        [DataMember(IsRequired = true, Order = 29)]
        public DateTime Order_Deleted_At { get; set; }
        [DataMember(IsRequired = true, Order = 30)]
        public string Order_Verified_By { get; set; }
        [DataMember(IsRequired = true, Order = 31)]
        public DateTime Order_Verified_At { get; set; }
        [DataMember(IsRequired = true, Order = 32)]
        public string InternalOrder_Confirmed_By { get; set; }
        [DataMember(IsRequired = true, Order = 33)]
        public DateTime InternalOrder_Confirmed_At { get; set; }
        [DataMember(IsRequired = true, Order = 34)]
        public string ExternalOrder_Confirmed_By { get; set; }
        [DataMember(IsRequired = true, Order = 35)]
        public DateTime ExternalOrder_Confirmed_At { get; set; }
        /// <summary>
        /// Misc1 through Misc5 are free-form strings with no constraint here. As required members
        /// they must still appear in an incoming message, even if empty or nil.
        /// </summary>
        [DataMember(IsRequired = true, Order = 36)]
        public string Misc1 { get; set; }
        [DataMember(IsRequired = true, Order = 37)]
        public string Misc2 { get; set; }
        [DataMember(IsRequired = true, Order = 38)]
        public string Misc3 { get; set; }
        [DataMember(IsRequired = true, Order = 39)]
        public string Misc4 { get; set; }
        [DataMember(IsRequired = true, Order = 40)]
        public string Misc5 { get; set; }
    }

    /// <summary>
    /// Per-leg detail record, one per block and leg of an order, carrying pairs, watch levels,
    /// rates, amounts, status, a leg audit trail and a trade reference.
    /// </summary>
    public class OrderLog_expandedDetails
    {
        [DataMember(IsRequired = true, Order = 1)]
        public long OD_ID { get; set; }
        /// <summary>
        /// OrderID is a long here but a string in DC_OrderLog and DC_FxOrderLogDetails. Copying
        /// between these shapes needs a conversion, for example "1042" to 1042, and a non-numeric
        /// string will not convert.
        /// </summary>
        [DataMember(IsRequired = true, Order = 2)]
        public long OrderID { get; set; }
        [DataMember(IsRequired = true, Order = 3)]
        public string Direction { get; set; }
        [DataMember(IsRequired = true, Order = 4)]
        public long Block_No { get; set; }
        [DataMember(IsRequired = true, Order = 5)]
        public long Leg_No { get; set; }
        [DataMember(IsRequired = true, Order = 6)]
        public string Block_Type { get; set; }
        [DataMember(IsRequired = true, Order = 7)]
        public string Deal_Pair { get; set; }
        [DataMember(IsRequired = true, Order = 8)]
        public string Watch_Pair { get; set; }
        [DataMember(IsRequired = true, Order = 9)]
        public string Watch_Type { get; set; }
        /// <summary>
        /// Unlike most _YN members this one is a string, not a char, so it is not limited to a
        /// single character.
        /// </summary>
        [DataMember(IsRequired = true, Order = 10)]
        public string Deal_Watch_Mismatch_YN { get; set; }
        [DataMember(IsRequired = true, Order = 11)]
        public string Timezone { get; set; }
        [DataMember(IsRequired = true, Order = 12)]
        public double Spot_Ref { get; set; }
        [DataMember(IsRequired = true, Order = 13)]
        public double Fill_Rate { get; set; }
        [DataMember(IsRequired = true, Order = 14)]
        public double Watch_Level1 { get; set; }
        /// <summary>
        /// Watch_Level2 is a float while Watch_Level1 is a double, so the second level keeps only
        /// about seven significant digits.
        /// </summary>
        [DataMember(IsRequired = true, Order = 15)]
        public float Watch_Level2 { get; set; }
        /// <summary>
        /// As a float, Order_Amount represents whole numbers exactly only up to 16777216. A value
        /// of 16777217 is stored as 16777216.
        /// </summary>
        [DataMember(IsRequired = true, Order = 16)]
        public float Order_Amount { get; set; }
        [DataMember(IsRequired = true, Order = 17)]
        public string Order_Status { get; set; }
        [DataMember(IsRequired = true, Order = 18)]
        public string Trigger_Status { get; set; }
        [DataMember(IsRequired = true, Order = 19)]
        public DateTime Order_Created_At { get; set; }
        [DataMember(IsRequired = true, Order = 20)]
        public string Order_Created_By { get; set; }
        [DataMember(IsRequired = true, Order = 21)]
        public DateTime Order_Triggered_At { get; set; }
        [DataMember(IsRequired = true, Order = 22)]
        public string Order_Triggered_By { get; set; }
        [DataMember(IsRequired = true, Order = 23)]
        public string Order_Filled_By { get; set; }
        [DataMember(IsRequired = true, Order = 24)]
        public DateTime Order_Filled_At { get; set; }
        [DataMember(IsRequired = true, Order = 25)]
        public string Order_Cancelled_By { get; set; }
        [DataMember(IsRequired = true, Order = 26)]
        public DateTime Order_Cancelled_At { get; set; }
        [DataMember(IsRequired = true, Order = 27)]
        public string Order_Updated_By { get; set; }
        [DataMember(IsRequired = true, Order = 28)]
        public DateTime Order_Updated_At { get; set; }
        [DataMember(IsRequired = true, Order = 29)]
        public string Misc1 { get; set; }
        [DataMember(IsRequired = true, Order = 30)]
        public string Misc2 { get; set; }
        [DataMember(IsRequired = true, Order = 31)]
        public string Misc3 { get; set; }
        [DataMember(IsRequired = true, Order = 32)]
        public string Misc4 { get; set; }
        [DataMember(IsRequired = true, Order = 33)]
        public string Misc5 { get; set; }
        [DataMember(IsRequired = true, Order = 34)]
        public string Ready_YN { get; set; }
        /// <summary>
        /// DecimalRate, DecimalAmount1 and DecimalAmount2 are strings kept alongside the double
        /// Amount1 and Amount2, so text and binary values travel separately with nothing here tying
        /// them together.
        /// </summary>
        [DataMember(IsRequired = true, Order = 35)]
        public string DecimalRate { get; set; }
        [DataMember(IsRequired = true, Order = 36)]
        public string DecimalAmount1 { get; set; }
        [DataMember(IsRequired = true, Order = 37)]
        public string DecimalAmount2 { get; set; }
        [DataMember(IsRequired = true, Order = 38)]
        public double Amount1 { get; set; }
        [DataMember(IsRequired = true, Order = 39)]
        public double Amount2 { get; set; }
        [DataMember(IsRequired = true, Order = 40)]
        public string Order_Type { get; set; }
        [DataMember(IsRequired = true, Order = 41)]
        public string Order_Leg { get; set; }
        /// <summary>
        /// AutoExecute_YN is a char, whereas Ready_YN above is a string, so the two flags accept
        /// different lengths.
        /// </summary>
        [DataMember(IsRequired = true, Order = 42)]
        public char AutoExecute_YN { get; set; }
        [DataMember(IsRequired = true, Order = 43)]
        public string Trade_ID { get; set; }
    }

    /// <summary>
    /// Minimal id and code pair for a currency pair. Both members are required, so a message
    /// missing either one is rejected when read.
    /// </summary>
    [DataContract]
    public class OrderLog_currencyPair
    {
        [DataMember(IsRequired = true, Order = 1)]
        public long ID { get; set; }
        [DataMember(IsRequired = true, Order = 2)]
        public string Code { get; set; }
    }

    /// <summary>
    /// Flattened record combining order, leg, customer, dealer and execution details into one row.
    /// Its timestamps are DateTime?, so an action that has not happened can be sent as nil.
    /// IsRequired = true still demands that each element be present, and a nil element satisfies
    /// that.
    /// </summary>
    [DataContract]
    public class DC_FxOrderLogDetails
    {
        [DataMember(IsRequired = true, Order = 1)]
        public string OrderID { get; set; }
        [DataMember(IsRequired = true, Order = 2)]
        public string CustomerName { get; set; }
        [DataMember(IsRequired = true, Order = 3)]
        public string Direction { get; set; }
        [DataMember(IsRequired = true, Order = 4)]
        public string Order_Type { get; set; }
        [DataMember(IsRequired = true, Order = 5)]
        public string Order_Leg { get; set; }
        /// <summary>
        /// Order_Amount is a float here too, so the same 16777216 limit on exact whole numbers
        /// applies.
        /// </summary>
        [DataMember(IsRequired = true, Order = 6)]
        public float Order_Amount { get; set; }
        [DataMember(IsRequired = true, Order = 7)]
        public string Pair { get; set; }
        [DataMember(IsRequired = true, Order = 8)]
        public double Target_Rate { get; set; }
        [DataMember(IsRequired = true, Order = 9)]
        public double Spot_Ref { get; set; }
        [DataMember(IsRequired = true, Order = 10)]
        public double Fill_Rate { get; set; }
        [DataMember(IsRequired = true, Order = 11)]
        public string Trigger_Status { get; set; }
        [DataMember(IsRequired = true, Order = 12)]
        public string Order_Status { get; set; }
        [DataMember(IsRequired = true, Order = 13)]
        public string Expiry { get; set; }
        [DataMember(IsRequired = true, Order = 14)]
        public string Timezone { get; set; }
        [DataMember(IsRequired = true, Order = 15)]
        public char Active_YN { get; set; }
        [DataMember(IsRequired = true, Order = 16)]
        public string Ready_YN { get; set; }
        [DataMember(IsRequired = true, Order = 17)]
        public string Order_Created_By { get; set; }
        [DataMember(IsRequired = true, Order = 18)]
        public DateTime? Order_Created_At { get; set; }
        [DataMember(IsRequired = true, Order = 19)]
        public string Order_Triggered_By { get; set; }
        [DataMember(IsRequired = true, Order = 20)]
        public DateTime? Order_Triggered_At { get; set; }
        [DataMember(IsRequired = true, Order = 21)]
        public string Order_Filled_By { get; set; }
        [DataMember(IsRequired = true, Order = 22)]
        public DateTime? Order_Filled_At { get; set; }
        [DataMember(IsRequired = true, Order = 23)]
        public string Order_Cancelled_By { get; set; }
        [DataMember(IsRequired = true, Order = 24)]
        public DateTime? Order_Cancelled_At { get; set; }
        [DataMember(IsRequired = true, Order = 25)]
        public string Order_Updated_By { get; set; }
        [DataMember(IsRequired = true, Order = 26)]
        public DateTime? Order_Updated_At { get; set; }
        /// <summary>
        /// OrderRemaining is a float like Order_Amount, so subtracting filled quantities in float
        /// can drift by a few units at large magnitudes.
        /// </summary>
        [DataMember(IsRequired = true, Order = 27)]
        public float OrderRemaining { get; set; }
        /// <summary>
        /// Leg_No matches the long type used in OrderLog_expandedDetails, so it copies across
        /// without conversion.
        /// </summary>
        [DataMember(IsRequired = true, Order = 28)]
        public long Leg_No { get; set; }
        [DataMember(IsRequired = true, Order = 29)]
        public string Block_Type { get; set; }
        [DataMember(IsRequired = true, Order = 30)]
        public double Amount1 { get; set; }
        [DataMember(IsRequired = true, Order = 31)]
        public double Amount2 { get; set; }
        [DataMember(IsRequired = true, Order = 32)]
        public string DecimalRate { get; set; }
        [DataMember(IsRequired = true, Order = 33)]
        public string DecimalAmount1 { get; set; }
        [DataMember(IsRequired = true, Order = 34)]
        public string DecimalAmount2 { get; set; }
        [DataMember(IsRequired = true, Order = 35)]
        public string LoginID { get; set; }
        /// <summary>
        /// AutoExecute_YN is a single char here, matching OrderLog_expandedDetails, while Ready_YN
        /// above is a string.
        /// </summary>
        [DataMember(IsRequired = true, Order = 36)]
        public char AutoExecute_YN { get; set; }
        [DataMember(IsRequired = true, Order = 37)]
        public string Trade_ID { get; set; }
        [DataMember(IsRequired = true, Order = 38)]
        public long Customer_ID { get; set; }
        [DataMember(IsRequired = true, Order = 39)]
        public string CustomerSegment { get; set; }
        [DataMember(IsRequired = true, Order = 40)]
        public string Customer_CIF { get; set; }
        /// <summary>
        /// OD_Entity_Id is a required long, so a missing element fails deserialization rather than
        /// reading as 0.
        /// </summary>
        [DataMember(IsRequired = true, Order = 41)]
        public long OD_Entity_Id { get; set; }
        [DataMember(IsRequired = true, Order = 42)]
        public string Call_Email { get; set; }
        [DataMember(IsRequired = true, Order = 43)]
        public string Comm_Medium { get; set; }
        [DataMember(IsRequired = true, Order = 44)]
        public string Client_Type { get; set; }
        [DataMember(IsRequired = true, Order = 45)]
        public string Remark { get; set; }
        [DataMember(IsRequired = true, Order = 46)]
        public string DRM_ID { get; set; }
        [DataMember(IsRequired = true, Order = 47)]
        public string RM_Name { get; set; }
        [DataMember(IsRequired = true, Order = 48)]
        public string Deal_Branch { get; set; }
        [DataMember(IsRequired = true, Order = 49)]
        public string data_input { get; set; }
        /// <summary>
        /// Order_Rate is a string, while Target_Rate, Spot_Ref and Fill_Rate are doubles. Its
        /// content is therefore not checked as a number when a message is read.
        /// </summary>
        [DataMember(IsRequired = true, Order = 50)]
        public string Order_Rate { get; set; }
        [DataMember(IsRequired = true, Order = 51)]
        public DateTime? Order_Expiry_At { get; set; }
        /// <summary>
        /// SL, TP and ExecutionType leave IsRequired at false, so a message without them still
        /// deserializes. SL and TP then read as 0 and ExecutionType as null, which cannot be told
        /// apart from explicitly sent values. Orders 52 to 54 place them after every required
        /// member.
        /// </summary>
        [DataMember(Order = 52)]
        public double SL { get; set; }
        [DataMember(Order = 53)]
        public double TP { get; set; }
        [DataMember(Order = 54)]
        public string ExecutionType { get; set; }

    }

    /// <summary>
    /// Pairs a dealer id with a display name, both as required strings, so neither can be omitted
    /// from an incoming message.
    /// </summary>
    [DataContract]
    public class DisplayRmName_DTO
    {
        [DataMember(IsRequired = true, Order = 1)]
        public string DealerId { get; set; }
        [DataMember(IsRequired = true, Order = 2)]
        public string DealerName { get; set; }
    }

    /// <summary>
    /// Wraps a single required int. A value above int.MaxValue (2147483647) or non-numeric text
    /// fails to deserialize.
    /// </summary>
    [DataContract]
    public class GetWFButtonInfo_DTO
    {
        [DataMember(IsRequired = true, Order = 1)]
        public int WB_ID { get; set; }
    }

    /// <summary>
    /// Same single-int shape as GetWFButtonInfo_DTO, but its member is named TI_ID. Because element
    /// names differ, a message for one type will not deserialize as the other.
    /// </summary>
    [DataContract]
    public class GetTokenID_DTO
    {
        [DataMember(IsRequired = true, Order = 1)]
        public int TI_ID { get; set; }
    }

    /// <summary>
    /// Holds one trigger-status and order-status pair as required strings.
    /// </summary>
    [DataContract]
    public class DC_OrderStatusCount
    {
        [DataMember(IsRequired = true, Order = 1)]
        public string Trigger_Status { get; set; }
        [DataMember(IsRequired = true, Order = 2)]
        public string Order_Status { get; set; }
    }

    /// <summary>
    /// Historical trade row where every member, including amounts, rates and PNL, is a string.
    /// Values pass through exactly as text with no numeric parsing or rounding during
    /// serialization. A consumer needing numbers must parse them, turning "1.2345" into 1.2345, and
    /// handle text that does not parse.
    /// </summary>
    [DataContract]
    public class DC_HistoricalTrade
    {
        [DataMember(IsRequired = true, Order = 1)]
        public string OrderID { get; set; }
        [DataMember(IsRequired = true, Order = 2)]
        public string Deal_No { get; set; }
        [DataMember(IsRequired = true, Order = 3)]
        public string Trade_Date { get; set; }
        [DataMember(IsRequired = true, Order = 4)]
        public string Deal_Type { get; set; }
        [DataMember(IsRequired = true, Order = 5)]
        public string Deal_Dir { get; set; }
        [DataMember(IsRequired = true, Order = 6)]
        public string Deal_Pair { get; set; }
        [DataMember(IsRequired = true, Order = 7)]
        public string Ccy1_Amt { get; set; }
        [DataMember(IsRequired = true, Order = 8)]
        public string Ccy2_Amt { get; set; }
        [DataMember(IsRequired = true, Order = 9)]
        public string Deal_Rate { get; set; }
        [DataMember(IsRequired = true, Order = 10)]
        public string PNL_Amount { get; set; }
        [DataMember(IsRequired = true, Order = 11)]
        public string Block_Type { get; set; }
        /// <summary>
        /// Fill_Rate here is a string, while OrderLog_expandedDetails and DC_FxOrderLogDetails
        /// carry it as a double, so moving it between them needs parsing or formatting.
        /// </summary>
        [DataMember(IsRequired = true, Order = 12)]
        public string Fill_Rate { get; set; }
    }

    #endregion
}
