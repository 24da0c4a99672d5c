/*
 * Wraps a single long identifier, PP_ID, for serialization.
 */
using System.Runtime.Serialization;

namespace PelroRio.Services.MultiBlotterHedgeEntry.DataContract
{
    [DataContract]
    public class PP_ID_Details
    {
        [DataMember]
        public long PP_ID { get; set; }
    }
}
