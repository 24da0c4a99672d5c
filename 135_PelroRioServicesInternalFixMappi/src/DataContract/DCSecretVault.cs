/*
 * Holds one secret-vault entry attached to a mapping; DB_InsertSecretFixMappingDetails sends only
 * SV_ID_C, SV_Credential_Type, SV_ID_K, SV_ID_S and SV_Mapping_Entity_Type, leaving the other five
 * properties unsent.
 */
using System.Runtime.Serialization;

namespace PelroRio.Services.InternalFixMappingDetails.DataContract
{
    [DataContract]
    public class DCSecretVault
    {
        [DataMember(Order = 1)]
        public string JKSSecret { get; set; }
        [DataMember(Order = 2)]
        public string TrueStoreSecret { get; set; }
        [DataMember(Order = 3)]
        public string PasswordType { get; set; }
        [DataMember(Order = 4)]
        public string LogonSecret { get; set; }
        [DataMember(Order = 5)]
        public string UserName { get; set; }
        /// <summary>
        /// Also the filter value used by DB_GetExistingSaltandKey.
        /// </summary>
        [DataMember(Order = 6)]
        public string SV_Credential_Type { get; set; }
        [DataMember(Order = 7)]
        public string SV_ID_K { get; set; }
        [DataMember(Order = 8)]
        public string SV_ID_S { get; set; }
        [DataMember(Order = 9)]
        public string SV_Mapping_Entity_Type { get; set; }
        [DataMember(Order = 10)]
        public string SV_ID_C { get; set; }
    }
}
