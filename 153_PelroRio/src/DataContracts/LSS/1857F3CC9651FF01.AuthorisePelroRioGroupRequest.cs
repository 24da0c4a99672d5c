/*
 * Request naming a group to authorise by its ID and home entity ID. The explicit contract
 * namespace must match what callers send, or the message will not deserialize into this type.
 */
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.LSS
{
    [DataContract(Namespace = "http://PelroRio/DataContracts/LSS/30/JAN/2018/AuthorisePelroRioGroupRequest/")]
    public class AuthorisePelroRioGroupRequest
    {
        public AuthorisePelroRioGroupRequest() { }

    #region Properties

        private string _GroupID;
        [DataMember()]
        public string GroupID
        {
            get { return _GroupID; }
            set { _GroupID = value; }
        }

        /// <summary>
        /// An int, so it reads 0 when the sender omits it.
        /// </summary>
        private int _GroupHomeEntityID;
        [DataMember()]
        public int GroupHomeEntityID
        {
            get { return _GroupHomeEntityID; }
            set { _GroupHomeEntityID = value; }
        }
        #endregion
    }

}
