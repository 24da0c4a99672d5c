/*
 * Carries one row of the user ID report, returned by GetUserIdReport and Get_UserIdReport. The
 * fifteen members serialize in their Order sequence. New members added with higher Order values
 * leave the positions of the existing elements intact for current clients.
 */
using System;
using System.Runtime.Serialization;
using System.ServiceModel;
using System.Data.SqlClient;


namespace PelroRio.Services.LSSReportUserAudit.DataContract
{
    [DataContract]
    public class DCLSSReportUserIDList
    {

        [DataMember(Order = 1)]
        public string LoginID { get; set; }

        [DataMember(Order = 2)]
        public string GroupID { get; set; }

        [DataMember(Order = 3)]
        public string LoginName { get; set; }

        [DataMember(Order = 4)]
        public string LoginGroupDescription { get; set; }

        /// <summary>
        /// Both dates in this contract are non-nullable. A missing date therefore cannot be sent as
        /// null, and an unset value serializes as DateTime.MinValue.
        /// </summary>
        [DataMember(Order = 5)]
        public DateTime LastLoginDate { get; set; }

        [DataMember(Order = 6)]
        public string DeptName { get; set; }

        [DataMember(Order = 7)]
        public DateTime CreatedAt { get; set; }

        [DataMember(Order = 8)]
        public string Department { get; set; }

        [DataMember(Order = 9)]
        public string Status { get; set; }

        [DataMember(Order = 10)]
        public string Customer_Segment_group { get; set; }

        [DataMember(Order = 11)]
        public string LoginStatus { get; set; }

        [DataMember(Order = 12)]
        public string AuthorisationStatus { get; set; }

        [DataMember(Order = 13)]
        public string DeactivationReason { get; set; }

        [DataMember(Order = 14)]
        public string BranchNames { get; set; }

        [DataMember(Order = 15)]
        public string External_ID { get; set; }
    }
}
