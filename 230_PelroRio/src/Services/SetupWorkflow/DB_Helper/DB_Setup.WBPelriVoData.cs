/*
 * Sends the success and fail paths and the init, path and output expressions for id WbId to a
 * stored procedure on the common database, and returns that call's bool result.
 */
using PelroRio.SVCLib.Core.DB;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Text;

namespace PelroRio.Services.SetupWorkflow.DB_Helper
{
    internal partial class DB_Setup
    {
        internal bool DB_SetWBPelriVoData(int WbId, string successpath, string failPath, string initExpression, string pathExpression, string outputExpression)
        {
            try
            {
                StringBuilder strSQL = new StringBuilder();
                IDbDataParameter[] oRet;
                oRet = new IDbDataParameter[6];
                // The shared accessor is created only when the field is empty.
                if (oConn == null)
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                oRet = new IDbDataParameter[6];

                // Parameter names must match those the stored procedure declares.
                oRet[0] = new SqlParameter("@WBId", WbId);
                oRet[1] = new SqlParameter("@WB_SuccessPath", successpath);
                oRet[2] = new SqlParameter("@WB_FailPath", failPath);
                oRet[3] = new SqlParameter("@WB_InitExpression", initExpression);
                oRet[4] = new SqlParameter("@WB_PathExpression", pathExpression);
                oRet[5] = new SqlParameter("@WB_OutputExpression", outputExpression);
                return oConn.ExecuteStoredProc("USP_WF_SetWBPelriVoData", oRet);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                // This runs after success and failure alike, so the next call finds the field null
                // and gets a new accessor.
                oConn = null;
            }
        }
    }
}
