/*
 * Carries one report row that pairs a group name with an application ID and an application name.
 * Each of its three string properties reads and writes a private field, and the data contract
 * serializer sends them all.
 */
using System.Runtime.Serialization;

namespace PelroRio.DataContract.LSS.Reports
{
    [DataContract]
    public class ApplicationProfileByGroup
    {
        #region Fields

        private string _GroupName;
        private string _ApplicationID;
        private string _ApplicationName;

        #endregion

        #region Properties
        
        /// <summary>
        /// Wire element names come from the property names, so renaming any of them breaks clients
        /// built against the contract.
        /// </summary>
        [DataMember]
        public string GroupName
        {
            get { return _GroupName; }
            set { _GroupName = value; }
        }
        [DataMember]
        public string ApplicationID
        {
            get { return _ApplicationID; }
            set { _ApplicationID = value; }
        }
        [DataMember]
        public string ApplicationName
        {
            get { return _ApplicationName; }
            set { _ApplicationName = value; }
        }
        #endregion
    }
}
