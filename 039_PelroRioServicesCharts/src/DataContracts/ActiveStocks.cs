/*
 * Serializable record of one active stock's identifiers under several coding schemes, filled from
 * the active-stocks query. Order fixes each member's position on the wire and Name fixes its
 * element name.
 */
using System.Runtime.Serialization;
using System.ServiceModel;

namespace PelroRio.Services.Charts.DataContracts
{
    [DataContract(Name = "ActiveStocks")]
    public class ActiveStocks
    {



        [DataMember(Order = 0, Name = "Code")]
        public string Code { get; set; }

        [DataMember(Order = 1, Name = "QuotedAgainst")]
        public string QuotedAgainst { get; set; }

        [DataMember(Order = 2, Name = "Bloomberg_Code")]
        public string Bloomberg_Code { get; set; }

        [DataMember(Order = 3, Name = "IndustryCode")]
        public string IndustryCode { get; set; }

        [DataMember(Order = 4, Name = "XIGNITECODE")]
        public string XIGNITECODE { get; set; }

        [DataMember(Order = 5, Name = "FIGICODE")]
        public string FIGICODE { get; set; }

    }
}
