/*
 * Identifies a product like by note id, login id and ISIN, serialized in that fixed order. Member
 * names set the wire names, including the lowercase isin.
 */
using System;
using System.Runtime.Serialization;

namespace PelroRio.Services.RMW.DataContract
{
    [DataContract]
    public class GetProductLikes
    {
        [DataMember(Order = 1)]
        public String NoteMasterId { get; set; }

        [DataMember(Order = 2)]
        public String LoginId { get; set; }

        [DataMember(Order = 3)]
        public String isin { get; set; }
    }
}
