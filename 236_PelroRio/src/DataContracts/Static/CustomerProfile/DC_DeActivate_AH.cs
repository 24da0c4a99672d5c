/*
 * Wraps a single bool result for the service contract; if the member is absent it deserializes as
 * false.
 */
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.Static.CustomerProfile
{
    [DataContract()]
    public class DC_DeActivate_AH
    {
        [DataMember()]
        public bool DeActivate_AH { get; set; }
    }
}
