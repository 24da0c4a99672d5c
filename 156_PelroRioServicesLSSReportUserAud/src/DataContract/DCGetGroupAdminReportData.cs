/*
 * Carries one group-admin report row, returned by GetGroupAdminReportData and
 * Get_GroupAdminReport. Order fixes the element sequence, so reordering members changes the wire
 * format.
 */
using System.Runtime.Serialization;
using System.ServiceModel;
using System.Data.SqlClient;
using System;

namespace PelroRio.Services.LSSReportUserAudit.DataContract
{
    [DataContract]
    public class DCGetGroupAdminReportData
    {

        [DataMember(Order = 1)]
        public string UserGrp { get; set; }

        [DataMember(Order = 2)]
        public string Action { get; set; }

        [DataMember(Order = 3)]
        public DateTime ActionAt { get; set; }

        [DataMember(Order = 4)]
        public string ActionBy { get; set; }
    }
}
