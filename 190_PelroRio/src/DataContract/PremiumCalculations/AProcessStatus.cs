using System.Runtime.Serialization;

namespace PelroRio.DataContract.PremiumCalculations
{
    /// <summary>
    /// Serialized outcome codes: 1 and 2 mean processing can continue, 0 and negative values mean
    /// failure. The numbers are part of the contract, so existing values must not be renumbered.
    /// </summary>
    public enum AProcessStatus
    {
        /// <summary>
        /// Calculate without swap points
        /// </summary>
        [EnumMemberAttribute()]
        CALCULATE_WITHOUT_SWAP_POINTS= 2,

        /// <summary>
        /// processing Successful
        /// </summary>
        [EnumMemberAttribute()]
        PS_SUCCESSFUL = 1,

        /// <summary>
        /// Processing Unsuccessfull
        /// </summary>
        [EnumMemberAttribute()]
        PS_UNSUCCESSFUL = 0,

        /// <summary>
        /// Negative Variance recorded, Cannot proceed with calculations
        /// </summary>
        [EnumMemberAttribute()]
        NEGATIVE_VARIANCE = -1,

        /// <summary>
        /// Volatilities not published, so calculations cannot go ahead.
        /// </summary>
        [EnumMemberAttribute()]
        VOLS_NOT_PUBLISHED = -2,

        /// <summary>
        /// No data in Database, Cannot proceed with calculations
        /// </summary>
        [EnumMemberAttribute()]
        NO_DATA_IN_DATABASE = -3,

        /// <summary>
        /// Strike cannot be calculated for standard reverses, Cannot proceed with calculations
        /// </summary>
        [EnumMemberAttribute()]
        NO_STANDARD_REVERSE = -4,

        /// <summary>
        /// Requested tenor is longer than the quoted tenors.
        /// </summary>
        [EnumMemberAttribute()]
        EXCEED_QUOTED_TENOR = -5,

        /// <summary>
        /// Volatility data is past its validity.
        /// </summary>
        [EnumMemberAttribute()]
        VOL_LIFE_EXPIRED = -6,

        /// <summary>
        /// Log could not be written.
        /// </summary>
        [EnumMemberAttribute()]
        UNABLE_TO_WRITE_LOG = -7,

        /// <summary>
        /// Too few working days in the period.
        /// </summary>
        [EnumMemberAttribute()]
        LESS_WORKING_DAYS = -8,

        /// <summary>
        /// Volatlity convergence failure
        /// </summary>
        [EnumMemberAttribute()]
        CONVERGENCE_FAILURE = -9

    }


}
