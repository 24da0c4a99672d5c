/*
 * Defines the header and result-detail contracts that the other envelopes wrap. The request header
 * carries entity, login, source system, machine and request identifiers plus a request time. The
 * response header repeats those fields and adds a response time and a status. ResponseDetailsDTO
 * is a code, description and remark triple. Each member sets an explicit Order, so
 * DataContractSerializer writes them in that sequence rather than alphabetically.
 */
using System.Runtime.Serialization;

namespace PelroRio.Services.PublishNews.DataContract
{
    [System.Runtime.Serialization.DataContract]
    public class PelroRioRequestHeaderDTO
    {
        [DataMember(Order = 1)]
        public string EntityCode { get; set; }

        [DataMember(Order = 2)]
        public string LoginID { get; set; }

        [DataMember(Order = 3)]
        public string SourceSystem { get; set; }

        [DataMember(Order = 4)]
        public string MachineIP { get; set; }

        [DataMember(Order = 5)]
        public string RequestID { get; set; }

        /// <summary>
        /// RequestAt is a plain string, so the contract enforces no date format and passes through
        /// whatever text the caller sends.
        /// </summary>
        [DataMember(Order = 6)]
        public string RequestAt { get; set; }

    }
    [System.Runtime.Serialization.DataContract]
    public class PelroRioResponseHeaderDTO
    {
        [DataMember(Order = 1)]
        public string EntityCode { get; set; }

        [DataMember(Order = 2)]
        public string LoginID { get; set; }

        [DataMember(Order = 3)]
        public string SourceSystem { get; set; }

        [DataMember(Order = 4)]
        public string MachineIP { get; set; }

        [DataMember(Order = 5)]
        public string RequestID { get; set; }

        [DataMember(Order = 6)]
        public string ResponseAt { get; set; }

        [DataMember(Order = 7)]
        public string Status { get; set; }
    }

    [System.Runtime.Serialization.DataContract]
    public class ResponseDetailsDTO
    {
        [DataMember(Order = 1)]
        public string Code { get; set; }

        [DataMember(Order = 2)]
        public string Description { get; set; }

        [DataMember(Order = 3)]
        public string Remark { get; set; }

    }
}
