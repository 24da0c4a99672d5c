/*
 * Reads trade and order workflow rows from the common database through stored procedures, and
 * checks that a login ID exists and that its entity matches a given entity code. Each database
 * method asks PELRORIO_DB_FACTORY for an accessor to the common database on every call. The two
 * workflow reads and IF_LoginID_Exists store that accessor in the shared oConn field, while
 * IF_EntityCode_Exists keeps its own local one. The two workflow reads return null rather than an
 * empty table, so callers must check for null. GetResponseHeaderFromRequest and the two existence
 * checks write failures through the Logger passed to the constructor.
 */
using System;
using System.Text;
using System.Data;
using PelroRio.NDLib.Core.Com;
using PelroRio.SVCLib.Core.DB;
using System.Collections;
using System.ServiceModel;

namespace PelroRio.Services.WorkflowAPI
{
    public class DB_WorkflowAPIService
    {
        /// <summary>
        /// Shared accessor that the two workflow reads and IF_LoginID_Exists reassign on each call,
        /// so no earlier call needs to set it up.
        /// </summary>
        IFINIQDBAccess oConn;
        /// <summary>
        /// Set only by the constructor; the header and existence-check methods log through it, but
        /// the two workflow reads do not.
        /// </summary>
        Logger oLogger;

        public DB_WorkflowAPIService(Logger oLog)
        {
            this.oLogger = oLog;
        }

        /// <summary>
        /// Get Trade Workflow Details
        /// </summary>
        /// <param name="WorkflowType"></param>
        /// <param name="FromDate"></param>
        /// <param name="ToDate"></param>
        /// <param name="NoOfRecords"></param>
        /// <param name="EntityCode"></param>
        /// <param name="LoginID"></param>
        /// <param name="CIF"></param>
        /// <returns></returns>
        public DataTable DB_GetTradeWorkflowDetails(string WorkflowType, string FromDate, string ToDate, long NoOfRecords, string EntityCode, string LoginID, string CIF)
        {
            DataTable dt = new DataTable("DUMMY");
            StringBuilder sSQL = new StringBuilder();
            // Seven slots, filled in order with the seven procedure parameters below.
            IDbDataParameter[] arrParams = new IDbDataParameter[7];
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);               
                // ToUpper makes the check case-insensitive, so "trade" and "Trade" both pass. A
                // NoOfRecords of 0 skips the query and returns null. A null WorkflowType throws
                // here, and the catch passes the exception on to the caller.
                if (WorkflowType.ToUpper() == "TRADE" && NoOfRecords != 0)
                {
                    arrParams[0] = oConn.GetINParameter("@WorkflowType", WorkflowType, DbType.String);
                    arrParams[1] = oConn.GetINParameter("@FromDate", FromDate, DbType.String);
                    arrParams[2] = oConn.GetINParameter("@ToDate", ToDate, DbType.String);
                    // The count goes to the procedure as text, so 50 is sent as "50" with
                    // DbType.String.
                    arrParams[3] = oConn.GetINParameter("@NoOfRecords", Convert.ToString(NoOfRecords), DbType.String);
                    arrParams[4] = oConn.GetINParameter("@lEntityCode", EntityCode, DbType.String);
                    arrParams[5] = oConn.GetINParameter("@LoginID", LoginID, DbType.String);
                    arrParams[6] = oConn.GetINParameter("@CIF", CIF, DbType.String);
                    dt = oConn.GetDataTableFromStProc("usp_trade_WorkflowAPI_Copy", arrParams);
                    // An empty result is turned into null, so null means a wrong type, a zero
                    // count or no matching rows alike.
                    if (dt.Rows.Count > 0)
                    {
                        return dt;
                    }
                    else
                    { return null; }
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }

        /// <summary>
        /// Get Order Workflow Details
        /// </summary>
        /// <param name="WorkflowType"></param>
        /// <param name="FromDate"></param>
        /// <param name="ToDate"></param>
        /// <param name="NoOfRecords"></param>
        /// <param name="EntityCode"></param>
        /// <param name="LoginID"></param>
        /// <returns></returns>
        public DataTable DB_GetOrderWorkflowDetails(string WorkflowType, string FromDate, string ToDate, long NoOfRecords, string EntityCode, string LoginID)
        {
            DataTable dt = new DataTable("DUMMY"); ;
            StringBuilder sSQL = new StringBuilder();
            IDbDataParameter[] arrParams = new IDbDataParameter[7];
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                // Same gate as the trade read, but it accepts only "ORDER" in any case, and no CIF
                // is passed.
                if (WorkflowType.ToUpper() == "ORDER" && NoOfRecords != 0)
                {
                    arrParams[0] = oConn.GetINParameter("@WorkflowType", WorkflowType, DbType.String);
                    arrParams[1] = oConn.GetINParameter("@FromDate", FromDate, DbType.String);
                    arrParams[2] = oConn.GetINParameter("@ToDate", ToDate, DbType.String);
                    arrParams[3] = oConn.GetINParameter("@NoOfRecords", Convert.ToString(NoOfRecords), DbType.String);
                    arrParams[4] = oConn.GetINParameter("@lEntityCode", EntityCode, DbType.String);
                    arrParams[5] = oConn.GetINParameter("@LoginID", LoginID, DbType.String);
                    dt = oConn.GetDataTableFromStProc("usp_order_WorkflowAPI", arrParams);
                    // As with trade, no rows gives null rather than an empty table.
                    if (dt.Rows.Count > 0)
                    {
                        return dt;
                    }
                    else
                    { return null; }
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Copies the five identity fields of the request header into a new response header and
        /// stamps ResponseAt with the current local time formatted by Core_Date. Status is left
        /// unset for the caller to fill. If the request header is null, the error is logged and
        /// rethrown. The finally block writes the end debug marker on both the success and failure
        /// paths.
        /// </summary>
        internal PelroRioResponseHeaderDTO GetResponseHeaderFromRequest(PelroRioRequestHeaderDTO oRequestHeader)
        {
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                PelroRioResponseHeaderDTO objResponseHeader = new PelroRioResponseHeaderDTO();
                objResponseHeader.LoginID = oRequestHeader.LoginID;
                objResponseHeader.EntityCode = oRequestHeader.EntityCode;
                objResponseHeader.SourceSystem = oRequestHeader.SourceSystem;
                objResponseHeader.RequestID = oRequestHeader.RequestID;
                objResponseHeader.MachineIP = oRequestHeader.MachineIP;
                objResponseHeader.ResponseAt = Core_Date.PelroRioDateTime(DateTime.Now);
                return objResponseHeader;
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error while GetResponseHeaderFromRequest : " + ex.GetBaseException().Message);
                oLogger.LogErrorMessage("Stack Trace : " + ex.StackTrace);
                throw;
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// Check if the LoginID exists in Pelrorio System
        /// </summary>
        /// <param name="loginID">Login ID to verify</param>
        /// <returns>TRUE/FALSE</returns>
        public bool IF_LoginID_Exists(string loginID)
        {
            StringBuilder sb = new StringBuilder();
            DataTable dt = new DataTable("DUMMY");
            try
            {
                // The C# literal "\\\\" is two backslash characters, so a login sent with a
                // doubled separator is collapsed to a single one before lookup.
                loginID = loginID.Replace("\\\\", "\\");
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                sb.AppendLine(" select * from  ");
                sb.AppendLine(" " + PELRORIO_DBN.Instance().CommonDBName + "..Login " + DB_Com_Methods.WNLC());
                // Doubling single quotes keeps the ID inside the SQL string literal; for example,
                // O'Neil becomes O''Neil.
                sb.AppendLine(" where  l_id = '" + loginID.Replace("'", "''") + "' ");

                // True when at least one Login row has this l_id.
                if (oConn.GetDataTable(sb.ToString()).Rows.Count > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error while IF_LoginID_Exists : " + ex.GetBaseException().Message);
                oLogger.LogErrorMessage("Stack Trace : " + ex.StackTrace);
                // The error is logged first, then rethrown as a FaultException carrying only the
                // innermost message, so service clients receive a fault rather than the raw
                // exception.
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                sb = null;
            }

        }

        /// <summary>
        /// Check if Entity code exists in PelroRio
        /// </summary>
        /// <param name="loginID">Login ID</param>
        /// <param name="EntityCode">Entity Code</param>
        /// <returns>TRUE/FALSE</returns>
        public bool IF_EntityCode_Exists(string loginID, string EntityCode)
        {
            StringBuilder sb = new StringBuilder();
            DataTable dt = new DataTable("DUMMY");
            try
            {
                loginID = loginID.Replace("\\\\", "\\");
                IFINIQDBAccess oDBConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                sb.AppendLine(" select entity_code from  ");
                sb.AppendLine(" " + PELRORIO_DBN.Instance().CommonDBName + "..Entity_Master " + DB_Com_Methods.WNLC());
                // The subquery looks up the login's entity id, and the outer query maps that id to
                // its entity_code.
                sb.AppendLine(" where entity_id = (select Login_Entity_Id from  Login where l_id = '" + loginID.Replace("'", "''") + "') ");
                dt = oDBConn.GetDataTable(sb.ToString());
                if (dt.Rows.Count > 0)
                {
                    // Only the first row is compared, with an exact, case-sensitive match. A null
                    // EntityCode throws here and ends up as a FaultException.
                    if (dt.Rows[0]["entity_code"].ToString() == EntityCode.ToString())
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    // An unknown login, or a login with no entity row, yields false.
                    return false;
                }
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error while IF_EntityCode_Exists : " + ex.GetBaseException().Message);
                oLogger.LogErrorMessage("Stack Trace : " + ex.StackTrace);
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                sb = null;
            }
        }
    }
}
