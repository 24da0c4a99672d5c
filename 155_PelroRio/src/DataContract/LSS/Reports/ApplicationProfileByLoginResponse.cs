/*
 * Bundles the login-to-application rows with a CommonReportResponse value so that one serialized
 * object carries both. Each field is null until set.
 */
using System.Runtime.Serialization;

namespace PelroRio.DataContract.LSS.Reports
{
    [DataContract]
    public class ApplicationProfileByLoginResponse
    {
        #region Fields

        private ApplicationProfileByLogin[] _ListData;
        private CommonReportResponse _CommonReportResp;

        #endregion

        #region Properties
        
        /// <summary>
        /// If this is never assigned it serializes as null, not as an empty array, so consumers
        /// must check for null first.
        /// </summary>
        [DataMember]
        public ApplicationProfileByLogin[] ListData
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
