/*
 * Wraps one name string, Rel_Manager_Name, as a data contract.
 */
using System.Runtime.Serialization;

namespace PelroRio.Services.RFQLog.DataContract {
    [DataContract]
    public class DC_RMName {
        [DataMember]
        public string Rel_Manager_Name {
            get;
            set;
        }
    }
}
