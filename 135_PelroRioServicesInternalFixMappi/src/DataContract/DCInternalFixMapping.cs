/*
 * Describes one internal FIX mapping as a WCF data contract, serialized in DataMember Order
 * sequence. The same class carries rows read through USP_GetFixMappingDetailsSetup and the input
 * to the update. The update sends only some of these properties, and SecretVaultDetails drives the
 * follow-up secret inserts. Every scalar property is a string, including IDs, flags and
 * timestamps.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace PelroRio.Services.InternalFixMappingDetails.DataContract
{
    
        [DataContract]
        public class DCInternalFixMapping
        {
            [DataMember(Order = 1)]
            public string ID { get; set; }
            [DataMember(Order = 2)]
            public string BuysideCode { get; set; }
            [DataMember(Order = 3)]
            public string BuysideEntityID { get; set; }
            [DataMember(Order = 4)]
            public string SellsideCode { get; set; }
            [DataMember(Order = 5)]
            public string PPID { get; set; }
            [DataMember(Order = 6)]
            public string AssetClass { get; set; }
            [DataMember(Order = 7)]
            public string SenderCompID { get; set; }
            [DataMember(Order = 8)]
            public string TargetCompID { get; set; }
            [DataMember(Order = 9)]
            public string ConfigFilePath { get; set; }
            /// <summary>
            /// SessionID, SessionStatus and SessionUpdatedAt are not among the update's parameters.
            /// </summary>
            [DataMember(Order = 10)]
            public string SessionID { get; set; }
            [DataMember(Order = 11)]
            public string SessionStatus { get; set; }
            [DataMember(Order = 12)]
            public string OnBehalfCompID { get; set; }
            [DataMember(Order = 13)]
            public string DeliverToCompID { get; set; }
            [DataMember(Order = 14)]
            public string PriceOrder { get; set; }
            [DataMember(Order = 15)]
            public string PayOffCode { get; set; }
            [DataMember(Order = 16)]
            public string FIXintegrationMode { get; set; }
            [DataMember(Order = 17)]
            public string ActiveYN { get; set; }
            /// <summary>
            /// CreatedAt, CreatedBy, Updated_At and Updated_By are not sent by the update; the
            /// editor comes from a separate argument.
            /// </summary>
            [DataMember(Order = 18)]
            public string CreatedAt { get; set; }
            [DataMember(Order = 19)]
            public string CreatedBy { get; set; }
            [DataMember(Order = 20)]
            public string Updated_At { get; set; }
            [DataMember(Order = 21)]
            public string Updated_By { get; set; }
            [DataMember(Order = 22)]
            public string SessionUpdatedAt { get; set; }
            [DataMember(Order = 23)]
            public string SV_ID { get; set; }
            /// <summary>
            /// Must be non-null when passed to the update, which reads Count before the loop; an
            /// empty list means no secret inserts.
            /// </summary>
            [DataMember(Order = 24)]
            public List<DCSecretVault> SecretVaultDetails { get; set; }
            /// <summary>
            /// These flat secret and credential properties are not read by the update; the SV_
            /// values of the SecretVaultDetails entries are what get stored.
            /// </summary>
            [DataMember(Order = 25)]
            public string JKSSecret { get; set; }
            [DataMember(Order = 26)]
            public string TrueStoreSecret { get; set; }
            [DataMember(Order = 27)]
            public string LogonSecret { get; set; }
            [DataMember(Order = 28)]
            public string UserName { get; set; }
            [DataMember(Order = 29)]
            public string PasswordType { get; set; }
    }
  
}
