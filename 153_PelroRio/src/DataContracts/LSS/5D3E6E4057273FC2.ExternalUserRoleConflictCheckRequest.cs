/*
 * Asks for a conflict check between an external user and a PelroRio user for a given group, role
 * and entity. All five members are DataMembers, and the explicit contract namespace has to match
 * the one callers use.
 */
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.LSS
{
    [DataContract(Namespace = "http://PelroRio/DataContracts/LSS/06/FEB/2018/ExternalUserRoleConflictCheckRequest/")]
    public class ExternalUserRoleConflictCheckRequest
    {
        public ExternalUserRoleConflictCheckRequest() { }

    #region Properties

        /// <summary>
        /// Together with ExternalUserID, this names the two user identities being compared.
        /// </summary>
        private string _PelroRioUserID;
        [DataMember()]
        public string PelroRioUserID
        {
            get { return _PelroRioUserID; }
            set { _PelroRioUserID = value; }
        }

        private string _PelroRioGroupID;
        [DataMember()]
        public string PelroRioGroupID
        {
            get { return _PelroRioGroupID; }
            set { _PelroRioGroupID = value; }
        }

        private string _ExternalUserID;
        [DataMember()]
        public string ExternalUserID
        {
            get { return _ExternalUserID; }
            set { _ExternalUserID = value; }
        }

        private string _PelroRioGroupRole;
        [DataMember()]
        public string PelroRioGroupRole
        {
            get { return _PelroRioGroupRole; }
            set { _PelroRioGroupRole = value; }
        }

        /// <summary>
        /// An int, so an omitted entity ID arrives as 0.
        /// </summary>
        private int _PelroRioEntityID;
        [DataMember()]
        public int PelroRioEntityID
        {
            get { return _PelroRioEntityID; }
            set { _PelroRioEntityID = value; }
        }
        #endregion
    }

}
