/*
 * Plain enumeration of response codes with explicit numbers, so reordering members never changes a
 * value, while renumbering one changes what callers see. Zero is the only success code, and
 * failures sit at 1000 and above in blocks separated by gaps that leave room for new codes inside
 * a block. Without a DataContract attribute, every member can be serialized by name if the type
 * appears in a contract.
 */
namespace PelroRio.DataContracts.FXCash
{
    /// <summary>
    /// Error Code type
    /// </summary>
    public enum PelroRioResponseCode
    {
        /// <summary>
        /// The only value below 1000.
        /// </summary>
        REQUEST_PROCESSED_SUCCESSFULLY = 0,

        /// <summary>
        /// Generic failure at 1000, outside every numbered block below.
        /// </summary>
        REQUEST_PROCESSING_FAILED = 1000,

        /// <summary>
        /// Request validation block: 1001, then 1021 to 1023.
        /// </summary>
        INVALID_REQUEST_HEADER = 1001,

        INVALID_REQUEST_PRICE_ENQUIRY_MESSAGE = 1021,

        INVALID_REQUEST_TRADE_BOOKING_MESSAGE = 1022,

        INVALID_BANK_RATE_TRADE_BOOKING_MESSAGE = 1023,

        /// <summary>
        /// Currency pair and tenor eligibility block, 1051 to 1055.
        /// </summary>
        NON_TRADABLE_CURRENCY_PAIR = 1051,

        CURRENCY_PAIR_OFFLINE = 1052,

        CUST_NOT_ALLOWED_CURRENCY_PAIR = 1053,

        CURRENCY_TENOR_CUTOFF_CHECK_FAILED = 1054,

        CUST_NOT_ALLOWED_PRODUCT_TENOR = 1055,

        /// <summary>
        /// Spread, limit, rule and pre-trade checks run from 1071 to 1081, and 1079 has no member.
        /// </summary>
        SPREAD_NOT_AVAILABLE = 1071,

        PER_TRADE_NOTIONAL_LIMIT_FAILED = 1072,

        EXCEPTION_RULES_CHECK_BLOCK = 1073,

        EXCEPTION_RULES_CHECK_WARNING = 1074,

        BOOKING_RULES_BREACHED_ROUTE_ALLOWED = 1075,

        MIN_MAX_SPREAD_VALIDATION_FAILED = 1076,

        BOARD_RATE_VALIDATION_FAILED = 1077,

        MINIMUM_REVENUE_AMOUNT_CHECK_FAILED = 1078,

        PRE_TRADE_CHECK_FAILED = 1080,

        RFQ_MODE_CHECK_FAILED = 1081,

        /// <summary>
        /// Date calculation stands alone at 1091.
        /// </summary>
        DATE_CALCULATION_FAILED = 1091,

        /// <summary>
        /// Rate calculation block, contiguous from 1101 to 1115.
        /// </summary>
        RATES_NOT_AVAILABLE = 1101,

        RATES_CALCULATION_FAILED = 1102,

        ON_SWAPPOINTS_ABSENT = 1103,

        TN_SWAPPOINTS_ABSENT = 1104,

        TOMTOD_CALCUALTION_FAILED = 1105,

        INVALID_DEAL_DIRECTION = 1106,

        PAIR_DETAILS_NOT_FOUND = 1107,

        LINEAR_INTERPOLATION_FAILED = 1108,

        YIELDCURVE_DATA_NOT_PRESENT = 1109,

        NDF_DATA_NOT_PRESENT = 1110,

        SPOTRATE_NOT_PUBLISHED_OR_UPDATED = 1111,

        ERROR_WHILE_EXCEPTION_GENERATION = 1112,

        SPOTRATESOURCE_IS_NULL = 1113,

        ON_TN_SETUP_ERROR = 1114,

        MAX_TENOR_BREACHED = 1115,

        /// <summary>
        /// Quote, dealer and booking block starts at 1119 and runs without gaps to 1146; 1116 to
        /// 1118 have no member.
        /// </summary>
        RFQ_STATUS_CHECK_FAILED = 1119,

        QUOTE_WITHDRAWN_NOT_ALLOWED = 1120,

        DIRECT_QUOTE_FAILED = 1121,

        EXTERNAL_QUOTE_FAILED = 1122,

        PRICE_PROVIDER_RFQ_INSERT_FAILED = 1123,

        PRICE_PROVIDER_RESPONSE_TIMEOUT = 1124,

        DEALER_INTERVENTION_REQUEST_FAILED = 1125,

        DEALER_RESPONSE_TIMEOUT = 1126,

        BEST_PRICE_CHECK_FAILED = 1127,

        BEST_PRICE_MIN_SPREAD_CHECK_FAILED = 1128,

        DEALER_INTERVENTION_DEALER_REJECTED = 1129,

        DEALER_INTERVENTION_DEALER_WITHDRAWN_QUOTE = 1130,

        TRADE_BOOKING_REQUEST_FAILED = 1131,

        TRADE_BOOKING_INVALID_PRICE_QUOTE_REF = 1132,

        TRADE_BOOKING_SOURCE_SYSTEM_MISMATCH = 1133,

        TRADE_BOOKING_QUOTE_EXPIRED = 1134,

        TRADE_BOOKING_PRODUCT_MISMATCH = 1135,

        TRADE_BOOKING_CUSTOMER_SEGMENT_MISMATCH = 1136,

        TRADE_BOOKING_CURRENCY_PAIR_MISMATCH = 1137,

        TRADE_BOOKING_TENOR_MISMATCH = 1138,

        TRADE_BOOKING_VALUE_DATE_MISMATCH = 1139,

        TRADE_BOOKING_DEAL_DIRECTION_MISMATCH = 1140,

        EXTERNAL_TRADE_BOOKING_REQUEST_FAILED = 1141,

        TRADE_BOOKING_DEAL_NOTIONAL_MISMATCH = 1142,

        TRADE_BOOKING_BANK_RATE_MISMATCH = 1143,

        TRADE_BOOKING_CSAACCOUNT_MISMATCH = 1144,

        TRADE_BOOKING_RM_NAME_MISMATCH = 1145,

        TRADE_BOOKING_CUSTOMER_PORTFOLIO_MISMATCH = 1146,

        /// <summary>
        /// Trade lookup and update codes, 1151 and 1152.
        /// </summary>
        TRADE_NOT_AVAILABLE = 1151,

        TRADE_PARENT_UPDATE_FAILED = 1152,

        /// <summary>
        /// Codes for absent replies, 1171 and 1172, close the enumeration.
        /// </summary>
        NO_RESPONSE_RECEIVED = 1171,

        NO_TRADE_INFO_RECEIVED = 1172
    }
}
