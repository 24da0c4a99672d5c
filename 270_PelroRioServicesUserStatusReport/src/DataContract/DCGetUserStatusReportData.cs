/*
 * WCF data contract for one report row; its five property names match the column aliases that both
 * halves of the report query select, so login and Brand New rows share one shape.
 */
using System.ServiceModel;
using System.Runtime.Serialization;

namespace PelroRio.Services.UserStatusReport.DataContract
{
    [DataContract]
    class DCGetUserStatusReportData
    {
        [DataMember]
        public string LoginID
        {
            get;
            set;
        }
        [DataMember]
        public string LoginName
        {
            get;
            set;
        }
        [DataMember]
        public string GroupID
        {
            get;
            set;
        }
        /// <summary>
        /// Holds the display label written by the query: Existing, De-Activated, New, or Brand New
        /// for NewLogin rows.
        /// </summary>
        [DataMember]
        public string LoginStatus
        {
            get;
            set;
        }
        [DataMember]
        public string Activated
        {
            get;
            set;
        }
    }

}
