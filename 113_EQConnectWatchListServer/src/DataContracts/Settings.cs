/*
 * Declares the wire shapes of the watch list service: one user's default page settings, and one
 * row of dashboard details. The service maps the rows returned by the stored procedures into these
 * types. When settings are saved, a Settings object is turned back into a one-row table.
 */
using System.ServiceModel;
using System.Runtime.Serialization;
using PelroRio.NDLib.Core.ExtendedMethods;

namespace EQConnectWatchListServer.DataContracts
{
    /// <summary>
    /// Order fixes each member's position in serialized output and Name fixes its wire name.
    /// Renaming a property therefore leaves what clients see unchanged, while changing a Name value
    /// changes it.
    /// </summary>
    [DataContract(Name = "Settings")]
    public class Settings
    {
        /// <summary>
        /// UserID is also read on its own when saving and passed to the procedure as a separate
        /// parameter.
        /// </summary>
        [DataMember(Order = 0, Name = "UserID")]
        public string UserID { get; set; }

        [DataMember(Order = 1, Name = "Product")]
        public string Product { get; set; }

        [DataMember(Order = 2, Name = "Underlying")]
        public string Underlying { get; set; }

        [DataMember(Order = 3, Name = "Exchange")]
        public string Exchange { get; set; }

        [DataMember(Order = 4, Name = "CCy")]
        public string CCy { get; set; }

        [DataMember(Order = 5, Name = "KO")]
        public string KO { get; set; }

        [DataMember(Order = 6, Name = "KOType")]
        public string KOType { get; set; }

        [DataMember(Order = 7, Name = "KI")]
        public string KI { get; set; }

        [DataMember(Order = 8, Name = "KIType")]
        public string KIType { get; set; }

        [DataMember(Order = 9, Name = "Tenor")]
        public string Tenor { get; set; }

        [DataMember(Order = 10, Name = "TenorType")]
        public string TenorType { get; set; }

        /// <summary>
        /// Every member is a string, numeric ones such as Notional, Strike or Coupon included.
        /// Values therefore cross the wire as text, and no conversion happens here.
        /// </summary>
        [DataMember(Order = 11, Name = "Notional")]
        public string Notional { get; set; }

        [DataMember(Order = 12, Name = "Strike")]
        public string Strike { get; set; }

        [DataMember(Order = 13, Name = "Coupon")]
        public string Coupon { get; set; }

        [DataMember(Order = 14, Name = "CouponFrequency")]
        public string CouponFrequency { get; set; }

        [DataMember(Order = 15, Name = "Upfront")]
        public string Upfront { get; set; }

        [DataMember(Order = 16, Name = "Leverage")]
        public string Leverage { get; set; }

        [DataMember(Order = 17, Name = "GuaranteeType")]
        public string GuaranteeType { get; set; }

        [DataMember(Order = 18, Name = "GuaranteedDuration")]
        public string GuaranteedDuration { get; set; }

        [DataMember(Order = 19, Name = "SolveFor")]
        public string SolveFor { get; set; }

        [DataMember(Order = 20, Name = "Frequency")]
        public string Frequency { get; set; }

        [DataMember(Order = 21, Name = "Priority")]
        public string Priority { get; set; }
    }

    [DataContract(Name = "KYDashboardDetails")]
    public class KYDashboardDetails
    {
        [DataMember(Order = 0, Name = "ID")]
        public string ID { get; set; }

        [DataMember(Order = 1, Name = "BOX")]
        public string BOX { get; set; }

        /// <summary>
        /// The wire name keeps the spelling LableTEXT, and clients read it under that name.
        /// </summary>
        [DataMember(Order = 2, Name = "LableTEXT")]
        public string LableTEXT { get; set; }
    }
}
