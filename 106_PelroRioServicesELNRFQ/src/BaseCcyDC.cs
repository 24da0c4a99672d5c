/*
 * Carries one text value, QuotedAgainst, as a serializable data contract.
 */
using System.Runtime.Serialization;

namespace PelroRio.Services.ELNRFQ
{
    [DataContract]
    public class BaseCcyDC
    {
        [DataMember]
        public string QuotedAgainst { get; set; }
    }
}
