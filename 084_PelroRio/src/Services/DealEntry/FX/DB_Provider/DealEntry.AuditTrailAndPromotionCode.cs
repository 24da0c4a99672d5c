/*
 * Reads and writes FX deal-entry data through database accessors: it fetches audit trails for
 * deals and request-for-quote (RFQ) records, looks up one field of a template row, inserts dealer
 * intervention requests, lists entity codes in counter state, deactivates deal requests, and calls
 * stored procedures for promotion codes and notional-based rate sets. Each method follows the same
 * pattern. It sets the shared oConn field to a fresh accessor for DBN.CommonDBName, usually builds
 * its text in the shared SQL field, and binds values as named parameters. It then runs one query
 * or procedure and nulls the fields in a finally block. The fields therefore hold nothing
 * meaningful between calls, and each method must assign them before use.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using PelroRio.SVCLib.Core.DB;
using System.Data;
using System.Data.SqlClient;
using PelroRio.DataContracts.DealEntry.FX;
using PelroRio.NDLib.Core.ExtendedMethods;

namespace PelroRio.Services.DealEntry.FX.DB_Provider
{
    internal partial class DealEntry
    {
        internal DataTable GetAuditTrailData(long DealNo, string status)
        {
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

            try
            {
                IDbDataParameter[] TempParams = new IDbDataParameter[2];
                // DealNo is converted with ToString, so a deal number of 1024 is bound as the text
                // "1024" rather than as a numeric value.
                TempParams[0] = new SqlParameter("@DealNo", DealNo.ToString());
                TempParams[1] = new SqlParameter("@Mode", status);

                return oConn.GetDataTableFromStProc("USP_GetFXDealAuditTrailData", TempParams);
            }
            catch (Exception oError) { throw new Exception("Exception during GetAuditTrailData" + oError.Message, oError); }
            finally { oConn = null; }
        }

        /// <summary>
        /// Returns FX_RFQ rows whose Deal_Audit value is in a comma-separated list, with several
        /// columns renamed to the names the caller reads (Amount1, Cust_Rate, ActionAt and so on).
        /// </summary>
        internal DataTable Get_AuditDetails(string strDealAudit)
        {
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            try
            {
                SQL = new StringBuilder();
                SQL.AppendLine(" Select Deal_Audit ,FR_RFQ_ID ,FR_Deal_Pair as Deal_Pair ,FR_Deal_Dir as Deal_Dir ,FR_CCY1_Amt AS Amount1 ");
                SQL.AppendLine(" ,FR_CCY2_Amt AS Amount2 ,FR_Transaction_Type AS Transaction_Type ,FR_CustomerAllinRate AS 'Cust_Rate' ,FR_CoverAllinRate AS 'Cover_Rate' ");
                // The table name is built from the DCD database name plus ".dbo.FX_RFQ", followed
                // by the fragment returned by DB_Com_Methods.WNLC(); the WHERE clause is appended
                // only after the parameters are known.
                SQL.AppendLine(" ,FR_CounterAllinRate AS 'Counter_Rate' ,FR_Quoted_At AS 'ActionAt' ,Deal_No from ").AppendLine(PELRORIO_DBN.Instance().DCDDBName + ".dbo.FX_RFQ ").AppendLine(DB_Com_Methods.WNLC());
                // A null list is treated as an empty string, and splitting that yields one empty
                // element. As a result the query still runs, with a single parameter holding an
                // empty value, instead of producing an empty IN list.
                string[] auditIds = (strDealAudit ?? "").Split(',');
                IDbDataParameter[] TempParams = new IDbDataParameter[auditIds.Length];
                string[] paramNames = new string[auditIds.Length];
                for (int i = 0; i < auditIds.Length; i++)
                {
                    // Each id gets its own named parameter. For example, the input "'A1', 'B2'"
                    // splits into "'A1'" and " 'B2'", which are trimmed of spaces and then of
                    // single quotes to A1 and B2. These are bound as @DealAudit0 and @DealAudit1,
                    // giving the clause IN (@DealAudit0,@DealAudit1).
                    paramNames[i] = "@DealAudit" + i;
                    TempParams[i] = oConn.GetINParameter(paramNames[i], auditIds[i].Trim().Trim('\''), DbType.String);
                }
                SQL.AppendLine(" Where Deal_Audit IN (" + string.Join(",", paramNames) + ") ");

                return oConn.GetDataTable(SQL.ToString(), TempParams);
            }
            catch (Exception oError) { throw new Exception("Exception during GetAuditTrailData" + oError.Message, oError); }
            finally { oConn = null; }
        }

        /// <summary>
        /// Lists the RFQs entered by one login between two trade dates, inclusive by calendar day.
        /// RFQs that became deals carry their deal number. RFQs that did not become deals appear
        /// with Deal_No '0'. Both groups are returned sorted by RFQ id, newest first.
        /// </summary>
        internal DataTable GetAuditData(string LoginID, DateTime StartDate, DateTime EndDate)
        {
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                SQL = new StringBuilder();
                // This first UNION branch inner-joins FX_RFQ to Dealsfx_Misc on the RFQ id and
                // then to Dealsfx on the deal number, so it returns only RFQs that have a deal row
                // in both tables.
                SQL.Append(" Select DFM_Deal_No as Deal_No ");
                SQL.Append(" ,FR_Login_ID as Login_ID ");
                SQL.Append(" ,FR_Product_Acronym as Deal_Product ");
                SQL.Append(" ,FR_Transaction_Type as Transaction_Type ");
                SQL.Append(" ,FR_Deal_Rate as Cust_Rate ");
                SQL.Append(" ,FR_Rate_Type as Rate_Type ");
                SQL.Append(" ,FR_Cust_Name as Cust_Name ");
                SQL.Append(" ,FR_Cust_PAN as Cust_PAN ");
                SQL.Append(" ,FR_Deal_Pair as Deal_Pair ");
                SQL.Append(" ,FR_CCY1_Amt as CCY1_Amt ");
                SQL.Append(" ,FR_CCY2_Amt as CCY2_Amt ");
                SQL.Append(" ,FR_RFQ_ID as RFQ_ID ");
                SQL.Append(" FROM " + PELRORIO_DBN.Instance().DCDDBName + "..FX_RFQ " + DB_Com_Methods.WNLC());
                SQL.Append(" INNER JOIN " + PELRORIO_DBN.Instance().DCDDBName + "..Dealsfx_Misc " + DB_Com_Methods.WNLC() + " on FR_RFQ_ID = RFQ_ID");
                SQL.Append(" INNER JOIN " + PELRORIO_DBN.Instance().DCDDBName + "..Dealsfx " + DB_Com_Methods.WNLC() + " on Deal_No = DFM_Deal_No ");
                // Both bounds are cut to the date and written into the text in dd-MMM-yyyy form,
                // such as a two-digit day, an abbreviated month name and a four-digit year. SQL
                // Server converts them back with Convert(Date, ...), and FR_Trade_Date is also
                // converted to a date so the time of day is ignored. The month abbreviation comes
                // from the current thread culture.
                SQL.Append(" WHERE COnvert(Date,FR_Trade_Date) between Convert(Date,'" + StartDate.Date.ToString("dd-MMM-yyyy") + "') AND Convert(Date,'" + EndDate.Date.ToString("dd-MMM-yyyy") + "')");
                SQL.Append(" AND FR_Login_ID =@LoginID ");
                SQL.Append(" UNION ");
                // This second branch selects the same columns with a literal '0' as Deal_No. Its
                // column count and order must stay identical to the first branch, or the UNION
                // fails.
                SQL.Append(" Select '0' as Deal_No ");
                SQL.Append(" ,FR_Login_ID as Login_ID ");
                SQL.Append(" ,FR_Product_Acronym as Deal_Product ");
                SQL.Append(" ,FR_Transaction_Type as Transaction_Type ");
                SQL.Append(" ,FR_Deal_Rate as Cust_Rate ");
                SQL.Append(" ,FR_Rate_Type as Rate_Type ");
                SQL.Append(" ,FR_Cust_Name as Cust_Name ");
                SQL.Append(" ,FR_Cust_PAN as Cust_PAN ");
                SQL.Append(" ,FR_Deal_Pair as Deal_Pair ");
                SQL.Append(" ,FR_CCY1_Amt as CCY1_Amt ");
                SQL.Append(" ,FR_CCY2_Amt as CCY2_Amt ");
                SQL.Append(" ,FR_RFQ_ID as RFQ_ID ");
                SQL.Append(" FROM " + PELRORIO_DBN.Instance().DCDDBName + "..FX_RFQ " + DB_Com_Methods.WNLC());
                SQL.Append(" WHERE COnvert(Date,FR_Trade_Date) between Convert(Date,'" + StartDate.Date.ToString("dd-MMM-yyyy") + "') and Convert(Date,'" + EndDate.Date.ToString("dd-MMM-yyyy") + "')");
                SQL.Append(" AND FR_Login_ID =@LoginID ");
                // The NOT IN subquery removes RFQs that have any Dealsfx_Misc row for the same
                // login and date range. An RFQ with a Dealsfx_Misc row but no Dealsfx row is
                // therefore returned by neither branch.
                SQL.Append(" AND FR_RFQ_ID NOT IN ( ");
                SQL.Append(" Select Distinct FR_RFQ_ID ");
                SQL.Append(" FROM " + PELRORIO_DBN.Instance().DCDDBName + "..FX_RFQ " + DB_Com_Methods.WNLC());
                SQL.Append(" INNER JOIN " + PELRORIO_DBN.Instance().DCDDBName + "..Dealsfx_Misc " + DB_Com_Methods.WNLC() + " on FR_RFQ_ID = RFQ_ID ");
                SQL.Append(" Where FR_Login_ID =@LoginID ");
                SQL.Append(" AND COnvert(Date,FR_Trade_Date) between Convert(Date,'" + StartDate.Date.ToString("dd-MMM-yyyy") + "') and Convert(Date,'" + EndDate.Date.ToString("dd-MMM-yyyy") + "') )");
                // Because it follows the UNION, this ORDER BY sorts the combined result. The UNION
                // also drops rows that are identical in every column.
                SQL.Append(" ORDER BY FR_RFQ_ID Desc ");
                IDbDataParameter[] TempParams = new IDbDataParameter[1];
                // The login id is bound once as @LoginID, and the three places in the text that
                // reference it all read this one value.
                TempParams[0] = oConn.GetINParameter("@LoginID", LoginID.ToString(), DbType.String);
                return oConn.GetDataTable(SQL.ToString(), TempParams);
            }
            catch (Exception oError) { throw oError; }
            finally { oConn = null; }
        }
        /// <summary>
        /// Reads a single field value from a template table in two queries. First it finds
        /// Template_Code for Template_ID in Template_Master. It then reads column Field_Name from
        /// the table PelroRioApp.&lt;Template_Code&gt; at the row whose Sr_No matches. It returns
        /// an empty string when the serial number, field name or looked-up code is empty.
        /// </summary>
        internal string DB_Check_Field_Name(string Template_ID, string Template_Sr_No, string Field_Name)
        {
            IDbDataParameter[] TempParams = new IDbDataParameter[1];
            string Template_Code = "";
            string Field_Value = "";
            try
            {
                SQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                SQL.AppendLine(" select Template_Code from ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Template_Master").AppendLine(DB_Com_Methods.WNLC()).Append(" where Template_ID = @Template_ID");
                TempParams[0] = oConn.GetINParameter("@Template_ID", Template_ID, DbType.String);
                // The template code looked up here becomes part of the table name in the second
                // query, so it cannot be bound as a parameter and is appended as text.
                Template_Code = oConn.ExecuteStringScalar(SQL.ToString(), TempParams, "");
                // The builder is cleared before reuse so the second statement does not carry over
                // any text from the first.
                SQL.Remove(0, SQL.Length);
                TempParams = new IDbDataParameter[2];
                // The three checks compare only against the empty string, so a null Template_Sr_No
                // or Field_Name is not caught here.
                if (Template_Sr_No != "" && Field_Name != "" && Template_Code != "")
                {
                    // The column name is wrapped in square brackets with every "]" doubled. For
                    // example, a field named a]b becomes [a]]b], which SQL Server reads as one
                    // identifier rather than as the end of the name.
                    SQL.AppendLine(" Select [" + Field_Name.Replace("]", "]]") + "] from ").Append(PELRORIO_DBN.Instance().CommonDBName).Append( ".PelroRioApp." + Template_Code).AppendLine(DB_Com_Methods.WNLC()).Append(" where Sr_No = @Template_Sr_No");
                    TempParams[0] = oConn.GetINParameter("@Template_Sr_No", Template_Sr_No, DbType.String);
                    Field_Value = oConn.ExecuteStringScalar(SQL.ToString(), TempParams, "");
                    // Both branches return the scalar result unchanged, so the method's value is
                    // simply what the second query produced.
                    if (Field_Value != "")
                    {
                        return Field_Value;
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
            catch (Exception)
            {
                throw;
            }
            finally
            {
                SQL = null;
                oConn = null;
            }
        }
        /// <summary>
        /// Inserts one dealer intervention request into FX_RFQ_Dealer_Response and returns the
        /// identity of the new row as a long.
        /// </summary>
        internal long DB_InsertFX_RFQ(DealerInterventionReq DealerInterventionInputs)
        {
            IDbDataParameter[] TempParams = new IDbDataParameter[20];
            long Check;
            try
            {
                SQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                // The column list names 22 columns. Of these, the arrived remark and arrived time
                // are filled in the VALUES clause itself (an empty literal and the server clock
                // via GETDATE()), and the other 20 come from the parameter array. Adding a column
                // means changing the column list, the VALUES list and the array size together.
                SQL.AppendLine("INSERT INTO ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..[FX_RFQ_Dealer_Response] ").AppendLine(DB_Com_Methods.WRLC());
                SQL.AppendLine("([FX_RFQ_Request] ");
                SQL.AppendLine(",[FX_RFQ_Entity_ID] ");
                SQL.AppendLine(",[FX_RFQ_Product_ID] ");
                SQL.AppendLine(",[FX_RFQ_Bank_Deal_Dir] ");
                SQL.AppendLine(",[FX_RFQ_Arrived_Remark] ");
                SQL.AppendLine(",[FX_RFQ_Arrived_At] ");
                SQL.AppendLine(",[FX_RFQ_Arrived_By] ");
                SQL.AppendLine(",[FX_RFQ_CustomerID]");
                SQL.AppendLine(",[FX_RFQ_Requested_Rate] ");
                SQL.AppendLine(",[FX_RFQ_REPLY_TO] ");
                SQL.AppendLine(",[FX_RFQ_Pair] ");
                SQL.AppendLine(",[FX_RFQ_Transaction_Type] ");
                SQL.AppendLine(",[FX_RFQ_Ccy1Amt] ");
                SQL.AppendLine(",[FX_RFQ_Ccy2Amt] ");
                SQL.AppendLine(",[FX_RFQ_Book_ID] ");
                SQL.AppendLine(",[FX_RFQ_Book_Name] ");
                SQL.AppendLine(",[FX_RFQ_RATE_TYPE] ");
                SQL.AppendLine(",[FX_RFQ_RATESET_NAME] ");
                SQL.AppendLine(",[FX_RFQ_PARENT_CODE] ");
                SQL.AppendLine(",[FX_RFQ_RM_ID] ");
                SQL.AppendLine(",[FX_RFQ_Product_Acronym] ");
                SQL.AppendLine(",[FX_RFQ_Reason] ");
                SQL.AppendLine(")");
                SQL.AppendLine("VALUES( @RFQReq, ");
                SQL.AppendLine(" @EntityID, ");
                SQL.AppendLine(" @ProdID, ");
                SQL.AppendLine(" @DealDir, ");
                SQL.AppendLine("'', ");
                SQL.AppendLine("GETDATE(), ");
                SQL.AppendLine(" @UserID, ");
                SQL.AppendLine(" @CustID, ");
                SQL.AppendLine(" @ReqRate, ");
                SQL.AppendLine(" @ReqTo, ");
                SQL.AppendLine(" @CurrencyPair, ");
                SQL.AppendLine(" @TransactionType, ");
                SQL.AppendLine(" @FX_RFQ_Ccy1Amt, ");
                SQL.AppendLine(" @FX_RFQ_Ccy2Amt, ");
                SQL.AppendLine(" @FX_RFQ_Book_ID, ");
                SQL.AppendLine(" @FX_RFQ_Book_Name, ");
                SQL.AppendLine(" @FX_RFQ_RATE_TYPE, ");
                SQL.AppendLine(" @FX_RFQ_RATESET_NAME, ");
                SQL.AppendLine(" @FX_RFQ_PARENT_CODE, ");
                SQL.AppendLine(" @FX_RFQ_RM_ID, ");
                SQL.AppendLine(" @FX_RFQ_Product_Acronym, ");
                SQL.AppendLine(" @FX_RFQ_Reason) ");
                // The SELECT runs in the same batch as the INSERT, so SCOPE_IDENTITY() returns the
                // identity generated by that insert rather than one from another scope.
                SQL.AppendLine(" SELECT CAST(SCOPE_IDENTITY() AS BIGINT) AS RFQID ");

                TempParams[0] = oConn.GetINParameter("@RFQReq", DealerInterventionInputs.RFQReq, DbType.String);
                // Numeric request fields such as the entity, product, customer, amounts, book and
                // relationship manager ids are converted with ToString and bound as strings,
                // leaving the database to convert them. Amounts therefore use the current
                // culture's number format.
                TempParams[1] = oConn.GetINParameter("@EntityID", DealerInterventionInputs.EntityID.ToString(), DbType.String);
                TempParams[2] = oConn.GetINParameter("@ProdID", DealerInterventionInputs.ProdID.ToString(), DbType.String);
                TempParams[3] = oConn.GetINParameter("@DealDir", DealerInterventionInputs.DealDir, DbType.String);
                TempParams[4] = oConn.GetINParameter("@UserID", DealerInterventionInputs.UserID, DbType.String);
                TempParams[5] = oConn.GetINParameter("@CustID", DealerInterventionInputs.CustID.ToString(), DbType.String);
                TempParams[6] = oConn.GetINParameter("@ReqRate", DealerInterventionInputs.ReqRate.ToString(), DbType.String);
                TempParams[7] = oConn.GetINParameter("@ReqTo", DealerInterventionInputs.ReqTo.ToString(), DbType.String);
                TempParams[8] = oConn.GetINParameter("@CurrencyPair", DealerInterventionInputs.CurrencyPair, DbType.String);
                TempParams[9] = oConn.GetINParameter("@TransactionType", DealerInterventionInputs.TransactionType, DbType.String);
                TempParams[10] = oConn.GetINParameter("@FX_RFQ_Ccy1Amt", DealerInterventionInputs.FX_RFQ_Ccy1Amt.ToString(), DbType.String);
                TempParams[11] = oConn.GetINParameter("@FX_RFQ_Ccy2Amt", DealerInterventionInputs.FX_RFQ_Ccy2Amt.ToString(), DbType.String);
                TempParams[12] = oConn.GetINParameter("@FX_RFQ_Book_ID", DealerInterventionInputs.FX_RFQ_Book_ID.ToString(), DbType.String);
                TempParams[13] = oConn.GetINParameter("@FX_RFQ_Book_Name", DealerInterventionInputs.FX_RFQ_Book_Name, DbType.String);
                TempParams[14] = oConn.GetINParameter("@FX_RFQ_RATE_TYPE", DealerInterventionInputs.FX_RFQ_RATE_TYPE, DbType.String);
                TempParams[15] = oConn.GetINParameter("@FX_RFQ_RATESET_NAME", DealerInterventionInputs.FX_RFQ_RATESET_NAME, DbType.String);
                TempParams[16] = oConn.GetINParameter("@FX_RFQ_PARENT_CODE", DealerInterventionInputs.FX_RFQ_PARENT_CODE, DbType.String);
                TempParams[17] = oConn.GetINParameter("@FX_RFQ_RM_ID", DealerInterventionInputs.FX_RFQ_RM_ID.ToString(), DbType.String);
                TempParams[18] = oConn.GetINParameter("@FX_RFQ_Product_Acronym", DealerInterventionInputs.FX_RFQ_Product_Acronym, DbType.String);
                TempParams[19] = oConn.GetINParameter("@FX_RFQ_Reason", DealerInterventionInputs.FX_RFQ_Reason, DbType.String);
                string NewRFQID = oConn.ExecuteStringScalar(SQL.ToString(), TempParams, "");
                if (!string.IsNullOrEmpty(NewRFQID))
                {
                    // After a successful insert, the identity generated by this same statement
                    // batch is returned as the id of the new request. If no id comes back, the
                    // method returns 0.
                    Check = Convert.ToInt64(NewRFQID);
                }
                else
                {
                    Check = 0;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
            return Check;
        }
        /// <summary>
        /// Returns the codes of active standard FX assets in crossdef whose Entity_System_State row
        /// for the given entity is a SYSTEM object currently set to COUNTER and is linked to an
        /// existing FX rate set. The codes are sorted by code.
        /// </summary>
        internal DataTable DB_Check_Entity_System_State(long EntityID)
        {
            IDbDataParameter[] TempParams = new IDbDataParameter[1];
            try
            {
                SQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                // crossdef is left-joined to Entity_System_State, and FX_RateSet_Master is added
                // with a comma join. Because the WHERE clause then filters on ESS columns,
                // crossdef rows without a matching state row are dropped, so the outer join
                // behaves like an inner join here.
                SQL.AppendLine("SELECT ess.key_Value AS code FROM ").Append(PELRORIO_DBN.Instance().DefinitionDBName).Append( "..crossdef CD ").AppendLine(DB_Com_Methods.WNLC()).Append(" LEFT OUTER JOIN ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Entity_System_State ESS ").AppendLine(DB_Com_Methods.WNLC()).Append(" ON CD.Code = ESS.Key_Value,").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..FX_RateSet_Master rst ").AppendLine(DB_Com_Methods.WNLC());
                // ESS.RateSet_ID = rst.FXRateSet_Id is the join condition for the comma-joined
                // rate set table. Without it, every state row would pair with every rate set.
                SQL.AppendLine(" WHERE CD.ActivationFlag = 1 AND cd.TypeMarket = 'FX' AND CD.TypeAsset = 'FX' AND CD.AssetOrder = 'Standard' AND ESS.Entity_Id = @EntityID AND ESS.RateSet_ID = rst.FXRateSet_Id AND System_Object = 'SYSTEM' AND ESS.Current_Value = 'COUNTER' ORDER BY code ");
                TempParams[0] = oConn.GetINParameter("@EntityID", EntityID.ToString(), DbType.String);
                return oConn.GetDataTable(SQL.ToString(), TempParams);
            }
            catch (Exception )
            {
                throw;
            }
            finally
            {
                SQL = null;
                oConn = null;
            }
        }
        /// <summary>
        /// Marks a deal request inactive by setting ActiveYN_Flag to 'N' on every DealsFX_Request
        /// row with that deal number. It returns whatever boolean ExecuteSQL reports. Running it
        /// again on the same deal writes the same value.
        /// </summary>
        internal bool DB_Deactivate_Deal_Request(string DealID)
        {
            IDbDataParameter[] TempParams = new IDbDataParameter[1];
            try
            {
                SQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                SQL.AppendLine(" Update ").Append(PELRORIO_DBN.Instance().DCDDBName).Append("..DealsFX_Request ").AppendLine(DB_Com_Methods.WRLC()).Append(" Set ActiveYN_Flag = 'N' where Deal_No = @DealID ");
                TempParams[0] = oConn.GetINParameter("@DealID", DealID, DbType.String);
                return oConn.ExecuteSQL(SQL.ToString(), TempParams);
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                SQL = null;
                oConn = null;
            }
        }
        /// <summary>
        /// Runs USP_PromotionCode in one of two modes, compared without regard to case against the
        /// names of PromoCodeMode.GET and PromoCodeMode.APPLY. GET returns the procedure's result
        /// set as an array of responses. APPLY returns a single response built from three output
        /// parameters. Any other mode, or a failed APPLY call, returns null. A null PromoMode
        /// throws at ToUpper.
        /// </summary>
        internal PromoCodeResp[] DB_Get_Apply_Promotion_Code(PromoCodeReq PromoCodeReq, string PromoMode)
        {
            IDbDataParameter[] TempParams = new IDbDataParameter[12];
            // This one-element array is only filled and returned on the APPLY path; the GET path
            // builds its own array from the result rows.
            PromoCodeResp[] PromoCodeResp = new PromoCodeResp[1];

            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                // CustomerId, Notional and PromoId are passed as strings but declared with numeric
                // DbTypes (Int64, Double, Int64), so conversion happens when the parameter is
                // sent.
                TempParams[0] = oConn.GetINParameter("@CustomerId", PromoCodeReq.CustomerId.ToString(), DbType.Int64);
                TempParams[1] = oConn.GetINParameter("@Product", PromoCodeReq.Product, DbType.String);
                TempParams[2] = oConn.GetINParameter("@CCY_Pair", PromoCodeReq.CCY_Pair, DbType.String);
                TempParams[3] = oConn.GetINParameter("@Notional_CCY", PromoCodeReq.Notional_CCY, DbType.String);
                TempParams[4] = oConn.GetINParameter("@Notional", PromoCodeReq.Notional.ToString(), DbType.Double);
                TempParams[5] = oConn.GetINParameter("@Bank_Dir", PromoCodeReq.Bank_Dir.ToString(), DbType.String);
                TempParams[6] = oConn.GetINParameter("@Mode", PromoMode, DbType.String);
                TempParams[7] = oConn.GetINParameter("@PromoId", PromoCodeReq.PromoId.ToString(), DbType.Int64);
                TempParams[8] = oConn.GetINParameter("@Purpose_Code", PromoCodeReq.Purpose_Code, DbType.String);
                // Slots 9 to 11 are output parameters with sizes 50, 1 and 200. Their values can
                // only be read after ExecuteStoredProc has run, which is why the APPLY branch
                // reads them afterwards.
                TempParams[9] = oConn.GetOUTParameter("@Spread", 50, DbType.String);
                TempParams[10] = oConn.GetOUTParameter("@SuccessfulYN ", 1, DbType.String);
                TempParams[11] = oConn.GetOUTParameter("@FailedReason ", 200, DbType.String);

                if (PromoMode.ToUpper() == PromoCodeMode.GET.ToString().ToUpper())
                {
                    // In GET mode the same parameter array, including the output slots, is passed,
                    // but only the returned table is used. Its rows are mapped to PromoCodeResp
                    // objects by the ToList extension.
                    return oConn.GetDataTableFromStProc("USP_PromotionCode", TempParams).ToList<PromoCodeResp>().ToArray();
                }
                else if (PromoMode.ToUpper() == PromoCodeMode.APPLY.ToString().ToUpper())
                {
                    if (oConn.ExecuteStoredProc("USP_PromotionCode", TempParams) == true)
                    {
                        PromoCodeResp[0] = new PromoCodeResp();
                        // Each output is copied only when IsNullEmptyNothing says it has a value,
                        // so missing outputs leave the response's defaults. Spread is parsed from
                        // its string form with the current culture, and SuccessfulYN must be a
                        // single character or Convert.ToChar throws.
                        if (!IsNullEmptyNothing(TempParams[9].Value)) { PromoCodeResp[0].Spread = Convert.ToDouble(TempParams[9].Value.ToString()); }
                        if (!IsNullEmptyNothing(TempParams[10].Value)) { PromoCodeResp[0].SuccessfulYN = Convert.ToChar(TempParams[10].Value); }
                        if (!IsNullEmptyNothing(TempParams[11].Value)) { PromoCodeResp[0].FailedReason = TempParams[11].Value.ToString(); }
                        return PromoCodeResp;
                    }
                    else
                    {
                        return null;
                    }
                }
                else
                {
                    return null;
                }
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                SQL = null;
                oConn = null;
            }
        }
        /// <summary>
        /// Asks usp_GetRateSetCodeFromNotional which rate set applies to an amount in a currency
        /// for a customer segment, transaction type and entry mode. It returns the procedure's
        /// outputs in one response object. If the procedure call reports failure, the response is
        /// returned with all fields at their defaults rather than as null.
        /// </summary>
        internal RateSetCodeNotionalResp DB_Get_Rate_Set_Code_From_Notional(RateSetCodeNotionalReq RateSetCodeNotionalReq)
        {
            RateSetCodeNotionalResp RateSetCodeNotionalResp = new RateSetCodeNotionalResp();
            IDbDataParameter[] TempParams = new IDbDataParameter[12];
            // The accessor is obtained before the try block, so a failure while getting it is not
            // passed through the finally block that nulls the fields.
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            try
            {
                TempParams[0] = oConn.GetINParameter("@Currency", RateSetCodeNotionalReq.Currency, DbType.String);
                TempParams[1] = oConn.GetINParameter("@Amount", RateSetCodeNotionalReq.Amount.ToString(), DbType.Double);
                TempParams[2] = oConn.GetINParameter("@CustomerSegment", RateSetCodeNotionalReq.CustomerSegment, DbType.String);
                // An empty or null transaction type is sent as "TOD", so the procedure always
                // receives a value.
                TempParams[3] = oConn.GetINParameter("@FXTransactionType", string.IsNullOrEmpty(RateSetCodeNotionalReq.FXTransactionType) ? "TOD" : RateSetCodeNotionalReq.FXTransactionType, DbType.String);
                TempParams[4] = oConn.GetINParameter("@EntryMode", RateSetCodeNotionalReq.EntryMode, DbType.String);
                TempParams[5] = oConn.GetOUTParameter("@RFQ_YN", 1, DbType.String);
                TempParams[6] = oConn.GetOUTParameter("@RateSetCode", 50, DbType.String);
                TempParams[7] = oConn.GetOUTParameter("@RateSetDisplayName", 50, DbType.String);
                TempParams[8] = oConn.GetOUTParameter("@RateSetType", 50, DbType.String);
                TempParams[9] = oConn.GetOUTParameter("@RateSetID", 32, DbType.String);
                TempParams[10] = oConn.GetOUTParameter("@ParentCode", 32, DbType.String);
                TempParams[11] = oConn.GetOUTParameter("@OverrideYN", 32, DbType.String);

                if (oConn.ExecuteStoredProc("usp_GetRateSetCodeFromNotional", TempParams) == true)
                {
                    // RFQ_YN is converted from its string form with Convert.ToChar, which needs
                    // exactly one character. The output is declared with size 1 so it matches.
                    if (!IsNullEmptyNothing(TempParams[5].Value)) { RateSetCodeNotionalResp.RFQ_YN = Convert.ToChar(TempParams[5].Value.ToString()); }
                    if (!IsNullEmptyNothing(TempParams[6].Value)) { RateSetCodeNotionalResp.RateSetCode = TempParams[6].Value.ToString(); }
                    if (!IsNullEmptyNothing(TempParams[7].Value)) { RateSetCodeNotionalResp.RateSetDisplayName = TempParams[7].Value.ToString(); }
                    if (!IsNullEmptyNothing(TempParams[8].Value)) { RateSetCodeNotionalResp.RateSetType = TempParams[8].Value.ToString(); }
                    // RateSetID comes back as a string-typed output of up to 32 characters and is
                    // parsed to a long. A non-numeric value throws, and the exception is rethrown.
                    if (!IsNullEmptyNothing(TempParams[9].Value)) { RateSetCodeNotionalResp.RateSetID = Convert.ToInt64(TempParams[9].Value); }
                    if (!IsNullEmptyNothing(TempParams[10].Value)) { RateSetCodeNotionalResp.ParentCode = TempParams[10].Value.ToString(); }
                    // OverrideYN is true only when the output is exactly "Y". Any other value,
                    // including a lowercase "y", gives false.
                    if (!IsNullEmptyNothing(TempParams[11].Value)) { RateSetCodeNotionalResp.OverrideYN = TempParams[11].Value.ToString() == "Y" ? true : false; }
                }
                return RateSetCodeNotionalResp;
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                SQL = null;
                oConn = null;
            }
        }
    }
}
