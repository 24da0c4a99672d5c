/*
 * Runs SQL Server stored procedures and functions through accessors from PELRORIO_DB_FACTORY and
 * returns their results as a string, a DataTable or a bool. Each call rebuilds the shared instance
 * fields objDBAcc and oparam, and some calls also use strSQL; many methods set these fields back
 * to null in their finally blocks. The three generic methods take a DC_GenericDataContract array
 * in which the first entry's Param1 names the target database and every later entry is a named
 * string parameter. Several methods log the exception message, any inner message and sometimes the
 * stack trace before rethrowing, so callers still receive the original exception.
 */
using PelroRio.NDLib.Core.Com;
using PelroRio.SVCLib.Core.DB;
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Text.RegularExpressions;

namespace PelroRio.Services.CustAllocSimulation
{
    internal partial class DBCustAllocSim
    {
        private static readonly Regex SqlParamNamePattern = new Regex(@"^@?\w+$");
        /// <summary>
        /// Accepts only word characters, dots and square brackets, so "dbo.[fnRates]" passes but
        /// "fn()" or a name containing spaces fails; used for table-valued function names.
        /// </summary>
        private static readonly Regex SqlObjectNamePattern = new Regex(@"^[\w\.\[\]]+$");

        /// <summary>
        /// Returns the first column of the first row that USPGetProductNoteMasterId yields for the
        /// ticker, or an empty string when the accessor returns no table or a table with zero rows.
        /// </summary>
        internal string DB_GetProductNoteMasterId(string Ticker)
        {
            try
            {
                objDBAcc = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                oparam = new List<IDbDataParameter>();
                oparam.Add(objDBAcc.GetINParameter("@Ticker", Ticker, DbType.String));
                DataTable objDT = objDBAcc.GetDataTableFromStProc("USPGetProductNoteMasterId", oparam.ToArray());
                if (objDT != null && objDT.Rows.Count > 0)
                {
                    // ToString turns a database NULL in that cell into an empty string as well, so
                    // callers cannot tell a NULL value from a missing row.
                    return objDT.Rows[0][0].ToString();
                }
                else return string.Empty;
            }
            catch (Exception ex) { throw; }
            finally
            {
                // Clears the shared fields so later calls start without a leftover accessor;
                // strSQL is unused here but is cleared anyway.
                strSQL = null;
                objDBAcc = null;
            }
        }

        /// <summary>
        /// Passes the seven arguments as named parameters to USPGetBankSpread and returns the
        /// resulting table as the accessor gives it, with no row checks. Any exception is logged,
        /// with its inner message if present, and then rethrown.
        /// </summary>
        internal DataTable DB_GetBankSpread(int EntityId, string Segment, long CustomerId, string CurrencyPair, string SpreadType, double Notional, string Currency)
        {
            try
            {

                objDBAcc = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                oparam = new List<IDbDataParameter>();
                oparam.Add(objDBAcc.GetIntParameter("@EntityId", EntityId));
                oparam.Add(objDBAcc.GetINParameter("@Segment", Segment, DbType.String));
                // The long customer id is converted to double and sent through the accessor's
                // double-parameter helper.
                oparam.Add(objDBAcc.GetDoubleParameter("@CustomerId", Convert.ToDouble(CustomerId)));
                oparam.Add(objDBAcc.GetINParameter("@CurrencyPair", CurrencyPair, DbType.String));
                oparam.Add(objDBAcc.GetINParameter("@SpreadType", SpreadType, DbType.String));
                oparam.Add(objDBAcc.GetDoubleParameter("@Notional", Notional));
                oparam.Add(objDBAcc.GetINParameter("@Currency", Currency, DbType.String));
                DataTable objDT = objDBAcc.GetDataTableFromStProc("USPGetBankSpread", oparam.ToArray());
                return objDT;
               
            }
            catch (Exception excp)
            {
                oLogger.LogErrorMessage(excp.Message);
                if (excp.InnerException != null)
                    oLogger.LogErrorMessage(excp.InnerException.Message);
                throw;
            }
            finally
            {
            }
        }

        #region GetTradeDetailsbyTradeRef
        /// <summary>
        /// Fetches trade details from USPGetSIPTradeDetails for a single trade reference supplied
        /// as text.
        /// </summary>
        internal DataTable DB_GetSIPTradeDetails(string TradeRef)
        {
            try
            {
                objDBAcc = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                oparam = new List<IDbDataParameter>();
                // Convert.ToInt32 throws FormatException for non-numeric text and
                // OverflowException for values outside the Int32 range before any database call is
                // made. A null string becomes 0.
                oparam.Add(objDBAcc.GetDoubleParameter("@TradeRef", Convert.ToInt32(TradeRef)));
                DataTable objDT = objDBAcc.GetDataTableFromStProc("USPGetSIPTradeDetails", oparam.ToArray());
                return objDT;

            }
            catch (Exception excp)
            {
                oLogger.LogErrorMessage(excp.Message);
                if (excp.InnerException != null)
                    oLogger.LogErrorMessage(excp.InnerException.Message);
                throw;
            }
            finally
            {
            }
        }
        #endregion

        #region GENERIC DB Queries
        internal String DB_ExecGenericScalarFunction(String functionName, DC_GenericDataContract[] ParamList)
        {
            // Accumulates the comma-separated parameter names that become the function's argument
            // list in the SQL text.
            String sOutput_Param = String.Empty;
            // Log text only; it collects every name and value for the debug message written before
            // execution.
            String sInput_Params = " Parameters";
            Int32 iCount = 0;
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                strSQL = new StringBuilder();
                // Reuses an accessor already left in the shared field by an earlier call;
                // otherwise it starts with the common database. The selector below can then
                // replace it.
                objDBAcc = objDBAcc == null ? PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName) : objDBAcc;

                oparam = new List<IDbDataParameter>();
                
                if (ParamList.Length > 0)
                {
                    // The first entry's Param1 is compared in upper case against the known
                    // database keys, so "rates" and "RATES" both select the rates database. An
                    // unknown key keeps the accessor chosen above. A null Param1 in that entry
                    // throws NullReferenceException from ToUpper.
                    if (ParamList[0].Param1.ToUpper() == "PELRORIO_COMMON")
                        objDBAcc = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                    else if (ParamList[0].Param1.ToUpper() == "COLLATERAL")
                        objDBAcc = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CollateralDBName);
                    else if (ParamList[0].Param1.ToUpper() == "DEFINITION")
                        objDBAcc = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                    else if (ParamList[0].Param1.ToUpper() == "RATES")
                        objDBAcc = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.RatesDBName);
                    else if (ParamList[0].Param1.ToUpper() == "CUSTOMER")
                        objDBAcc = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CustomerDbName);
                    else if (ParamList[0].Param1.ToUpper() == "DCD")
                        objDBAcc = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
                    else if (ParamList[0].Param1.ToUpper() == "DOCGEN")
                        objDBAcc = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DOCGenDBName);
                    else if (ParamList[0].Param1.ToUpper() == "FINIQLOGINDB")
                        objDBAcc = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.LoginDBName);
                }

                // A null ParamList throws here or at the Length check above; an array holding only
                // the selector entry produces an empty argument list "()".
                foreach (DC_GenericDataContract objParam in ParamList)
                {
                    // iCount only moves from 0 to 1, so only the first entry, the database
                    // selector, is skipped; every later entry becomes a parameter.
                    if (iCount == 0)
                    {
                        iCount++;
                        continue;
                    }
                    // The name is checked before it is appended to the SQL text, because names are
                    // placed directly into the statement while values are bound as parameters.
                    if (objParam.Param1 == null || !SqlParamNamePattern.IsMatch(objParam.Param1))
                        throw new ArgumentException("Invalid parameter name: " + objParam.Param1);
                    sInput_Params += " : Parameter - " + objParam.Param1 + ", Value - " + objParam.Param2;
                    oparam.Add(objDBAcc.GetINParameter(objParam.Param1, objParam.Param2, DbType.String));
                    // Keeps the argument order identical to the array order, which must match the
                    // function's positional parameters.
                    if (String.IsNullOrEmpty(sOutput_Param))
                        sOutput_Param = objParam.Param1;
                    else
                        sOutput_Param += ", " + objParam.Param1;
                }

                oLogger.LogInformationMessage("Executing Function: " + functionName + " | Function Type: SCALAR");
                oLogger.LogDebugMessage(sInput_Params);

                // Closing brackets in the function name are doubled, so "a]b" becomes DBO.[a]]b],
                // and a null name becomes DBO.[]. The name is always placed in the dbo schema.
                strSQL.AppendLine("SELECT DBO.[" + (functionName ?? String.Empty).Replace("]", "]]") + "] (" + sOutput_Param + ") ");

                // The empty string is passed as the accessor's third argument; its meaning is
                // defined by ExecuteStringScalar.
                return objDBAcc.ExecuteStringScalar(strSQL.ToString(), oparam.ToArray(), string.Empty);
            }
            catch (Exception excp)
            {
                oLogger.LogErrorMessage(excp.Message);
                if (excp.InnerException != null)
                    oLogger.LogErrorMessage(excp.InnerException.Message);
                oLogger.LogDebugMessage(excp.StackTrace);
                throw;
            }
            finally
            {
                // Clearing objDBAcc here means the next generic call starts from the common
                // database unless its selector says otherwise.
                strSQL = null;
                objDBAcc = null;
                oparam = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        internal DataTable DB_ExecGenericTableValuedFunction(String functionName, DC_GenericDataContract[] ParamList)
        {
            String sParams = String.Empty;
            String sInput_Params = "Parameters";
            Int32 iCount = 0;
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                strSQL = new StringBuilder();

                objDBAcc = objDBAcc == null ? PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName) : objDBAcc;

                oparam = new List<IDbDataParameter>();

                if (ParamList.Length > 0)
                {
                    if (ParamList[0].Param1.ToUpper() == "PELRORIO_COMMON")
                        objDBAcc = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                    else if (ParamList[0].Param1.ToUpper() == "COLLATERAL")
                        objDBAcc = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CollateralDBName);
                    else if (ParamList[0].Param1.ToUpper() == "DEFINITION")
                        objDBAcc = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                    else if (ParamList[0].Param1.ToUpper() == "RATES")
                        objDBAcc = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.RatesDBName);
                    else if (ParamList[0].Param1.ToUpper() == "CUSTOMER")
                        objDBAcc = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CustomerDbName);
                    else if (ParamList[0].Param1.ToUpper() == "DCD")
                        objDBAcc = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
                    else if (ParamList[0].Param1.ToUpper() == "DOCGEN")
                        objDBAcc = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DOCGenDBName);
                    else if (ParamList[0].Param1.ToUpper() == "FINIQLOGINDB")
                        objDBAcc = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.LoginDBName);
                }

                foreach (DC_GenericDataContract objParam in ParamList)
                {
                    if (iCount == 0)
                    {
                        iCount++;
                        continue;
                    }
                    if (objParam.Param1 == null || !SqlParamNamePattern.IsMatch(objParam.Param1))
                        throw new ArgumentException("Invalid parameter name: " + objParam.Param1);
                    sInput_Params += " : Parameter - " + objParam.Param1 + ", Value - " + objParam.Param2;
                    oparam.Add(objDBAcc.GetINParameter(objParam.Param1, objParam.Param2, DbType.String));
                    if (String.IsNullOrEmpty(sParams))
                        sParams = objParam.Param1;
                    else
                        sParams += ", " + objParam.Param1;
                }

                oLogger.LogInformationMessage("Executing Function: " + functionName + " | Function Type: TABLE");
                oLogger.LogDebugMessage(sInput_Params);

                // The name check is skipped when functionName is null or empty; otherwise any
                // character outside the pattern raises ArgumentException before SQL is built.
                if (!String.IsNullOrEmpty(functionName) && !SqlObjectNamePattern.IsMatch(functionName))
                    throw new ArgumentException("Invalid function name: " + functionName);
                strSQL.AppendLine("SELECT * FROM " + functionName + " (" + sParams + ") ");

                // Runs the text as an ad hoc query rather than as a stored procedure, with the
                // string parameters bound by name.
                return objDBAcc.GetDataTable(strSQL.ToString(), oparam.ToArray());
            }
            catch (Exception excp)
            {
                oLogger.LogErrorMessage(excp.Message);
                if (excp.InnerException != null)
                    oLogger.LogErrorMessage(excp.InnerException.Message);
                oLogger.LogDebugMessage(excp.StackTrace);
                throw;
            }
            finally
            {
                strSQL = null;
                objDBAcc = null;
                oparam = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// Forwards the column list, schema, database, table and where clause as string parameters
        /// to USPGetValueFromTableGeneric. How the procedure combines them is decided in the
        /// database, not in this method.
        /// </summary>
        internal DataTable DB_GetValueFromTable(String ColumnList, String Schema, String Database, String Table, String WhereClause)
        {
            try
            {
                objDBAcc = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                oparam = new List<IDbDataParameter>();
                oparam.Add(objDBAcc.GetINParameter("@ColumnList", ColumnList, DbType.String));
                oparam.Add(objDBAcc.GetINParameter("@Schema", Schema, DbType.String));
                oparam.Add(objDBAcc.GetINParameter("@Database", Database, DbType.String));
                oparam.Add(objDBAcc.GetINParameter("@Table", Table, DbType.String));
                oparam.Add(objDBAcc.GetINParameter("@WhereClause", WhereClause, DbType.String));
                DataTable objDT = objDBAcc.GetDataTableFromStProc("USPGetValueFromTableGeneric", oparam.ToArray());
                return objDT;

            }
            catch (Exception excp)
            {
                oLogger.LogErrorMessage(excp.Message);
                if (excp.InnerException != null)
                    oLogger.LogErrorMessage(excp.InnerException.Message);
                oLogger.LogDebugMessage(excp.StackTrace);
                throw;
            }
            finally
            {
                strSQL = null;
                objDBAcc = null;
                oparam = null;
            }
        }

        /// <summary>
        /// Runs a stored procedure chosen by name on the database picked by the first entry and
        /// returns its result table. Later entries become string input parameters under their
        /// Param1 names.
        /// </summary>
        internal DataTable DB_ExecGenericStoredProcedure(String StoredProcedureName, DC_GenericDataContract[] ParamList)
        {
            String sInput_Params = "Parameters";
            Int32 iCount = 0;
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();

                // Same accessor reuse as the other generic methods: a leftover accessor is kept
                // when the selector key is not recognised.
                objDBAcc = objDBAcc == null ? PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName) : objDBAcc;

                oparam = new List<IDbDataParameter>();

                if (ParamList.Length > 0)
                {
                    if (ParamList[0].Param1.ToUpper() == "PELRORIO_COMMON")
                        objDBAcc = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                    else if (ParamList[0].Param1.ToUpper() == "COLLATERAL")
                        objDBAcc = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CollateralDBName);
                    else if (ParamList[0].Param1.ToUpper() == "DEFINITION")
                        objDBAcc = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                    else if (ParamList[0].Param1.ToUpper() == "RATES")
                        objDBAcc = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.RatesDBName);
                    else if (ParamList[0].Param1.ToUpper() == "CUSTOMER")
                        objDBAcc = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CustomerDbName);
                    else if (ParamList[0].Param1.ToUpper() == "DCD")
                        objDBAcc = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
                    else if (ParamList[0].Param1.ToUpper() == "DOCGEN")
                        objDBAcc = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DOCGenDBName);
                    else if (ParamList[0].Param1.ToUpper() == "FINIQLOGINDB")
                        objDBAcc = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.LoginDBName);
                }

                // Unlike the function variants, this loop does not check parameter names against
                // SqlParamNamePattern; each name is passed straight to the accessor as a parameter
                // name.
                foreach (DC_GenericDataContract objParam in ParamList)
                {
                    if (iCount == 0)
                    {
                        iCount++;
                        continue;
                    }
                    // Uses " | " as the separator in the logged text, while the function variants
                    // use " : ".
                    sInput_Params += " | Parameter - " + objParam.Param1 + ", Value - " + objParam.Param2;
                    oparam.Add(objDBAcc.GetINParameter(objParam.Param1, objParam.Param2, DbType.String));
                }

                oLogger.LogInformationMessage("Executing Stored Procedure: " + StoredProcedureName);
                oLogger.LogDebugMessage(sInput_Params);

                // The procedure name goes to the accessor unchanged.
                return objDBAcc.GetDataTableFromStProc(StoredProcedureName, oparam.ToArray());
            }
            catch (Exception excp)
            {
                oLogger.LogErrorMessage(excp.Message);
                if (excp.InnerException != null)
                    oLogger.LogErrorMessage(excp.InnerException.Message);
                oLogger.LogDebugMessage(excp.StackTrace);
                throw;
            }
            finally
            {
                // strSQL is not used here, so only the accessor and parameter list are cleared.
                objDBAcc = null;
                oparam = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }
        #endregion 

        /// <summary>
        /// Sends the account number, RO_ID, action type and acting user to
        /// USPUpdateAmountBlockDetails and returns the accessor's bool result. Exceptions are
        /// rethrown without logging, though the method-end debug symbol is still written.
        /// </summary>
        internal bool DB_UpdateBatchAmountBlockDetails(string AccountNo , string RO_ID , string ActionType , string  ActionBy)
        {
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                objDBAcc = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                oparam = new List<IDbDataParameter>();

                oparam.Add(objDBAcc.GetINParameter("@AccountNo", AccountNo, DbType.String));
                oparam.Add(objDBAcc.GetINParameter("@RO_ID", RO_ID, DbType.String));
                oparam.Add(objDBAcc.GetINParameter("@ActionType", ActionType, DbType.String));
                oparam.Add(objDBAcc.GetINParameter("@ActionBy", ActionBy, DbType.String));

                return objDBAcc.ExecuteStoredProc("USPUpdateAmountBlockDetails", oparam.ToArray());

            }
            catch (Exception ex){
                throw;
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        #region GetClientWisePnL_LCYE
        internal DataTable DB_GetClientWisePnL_LCYE(String sCustomerId, String sEntityId, String Currency, String Portfolio)
        {
            try
            {
                DataSet objDS = new DataSet();

                // The command is built by hand as a SqlCommand so that FillDataSet can load every
                // result set the procedure returns into one DataSet.
                IDbCommand objCMD = new System.Data.SqlClient.SqlCommand();
                // The connection comes from a separate common-database accessor, not from the
                // objDBAcc created just below.
                objCMD.Connection = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName).FINIQDBConnection();
                objCMD.CommandText = "USP_RMWiseClientHoldingDetails_LCYE";
                objCMD.CommandType = CommandType.StoredProcedure;

                objDBAcc = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                oparam = new List<IDbDataParameter>();

                oparam.Add(objDBAcc.GetINParameter("@RM", "ALL", DbType.String));
                // Trim is applied to each argument, so a null customer id, entity id, currency or
                // portfolio throws NullReferenceException before the database is reached.
                oparam.Add(objDBAcc.GetINParameter("@EntityId", sEntityId.Trim(), DbType.String));
                oparam.Add(objDBAcc.GetINParameter("@CustomerId", sCustomerId.Trim(), DbType.String));
                oparam.Add(objDBAcc.GetINParameter("@Currency", Currency.Trim(), DbType.String));
                oparam.Add(objDBAcc.GetINParameter("@Portfolio", Portfolio.Trim(), DbType.String));

                // "Table" is passed as the table name for filling the DataSet.
                objDBAcc.FillDataSet(objDS, objCMD, oparam.ToArray(), "Table");

                // Only an exact count of three result sets returns data; two or four result sets
                // both give an empty DataTable with no columns.
                if (objDS.Tables.Count == 3)
                {
                    return objDS.Tables[2];
                }
                return new DataTable();
            }
            catch (Exception excp)
            {
                throw;
            }
            finally
            {
                strSQL = null;
                objDBAcc = null;
                oparam = null;
            }
        }
        #endregion GetClientWisePnL_LCYE

        #region

        /// <summary>
        /// Loads customer AUM rows from CustomerHolding_Portfolio_client_LCYE; Portfolio defaults
        /// to an empty string when omitted.
        /// </summary>
        internal DataTable DB_GetClientAUMData_LCYE(String sCustomerId, String Currency, String Portfolio = "")
        {
            try
            {
                objDBAcc = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                oparam = new List<IDbDataParameter>();

                oparam.Add(objDBAcc.GetINParameter("@CustomerID", sCustomerId.Trim(), DbType.String));
                oparam.Add(objDBAcc.GetINParameter("@Currency", Currency.Trim(), DbType.String));
                // Portfolio is passed untrimmed, while the customer id and currency are trimmed
                // first.
                oparam.Add(objDBAcc.GetINParameter("@Portfolio", Portfolio, DbType.String));
                DataTable objDT = objDBAcc.GetDataTableFromStProc("CustomerHolding_Portfolio_client_LCYE", oparam.ToArray());
                return objDT;
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        #endregion

        #region GetPortfolioWiseAssetDetails_LCYE
        internal DataTable DB_GetPortfolioWiseAssetDetails_LCYE(String sCustomerId, String sFacilityCode, String sCategory, Int64 EntityId, String Currency)
        {
            try
            {
                objDBAcc = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                oparam = new List<IDbDataParameter>();

                oparam.Add(objDBAcc.GetINParameter("@CustomerID", sCustomerId.Trim(), DbType.String));
                oparam.Add(objDBAcc.GetINParameter("@Portfolio_Name", sFacilityCode.Trim(), DbType.String));
                oparam.Add(objDBAcc.GetINParameter("@Category", sCategory.Trim(), DbType.String));
                // The Int64 entity id goes through the double-parameter helper. Currency, unlike
                // the other string arguments, is not trimmed.
                oparam.Add(objDBAcc.GetDoubleParameter("@EntityId", EntityId));
                oparam.Add(objDBAcc.GetINParameter("@Currency", Currency, DbType.String));

                DataTable objDT = objDBAcc.GetDataTableFromStProc("USP_Fill_CustomerHolding_Portfolio_By_Portfolio_Mode_LCYE", oparam.ToArray());
                return objDT;
            }
            catch (Exception ex)
            {
                throw;
            }
        }
        #endregion GetPortfolioWiseAssetDetails_LCYE

    }
}
