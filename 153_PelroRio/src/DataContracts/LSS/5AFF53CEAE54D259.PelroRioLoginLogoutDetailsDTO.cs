/*
 * Carries login and logout times as plain strings: previous login, previous logout and current
 * login. Because they are strings, no date parsing or validation happens during serialization, and
 * an empty or null value passes through unchanged.
 */
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.LSS
{
    [DataContract()]
    public class PelroRioLoginLogoutDetailsDTO
    {
        public PelroRioLoginLogoutDetailsDTO() { }

        #region Properties

        /// <summary>
        /// Like the other two time fields, this keeps whatever text the producer put in.
        /// </summary>
        private string _IO_strPrvLoginTime;
        [DataMember()]
        public string IO_strPrvLoginTime
        {
            get { return _IO_strPrvLoginTime; }
            set { _IO_strPrvLoginTime = value; }
        }

        private string _IO_strPrvLogoutTime;
        [DataMember()]
        public string IO_strPrvLogoutTime
        {
            get { return _IO_strPrvLogoutTime; }
            set { _IO_strPrvLogoutTime = value; }
        }

        private string _IO_strLoginTime;
        [DataMember()]
        public string IO_strLoginTime
        {
            get { return _IO_strLoginTime; }
            set { _IO_strLoginTime = value; }
        }

        #endregion
    }
}
