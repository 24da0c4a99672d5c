/*
 * Data-contract record pairing an access token string with the DateTime at which that token stops
 * being valid.
 */
using System;

namespace PelroRio.Services.Authentication
{
    [System.Runtime.Serialization.DataContract]
    internal class AuthParamSession
    {
        [System.Runtime.Serialization.DataMember]
        public String AccessToken { get; set; }
        [System.Runtime.Serialization.DataMember]
        public DateTime ExpiryTime { get; set; }
    }
}
