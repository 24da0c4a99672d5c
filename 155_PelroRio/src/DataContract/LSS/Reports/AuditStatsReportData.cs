/*
 * Wraps a full AuditReport and adds a login name, a group ID and an application name for
 * statistics rows. All four properties read and write private fields and are serialized.
 */
using System.Runtime.Serialization;

namespace PelroRio.DataContract.LSS.Reports
{
    [DataContract]
    public class AuditStatsReportData
    {
        #region Fields

        /// <summary>
        /// The nested AuditReport has its own LoginName and GroupID. Nothing here copies or
        /// compares those values with the ones in this class, so the two sets can differ.
        /// </summary>
        private AuditReport _AuditReport;
        private string _LoginName;
        private string _GroupID;
        private string _ApplicationName;

        #endregion

        #region Properties
        
        /// <summary>
        /// This can be null, so any code that reaches into its members must check it first.
        /// </summary>
        [DataMember]
        public AuditReport AuditReport
        {
            get { return _AuditReport; }
            set { _AuditReport = value; }
        }
        [DataMember]
        public string LoginName
        {
            get { return _LoginName; }
            set { _LoginName = value; }
        }
        [DataMember]
        public string GroupID
        {
            get { return _GroupID; }
            set { _GroupID = value; }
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
