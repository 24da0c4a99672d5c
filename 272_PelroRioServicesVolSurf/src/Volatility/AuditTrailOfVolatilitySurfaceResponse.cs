/*
 * Carries one audit-trail row as a data contract: ScreenType, Pair and Tenor identify the row, and
 * eleven Old/New pairs follow. The pairs hold the previous and new value of each audited field.
 * Every member is required and has an explicit Order from 0 to 24, so DataContractSerializer
 * writes the elements in that sequence and rejects incoming data that lacks any of them. All
 * values, including ones that look numeric, are strings, so parsing and formatting happen outside
 * this class.
 */
using System.Runtime.Serialization;

namespace PelroRio.Services.VolSurf.Volatility
{
    [DataContract]
    public class AuditTrailOfVolatilitySurfaceResponse
    {
        
        /// <summary>
        /// Name repeats the property name, so a property can be renamed without changing the wire
        /// element as long as Name is kept.
        /// </summary>
        [DataMember(Name = "ScreenType", IsRequired = true, Order = 0)]
        public string ScreenType { get; set; }

        [DataMember(Name = "Pair", IsRequired = true, Order = 1)]
        public string Pair { get; set; }

        [DataMember(Name = "Tenor", IsRequired = true, Order = 2)]
        public string Tenor { get; set; }


        /// <summary>
        /// Each Old/New pair takes consecutive Order values with Old first, so the two values sit
        /// side by side in the serialized output.
        /// </summary>
        [DataMember(Name = "AuditData1ATMOld", IsRequired = true, Order = 3)]
        public string AuditData1ATMOld { get; set; }

        [DataMember(Name = "AuditData1ATMNew", IsRequired = true, Order = 4)]
        public string AuditData1ATMNew { get; set; }

        [DataMember(Name = "AuditData210DCOld", IsRequired = true, Order = 5)]
        public string AuditData210DCOld { get; set; }

        [DataMember(Name = "AuditData210DCNew", IsRequired = true, Order = 6)]
        public string AuditData210DCNew { get; set; }

        [DataMember(Name = "AuditData325DCOld", IsRequired = true, Order = 7)]
        public string AuditData325DCOld { get; set; }

        [DataMember(Name = "AuditData325DCNew", IsRequired = true, Order = 8)]
        public string AuditData325DCNew { get; set; }

        [DataMember(Name = "AuditData410DPOld", IsRequired = true, Order = 9)]
        public string AuditData410DPOld { get; set; }

        [DataMember(Name = "AuditData410DPNew", IsRequired = true, Order = 10)]
        public string AuditData410DPNew { get; set; }

        [DataMember(Name = "AuditData525DPOld", IsRequired = true, Order = 11)]
        public string AuditData525DPOld { get; set; }

        [DataMember(Name = "AuditData525DPNew", IsRequired = true, Order = 12)]
        public string AuditData525DPNew { get; set; }

        /// <summary>
        /// Bid and ask each have their own pair, Orders 13 to 16.
        /// </summary>
        [DataMember(Name = "PremiumSpreadPCBidOld", IsRequired = true, Order = 13)]
        public string PremiumSpreadPCBidOld { get; set; }

        [DataMember(Name = "PremiumSpreadPCBidNew", IsRequired = true, Order = 14)]
        public string PremiumSpreadPCBidNew { get; set; }

        [DataMember(Name = "PremiumSpreadPCAskOld", IsRequired = true, Order = 15)]
        public string PremiumSpreadPCAskOld { get; set; }
        /// <summary>
        /// Order 16 directly follows its Old partner at 15.
        /// </summary>
        [DataMember(Name = "PremiumSpreadPCAskNew", IsRequired = true, Order = 16)]
        public string PremiumSpreadPCAskNew { get; set; }

        [DataMember(Name = "ExoticSpreadMultiplierOld", IsRequired = true, Order = 17)]
        public string ExoticSpreadMultiplierOld { get; set; }

        [DataMember(Name = "ExoticSpreadMultiplierNew", IsRequired = true, Order = 18)]
        public string ExoticSpreadMultiplierNew { get; set; }

        [DataMember(Name = "PremiumAddonSpreadCallOld", IsRequired = true, Order = 19)]
        public string PremiumAddonSpreadCallOld { get; set; }

        [DataMember(Name = "PremiumAddonSpreadCallNew", IsRequired = true, Order = 20)]
        public string PremiumAddonSpreadCallNew { get; set; }

        [DataMember(Name = "PremiumAddonSpreadPutOld", IsRequired = true, Order = 21)]
        public string PremiumAddonSpreadPutOld { get; set; }

        [DataMember(Name = "PremiumAddonSpreadPutNew", IsRequired = true, Order = 22)]
        public string PremiumAddonSpreadPutNew { get; set; }

        /// <summary>
        /// Order 24 is the highest in use. A new member would need Order 25 or above to keep every
        /// existing element in its current position.
        /// </summary>
        [DataMember(Name = "StealthChargeOld", IsRequired = true, Order = 23)]
        public string StealthChargeOld { get; set; }

        [DataMember(Name = "StealthChargeNew", IsRequired = true, Order = 24)]
        public string StealthChargeNew { get; set; }

    }
}
