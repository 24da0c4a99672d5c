/*
 * Data contract for a bearer token reply. Its lowercase member names match the fields of an OAuth
 * 2.0 token response, so the serializer maps them without renaming, in the fixed Order 1 to 5.
 */
using System.Runtime.Serialization;

namespace PelroRio.Services.Interface.DataContracts
{
    [System.Runtime.Serialization.DataContractAttribute(Namespace = "http://PelroRio.example/DataContracts/Bearer")]
    public class Bearer
    {
        [System.Runtime.Serialization.DataMemberAttribute(Order = 1)]
        public string scope { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute(Order = 2)]
        public string token_type { get; set; }

        /// <summary>
        /// Held as a string, so any arithmetic on the lifetime needs parsing first.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Order = 3)]
        public string expires_in { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute(Order = 4)]
        public string refresh_token { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute(Order = 5)]
        public string access_token { get; set; }
    }
}
