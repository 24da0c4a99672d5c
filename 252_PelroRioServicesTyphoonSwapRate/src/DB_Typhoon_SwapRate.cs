/*
 * Wraps the stored procedures and SQL function behind the swap rate service. Each method opens an
 * accessor on the common database through the factory, runs one call and hands back its raw
 * result. The service class creates a new instance before each call and passes in its logger,
 * which each method uses to mark entry and exit and to record the error message before rethrowing.
 * The accessor and parameter list live in fields that each method overwrites, and every method
 * except the API key lookup clears the accessor in a finally block.
 */
using PelroRio.SVCLib.Core.DB;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Text;

namespace PelroRio.Services.Typhoon_SwapRate
{
    public class DB_Typhoon_SwapRate
    {
        #region "Private Variables"

        /// <summary>
        /// Rebuilt by each method that takes parameters; it holds only the parameters for the one
        /// stored procedure call in progress.
        /// </summary>
        private List<IDbDataParameter> ParamList;
        private IFINIQDBAccess oConn;
        StringBuilder strSQL = new StringBuilder();
        #endregion

        #region "Public methods"

        /// <summary>
        /// Returns the template mapping rows as a DataTable straight from the stored procedure,
        /// with no check on the row count; the service layer converts the rows into contract
        /// objects.
        /// </summary>
        internal DataTable DB_Get_TyphoonSwapRate_TemplateMapping(string TemplateCode, string EventCode, string ProductCode, long EntityID, InterfaceLogger oLogger)
        {
            DataTable returnTable;
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                returnTable = new DataTable();

                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                // SQL Server matches these names against the procedure's parameters; EntityID is
                // sent as its decimal string, so 42 becomes "42".
                ParamList = new List<IDbDataParameter>
                {
                    new SqlParameter("@TemplateCode", TemplateCode),
                    new SqlParameter("@EventCode", EventCode),
                    new SqlParameter("@ProductCode", ProductCode),
                    new SqlParameter("@EntityID", EntityID.ToString()),
                };

                returnTable = oConn.GetDataTableFromStProc("USP_Get_TyphoonSwapRate_TemplateMapping", ParamList.ToArray());

                return returnTable;
            }
            catch (Exception ex)
            {
                if (oLogger != null) oLogger.LogErrorMessage(string.Format("Typhoon SwapRate :: Error occurred in DB_Get_TyphoonSwapRate_TemplateMapping. Error message: {0}", ex.Message));

                throw ex;
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
                oConn = null;
            }
        }

        internal bool DB_SaveCounterpartyDetails(DataTable swapRateResponses, InterfaceLogger oLogger)
        {
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                ParamList = new List<IDbDataParameter>();
                // The whole DataTable goes as one table-valued parameter, so all responses are
                // saved in a single procedure call.
                ParamList.Add(new SqlParameter("@udt_SwapRateInfo", swapRateResponses));

                // The accessor's bool is passed back to the caller, but the service layer does not
                // inspect it.
                return oConn.ExecuteStoredProc("USP_SaveSwapRateInfo", ParamList.ToArray());
            }
            catch (Exception ex)
            {
                if (oLogger != null) oLogger.LogErrorMessage(string.Format("Typhoon SwapRate :: Error occurred in DB_SaveCounterpartyDetails. Error message: {0}", ex.Message));

                throw ex;
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
                oConn = null;
            }
        }

        internal DataTable DB_GetSwapRateGenerator_CommonData(InterfaceLogger oLogger)
        {
            DataTable dt;
            bool retValue = false;
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                dt = new DataTable();

                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                // The procedure is called with no parameters.
                dt = oConn.GetDataTableFromStProc("USP_GetCommonData_ForSwapRateGenerator", null);

                // A null result and an empty table both end as null, so callers see a single "no
                // data" case: zero rows returns null, and three rows returns the table.
                if (dt != null && dt.Rows.Count > 0)
                {
                    retValue = true;
                }

                if (retValue)
                    return dt;
                return null;
            }
            catch (Exception ex)
            {
                dt = null;

                if (oLogger != null) oLogger.LogErrorMessage(string.Format("Typhoon SwapRate :: Error occurred in DB_GetSwapRateGenerator_CommonData. Error message: {0}", ex.Message));

                throw ex;
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
                oConn = null;
            }
        }

        internal string DB_GetTyphoon_SwapRate_ApiKey(InterfaceLogger oLogger)
        {
            string strReturnValue;
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                // The StringBuilder is recreated so that text from an earlier call on this
                // instance is not prepended to the query.
                strSQL = new StringBuilder();
                strSQL.AppendLine("SELECT * FROM Get_Typhoon_Correlation_APIKey('')");
                // Returns the single string value produced by the function query.
                strReturnValue = oConn.ExecuteStringScalar(strSQL.ToString(), "");

                return strReturnValue;
            }
            catch (Exception ex)
            {
                if (oLogger != null) oLogger.LogErrorMessage(string.Format("Typhoon SwapRate :: Error occurred in DB_GetTyphoon_SwapRate_ApiKey. Error message: {0}", ex.Message));

                throw ex;
            }
        }

        #endregion
    }
}
