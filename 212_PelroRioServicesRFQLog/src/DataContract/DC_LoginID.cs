/*
 * Wraps a single login identifier string as a data contract.
 */
using System.Runtime.Serialization;

namespace PelroRio.Services.RFQLog.DataContract {
    [DataContract]
    public class DC_LoginID {
        [DataMember]
        public string Login_ID {
            get;
            set;
        }
    }
}
