/*
 * Carries the inputs of an authorisation call for one user and group as a WCF data contract. Each
 * property is a plain wrapper over its backing field and is marked as a data member, so all six
 * values travel on the wire.
 */
using System.Runtime.Serialization;
namespace PelroRio.DataContracts.LSS
{
    [DataContractAttribute(Namespace = "http://PelroRio/DataContracts/LSS/09/SEP/2015/AuthorisePelroRioUserRequest/")]
    public class AuthorisePelroRioUserRequest
    {
        #region "Private Data Members"
        private string _UserID;
        private string _GroupID;
        private int _UserHomeEntityID;
        private string _GroupTableFlag;
        private string _UserTableFlag;
        /// <summary>
        /// A bool cannot be null, so a message that leaves this element out arrives as false. An
        /// absent UserHomeEntityID likewise arrives as 0.
        /// </summary>
        private bool _AuthoriseFlag;


        #endregion
        #region "Public Properties"
        [DataMemberAttribute]
        public string UserID { get => _UserID; set => _UserID = value; }
        [DataMemberAttribute]
        public string GroupID { get => _GroupID; set => _GroupID = value; }
        [DataMemberAttribute]
        public int UserHomeEntityID { get => _UserHomeEntityID; set => _UserHomeEntityID = value; }
        [DataMemberAttribute]
        public string GroupTableFlag { get => _GroupTableFlag; set => _GroupTableFlag = value; }
        [DataMemberAttribute]
        public string UserTableFlag { get => _UserTableFlag; set => _UserTableFlag = value; }
        [DataMemberAttribute]
        public bool AuthoriseFlag { get => _AuthoriseFlag; set => _AuthoriseFlag = value; }

        #endregion
    }
}
