/*
 * Data contracts for market-data lookups keyed by entity, product and currency pair or deposit
 * currency, together with the read-exception-rules mode enum. The contracts cover container-ID
 * display flags, tradable value days, asset-pair details and board-rate staleness. Identifiers,
 * decimal counts and year bases all travel as strings, so any numeric meaning is applied by the
 * code that produces or consumes them. The status flags differ between responses.
 * ShowContainerID_Response uses ResponseStatus, AssetPairDetails_Response and
 * Staleness_BoardRate_Response use ResposeStatus, and TradableValueDaysList_Response has no status
 * member.
 */
namespace PelroRio.DataContracts.PelroRio_GetAll_Market_Data
{
    /// <summary>
    /// Both members are bools and not required, so an omitted member arrives as false.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute()]
    public class ShowContainerID_Response
    {
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool ShowRMContainerId { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool ResponseStatus { get; set; }
    }

    /// <summary>
    /// Mode, CcyPair and the ID fields are free strings with no allowed set defined here. The
    /// DCDDEN_EnableProductBasedValueDays flag arrives as false if a client omits it.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute()]
    public class TradableValueDaysList_Request
    {
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string EntityID { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ProductID { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ProductCode { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Mode { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string CcyPair { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool DCDDEN_EnableProductBasedValueDays { get; set; }
    }

    /// <summary>
    /// The response carries only the string Member_Id and has no status flag.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute()]
    public class TradableValueDaysList_Response
    {
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Member_Id { get; set; }
    }

    [System.Runtime.Serialization.DataContractAttribute()]
    public class AssetPairDetails_Request
    {
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string EntityID { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ProductID { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ProductCode { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string CcyPair { get; set; }
    }

    /// <summary>
    /// Decimal counts, point shift and the year and leap-year bases for the pair and each asset are
    /// strings. Callers must parse them before doing any arithmetic.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute()]
    public class AssetPairDetails_Response
    {
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Asset_Pair { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Pair_Asset1 { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Pair_Asset2 { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Pair_Id { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Pair_GoodorderYN { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Pair_DecimalAmount { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Pair_DecimalRate { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Pair_PointShift { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Asset1_DecimalAmount { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Asset1_DecimalRate { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Asset1 { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Asset1_Year_Basis { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Asset1_LeapYear_Basis { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Asset2_DecimalAmount { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Asset2_DecimalRate { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Asset2 { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Asset2_Year_Basis { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Asset2_LeapYear_Basis { get; set; }

        /// <summary>
        /// This is spelled ResposeStatus, and the serialized element takes the same name. Code that
        /// reads ResponseStatus from the other contracts will not find it here.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool ResposeStatus { get; set; }
    }

    [System.Runtime.Serialization.DataContractAttribute()]
    public class Staleness_BoardRate_Request
    {
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string EntityID { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ProductID { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ProductCode { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string DepoCcy { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string RateSetName { get; set; }

        /// <summary>
        /// This is an int with no range check in the contract. If the member is omitted it
        /// deserializes as 0.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int DCDBoardRateAgeingValidationInMinutes { get; set; }
    }

    [System.Runtime.Serialization.DataContractAttribute()]
    public class Staleness_BoardRate_Response
    {
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool isBoardRateStale { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool ResposeStatus { get; set; }
    }

    /// <summary>
    /// There are no explicit values, so members are numbered 0, 1, 2 in declaration order, as the
    /// comments record. Inserting or reordering members shifts every later number.
    /// </summary>
    public enum ReadExceptionRulesMode
    {

        /// <summary>
        /// 0 
        /// </summary>
        ALLRules,

        /// <summary>
        /// 1 
        /// </summary>
        DealerInterventionRules,

        /// <summary>
        /// 2 
        /// </summary>
        NONDealerInterventionRules,
    }
}
