/*
 * Reads data from the common database through stored procedures, one procedure per method, and
 * returns each result as a DataTable. Every method gets a new accessor for DBN.CommonDBName from a
 * new factory, builds string IN parameters from its arguments, and calls its procedure by name.
 * The only shared state is the logger passed to the constructor. When a call fails, most methods
 * log the inner exception, or the exception itself when there is none, and throw a new Exception
 * carrying only the message. The two template fetches instead throw the innermost exception
 * without logging.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using PelroRio.NDLib.Core.Com;
using PelroRio.SVCLib.Core.DB;

namespace PelroRio.Services.JSONTransformer
{
    internal class DB_JSONTransformer
    {
        /// <summary>
        /// Set only by the constructor. It is used by the catch blocks and by the begin marker in
        /// DB_getDefaultUCPMetaData. DB_Get_InitEXP_Data and DB_Get_PelriVo_Data never touch it.
        /// </summary>
        private Logger oLogger = null;

        public DB_JSONTransformer(Logger dbLogger)
        {
            oLogger = dbLogger;
        }

        internal DataTable DB_Get_PelriVo_ProductPriceProvider_Data(string priceProvider)
        {
            try
            {
                IDbDataParameter[] parameters;
                // A new accessor is created on each call, so nothing is cached between calls or
                // shared across methods.
                IFINIQDBAccess AccessModule = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                parameters = new IDbDataParameter[1]
                           {
                              AccessModule.GetINParameter("@PriceProvider", priceProvider, DbType.String)
                           };
                // The DataTable from the procedure is returned as it is, so its columns are
                // whatever usp_Get_PelriVo_ProductPriceProvider_Data yields for the one provider
                // code.
                return AccessModule.GetDataTableFromStProc("usp_Get_PelriVo_ProductPriceProvider_Data", parameters);
            }
            catch (Exception ex)
            {
                // The log line reads ex.InnerException, or the exception itself when there is no
                // inner exception.
                oLogger.LogErrorMessage("Error in function 'DB_GetRFQDetails' " + (ex.InnerException ?? ex).ToString());
                // Only ex.Message passes into the new Exception. The full text of the exception,
                // including its type and stack trace, reaches only the log line above.
                throw new Exception(ex.Message);
            }
        }

        internal DataTable DB_fetch_AppTable_Schema(string productName, string MessageDirection, string MessageType, string PP_Code)
        {
            try
            {
                IDbDataParameter[] parameters;
                IFINIQDBAccess AccessModule = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                // Four string parameters are sent: product name, message type, message direction
                // and price-provider code. Each is labelled with its own @ name.
                parameters = new IDbDataParameter[4]
                           {
                              AccessModule.GetINParameter("@productName", productName, DbType.String),
                              AccessModule.GetINParameter("@Message_Type", MessageType, DbType.String),
                              AccessModule.GetINParameter("@Message_Direction", MessageDirection, DbType.String),
                              AccessModule.GetINParameter("@Price_Provider", PP_Code, DbType.String)
                           };
                return AccessModule.GetDataTableFromStProc("usp_fetchAppTableSchema", parameters);
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'DB_fetch_AppTable_Schema' " + (ex.InnerException ?? ex).ToString());
                throw new Exception(ex.Message);
            }
        }

        internal DataTable DB_getRFQ_ResponseDetails_MessageID_Data(string messageID)
        {
            try
            {
                IDbDataParameter[] parameters;
                IFINIQDBAccess AccessModule = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                parameters = new IDbDataParameter[4];
                parameters[0] = AccessModule.GetINParameter("@MessageID", messageID, DbType.String);
                return AccessModule.GetDataTableFromStProc("usp_Fetch_RFQ_Response_Details_Email_XML", parameters);
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'DB_fetch_AppTable_Schema' " + (ex.InnerException ?? ex).ToString());
                throw new Exception(ex.Message);
            }
        }

        internal DataTable DB_Get_InitEXP_Data(string strTemplate)
        {
            DataTable dtFillGridDetail = new DataTable("DtFillGridDetail");
            IFINIQDBAccess AccessModule = null;
            IDbDataParameter[] arrParams = null;
            try
            {
                arrParams = new IDbDataParameter[1];
                AccessModule = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                arrParams[0] = AccessModule.GetINParameter("@Template", strTemplate, DbType.String);
                dtFillGridDetail = AccessModule.GetDataTableFromStProc("Usp_FetchInitEXP", arrParams);
                return dtFillGridDetail;
            }
            catch (Exception ex)
            {
                // GetBaseException follows InnerException down to the innermost exception, and
                // that exception is thrown without logging. The caller therefore sees the root
                // cause rather than any wrapper around it.
                throw ex.GetBaseException();
            }
            finally
            {
                arrParams = null;
                AccessModule = null;
                if (dtFillGridDetail != null)
                    dtFillGridDetail.Dispose();
            }
        }

        internal DataTable DB_Get_PelriVo_Data(string strTemplate, string strDataType)
        {
            DataTable dtFillGridDetail = new DataTable("DtFillGridDetail");
            IFINIQDBAccess AccessModule = null;
            IDbDataParameter[] arrParams = null;
            try
            {
                // This is the same template lookup as DB_Get_InitEXP_Data, with a second @DataType
                // value and a different procedure, Usp_FetchPelriVoScript.
                arrParams = new IDbDataParameter[2];
                AccessModule = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                arrParams[0] = AccessModule.GetINParameter("@Template", strTemplate, DbType.String);
                arrParams[1] = AccessModule.GetINParameter("@DataType", strDataType, DbType.String);
                dtFillGridDetail = AccessModule.GetDataTableFromStProc("Usp_FetchPelriVoScript", arrParams);
                return dtFillGridDetail;
            }
            catch (Exception ex)
            {
                throw ex.GetBaseException();
            }
            finally
            {
                arrParams = null;
                AccessModule = null;
                if (dtFillGridDetail != null)
                    dtFillGridDetail.Dispose();
            }
        }

        internal DataTable DB_getXMLFromApp(string messageID, string rowSequence, string mode)
        {
            try
            {
                IDbDataParameter[] parameters;
                IFINIQDBAccess AccessModule = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                // The message ID, row sequence and mode all go in as strings, so callers must pass
                // the row sequence already formatted as text.
                parameters = new IDbDataParameter[3]
                           {
                              AccessModule.GetINParameter("@MessageID", messageID, DbType.String),
                              AccessModule.GetINParameter("@rowSequence", rowSequence, DbType.String),
                              AccessModule.GetINParameter("@Mode", mode, DbType.String)
                           };
                return AccessModule.GetDataTableFromStProc("usp_Fetch_RFQ_ResponseDetails_Email_V2", parameters);
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'DB_getXMLFromApp' " + (ex.InnerException ?? ex).ToString());
                throw new Exception(ex.Message);
            }
        }

        internal DataTable DB_getDefaultUCPMetaData(string templateCode)
        {
            try
            {
                // A method-begin debug marker is written before the query. No other method in this
                // class writes one.
                oLogger.WriteMethodBeginDebugSymbol();
                List<IDbDataParameter> parameters = new List<IDbDataParameter>();
                IFINIQDBAccess AccessModule = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                parameters.Add(AccessModule.GetINParameter("@templateCode", templateCode, DbType.String));
                // The parameter list is converted with ToArray because GetDataTableFromStProc
                // takes an array, as the other methods here build directly.
                return AccessModule.GetDataTableFromStProc("USP_Deafult_UCPMetaData_InterfaceLink", parameters.ToArray());
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'DB_getDefaultUCPColumn' " + (ex.InnerException ?? ex).ToString());
                throw new Exception(ex.Message);
            }
        }

    }
}
