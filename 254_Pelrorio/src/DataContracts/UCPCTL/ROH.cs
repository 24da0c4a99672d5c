/*
 * Pairs two long values, RH_Schedule_ID and CustId, both required and serialized in that order.
 */
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.UCPCTL
{
    [DataContract]
    public class ROH
    { [DataMember(Order = 1, IsRequired = true)]
        public long RH_Schedule_ID { get; set; }          
     [DataMember(Order = 2, IsRequired = true)]
     
      public long CustId { get; set; }

    }
}
