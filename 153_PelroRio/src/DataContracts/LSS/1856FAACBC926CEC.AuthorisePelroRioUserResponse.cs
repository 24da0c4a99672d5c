/*
 * Reply to an authorise-user request, holding the user ID, whether the request was processed, and
 * a message describing the result. Each DataMember uses its property name as its serialized
 * element name.
 */
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.LSS
{
    [DataContract(Namespace = "http://PelroRio/DataContracts/LSS/09/SEP/2015/AuthorisePelroRioUserResponse/")]
    public class AuthorisePelroRioUserResponse
    {
        public AuthorisePelroRioUserResponse() { }

    #region Properties

        private string _UserID;
        [DataMember()]
        public string UserID
        {
            get { return _UserID; }
            set { _UserID = value; }
        }

        /// <summary>
        /// A default-constructed response reports false here until processing sets it.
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
