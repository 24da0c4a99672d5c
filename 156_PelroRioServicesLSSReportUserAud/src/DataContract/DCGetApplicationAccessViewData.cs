/*
 * Carries one row of the application-access view report, which both GetApplicationAccessViewData
 * and Get_ApplicationAccessViewData return in arrays. Its ten members serialize in the fixed Order
 * sequence from 1 to 10.
 */
using System;
using System.Runtime.Serialization;
using System.ServiceModel;
using System.Data.SqlClient;

namespace PelroRio.Services.LSSReportUserAudit.DataContract
{
    [DataContract]
    public class DCGetApplicationAccessViewData
    {

        [DataMember(Order = 1)]
        public string GroupID { get; set; }

        [DataMember(Order = 2)]
        public string LoginID { get; set; }

        [DataMember(Order = 3)]
        public string TabName { get; set; }

        [DataMember(Order = 4)]
        public string ApplicationName { get; set; }

        [DataMember(Order = 5)]
        public string ApplicationID { get; set; }

        [DataMember(Order = 6)]
        public string ApplicationPath { get; set; }

        /// <summary>
        /// This value cannot be null, so if it is left unset it goes out as DateTime.MinValue.
        /// </summary>
        [DataMember(Order = 7)]
        public DateTime Createdate { get; set; }

        [DataMember(Order = 8)]
        public string CreatedBy { get; set; }

        [DataMember(Order = 9)]
        public string Entity_Name { get; set; }

        [DataMember(Order = 10)]
        public string Group_Name { get; set; }
    }
}
