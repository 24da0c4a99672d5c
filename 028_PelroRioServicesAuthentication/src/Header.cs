/*
 * Data-contract request header holding the caller's entity, login, machine IP, source system,
 * request time, external request ID and token; ValidateHeader checks it and the 1001–1006 error
 * codes name its missing fields.
 */
using System;
using System.Runtime.Serialization;

namespace PelroRio.Services.Authentication
{
    [DataContract]
    public class Header
    {
        [DataMember]
        public string EntityCode { get; set; }

        [DataMember]
        public int EntityId { get; set; }

        [DataMember]
        public string LoginId { get; set; }

        [DataMember]
        public string MachineIP { get; set; }

        [DataMember]
        public DateTime RequestAt { get; set; }

        [DataMember]
        public string SourceSystem { get; set; }

        [DataMember]
        public string ExternalRequestId { get; set; }

        [DataMember]
        public string Token { get; set; }
    }
}
