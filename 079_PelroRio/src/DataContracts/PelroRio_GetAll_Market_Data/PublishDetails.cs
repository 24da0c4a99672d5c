/*
 * Holds smaller publish-side records: published yield rows, favourite maturities, sorted tenors,
 * latest publish time, strikes, holiday settings, volatility spread priorities, edge-ratio
 * thresholds, staleness and holiday entries. Only the first three types carry [DataContract]; the
 * rest are plain classes whose members carry [DataMember]. Vol_Spread and
 * EdgeRatio_Upp_Low_Threshold_Amt use double and long, while all other members are text.
 */
using System.Security.Cryptography;
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.PelroRio_GetAll_Market_Data
{
    /// <summary>
    /// One published row with pair names, soft tenor, points, strike, spot, and both computed and
    /// rounded yields, each as a string.
    /// </summary>
    [DataContract()]
    public class Publish_Details
    {
        [DataMember()]
        public string BS_Pair { get; set; }

        [DataMember()]
        public string Soft_Tenor { get; set; }

        [DataMember()]
        public string GO_Points { get; set; }

        [DataMember()]
        public string Rounded_Yield { get; set; }

        [DataMember()]
        public string GO_Pair { get; set; }

        [DataMember()]
        public string GO_Strike { get; set; }

        [DataMember()]
        public string Computed_Yield { get; set; }

        [DataMember()]
        public string GO_Spot { get; set; }
    }

    [DataContract()]
    public class Publish_Fav_Maturity
    {
        [DataMember()]
        public string Soft_Tenor { get; set; }

        [DataMember()]
        public string Data_Value { get; set; }
    }

    /// <summary>
    /// Maps a soft tenor label to a Hard_Mat value; this type holds no ordering logic itself.
    /// </summary>
    [DataContract()]
    public class Sorted_Tenor
    {
        [DataMember()]
        public string Soft_Tenor { get; set; }

        [DataMember()]
        public string Hard_Mat { get; set; }
    }

    public class PublishedAtLatest
    {
        [DataMember()]
        public string Published_At { get; set; }
    }

    public class Strike_Common
    {
        [DataMember()]
        public string Strike { get; set; }
    }

    /// <summary>
    /// Groups per-currency holiday values and direction settings as strings, so the format of each
    /// _HOL value is set by whoever fills it.
    /// </summary>
    public class HolidaySettings
    {
        [DataMember()]
        public string DCY_HOL { get; set; }

        [DataMember()]
        public string ACY_HOL { get; set; }

        [DataMember()]
        public string LCY_HOL { get; set; }

        [DataMember()]
        public string GCY_HOL { get; set; }

        [DataMember()]
        public string DCD_HOL { get; set; }

        /// <summary>
        /// Direction and WeekEnd_Direction are free text; no set of allowed values is enforced
        /// here.
        /// </summary>
        [DataMember()]
        public string Direction { get; set; }
        [DataMember()]
        public string LCY_WeekEnd_HOL { get; set; }

        [DataMember()]
        public string WeekEnd_Direction { get; set; }
        [DataMember()]
        public string HCY_HOL { get; set; }

        [DataMember()]
        public string USD_HOL { get; set; }

        [DataMember()]
        public string GCY_IN_Deal_Pair_HOL { get; set; }

        [DataMember()]
        public string DCY_NDF_HOL { get; set; }

        [DataMember()]
        public string ACY_NDF_HOL { get; set; }

        [DataMember()]
        public string VOL_HOL { get; set; }
    }

    /// <summary>
    /// Numeric members default to 0 when absent, so a missing priority cannot be told apart from an
    /// explicit 0.
    /// </summary>
    public class Vol_Spread
    {
        [DataMember()]
        public double VolSpread { get; set; }
        [DataMember()]
        public long ManualPriority { get; set; }
        [DataMember()]
        public long SystemPriority { get; set; }
    }

    /// <summary>
    /// Seven doubles hold multiplier, limit and threshold values in _XML and _Overrided variants,
    /// plus a VSD spread; unset values read as 0.
    /// </summary>
    public class EdgeRatio_Upp_Low_Threshold_Amt
    {
        [DataMember()]
        public double Multiplier_XML { get; set; }

        [DataMember()]
        public double Multiplier_Overrided { get; set; }

        [DataMember()]
        public double Lower_Limit_Overrided { get; set; }

        [DataMember()]
        public double Upper_Limit_Overrided { get; set; }

        [DataMember()]
        public double Lower_Threshold_Amt_XML { get; set; }

        [DataMember()]
        public double Upper_threshold_amt_XML { get; set; }

        [DataMember()]
        public double VSD_Spread { get; set; }
    }

    /// <summary>
    /// Stale is a string, not a bool, so its values are whatever text the producer sends.
    /// </summary>
    public class StaleNess_Check
    {
        [DataMember()]
        public string Stale { get; set; }
    }

    /// <summary>
    /// One holiday entry with currency, date and name as text; HolidayYN is a string as well.
    /// </summary>
    public class Holiday_Info
    {
        [DataMember()]
        public string HolidayCcy { get; set; }
        [DataMember()]
        public string HolidayDate { get; set; }
        [DataMember()]
        public string HolidayName { get; set; }
        [DataMember()]
        public string HolidayYN { get; set; }
    }
}
