/*
 * Carries one user audit trail row, returned by GetUserAuditData and Get_UserAuditTrail. It has
 * the group-admin row's members plus L_Id at Order 1, which puts each of the others one position
 * later.
 */
using System.Runtime.Serialization;
using System.ServiceModel;
using System.Data.SqlClient;
using System;



namespace PelroRio.Services.LSSReportUserAudit.DataContract
{
    [DataContract]
    public class DCGetUserAuditData
    {

        [DataMember(Order = 1)]
        public string L_Id { get; set; }

        [DataMember(Order = 2)]
        public string UserGrp { get; set; }

        [DataMember(Order = 3)]
        public string Action { get; set; }

        [DataMember(Order = 4)]
        public DateTime ActionAt { get; set; }

        [DataMember(Order = 5)]
        public string ActionBy { get; set; }
    }
}
