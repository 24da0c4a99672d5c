/*
 * Joins an array of audit-statistics rows with a CommonReportResponse value for a single
 * serialized reply. Neither field is initialized.
 */
using System.Runtime.Serialization;

namespace PelroRio.DataContract.LSS.Reports
{
    [DataContract]
    public class AuditStatsReportDataResponse
    {
        #region Fields

        private AuditStatsReportData[] _ListData;
        private CommonReportResponse _CommonReportResp;

        #endregion

        #region Properties
        
        /// <summary>
        /// This stays null unless assigned, so callers must treat a null array and an empty one
        /// alike.
        /// </summary>
        [DataMember]
        public AuditStatsReportData[] ListData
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
