/*
 * Reads login-approval data from the login database through stored procedures and returns it as
 * DataTables. Each method puts a new accessor for DBN.LoginDBName from PELRORIO_DB_FACTORY into
 * the instance field oConn, runs one procedure, and clears that field in finally.
 */
using PelroRio.NDLib.Core.Com;
using PelroRio.SVCLib.Core.DB;
using System;
using System.Data;
using System.Data.Common;
using System.Text;

namespace PelroRio.Services.loginApprovals
{
    public class DB_loginApprovals
    {
        private Logger oLogger;
        private IFINIQDBAccess oDBAccess;
        private IFINIQDBAccess oConn = null;
        private StringBuilder strSQL = null;

        internal DataTable DB_GetGroupID()
        {
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.LoginDBName);
                // Null is passed as the parameter list, so USP_GetGroupID gets no inputs from this
                // method.
                return oConn.GetDataTableFromStProc("USP_GetGroupID", null);

            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                strSQL = null;
                oConn = null;

            }
        }

        internal DataTable DB_Get_PendingApproval_Data(string strGroupID)
        {
            IDbDataParameter[] arrPar = new IDbDataParameter[1];

            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.LoginDBName);
                Array.Resize(ref arrPar, 1);
                // The group ID goes to the procedure as a string input named @I_GroupID, and this
                // method does not check its value first.
                arrPar[0] = oConn.GetINParameter("@I_GroupID", strGroupID, DbType.String);
                return oConn.GetDataTableFromStProc("USP_Get_PendingApproval_Data", arrPar);

            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                strSQL = null;
                oConn = null;

            }
        }
    }
}
