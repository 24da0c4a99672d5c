/*
 * Carries one row of the user audit report returned by Get_UserAuditReportData. That operation is
 * filtered only by entity IDs and a date range. The audit moment travels in two parts: Audit_Date
 * as a DateTime and Audit_Time as a string whose format the contract does not fix.
 */
using System;
using System.Runtime.Serialization;
using System.ServiceModel;

namespace PelroRio.Services.LSSReportUserAudit.DataContract
{
    [DataContract]
    public class DCUserAuditReportData
    {
        [DataMember(Order = 1)]
        public DateTime Audit_Date { get; set; }

        [DataMember(Order = 2)]
        public string Audit_Time { get; set; }



        [DataMember(Order = 3)]
        public string Login { get; set; }

        [DataMember(Order = 4)]
        public string PeoplesoftID { get; set; }

        [DataMember(Order = 5)]
        public string IDChanged { get; set; }

        [DataMember(Order = 6)]
        public string TypeOfChange { get; set; }

        [DataMember(Order = 7)]
        public string Field_Changed { get; set; }

        [DataMember(Order = 8)]
        public string OLD_Value { get; set; }

        [DataMember(Order = 9)]
        public string New_Value { get; set; }

        [DataMember(Order = 10)]
        public string Old_New_Flag { get; set; }
    }
}
