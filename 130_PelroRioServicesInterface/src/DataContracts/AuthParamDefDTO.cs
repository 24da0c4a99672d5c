/*
 * Data contract for one authentication setup. It holds the client credentials, token endpoint,
 * token and grant types and realm, together with the last access and refresh tokens and the raw
 * authentication and authorization request and response texts. It carries no logic, so any refresh
 * decision rests with the code that reads Token_Updated_At and Token_Expiry_Seconds.
 */
namespace PelroRio.Services.Interface.DataContracts
{
    /// <summary>
    /// No member sets Order, so DataContractSerializer writes the members alphabetically by name,
    /// not in declaration order. The explicit Namespace is also part of the contract.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Namespace = "http://PelroRio.example/Services.Interface.DataContracts/INTMap/03/May/2021/AuthParamDefDTO/")]
    public class AuthParamDefDTO
    {
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Name { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Auth_Type { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ClientID { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Client_Secret { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Token_EndPoint { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Token_Type { get; set; }

        /// <summary>
        /// A plain int, so a missing member deserialises as 0.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int Entity_ID { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Grant_Type { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Auth_Realm { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public int Token_Expiry_Seconds { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Access_Token { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Refresh_Token { get; set; }

        /// <summary>
        /// Nullable, so an unset time stays null rather than defaulting to DateTime.MinValue.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<System.DateTime> Token_Updated_At { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Authentication_Request { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Authorization_Request { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Authentication_Response { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Authorization_Response { get; set; }
    }
}
