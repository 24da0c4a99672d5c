/*
 * Carries a credential-override check as a data contract: the session user's ID, role and entity,
 * plus the user ID typed in for the override. An absent SessionUserEntityID arrives as 0.
 */
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.LSS
{
    [DataContractAttribute(Namespace = "http://PelroRio/DataContracts/LSS/09/SEP/2015/PelroRioValidateOverrideCredentialsRequest/")]
    public class PelroRioValidateOverrideCredentialsRequest
    {
        #region "Private Data Members"
        private string _SessionUserID;
        private string _SessionUserRole;
        private int _SessionUserEntityID;
        private string _InputUserID;
        #endregion
        #region "Public Properties"
        /// <summary>
        /// Members serialise alphabetically, so InputUserID comes first, then SessionUserEntityID,
        /// SessionUserID and SessionUserRole.
        /// </summary>
        [DataMemberAttribute]
        public string SessionUserID { get => _SessionUserID; set => _SessionUserID = value; }
        [DataMemberAttribute]
        public string SessionUserRole { get => _SessionUserRole; set => _SessionUserRole = value; }
        [DataMemberAttribute]
        public int SessionUserEntityID { get => _SessionUserEntityID; set => _SessionUserEntityID = value; }
        [DataMemberAttribute]
        public string InputUserID { get => _InputUserID; set => _InputUserID = value; }
        #endregion
    }
}
