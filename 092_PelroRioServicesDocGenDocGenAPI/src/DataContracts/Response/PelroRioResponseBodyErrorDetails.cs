/*
 * Failure details: the PelroRio error code, a fixed host label and, in the member named
 * Discription, the full exception text.
 */
using System.Runtime.Serialization;

namespace PelroRio.Services.DocGen.DocGenAPI.DataContracts.Response
{
    [DataContract(Name = "ErrorDetails")]
    public class PelroRioResponseBodyErrorDetails
    {
        [DataMember(Order = 1, Name = "Code")]
        public string Code { get; set; }

        [DataMember(Order = 2, Name = "Host")]
        public string Host { get; set; }

        [DataMember(Order = 3, Name = "Discription")]
        public string Discription { get; set; }


    }
}
