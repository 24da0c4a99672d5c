/*
 * Data contract carrying one DealerName string, given Order 1.
 */
using System.Runtime.Serialization;

namespace DravaDor.Service
{
    [DataContract]
    public class DC_RMName_Dashboard_Data
    {
        [DataMember(Order = 1)]
        public string DealerName { get; set; }
    }
}
