/*
 * Carries one branch record for DataContractSerializer: two text codes and an integer entity id.
 */
using System.Runtime.Serialization;

namespace PelroRio.Services.RMW_SYVORIX.DataContract
{
    [DataContract]
    public class Branch
    {
        [DataMember]
        public string BookingBranch { get; set; }
        [DataMember]
        public string CentreCode { get; set; }
        /// <summary>
        /// A plain int, so this reads as 0 when the element is missing.
        /// </summary>
        [DataMember]
        public int Entity_id { get; set; }

    }
}
