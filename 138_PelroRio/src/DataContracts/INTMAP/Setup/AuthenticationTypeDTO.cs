/*
 * Data contract that carries one authentication setup record across a service boundary. It holds
 * client credentials, the token endpoint and type, issued access and refresh tokens, raw request
 * and response texts, and audit stamps. DataContractSerializer writes its 27 members in ascending
 * Order from 1 to 27, so a new member takes the next unused number to keep the existing wire
 * layout. Every member is a plain settable property with no checks, so any value a caller assigns
 * is sent as is.
 */
using System;
using System.Runtime.Serialization;
using System.Security.Permissions;

namespace PelroRio.DataContracts.INTMAP.Setup
{
    [DataContract(Namespace = "http://PelroRio.com/Services/INTMAP/Setup/AuthenticationType")]
    public class AuthenticationTypeDTO
    {
        [DataMember(Order = 1)]
        public long IAPD_ID { get; set; }

        [DataMember(Order = 2)]
        public string IAPD_Name { get; set; }

        [DataMember(Order = 3)]
        public string IAPD_Auth_Type { get; set; }

        [DataMember(Order = 4)]
        public string IAPD_ClientID { get; set; }

        [DataMember(Order = 5)]
        public string IAPD_Client_Secret { get; set; }

        [DataMember(Order = 6)]
        public string IAPD_Token_EndPoint { get; set; }

        [DataMember(Order = 7)]
        public string IAPD_Token_Type { get; set; }

        /// <summary>
        /// Plain long with no range check. The serializer does not run a constructor, so when the
        /// member is absent from a message it reads 0.
        /// </summary>
        [DataMember(Order = 8)]
        public long IAPD_Token_Expiry_Seconds { get; set; }

        [DataMember(Order = 9)]
        public long IAPD_Entity_ID { get; set; }

        [DataMember(Order = 10)]
        public string IAPD_Grant_Type { get; set; }

        [DataMember(Order = 11)]
        public string IAPD_Auth_Realm { get; set; }

        [DataMember(Order = 12)]
        public string IAPD_Access_Token { get; set; }

        [DataMember(Order = 13)]
        public string IAPD_Refresh_Token { get; set; }

        /// <summary>
        /// DateTime members here are not nullable, so an unset timestamp travels as
        /// DateTime.MinValue rather than as a missing value.
        /// </summary>
        [DataMember(Order = 14)]
        public DateTime IAPD_Created_At { get; set; }

        [DataMember(Order = 15)]
        public string IAPD_Created_By { get; set; }

        [DataMember(Order = 16)]
        public DateTime IAPD_Updated_At { get; set; }

        [DataMember(Order = 17)]
        public string IAPD_Updated_By { get; set; }

        [DataMember(Order = 18)]
        public DateTime IAPD_Access_Token_Updated_At { get; set; }

        [DataMember(Order = 19)]
        public string IAPD_Token_Status_SPName { get; set; }

        /// <summary>
        /// Orders 20 to 23 hold the authentication and authorization request and response texts as
        /// plain strings, and the contract applies no format to their contents.
        /// </summary>
        [DataMember(Order = 20)]
        public string IAPD_Authentication_Request { get; set; }
        [DataMember(Order = 21)]
        public string IAPD_Authorization_Request { get; set; }
        [DataMember(Order = 22)]
        public string IAPD_Authentication_Response { get; set; }

        [DataMember(Order = 23)]
        public string IAPD_Authorization_Response { get; set; }

        [DataMember(Order = 24)]
        public string IAPD_Audience { get; set; }

        [DataMember(Order = 25)]
        public string IAPD_Assertion { get; set; }

        [DataMember(Order = 26)]
        public string IAPD_ContentType { get; set; }

        /// <summary>
        /// Last member at Order 27; a new member would follow at 28.
        /// </summary>
        [DataMember(Order = 27)]
        public string IAPD_ClientCredentialTransmissionType { get; set; }

    }
}
