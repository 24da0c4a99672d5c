/*
 * Describes one report row that links a login name to an application name and a group ID. The data
 * contract serializer reads and writes all three through plain get and set properties.
 */
using System.Runtime.Serialization;

namespace PelroRio.DataContract.LSS.Reports
{
    [DataContract]
    public class ApplicationProfileByLogin
    {
        #region Fields

        private string _LoginName;
        private string _ApplicationName;
        private string _GroupID;

        #endregion

        #region Properties
        
        [DataMember]
        public string LoginName
        {
            get { return _LoginName; }
            set { _LoginName = value; }
        }
        [DataMember]
        public string ApplicationName
        {
            get { return _ApplicationName; }
            set { _ApplicationName = value; }
        }
        /// <summary>
        /// GroupID is stored as a string, so this class does no numeric parsing or range check on
        /// it.
        /// </summary>
        [DataMember]
        public string GroupID
        {
            get { return _GroupID; }
            set { _GroupID = value; }
        }
        #endregion
    }
}
