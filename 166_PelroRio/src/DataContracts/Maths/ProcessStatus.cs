using System.Runtime.Serialization;
using System.ServiceModel;
using System.ServiceModel.Channels;
using PelroRio.DataContracts.Maths;

namespace PelroRio.DataContracts.Maths
{
    /// <summary>
    /// Wire contract for every calculation's outcome. Codes above zero mean a result was produced,
    /// zero is a generic failure, and each negative code names one specific failure.
    /// </summary>
    [DataContract()]
    public enum ProcessStatus
    {
        /// <summary>
        /// With EnumMember, the member name goes on the wire rather than the number. Renaming a
        /// member breaks existing clients, and a member without EnumMember cannot be serialized.
        /// </summary>
        [EnumMember]
        CALCULATE_WITHOUT_SWAP_POINTS = 2,
        [EnumMember]
        PS_SUCCESSFUL = 1,
        [EnumMember]
        PS_UNSUCCESSFUL = 0,
        // Server failures
        // Negetive Variance
        [EnumMember]
        NEGATIVE_VARIANCE = -1,
        // Volatility data not published for version and time.
        [EnumMember]
        VOLS_NOT_PUBLISHED = -2,
        // Volatility data not present in database.
        [EnumMember]
        NO_DATA_IN_DATABASE = -3,
        // Could not find standard reverse direction ccy pair in Database.
        [EnumMember]
        NO_STANDARD_REVERSE = -4,
        // Tenor [Days] above the quoted range
        [EnumMember]
        EXCEED_QUOTED_TENOR = -5,
        // Vol life expired
        [EnumMember]
        VOL_LIFE_EXPIRED = -6,
        // Unable to write into log losing transaction
        [EnumMember]
        UNABLE_TO_WRITE_LOG = -7,
        // Trade is less than 2 working days
        [EnumMember]
        LESS_WORKING_DAYS = -8,
        // Trade is facing convergence error
        [EnumMember]
        CONVERGENCE_FAILURE = -9,
    }
}
