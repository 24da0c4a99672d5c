/*
 * Runs the stored procedures the email pre-processor needs against the common database and returns
 * each result as a DataTable. Every method gets a new accessor from the factory, binds its string
 * arguments as IN parameters and runs one procedure. The only shared state is the logger passed to
 * the constructor. Failures are handled in two ways. Most methods log the inner exception, or the
 * exception itself if there is none, and then throw a plain Exception that carries only the outer
 * message. The two template lookups skip logging and rethrow the innermost exception.
 */
using PelroRio.NDLib.Core.Com;
using PelroRio.SVCLib.Core.Com;
using PelroRio.SVCLib.Core.DB;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace PelroRio.Services.EmailPreProcessorWrapper
{
    class DB_EmailPreProcessorWrapper
    {
        Logger oLogger;
        /// <summary>
        /// The logger must be non-null, because the catch blocks that log call into it directly.
        /// </summary>
        public DB_EmailPreProcessorWrapper (Logger dbLogger)
        {
            this.oLogger = dbLogger;
        }
        /// <summary>
        /// Returns the product and price-provider rows for one price-provider code.
        /// </summary>
        internal DataTable DB_Get_PelriVo_ProductPriceProvider_Data(string priceProvider)
        {
            try
            {
                IFINIQDBAccess sqlAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                IDbDataParameter[] parameters = new IDbDataParameter[1];
                parameters[0] = sqlAccessor.GetINParameter("@PriceProvider", priceProvider, DbType.String);
                
                return sqlAccessor.GetDataTableFromStProc("usp_Get_PelriVo_ProductPriceProvider_Data", parameters);
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'DB_GetRFQDetails' " + (ex.InnerException ?? ex).ToString());
                // The caller gets only the message text; the exception type and stack trace
                // survive only in the log entry written just above.
                throw new Exception(ex.Message);
            }
        }

        internal DataTable DB_fetch_AppTable_Schema(string productName, string MessageDirection, string MessageType, string PP_Code)
        {
            try
            {
                IFINIQDBAccess sqlAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                IDbDataParameter[] parameters = new IDbDataParameter[4];
                parameters[0] = sqlAccessor.GetINParameter("@productName", productName, DbType.String);
                parameters[1] = sqlAccessor.GetINParameter("@Message_Type", MessageType, DbType.String);
                parameters[2] = sqlAccessor.GetINParameter("@Message_Direction", MessageDirection, DbType.String);
                parameters[3] = sqlAccessor.GetINParameter("@Price_Provider", PP_Code, DbType.String);
                return sqlAccessor.GetDataTableFromStProc("usp_fetchAppTableSchema", parameters);
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'DB_fetch_AppTable_Schema' " + (ex.InnerException ?? ex).ToString());
                throw new Exception(ex.Message);
            }
        }

        /// <summary>
        /// Fetches response details for one message ID through
        /// usp_Fetch_RFQ_Response_Details_Email_XML.
        /// </summary>
        internal DataTable DB_getRFQ_ResponseDetails_MessageID_Data(string messageID)
        {
            try
            {
                IFINIQDBAccess sqlAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                IDbDataParameter[] parameters = new IDbDataParameter[4];
                parameters[0] = sqlAccessor.GetINParameter("@MessageID", messageID, DbType.String);
                return sqlAccessor.GetDataTableFromStProc("usp_Fetch_RFQ_Response_Details_Email_XML", parameters);
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'DB_fetch_AppTable_Schema' " + (ex.InnerException ?? ex).ToString());
                throw new Exception(ex.Message);
            }
        }

        /// <summary>
        /// Looks up one template through Usp_FetchInitEXP. Unlike the methods above, a failure here
        /// is not logged before it leaves.
        /// </summary>
        internal DataTable DB_Get_InitEXP_Data(string strTemplate)
        {
            DataTable dtTemp = new DataTable("DtFillGridDetail");
            IDbDataParameter[] daramArr = null;
            IFINIQDBAccess oGridFeedSql;
            try
            {
                daramArr = new IDbDataParameter[1];
                oGridFeedSql = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                daramArr[0] = oGridFeedSql.GetINParameter("@Template", strTemplate, DbType.String);

                // The empty table created above is replaced by the procedure's result.
                dtTemp = oGridFeedSql.GetDataTableFromStProc("Usp_FetchInitEXP", daramArr);
                return dtTemp;
            }
            catch (Exception ex)
            {
                // GetBaseException walks down InnerException to the innermost exception. A wrapped
                // database error therefore reaches the caller as the database error itself.
                throw ex.GetBaseException();
            }
            finally
            {
                daramArr = null;
                oGridFeedSql = null;
                if (dtTemp != null)
                    dtTemp.Dispose();
            }
        }
        /// <summary>
        /// Same pattern as DB_Get_InitEXP_Data, with a data-type filter added, run through
        /// Usp_FetchPelriVoScript.
        /// </summary>
        internal DataTable DB_Get_PelriVo_Data(string strTemplate , string strDataType)
        {
            DataTable dtTemp = new DataTable("DtFillGridDetail");
            IDbDataParameter[] daramArr = null;
            IFINIQDBAccess oGridFeedSql;
            try
            {
                daramArr = new IDbDataParameter[2];
                oGridFeedSql = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                daramArr[0] = oGridFeedSql.GetINParameter("@Template", strTemplate, DbType.String);
                daramArr[1] = oGridFeedSql.GetINParameter("@DataType", strDataType, DbType.String);
                dtTemp = oGridFeedSql.GetDataTableFromStProc("Usp_FetchPelriVoScript", daramArr);
                return dtTemp;
            }
            catch (Exception ex)
            {
                throw ex.GetBaseException();
            }
            finally
            {
                daramArr = null;
                oGridFeedSql = null;
                if (dtTemp != null)
                    dtTemp.Dispose();
            }
        }

        /// <summary>
        /// Fetches stored response or email data for one message, narrowed by row sequence and
        /// mode. All three values are passed as strings, so an empty string is sent as an empty
        /// value.
        /// </summary>
        internal DataTable DB_getXMLFromApp(string messageID, string rowSequence, string mode)
        {
            try
            {
                IFINIQDBAccess sqlAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                IDbDataParameter[] parameters = new IDbDataParameter[3];
                parameters[0] = sqlAccessor.GetINParameter("@MessageID", messageID, DbType.String);
                parameters[1] = sqlAccessor.GetINParameter("@rowSequence", rowSequence, DbType.String);
                parameters[2] = sqlAccessor.GetINParameter("@Mode", mode, DbType.String);
                return sqlAccessor.GetDataTableFromStProc("usp_Fetch_RFQ_ResponseDetails_Email_V2", parameters);
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'DB_getXMLFromApp' " + (ex.InnerException ?? ex).ToString());
                throw new Exception(ex.Message);
            }
        }

        /// <summary>
        /// Gets the default UCP metadata rows for a template code. This is the only method here
        /// that writes a method-begin debug marker.
        /// </summary>
        internal DataTable DB_getDefaultUCPMetaData(string templateCode)
        {
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                List<IDbDataParameter> parameters = new List<IDbDataParameter>();

                IFINIQDBAccess sqlAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                parameters.Add(sqlAccessor.GetINParameter("@templateCode", templateCode, DbType.String));
                
                return sqlAccessor.GetDataTableFromStProc("USP_Deafult_UCPMetaData_InterfaceLink", parameters.ToArray());
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'DB_getDefaultUCPColumn' " + (ex.InnerException ?? ex).ToString());
                throw new Exception(ex.Message);
            }
        }
    }
}
