/*
 * Reads customer figures, RM holdings and fund data from the common database for the allocation
 * simulation. Each method builds an accessor and a parameter list, then runs one of three kinds of
 * call: a stored procedure into a DataTable, a scalar or table-valued function through an inline
 * SELECT, or a stored procedure command filled into a DataSet. The shared fields objDBAcc, oparam
 * and strSQL hold the working state of one call at a time. Most methods clear them in finally, but
 * several fund methods reuse objDBAcc when it is not null. Every catch rethrows the exception
 * unchanged.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using PelroRio.SVCLib.Core.DB;


namespace PelroRio.Services.CustAllocSimulation
{
    internal partial class DBCustAllocSim
    {
        #region "   Internal Methods    "


        /// <summary>
        /// Get Overall PnL DB Call
        /// </summary>
        /// <param name="sCustomerId"></param>
        /// <param name="sDateType"></param>
        /// <param name="sFromDate"></param>
        /// <param name="sToDate"></param>
        /// <returns></returns>
        internal string DB_GetOverallPnL(string sCustomerId, string sDateType, string sFromDate, string sToDate)
        {
            // The try/finally pairs the begin debug symbol with the end one in finally. The end
            // marker is then written, and the shared fields cleared, even when the stored
            // procedure throws.
            try
            {
                // Begin and end debug symbols bracket the methods up to
                // DB_GetUpcomingEventDetails. The methods from DB_GetRMwiseClientHoldings onward
                // write neither.
                oLogger.WriteMethodBeginDebugSymbol();

                // A new common-database accessor is created on every call and dropped in finally.
                // It also supplies the parameter objects built below.
                objDBAcc = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                // These names bind to the stored procedure's own arguments: the customer goes in
                // as @CustomerID, and sDateType is sent as @Mode rather than as a date.
                oparam = new List<IDbDataParameter>
                {
                    objDBAcc.GetINParameter("@CustomerID", sCustomerId, DbType.String),
                    objDBAcc.GetINParameter("@FromDate", sFromDate, DbType.String),
                    objDBAcc.GetINParameter("@ToDate", sToDate, DbType.String),
                    objDBAcc.GetINParameter("@Mode", sDateType, DbType.String)
                };

                DataTable dt = objDBAcc.GetDataTableFromStProc("USP_Get_Realized_Unrealized_PnL", oparam.ToArray());
                // Only the first column of the first row is read, and further rows or columns are
                // ignored. With no rows the caller gets an empty string. A DBNull cell also yields
                // an empty string, because DBNull.ToString returns one.
                if (dt.Rows.Count > 0)
                {
                    return dt.Rows[0][0].ToString();
                }
                else
                {
                    return string.Empty;
                }

            }
            catch (Exception)
            {
                // A bare throw keeps the original stack trace, and the finally block below still
                // runs before the exception leaves the method.
                throw;
            }
            finally
            {
                // Clearing objDBAcc here means a later method that checks it for null creates its
                // own accessor instead of reusing this one.
                objDBAcc = null;
                oparam = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// Get Latest Documents Count
        /// </summary>
        /// <param name="sCustomerId"></param>
        /// <returns></returns>
        internal string DB_GetLatestDocumentsCount(string sCustomerId, string sDateType, string sFromDate, string sToDate)
        {
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                objDBAcc = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                // Same four inputs as DB_GetOverallPnL. Here @CustomerId only has to match the
                // placeholder in the SQL text below, not a stored procedure argument name.
                oparam = new List<IDbDataParameter>
                {
                    objDBAcc.GetINParameter("@CustomerId", sCustomerId, DbType.String),
                    objDBAcc.GetINParameter("@FromDate", sFromDate, DbType.String),
                    objDBAcc.GetINParameter("@ToDate", sToDate, DbType.String),
                    objDBAcc.GetINParameter("@Mode", sDateType, DbType.String)
                };

                // The scalar function is called through an inline SELECT, so the result comes back
                // as one cell that ExecuteStringScalar returns as a string. The arguments keep the
                // function's positional order: customer, from date, to date, mode.
                strSQL = new StringBuilder();
                strSQL.AppendLine("SELECT dbo.GetLatestDocumentsCount(@CustomerId, @FromDate, @ToDate, @Mode)");

                return objDBAcc.ExecuteStringScalar(strSQL.ToString(), oparam.ToArray(), string.Empty);
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                objDBAcc = null;
                strSQL = null;
                oparam = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }


        /// <summary>
        /// Get FX Volume
        /// </summary>
        /// <param name="sCustomerId"></param>
        /// <returns></returns>
        internal string DB_GetFXVolume(string sCustomerId, string sDateType, string sFromDate, string sToDate)
        {
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                objDBAcc = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                oparam = new List<IDbDataParameter>
                {
                    objDBAcc.GetINParameter("@CustomerId", sCustomerId, DbType.String),
                    objDBAcc.GetINParameter("@FromDate", sFromDate, DbType.String),
                    objDBAcc.GetINParameter("@ToDate", sToDate, DbType.String),
                    objDBAcc.GetINParameter("@Mode", sDateType, DbType.String)
                };

                strSQL = new StringBuilder();
                // Same placeholders and order as the documents-count query; only the scalar
                // function name differs.
                strSQL.AppendLine("SELECT dbo.GetFXVolume(@CustomerId, @FromDate, @ToDate, @Mode)");

                return objDBAcc.ExecuteStringScalar(strSQL.ToString(), oparam.ToArray(), string.Empty);
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                objDBAcc = null;
                strSQL = null;
                oparam = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// Returns, as a string, the value of the GetTotalDrawingLimit scalar function for the
        /// customer and period. It uses the same four-parameter pattern as DB_GetFXVolume and
        /// clears the shared fields in finally.
        /// </summary>
        internal string DB_GetTotalDrawingLimit(string sCustomerId, string sDateType, string sFromDate, string sToDate)
        {
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                objDBAcc = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                oparam = new List<IDbDataParameter>
                {
                    objDBAcc.GetINParameter("@CustomerId", sCustomerId, DbType.String),
                    objDBAcc.GetINParameter("@FromDate", sFromDate, DbType.String),
                    objDBAcc.GetINParameter("@ToDate", sToDate, DbType.String),
                    objDBAcc.GetINParameter("@Mode", sDateType, DbType.String)
                };

                strSQL = new StringBuilder();
                strSQL.AppendLine("SELECT dbo.GetTotalDrawingLimit(@CustomerId, @FromDate, @ToDate, @Mode)");

                return objDBAcc.ExecuteStringScalar(strSQL.ToString(), oparam.ToArray(), string.Empty);
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                objDBAcc = null;
                strSQL = null;
                oparam = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }


        /// <summary>
        /// Get Risk Rating
        /// </summary>
        /// <param name="CustomerId"></param>
        /// <returns></returns>
        internal string DB_GetRiskRating(string CustomerId)
        {
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                // Unlike the period-based lookups, the risk rating takes only the customer id,
                // bound as @CustID with no trimming.
                objDBAcc = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                oparam = new List<IDbDataParameter>
                {
                    objDBAcc.GetINParameter("@CustID", CustomerId, DbType.String)
                };

                strSQL = new StringBuilder();
                // The profile function's value is read through an inline SELECT and returned as a
                // string.
                strSQL.AppendLine("SELECT dbo.Get_Client_Risk_Rating_Profile(@CustID)");

                return objDBAcc.ExecuteStringScalar(strSQL.ToString(), oparam.ToArray(), string.Empty);
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                objDBAcc = null;
                strSQL = null;
                oparam = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// Get Upcoming Event details
        /// </summary>
        /// <param name="sCustomerId"></param>
        /// <returns></returns>
        internal DataTable DB_GetUpcomingEventDetails(string sCustomerId, string sDateType, string sFromDate, string sToDate)
        {
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                objDBAcc = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                // This procedure names its arguments @Customer_Id and @DateFilter, so the date
                // type arrives as @DateFilter instead of @Mode as in the scalar lookups.
                oparam = new List<IDbDataParameter>
                {
                    objDBAcc.GetINParameter("@Customer_Id", sCustomerId, DbType.String),
                    objDBAcc.GetINParameter("@FromDate", sFromDate, DbType.String),
                    objDBAcc.GetINParameter("@ToDate", sToDate, DbType.String),
                    objDBAcc.GetINParameter("@DateFilter", sDateType, DbType.String),
                };
                // The procedure's result table is returned as is, with every row and column it
                // produces.
                return objDBAcc.GetDataTableFromStProc("USP_Get_UpcomingEventDetails", oparam.ToArray());
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                objDBAcc = null;
                oparam = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// Get RMWise Client Holdings
        /// </summary>
        /// <param name="sRM"></param>
        /// <param name="sEntityId"></param>
        /// <returns></returns>
        internal DataSet DB_GetRMwiseClientHoldings(string sRM, string sEntityId)
        {
            try
            {
                IDbCommand oCmd;
                DataSet ds = new DataSet();
                // The SqlCommand is built by hand and handed to FillDataSet, which loads the
                // procedure's output into ds instead of returning a single DataTable.
                oCmd = new SqlCommand();
                // The command's connection comes from one accessor. objDBAcc, set below, is a
                // second accessor from the same factory and database name, and it makes the
                // parameters and runs the fill.
                oCmd.Connection = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName).FINIQDBConnection();
                oCmd.CommandText = "USP_RMWiseClientHoldingDetails";
                oCmd.CommandType = CommandType.StoredProcedure;

                // Both inputs are trimmed in the list below. A null sRM or sEntityId therefore
                // throws NullReferenceException after the command and its connection have been set
                // up.
                objDBAcc = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                // create and load parameters
                oparam = new List<IDbDataParameter>
                {
                    objDBAcc.GetINParameter("@RM", sRM.Trim(), DbType.String),
                    objDBAcc.GetINParameter("@EntityId", sEntityId.Trim(), DbType.String),
                };

                // The result sets go into ds with "Table" given as the table name. The whole
                // DataSet is returned, and the caller picks the tables it needs.
                objDBAcc.FillDataSet(ds, oCmd, oparam.ToArray(), "Table");
                return ds;
            }
            catch (Exception)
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


        /// <summary>
        /// Call to get list of RM's
        /// </summary>
        /// <param name="sUserId"></param>
        /// <param name="sEntityId"></param>
        /// <returns></returns>
        internal DataTable DB_GetRMList(string sUserId, string sEntityId)
        {
            try
            {
                // This method has no finally, so objDBAcc and oparam stay set after it returns. A
                // following call to a method that only creates an accessor when objDBAcc is null,
                // such as DB_GetSalesCharge, will then reuse this one.
                objDBAcc             = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                oparam               = new List<IDbDataParameter>
                {
                    objDBAcc.GetINParameter("@I_UserID", sUserId.Trim(), DbType.String),
                    objDBAcc.GetINParameter("@I_EntityID", sEntityId.Trim(), DbType.String)
                };

                // Both ids are trimmed before binding, so a null input throws before the procedure
                // runs.
                return objDBAcc.GetDataTableFromStProc("Get_RMForUser", oparam.ToArray());
            }
            catch (Exception)
            {
                throw;
            }
        }

        internal DataTable DB_GetClientWisePnL(string sCustomerId, string sEntityId)
        {
            try
            {
                IDbCommand oCmd;
                DataSet ds = new DataSet();
                oCmd = new SqlCommand();
                oCmd.Connection = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName).FINIQDBConnection();
                oCmd.CommandText = "USP_RMWiseClientHoldingDetails";
                oCmd.CommandType = CommandType.StoredProcedure;

                // @RM is sent as the literal text ALL rather than a caller value. The entity and
                // customer ids are trimmed, so a null in either throws here.
                objDBAcc = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                // create and load parameters
                oparam = new List<IDbDataParameter>
                {
                    objDBAcc.GetINParameter("@RM", "ALL", DbType.String),
                    objDBAcc.GetINParameter("@EntityId", sEntityId.Trim(), DbType.String),
                    objDBAcc.GetINParameter("@CustomerId", sCustomerId.Trim(), DbType.String)
                };

                objDBAcc.FillDataSet(ds, oCmd, oparam.ToArray(), "Table");
                // Index 2 is the third table, and the count must be exactly 3. A fill giving 2
                // tables, or 4, returns a new DataTable with no columns and no rows, so the caller
                // never receives null.
                if (ds.Tables.Count == 3)
                {
                    return ds.Tables[2];
                }
                else
                {
                    return new DataTable();
                }
            }
            catch (Exception)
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

        /// <summary>
        /// Get RM Wise Current Allocation
        /// </summary>
        /// <param name="rM"></param>
        /// <returns></returns>
        internal DataSet DB_GetRMWiseCurrentAllocation(string rM)
        {
            try
            {
                IDbCommand oCmd;
                DataSet ds = new DataSet();
                oCmd = new SqlCommand();
                // As in DB_GetRMwiseClientHoldings, the connection comes from its own accessor,
                // and the command text names USP_RMWiseCurrentAllocation.
                oCmd.Connection = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName).FINIQDBConnection();
                oCmd.CommandText = "USP_RMWiseCurrentAllocation";
                oCmd.CommandType = CommandType.StoredProcedure;

                // rM is bound as given with no Trim call, so any surrounding spaces reach the
                // procedure unchanged.
                objDBAcc = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                // create and load parameters
                oparam = new List<IDbDataParameter>
                {
                    objDBAcc.GetINParameter("@RM", rM, DbType.String)
                };

                // The full DataSet is returned, so every table the procedure yields is kept for
                // the caller.
                objDBAcc.FillDataSet(ds, oCmd, oparam.ToArray(), "Table");
                return ds;
            }
            catch (Exception)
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

        /// <summary>
        /// Get AUM Amount
        /// </summary>
        /// <param name="sCustomerId"></param>
        /// <returns></returns>
        internal DataTable DB_GetClientAUMData(string sCustomerId)
        {
            try
            {
                // Like DB_GetRMList, this method has no finally, so objDBAcc and oparam keep this
                // call's accessor and parameters after it returns.
                objDBAcc = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                oparam = new List<IDbDataParameter>
                {
                    objDBAcc.GetINParameter("@CustomerID", sCustomerId.Trim() , DbType.String)
                };

                // The trimmed customer id is the only input, and the procedure's result is
                // returned as a DataTable.
                return objDBAcc.GetDataTableFromStProc("CustomerHolding_Portfolio_client", oparam.ToArray());
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Get Portfolio Wise Asset Details
        /// </summary>
        /// <param name="sCustomerId"></param>
        /// <returns></returns>
        internal DataTable DB_GetPortfolioWiseAssetDetails(string sCustomerId, string sFacilityCode, string sCategory , long EntityId)
        {
            try
            {
                // sFacilityCode is sent as @Portfolio_Name, and EntityId, a long, is widened to
                // double for GetDoubleParameter. All three strings are trimmed, so a null among
                // them throws before the call. With no finally, the accessor stays in objDBAcc
                // afterwards.
                objDBAcc = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                // create and load parameters
                oparam = new List<IDbDataParameter>
                {
                    objDBAcc.GetINParameter("@CustomerID", sCustomerId.Trim(), DbType.String),
                    objDBAcc.GetINParameter("@Portfolio_Name", sFacilityCode.Trim(), DbType.String),
                    objDBAcc.GetINParameter("@Category", sCategory.Trim(), DbType.String),
                    objDBAcc.GetDoubleParameter("@EntityId",EntityId),
                };
                return objDBAcc.GetDataTableFromStProc("USP_Fill_CustomerHolding_Portfolio_By_Portfolio_Mode", oparam.ToArray());
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Get CustomerId from CIF Number
        /// </summary>
        /// <param name="CIFNumber"></param>
        /// <returns></returns>
        internal string DB_GetCustomerIdFromCIF(string CIFNumber)
        {
            try
            {
                // The CIF number is neither trimmed nor passed through gFixSQLString; it is bound
                // directly as @cif. With no finally, the accessor remains in objDBAcc after the
                // call.
                objDBAcc = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                oparam = new List<IDbDataParameter>
                {
                    objDBAcc.GetINParameter("@cif", CIFNumber, DbType.String)
                };

                return objDBAcc.ExecuteStringScalar("SELECT DBO.[UCP_Get_Customer_Id_from_cif] (@cif)", oparam.ToArray(), string.Empty);
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Get Sales Charge
        /// </summary>
        /// <param name="Currency"></param>
        /// <param name="Direction"></param>
        /// <returns></returns>
        internal string DB_GetSalesCharge(string Currency, string Direction)
        {
            try
            {
                // The SQL text holds only placeholders. Currency and direction are trimmed, passed
                // through gFixSQLString and then bound as parameters, so a null in either throws
                // from Trim.
                strSQL = new StringBuilder();
                // An accessor is created only when the shared field is empty, and this one targets
                // the PELRORIO database. If an earlier method left an accessor set, that accessor
                // and its database are used instead.
                if (objDBAcc == null)
                {
                    objDBAcc = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }

                oparam = new List<IDbDataParameter>();
                strSQL.AppendLine("SELECT [dbo].[GetSalesChargeForFunds] (@Currency, @Direction) ");
                oparam.Add(objDBAcc.GetINParameter("@Currency", NDLib.Core.Com.Core_String.gFixSQLString(Currency.Trim()), DbType.String));
                oparam.Add(objDBAcc.GetINParameter("@Direction", NDLib.Core.Com.Core_String.gFixSQLString(Direction.Trim()), DbType.String));
                return objDBAcc.ExecuteStringScalar(strSQL.ToString(), oparam.ToArray(), string.Empty);
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                strSQL = null;
                // Clearing the fields here ends the reuse chain: the next null-checking method
                // creates a new accessor.
                objDBAcc = null;
                oparam = null;
            }
        }
        /// <summary>
        /// Get Exchange Rate
        /// </summary>
        internal string DB_GetExchangeRate(string sCurrency , int intEntityId)
        {
            try
            {
                strSQL = new StringBuilder();
                objDBAcc = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                oparam = new List<IDbDataParameter>();
                // The database name is prefixed from PELRORIO_DBN, so CalculateExchangeRate is
                // looked up in that common database rather than in the connection's default one.
                // Only the name is concatenated; the currency and entity still go in as
                // parameters.
                strSQL.AppendLine("SELECT " + PELRORIO_DBN.Instance().CommonDBName + ".dbo.CalculateExchangeRate(@Currency, @EntityId)");
                // The currency is bound without Trim, unlike the sales charge lookup, and the
                // entity id is bound from its text form.
                oparam.Add(objDBAcc.GetINParameter("@Currency", sCurrency, DbType.String));
                oparam.Add(objDBAcc.GetINParameter("@EntityId", intEntityId.ToString(), DbType.Int32));
                return objDBAcc.ExecuteStringScalar(strSQL.ToString(), oparam.ToArray(), string.Empty);
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                // oparam is not reset in this finally, so it still holds the currency and entity
                // parameters after return.
                strSQL = null;
                objDBAcc = null;
            }
        }
        /// <summary>
        /// Get Calculated Value
        /// </summary>
        /// <param name="sTransactionCode"></param>
        /// <param name="sValue"></param>
        /// <param name="sSalesCharge"></param>
        /// <param name="sNAV"></param>
        /// <param name="sCalculateUnits"></param>
        /// <param name="sLoadCharge"></param>
        /// <param name="sExitLoadFee"></param>
        /// <param name="sSameFundHouseFlag"></param>
        /// <returns></returns>
        internal string DB_GetCalculatedValue(string sTransactionCode, string sValue, string sSalesCharge, string sNAV, string sCalculateUnits, string sLoadCharge, string sExitLoadFee , string sSameFundHouseFlag)
        {
            try
            {
                strSQL = new StringBuilder();
                // Reuses whatever accessor objDBAcc already holds, for example one left by
                // DB_GetCustomerIdFromCIF. A common-database accessor is created only when the
                // field is null.
                if (objDBAcc == null)
                {
                    objDBAcc = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }

                oparam = new List<IDbDataParameter>();
                // All eight inputs are strings, each trimmed and passed through gFixSQLString, so
                // a null in any of them throws before the function runs. The function takes the
                // value first and the transaction code second, the reverse of this method's first
                // two arguments. The placeholder names keep each value on its own slot.
                strSQL.AppendLine("SELECT [dbo].[GetCalculatedValueFunds] (@Value, @TransactionCode, @SalesCharge, @NAV, @CalculateUnits, @LoadCharge, @ExitLoadFee, @SameFundHouseFlag) ");
                oparam.Add(objDBAcc.GetINParameter("@Value", NDLib.Core.Com.Core_String.gFixSQLString(sValue.Trim()), DbType.String));
                oparam.Add(objDBAcc.GetINParameter("@TransactionCode", NDLib.Core.Com.Core_String.gFixSQLString(sTransactionCode.Trim()), DbType.String));
                oparam.Add(objDBAcc.GetINParameter("@SalesCharge", NDLib.Core.Com.Core_String.gFixSQLString(sSalesCharge.Trim()), DbType.String));
                oparam.Add(objDBAcc.GetINParameter("@NAV", NDLib.Core.Com.Core_String.gFixSQLString(sNAV.Trim()), DbType.String));
                oparam.Add(objDBAcc.GetINParameter("@CalculateUnits", NDLib.Core.Com.Core_String.gFixSQLString(sCalculateUnits.Trim()), DbType.String));
                oparam.Add(objDBAcc.GetINParameter("@LoadCharge", NDLib.Core.Com.Core_String.gFixSQLString(sLoadCharge.Trim()), DbType.String));
                oparam.Add(objDBAcc.GetINParameter("@ExitLoadFee", NDLib.Core.Com.Core_String.gFixSQLString(sExitLoadFee.Trim()), DbType.String));
                oparam.Add(objDBAcc.GetINParameter("@SameFundHouseFlag", NDLib.Core.Com.Core_String.gFixSQLString(sSameFundHouseFlag.Trim()), DbType.String));
                return objDBAcc.ExecuteStringScalar(strSQL.ToString(), oparam.ToArray(), string.Empty);
            }
            catch (Exception)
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
        /// <summary>
        /// Get Calculated Value
        /// </summary>
        /// <param name="sTransactionCode"></param>
        /// <param name="sValue"></param>
        /// <param name="sSalesCharge"></param>
        /// <param name="sNAV"></param>
        /// <param name="sCalculateUnits"></param>
        /// <param name="sLoadCharge"></param>
        /// <param name="sExitLoadFee"></param>
        /// <param name="sSameFundHouseFlag"></param>
        /// <returns></returns>
        internal string DB_GetCalculatedValueNew(string sTransactionCode, string sValue, string sSalesCharge, string sNAV, string sCalculateUnits, string sLoadCharge, string sExitLoadFee, string sSameFundHouseFlag , double VAT , string ChargesApplicability)
        {
            try
            {
                strSQL = new StringBuilder();
                if (objDBAcc == null)
                {
                    objDBAcc = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }

                oparam = new List<IDbDataParameter>();
                // Adds @Applicability and @VAT to the eight inputs of DB_GetCalculatedValue. The
                // function takes applicability ninth and VAT tenth, the reverse order of this
                // method's last two arguments.
                strSQL.AppendLine("SELECT [dbo].[GetCalculatedValueFundsNew] (@Value, @TransactionCode, @SalesCharge, @NAV, @CalculateUnits, @LoadCharge, @ExitLoadFee, @SameFundHouseFlag, @Applicability, @VAT) ");
                oparam.Add(objDBAcc.GetINParameter("@Value", NDLib.Core.Com.Core_String.gFixSQLString(sValue.Trim()), DbType.String));
                oparam.Add(objDBAcc.GetINParameter("@TransactionCode", NDLib.Core.Com.Core_String.gFixSQLString(sTransactionCode.Trim()), DbType.String));
                oparam.Add(objDBAcc.GetINParameter("@SalesCharge", NDLib.Core.Com.Core_String.gFixSQLString(sSalesCharge.Trim()), DbType.String));
                oparam.Add(objDBAcc.GetINParameter("@NAV", NDLib.Core.Com.Core_String.gFixSQLString(sNAV.Trim()), DbType.String));
                oparam.Add(objDBAcc.GetINParameter("@CalculateUnits", NDLib.Core.Com.Core_String.gFixSQLString(sCalculateUnits.Trim()), DbType.String));
                oparam.Add(objDBAcc.GetINParameter("@LoadCharge", NDLib.Core.Com.Core_String.gFixSQLString(sLoadCharge.Trim()), DbType.String));
                oparam.Add(objDBAcc.GetINParameter("@ExitLoadFee", NDLib.Core.Com.Core_String.gFixSQLString(sExitLoadFee.Trim()), DbType.String));
                oparam.Add(objDBAcc.GetINParameter("@SameFundHouseFlag", NDLib.Core.Com.Core_String.gFixSQLString(sSameFundHouseFlag.Trim()), DbType.String));
                oparam.Add(objDBAcc.GetINParameter("@Applicability", NDLib.Core.Com.Core_String.gFixSQLString(ChargesApplicability.Trim()), DbType.String));
                // VAT is bound as a double and skips Trim and gFixSQLString. Of the two new
                // inputs, only ChargesApplicability can throw on null.
                oparam.Add(objDBAcc.GetDoubleParameter("@VAT", VAT));
                return objDBAcc.ExecuteStringScalar(strSQL.ToString(), oparam.ToArray(), string.Empty);
            }
            catch (Exception)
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
        /// <summary>
        /// Get Client Insert Mode
        /// </summary>
        /// <param name="sCustomerId"></param>
        /// <returns></returns>
        internal string DB_GetClientInsertMode(string sCustomerId)
        {
            try
            {
                strSQL = new StringBuilder();
                if (objDBAcc == null)
                {
                    objDBAcc = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }

                oparam = new List<IDbDataParameter>();
                // A single customer id, trimmed and passed through gFixSQLString, goes to the
                // GetClientInsertMode scalar function. Its value is returned as a string.
                strSQL.AppendLine("SELECT [dbo].[GetClientInsertMode] (@CustomerId) ");
                oparam.Add(objDBAcc.GetINParameter("@CustomerId", NDLib.Core.Com.Core_String.gFixSQLString(sCustomerId.Trim()), DbType.String));
                return objDBAcc.ExecuteStringScalar(strSQL.ToString(), oparam.ToArray(), string.Empty);
            }
            catch (Exception)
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

        /// <summary>
        /// Get FundDetails
        /// </summary>
        /// <param name="sNoteMasterId"></param>
        /// <returns></returns>
        internal DataTable DB_GetFundDetails(string sNoteMasterId)
        {
            try
            {

                // No StringBuilder is used because this runs the USPGetFundDetails stored
                // procedure directly. An accessor already in objDBAcc is reused.
                if (objDBAcc == null)
                {
                    objDBAcc = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }

                oparam = new List<IDbDataParameter>
                {
                    objDBAcc.GetINParameter("@NoteMasterId",  NDLib.Core.Com.Core_String.gFixSQLString(sNoteMasterId.Trim()), DbType.String),
                };
                // The note master id is a trimmed string here, while DB_GetIPOMarketOrderData
                // takes its note master id as a long.
                return objDBAcc.GetDataTableFromStProc("USPGetFundDetails", oparam.ToArray());
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                objDBAcc = null;
                oparam = null;
            }
        }

        /// <summary>
        /// Get Fund Manager
        /// </summary>
        /// <param name="sTemplateCode"></param>
        /// <returns></returns>
        internal DataTable DB_GetFundManager(string sTemplateCode)
        {
            try
            {
                strSQL = new StringBuilder();
                if (objDBAcc == null)
                {
                    objDBAcc = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }

                oparam = new List<IDbDataParameter>
                {
                    objDBAcc.GetINParameter("@TemplateCode", NDLib.Core.Com.Core_String.gFixSQLString(sTemplateCode.Trim()), DbType.String)
                };

                // GetFundManager is queried with SELECT * FROM, so it is read as a table-valued
                // function. GetDataTable returns all its rows and columns, unlike the scalar calls
                // that use ExecuteStringScalar.
                strSQL.AppendLine("SELECT * FROM [dbo].[GetFundManager] (@TemplateCode) ");
                return objDBAcc.GetDataTable(strSQL.ToString(), oparam.ToArray());
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                objDBAcc = null;
                strSQL = null;
                oparam = null;
            }
        }

        /// <summary>
        /// Get IPO Details
        /// </summary>
        /// <param name="NoteMasterId"></param>
        /// <param name="EntityId"></param>
        /// <returns></returns>
        internal DataTable DB_GetIPOMarketOrderData(long NoteMasterId ,int EntityId)
        {
            try
            {
                strSQL = new StringBuilder();
                if (objDBAcc == null)
                {
                    objDBAcc = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }

                oparam = new List<IDbDataParameter>();
                // Same pattern as DB_GetFundManager: a table-valued function read with SELECT *,
                // with both arguments as placeholders.
                strSQL.AppendLine("SELECT * FROM [dbo].[GetIPOMarketOrderData] (@NoteMasterId, @EntityId) ");
                // Both ids are numeric and go in through GetDoubleParameter, the long and the int
                // each widened to double. Neither is trimmed or passed through gFixSQLString.
                oparam.Add(objDBAcc.GetDoubleParameter("@NoteMasterId", NoteMasterId));
                oparam.Add(objDBAcc.GetDoubleParameter("@EntityId", EntityId));
                // The function's rows come back as a DataTable, and finally then clears all three
                // shared fields.
                return objDBAcc.GetDataTable(strSQL.ToString(), oparam.ToArray());
            }
            catch (Exception)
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
        #endregion
    }
}
