/*
 * Data access for the pre-trade service against the common database. Each method obtains a fresh
 * accessor from the database factory, builds its parameters, runs one stored procedure or query
 * and returns the raw result. On failure it logs the message through the supplied logger and
 * rethrows. Begin and end debug symbols bracket each call in the log. The connection and parameter
 * fields are instance state rewritten by every call, so an instance serves one call at a time; the
 * service creates a new one per operation.
 */
using System;
using System.Data;
using System.Text;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;

using PelroRio.SVCLib.Core.DB;
using PelroRio.SVCLib.Core.Com;
using PelroRio.SVCLib.Core.Util;

using PelroRio.DataContracts.JBPM_PreTrade;

namespace PelroRio.Services.JBPM_PreTrade
{
    public class DB_JBPM_PreTrade
    {
        /// <summary>
        /// Rebuilt by each method just before its stored-procedure call; nothing reads it
        /// afterwards.
        /// </summary>
        private List<System.Data.IDbDataParameter> ParamList;
        /// <summary>
        /// Set from the factory at the start of each method and reset to null in the finally
        /// blocks, except after the API key read.
        /// </summary>
        private IFINIQDBAccess oConn;


        /// <summary>
        /// Returns the mapping rows for one template, event, product and entity exactly as the
        /// stored procedure produces them.
        /// </summary>
        internal DataTable DB_Get_JBPMPreTrade_TemplateMapping(string TemplateCode, string EventCode, string ProductCode, long EntityID, InterfaceLogger oLogger)
        {
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                DataTable dtData = new DataTable();
                this.oConn = PELRORIO_DB_FACTORY.CreateFactory()
                        .GetAccessor(DBN.CommonDBName);

                this.ParamList = new List<IDbDataParameter>();
                ParamList.Add(new SqlParameter("@TemplateCode", TemplateCode));
                ParamList.Add(new SqlParameter("@EventCode", EventCode));
                ParamList.Add(new SqlParameter("@ProductCode", ProductCode));
                // EntityID is sent as its decimal string, e.g. 42 becomes "42", so the parameter
                // is inferred as text rather than a numeric type.
                ParamList.Add(new SqlParameter("@EntityID", EntityID.ToString()));

                dtData = this.oConn.GetDataTableFromStProc("USP_Get_JBPMPreTrade_TemplateMapping", ParamList.ToArray());
                return dtData;
            }
            catch (Exception Ex)
            {
                if (oLogger != null)
                {
                    oLogger.LogErrorMessage(string.Format("JBPM PreTrade :: Error occurred in DB_Get_JBPMPreTrade_TemplateMapping. Error message: {0}", Ex.Message));
                }

                throw Ex;
            }
            finally
            {
                // Runs on success and failure alike, so the end symbol and the accessor reset
                // happen even after a rethrow.
                oLogger.WriteMethodEndDebugSymbol();
                oConn = null;
            }
        }
        /// <summary>
        /// Saves the five response fields with the murex code. It returns the accessor's boolean
        /// result for the stored procedure.
        /// </summary>
        internal bool DB_SaveCounterpartyDetails(PreTradeResponse preTradeResponse, string murexCode, InterfaceLogger oLogger)
        {
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();

                this.oConn = PELRORIO_DB_FACTORY.CreateFactory()
                        .GetAccessor(DBN.CommonDBName);

                this.ParamList = new List<IDbDataParameter>();
                ParamList.Add(new SqlParameter("@AgreementType", preTradeResponse.typeOfAgreement));
                ParamList.Add(new SqlParameter("@CdfId", preTradeResponse.cdfId));
                ParamList.Add(new SqlParameter("@DistributionCode", preTradeResponse.distributorCode));
                ParamList.Add(new SqlParameter("@CdfStatus", preTradeResponse.cdfStatus));
                ParamList.Add(new SqlParameter("@DistributionAgreement", preTradeResponse.distributionAgreement));
                ParamList.Add(new SqlParameter("@MurexCode", murexCode));

                string spName = "USP_SavePreTrade_CounterpartyDetails";
                return oConn.ExecuteStoredProc(spName, ParamList.ToArray());
            }
            catch (Exception Ex)
            {
                if (oLogger != null)
                {
                    oLogger.LogErrorMessage(string.Format("JBPM PreTrade :: Error occurred in DB_SaveCounterpartyDetails. Error message: {0}", Ex.Message));
                }

                throw Ex;
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();

                oConn = null;
            }
        }
        /// <summary>
        /// Reads every counterparty row. Returns the table only when it has at least one row,
        /// otherwise null, so callers test for null rather than for an empty table.
        /// </summary>
        internal DataTable DB_GetCounterpartyDetails_FromClientSetup(InterfaceLogger oLogger)
        {
            DataTable dtData = null;
            bool IsSuccessResponse = false;
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();

                dtData = new DataTable();
                this.oConn = PELRORIO_DB_FACTORY.CreateFactory()
                       .GetAccessor(DBN.CommonDBName);

                // The procedure takes no parameters, so a null array is passed.
                dtData = this.oConn.GetDataTableFromStProc("USP_GetCounterpartyDetails", null);
                if (dtData != null && dtData.Rows.Count > 0)
                {
                    IsSuccessResponse = true;
                }

                // Example: 3 rows return the table; 0 rows or a null table return null.
                return IsSuccessResponse ? dtData : null;
            }
            catch (Exception Ex)
            {
                dtData = null;

                if (oLogger != null)
                {
                    oLogger.LogErrorMessage(string.Format("JBPM PreTrade :: Error occurred in DB_GetMurexCodes_FromClientSetup. Error message: {0}", Ex.Message));
                }

                throw Ex;
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();

                oConn = null;
            }
        }
        /// <summary>
        /// Reads the API key as one string by calling the Get_JBPM_APIKey table function with an
        /// empty argument. There is no finally block, so the end debug symbol is not written and
        /// oConn keeps the accessor after the call.
        /// </summary>
        internal String DB_GetJBPM_PreTrade_ApiKey(InterfaceLogger oLogger)
        {
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();

                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                StringBuilder strSQL = new StringBuilder();

                strSQL.AppendLine("SELECT * FROM Get_JBPM_APIKey('')");
                
                return oConn.ExecuteStringScalar(strSQL.ToString(), "");
            }
            catch (Exception Ex)
            {
                if (oLogger != null)
                {
                    oLogger.LogErrorMessage(string.Format("JBPM PreTrade :: Error occurred in DB_GetJBPM_PreTrade_ApiKey. Error message: {0}", Ex.Message));
                }

                throw Ex;
            }
        }
    }
}
