/*
 * Represents one report row holding a group name, a user ID and a user name. Each value is a
 * string kept in a private field and exposed through a serialized get and set property.
 */
using System.Runtime.Serialization;

namespace PelroRio.DataContract.LSS.Reports
{
    [DataContract]
    public class LoginProfile
    {
        #region Fields

        private string _GroupName;
        private string _UserID;
        private string _UserName;

        #endregion

        #region Properties
        
        [DataMember]
        public string GroupName
        {
            get { return _GroupName; }
            set { _GroupName = value; }
        }
        /// <summary>
        /// UserID is a string, so this class parses, checks and normalizes nothing about it; null
        /// and empty values pass through unchanged.
        /// </summary>
        [DataMember]
        public string UserID
        {
            get { return _UserID; }
            set { _UserID = value; }
        }
        [DataMember]
        public string UserName
        {
            get { return _UserName; }
            set { _UserName = value; }
        }
        #endregion
    }
}
