/*
 * Carries the result of an attempted-login check back to the caller: a warning text and a flag
 * saying whether an unsuccessful login attempt occurred. The namespace in the DataContract
 * attribute is part of the serialized contract, so changing it breaks existing clients.
 */
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.LSS
{
    [DataContract(Namespace = "http://PelroRio/DataContracts/LSS/09/SEP/2015/AttemptedLoginInfoResponse/")]
    public class AttemptedLoginInfoResponse
    {
        public AttemptedLoginInfoResponse() { }

    #region Properties

        private string _WarningMessage;
        [DataMember()]
        public string WarningMessage
        {
            get { return _WarningMessage; }
            set { _WarningMessage = value; }
        }

        /// <summary>
        /// Defaults to false when the serializer receives no value for it.
        /// </summary>
        private bool _UnsuccessfulLoginAttemptOccurred;
        [DataMember()]
        public bool UnsuccessfulLoginAttemptOccurred
        {
            get { return _UnsuccessfulLoginAttemptOccurred; }
            set { _UnsuccessfulLoginAttemptOccurred = value; }
        }

        #endregion
    }

}
