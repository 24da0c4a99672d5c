/*
 * Reads and updates internal FIX session, price provider, message mapping and credential data in
 * the common database by calling stored procedures. Each method gets its accessor from the factory
 * on every call, so no connection state is kept between calls; only the logger passed at
 * construction is shared. Three read methods log the innermost exception message and return null
 * on any failure, so callers must treat null as a failed read. The session update and the
 * message-mapping lookup pass exceptions on to the caller instead.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Data.SqlClient;

using PelroRio.SVCLib;
using PelroRio.SVCLib.Core.DB;
using PelroRio.NDLib.Core.Com;
namespace PelroRio.Services.DB
{
    internal class DBFIXRFS
    {
        /// <summary>
        /// Set once by the constructor and used by the error paths; only the session update checks
        /// it for null before logging.
        /// </summary>
        Logger oLogger;
        internal DBFIXRFS(Logger oLog)
        {
            oLogger = oLog;
        }

        /// <summary>
        /// Runs usp_Get_Internal_FIX_Session_details with no parameters and returns its result
        /// table, or null after logging if the factory, the accessor or the procedure call throws.
        /// </summary>
        internal DataTable getInternalFIXSessionDetails()
        {
            IDbDataParameter[] sqlPara = new IDbDataParameter[1];
            try
            {
                IFinIQDBFactory dbFactory = PELRORIO_DB_FACTORY.CreateFactory();
                IFINIQDBAccess dbAcess = dbFactory.GetAccessor(DBN.CommonDBName);

                // Null is passed in place of a parameter array because the procedure is called
                // without arguments.
                return dbAcess.GetDataTableFromStProc("usp_Get_Internal_FIX_Session_details", null);
            }
            catch (Exception ex)
            {
                // GetBaseException walks down to the innermost exception, so the logged text is
                // the root cause rather than a wrapper's message.
                oLogger.LogErrorMessage(ex.GetBaseException().Message);
                return null;
            }
            finally { }
        }


        /// <summary>
        /// Follows the same pattern as the session read: usp_Get_Price_Provider_Details is called
        /// with no arguments, and the method returns null after logging on failure.
        /// </summary>
        internal DataTable getPriceProviderDetails()
        {
            try
            {
                IFinIQDBFactory dbFactory = PELRORIO_DB_FACTORY.CreateFactory();
                IFINIQDBAccess dbAcess = dbFactory.GetAccessor(DBN.CommonDBName);

                return dbAcess.GetDataTableFromStProc("usp_Get_Price_Provider_Details", null);
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage(ex.GetBaseException().Message);
                return null;
            }
            finally { }
        }

        /// <summary>
        /// Writes the session ID and status for the internal FIX session row identified by ID and
        /// returns the procedure call's boolean result. On an exception it logs the error when a
        /// logger exists and throws a wrapping exception instead of returning false.
        /// </summary>
        internal bool DB_Update_Internal_FIX_Session_SeesionID_And_Status(string ID, string SessionID, string SessionStatus)
        {
            // The accessor is obtained before the try block, so a failure in the factory or in
            // GetAccessor escapes unlogged and unwrapped.
            IFINIQDBAccess dbaccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            IDbDataParameter[] sqlPara = new IDbDataParameter[3];

            try
            {
                sqlPara[0] = new SqlParameter("@ID", ID);
                sqlPara[1] = new SqlParameter("@SessionID", SessionID);
                sqlPara[2] = new SqlParameter("@SessionStatus", SessionStatus);

                // ToArray returns an IDbDataParameter array, which array covariance lets be held
                // as object[] for ExecuteStoredProc.
                object[] ObjParam = sqlPara.ToArray<IDbDataParameter>();

                if (dbaccess.ExecuteStoredProc("usp_Update_Internal_FIX_SeesionID_And_Status", ObjParam))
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
                if (oLogger != null)
                {
                    oLogger.LogErrorMessage("Error in function 'DB_Update_Internal_FIX_Session_SeesionID_And_Status' " + ex.Message);
                }
                // The rethrown exception carries the inner exception's text (the exception's own
                // when it has none) and keeps the original as its inner exception.
                throw new Exception((ex.InnerException ?? ex).ToString(), ex);
            }
            finally
            {
                dbaccess = null;
            }

        }
        
        /// <summary>
        /// Looks up FIX message mapping rows for a sell-side code, buy-side ID, product type, asset
        /// class, event and sub-template. Each value is bound as a string input parameter, and any
        /// exception is rethrown without logging.
        /// </summary>
        internal DataTable DB_Get_FIXMessageMapping(string PPCode, string EntityID, string ProductType, string SubTemplate, string AssetType, string EventType)
        {
            IFINIQDBAccess oPELRORIO_Acess;
            List<IDbDataParameter> lstSQLParams = new List<IDbDataParameter>();
            DataTable dt = new DataTable();

            try
            {
                oPELRORIO_Acess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                    // PPCode, EntityID and ProductType go under the plural names @SellSideCodes,
                    // @BuySideIDs and @ProductTypes, and AssetType goes under @AssetClass; the
                    // procedure's parameter names must match these.
                    lstSQLParams.Add(oPELRORIO_Acess.GetINParameter("@SellSideCodes", PPCode, DbType.String));
                    lstSQLParams.Add(oPELRORIO_Acess.GetINParameter("@BuySideIDs", EntityID, DbType.String));
                    lstSQLParams.Add(oPELRORIO_Acess.GetINParameter("@ProductTypes", ProductType, DbType.String));
                    lstSQLParams.Add(oPELRORIO_Acess.GetINParameter("@AssetClass", AssetType, DbType.String));
                    lstSQLParams.Add(oPELRORIO_Acess.GetINParameter("@Event", EventType, DbType.String));
                    lstSQLParams.Add(oPELRORIO_Acess.GetINParameter("@SubTemplate", SubTemplate, DbType.String));



                    return oPELRORIO_Acess.GetDataTableFromStProc("usp_Get_FIXMessageMapping", lstSQLParams.ToArray());                
            }
            catch (Exception ex)
            {
                // Rethrows the same exception object with no logging here, so the caller is
                // responsible for reporting it.
                throw ex;
            }
            finally
            {
                oPELRORIO_Acess = null;
            }
        }

        internal DataTable getCounterpartyCredentalsDetails(string ID)
        {
            try
            {
                IFinIQDBFactory dbFactory = PELRORIO_DB_FACTORY.CreateFactory();
                IFINIQDBAccess dbAcess = dbFactory.GetAccessor(DBN.CommonDBName);
                IDbDataParameter[] sqlParam = new IDbDataParameter[1];

                sqlParam[0] = new SqlParameter("@MapID", ID);

                return dbAcess.GetDataTableFromStProc("usp_Get_Internal_FIX_Credentials_details", sqlParam);
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage(ex.GetBaseException().Message);
                return null;
            }
            finally { }
        }
    }
}
