/*
 * Reply to a group authorisation request, holding the group ID, a processed flag and a result
 * message. Its shape matches the user authorisation reply, but it has its own contract namespace,
 * so the two are distinct types on the wire.
 */
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.LSS
{
    [DataContract(Namespace = "http://PelroRio/DataContracts/LSS/30/JAN/2018/AuthorisePelroRioGroupResponse/")]
    public class AuthorisePelroRioGroupResponse
    {
        public AuthorisePelroRioGroupResponse() { }

    #region Properties

        private string _GroupID;
        [DataMember()]
        public string GroupID
        {
            get { return _GroupID; }
            set { _GroupID = value; }
        }

        /// <summary>
        /// Reads false until the service sets it.
        /// </summary>
        private bool _RequestProcessed;
        [DataMember()]
        public bool RequestProcessed
        {
            get { return _RequestProcessed; }
            set { _RequestProcessed = value; }
        }

        private string _ProcessResponseMessage;
        [DataMember()]
        public string ProcessResponseMessage
        {
            get { return _ProcessResponseMessage; }
            set { _ProcessResponseMessage = value; }
        }

        #endregion
    }

}
