/*
 * Packs the group-to-application rows and a CommonReportResponse value into one serializable
 * reply. Both fields stay null until a caller assigns them.
 */
using System.Runtime.Serialization;

namespace PelroRio.DataContract.LSS.Reports
{
    [DataContract]
    public class ApplicationProfileByGroupResponse
    {
        #region Fields

        private ApplicationProfileByGroup[] _ListData;
        private CommonReportResponse _CommonReportResp;

        #endregion

        #region Properties
        
        /// <summary>
        /// This may be null, not just empty, when no array was set, so readers must test for both.
        /// </summary>
        [DataMember]
        public ApplicationProfileByGroup[] ListData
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
