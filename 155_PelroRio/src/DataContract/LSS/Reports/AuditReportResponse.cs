/*
 * Returns a list of audit records together with a CommonReportResponse value in one data contract.
 * Both fields begin as null.
 */
using System.Runtime.Serialization;

namespace PelroRio.DataContract.LSS.Reports
{
    [DataContract]
    public class AuditReportResponse
    {
        #region Fields

        private AuditReport[] _ListData;
        private CommonReportResponse _CommonReportResp;

        #endregion

        #region Properties
        
        /// <summary>
        /// The array can be null or empty, and readers must handle either case before indexing into
        /// it.
        /// </summary>
        [DataMember]
        public AuditReport[] ListData
        {
            get { return _ListData; }
            set { _ListData = value; }
        }
        [DataMember]
        public CommonReportResponse CommonReportResp
        {
            get { return _CommonReportResp; }
            set { _CommonReportResp = value; }
        }
        #endregion
    }
}
