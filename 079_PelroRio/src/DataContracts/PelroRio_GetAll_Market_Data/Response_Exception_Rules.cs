/*
 * Returns one exception rule: its type, manual and system priorities as long, remarks, a
 * permission mask and Root_to_Dealer, all as plain serializable members.
 */
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.PelroRio_GetAll_Market_Data
{
    [DataContract]
    public class Response_Exception_Rules
    {
        [DataMember]
        public string ExceptionType { get; set; }
        [DataMember]
        public long ManualPriority { get; set; }
        [DataMember]
        public long SystemPriority { get; set; }
        [DataMember]
        public string Remarks { get; set; }
        [DataMember]
        public string PermissionMask { get; set; }
        [DataMember]
        public string Root_to_Dealer { get; set; }

    }
}
