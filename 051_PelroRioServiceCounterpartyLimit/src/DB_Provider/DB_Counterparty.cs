/*
 * Builds and runs SQL text for the limit-scheme rows in Fx_Customer_Scheme, joined either to
 * customer records or to price-provider records, and also looks up currency lists and currency
 * decimal places. Each query method gets an accessor from the factory, builds a statement in the
 * shared strSQL field, runs it and clears the fields in its finally block. String inputs are
 * passed through SqlEscape and then quoted into SQL literals. DecimalAmount is the exception and
 * binds its input as a parameter. The read queries return FCSCustomerID, which is null when a
 * party has no scheme row; DB_UpdatdeDatagrid makes the same check to choose between UPDATE and
 * INSERT.
 */
using PelroRio.SVCLib.Core.Com;
using PelroRio.SVCLib.Core.DB;
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;

namespace PelroRio.Service.CounterpartyLimit.DB_Provider
{
    /// <summary>
    /// This facade builds SQL text against the databases named by PELRORIO_DBN and runs it through
    /// the DCA accessor. Its fields are reset in each call's finally block.
    /// </summary>
    internal class DB_Counterparty
    {
        //StringBuilder instance used to generate sql query.
        private StringBuilder strSQL;

        //Database accessor instance for providerDB.
        private IFINIQDBAccess objDBAccessor;

        /// <summary>
        /// Escapes single quotes of a value placed inside a quoted sql literal.
        /// </summary>
        private static string SqlEscape(string value)
        {
            // Doubling each single quote keeps a value inside its literal, so O'Neil becomes
            // O''Neil and is written as 'O''Neil'. A null input returns null, and string
            // concatenation turns that into nothing, which gives the literal ''.
            return value == null ? null : value.Replace("'", "''");
        }

        #region DB_BindDataGrid

        /// <summary>
        /// DB method to get Counter party Pricing Details</summary>
        /// <param name="I_EntityID">entity id.</param>
        /// <param name="strCust_CountptyID">counterparty id.</param>
        /// <param name="strAIOAccNo">account number.</param>
        /// <returns>DataTable returned is the Counter party details.</returns>
        public DataTable DB_BindDataGrid_Customer(string I_EntityID,
            string strCust_CountptyID,
            string strAIOAccNo)
        {
            // The accessor is opened for DCDDBName, but the query names every table as
            // database..table. That lets one connection read CustomerDetails, Fx_Customer_Scheme
            // and CustomerDetails_Misc across databases, using the default schema of each.
            try
            {
                //create database accessor instance for the providerDB connection.
                objDBAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);

                //intialize queryBuilder
                strSQL = new StringBuilder();

                strSQL.AppendLine(" SELECT  ");
                strSQL.AppendLine(" CD.CustomerID,CD.CustomerName as [CustomerName],FCS.FCS_CustomerID as [FCSCustomerID], ");
                strSQL.AppendLine(" CDM.CDM_AIO_Account_No as [CustomerAIONo],");
                strSQL.AppendLine(" FCS.FCS_Misc1 as [LimitCurrency] , ");
                strSQL.AppendLine(" FCS_Trading_Limit_Percentage as [TradingLimitperc], ");
                strSQL.AppendLine(" FCS_Trading_Limit_Amount as[TradingLimitAmount], ");
                strSQL.AppendLine(" FCS_CollateralCcy as [CollateralCcy],");
                strSQL.AppendLine(" FCS_Collateral_Amount as [CollateralAmount],");
                strSQL.AppendLine(" FCS_CLD_Collateral as [CLDCollateral],");
                strSQL.AppendLine(" FCS_SD_Collateral as [SDCollateral],");
                strSQL.AppendLine(" FCS_O_Collateral as [OCollateral],");
                strSQL.AppendLine(" FCS_Shortfall_Amount as [ShortFallAmount],");
                strSQL.AppendLine(" FCS_Percentage as [Percentage],");
                strSQL.AppendLine(" FCS_Coll_Threshold_Percentage as [CollThresholdPercentage],");
                strSQL.AppendLine(" FCS_Misc1 as [DerivativeCcy], ");
                strSQL.AppendLine(" FCS_PME_Limit_Percentage as [DerivativeLimitperc], ");
                strSQL.AppendLine(" FCS_PME_Limit_Amount as[DerivativeLimitAmount], ");
                strSQL.AppendLine(" FCS_BankWideExposure_Limit_Percentage as [Fx_Exposore_Limit_per], ");
                strSQL.AppendLine(" FCS_BankWideExposure_Limit_Amount as [Fx_Exposore_Limit_Amount], ");
                strSQL.AppendLine(" FCS_SettlementCcy as [SettlementCcy], ");
                strSQL.AppendLine(" FCS_Settlement_Limit_Percentage as [SettlementLimitperc], ");
                strSQL.AppendLine(" FCS_Settlement_Limit_Amount as [SettlementLimitAmount], ");
                strSQL.AppendLine(" FCS.FCS_Updated_At as [UpdatedAt], ");
                strSQL.AppendLine(" FCS.FCS_Updated_By as [UpdatedBy], ");
                strSQL.AppendLine(" FCS.FCS_Verified_YN as [VerifiedYN], ");
                strSQL.AppendLine(" FCS.FCS_Created_By as [CreatedBy], ");
                strSQL.AppendLine(" FCS.FCS_Created_At as [CreatedAt], ");
                strSQL.AppendLine(" FCS.FCS_Verified_By as [VerifiedBy], ");
                strSQL.AppendLine(" FCS.FCS_Verified_At as [verifiedAt], ");
                strSQL.AppendLine(" CD.CustomerType as [CustomerType] ");
                strSQL.AppendLine(" FROM ");
                // The LEFT OUTER JOIN keeps customers that have no scheme row. For those rows
                // every FCS column, including FCSCustomerID, comes back null.
                strSQL.AppendLine(" " + PELRORIO_DBN.Instance().CustomerDbName
                    + "..CustomerDetails CD  WITH (NOLOCK) LEFT OUTER JOIN "
                    + PELRORIO_DBN.Instance().DCDDBName + "..Fx_Customer_Scheme FCS  WITH (NOLOCK) ");
                strSQL.AppendLine(" ON  CD.CustomerID = FCS.FCS_CustomerID ");
                // The misc table is also left-joined, so CustomerAIONo is null for customers
                // without a CustomerDetails_Misc row.
                strSQL.AppendLine(" LEFT OUTER JOIN  " + PELRORIO_DBN.Instance().CustomerDbName + "..CustomerDetails_Misc CDM  WITH (NOLOCK)  ON CD.CustomerID=CDM.CDM_Customer_ID");
                // The always-true 1 = 1 lets each optional filter below begin with AND, whichever
                // filters are used.
                strSQL.AppendLine(" WHERE 1 =1 ");
                // An empty string skips the filter. A null does not equal "", so null still adds
                // the filter, and SqlEscape turns it into ''.
                if (I_EntityID != "")
                {
                    strSQL.AppendLine(" AND CD.Customer_Entity_ID='" + SqlEscape(I_EntityID) + "'");
                }
                // This filter is always applied. UPPER makes the type check case-insensitive, so
                // 'Interbank' matches, and disabled customers are left out.
                strSQL.AppendLine(" AND UPPER(CD.CustomerType) IN ('INTERBANK','ERROR') AND CD.DisabledFlag=0");
                if (strCust_CountptyID != "")
                {
                    strSQL.AppendLine(" AND  CD.CustomerID='" + SqlEscape(strCust_CountptyID) + "'");
                }
                if (strAIOAccNo != "")
                {
                    // This condition is in WHERE, not in the join. When an account number is
                    // given, customers with no misc row drop out, because their null account
                    // number never equals the value.
                    strSQL.AppendLine("  AND CDM.CDM_AIO_Account_No='" + SqlEscape(strAIOAccNo) + "'");
                }
                strSQL.AppendLine(" ORDER BY CustomerName ASC ");


                // Rows come back ordered by the CustomerName alias.
                return objDBAccessor.GetDataTable(strSQL.ToString());
            }
            catch (Exception ex)
            {
                // Any failure in building or running the query reaches the caller as a
                // PelroRioServiceException.
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                // The fields are cleared whether the query succeeded or threw, so no accessor or
                // builder is left behind for the next call on this instance.
                objDBAccessor = null;
                strSQL = null;
            }
        }

        /// <summary>
        /// DB method to get Counter party Pricing Details</summary>
        /// <param name="I_EntityID">entity id.</param>
        /// <param name="strCust_CountptyID">counterparty id.</param>
        /// <param name="strAIOAccNo">account number.</param>
        /// <returns>DataTable returned is the Counter party details.</returns>
        public DataTable DB_BindDataGrid(string I_EntityID,
            string strCust_CountptyID,
            string strAIOAccNo)
        {
            try
            {
                //create database accessor instance for the providerDB connection.
                objDBAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);

                //intialize queryBuilder
                strSQL = new StringBuilder();
                // This variant lists price providers instead of customers. It aliases PP_ID and
                // PP_CODE to CustomerID and CustomerName so the result keeps the column names the
                // customer queries use.
                strSQL.AppendLine(" SELECT  ");
                strSQL.AppendLine(" pp.PP_ID as CustomerID,pp.PP_CODE as [CustomerName],FCS.FCS_CustomerID as [FCSCustomerID], ");
                strSQL.AppendLine(" CDM.CDM_AIO_Account_No as [CustomerAIONo],");
                strSQL.AppendLine(" FCS.FCS_Misc1 as [LimitCurrency] , ");
                // The price-provider result has fewer columns than the customer queries. It has no
                // trading-limit percentage, no collateral breakdown, no derivative or FX-exposure
                // limits and no verification fields.
                strSQL.AppendLine(" FCS_Trading_Limit_Amount as[TradingLimitAmount], ");
                strSQL.AppendLine(" FCS_CollateralCcy as [CollateralCcy],");
                strSQL.AppendLine(" FCS_Collateral_Amount as [CollateralAmount],");
                strSQL.AppendLine(" FCS_Shortfall_Amount as [ShortFallAmount],");
                strSQL.AppendLine(" FCS_Coll_Threshold_Percentage as [CollThresholdPercentage],");
                strSQL.AppendLine(" FCS_Misc1 as [DerivativeCcy], ");
                strSQL.AppendLine(" FCS_SettlementCcy as [SettlementCcy], ");
                strSQL.AppendLine(" FCS_Settlement_Limit_Percentage as [SettlementLimitperc], ");
                strSQL.AppendLine(" FCS_Settlement_Limit_Amount as [SettlementLimitAmount], ");
                strSQL.AppendLine(" FCS.FCS_Updated_At as [UpdatedAt], ");
                strSQL.AppendLine(" FCS.FCS_Updated_By as [UpdatedBy], ");
                strSQL.AppendLine(" FCS.FCS_Created_By as [CreatedBy], ");
                strSQL.AppendLine(" FCS.FCS_Created_At as [CreatedAt], ");
                // A constant empty CustomerType keeps that column in the result, although price
                // providers have no customer type.
                strSQL.AppendLine(" '' as [CustomerType] ");
                strSQL.AppendLine(" FROM ");
                // Price_Provider is read from CommonDBName and left-joined to the scheme table on
                // PP_ID. Providers without a scheme row still appear, with null FCS columns.
                strSQL.AppendLine(" " + PELRORIO_DBN.Instance().CommonDBName
                    + "..Price_Provider PP  WITH (NOLOCK) LEFT OUTER JOIN "
                    + PELRORIO_DBN.Instance().DCDDBName + "..Fx_Customer_Scheme FCS  WITH (NOLOCK) ");
                strSQL.AppendLine(" ON  PP.PP_ID = FCS.FCS_CustomerID ");
                strSQL.AppendLine(" LEFT OUTER JOIN  " + PELRORIO_DBN.Instance().CustomerDbName + "..CustomerDetails_Misc CDM  WITH (NOLOCK)  ON PP.PP_ID=CDM.CDM_Customer_ID");
                strSQL.AppendLine(" WHERE 1 =1 ");
                // Only providers flagged 'Y' are returned.
                strSQL.AppendLine(" AND PP.PP_ActiveYN = 'Y'");//Display only active price providers
                // As in the customer queries, "" skips this filter, while null adds a match
                // against ''.
                if (strCust_CountptyID != "")
                {
                    strSQL.AppendLine(" AND  PP.PP_ID='" + SqlEscape(strCust_CountptyID) + "'");
                }
                strSQL.AppendLine(" ORDER BY CustomerName ASC ");


                return objDBAccessor.GetDataTable(strSQL.ToString());
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                objDBAccessor = null;
                strSQL = null;
            }
        }

        /// <summary>
        /// DB method to get Customer Pricing Details</summary>
        /// <param name="I_EntityID">entity id.</param>
        /// <param name="strCust_CountptyID">customer id.</param>
        /// <param name="strAIOAccNo">account number.</param>
        /// <returns>DataTable returned is the Customer Pricing details.</returns>
        public DataTable DB_BindDataGridCust(string I_EntityID,
            string strCust_CountptyID,
            string strAIOAccNo)
        {
            // This is the same customer query as DB_BindDataGrid_Customer except for the
            // CustomerType condition.
            try
            {
                //create database accessor instance for the providerDB connection.
                objDBAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);

                //intialize queryBuilder
                strSQL = new StringBuilder();

                strSQL.AppendLine(" SELECT  ");
                strSQL.AppendLine(" CD.CustomerID,CD.CustomerName as [CustomerName],FCS.FCS_CustomerID as [FCSCustomerID], ");
                strSQL.AppendLine(" CDM.CDM_AIO_Account_No as [CustomerAIONo],");
                strSQL.AppendLine(" FCS.FCS_Misc1 as [LimitCurrency] , ");
                strSQL.AppendLine(" FCS_Trading_Limit_Percentage as [TradingLimitperc], ");
                strSQL.AppendLine(" FCS_Trading_Limit_Amount as[TradingLimitAmount], ");
                strSQL.AppendLine(" FCS_CollateralCcy as [CollateralCcy],");
                strSQL.AppendLine(" FCS_Collateral_Amount as [CollateralAmount],");
                strSQL.AppendLine(" FCS_CLD_Collateral as [CLDCollateral],");
                strSQL.AppendLine(" FCS_SD_Collateral as [SDCollateral],");
                strSQL.AppendLine(" FCS_O_Collateral as [OCollateral],");
                strSQL.AppendLine(" FCS_Shortfall_Amount as [ShortFallAmount],");
                strSQL.AppendLine(" FCS_Percentage as [Percentage],");
                strSQL.AppendLine(" FCS_Coll_Threshold_Percentage as [CollThresholdPercentage],");
                strSQL.AppendLine(" FCS_Misc1 as [DerivativeCcy], ");
                strSQL.AppendLine(" FCS_PME_Limit_Percentage as [DerivativeLimitperc], ");
                strSQL.AppendLine(" FCS_PME_Limit_Amount as[DerivativeLimitAmount], ");
                strSQL.AppendLine(" FCS_BankWideExposure_Limit_Percentage as [Fx_Exposore_Limit_per], ");
                strSQL.AppendLine(" FCS_BankWideExposure_Limit_Amount as [Fx_Exposore_Limit_Amount], ");
                strSQL.AppendLine(" FCS_SettlementCcy as [SettlementCcy], ");
                strSQL.AppendLine(" FCS_Settlement_Limit_Percentage as [SettlementLimitperc], ");
                strSQL.AppendLine(" FCS_Settlement_Limit_Amount as [SettlementLimitAmount], ");
                strSQL.AppendLine(" FCS.FCS_Updated_At as [UpdatedAt], ");
                strSQL.AppendLine(" FCS.FCS_Updated_By as [UpdatedBy], ");
                strSQL.AppendLine(" FCS.FCS_Verified_YN as [VerifiedYN], ");
                strSQL.AppendLine(" FCS.FCS_Created_By as [CreatedBy], ");
                strSQL.AppendLine(" FCS.FCS_Created_At as [CreatedAt], ");
                strSQL.AppendLine(" FCS.FCS_Verified_By as [VerifiedBy], ");
                strSQL.AppendLine(" FCS.FCS_Verified_At as [verifiedAt], ");
                strSQL.AppendLine(" CD.CustomerType as [CustomerType] ");
                strSQL.AppendLine(" FROM ");
                strSQL.AppendLine(" " + PELRORIO_DBN.Instance().CustomerDbName
                    + "..CustomerDetails CD  WITH (NOLOCK) LEFT OUTER JOIN "
                    + PELRORIO_DBN.Instance().DCDDBName + "..Fx_Customer_Scheme FCS  WITH (NOLOCK) ");
                strSQL.AppendLine(" ON  CD.CustomerID = FCS.FCS_CustomerID ");
                strSQL.AppendLine(" LEFT OUTER JOIN  " + PELRORIO_DBN.Instance().CustomerDbName + "..CustomerDetails_Misc CDM  WITH (NOLOCK)  ON CD.CustomerID=CDM.CDM_Customer_ID");
                strSQL.AppendLine(" WHERE 1 =1 ");
                // The entity filter is optional here too and is added only for a non-empty value.
                if (I_EntityID != "")
                {
                    strSQL.AppendLine(" AND CD.Customer_Entity_ID='" + SqlEscape(I_EntityID) + "'");
                }
                // NOT IN keeps every type except INTERBANK, including ERROR, which the other
                // customer query selects. A null CustomerType makes the NOT IN test unknown, so
                // that row is excluded as well.
                strSQL.AppendLine(" AND UPPER(CD.CustomerType) NOT IN ('INTERBANK') AND CD.DisabledFlag=0");
                if (strCust_CountptyID != "")
                {
                    strSQL.AppendLine(" AND  CD.CustomerID='" + SqlEscape(strCust_CountptyID) + "'");
                }
                if (strAIOAccNo != "")
                {
                    strSQL.AppendLine("  AND CDM.CDM_AIO_Account_No='" + SqlEscape(strAIOAccNo) + "'");
                }
                strSQL.AppendLine(" ORDER BY CustomerName ASC ");


                // Failures are wrapped in PelroRioServiceException, and the finally block clears
                // both fields.
                return objDBAccessor.GetDataTable(strSQL.ToString());
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                objDBAccessor = null;
                strSQL = null;
            }
        }
        #endregion DB_BindDataGrid

        /// <summary>
        /// For get Monitoring data
        /// </summary>
        /// <param name="strFromDate"></param>
        /// <param name="strtodate"></param>
        /// <param name="I_lngCustID"></param>
        /// <param name="I_lngEntityID"></param>
        /// <returns></returns>
        public DataTable DB_GetCounterpartyLimitData(string strFromDate,
            string strtodate,
            Int64 I_lngCustID,
            Int64 I_lngEntityID)
        {
            // oDT starts as null but is returned only after the query succeeds, because a failure
            // leaves the method through the throw.
            DataTable oDT = null;

            try
            {
                //get the DB accessor instance.
                objDBAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);

                strSQL = new StringBuilder();
                // Every row and every column of Counterparty_Settlement is returned; the 1=1
                // condition applies no filter.
                strSQL.AppendLine(" SELECT * ");
                strSQL.AppendLine(" FROM ");
                strSQL.AppendLine(" " + PELRORIO_DBN.Instance().CommonDBName + "..Counterparty_Settlement  WITH (NOLOCK)");
                strSQL.AppendLine(" Where 1=1 ");

                oDT = objDBAccessor.GetDataTable(strSQL.ToString());
            }
            catch (Exception ex)
            {
                // Unlike the grid queries, this throws a plain Exception with the original message
                // prefixed to it, and the original exception is not attached as the inner
                // exception.
                throw new System.Exception("Exception During DB_GetCounterpartyLimitData(): " + ex.Message);
            }
            finally
            {
                strSQL = null;
                objDBAccessor = null;
            }
            return oDT;
        }

        #region DB_UpdatdeDatagrid

        /// <summary>
        /// DB Update datagrid values
        /// </summary>
        /// <param name="strCustomerId"></param>
        /// <param name="strLimitCcy"></param>
        /// <param name="strCollThresholdPercentage"></param>
        /// <param name="strDerivativeLimitperc"></param>
        /// <param name="strDerivativeLimitAmount"></param>
        /// <param name="strFx_Exposore_Limit_per"></param>
        /// <param name="strFx_Exposore_Limit_Amount"></param>
        /// <param name="strSettlementCcy"></param>
        /// <param name="strSettlementLimitperc"></param>
        /// <param name="strSettlementLimitAmount"></param>
        /// <param name="strUSerID"></param>
        /// <returns></returns>
        public bool DB_UpdatdeDatagrid(string strCustomerId,
            string strLimitCcy,
            string strCollThresholdPercentage = "",
            string strDerivativeLimitperc = "",
            string strDerivativeLimitAmount = "",
            string strFx_Exposore_Limit_per = "",
            string strFx_Exposore_Limit_Amount = "",
            string strSettlementCcy = "",
            string strSettlementLimitperc = "",
            string strSettlementLimitAmount = "",
            string strUSerID = "")
        {
            // Writes one scheme row per customer. It first reads the row for the customer id, then
            // issues either an UPDATE or an INSERT, and returns the ExecuteSQL result.
            try
            {
                //get the DB accessor instance.
                objDBAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
                strSQL = new StringBuilder();
                bool blnFlag = false;
                // This read only checks whether the customer already has a scheme row; none of its
                // column values is used.
                strSQL.AppendLine(" select * from " + PELRORIO_DBN.Instance().DCDDBName + "..FX_Customer_Scheme WITH(NOLOCK)");
                strSQL.AppendLine(" WHERE FCS_CustomerID ='" + SqlEscape(strCustomerId) + "'");
                DataTable dtFXCustomer_Scheme = objDBAccessor.GetDataTable(strSQL.ToString());
                // The builder is replaced so the write statement does not follow the SELECT text.
                strSQL = new StringBuilder();
                // One or more existing rows choose UPDATE, which sets the fields on every row
                // matching the customer id. No rows choose INSERT.
                if (dtFXCustomer_Scheme.Rows.Count > 0)
                {
                    strSQL.AppendLine(" UPDATE " + PELRORIO_DBN.Instance().DCDDBName + "..FX_Customer_Scheme  WITH (ROWLOCK)");
                    strSQL.AppendLine(" SET ");
                    // The limit currency is written to FCS_Misc1. The read queries return that
                    // column both as LimitCurrency and as DerivativeCcy.
                    strSQL.AppendLine(" FCS_Misc1 = '" + SqlEscape(strLimitCcy) + "'");// Trading Limit Derivative Ccy
                    // Thousands separators are removed before quoting, so "1,250.75" is stored as
                    // '1250.75'. The limit currency, user id and customer id keep any commas.
                    strSQL.AppendLine(" ,FCS_Coll_Threshold_Percentage = '" + SqlEscape(strCollThresholdPercentage.Replace(",", "")) + "'");
                    strSQL.AppendLine(" ,FCS_SettlementCcy = '" + SqlEscape(strSettlementCcy.Replace(",", "")) + "'");
                    strSQL.AppendLine(" ,FCS_Settlement_Limit_Percentage = '" + SqlEscape(strSettlementLimitperc.Replace(",", "")) + "'");
                    strSQL.AppendLine(" ,FCS_Settlement_Limit_Amount = '" + SqlEscape(strSettlementLimitAmount.Replace(",", "")) + "'");
                    strSQL.AppendLine(" ,FCS_Updated_By = '" + SqlEscape(strUSerID) + "'");
                    // GETDATE() stamps the update time on the server, and the user id is recorded
                    // in FCS_Updated_By.
                    strSQL.AppendLine(" ,FCS_Updated_At= GETDATE()");
                    strSQL.AppendLine(" WHERE FCS_CustomerID ='" + SqlEscape(strCustomerId) + "'");
                }
                else
                {
                    // A new row records the time and the user id as its created fields and leaves
                    // the updated fields unset.
                    strSQL.AppendLine(" INSERT INTO " + PELRORIO_DBN.Instance().DCDDBName + "..FX_Customer_Scheme ");
                    strSQL.AppendLine(" (FCS_Misc1 ");
                    strSQL.AppendLine(" ,FCS_Coll_Threshold_Percentage ");
                    strSQL.AppendLine(" ,FCS_SettlementCcy ");
                    strSQL.AppendLine(" ,FCS_Settlement_Limit_Percentage ");
                    strSQL.AppendLine(" ,FCS.FCS_Settlement_Limit_Amount ");
                    // The VALUES list below must stay in the same order as this column list: the
                    // five limit values, then the creation time, the user and the customer id.
                    strSQL.AppendLine(" ,FCS_Created_At,FCS_Created_By,FCS_CustomerID) ");
                    strSQL.AppendLine(" VALUES( ");
                    strSQL.AppendLine(" '" + SqlEscape(strLimitCcy) + "',");
                    // The same comma removal as in the UPDATE is applied to the percentage,
                    // currency and amount values.
                    strSQL.AppendLine(" '" + SqlEscape(strCollThresholdPercentage.Replace(",", "")) + "',");
                    strSQL.AppendLine(" '" + SqlEscape(strSettlementCcy.Replace(",", "")) + "',");
                    strSQL.AppendLine(" '" + SqlEscape(strSettlementLimitperc.Replace(",", "")) + "',");
                    strSQL.AppendLine("  '" + SqlEscape(strSettlementLimitAmount.Replace(",", "")) + "',");
                    strSQL.AppendLine(" GETDATE(),");
                    strSQL.AppendLine("  '" + SqlEscape(strUSerID) + "',");
                    strSQL.AppendLine(" '" + SqlEscape(strCustomerId) + "'");
                    strSQL.AppendLine(")");
                }
                // The result depends only on what ExecuteSQL reports for the write statement; the
                // existence check does not affect it.
                if (objDBAccessor.ExecuteSQL(strSQL.ToString()))
                {
                    blnFlag = true;
                }
                else
                {
                    blnFlag = false;
                }
                return blnFlag;
            }
            catch (Exception ex)
            {
                // ex.ToString() carries the stack trace and any inner exception text into the
                // message of the new plain Exception.
                throw new System.Exception("Exception During DB_UpdatdeDatagrid(): " + ex.ToString());
            }
            finally
            {
                // Only the accessor is cleared here; strSQL still holds the last statement after
                // the call.
                objDBAccessor = null;
            }
        }
        #endregion DB_UpdatdeDatagrid

        #region DecimalAmount

        /// <summary>
        /// DB method to get the decimalAmount of a currency from assetDef table.
        /// </summary>
        /// <param name="Currency"></param>
        /// <returns></returns>
        internal int DecimalAmount(string Currency)
        {
            // A blank or whitespace currency gives 2 without a query. A null currency makes Trim
            // throw, and the catch below also returns 2.
            int iDecimalAmount = 0;

            try
            {
                if (Currency.Trim() == "")
                {
                    iDecimalAmount = 2;
                }
                else
                {
                    StringBuilder sql = new StringBuilder();

                    //prepare query to get the value of decimalamount for given currency.
                    sql.AppendLine(" SELECT DecimalAmount ");
                    // AppendLine ends the FROM line before the database name, so the name and the
                    // table reference follow on the next line of the query text.
                    sql.AppendLine(" FROM ").Append(PELRORIO_DBN.Instance().DefinitionDBName).Append(" ..AssetDef WITH (NOLOCK) ");
                    // The currency is bound as @ccy instead of being quoted into the text. UPPER
                    // on both sides makes the match case-insensitive, so "usd" finds the USD row.
                    sql.AppendLine(" WHERE UPPER(Code) = UPPER(@ccy) ");

                    // This method uses a local accessor rather than the objDBAccessor field, so it
                    // does not touch the fields the other methods share.
                    IFINIQDBAccess oDBAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
                    List<IDbDataParameter> DBParameters = new List<IDbDataParameter>();

                    //set the dataparameters in prepared query.
                    DBParameters.Add(oDBAccessor.GetINParameter("@ccy", Currency, DbType.String));

                    //execute the query on dcaDB and get the results.
                    iDecimalAmount = oDBAccessor.ExecuteIntegerScalar(sql.ToString(), DBParameters.ToArray());

                    sql = null;

                    oDBAccessor = null;

                    DBParameters = null;
                }

                // The value is the DecimalAmount column of the matching AssetDef row, as returned
                // by ExecuteIntegerScalar.
                return iDecimalAmount;
            }
            catch (Exception)
            {
                //returning default value as 2 since this is the most common decimalamount value required.
                return 2;
            }
        }
        #endregion DecimalAmount

        #region DB_GetCounterparty

        /// <summary>
        /// DB method to get Counter Party.
        /// </summary>
        /// <returns></returns>
        internal DataTable DB_GetCounterparty(out string DisplayMember, out string ValueMember)
        {
            DataTable oDT;

            try
            {
                //intialize queryBuilder
                strSQL = new StringBuilder();
                // PP_CODE and PP_ID are selected. The out names set below tell the caller which
                // column holds which value.
                strSQL.Append(" SELECT PP_CODE ");
                strSQL.Append(" ,PP_ID ");
                strSQL.Append(" FROM ").Append(PELRORIO_DBN.Instance().CommonDBName)
                      .Append("..Price_Provider WITH(NOLOCK) ");
                // Only active price providers are listed, sorted by code.
                strSQL.Append(" WHERE pp_activeYN = 'Y' ");
                strSQL.Append("ORDER BY PP_CODE ASC");

                //get the dbaccessor instance from factory.
                objDBAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);

                oDT = objDBAccessor.GetDataTable(strSQL.ToString());

                // The out parameters are set only after the query has returned. When it fails the
                // method throws, so the caller never reads them.
                DisplayMember = "PP_CODE";
                ValueMember = "PP_ID";
            }
            catch (Exception ex)
            {
                // Errors reach the caller as a PelroRioServiceException, and the finally block
                // clears both fields.
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                //set the instances as null.
                objDBAccessor = null;
                strSQL = null;
            }

            // The table is returned unchanged; the caller reads each row's columns using the names
            // given in DisplayMember and ValueMember.
            return oDT;
        }
        #endregion DB_GetCounterparty

        #region GetCurrencies

        /// <summary>
        /// DB method to get all Currencies from AssetDef
        /// </summary>
        /// <returns></returns>
        internal DataTable GetCurrencies(out string DisplayMember, out string ValueMember)
        {
            DataTable oDT;

            try
            {
                //intialize queryBuilder
                strSQL = new StringBuilder();
                // ID and Code come from AssetDef in DefinitionDBName, the same table DecimalAmount
                // reads.
                strSQL.Append(" SELECT ID ,Code FROM ").Append(PELRORIO_DBN.Instance().DefinitionDBName)
                      .Append("..AssetDef WITH(NOLOCK) ");
                // Rows are kept only when TypeAsset is FX, F or C and TypeMarket is FX, and they
                // are sorted by Code.
                strSQL.Append(" WHERE TypeAsset IN ('FX','F','C')AND TypeMarket IN ('FX')");
                strSQL.Append("ORDER BY Code ASC");

                //get the dbaccessor instance from factory.
                objDBAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);

                oDT = objDBAccessor.GetDataTable(strSQL.ToString());

                // ID is reported as DisplayMember and Code as ValueMember. For each row the
                // service layer reads the ValueMember column first and the DisplayMember column
                // second.
                DisplayMember = "ID";
                ValueMember = "Code";
            }
            catch (Exception ex)
            {
                // As in DB_GetCounterparty, a failure is wrapped and the out parameters are left
                // unread.
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                //set the instances as null.
                objDBAccessor = null;
                // Both shared fields are cleared whether the query succeeded or failed.
                strSQL = null;
            }

            return oDT;
        }
        #endregion GetCurrencies
    }
}
