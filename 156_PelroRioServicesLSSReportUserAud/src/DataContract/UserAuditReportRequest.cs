/*
 * Bundles the logged-in user's context, the selected entity, a date range and an active flag into
 * one request for Get_ApplicationAccessViewData and Get_UserIdReport.
 */
using System.Runtime.Serialization;
using System.ServiceModel;
using System;


namespace PelroRio.Services.LSSReportUserAudit.DataContract
{
    [DataContract]
   public  class UserAuditReportRequest
    {
        /// <summary>
        /// These members set no Order, so DataContractSerializer writes them alphabetically, not in
        /// declaration order.
        /// </summary>
        [DataMember]
        public int LoggedInUserHomeEntityID { get; set; }
        [DataMember]
        public string LoggedInUserID { get; set; }
        [DataMember]
        public string LoggedInUserRole { get; set; }
        [DataMember]
        public string LoggedInUserGroup { get; set; }
        [DataMember]
        public int SelectedEntityID { get; set; }
        [DataMember]
        public DateTime FromDate { get; set; }
        [DataMember]
        public DateTime ToDate { get; set; }
        [DataMember]
        public bool FlagActive { get; set; }
    }
}
