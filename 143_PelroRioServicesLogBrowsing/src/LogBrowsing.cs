/*
 * Implements the service by creating a DB_LogBrowsing for each request, asking it for a file table
 * and converting that table to a contract array through the ToList extension. Any failure is
 * caught and rethrown wrapped in PelroRioServiceException together with the operation's name.
 */
using System;
using PelroRio.Services.LogBrowsing.DataContract;
using PelroRio.SVCLib.Core.Com;
using PelroRio.NDLib.Core.ExtendedMethods;
using PelroRio.Services.LogBrowsing.DB_Provider;

namespace PelroRio.Services.LogBrowsing
{
    public class LogBrowsing : ILogBrowsing
    {

        public ServiceLogs[] ServiceLogs()
        {
            try
            {
                DB_LogBrowsing oObjDB = new DB_LogBrowsing();
                return oObjDB.ServiceLogs().ToList<ServiceLogs>().ToArray();
            }
            catch (Exception exp)
            {
                throw new PelroRioServiceException(exp, "ServiceLogs()");
            }
            finally
            {
            }
        }

        public SqlLogs[] SQLLogs()
        {
            try
            {
                DB_LogBrowsing oObjDB = new DB_LogBrowsing();
                return oObjDB.SQLLogs().ToList<SqlLogs>().ToArray();
            }
            catch (Exception exp)
            {
                throw new PelroRioServiceException(exp, "SQLLogs()");
            }
            finally
            {
            }
        }
    }
}
