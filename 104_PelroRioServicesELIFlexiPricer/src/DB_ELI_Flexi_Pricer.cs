/*
 * Provides the SQL Server data access for an ELI flexi pricing service. It reads reference data
 * (shares, currencies, tenors, holidays, entities, templates and common settings), stores and
 * loads pricer portfolios, and drives the RFQ lifecycle. That lifecycle covers allocating RFQ
 * numbers, inserting RFQ batches, reading counterparty responses as XML, flagging best prices,
 * lookup and referral actions, and email records. Each method gets a fresh accessor from the
 * factory, builds parameterised SQL or calls a stored procedure, and returns a table, string or
 * flag. The only state shared across calls is the logger. Two methods run inside an explicit
 * transaction, and DB_Insert_RFQ_Email_ELIFlexi feeds its result into DB_Insert_RFQ_Email_ELI.
 */
using PelroRio.NDLib.Core.Com;
using PelroRio.SVCLib.Core.DB;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Text;
using PelroRio.SVCLib.Core;

namespace PelroRio.Services.ELI_Flexi_Pricer
{
    /// <summary>
    /// Data-access methods for the ELI flexi pricer. Each call takes its own accessor from
    /// PELRORIO_DB_FACTORY, and every failure is logged through the logger passed to the
    /// constructor. Most methods rethrow after logging. The XML response readers and
    /// DB_InsertUBSSchedule are the exceptions: they swallow the error and return an empty string
    /// or false.
    /// </summary>
    class DB_ELI_Flexi_Pricer
    {
        /// <summary>
        /// Set once by the constructor and read by the catch blocks and the few debug traces. It is
        /// the only instance state, so calls on one instance do not depend on each other.
        /// </summary>
        Logger oLogger = null;
        /// <summary>
        /// The constructor only stores the logger. No connection is opened here, because every
        /// method requests its own accessor when it runs.
        /// </summary>
        public DB_ELI_Flexi_Pricer(PelroRio.NDLib.Core.Com.Logger oLogger1)
        {
            oLogger = oLogger1;
        }
        internal DataTable DB_Get_PP_Name(String Entity_ID, string Product)
        {
            IDbDataParameter[] oParams = null;
            IFINIQDBAccess oDBAccess = null;
            try
            {
                // The accessor is bound to the common database. The stored procedure name is
                // unqualified, so it resolves in that database.
                oDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                oParams = new IDbDataParameter[2];
                oParams[0] = oDBAccess.GetINParameter("@Entity_ID", Entity_ID, DbType.String);
                oParams[1] = oDBAccess.GetINParameter("@Product", Product, DbType.String);
                // The debug trace writes the raw argument values, which makes a failing call
                // reproducible from the log.
                oLogger.LogDebugMessage("Calling SP Usp_get_PP_Name with parameters : " + Entity_ID + " , " + Product);
                // The table produced by Usp_get_PP_Name is returned unchanged. Its columns are
                // whatever that procedure selects.
                return oDBAccess.GetDataTableFromStProc("Usp_get_PP_Name", oParams);
            }
            catch (Exception Ex)
            {
                // Every method here follows this pattern: the full exception text, including the
                // stack, is logged under the method's name, and then the same exception object is
                // thrown on to the caller. The finally block still runs afterwards.
                oLogger.LogErrorMessage("Error in function 'DB_Get_PP_Name' " + Ex.ToString());
                throw Ex;
            }
            finally
            {
                // Setting these locals to null only drops the references. Nothing is closed or
                // disposed by these assignments.
                oDBAccess = null;
                oParams = null;
            }
        }

        internal DataTable DB_Get_TenorList()
        {
            StringBuilder strSql = null;
            try
            {
                // The accessor is declared inside the try block, so the finally block below has
                // nothing to clear apart from the builder.
                IFINIQDBAccess oDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                strSql = new StringBuilder();

                // This selects each distinct member id whose Member_Type is 'T', sorted ascending.
                // The table name gets the common database prefix, and the '..' form means the
                // database's default schema.
                strSql.Append("SELECT distinct Member_Id FROM ");
                strSql.AppendLine(PELRORIO_DBN.Instance().CommonDBName + "..Entity_Member_Map  WITH(NOLOCK)  ");
                strSql.Append(" WHERE  Member_Type='T' ");
                strSql.Append(" order by Member_Id ");

                return oDBAccess.GetDataTable(strSql.ToString());
            }
            catch (Exception Ex)
            {
                oLogger.LogErrorMessage("Error in function 'DB_Get_TenorList' " + Ex.ToString());
                throw Ex;
            }
            finally
            {
                strSql = null;
            }
        }

        internal DataTable DB_Get_ShareList(string scheme, string exchange)
        {
            IFINIQDBAccess oDBAccess = null;
            StringBuilder strSql = null;
            List<IDbDataParameter> oParamsList = null;
            try
            {
                oDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                strSql = new StringBuilder();

                // The ALL test uses ToUpper, so "all" and "All" match too. A null exchange throws
                // here before any SQL is sent, and the catch block logs the error and rethrows it.
                if (exchange.ToUpper() == "ALL")
                {

                    // LongName shows the code in brackets, followed by the Bloomberg code when one
                    // exists. For code X, Bloomberg code B and long name N, the result is
                    // "(X)/B-N". COALESCE turns a NULL Bloomberg code into '', so NULL and empty
                    // both give "(X) N".
                    strSql.Append(" SELECT Code,[LongName] =            CASE COALESCE(AD.Bloomberg_Code,'')     ");
                    strSql.Append("      WHEN '' THEN '(' + Code + ') ' + LongName Else '(' + Code + ')/'+ AD.Bloomberg_Code + '-' + LongName   END,QuotedAgainst AS [SCcy] FROM ");
                    strSql.Append(PELRORIO_DBN.Instance().DefinitionDBName).Append("..AssetDef AD WITH(NOLOCK)  ");
                    // The join keeps only shares whose SettlementMode matches an Exchange_Name in
                    // Note_Exchange. That table's Display_Priority then drives the sort, ahead of
                    // exchange name and code.
                    strSql.Append(" JOIN ").Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..Note_Exchange NE WITH(NOLOCK)");
                    strSql.AppendLine(" ON AD.SettlementMode = NE.Exchange_Name");
                    // TypeAsset and TypeMarket are both compared to one parameter, which is fixed
                    // to "EQ" further down. The scheme argument is not used in this branch at all.
                    strSql.Append(" WHERE AD.TypeAsset=@I_MarketType AND AD.TypeMarket=@I_MarketType ");
                    strSql.Append(" AND AD.ActivationFlag=1");
                    strSql.AppendLine(" ORDER BY NE.Display_Priority ASC, NE.Exchange_Name ASC, Code ASC");
                }
                else
                {
                    // The two branches return different columns. This branch gives Code,
                    // QuotedAgainst and the same currency again as SCcy, with no LongName, so a
                    // caller must not assume one shape.
                    strSql.Append(" select distinct(Code),QuotedAgainst,QuotedAgainst AS [SCcy] from ").Append(PELRORIO_DBN.Instance().DefinitionDBName).Append("..AssetDef AD with(NOLOCK)  ");
                    strSql.Append(" Where TypeAsset=@I_MarketType AND TypeMarket=@I_MarketType ");
                    strSql.Append(" AND ActivationFlag=1");
                    // Each recognised scheme, compared in upper case, adds one AllowedFor..._YN =
                    // 'Y' filter: ACC maps to the AQ flag, DAC to DQ and EQO to Options. Any other
                    // scheme value adds no product filter and returns every active equity on the
                    // exchange.
                    if (scheme.ToUpper() == "ELN")
                    { strSql.Append(" AND AD.AllowedForELN_YN=  'Y' "); }
                    else if (scheme.ToUpper() == "DRA")
                    { strSql.Append(" AND AD.AllowedForDRA_YN=  'Y' "); }
                    else if (scheme.ToUpper() == "FCN")
                    { strSql.Append(" AND AD.AllowedForFCN_YN=  'Y' "); }
                    else if (scheme.ToUpper() == "ACC")
                    { strSql.Append(" AND AD.AllowedForAQ_YN=  'Y' "); }
                    else if (scheme.ToUpper() == "DAC")
                    { strSql.Append(" AND AD.AllowedForDQ_YN=  'Y' "); }
                    else if (scheme.ToUpper() == "EQO")
                    { strSql.Append(" AND AD.AllowedForOptions_YN =  'Y' "); }
                    // The exchange filter exists only in this branch, matched against the share's
                    // settlement mode.
                    strSql.Append(" AND SettlemeNtMode=@I_exchange");
                }

                oParamsList = new List<IDbDataParameter>();
                // Both parameters are added whichever branch ran. In the ALL branch the SQL never
                // references @I_exchange, so that value has no effect there.
                oParamsList.Add(oDBAccess.GetINParameter("@I_MarketType", "EQ", DbType.String));
                oParamsList.Add(oDBAccess.GetINParameter("@I_exchange", exchange, DbType.String));


                return oDBAccess.GetDataTable(strSql.ToString(), oParamsList.ToArray()); ;
            }
            catch (Exception Ex)
            {
                oLogger.LogErrorMessage("Error in function 'DB_Get_ShareList' " + Ex.ToString());
                throw Ex;
            }
            finally
            {
                strSql = null;
                oDBAccess = null;
                oParamsList = null;
            }

        }

        public String DB_Get_External_RFQ_Response_Details_ELI_Flexi(string strRFQID, string strSolveFor)
        {
            DataTable dt = null;
            StringBuilder strSql = null;
            IFINIQDBAccess oDBAdapter = null;
            List<IDbDataParameter> oParamsList = null;
            try
            {
                oDBAdapter = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                StringBuilder strBuilder = new StringBuilder();
                strSql = new StringBuilder();
                oParamsList = new List<IDbDataParameter>();
                // The RFQ id and the solve-for mode are the only inputs. Which responses come
                // back, and in what order, is decided by the stored procedure.
                oParamsList.Add(oDBAdapter.GetINParameter("@RFQ_ID", strRFQID, DbType.String));
                oParamsList.Add(oDBAdapter.GetINParameter("SolveFor", strSolveFor, DbType.String));

                dt = oDBAdapter.GetDataTableFromStProc("usp_Get_ELI_Price_For_MultiStock_Flexi", oParamsList.ToArray());

                // The opening tag goes in before the row check. When there are no rows the builder
                // is discarded, and the method returns an empty string instead of an empty Details
                // element.
                strBuilder.Append("<Details>");

                if (dt != null)
                {
                    // iCount moves in step with the foreach, so dt.Rows[iCount] is always the same
                    // row as dr.
                    int iCount = 0;
                    iCount = 0;

                    if (dt.Rows.Count > 0)
                    {

                        foreach (DataRow dr in dt.Rows)
                        {

                            // Each row becomes one KO element with six children: provider code,
                            // price, notional, counterparty count, quote request id and the common
                            // RFQ value from EP_Remark2. Each value is written with ToString(), so
                            // a database NULL becomes an empty element.
                            strBuilder.Append("<KO>");
                            strBuilder.Append("<PP_CODE>");
                            strBuilder.Append(dt.Rows[iCount]["PP_CODE"].ToString());
                            strBuilder.Append("</PP_CODE>");
                            strBuilder.Append("<PRICE>");
                            strBuilder.Append(dt.Rows[iCount]["EP_Response"].ToString());
                            strBuilder.Append("</PRICE>");
                            strBuilder.Append("<Notional>");
                            strBuilder.Append(dt.Rows[iCount]["ER_CashOrderQuantity"].ToString());
                            strBuilder.Append("</Notional>");
                            strBuilder.Append("<CptyCnt>");
                            strBuilder.Append(dt.Rows[iCount]["RespCptyCnt"].ToString());
                            strBuilder.Append("</CptyCnt>");
                            strBuilder.Append("<QuoteRequestId>");
                            strBuilder.Append(dt.Rows[iCount]["ER_QuoteRequestId"].ToString());
                            strBuilder.Append("</QuoteRequestId>");
                            strBuilder.Append("<CommonRFQ>");
                            strBuilder.Append(dt.Rows[iCount]["EP_Remark2"].ToString());
                            strBuilder.Append("</CommonRFQ>");
                            strBuilder.Append("</KO>");
                            iCount = iCount + 1;

                        }
                        // The closing tag is added only on this path. A result looks like
                        // "<Details><KO><PP_CODE>…</PP_CODE>…</KO><KO>…</KO></Details>".
                        strBuilder.Append("</Details>");

                        return strBuilder.ToString();
                    }
                    else
                    {

                        return "";
                    }
                }
                else
                {
                    return "";
                }
            }
            catch (Exception Ex)
            {
                oLogger.LogErrorMessage("Error in function 'DB_Get_External_RFQ_Response_Details_ELI_Flexi' " + Ex.ToString());
                return "";
            }
            finally
            {
                oDBAdapter = null;
                oParamsList = null;

                // The table is disposed only after the XML text has been fully built from it.
                if (dt != null)
                {
                    dt.Dispose();
                }

                strSql = null;
            }
        }

        internal string DB_Get_Recommendation()
        {
            DataTable dt = null;
            StringBuilder strSql = null;
            try
            {
                IFINIQDBAccess oDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                strSql = new StringBuilder();

                // This reads distinct exchange and underlying pairs from Stock_Recommendation. The
                // LIKE 'Y%' test accepts any IsActive value that starts with Y. Underlyings
                // containing a comma are left out, so only single-stock entries are listed.
                strSql.AppendLine("SELECT distinct Exchange ,Underlyings from ").Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..Stock_Recommendation WITH(NOLOCK) ");
                strSql.AppendLine(" where IsActive LIKE 'Y%' AND Underlyings NOT LIKE '%,%' ");

                dt = oDBAccess.GetDataTable(strSql.ToString());

                String strData = null;
                strData = "";
                int intCounter = 0;

                if (dt != null)
                {
                    if (dt.Rows.Count > 0)
                    {
                        // Each row is appended as "exchange;underlying|". For rows (E1, U1) and
                        // (E2, U2) the text becomes "E1;U1|E2;U2|".
                        for (intCounter = 0; intCounter <= dt.Rows.Count - 1; intCounter++)
                        {
                            strData = strData + dt.Rows[intCounter][0].ToString() + ";" + dt.Rows[intCounter][1].ToString() + "|";
                        }
                        // The trailing '|' is removed, giving "E1;U1|E2;U2". This line runs only
                        // when at least one row exists, so the string is never empty here.
                        return strData.Substring(0, strData.Length - 1);
                    }
                    else
                    {
                        return "";
                    }
                }
                else
                {
                    return "";
                }

            }
            catch (Exception Ex)
            {
                oLogger.LogErrorMessage("Error in function 'DB_Get_Recommendation' " + Ex.ToString());
                throw Ex;
            }
            finally
            {
                if (dt != null)
                {
                    dt.Dispose();
                }
                strSql = null;
            }
        }

        internal Boolean DB_Delete_Flexipricer_Portfolio(string I_UserID, string Portfolio_Name, string Page_Type, string Type)
        {
            IDbDataParameter[] oParams = null;
            IFINIQDBAccess oDBAdapter = null;
            try
            {
                oDBAdapter = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                StringBuilder sql = new StringBuilder();
                oParams = new IDbDataParameter[4];
                // The user id is sent as @CreatedBy. Together with portfolio name, page type and
                // type, it tells the procedure which portfolio to delete.
                oParams[0] = oDBAdapter.GetINParameter("@CreatedBy", I_UserID, DbType.String);
                oParams[1] = oDBAdapter.GetINParameter("@Portfolio_Name", Portfolio_Name, DbType.String);
                oParams[2] = oDBAdapter.GetINParameter("@Page_Type", Page_Type, DbType.String);
                oParams[3] = oDBAdapter.GetINParameter("@Type", Type, DbType.String);

                // The result is the accessor's success flag from Usp_delete_Flexi_portfolio. It
                // does not say whether any row was actually deleted.
                if (oDBAdapter.ExecuteStoredProc("Usp_delete_Flexi_portfolio", oParams))
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception Ex)
            {
                oLogger.LogErrorMessage("Error in function 'DB_Delete_Flexipricer_Portfolio' " + Ex.ToString());
                throw Ex;
            }
            finally
            {
                oParams = null;
                oDBAdapter = null;
            }
        }

        internal DataTable DB_getCcyDefaultNotional(string sShare)
        {
            IFINIQDBAccess oDBAdapter = null;
            StringBuilder strSql = null;
            List<IDbDataParameter> oParamsList = null;

            try
            {
                // This accessor is bound to the definition database, but the SQL still fully
                // qualifies AssetDef with that database's name.
                oDBAdapter = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                strSql = new StringBuilder();
                oParamsList = new List<IDbDataParameter>();

                // AssetDef is joined to itself. ADEq is the share row found by code, and ADCcy is
                // the row for the currency the share is quoted in. Each result row carries that
                // currency's DefaultNotional, the currency code and the share's SettlementMode.
                strSql.AppendLine("SELECT ADCcy.DefaultNotional	,ADCcy.Code	,ADEq.SettlementMode    ");
                strSql.AppendLine("FROM  ").Append(PELRORIO_DBN.Instance().DefinitionDBName).Append("..AssetDef ADCcy WITH (NOLOCK)  ");
                strSql.AppendLine("JOIN  ").Append(PELRORIO_DBN.Instance().DefinitionDBName).Append("..AssetDef ADEq WITH(NOLOCK)    ");
                strSql.AppendLine("ON ADCcy.Code = ADEq.QuotedAgainst ");
                strSql.AppendLine("AND ADEq.Code =  @ShareCode ");

                // The share code is trimmed before binding, so padded input such as " X " still
                // matches code "X". A null code throws here.
                oParamsList.Add(oDBAdapter.GetINParameter("@ShareCode", sShare.Trim(), DbType.String));

                return oDBAdapter.GetDataTable(strSql.ToString(), oParamsList.ToArray());
            }
            catch (Exception Ex)
            {
                oLogger.LogErrorMessage("Error in function 'DB_getCcyDefaultNotional' " + Ex.ToString());
                throw Ex;
            }
            finally
            {
                oDBAdapter = null;
                strSql = null;
                oParamsList = null;
            }
        }
        internal Double DB_getCcyDefaultNotionalELI(ref string shareCcy)
        {
            IFINIQDBAccess oDBAdapter = null;
            StringBuilder strSql = null;
            DataTable dt = null;
            List<IDbDataParameter> oParamsList = null;
            try
            {
                // The lookup runs against the definition database, the same as
                // DB_getCcyDefaultNotional.
                oDBAdapter = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                strSql = new StringBuilder();
                oParamsList = new List<IDbDataParameter>();

                strSql.AppendLine("SELECT DefaultNotional ");
                strSql.AppendLine("FROM  ").Append(PELRORIO_DBN.Instance().DefinitionDBName).Append("..AssetDef  WITH (NOLOCK)  ");
                strSql.AppendLine("where Code =  @ShareCcy ");

                // shareCcy is passed by ref, but the method only reads it. A trimmed copy is
                // bound, and the caller's string is not reassigned here.
                oParamsList.Add(oDBAdapter.GetINParameter("@ShareCcy", shareCcy.Trim(), DbType.String));

                dt = oDBAdapter.GetDataTable(strSql.ToString(), oParamsList.ToArray());

                // The method returns 0 in three cases: the table is null, no row matches, or
                // DefaultNotional is NULL. A stored value of 0 also returns 0, so the caller
                // cannot tell "not configured" from zero.
                if (dt != null)
                {
                    if (dt.Rows.Count > 0)
                    {
                        if (dt.Rows[0][0] != DBNull.Value)
                        {
                            return Convert.ToDouble(dt.Rows[0][0]);
                        }
                        else
                        {
                            return 0;
                        }
                    }
                    else
                    {
                        return 0;
                    }
                }
                else
                {
                    return 0;
                }
            }
            catch (Exception Ex)
            {
                oLogger.LogErrorMessage("Error in function 'DB_getCcyDefaultNotionalELI' " + Ex.ToString());
                throw Ex;
            }
            finally
            {
                oDBAdapter = null;
                strSql = null;
                oParamsList = null;
                if (dt != null)
                {
                    dt.Dispose();
                }
            }
        }
        internal string DB_Get_TemplateDetails(String I_Template_Code)
        {
            IFINIQDBAccess oDBAdapter = null;
            StringBuilder strSql = null;
            DataTable oDT = null;
            IDbDataParameter[] oParams = null;
            try
            {
                oDBAdapter = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                strSql = new StringBuilder();

                //get the template details for configuration

                strSql.AppendLine("Select  ST_Exchange_Name,ST_Template_ID,Scheme_Name,Scheme_Alias,SC.Scheme_Code, Template_Code");
                strSql.AppendLine(",TM.Misc2 as QuantoFlag,tm.Pricelist_YN,tm.Template_Asset_Class,tm.Template_Name,tm.Price_Yield_Calc_YN");
                // The three tables are listed with commas. Together with the WHERE conditions this
                // works as inner joins of Template_Master to Scheme_Template to Scheme_Codes, so a
                // template with no scheme mapping returns no rows.
                strSql.AppendLine("from ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Template_Master tm With(NOLOCK) , ");
                strSql.AppendLine(PELRORIO_DBN.Instance().CommonDBName).Append("..Scheme_Template st With(NOLOCK),").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Scheme_Codes SC With(NOLOCK) ");
                strSql.AppendLine("WHERE TM.Template_Code = @I_Template_Code ");
                strSql.AppendLine("AND ST.ST_Template_ID = tm.Template_id");
                strSql.AppendLine("AND SC.Scheme_Code = ST.ST_Scheme_Code");

                oParams = new IDbDataParameter[1];
                oParams[0] = oDBAdapter.GetINParameter("@I_Template_Code", I_Template_Code, DbType.String);

                oDT = oDBAdapter.GetDataTable(strSql.ToString(), oParams);
                // The first row's ST_Template_ID is returned, or "" when nothing matches. The
                // query has no ORDER BY, so if the template maps to several schemes, which row
                // comes first is not fixed.
                if (oDT.Rows.Count > 0)
                {
                    return oDT.Rows[0]["ST_Template_ID"].ToString();
                }
                else
                {
                    return "";
                }
            }
            catch (Exception Ex)
            {
                oLogger.LogErrorMessage("Error in function 'DB_Get_TemplateDetails' " + Ex.ToString());
                throw Ex;
            }
            finally
            {
                oDBAdapter = null;
                strSql = null;
                if (oDT != null)
                {
                    oDT.Dispose();
                }
                oParams = null;
            }
        }

        internal Int64 DB_GetNextELN_RFQ_Id(String strProductMode, String oUserId, Boolean blnCloseCon = true)
        {
            DataTable Table = null;
            IDbDataParameter[] oParam = null;
            IFINIQDBAccess oDBAccess = null;
            StringBuilder strSql = null;
            List<IDbDataParameter> oParamList = null;

            try
            {
                oDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                strSql = new StringBuilder();

                // The increment, the read-back and the fallback insert all run in one transaction.
                // A concurrent caller therefore cannot read the same number between this caller's
                // update and its read.
                oDBAccess.BeginTransaction(OnErrorAction.RollBack);

                // The counter row for the product type is incremented in place, together with the
                // update time and user. The ROWLOCK hint limits locking to that row.
                strSql.Append(" UPDATE ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..ELN_Latest_Price_RFQ_Number ");
                strSql.Append(" WITH (ROWLOCK) SET RFQNumber=RFQNumber+1, ");
                strSql.Append(" UpdatedAt=getdate(), ");
                strSql.Append(" UpdatedBy=@UpdatedBy");
                strSql.Append(" WHERE ProductType=@ProductType");

                oParamList = new List<IDbDataParameter>();
                oParamList.Add(oDBAccess.GetINParameter("@UpdatedBy", oUserId, DbType.String));
                // The product type is trimmed and upper-cased, so " eli " and "ELI" share one
                // counter row. The same normalisation is repeated for the read and the insert.
                oParamList.Add(oDBAccess.GetINParameter("@ProductType", strProductMode.Trim().ToUpper(), DbType.String));

                if (oDBAccess.ExecuteSQL(strSql.ToString(), oParamList.ToArray()))
                {
                    // The value is read back inside the same transaction, so it sees this call's
                    // own increment.
                    strSql = new StringBuilder();
                    strSql.Append(" Select RFQNumber from ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..ELN_Latest_Price_RFQ_Number  WITH(NOLOCK) ");
                    strSql.Append(" WHERE ProductType=@ProductType");

                    // This array binds both @ProductType and @UpdatedBy. It is reused for the
                    // fallback INSERT below, which references only @ProductType.
                    oParam = new IDbDataParameter[2];
                    oParam[0] = oDBAccess.GetINParameter("@ProductType", strProductMode.Trim().ToUpper(), DbType.String);
                    oParam[1] = oDBAccess.GetINParameter("@UpdatedBy", oUserId.Trim(), DbType.String);

                    Table = oDBAccess.GetDataTable(strSql.ToString(), oParam);

                    // This is the normal path. If the stored number was 41, the update makes it
                    // 42, the read returns 42, the transaction commits, and 42 is returned.
                    if (Table.Rows.Count != 0)
                    {
                        oDBAccess.CommitTransaction(OnErrorAction.RollBack, true);
                        return Convert.ToInt64(Table.Rows[0]["RFQNumber"].ToString() != "" ? Table.Rows[0]["RFQNumber"].ToString() : "");
                    }
                    else
                    {
                        // This runs when the update reported success but no row exists for the
                        // product type yet. The counter row is created at 1 and 1 is returned, and
                        // the next call's update then yields 2.
                        strSql = new StringBuilder();
                        strSql.Append("INSERT INTO  ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..ELN_Latest_Price_RFQ_Number (ProductType,RFQNumber) Values (@ProductType,1)");
                        if (oDBAccess.ExecuteSQL(strSql.ToString(), oParam))
                        {
                            oDBAccess.CommitTransaction(OnErrorAction.RollBack, true);
                            return 1;
                        }
                        else
                        {
                            // A failed insert rolls back. The 0 return means no number was
                            // allocated, since real numbers start at 1.
                            oDBAccess.RollBackTransaction(true);
                            return 0;
                        }
                    }
                }
                else
                {
                    // If the update itself fails, the method rolls back and returns 0, without
                    // attempting the read or the insert.
                    oDBAccess.RollBackTransaction(true);
                    return 0;
                }
            }
            catch (Exception Ex)
            {
                // Any exception rolls back the whole transaction before it is logged and rethrown,
                // so no partial increment is kept.
                oDBAccess.RollBackTransaction(true);
                oLogger.LogErrorMessage("Error in function 'DB_GetNextELN_RFQ_Id' " + Ex.ToString());
                throw Ex;
            }
            finally
            {
                oDBAccess = null;
                strSql = null;
                oParam = null;
                if (Table != null)
                {
                    Table.Dispose();
                }
                oParamList = null;
            }
        }

        internal bool DB_Insert_IntoELI_RFQ_Flexi(string strXMLNote_RFQ)
        {
            IDataParameter[] sqlParams = new IDataParameter[1];
            IFINIQDBAccess oDBAdapter = null;
            StringBuilder strQuery = null;
            try
            {
                oDBAdapter = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                strQuery = new StringBuilder();

                // The whole RFQ XML document goes to the procedure as one string parameter. The
                // procedure does the parsing.
                sqlParams[0] = oDBAdapter.GetINParameter("@xmlRFQDetails", strXMLNote_RFQ.ToString(), DbType.String);

                // The procedure name is prefixed with the common database name, so it resolves
                // there whatever the accessor's default database is.
                if (oDBAdapter.ExecuteStoredProc(
                            PELRORIO_DBN.Instance().CommonDBName + "..usp_Insert_ELI_RFQ_Details_Flexi",
                            sqlParams))
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception Ex)
            {
                oLogger.LogErrorMessage("Error in function 'DB_Insert_IntoELI_RFQ_Flexi' " + Ex.ToString());
                throw Ex;
            }
            finally
            {
                oDBAdapter = null;
                sqlParams = null;
            }
        }

        internal String DB_Get_Price_Provider_ID(String PPCode)
        {
            String result;
            StringBuilder strQuery = null;
            DataTable dtResult = null;
            IDbDataParameter[] oParam = null;
            IFINIQDBAccess oDBAccess = null;
            try
            {
                strQuery = new StringBuilder();
                oDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                oParam = new IDbDataParameter[1];
                // This looks up the provider id for one PP_CODE. Only the first column of the
                // first row is used.
                strQuery.AppendLine("SELECT PP_ID FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..Price_Provider with(NOLOCK)");
                strQuery.AppendLine("WHERE PP_CODE = @PPCode");
                oParam[0] = oDBAccess.GetINParameter("@PPCode", PPCode, DbType.String);

                dtResult = oDBAccess.GetDataTable(strQuery.ToString(), oParam.ToArray());

                // The result is "" when no row matches. A NULL PP_ID arrives as DBNull, not null,
                // and Convert.ToString turns DBNull.Value into "", so that case also ends as "".
                if (dtResult.Rows.Count > 0)
                {
                    if (dtResult.Rows[0][0] != null)
                    {
                        result = Convert.ToString(dtResult.Rows[0][0]);
                    }
                    else
                    {
                        result = "";
                    }
                }
                else
                {
                    result = "";
                }
                return result;
            }
            catch (Exception Ex)
            {
                oLogger.LogErrorMessage("Error in function 'DB_Get_Price_Provider_ID' " + Ex.ToString());
                throw Ex;
            }
            finally
            {
                strQuery = null;
                oDBAccess = null;
                if (dtResult != null)
                {
                    dtResult.Dispose();
                }
                result = null;
                oParam = null;

            }
        }

        internal DataTable DB_Get_Common_Data(string Data_Type)
        {
            IFINIQDBAccess oDBAccess = null;
            StringBuilder strSql = null;
            List<IDbDataParameter> oParamsList = null;
            try
            {
                oDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                strSql = new StringBuilder();

                // The method returns every column of Common_Data for one Data_Type, sorted by
                // Misc1. No entity or active filter is applied; the entity-wise variant further
                // down adds both.
                strSql.Append("Select Data_Type,Data_Value,Misc1,Misc2,Misc3 ,CD_ID,entity_id,data_value_old,CommonData_ID from ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Common_Data WITH(NOLOCK)");
                strSql.AppendLine("  WHERE Data_Type = @Data_Type Order by Misc1");

                oParamsList = new List<IDbDataParameter>();
                // The data type passes through Core_String.gFixSQLString before it is bound as a
                // parameter.
                oParamsList.Add(oDBAccess.GetINParameter("@Data_Type", Core_String.gFixSQLString(Data_Type), DbType.String));

                return oDBAccess.GetDataTable(strSql.ToString(), oParamsList.ToArray());
            }
            catch (Exception Ex)
            {
                oLogger.LogErrorMessage("Error in function 'DB_Get_Common_Data' " + Ex.ToString());
                throw Ex;
            }
            finally
            {
                oDBAccess = null;
                strSql = null;
                oParamsList = null;
            }
        }

        internal DataTable DB_Get_CcyList()
        {
            StringBuilder strSql = null;

            try
            {
                IFINIQDBAccess oDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                strSql = new StringBuilder();
                // This lists every active asset whose TypeAsset and TypeMarket are both 'FX',
                // sorted by code, as a single Ccy column.
                strSql.Append("SELECT Code As Ccy FROM ").Append(PELRORIO_DBN.Instance().DefinitionDBName).Append("..AssetDef AD WITH(NOLOCK)  WHERE AD.ActivationFlag = 1 AND AD.TypeAsset='FX' AND AD.TypeMarket='FX' ORDER BY Code");

                return oDBAccess.GetDataTable(strSql.ToString());
            }
            catch (Exception Ex)
            {
                oLogger.LogErrorMessage("Error in function 'DB_Get_CcyList' " + Ex.ToString());
                throw Ex;
            }
            finally
            {
                strSql = null;
            }

        }
        internal DataTable Db_ShareList_Flexi(string scheme, string exchange)
        {
            IFINIQDBAccess oDBAccess = null;
            StringBuilder strSql = null;
            List<IDbDataParameter> oParamsList = null;
            try
            {
                oDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                strSql = new StringBuilder();

                // This follows the same ALL rule as DB_Get_ShareList, but has no scheme filter in
                // either branch.
                if (exchange.ToUpper() == "ALL")
                {

                    // The ALL branch adds LongNameBBG, which has no long-name text. For code X and
                    // Bloomberg code B it gives "(X)/B", and with no Bloomberg code it gives "(X)
                    // " with a trailing space. LongName keeps the full "(X)/B-N" or "(X) N" form.
                    strSql.Append(" SELECT Code,[LongNameBBG] =            CASE COALESCE(AD.Bloomberg_Code,'')           WHEN '' THEN '(' + Code + ') '  Else '(' + Code + ')/'+ AD.Bloomberg_Code  END,QuotedAgainst AS [SCcy] ,[LongName] =            CASE COALESCE(AD.Bloomberg_Code,'')           WHEN '' THEN '(' + Code + ') ' + LongName Else '(' + Code + ')/'+ AD.Bloomberg_Code + '-' + LongName   END FROM " + PELRORIO_DBN.Instance().DefinitionDBName + "..AssetDef AD WITH(NOLOCK)  ");
                    strSql.AppendLine(" JOIN  " + PELRORIO_DBN.Instance().CommonDBName + "..Note_Exchange NE WITH(NOLOCK)");
                    strSql.AppendLine(" ON AD.SettlementMode = NE.Exchange_Name");
                    strSql.Append(" WHERE AD.TypeAsset=@I_MarketType AND AD.TypeMarket=@I_MarketType ");
                    strSql.Append(" AND AD.ActivationFlag=1");
                    strSql.AppendLine(" ORDER BY NE.Display_Priority ASC, NE.Exchange_Name ASC, Code ASC");
                }
                else
                {
                    // The other branch again returns only Code, QuotedAgainst and SCcy, limited to
                    // the given settlement mode.
                    strSql.Append(" select distinct(Code),QuotedAgainst,QuotedAgainst AS [SCcy] from ").Append(PELRORIO_DBN.Instance().DefinitionDBName).Append("..AssetDef with(NOLOCK)  ");
                    strSql.Append(" Where TypeAsset=@I_MarketType AND TypeMarket=@I_MarketType ");
                    strSql.Append(" AND ActivationFlag=1");
                    strSql.Append(" AND SettlemeNtMode=@I_exchange");
                }

                oParamsList = new List<IDbDataParameter>();
                // As in DB_Get_ShareList, @I_exchange is bound even when the ALL query does not
                // use it.
                oParamsList.Add(oDBAccess.GetINParameter("@I_MarketType", "EQ", DbType.String));
                oParamsList.Add(oDBAccess.GetINParameter("@I_exchange", exchange, DbType.String));


                return oDBAccess.GetDataTable(strSql.ToString(), oParamsList.ToArray());
            }
            catch (Exception Ex)
            {
                oLogger.LogErrorMessage("Error in function 'Db_ShareList_Flexi' " + Ex.ToString());
                throw Ex;
            }
            finally
            {
                strSql = null;
                oDBAccess = null;
                oParamsList = null;
            }
        }

        internal DataTable DB_Get_Flexi_PortfolioList_Json_ELI(string LoginName, string Type)
        {
            IFINIQDBAccess oDBAdapter = null;
            StringBuilder strSql = null;
            List<IDbDataParameter> oParamsList = null;

            try
            {
                oDBAdapter = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                strSql = new StringBuilder();
                // This lists the portfolio ids and names one user created for one product type,
                // sorted by name.
                strSql.Append("select P_ID,P_name from  ");
                strSql.Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Pricer_Portfolio_Meta  WITH(NOLOCK)  ");
                strSql.Append(" where created_by = @LoginName and ProdType=@Type order by p_name ");

                oParamsList = new List<IDbDataParameter>();
                oParamsList.Add(oDBAdapter.GetINParameter("@LoginName", LoginName, DbType.String));
                oParamsList.Add(oDBAdapter.GetINParameter("@Type", Type, DbType.String));

                return oDBAdapter.GetDataTable(strSql.ToString(), oParamsList.ToArray());
            }
            catch (Exception Ex)
            {
                oLogger.LogErrorMessage("Error in function 'DB_Get_Flexi_PortfolioList_Json_ELI' " + Ex.ToString());
                throw Ex;
            }
            finally
            {
                oDBAdapter = null;
                strSql = null;
                oParamsList = null;
            }

        }
        internal DataTable DB_Get_Flexipricer_Portfolio(string UserID, string PortFolioID, string Type)
        {
            IFINIQDBAccess oDBAccess = null;
            List<IDbDataParameter> oParamsList = null;

            try
            {
                oDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                StringBuilder strSql = new StringBuilder();
                oParamsList = new List<IDbDataParameter>();
                oParamsList.Add(oDBAccess.GetINParameter("@LoginID", UserID, DbType.String));
                oParamsList.Add(oDBAccess.GetINParameter("@PortFolioID", PortFolioID, DbType.String));
                oParamsList.Add(oDBAccess.GetINParameter("@Type", Type, DbType.String));

                // The stored procedure decides whether the user may see the requested portfolio
                // and which detail rows it returns.
                DataTable oDSResult = oDBAccess.GetDataTableFromStProc("GetPortFolioDetails_ELI", oParamsList.ToArray());
                return oDSResult;
            }
            catch (Exception Ex)
            {
                oLogger.LogErrorMessage("Error in function 'DB_Get_Flexipricer_Portfolio' " + Ex.ToString());
                throw Ex;
            }
            finally
            {
                oDBAccess = null;
                oParamsList = null;
            }
        }

        internal bool DB_Insert_ELI_Flexipricer_Portfolio(Insert_Flexipricer_Portfolio_DTO insert_Flexipricer_Portfolio)
        {
            IFINIQDBAccess oDBAccess = null;
            List<IDbDataParameter> oParams = null;
            try
            {
                oDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                StringBuilder strSql = new StringBuilder();
                oParams = new List<IDbDataParameter>();
                // UPfront and strXml carry the portfolio content. Type is bound twice, as @Type
                // and as @retValue, and both are input parameters.
                oParams.Add(oDBAccess.GetINParameter("@LoginID", insert_Flexipricer_Portfolio.UserID, DbType.String));
                oParams.Add(oDBAccess.GetINParameter("@PortFolioName", insert_Flexipricer_Portfolio.PortFolioName, DbType.String));
                oParams.Add(oDBAccess.GetINParameter("@Upfront", insert_Flexipricer_Portfolio.UPfront, DbType.String));
                oParams.Add(oDBAccess.GetINParameter("@strTempxml", insert_Flexipricer_Portfolio.strXml, DbType.String));
                oParams.Add(oDBAccess.GetINParameter("@Type", insert_Flexipricer_Portfolio.Type, DbType.String));
                oParams.Add(oDBAccess.GetINParameter("@retValue", insert_Flexipricer_Portfolio.Type, DbType.String));

                // The result is only the accessor's success flag. This method does not read back
                // any value from the procedure.
                if (oDBAccess.ExecuteStoredProc("InsertUpdatePortFolio_ELI", oParams.ToArray()))
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception Ex)
            {
                oLogger.LogErrorMessage("Error in function 'DB_Insert_ELI_Flexipricer_Portfolio' " + Ex.ToString());
                throw Ex;
            }
            finally
            {
                oDBAccess = null;
                oParams = null;
            }
        }


        public String DB_Get_External_RFQ_Response_Details_ELI_Flexi_All(string strRFQID, string strSolveFor)
        {
            DataTable dt = null;
            StringBuilder strSql = null;
            IFINIQDBAccess oDBAdapter = null;
            List<IDbDataParameter> oParamsList = null;
            try
            {
                oDBAdapter = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                StringBuilder strBuilder = new StringBuilder();
                strSql = new StringBuilder();
                oParamsList = new List<IDbDataParameter>();
                oParamsList.Add(oDBAdapter.GetINParameter("@RFQ_ID", strRFQID, DbType.String));
                oParamsList.Add(oDBAdapter.GetINParameter("SolveFor", strSolveFor, DbType.String));

                // The debug trace records the RFQ id and solve-for value before the call, which
                // helps match an empty result to its request in the log.
                oLogger.LogDebugMessage("Call SP : usp_Get_All_ELI_Price_For_MultiStock_Flexi with parameters : " + strRFQID + " ," + strSolveFor);
                dt = oDBAdapter.GetDataTableFromStProc("usp_Get_All_ELI_Price_For_MultiStock_Flexi", oParamsList.ToArray());

                strBuilder.Append("<Details>");

                if (dt != null)
                {
                    int iCount = 0;
                    iCount = 0;

                    if (dt.Rows.Count > 0)
                    {

                        foreach (DataRow dr in dt.Rows)
                        {

                            // This variant writes only three children per KO: provider code, price
                            // and common RFQ. It leaves out the notional, counterparty count and
                            // quote id that the single-price variant adds.
                            strBuilder.Append("<KO>");
                            strBuilder.Append("<PP_CODE>");
                            strBuilder.Append(dt.Rows[iCount]["PP_CODE"].ToString());
                            strBuilder.Append("</PP_CODE>");
                            strBuilder.Append("<PRICE>");
                            strBuilder.Append(dt.Rows[iCount]["EP_Response"].ToString());
                            strBuilder.Append("</PRICE>");
                            strBuilder.Append("<CommonRFQ>");
                            strBuilder.Append(dt.Rows[iCount]["EP_Remark2"].ToString());
                            strBuilder.Append("</CommonRFQ>");
                            strBuilder.Append("</KO>");
                            iCount = iCount + 1;

                        }
                        strBuilder.Append("</Details>");

                        return strBuilder.ToString();
                    }
                    else
                    {

                        return "";
                    }
                }
                else
                {
                    return "";
                }
            }
            catch (Exception Ex)
            {
                // As in the sibling method, the exception is swallowed and "" is returned, so an
                // error and an empty result look the same to callers.
                oLogger.LogErrorMessage("Error in function 'DB_Get_External_RFQ_Response_Details_ELI_Flexi_All' " + Ex.ToString());
                return "";
            }
            finally
            {
                oDBAdapter = null;
                oParamsList = null;

                if (dt != null)
                {
                    dt.Dispose();
                }

                strSql = null;
            }
        }
        internal DataTable DB_GetAllHolidaysBetweenGivenDates(string HolidayCurrencyCsv)
        {
            DataTable oResult = null;
            IFINIQDBAccess oDBAccess = null;
            StringBuilder strSql = null;
            IDbDataParameter[] oParamArray = new IDbDataParameter[1];
            try
            {

                strSql = new StringBuilder();
                oDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                // CONVERT to Date strips any time part before DISTINCT, so two entries on the same
                // day in different currencies collapse into one date.
                strSql.AppendLine("SELECT distinct CONVERT(Date,HolidayDate) HolidayDate ");
                strSql.Append("FROM ").Append(PELRORIO_DBN.Instance().DefinitionDBName).Append("..HolidayCalendar ").AppendLine(DB_Com_Methods.WNLC());
                // ParmsToList splits the comma-separated currency list into rows. For "C1,C2",
                // holidays of either currency are returned. No date bounds are applied, so every
                // stored holiday for those currencies is included.
                strSql.Append("WHERE HolidayCcy in (SELECT Value FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append(".[dbo].[ParmsToList](@HolidayCurrencyCsv, ','))");
                oParamArray[0] = oDBAccess.GetINParameter("@HolidayCurrencyCsv", HolidayCurrencyCsv, DbType.String);

                oResult = oDBAccess.GetDataTable(strSql.ToString(), oParamArray);
                return oResult;
            }
            catch (Exception Ex)
            {
                oLogger.LogErrorMessage("Error in function 'DB_GetAllHolidaysBetweenGivenDates' " + Ex.ToString());
                throw Ex;
            }
            finally
            {
                oDBAccess = null;
                strSql = null;
                oParamArray = null;
                if (oResult != null)
                {
                    oResult.Dispose();
                }
            }
        }

        internal DataTable DB_GetFixedHolidayDetails(string HolidayCurrencyCsv)
        {
            IDbDataParameter[] orsParam = null;
            IFINIQDBAccess oDbAccess = null;
            StringBuilder strSql = null;
            try
            {
                strSql = new StringBuilder();
                oDbAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                orsParam = new IDbDataParameter[1];
                // MAX over the matching AssetDef rows merges the weekday flags across all listed
                // codes. If one code has SAT = 1 and another has SAT = 0, SAT comes out as 1. An
                // aggregate without GROUP BY always returns one row, so with no matching code,
                // ISNULL makes every day 0.
                strSql.Append(" SELECT isnull(max(FixedHolidayMonday),0) as MON ,isnull(max(FixedHolidayTuesday),0) as TUE, isnull(max(FixedHolidayWednesday),0) as WED, isnull(max(FixedHolidayThursday),0) as THU,");
                strSql.Append(" isnull(max(FixedHolidayFriday),0) as FRI, isnull(max(FixedHolidaySaturday),0) as SAT, isnull(max(FixedHolidaySunday),0) as SUN");
                strSql.Append(" FROM ").Append(PELRORIO_DBN.Instance().DefinitionDBName).Append("..AssetDef ").AppendLine(DB_Com_Methods.WNLC());
                strSql.Append(" WHERE Code in (SELECT Value FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append(".[dbo].[ParmsToList](@HolidayCurrencyCsv, ','))");
                orsParam[0] = oDbAccess.GetINParameter("@HolidayCurrencyCsv", HolidayCurrencyCsv, System.Data.DbType.String);

                return oDbAccess.GetDataTable(strSql.ToString(), orsParam.ToArray());
            }
            catch (Exception Ex)
            {
                oLogger.LogErrorMessage("Error in function 'DB_GetFixedHolidayDetails' " + Ex.ToString());
                throw Ex;
            }
            finally
            {
                oDbAccess = null;
                strSql = null;
                orsParam = null;
            }
        }


        public DataTable DB_Fill_ProductBased_ELN_RFQ_ORDER_LOG_Best_Pricer(string strTemplateName, string strUserName, string strFromDate,
       string strToDate, string strcount, string strMode, string strExpandAll, string strLoginName, string strRFQId)
        {
            // The accessor is created outside the try block. A failure here reaches the caller
            // without this method's log entry.
            IFINIQDBAccess oDBAdapter = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            try
            {
                StringBuilder strQuery = new StringBuilder();
                // The array has thirteen slots, and ten are filled below.
                IDbDataParameter[] orsParam = new IDbDataParameter[13];

                orsParam[0] = oDBAdapter.GetINParameter("@From_Date", strFromDate, DbType.String);
                orsParam[1] = oDBAdapter.GetINParameter("@To_Date", strToDate, DbType.String);
                orsParam[2] = oDBAdapter.GetINParameter("@CreatedBy", strUserName, DbType.String);
                orsParam[3] = oDBAdapter.GetINParameter("@TemplateCode", strTemplateName, DbType.String);
                orsParam[4] = oDBAdapter.GetINParameter("@FilterMode", strMode, DbType.String);
                orsParam[5] = oDBAdapter.GetINParameter("@Count", strcount, DbType.String);
                orsParam[6] = oDBAdapter.GetINParameter("@LoadAllRFQS", strExpandAll, DbType.String);
                // The template name is bound twice, as @TemplateCode and as @ER_Type.
                orsParam[7] = oDBAdapter.GetINParameter("@ER_Type", strTemplateName, DbType.String);
                orsParam[8] = oDBAdapter.GetINParameter("@LoginHostName", strLoginName, DbType.String);
                orsParam[9] = oDBAdapter.GetINParameter("@RFQID", strRFQId, DbType.String);

                // The stored procedure does all date, user and count filtering. Every filter
                // arrives as a string, so format checks happen on the database side.
                return oDBAdapter.GetDataTableFromStProc("usp_Get_ELI_RFQGrid_Details_Club_BestPrice", orsParam);
            }
            catch (Exception Ex)
            {
                oLogger.LogErrorMessage("Error in function 'DB_Fill_ProductBased_ELN_RFQ_ORDER_LOG_Best_Pricer' " + Ex.ToString());
                throw Ex;
            }
        }


        internal DataTable DB_Check_Lookup(String TradeDate, String ProductType, String Currency, String Asset, String Tenor, string KO_Type, string KI_Type, string ObservationFreq, string KOKIChangeMode)
        {
            IDbDataParameter[] orsParam = null;
            DataTable oResult = null;
            IFINIQDBAccess oDBAccess = null;
            try
            {
                oDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                StringBuilder sql = new StringBuilder();
                // The nine lookup criteria are all passed as strings. The tranche procedure
                // interprets the trade date, tenor and KO/KI settings.
                orsParam = new IDbDataParameter[9];

                orsParam[0] = oDBAccess.GetINParameter("@I_TradeDate", TradeDate, DbType.String);
                orsParam[1] = oDBAccess.GetINParameter("@I_ProductType", ProductType, DbType.String);
                orsParam[2] = oDBAccess.GetINParameter("@I_Currency", Currency, DbType.String);
                orsParam[3] = oDBAccess.GetINParameter("@I_Asset", Asset, DbType.String);
                orsParam[4] = oDBAccess.GetINParameter("@I_Tenor", Tenor, DbType.String);
                orsParam[5] = oDBAccess.GetINParameter("@I_KO_Type", KO_Type, DbType.String);
                orsParam[6] = oDBAccess.GetINParameter("@I_KI_Type", KI_Type, DbType.String);
                orsParam[7] = oDBAccess.GetINParameter("@I_ObservationFreq", ObservationFreq, DbType.String);
                orsParam[8] = oDBAccess.GetINParameter("@KOKIChangeMode", KOKIChangeMode, DbType.String);

                // The result comes from USP_ELIFlexi_Tranche_Lookup without further processing.
                oResult = oDBAccess.GetDataTableFromStProc("USP_ELIFlexi_Tranche_Lookup", orsParam);

                return oResult;
            }
            catch (Exception Ex)
            {
                oLogger.LogErrorMessage("Error in function 'DB_Check_Lookup' " + Ex.ToString());
                throw Ex;
            }
            finally
            {
                oDBAccess = null;
                orsParam = null;
                if (oResult != null) { oResult.Dispose(); }
            }

        }

        internal DataTable DB_Get_RFQDetails_ForLookup(String NoteMasterId)
        {
            IDbDataParameter[] orsParam = null;
            DataTable oResult = null;
            IFINIQDBAccess oDBAccess = null;

            try
            {
                StringBuilder sql = new StringBuilder();
                oDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                orsParam = new IDbDataParameter[1];
                orsParam[0] = oDBAccess.GetINParameter("@NoteMasterId", NoteMasterId, DbType.String);
                // Only the note master id is sent. usp_Get_RFQDetails_ForLookup decides which RFQ
                // details belong to it.
                oResult = oDBAccess.GetDataTableFromStProc("usp_Get_RFQDetails_ForLookup", orsParam);

                return oResult;
            }
            catch (Exception Ex)
            {
                oLogger.LogErrorMessage("Error in function 'DB_Get_RFQDetails_ForLookup' " + Ex.ToString());
                throw Ex;
            }
            finally
            {
                oDBAccess = null;
                orsParam = null;
                if (oResult != null) { oResult.Dispose(); }
            }
        }

        internal String DB_LookUpPushNextWrapper(String NoteMasterId, String User_Id, String CreateTrancheFlag, String ButtonID, String TokenID)
        {
            IDbDataParameter[] orsParam = new IDbDataParameter[6];
            IFINIQDBAccess oDBAccess = null;
            try
            {
                oDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                // Each input is converted with ToString before binding, so a null argument throws
                // NullReferenceException here, and the catch block logs and rethrows it.
                orsParam[0] = oDBAccess.GetINParameter("@Note_Master_Id", NoteMasterId.ToString(), DbType.String);
                orsParam[1] = oDBAccess.GetINParameter("@User_Id", User_Id.ToString(), DbType.String);
                orsParam[2] = oDBAccess.GetINParameter("@CreateTrancheFlag", CreateTrancheFlag.ToString(), DbType.String);
                // The button id is bound as Int64 from its string form, so it has to hold a whole
                // number that the provider can convert.
                orsParam[3] = oDBAccess.GetINParameter("@BtnID", ButtonID.ToString(), DbType.Int64);
                orsParam[4] = oDBAccess.GetINParameter("@TokenId", TokenID.ToString(), DbType.String);
                // @returnMsg is an output parameter of up to 500 characters, read after the
                // procedure finishes.
                orsParam[5] = oDBAccess.GetOUTParameter("@returnMsg", 500, DbType.String);



                if (oDBAccess.ExecuteStoredProc("usp_LookUpPushNextWrapper", orsParam))
                {
                    String returnData;
                    // There are three outcomes. A message containing "mcfailed" returns null. Any
                    // other message, or "" when it is NULL, is returned as it stands. A failed
                    // procedure call also returns "", so an empty string does not by itself mean
                    // success.
                    returnData = (Convert.IsDBNull(orsParam[5].Value)) ? "" : orsParam[5].Value.ToString();
                    if (returnData.Contains("mcfailed"))
                    {
                        return null;

                    }
                    else
                    {
                        return returnData;
                    }
                }
                else
                {
                    return "";
                }
            }
            catch (Exception Ex)
            {
                oLogger.LogErrorMessage("Error in function 'DB_LookUpPushNextWrapper' " + Ex.ToString());
                throw Ex;
            }
            finally
            {
                oDBAccess = null;
                orsParam = null;
            }
        }

        internal String DB_GetTradeDate(string Ccy, string SettlementType)
        {
            IFINIQDBAccess oDBAccess = null;
            StringBuilder strSql = null;
            IDbDataParameter[] oParam = null;
            try
            {
                oDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                strSql = new StringBuilder();
                oParam = new IDbDataParameter[2];

                // Only a schedule row created today, active, and matching the currency and
                // settlement type counts. The date part of CreatedAt is compared with the date
                // part of GETDATE() on the server.
                strSql.Append("SELECT CONVERT(DATE,TradeDate) FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..ELI_DateSchedule WITH(NOLOCK) ");
                strSql.Append("WHERE Note_Ccy = @Ccy ");
                strSql.Append("AND Settlement_Type = @SettlementType ");
                strSql.Append("AND CONVERT(DATE,CreatedAt) = CONVERT(DATE,GETDATE())");
                strSql.Append("AND Active_YN = 'Y'");
                oParam[0] = oDBAccess.GetINParameter("@Ccy", Ccy, DbType.String);
                oParam[1] = oDBAccess.GetINParameter("@SettlementType", SettlementType, DbType.String);


                // ExecuteScalar gets "" as its third argument, and its result goes through
                // ToString. When several rows match, the scalar is the first row's trade date.
                return oDBAccess.ExecuteScalar(strSql.ToString(), oParam, "").ToString();
            }
            catch (Exception Ex)
            {
                oLogger.LogErrorMessage("Error in function 'DB_GetTradeDate' " + Ex.ToString());
                throw Ex;
            }
            finally
            {
                strSql = null;
                oDBAccess = null;
                oParam = null;

            }

        }
        internal string DB_LookupForDuplicateRFQId(String RFQ_id)
        {
            DataTable dtResult = null;
            IDbDataParameter[] oParam = null;
            IFINIQDBAccess oDBAccess = null;
            StringBuilder strSql = null;
            StringBuilder strQuery = null;
            try
            {
                strQuery = new StringBuilder();
                oDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                oParam = new IDbDataParameter[1];

                // This checks whether an RFQ id is already stored in Note_Master.misc1. The hint
                // text comes from DB_Com_Methods.WNLC().
                strQuery.Append(" SELECT Note_Master_id");
                strQuery.Append(" FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Note_Master ").AppendLine(DB_Com_Methods.WNLC());
                strQuery.Append(" WHERE misc1 =@RFQ_id");
                oParam[0] = oDBAccess.GetINParameter("@RFQ_id", RFQ_id, DbType.String);

                dtResult = oDBAccess.GetDataTable(strQuery.ToString(), oParam.ToArray());

                // The first matching Note_Master_id is returned, or "" when the RFQ id is not
                // recorded. A non-empty result therefore means the RFQ already has a note.
                if (dtResult.Rows.Count > 0)
                {
                    return dtResult.Rows[0][0].ToString();
                }
                else
                {
                    return "";
                }
            }
            catch (Exception Ex)
            {
                oLogger.LogErrorMessage("Error in function 'DB_LookupForDuplicateRFQId' " + Ex.ToString());
                throw Ex;
            }
            finally
            {
                oDBAccess = null;
                strQuery = null;
                strSql = null;
                oParam = null;
                if (dtResult != null)
                {
                    dtResult.Dispose();
                }
            }

        }

        internal bool DB_UpdateRejectReferralRemark(String Note_Deal_id, String Remarks, String User_Id, String ButtonID, String TokenID)
        {
            IDbDataParameter[] orsParam = new IDbDataParameter[6];
            IFINIQDBAccess oDBAccess = null;
            try
            {
                oDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                // The inputs are converted with ToString before binding. As in
                // DB_LookUpPushNextWrapper, the button id is bound as Int64.
                orsParam[0] = oDBAccess.GetINParameter("@Note_Deal_id", Note_Deal_id.ToString(), DbType.String);
                orsParam[1] = oDBAccess.GetINParameter("@User_Id", User_Id.ToString(), DbType.String);
                orsParam[2] = oDBAccess.GetINParameter("@Remarks", Remarks.ToString(), DbType.String);
                orsParam[3] = oDBAccess.GetINParameter("@BtnID", ButtonID.ToString(), DbType.Int64);
                orsParam[4] = oDBAccess.GetINParameter("@TokenId", TokenID.ToString(), DbType.String);

                // The procedure's success flag is returned directly, and no output value is read.
                if (oDBAccess.ExecuteStoredProc("usp_UpdateRejectReferralRemark", orsParam))
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception Ex)
            {
                oLogger.LogErrorMessage("Error in function 'DB_UpdateRejectReferralRemark' " + Ex.ToString());
                throw Ex;
            }
            finally
            {
                oDBAccess = null;
                orsParam = null;
            }
        }

        internal bool DB_UpdateEP_BestPrice_YN(String RFQ_id)
        {
            IDbDataParameter[] orsParam = null;
            IFINIQDBAccess oDBAccess = null;
            StringBuilder strQuery = null;
            try
            {
                strQuery = new StringBuilder();
                oDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                orsParam = new IDbDataParameter[1];

                // Every response row for this quote request id gets EP_BestPrice_YN = 'Y'. The
                // lock hint text comes from DB_Com_Methods.WRLC().
                strQuery.Append(" UPDATE ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..ELN_Price_Response_Details ").AppendLine(DB_Com_Methods.WRLC());
                strQuery.Append(" SET EP_BestPrice_YN='Y'");
                // The WHERE clause matches on quote request id only, so all provider rows that
                // share the id are flagged together.
                strQuery.Append(" WHERE EP_ER_QuoteRequestId =@RFQ_id");

                orsParam[0] = oDBAccess.GetINParameter("@RFQ_id", RFQ_id, DbType.String);

                // The accessor's ExecuteSQL result is returned as the method's result.
                return oDBAccess.ExecuteSQL(strQuery.ToString(), orsParam.ToArray());
            }
            catch (Exception Ex)
            {
                oLogger.LogErrorMessage("Error in function 'DB_UpdateEP_BestPrice_YN' " + Ex.ToString());
                throw Ex;
            }
            finally
            {
                oDBAccess = null;
                strQuery = null;
                orsParam = null;
            }

        }

        public DataTable DB_GetUDTSchema(string I_sUDTName)
        {
            IFINIQDBAccess oDBAccess = null;
            StringBuilder strSql = null;
            DataTable dt = null;
            try
            {
                oDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                strSql = new StringBuilder();
                strSql = new StringBuilder();
                // A type name cannot be bound as a parameter, so it is concatenated into the SQL
                // text. It is accepted only if it consists of letters, digits, underscores, dots
                // and square brackets. "dbo.MyType" and "[dbo].[MyType]" pass. Anything with a
                // space, quote or semicolon throws ArgumentException. Null becomes "", and that
                // also fails because the pattern needs at least one character.
                if (!System.Text.RegularExpressions.Regex.IsMatch(I_sUDTName ?? "", @"^[\w\.\[\]]+$"))
                {
                    throw new ArgumentException("Invalid UDT name : " + I_sUDTName);
                }
                // Declaring a table variable of the user-defined table type and selecting from it
                // returns no rows but all of the type's columns. The result is an empty table with
                // the type's schema.
                strSql.Append("DECLARE @udt AS ").Append(I_sUDTName).AppendLine("");
                strSql.AppendLine(" SELECT * FROM  @udt");
                dt = oDBAccess.GetDataTable(strSql.ToString());
                return dt;
            }
            catch (Exception Ex)
            {
                oLogger.LogErrorMessage("Error in function 'DB_GetUDTSchema' " + Ex.ToString());
                throw Ex;
            }
            finally
            {
                oDBAccess = null;
                strSql = null;
                if (dt != null)
                {
                    dt.Dispose();
                }
            }
        }

        internal String DB_Insert_IntoELI_RFQ_Flexi_UDT(DataTable dtRFQ, string O_RFQID, string StrRemarkRFQID)
        {
            IDataParameter[] sqlParams = new IDataParameter[3];
            IFINIQDBAccess oDBAdapter = null;
            try
            {
                oDBAdapter = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                // A SqlParameter wrapping the DataTable is built directly instead of through the
                // accessor. This sends the rows as a table-valued parameter, so the table's
                // columns have to line up with the type the procedure expects.
                sqlParams[0] = new SqlParameter("@udtRFQData", dtRFQ);
                // Two output parameters of up to 500 characters each receive the list of created
                // RFQ ids and the group RFQ id.
                sqlParams[1] = oDBAdapter.GetOUTParameter("@AllRFQIds", 500, DbType.String);
                sqlParams[2] = oDBAdapter.GetOUTParameter("@GrpRFQId", 500, DbType.String);

                oLogger.LogDebugMessage("Calling SP usp_Insert_udt_ELI_RFQ_Details_Flexi");

                // The insert runs in a transaction, so one failing row rolls back the whole batch.
                oDBAdapter.BeginTransaction(OnErrorAction.RollBack);

                if (oDBAdapter.ExecuteStoredProc(
                          PELRORIO_DBN.Instance().CommonDBName + "..usp_Insert_udt_ELI_RFQ_Details_Flexi",
                          sqlParams))
                {
                    // The commit happens before the outputs are read. The result is the group id
                    // and the id list joined by '<'. A group id G and list L give "G<L", and a
                    // NULL output becomes an empty side, so "<L" is possible.
                    oDBAdapter.CommitTransaction(OnErrorAction.RollBack, true);
                    O_RFQID = (Convert.IsDBNull(sqlParams[1].Value)) ? "" : sqlParams[1].Value.ToString();
                    StrRemarkRFQID = (Convert.IsDBNull(sqlParams[2].Value)) ? "" : sqlParams[2].Value.ToString();
                    oLogger.LogDebugMessage("SP usp_Insert_udt_ELI_RFQ_Details_Flexi executed successfully with return value : " + StrRemarkRFQID + "<" + O_RFQID);
                    return StrRemarkRFQID + "<" + O_RFQID;

                }
                else
                {
                    // If the procedure reports failure, the transaction is rolled back and ""
                    // signals that nothing was inserted.
                    oDBAdapter.RollBackTransaction(true);
                    return "";
                }
            }
            catch (Exception Ex)
            {
                // An exception also rolls back the batch before it is logged and rethrown.
                oDBAdapter.RollBackTransaction(true);
                oLogger.LogErrorMessage("Error in function 'DB_Insert_IntoELI_RFQ_Flexi' " + Ex.ToString());
                throw Ex;
            }
            finally
            {
                oDBAdapter = null;
                sqlParams = null;
            }
        }
        internal String DB_Get_Entity_Name(String Entity_ID)
        {
            IDbDataParameter[] orsParam = null;
            DataTable oResult = null;
            IFINIQDBAccess oDBAccess = null;
            StringBuilder strSql = null;
            try
            {
                oDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                orsParam = new IDbDataParameter[1];
                strSql = new StringBuilder();
                orsParam[0] = oDBAccess.GetINParameter("@Entity_ID", Entity_ID, DbType.String);
                // This reads entity_name for one entity id. The hint text comes from
                // DB_Com_Methods.WNLC().
                strSql.Append(" Select entity_name from ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Entity_Master ").AppendLine(DB_Com_Methods.WNLC());
                strSql.Append(" WHERE entity_id = @Entity_ID");
                oResult = oDBAccess.GetDataTable(strSql.ToString(), orsParam.ToArray());

                // The first row's name is returned, or "" when the id is unknown.
                if (oResult.Rows.Count > 0)
                {
                    return oResult.Rows[0]["entity_name"].ToString();
                }
                else
                {
                    return "";
                }
            }
            catch (Exception Ex)
            {
                oLogger.LogErrorMessage("Error in function 'DB_Get_Entity_Name' " + Ex.ToString());
                throw Ex;
            }
            finally
            {
                oDBAccess = null;
                orsParam = null;
                if (oResult != null) { oResult.Dispose(); }
            }
        }

        internal DataTable DB_Get_Entity_ForLogin(String LoginName)
        {
            IFINIQDBAccess oDBAccess = null;
            StringBuilder strSql = null;
            IDbDataParameter[] oParam = null;
            try
            {
                oDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                strSql = new StringBuilder();
                oParam = new IDbDataParameter[1];
                // Entity_Member_Map is joined to Entity_master, so every entity the login is a
                // member of comes back with its code, id and name, sorted by name.
                strSql.Append(" SELECT ENTMST.Entity_code AS Entity_code,ENTMST.[Entity_ID] AS [Entity_ID],ENTMST.[Entity_name] AS [Entity_name] FROM ");
                strSql.AppendLine("").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Entity_Member_Map EMM WITH(NOLOCK) ");
                strSql.AppendLine(" JOIN ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Entity_master ENTMST WITH(NOLOCK) on ENTMST.[Entity_ID]=EMM.[Entity_ID] ");
                strSql.AppendLine(" WHERE Member_Id=@LoginName");
                strSql.AppendLine(" ORDER BY ENTMST.[Entity_name] ASC");
                oParam[0] = oDBAccess.GetINParameter("@LoginName", LoginName, DbType.String);

                return oDBAccess.GetDataTable(strSql.ToString(), oParam.ToArray());
            }
            catch (Exception Ex)
            {
                oLogger.LogErrorMessage("Error in function 'DB_Get_Entity_ForLogin' " + Ex.ToString());
                throw Ex;
            }
            finally
            {
                oDBAccess = null;
                strSql = null;

            }
        }

        internal bool DB_CheckIfRFQIsCancelled(String RFQ_id)
        {
            DataTable dtResult = null;
            IDbDataParameter[] oParam = null;
            IFINIQDBAccess oDBAccess = null;
            StringBuilder strSql = null;
            StringBuilder strQuery = null;
            try
            {
                strQuery = new StringBuilder();
                oDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                oParam = new IDbDataParameter[1];

                // EP_Active_YN is read from the response rows for this quote request id.
                strQuery.Append(" SELECT EP_Active_YN  ");
                strQuery.Append(" FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..ELN_Price_Response_Details ").AppendLine(DB_Com_Methods.WNLC());
                strQuery.Append(" WHERE EP_ER_QuoteRequestId =@RFQ_id");
                oParam[0] = oDBAccess.GetINParameter("@RFQ_id", RFQ_id, DbType.String);

                dtResult = oDBAccess.GetDataTable(strQuery.ToString(), oParam.ToArray());

                // The method returns true only when the first row's flag is exactly "N". No rows,
                // any other value and NULL all return false. There is no ORDER BY, so if the id
                // has several rows with different flags, which one decides is not fixed.
                if (dtResult.Rows.Count > 0)
                {
                    if (dtResult.Rows[0][0].ToString() == "N")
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
                    return false;
                }
            }
            catch (Exception Ex)
            {
                oLogger.LogErrorMessage("Error in function 'DB_CheckIfRFQIsCancelled' " + Ex.ToString());
                throw Ex;
            }
            finally
            {
                oDBAccess = null;
                strQuery = null;
                strSql = null;
                oParam = null;
                if (dtResult != null)
                {
                    dtResult.Dispose();
                }
            }

        }

        internal bool DB_Checkfor_best_price_RFQ(string RFQ_id)
        {
            IDbDataParameter[] strList = null;
            IFINIQDBAccess oDBAccess = null;
            try
            {
                oDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                strList = new IDbDataParameter[2];
                // @returnVal is a short output string of up to 5 characters, set by
                // usp_ELI_check_for_best_price_RFQ.
                strList[0] = oDBAccess.GetINParameter("@RFQID", RFQ_id, DbType.String);
                strList[1] = oDBAccess.GetOUTParameter("@returnVal", 5, DbType.String);

                if ((oDBAccess.ExecuteStoredProc("usp_ELI_check_for_best_price_RFQ", strList)))
                {
                    // An output value of "1" returns false. Any other value, including DBNull,
                    // returns true. A failed procedure call also returns false, so false does not
                    // by itself mean the procedure answered "1".
                    if (strList[1].Value.Equals("1"))
                    { return false; }
                    else
                    { return true; }
                }
                else { return false; }

            }
            catch (Exception Ex)
            {
                oLogger.LogErrorMessage("Error in function 'DB_Checkfor_best_price_RFQ' " + Ex.ToString());
                throw Ex;
            }
            finally
            {
                oDBAccess = null;
                strList = null;
            }
        }


        internal String DB_Insert_RFQ_Email_ELI(string strRFQ, string strEntityID, string strUserID)
        {
            IDataParameter[] sqlParams = new IDataParameter[5];
            IFINIQDBAccess oDBAdapter = null;
            String strENS_Deal_Ref, strENS_ID;
            try
            {
                oDBAdapter = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                // @csvRFQ takes a comma-separated RFQ list. DB_Insert_RFQ_Email_ELIFlexi passes a
                // list built from best-price quote ids. The entity id is bound under the name
                // @EnityID, as the procedure expects.
                sqlParams[0] = oDBAdapter.GetINParameter("@csvRFQ", strRFQ.ToString(), DbType.String);
                sqlParams[1] = oDBAdapter.GetINParameter("@EnityID", strEntityID.ToString(), DbType.String);
                sqlParams[2] = oDBAdapter.GetINParameter("@UserID", strUserID.ToString(), DbType.String);
                sqlParams[3] = oDBAdapter.GetOUTParameter("@ENS_Deal_Ref", 500, DbType.String);
                sqlParams[4] = oDBAdapter.GetOUTParameter("@ENS_ID", 500, DbType.String);

                if (oDBAdapter.ExecuteStoredProc(
                           "USP_Insert_Email_RFQ",
                           sqlParams))
                {
                    // The two outputs are joined with a comma. Deal reference R and id 7 give
                    // "R,7", and a NULL output leaves its side empty. A failed call returns ""
                    // instead.
                    strENS_Deal_Ref = (Convert.IsDBNull(sqlParams[3].Value)) ? "" : sqlParams[3].Value.ToString();
                    strENS_ID = (Convert.IsDBNull(sqlParams[4].Value)) ? "" : sqlParams[4].Value.ToString();
                    return strENS_Deal_Ref + "," + strENS_ID;

                }
                else
                {
                    return "";
                }
            }
            catch (Exception Ex)
            {
                oLogger.LogErrorMessage("Error in function 'DB_Insert_RFQ_Email_ELI' " + Ex.ToString());
                throw Ex;
            }
            finally
            {
                oDBAdapter = null;
                sqlParams = null;
            }
        }

        internal String DB_GET_ER_Branch(string strEntityID, string strUserID)
        {
            IDbDataParameter[] oParam = null;
            DataTable dtResult = null;
            IFINIQDBAccess oDBAccess = null;
            StringBuilder strSql = null;
            StringBuilder strQuery = null;
            try
            {
                strQuery = new StringBuilder();
                oDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                oParam = new IDbDataParameter[2];

                // The booking centre is found in steps. The login's L_Id gives its U_Id. That user
                // group and the entity give a Booking_Center in the mapping table. That centre is
                // matched to Misc1 of the EQC_SCB_BookingCenters common data for the same entity,
                // and Data_Value is returned.
                strQuery.Append(" SELECT Data_Value ");
                strQuery.Append("FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Common_Data ").AppendLine(DB_Com_Methods.WNLC());
                // The inner lookups are compared with '=', so each must yield at most one row. If
                // a user group maps to two booking centres for the entity, SQL Server raises an
                // error, which is logged and rethrown.
                strQuery.Append(" WHERE Misc1 = ( ");
                strQuery.Append(" SELECT Booking_Center ");
                strQuery.Append(" FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..User_Group_Booking_Center_Mapping ").AppendLine(DB_Com_Methods.WNLC());
                strQuery.Append(" WHERE User_Group =(SELECT U_Id FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Login ").Append(DB_Com_Methods.WNLC()).AppendLine(" WHERE L_Id=@strUserID) ");
                strQuery.Append("	AND entity_id = @strEntityID ");
                strQuery.Append(" ) ");
                strQuery.Append(" AND Data_Type='EQC_SCB_BookingCenters' AND entity_id = @strEntityID ");

                oParam[0] = oDBAccess.GetINParameter("@strEntityID", strEntityID, DbType.String);
                oParam[1] = oDBAccess.GetINParameter("@strUserID", strUserID, DbType.String);

                // The first Data_Value is returned, or "" when any step of the chain finds
                // nothing.
                dtResult = oDBAccess.GetDataTable(strQuery.ToString(), oParam.ToArray());

                if (dtResult.Rows.Count > 0)
                {
                    return dtResult.Rows[0][0].ToString();
                }
                else
                {
                    return "";
                }
            }
            catch (Exception Ex)
            {
                oLogger.LogErrorMessage("Error in function 'DB_GET_ER_Branch' " + Ex.ToString());
                throw Ex;
            }
            finally
            {
                oDBAccess = null;
                strQuery = null;
                strSql = null;
                oParam = null;
                if (dtResult != null)
                {
                    dtResult.Dispose();
                }
            }

        }

        internal string DB_GetEntityIDFromCode(String strEntityCode)
        {
            DataTable dt = null;
            IDbDataParameter[] oParams = null;
            IFINIQDBAccess oDBAdapter = null;
            StringBuilder strSql = null;
            try
            {
                oDBAdapter = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                strSql = new StringBuilder();
                oParams = new IDbDataParameter[2];

                // This maps an entity code to its entity_id. Only the first of the two parameter
                // slots is filled, and only @strEntityCode is referenced.
                strSql.Append(" SELECT entity_id ");
                strSql.Append(" FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Entity_Master ").AppendLine(DB_Com_Methods.WNLC());
                strSql.Append("	WHERE entity_code = @strEntityCode ");
                oParams[0] = oDBAdapter.GetINParameter("@strEntityCode", strEntityCode, DbType.String);

                // The scalar is turned into a string and returned as the entity id.
                return oDBAdapter.ExecuteScalar(strSql.ToString(), oParams, "").ToString();

            }
            catch (Exception Ex)
            {
                oLogger.LogErrorMessage("Error in function 'DB_GetEntityIDFromCode' " + Ex.ToString());
                throw Ex;
            }
            finally
            {
                oDBAdapter = null;
                strSql = null;
                oParams = null;
                if (dt != null)
                {
                    dt.Dispose();
                }
            }
        }

        internal String DB_Insert_RFQ_Email_ELIFlexi(string strRFQ, string strEntityID, string strUserID)
        {
            IDbDataParameter[] oParam = null;
            IFINIQDBAccess oDBAccess = null;
            StringBuilder strSql = null;
            StringBuilder strQuery = null;
            String Str_RFQ = "";
            try
            {
                strQuery = new StringBuilder();
                oDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                oParam = new IDbDataParameter[1];

                // FOR XML PATH('') joins the matching quote ids into one string, each prefixed
                // with ', '. STUFF then removes the first character. For quote ids 12 and 13 the
                // joined text ", 12, 13" becomes " 12, 13", which keeps a leading space.
                strQuery.AppendLine("SELECT STUFF((");
                strQuery.AppendLine("SELECT ', ' + CONVERT(NVARCHAR, EP_ER_QuoteRequestId)");
                strQuery.Append("FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..ELN_Price_Response_Details EP WITH (NOLOCK)");
                // ParmsToList splits the incoming list, and a response matches when its EP_Remark2
                // equals one of the values. Only rows already flagged EP_BestPrice_YN = 'Y' count,
                // so DB_UpdateEP_BestPrice_YN has to run first for a quote to be included.
                strQuery.Append("INNER JOIN ").Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine(".[dbo].[ParmsToList](@strRFQ, ',') RFQ");
                strQuery.AppendLine("ON EP.EP_Remark2 = RFQ.Value");
                strQuery.AppendLine("AND EP_BestPrice_YN = 'Y'");
                strQuery.AppendLine("FOR XML PATH('')");
                strQuery.AppendLine("), 1, 1, '') AS RFQList");

                oParam[0] = oDBAccess.GetINParameter("@strRFQ", strRFQ, DbType.String);

                Str_RFQ = oDBAccess.ExecuteScalar(strQuery.ToString(), oParam, "").ToString();
                // The email record is inserted only when at least one best-price quote was found.
                // The joined id list is passed on, and DB_Insert_RFQ_Email_ELI's "dealref,id"
                // result is returned unchanged.
                if (Str_RFQ != "")
                {
                    return DB_Insert_RFQ_Email_ELI(Str_RFQ, strEntityID, strUserID);
                }
                else
                {
                    return "";
                }
            }
            catch (Exception Ex)
            {
                oLogger.LogErrorMessage("Error in function 'DB_Insert_RFQ_Email_ELIFlexi' " + Ex.ToString());
                throw Ex;
            }
            finally
            {
                oDBAccess = null;
                strQuery = null;
                strSql = null;
                oParam = null;
            }

        }

        public String DB_GetCcyDenom(String strCcy, String strProduct, String strIssuer)
        {
            IDbDataParameter[] oParam = null;
            DataTable oDSResult = null;
            String returnData = "";
            IFINIQDBAccess oDBAccess = null;
            StringBuilder strSql = null;
            StringBuilder strQuery = null;
            try
            {
                strQuery = new StringBuilder();
                oDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                oParam = new IDbDataParameter[3];

                // The arguments are bound in a different order from the signature. strProduct goes
                // to @TemplateID, strCcy to @Ccy and strIssuer to @PPCode.
                oParam[0] = oDBAccess.GetINParameter("@TemplateID", strProduct, DbType.String);
                oParam[1] = oDBAccess.GetINParameter("@Ccy", strCcy, DbType.String);
                oParam[2] = oDBAccess.GetINParameter("@PPCode", strIssuer, DbType.String);

                oDSResult = oDBAccess.GetDataTableFromStProc("usp_getCurrencyDenomination", oParam);

                if (oDSResult != null)
                {
                    if (oDSResult.Rows.Count > 0)
                    {
                        // Only the first column of the first row is used. The result is "" when
                        // the procedure returns nothing.
                        returnData = oDSResult.Rows[0][0].ToString();
                    }
                }

                return returnData;
            }
            catch (Exception Ex)
            {
                // The error log line names the stored procedure, usp_getCurrencyDenomination, not
                // this method, so logs for this method are found under that name.
                oLogger.LogErrorMessage("Error in function 'usp_getCurrencyDenomination' " + Ex.ToString());
                throw Ex;
            }
            finally
            {
                oDBAccess = null;
                strQuery = null;
                strSql = null;
                oParam = null;
                if (oDSResult != null)
                {
                    oDSResult.Dispose();
                }
            }
        }

        public String DB_GetIssueDate(String strCcy, String strTradeDate, String strSettlementDays, String strTenor, String strEntityID, String strProductID)
        {
            IDbDataParameter[] orsParam = null;
            String returnData = "";
            IFINIQDBAccess oDBAccess = null;
            try
            {
                StringBuilder sql = new StringBuilder();
                oDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                orsParam = new IDbDataParameter[12];
                // One currency fills the deposit, alternate and bank base currency slots of the
                // shared date calculation procedure.
                orsParam[0] = oDBAccess.GetINParameter("@Deposit_Currency", strCcy, System.Data.DbType.String);
                orsParam[1] = oDBAccess.GetINParameter("@Alternate_Currency", strCcy, System.Data.DbType.String);
                orsParam[2] = oDBAccess.GetINParameter("@Bank_Base_Currency", strCcy, System.Data.DbType.String);
                orsParam[3] = oDBAccess.GetINParameter("@Trade_Date", strTradeDate, System.Data.DbType.String);
                // The tenor and settlement days arrive as strings but are bound as Int64, so they
                // have to hold whole numbers. The credit settlement days are fixed at "0".
                orsParam[4] = oDBAccess.GetINParameter("@Tenor", strTenor, System.Data.DbType.Int64);
                orsParam[5] = oDBAccess.GetINParameter("@DR_Settlement_Days", strSettlementDays, System.Data.DbType.Int64);
                orsParam[6] = oDBAccess.GetINParameter("@CR_Settlement_Days", "0", System.Data.DbType.Int64);
                // The procedure returns five dates as output strings. Only @Value_Date, at index
                // 8, is read below.
                orsParam[7] = oDBAccess.GetOUTParameter("@Spot_Date", 500, System.Data.DbType.String);
                orsParam[8] = oDBAccess.GetOUTParameter("@Value_Date", 500, System.Data.DbType.String);
                orsParam[9] = oDBAccess.GetOUTParameter("@Fixing_Date", 500, System.Data.DbType.String);
                orsParam[10] = oDBAccess.GetOUTParameter("@Maturity_Date", 500, System.Data.DbType.String);
                orsParam[11] = oDBAccess.GetOUTParameter("@RollOver_ValueDays", 500, System.Data.DbType.String);


                if (oDBAccess.ExecuteStoredProc("usp_PelroRio_Date_Calculation", orsParam))
                {
                    // The value date is what this method returns. It is "" when the output is NULL
                    // or when the procedure reports failure.
                    returnData = (Convert.IsDBNull(orsParam[8].Value)) ? "" : orsParam[8].Value.ToString();

                }
                return returnData;
            }
            catch (Exception Ex)
            {
                oLogger.LogErrorMessage("Error in function 'DB_GetIssueDate' " + Ex.ToString());
                throw Ex;
            }
            finally
            {
                oDBAccess = null;
                orsParam = null;
            }

        }

        internal string DB_CheckShareActivation(string share1, string share2, string share3)
        {
            DataTable dtResult = null;
            IDbDataParameter[] oParam = null;
            IFINIQDBAccess oDBAccess = null;
            StringBuilder strSql = null;
            StringBuilder strQuery = null;
            try
            {
                strQuery = new StringBuilder();
                oDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                oParam = new IDbDataParameter[3];

                // This builds a comma-separated, sorted list of those given codes whose AssetDef
                // row has ActivationFlag = 0. If share1 is A and share3 is C and both are
                // inactive, ",A,C" becomes "A,C" after STUFF removes the first character. Codes
                // that are missing from AssetDef, or are active, do not appear.
                strQuery.AppendLine(" SELECT stuff(( ");
                strQuery.AppendLine(" SELECT ',' + code  ");
                strQuery.Append(" FROM ").Append(PELRORIO_DBN.Instance().DefinitionDBName).AppendLine("..AssetDef AD WITH (NOLOCK)  ");
                strQuery.AppendLine(" WHERE code IN (  ");
                strQuery.AppendLine(" @share1, ");
                strQuery.AppendLine(" @share2, ");
                strQuery.AppendLine(" @share3 ");
                strQuery.AppendLine(" 	    )  ");
                strQuery.AppendLine("     AND (  ");
                strQuery.AppendLine(" 	    AD.ActivationFlag = 0  ");
                strQuery.AppendLine(" 	    )  ");
                strQuery.AppendLine(" ORDER BY 1 ASC ");
                strQuery.AppendLine(" FOR XML path('') ");
                strQuery.AppendLine(" ), 1, 1, '') AS RetVal ");

                // Exactly three codes are bound. A caller with fewer shares passes its remaining
                // values into the same IN list.
                oParam[0] = oDBAccess.GetINParameter("@share1", share1, DbType.String);
                oParam[1] = oDBAccess.GetINParameter("@share2", share2, DbType.String);
                oParam[2] = oDBAccess.GetINParameter("@share3", share3, DbType.String);

                // When no share is inactive, FOR XML produces NULL. ExecuteScalar's "" argument
                // and ToString then decide what string the caller sees.
                return oDBAccess.ExecuteScalar(strQuery.ToString(), oParam, "").ToString();
            }
            catch (Exception Ex)
            {
                oLogger.LogErrorMessage("Error in function 'DB_CheckShareActivation' " + Ex.ToString());
                throw Ex;
            }
            finally
            {
                oDBAccess = null;
                strQuery = null;
                strSql = null;
                oParam = null;
                if (dtResult != null)
                {
                    dtResult.Dispose();
                }
            }

        }
        public Boolean DB_InsertUBSSchedule(String strScheduleXML, String strNoteMasterID)
        {
            IDbDataParameter[] sqlParams = null;
            IFINIQDBAccess oDBAdapter = null;
            try
            {
                oDBAdapter = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                sqlParams = new IDbDataParameter[3];
                sqlParams[0] = oDBAdapter.GetINParameter("@xmlData", strScheduleXML, DbType.String);
                // @QuoteID is always sent as "". Only the schedule XML and the note master id
                // carry data.
                sqlParams[1] = oDBAdapter.GetINParameter("@QuoteID", "", DbType.String);
                sqlParams[2] = oDBAdapter.GetINParameter("@NoteMasterID", strNoteMasterID, DbType.String);

                if (oDBAdapter.ExecuteStoredProc(
                            PELRORIO_DBN.Instance().CommonDBName + "..usp_InsertUBS_Schedule_ELI",
                            sqlParams))
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception)
            {
                return false;
            }
            finally
            {
                oDBAdapter = null;
            }
        }
        internal DataTable DB_Get_Common_DataEntityWise(string Data_Type, string Entity_ID)
        {
            IFINIQDBAccess oDBAccess = null;
            StringBuilder strSql = null;
            List<IDbDataParameter> oParamsList = null;
            try
            {
                oDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                strSql = new StringBuilder();

                strSql.Append("Select Data_Type,Data_Value,Misc1,Misc2,Misc3 ,CD_ID,entity_id,data_value_old,CommonData_ID from ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Common_Data WITH(NOLOCK)");
                // Unlike DB_Get_Common_Data, this adds an entity filter and keeps only rows with
                // ACTIVEYN = 'Y', sorted by Misc1.
                strSql.AppendLine("  WHERE Data_Type = @Data_Type AND Entity_ID = @Entity_ID AND ACTIVEYN = 'Y' Order by Misc1");

                oParamsList = new List<IDbDataParameter>();
                // Both values pass through Core_String.gFixSQLString before binding, the same as
                // the data type in DB_Get_Common_Data.
                oParamsList.Add(oDBAccess.GetINParameter("@Data_Type", Core_String.gFixSQLString(Data_Type), DbType.String));
                oParamsList.Add(oDBAccess.GetINParameter("@Entity_ID", Core_String.gFixSQLString(Entity_ID), DbType.String));

                return oDBAccess.GetDataTable(strSql.ToString(), oParamsList.ToArray());
            }
            catch (Exception Ex)
            {
                oLogger.LogErrorMessage("Error in function 'DB_Get_Common_Data' " + Ex.ToString());
                throw Ex;
            }
            finally
            {
                oDBAccess = null;
                strSql = null;
                oParamsList = null;
            }
        }

        /// <summary>
        /// Added for facility to filter shares based on Exchange,Filter param Accossiated with mapping parameter
        /// </summary>
        public DataTable Db_ShareList_FlexiByFilter(string MarketType, string exchange, string SearchShare, string SelectedShareCode, string ProductCode, string EntityName)
        {
            DataTable oDSResult = null;
            IFINIQDBAccess oDBAccess = null;
            List<IDbDataParameter> oParamsList = null;
            try
            {
                oDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                oParamsList = new List<IDbDataParameter>();
                // All six filter values are passed straight to usp_Get_Share_List_ByFilter.
                // Matching on market type, exchange, search text, selected code, product and
                // entity name happens in the procedure.
                oParamsList.Add(oDBAccess.GetINParameter("@MarketType", MarketType, DbType.String));
                oParamsList.Add(oDBAccess.GetINParameter("@exchange", exchange, DbType.String));
                oParamsList.Add(oDBAccess.GetINParameter("@SearchShare", SearchShare, DbType.String));
                oParamsList.Add(oDBAccess.GetINParameter("@SelectedShareCode", SelectedShareCode, DbType.String));
                oParamsList.Add(oDBAccess.GetINParameter("@ProductCode", ProductCode, DbType.String));
                oParamsList.Add(oDBAccess.GetINParameter("@EntityName", EntityName, DbType.String));

                oDSResult = oDBAccess.GetDataTableFromStProc("usp_Get_Share_List_ByFilter", oParamsList.ToArray());

                return oDSResult;
            }
            catch (Exception Ex)
            {
                oLogger.LogErrorMessage("Error in function 'Db_ShareList_FlexiByFilter' " + Ex.ToString());
                // Unlike the other methods, this throws a new plain Exception that carries only
                // the message. Callers lose the original exception type and stack, and the full
                // detail is kept only in the log entry written just before.
                throw new Exception(Ex.Message);
            }
            finally
            {
                oDBAccess = null;
                oParamsList = null;
                if (oDSResult != null)
                {
                    oDSResult.Dispose();
                }
            }
        }

    }

}
