/*
 * Defines integer report modes, zero to seven, that select which audit or profile data a request
 * fetches.
 */
using System.Runtime.Serialization;
using System.ServiceModel;

namespace PelroRio.DataContract.LSS.Reports
{
    public enum ReportMode : int
    {
        AuditInsert = 0,
        AuditUpdate = 1,
        AuditDelete = 2,
        AuditLogin = 3,
        AuditLogout = 4,
        Login = 5,
        Application = 6,
        ApplicationName = 7
    }
}
