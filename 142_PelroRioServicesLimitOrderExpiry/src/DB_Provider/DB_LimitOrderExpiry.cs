/*
 * Runs the limit-order expiry status stored procedure for one login and entity and returns its
 * output row count as trimmed text. The connection accessor is created on first use from the
 * common database and is then reused by later calls on the same instance.
 */
using PelroRio.NDLib.Core.Com;
using PelroRio.Services.LimitOrderExpiry.DataContarct;
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using PelroRio.SVCLib.Core.DB;


namespace PelroRio.Services.LimitOrderExpiry.DB_Provider
{
    public class DB_LimitOrderExpiry
    {
        StringBuilder SQL = null;
        List<IDbDataParameter> parameters = null;

        IFINIQDBAccess oConn = null;
        Logger oLogger = null;

        public DB_LimitOrderExpiry(Logger oLog)
        {
            oLogger = oLog;
        }


        public string DB_FXOrderExpiryStatusUpdate(DC_LimitOrderExpiry arrayobj)
        {
            if (oConn == null)
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            }
            DataTable dtRetValue = new DataTable("dt");



            try
            {
                IDbDataParameter[] SPParams = new IDbDataParameter[3];
                SPParams[0] = oConn.GetINParameter("@LoginID", arrayobj.LoginUser, DbType.String);
                SPParams[1] = oConn.GetINParameter("@EntityId", arrayobj.EntityId.ToString(), DbType.String);      
                SPParams[2] = oConn.GetOUTParameter("@RowCount", 500, DbType.Int32);

                oConn.ExecuteStoredProc("usp_FXLimitOrderExpiryStatus", SPParams);
               
                // The output parameter's value is converted to text. A DBNull result becomes an
                // empty string.
                return (SPParams[2].Value.ToString()).Trim();


            }
            catch (Exception ex)
            {
                // Any failure, including a null argument, is rethrown with the method name as a
                // prefix and the original exception kept as the inner exception.
                throw new Exception("Error occurred at DB_FXOrderExpiryStatusUpdate :" + ex.Message, ex);
            }

        }


    }
}
