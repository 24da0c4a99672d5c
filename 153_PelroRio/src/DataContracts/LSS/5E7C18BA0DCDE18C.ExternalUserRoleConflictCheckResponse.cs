/*
 * Reply to the role conflict check: a conflict flag, a message and a numeric error code. No
 * meaning for particular code values is defined in this class.
 */
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.LSS
{
    [DataContract(Namespace = "http://PelroRio/DataContracts/LSS/06/FEB/2018/ExternalUserRoleConflictCheckResponse/")]
    public class ExternalUserRoleConflictCheckResponse
    {
        public ExternalUserRoleConflictCheckResponse() { }

    #region Properties

        /// <summary>
        /// False by default, so a reply with this member omitted reads as no conflict.
        /// </summary>
        private bool _MappingConflicts;
        [DataMember()]
        public bool MappingConflicts
        {
            get { return _MappingConflicts; }
            set { _MappingConflicts = value; }
        }

        private string _ResponseMessage;
        [DataMember()]
        public string ResponseMessage
        {
            get { return _ResponseMessage; }
            set { _ResponseMessage = value; }
        }

        private int _ErrorCode;
        [DataMember()]
        public int ErrorCode
        {
            get { return _ErrorCode; }
            set { _ErrorCode = value; }
        }
        #endregion
    }

}
