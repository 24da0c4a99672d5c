/*
 * Declares WCF data contracts with no logic. Two parameter types carry an activity, a date range,
 * a cumulative flag and an entity id. Many result row types carry volumes, profit, loss, counts
 * and names. DataContractSerializer reads and writes them by element name. No DataMember sets Name
 * or Order, so each property's exact name, case included, becomes the wire element name, and
 * members are written in alphabetical order. Renaming or recasing a property therefore breaks
 * clients built against the current names.
 */
namespace PelroRio.Services.DataContracts.TMUDashBoard
{
    using System;
    using System.Runtime.Serialization;

    /// <summary>
    /// Pairs a Deal_Pair string with an int count. The lower-case spelling dealcount is the element
    /// name clients must match, and ProductDetails uses the same spelling.
    /// </summary>
    [DataContract]
    public class TopCurrencyPairDetails
    {
        [DataMember]
        public string Deal_Pair { get; set; }

        [DataMember]
        public int dealcount { get; set; }
    }

    /// <summary>
    /// MaxValue is a double and DRM_ID is a long here, while DealerDetailsParameter carries DRM_ID
    /// as a string, so the two cannot be matched without a conversion.
    /// </summary>
    [DataContract]
    public class TopDealerDetails
    {
        [DataMember]
        public double MaxValue { get; set; }

        [DataMember]
        public string RM_Name { get; set; }

        [DataMember]
        public long DRM_ID { get; set; }
    }

    /// <summary>
    /// Has the same shape as TopDealerDetails but is keyed by a long CustomerID. A missing element
    /// leaves CustomerID at 0 and Customer_Name null.
    /// </summary>
    [DataContract]
    public class TopCustomerDetails
    {
        [DataMember]
        public double MaxValue { get; set; }

        [DataMember]
        public long CustomerID { get; set; }

        [DataMember]
        public string Customer_Name { get; set; }
    }

    [DataContract]
    public class ProductDetails
    {
        [DataMember]
        public string Deal_Product { get; set; }

        [DataMember]
        public int dealcount { get; set; }
    }

    /// <summary>
    /// StartDate and EndDate are non-nullable, so a request that omits them deserializes with
    /// default(DateTime) rather than failing, and no ordering between them is enforced.
    /// </summary>
    [DataContract]
    public class CustomerDetailsParameters
    {
        [DataMember]
        public string Activity { get; set; }

        [DataMember]
        public DateTime Activity_Value { get; set; }

        [DataMember]
        public string ChartType { get; set; }

        [DataMember]
        public string GroupName { get; set; }

        [DataMember]
        public bool IsCumulative { get; set; }

        [DataMember]
        public DateTime StartDate { get; set; }

        [DataMember]
        public DateTime EndDate { get; set; }

        [DataMember]
        public string intEntityID { get; set; }
    }

    /// <summary>
    /// GrossProfit, Profit and Loss are independent doubles, and the contract does not tie them to
    /// each other. Any relation between them comes from whoever fills the object.
    /// </summary>
    [DataContract]
    public class TotalProfitLoss
    {
        [DataMember]
        public double GrossProfit { get; set; }

        [DataMember]
        public double Profit { get; set; }

        [DataMember]
        public double Loss { get; set; }

        [DataMember]
        public double Volume { get; set; }

        /// <summary>
        /// TransactionCount is a double rather than an integer type, so it is written as
        /// xsd:double.
        /// </summary>
        [DataMember]
        public double TransactionCount { get; set; }

        [DataMember]
        public string DateFilter { get; set; }
    }

    /// <summary>
    /// PErcent1 keeps its mixed case on the wire. DealerPerformanceCustomerDetails has a member
    /// spelled Percent1, so the two element names differ.
    /// </summary>
    [DataContract]
    public class VolumeDetails_for_RM
    {
        [DataMember]
        public double Volume { get; set; }

        [DataMember]
        public long DRM_ID { get; set; }

        [DataMember]
        public string DealerName { get; set; }

        [DataMember]
        public double TargetVolume { get; set; }

        [DataMember]
        public double PErcent1 { get; set; }

        [DataMember]
        public string DateFilter { get; set; }
    }

    /// <summary>
    /// Follows CustomerDetailsParameters but takes DRM_ID and Mode in place of ChartType and
    /// GroupName. Its non-nullable dates again fall back to their default when omitted.
    /// </summary>
    [DataContract]
    public class DealerDetailsParameter
    {
        [DataMember]
        public string Activity { get; set; }

        [DataMember]
        public DateTime Activity_Value { get; set; }

        [DataMember]
        public string DRM_ID { get; set; }

        [DataMember]
        public string Mode { get; set; }

        [DataMember]
        public bool IsCumulative { get; set; }

        [DataMember]
        public DateTime StartDate { get; set; }

        [DataMember]
        public DateTime EndDate { get; set; }

        [DataMember]
        public string intEntityID { get; set; }
    }

    /// <summary>
    /// COUNT is upper case and a double. XML element names are case sensitive, so it does not bind
    /// to a Count element such as the one in Details_Dealers.
    /// </summary>
    [DataContract]
    public class DealerPerformanceDealerDetails
    {
        [DataMember]
        public double Volume { get; set; }

        [DataMember]
        public long DRM_ID { get; set; }

        [DataMember]
        public string DealerName { get; set; }

        [DataMember]
        public double COUNT { get; set; }

        [DataMember]
        public double GrossProfit { get; set; }

        [DataMember]
        public double Profit { get; set; }

        [DataMember]
        public double Loss { get; set; }
    }

    /// <summary>
    /// Cust_PAN is a long, so input with non-digits or a value beyond 64 bits makes deserialization
    /// fail instead of being kept as text.
    /// </summary>
    [DataContract]
    public class DealerPerformanceCustomerDetails
    {
        [DataMember]
        public double Volume { get; set; }

        [DataMember]
        public long Cust_PAN { get; set; }

        [DataMember]
        public string CustomerName { get; set; }

        [DataMember]
        public double TargetVolume { get; set; }

        [DataMember]
        public double COUNT { get; set; }

        [DataMember]
        public double Percent1 { get; set; }

        [DataMember]
        public double GrossProfit { get; set; }

        [DataMember]
        public double Profit { get; set; }

        [DataMember]
        public double Loss { get; set; }
    }

    /// <summary>
    /// Volume and Total_Volume are separate doubles, and the contract does not derive one from the
    /// other.
    /// </summary>
    [DataContract]
    public class ES_TotalGrid
    {
        [DataMember]
        public double Volume { get; set; }

        [DataMember]
        public double Total_Volume { get; set; }

        [DataMember]
        public double Profit { get; set; }

        [DataMember]
        public double Loss { get; set; }

        [DataMember]
        public double GrossProfit { get; set; }

        [DataMember]
        public double TargetVolume { get; set; }
    }

    /// <summary>
    /// DateFilter is a plain string, so the serializer never parses or reformats it; the client
    /// sees exactly what the producer wrote.
    /// </summary>
    [DataContract]
    public class Details_IndividualDays
    {
        [DataMember]
        public double Volume { get; set; }

        [DataMember]
        public double Profit { get; set; }

        [DataMember]
        public double Loss { get; set; }

        [DataMember]
        public double GrossProfit { get; set; }

        [DataMember]
        public string DateFilter { get; set; }
    }

    /// <summary>
    /// Count is a double and Status is free text, with no allowed set of Status values enforced
    /// here.
    /// </summary>
    [DataContract]
    public class DetailsforAmendCancelChart
    {
        [DataMember]
        public double CancellationCost { get; set; }

        [DataMember]
        public double Count { get; set; }

        [DataMember]
        public string Status { get; set; }

        [DataMember]
        public string DateFilter { get; set; }
    }

    /// <summary>
    /// Rate and the three dates are strings, unlike the DateTime members of the parameter types, so
    /// their format is set by the producer and not by the serializer.
    /// </summary>
    [DataContract]
    public class DealDetails
    {
        [DataMember]
        public long Transaction_ID { get; set; }

        /// <summary>
        /// USD_Eqvi and SalesMargin are float, holding about seven significant digits, while most
        /// other amounts in this file are double.
        /// </summary>
        [DataMember]
        public float USD_Eqvi { get; set; }

        [DataMember]
        public float SalesMargin { get; set; }

        [DataMember]
        public string CustomerName { get; set; }

        [DataMember]
        public string DealerName { get; set; }

        [DataMember]
        public string Direction { get; set; }

        [DataMember]
        public string Ccy_Pair { get; set; }

        [DataMember]
        public string Rate { get; set; }

        [DataMember]
        public string Trade_Date { get; set; }

        [DataMember]
        public string Spot_Date { get; set; }

        [DataMember]
        public string Maturity_Date { get; set; }

        [DataMember]
        public string Tenor { get; set; }


        [DataMember]
        public string Deal_Product { get; set; }


        [DataMember]
        public string DateFilter { get; set; }
    }

    /// <summary>
    /// Splits gross and net profit into three pairs of doubles under the SBMargin, Swap and
    /// SpotMargin prefixes. LossDetails carries one loss per prefix.
    /// </summary>
    [DataContract]
    public class ProfitDetails
    {
        [DataMember]
        public double SBMarginGrossProfit { get; set; }

        [DataMember]
        public double SBMarginProfit { get; set; }

        [DataMember]
        public double SwapGrossProfit { get; set; }

        [DataMember]
        public double SwapProfit { get; set; }

        [DataMember]
        public double SpotMarginGrossProfit { get; set; }

        [DataMember]
        public double SpotMarginProfit { get; set; }

        [DataMember]
        public string DateFilter { get; set; }
    }

    [DataContract]
    public class LossDetails
    {
        [DataMember]
        public double SBMarginLoss { get; set; }

        [DataMember]
        public double SwapLoss { get; set; }

        [DataMember]
        public double SpotMarginLoss { get; set; }

        [DataMember]
        public string DateFilter { get; set; }
    }

    /// <summary>
    /// Shares the Deal_Product and DateFilter members, with the same names and types, with
    /// LossDetailsChart and Volume_Details_Chart.
    /// </summary>
    [DataContract]
    public class ProfitDetailsChart
    {
        [DataMember]
        public double Sales_Margin_GrossProfit { get; set; }

        [DataMember]
        public double Sales_Margin_Profit { get; set; }

        [DataMember]
        public string Deal_Product { get; set; }

        [DataMember]
        public string DateFilter { get; set; }
    }

    [DataContract]
    public class LossDetailsChart
    {
        [DataMember]
        public double Sales_Margin_Loss { get; set; }

        [DataMember]
        public string Deal_Product { get; set; }

        [DataMember]
        public string DateFilter { get; set; }
    }

    /// <summary>
    /// Pairs DRM_ID with MRM_Name, whereas TopDealerDetails pairs it with RM_Name, so each type has
    /// its own element name for the name field.
    /// </summary>
    [DataContract]
    public class Details_Dealers
    {
        [DataMember]
        public double GrossProfit { get; set; }

        [DataMember]
        public double Profit { get; set; }

        [DataMember]
        public double Loss { get; set; }

        [DataMember]
        public double Volume { get; set; }

        [DataMember]
        public double Count { get; set; }

        [DataMember]
        public string MRM_Name { get; set; }

        [DataMember]
        public long DRM_ID { get; set; }

        [DataMember]
        public string DateFilter { get; set; }
    }

    /// <summary>
    /// SUMM keeps its upper-case spelling as the element name of this double.
    /// </summary>
    [DataContract]
    public class Volume_Details_Chart
    {
        [DataMember]
        public double SUMM { get; set; }

        [DataMember]
        public string Deal_Product { get; set; }

        [DataMember]
        public string DateFilter { get; set; }
    }

    /// <summary>
    /// Both members are strings. Null values are still emitted, as nil elements, because
    /// EmitDefaultValue keeps its default of true.
    /// </summary>
    [DataContract]
    public class TMUUsers
    {
        [DataMember]
        public string RM_Group_Name { get; set; }

        [DataMember]
        public string RM_Group_Key { get; set; }
    }

    /// <summary>
    /// RM_ID is a long, matching the type of DRM_ID in the result rows rather than the string
    /// DRM_ID of DealerDetailsParameter.
    /// </summary>
    [DataContract]
    public class RMNames
    {
        [DataMember]
        public long RM_ID { get; set; }

        [DataMember]
        public string Rel_Manager_Name { get; set; }
    }

    /// <summary>
    /// Wraps a single int, so it serializes as an element with one Days child, not as a bare
    /// number.
    /// </summary>
    [DataContract]
    public class HolidayDetails
    {
        [DataMember]
        public int Days { get; set; }
    }

    /// <summary>
    /// Source is free text with no enforced set of values.
    /// </summary>
    [DataContract]
    public class VolumeandTargetVolumeDetails
    {
        [DataMember]
        public double Volume { get; set; }

        [DataMember]
        public string Source { get; set; }
    }

    /// <summary>
    /// Count1 is a long while Value is a double, unlike the other rows here that hold counts as
    /// double.
    /// </summary>
    [DataContract]
    public class VolumeforGroups
    {
        [DataMember]
        public double Value { get; set; }

        [DataMember]
        public long Count1 { get; set; }

        [DataMember]
        public string CustomerName { get; set; }

    }

    /// <summary>
    /// Both members are plain strings, so any structure inside Data_Value or Misc1 lies outside
    /// this contract.
    /// </summary>
    [DataContract]
    public class TMUTransactions
    {
        [DataMember]
        public string Data_Value { get; set; }

        [DataMember]
        public string Misc1 { get; set; }
    }

    /// <summary>
    /// TOTAL_VOLUME is a double, but BY_OTHERS, BY_HIMSELF and FOR_OTHERS are strings, so those
    /// three reach the client as text, not numbers.
    /// </summary>
    [DataContract]
    public class DealerDetaaails
    {
        [DataMember]
        public double TOTAL_VOLUME { get; set; }

        [DataMember]
        public string BY_OTHERS { get; set; }

        [DataMember]
        public string BY_HIMSELF { get; set; }

        [DataMember]
        public string FOR_OTHERS { get; set; }

        [DataMember]
        public string DateFilter { get; set; }
    }
}
