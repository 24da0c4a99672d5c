/*
 * Declares the data contracts exchanged by the holiday services: currency holiday rows,
 * currency-pair holiday definitions and volatility rows, audit trail rows, Code/ID lookup entries
 * and an operation result. The types are independent, since none holds or inherits another, and
 * each is a flat bag of properties filled by whoever builds the response. Several come in pairs
 * where the second copy adds a RowCount string alongside the same columns. Types that set
 * DataMember Order are written in that numeric order, and the rest are written in ordinal
 * alphabetical order of member names.
 */
using System;
using System.Runtime.Serialization;
namespace PelroRio.Services.MarketServices.DataContract
{
    /// <summary>
    /// Order 1 to 7 follows the declaration order, so the wire sequence runs from Currency through
    /// to HolidayType; inserting a member needs a new Order value to keep existing positions
    /// stable.
    /// </summary>
    [DataContract]
    public class DCHoliday
    {
        [DataMember(Order = 1)]
        public string Currency { get; set; }
        [DataMember(Order = 2)]
        public string HolidayDate { get; set; }
        [DataMember(Order = 3)]
        public string HolidayName { get; set; }
        [DataMember(Order = 4)]
        public string ID { get; set; }
        [DataMember(Order = 5)]
        public string Misc { get; set; }
        /// <summary>
        /// RowCount is carried as a string on each row rather than as a separate envelope, so every
        /// row of a page repeats the same total.
        /// </summary>
        [DataMember(Order = 6)]
        public string RowCount { get; set; }
        [DataMember(Order = 7)]
        public string HolidayType { get; set; }
    }
    /// <summary>
    /// Has the same single member as DCChkBox, but the contract name defaults to the class name, so
    /// the two are distinct types on the wire and cannot be swapped for each other.
    /// </summary>
    [DataContract]
    public class DCCheckBox
    {
        [DataMember(Order = 1)]
        public string SelectedCheckbox { get; set; }
    }
    [DataContract]
    public class DCHolidayReturnValue
    {

        [DataMember(Order = 1)]
        public string ReturnMSG { get; set; }
        /// <summary>
        /// The member name is the element name, so the result flag is written as lowercase success
        /// next to ReturnMSG.
        /// </summary>
        [DataMember(Order = 2)]
        public bool success { get; set; }
    }
    [DataContract]
    public class DCHolidayCalendar
    {
        [DataMember(Order = 1)]
        public string Weekday { get; set; }
        [DataMember(Order = 2)]
        public string HolidayType { get; set; }
    }
    /// <summary>
    /// The YN members and DailyVolatility are strings, so their allowed values are not enforced
    /// here; only the Order numbers fix their layout, from ID at 1 to Selection at 21.
    /// </summary>
    [DataContract]
    public class DCHolidaySetup
    {

        [DataMember(Order = 1)]
        public string ID { get; set; }
        [DataMember(Order = 2)]
        public string HolidayType { get; set; }
        [DataMember(Order = 3)]
        public string HolidayDate { get; set; }
        [DataMember(Order = 4)]
        public string HolidayDay { get; set; }
        [DataMember(Order = 5)]
        public string SelectionPriority { get; set; }
        [DataMember(Order = 6)]
        public string DefinitionType { get; set; }
        [DataMember(Order = 7)]
        public string NegateYN { get; set; }
        [DataMember(Order = 8)]
        public string HolidayPair { get; set; }
        [DataMember(Order = 9)]
        public string ReverseYN { get; set; }
        [DataMember(Order = 10)]
        public string DailyVolatility { get; set; }
        [DataMember(Order = 11)]
        public string ReversePair { get; set; }
        [DataMember(Order = 12)]
        public string ValueHolidayYN { get; set; }
        [DataMember(Order = 13)]
        public string FixingHolidayYN { get; set; }
        [DataMember(Order = 14)]
        public string HolidayVolatilityYN { get; set; }
        [DataMember(Order = 15)]
        public string ActiveYN { get; set; }
        [DataMember(Order = 16)]
        public string UpdatedBy { get; set; }
        /// <summary>
        /// UpdatedAt is a non-nullable DateTime, so it defaults to DateTime.MinValue when the
        /// builder leaves it unset.
        /// </summary>
        [DataMember(Order = 17)]
        public DateTime UpdatedAt { get; set; }
        [DataMember(Order = 18)]
        public string Misc1 { get; set; }
        [DataMember(Order = 19)]
        public string Misc2 { get; set; }
        [DataMember(Order = 20)]
        public string Misc3 { get; set; }
        [DataMember(Order = 21)]
        public string Selection { get; set; }
    }
[DataContract]
public class DCWeekendHolidayDef
{
    [DataMember]
    public string Col1 { get; set; }
    [DataMember]
    public string Col2 { get; set; }
}
/// <summary>
/// With no Order set, the serializer sorts members by ordinal name: Daily_Volatility comes first,
/// and HolidayName comes before Holiday_Date because 'N' sorts below '_'; ID comes last.
/// </summary>
[DataContract]
public class DCReadHolidayDefinitionDetailsCcyPair
{
    [DataMember]
    public string ID { get; set; }
    [DataMember]
    public string Holiday_Pair { get; set; }
    [DataMember]
    public string Holiday_Type { get; set; }
    [DataMember]
    public DateTime Holiday_Date { get; set; }
    [DataMember]
    public string HolidayName { get; set; }
    [DataMember]
    public string Daily_Volatility { get; set; }
}
[DataContract]
public class DCHolidayDef
{
    [DataMember]
    public string Currency { get; set; }
    [DataMember]
    public DateTime HolidayDate { get; set; }
    /// <summary>
    /// HoildayName is the wire element name exactly as spelled, so correcting it would break
    /// clients that bind to the current name.
    /// </summary>
    [DataMember]
    public string HoildayName { get; set; }
    [DataMember]
    public string ID { get; set; }
    [DataMember]
    public string Misc { get; set; }
    [DataMember]
    public string RowCount { get; set; }
}
[DataContract]
public class DCChkBox
{
    [DataMember]
    public string SelectedCheckbox { get; set; }
}
[DataContract]
public class DCReadHolidayCalendar
{
    [DataMember]
    public string Currency { get; set; }
    [DataMember]
    public string HolidayType { get; set; }
    [DataMember]
    public DateTime HolidayDate { get; set; }
    [DataMember]
    public string HolidayName { get; set; }
    [DataMember]
    public string Misc { get; set; }
    [DataMember]
    public string ID { get; set; }
}
/// <summary>
/// Repeats the columns of DCReadHolidayCalendar and adds RowCount, so a paged read returns this
/// type instead.
/// </summary>
public class DCReadHolidayCalendarPageing
{
    [DataMember]
    public string Currency { get; set; }
    [DataMember]
    public string HolidayType { get; set; }
    [DataMember]
    public DateTime HolidayDate { get; set; }
    [DataMember]
    public string HolidayName { get; set; }
    [DataMember]
    public string Misc { get; set; }
    [DataMember]
    public string ID { get; set; }
    [DataMember]
    public string RowCount { get; set; }
}
/// <summary>
/// ID is a double here, while DCHolidaySetup keeps it as a string, so code moving values between
/// the two has to convert it.
/// </summary>
[DataContract]
public class DCLoadPairHolidayVolatility
{
    [DataMember(Order = 1)]
    public double ID { get; set; }
    [DataMember(Order = 2)]
    public string HolidayType { get; set; }
    /// <summary>
    /// HolidayDay has Order 4 and HolidayDate has Order 3, so on the wire HolidayDate is written
    /// before HolidayDay even though it is declared after it.
    /// </summary>
    [DataMember(Order = 4)]
    public string HolidayDay { get; set; }
    [DataMember(Order = 3)]
    public DateTime HolidayDate { get; set; }
    [DataMember(Order = 5)]
    public string SelectionPriority { get; set; }
    [DataMember(Order = 6)]
    public string DefinitionType { get; set; }
    [DataMember(Order = 7)]
    public string NegateYN { get; set; }
    [DataMember(Order = 8)]
    public string HolidayPair { get; set; }
    [DataMember(Order = 9)]
    public string ReverseYN { get; set; }
    [DataMember(Order = 10)]
    public string DailyVolatility { get; set; }
    [DataMember(Order = 11)]
    public string ReversePair { get; set; }
    [DataMember(Order = 12)]
    public string ValueHolidayYN { get; set; }
    [DataMember(Order = 13)]
    public string FixingHolidayYN { get; set; }
    [DataMember(Order = 14)]
    public string HolidayVolatilityYN { get; set; }
    [DataMember(Order = 15)]
    public string ActiveYN { get; set; }
    [DataMember(Order = 16)]
    public string UpdatedBy { get; set; }
    [DataMember(Order = 17)]
    public DateTime UpdatedAt { get; set; }
    [DataMember(Order = 18)]
    public string Misc1 { get; set; }
    [DataMember(Order = 19)]
    public string Misc2 { get; set; }
    [DataMember(Order = 20)]
    public string Misc3 { get; set; }
    [DataMember(Order = 21)]
    public string Selection { get; set; }
}
/// <summary>
/// Same member layout as DCLoadPairHolidayVolatility plus RowCount, and it keeps the same swapped
/// Order for HolidayDay and HolidayDate.
/// </summary>
[DataContract]
public class DCLoadPairHolidayVolatilityPaging
{
    [DataMember(Order = 1)]
    public double ID { get; set; }
    [DataMember(Order = 2)]
    public string HolidayType { get; set; }
    [DataMember(Order = 4)]
    public string HolidayDay { get; set; }
    [DataMember(Order = 3)]
    public DateTime HolidayDate { get; set; }
    [DataMember(Order = 5)]
    public string SelectionPriority { get; set; }
    [DataMember(Order = 6)]
    public string DefinitionType { get; set; }
    [DataMember(Order = 7)]
    public string NegateYN { get; set; }
    [DataMember(Order = 8)]
    public string HolidayPair { get; set; }
    [DataMember(Order = 9)]
    public string ReverseYN { get; set; }
    [DataMember(Order = 10)]
    public string DailyVolatility { get; set; }
    [DataMember(Order = 11)]
    public string ReversePair { get; set; }
    [DataMember(Order = 12)]
    public string ValueHolidayYN { get; set; }
    [DataMember(Order = 13)]
    public string FixingHolidayYN { get; set; }
    [DataMember(Order = 14)]
    public string HolidayVolatilityYN { get; set; }
    [DataMember(Order = 15)]
    public string ActiveYN { get; set; }
    [DataMember(Order = 16)]
    public string UpdatedBy { get; set; }
    [DataMember(Order = 17)]
    public DateTime UpdatedAt { get; set; }
    [DataMember(Order = 18)]
    public string Misc1 { get; set; }
    [DataMember(Order = 19)]
    public string Misc2 { get; set; }
    [DataMember(Order = 20)]
    public string Misc3 { get; set; }
    [DataMember(Order = 21)]
    public string Selection { get; set; }
    /// <summary>
    /// RowCount has no Order, and members without Order are written before all ordered ones, so it
    /// comes first on the wire, ahead of ID.
    /// </summary>
    [DataMember]
    public string RowCount { get; set; }
}
[DataContract]
public class DCGetEntity
{
    /// <summary>
    /// The snake_case property names are the element names clients see.
    /// </summary>
    [DataMember]
    public string entity_name { get; set; }
    [DataMember]
    public string entity_id { get; set; }
}
[DataContract]
public class DCReadAllCurrencyHoliday
{
    [DataMember]
    public string HolidayCcy { get; set; }
    [DataMember]
    public string Day { get; set; }
    [DataMember]
    public string Month { get; set; }
    [DataMember]
    public string Holiday { get; set; }
}
[DataContract]
public class DCReadAllPairCurrency
{
    [DataMember]
    public string Day { get; set; }
    [DataMember]
    public string Holiday_Pair { get; set; }
    [DataMember]
    public string Value_Holiday_YN { get; set; }
    [DataMember]
    public string Fixing_Holiday_YN { get; set; }
    [DataMember]
    public string Holiday_Volatility_YN { get; set; }
    [DataMember]
    public string Description { get; set; }
}
/// <summary>
/// The Order values run from AuditID at 1 to HolidayCal_ID at 18, so new members need numbers above
/// 18 to leave the existing sequence unchanged.
/// </summary>
[DataContract]
public class DCFillHolidayCalendarAuditTrailGrid
{
    [DataMember(Order = 1)]
    public string AuditID { get; set; }
    [DataMember(Order = 2)]
    public string HolidayCcy { get; set; }
    [DataMember(Order = 3)]
    public string HolidayType { get; set; }
    [DataMember(Order = 4)]
    public DateTime HolidayDate { get; set; }
    [DataMember(Order = 5)]
    public string HolidayName { get; set; }
    [DataMember(Order = 6)]
    public string Misc { get; set; }
    [DataMember(Order = 7)]
    public string AuditIp { get; set; }
    [DataMember(Order = 8)]
    public string SequenceId { get; set; }
    [DataMember(Order = 9)]
    public string IUDType { get; set; }
    [DataMember(Order = 10)]
    public string Old_New_Flag { get; set; }
    [DataMember(Order = 11)]
    public string AuditActionBy { get; set; }
    /// <summary>
    /// AuditActionAt and HolidayDate are non-nullable DateTimes, so an audit row built without them
    /// sends DateTime.MinValue.
    /// </summary>
    [DataMember(Order = 12)]
    public DateTime AuditActionAt { get; set; }
    [DataMember(Order = 13)]
    public string AuditMisc1 { get; set; }
    [DataMember(Order = 14)]
    public string AuditMisc2 { get; set; }
    [DataMember(Order = 15)]
    public string AuditMisc3 { get; set; }
    [DataMember(Order = 16)]
    public string AuditMisc4 { get; set; }
    [DataMember(Order = 17)]
    public string AuditMisc5 { get; set; }
    [DataMember(Order = 18)]
    public string HolidayCal_ID { get; set; }
}
/// <summary>
/// DCFillCurrency, DCFillCurrencyCbo, DCHolidayCombo, DCCCY_ANYControl, DCANY_CCYControl and
/// DCCurrencyPairControl all have the same Code/ID shape, but each class name is its own contract
/// name, so a client cannot receive one in place of another.
/// </summary>
[DataContract]
public class DCFillCurrency
{
    [DataMember]
    public string Code { get; set; }
    [DataMember]
    public string ID { get; set; }
}
[DataContract]
public class DCFillDaysHoliday
{
    /// <summary>
    /// Only HolidayDate and Misc are carried, so these rows have no currency member.
    /// </summary>
    [DataMember]
    public DateTime HolidayDate { get; set; }
    [DataMember]
    public string Misc { get; set; }
}
[DataContract]
public class DCFillPairDaysHoliday
{
    /// <summary>
    /// Unlike DCHolidaySetup, these members use underscore names and set no Order, so they are
    /// written alphabetically, from Active_YN through to Value_Holiday_YN.
    /// </summary>
    [DataMember]
    public string ID { get; set; }
    [DataMember]
    public string Holiday_Type { get; set; }
    [DataMember]
    public string Holiday_Day { get; set; }
    [DataMember]
    public DateTime Holiday_Date { get; set; }
    [DataMember]
    public string Selection_Priority { get; set; }
    [DataMember]
    public string Definition_Type { get; set; }
    [DataMember]
    public string Negate_YN { get; set; }
    [DataMember]
    public string Holiday_Pair { get; set; }
    [DataMember]
    public string Reverse_YN { get; set; }
    [DataMember]
    public string Reverse_Pair { get; set; }
    [DataMember]
    public string Holiday_Volatility_YN { get; set; }
    [DataMember]
    public string Value_Holiday_YN { get; set; }
    [DataMember]
    public string Fixing_Holiday_YN { get; set; }
    [DataMember]
    public string Daily_Volatility { get; set; }
    [DataMember]
    public string Updated_By { get; set; }
    [DataMember]
    public DateTime Updated_At { get; set; }
    [DataMember]
    public string Active_YN { get; set; }
    [DataMember]
    public string Misc1 { get; set; }
    [DataMember]
    public string Misc2 { get; set; }
    [DataMember]
    public string Misc3 { get; set; }
}
[DataContract]
public class DCFillCurrencyCbo
{
    [DataMember]
    public string Code { get; set; }
    [DataMember]
    public string ID { get; set; }
}
[DataContract]
public class DCHolidayCombo
{
    [DataMember]
    public string Code { get; set; }
    [DataMember]
    public string ID { get; set; }
}
[DataContract]
public class DCCCY_ANYControl
{
    [DataMember]
    public string Code { get; set; }
    [DataMember]
    public string ID { get; set; }
}
[DataContract]
public class DCANY_CCYControl
{
    [DataMember]
    public string Code { get; set; }
    [DataMember]
    public string ID { get; set; }
}
[DataContract]
public class DCCurrencyPairControl
{
    [DataMember]
    public string Code { get; set; }
    [DataMember]
    public string ID { get; set; }
}
[DataContract]
public class DCReadDefinitionData
{
    [DataMember]
    public string ID { get; set; }
    [DataMember]
    public string HolidayCcy { get; set; }
    [DataMember]
    public DateTime HolidayDate { get; set; }
    [DataMember]
    public string HolidayName { get; set; }
    [DataMember]
    public string HolidayType { get; set; }
    [DataMember]
    public string Misc { get; set; }
}
[DataContract]
public class DCGetCurrencyPairs
{
    [DataMember]
    public string ID { get; set; }
    /// <summary>
    /// Element names are case-sensitive, so CODE here and Activationflag do not match Code in the
    /// lookup types or ActivationFlag in DCCrossDef_Rpt.
    /// </summary>
    [DataMember]
    public string CODE { get; set; }
    [DataMember]
    public string Activationflag { get; set; }
    [DataMember]
    public string TypeAsset { get; set; }
}
[DataContract]
public class DCRead_HolidayData
{
    /// <summary>
    /// Value sits where ID sits in DCReadDefinitionData; the other columns are the same, so the
    /// types differ on the wire only in that first member and in their contract names.
    /// </summary>
    [DataMember]
    public string Value { get; set; }
    [DataMember]
    public string HolidayCcy { get; set; }
    [DataMember]
    public DateTime HolidayDate { get; set; }
    [DataMember]
    public string HolidayName { get; set; }
    [DataMember]
    public string HolidayType { get; set; }
    [DataMember]
    public string Misc { get; set; }
}
[DataContract]
public class DCRead_HolidayDataPagging
{
    [DataMember]
    public string Value { get; set; }
    [DataMember]
    public string HolidayCcy { get; set; }
    [DataMember]
    public DateTime HolidayDate { get; set; }
    [DataMember]
    public string HolidayName { get; set; }
    [DataMember]
    public string HolidayType { get; set; }
    [DataMember]
    public string Misc { get; set; }
    /// <summary>
    /// RowCount is what separates this paged form from DCRead_HolidayData; with no Order set, it
    /// sorts alphabetically between Misc and Value.
    /// </summary>
    [DataMember]
    public string RowCount { get; set; }
}
}
