/*
 * Reads and writes fee, deal and rule-schedule records for a note master and its deals. Most
 * queries are built by concatenating text, with SqlEscape doubling quotes; the rest call stored
 * procedures or scalar functions with bound parameters. Nearly every method takes a fresh accessor
 * from PELRORIO_DB_FACTORY and a new SQLData builder, and both are held in shared fields, so a
 * nested call such as DB_Insert_ROH replaces them for its caller. The main write path starts in
 * DB_Insert_Update_Fee_Details, which batches amount updates and reloads the active non-zero fee
 * rows. It passes them to DB_Insert_ROH, which deactivates FEES-level output history and then
 * inserts, for each fee, one Rule_Output_History row and one Tranche_Payment_Approval row, links
 * them back and, where an intersection field is named, writes the amount into the template's
 * table. The reset methods mark history rows inactive and blank schedule statuses, and the
 * Check_RS_Status methods count schedules not at 'P'.
 */
using PelroRio.NDLib.Core.ExtendedMethods;
using PelroRio.SVCLib.Core.DB;
using PelroRio.UCP.DataContract.UCP_Fees;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Globalization;
using System.Linq;
using System.Text;

namespace PelroRio.DB_Provider.UCP_Fees
{
    /// <summary>
    /// Each method builds its own SQL text or parameter set, runs it through an accessor and
    /// returns a table, a string or a success flag; no state survives between calls apart from the
    /// two fields below.
    /// </summary>
    internal class DB_UCP_Fees
    {
        /// <summary>
        /// Query buffer shared by all methods. Each method assigns a new builder on entry, and
        /// methods that send several statements empty it with Length = 0 between them.
        /// GetAssetDefDecimalAmount sets it to null when it finishes, and later calls work because
        /// each one assigns a new builder before its first append.
        /// </summary>
        StringBuilder SQLData;

        /// <summary>
        /// Accessor shared by all methods and reassigned at the start of each call. DB_Insert_ROH
        /// also replaces it, so after that call returns, DB_Insert_Update_Fee_Details keeps working
        /// on the accessor DB_Insert_ROH last created.
        /// </summary>
        IFINIQDBAccess oConn;

        /// <summary>
        /// Doubles every single quote so the value can sit inside a '...' literal, e.g. it's
        /// becomes it''s; no other character is changed. A null input is returned as null, and C#
        /// string concatenation turns null into empty text, so a null id ends up in the query as
        /// ''.
        /// </summary>
        private static string SqlEscape(string value)
        {
            return value == null ? value : value.Replace("'", "''");
        }

        /// <summary>
        /// Returns the table from USP_GetFeesAllDeals for the note master. Unlike the other methods
        /// it keeps the accessor in a local variable and leaves oConn alone, though it still
        /// replaces SQLData.
        /// </summary>
        internal DataTable DB_Get_Fee_CustomerCptyName(string sNoteMasterId, string sNoteDealId)
        {
            IFINIQDBAccess SqlConn = null;
            try
            {
                SqlConn = null;
                SqlConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                SQLData = new StringBuilder();
                IDbDataParameter[] oParams = new IDbDataParameter[1];
                // The id is sent as a bound @NoteMasterID parameter, so it needs no quoting.
                oParams[0] = SqlConn.GetINParameter("@NoteMasterID", sNoteMasterId, DbType.String);
                return SqlConn.GetDataTableFromStProc("USP_GetFeesAllDeals", oParams);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Lists the active fee rows of a note master, joined to their template, scheme and deal so
        /// that each row carries the customer, scheme and template names next to the proposed and
        /// actual amounts. The inner joins drop any fee whose template, scheme alias or deal has no
        /// matching row.
        /// </summary>
        internal DataTable DB_Get_Fee_Transaction_Details(string _NMId, string _DealId)
        {
            SQLData = new StringBuilder();
            DataTable oDataTable = null;

            try
            {
                oConn = null;
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                SQLData.AppendLine("SELECT FTM.FTM_ID,FTM.FTM_Deal_Direction ,ND.Customer_Name, SC.Scheme_Name, TM.Template_Name, FTM.FTM_Proposed_Fee_Amt ");
                // When no actual amount is stored, the proposed amount is returned in its place,
                // so a fee that was never edited shows its proposed value.
                SQLData.AppendLine(",ISNULL(FTM.FTM_Actual_Fee_Amt,FTM_Proposed_Fee_Amt)AS 'FTM_Actual_Fee_Amt'");
                SQLData.AppendLine("FROM " + PELRORIO_DBN.Instance().CommonDBName + ".dbo.Fee_transaction_master FTM WITH (NOLOCK)");
                SQLData.AppendLine("INNER JOIN " + PELRORIO_DBN.Instance().CommonDBName + ".dbo.Template_Master TM WITH (NOLOCK)");
                SQLData.AppendLine("on FTM.FTM_Fee_Template_ID = TM.Template_id");
                SQLData.AppendLine("INNER JOIN " + PELRORIO_DBN.Instance().CommonDBName + ".dbo.Scheme_Codes SC WITH (NOLOCK)");
                SQLData.AppendLine("ON FTM.FTM_Fee_Scheme_Alias = SC.Scheme_Alias");
                SQLData.AppendLine("INNER JOIN " + PELRORIO_DBN.Instance().CommonDBName + ".dbo.note_deals ND WITH (NOLOCK)");
                SQLData.AppendLine("ON ND.Note_Deal_Id = FTM.FTM_Note_Deal_ID");
                // Only active fee rows are listed. A template whose ActiveYN_Flag is NULL counts
                // as active through ISNULL(...,'Y'), and only an explicit value other than 'Y'
                // hides the fee.
                SQLData.AppendLine("WHERE FTM_Note_Master_Id = '" + SqlEscape(_NMId) + "' and FTM.FTM_Active_YN='Y' AND ISNULL(TM.ActiveYN_Flag, 'Y')='Y' ");
                // An empty or null deal id lists every deal of the note master; otherwise this
                // extra condition narrows the list to one deal.
                if (!string.IsNullOrEmpty(_DealId))
                {
                    SQLData.AppendLine("AND FTM_Note_Deal_Id = '" + SqlEscape(_DealId) + "'");
                }
                // Rows come back sorted by scheme name, then by template name.
                SQLData.AppendLine("ORDER BY SC.Scheme_Name, TM.Template_Name");

                oDataTable = oConn.GetDataTable(SQLData.ToString());

                int intRecordCnt = oDataTable.Rows.Count;

                return oDataTable;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Returns the Rule_Master_Source rows for this template id whose Token_InsertYN is 'Y'. A
        /// non-empty table is the positive answer and an empty one the negative. The int is written
        /// inside quotes, so 15 becomes '15' in the query.
        /// </summary>
        internal DataTable DB_CheckIfDynamicFeeTemplate(int intTermplateID)
        {
            SQLData = new StringBuilder();
            DataTable oDataTable = null;

            try
            {
                oConn = null;
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                SQLData = new StringBuilder();
                SQLData.AppendLine("Select Token_InsertYN FROM ");
                SQLData.AppendLine(PELRORIO_DBN.Instance().CommonDBName + ".dbo.Rule_Master_Source WITH (NOLOCK)");
                SQLData.AppendLine("WHERE RM_Template_ID = '" + intTermplateID + "'");
                SQLData.AppendLine("and Token_InsertYN='Y'");
                oDataTable = oConn.GetDataTable(SQLData.ToString());

                int intRecordCnt = oDataTable.Rows.Count;

                return oDataTable;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Loads deal and note-master details used alongside the fees: product, customer, dates,
        /// asset, quantity, prices, currencies and the transaction code's AmtMethod. A non-empty
        /// _DealId alone selects the row and iNoteMasterId is then not used; with an empty deal id,
        /// every deal of the note master is returned.
        /// </summary>
        internal DataTable DB_Get_Note_Deal_Details(string _DealId, string iNoteMasterId)
        {
            SQLData = new StringBuilder();
            DataTable oDataTable = null;

            try
            {
                oConn = null;
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                // Style 106 prints a date as dd Mon yyyy, and replacing the spaces gives
                // dd-Mon-yyyy. The result is text, not a date type.
                SQLData.AppendLine("SELECT ND.Note_Product_Name ,ND.Customer_Name, replace(convert(varchar, NM.Trade_Date, 106), ' ', '-') [Trade_Date] , replace(convert(varchar, NM.Value_Date, 106), ' ', '-') [Value_Date], ND.Asset_Long_Name");
                SQLData.AppendLine(",ND.Asset_Code ");
                // Customer_Price here is Dealer_Price under another name, and Proceeds is shares
                // times dealer price, so 1000 shares at 12.5 give 12500. DB_Get_Proceeds_Val
                // multiplies by the Customer_Price column instead.
                SQLData.AppendLine(",ND.No_Of_Shares, ND.Dealer_Price as Customer_Price, (ND.No_Of_Shares * ND.Dealer_Price) AS 'Proceeds', ND.Note_Ccy");
                SQLData.AppendLine(", ND.Spot_Price,ND.Misc12,ND.Misc13,ND.BS_Direction,ND.IPO_Order_Type ");
                // The settlement currency falls back to the note currency when exotic_misc2 is
                // NULL.
                SQLData.AppendLine(",isnull(NM.exotic_misc2,ND.Note_Ccy) as Sett_Currency ");
                SQLData.AppendLine(",ND.settlement_date ");
                SQLData.AppendLine(",NM.Curve_Code ");
                SQLData.AppendLine(",TC.AmtMethod");
                SQLData.AppendLine("FROM " + PELRORIO_DBN.Instance().CommonDBName + ".dbo.note_deals ND WITH (NOLOCK)");
                SQLData.AppendLine("INNER JOIN " + PELRORIO_DBN.Instance().CommonDBName + ".dbo.note_Master NM WITH (NOLOCK)");
                SQLData.AppendLine("ON NM.Note_Master_Id = ND.Note_Master_Id");
                // The LEFT JOIN keeps deals whose curve code has no Transaction_Code row;
                // AmtMethod is then NULL.
                SQLData.AppendLine("Left join " + PELRORIO_DBN.Instance().CommonDBName + ".dbo.Transaction_Code TC with(NOLOCK) on nm.Curve_Code=tc.Code");
                SQLData.AppendLine("WHERE");
                if (!string.IsNullOrEmpty(_DealId))
                {
                    SQLData.AppendLine("ND.Note_Deal_Id = '" + SqlEscape(_DealId) + "'");
                }
                else
                {
                    SQLData.AppendLine("ND.Note_Master_Id = '" + SqlEscape(iNoteMasterId) + "'");
                }
                oDataTable = oConn.GetDataTable(SQLData.ToString());

                int intRecordCnt = oDataTable.Rows.Count;

                return oDataTable;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Returns the asset column of the matching note master row, or an empty table when the id
        /// matches nothing.
        /// </summary>
        internal DataTable DB_Get_AssetCodeNoteMaster(string noteMasterId)
        {
            DataTable oDataTable = null;
            SQLData = new StringBuilder();
            try
            {
                oConn = null;
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                SQLData = new StringBuilder();
                SQLData.AppendLine("Select asset FROM ");
                SQLData.AppendLine(PELRORIO_DBN.Instance().CommonDBName + ".dbo.note_Master WITH (NOLOCK)");
                SQLData.AppendLine("WHERE Note_Master_Id = '" + SqlEscape(noteMasterId) + "'");
                oDataTable = oConn.GetDataTable(SQLData.ToString());
                int intRecordCnt = oDataTable.Rows.Count;

                return oDataTable;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Sends three statements for the note master in one batch. History rows at level FEES or
        /// DEAL become inactive, schedules of FEES and DEAL rules get an empty status, and every
        /// fee row of the note master becomes inactive. The result is what ExecuteSQL reports for
        /// the whole batch.
        /// </summary>
        internal bool DB_Recompute_Fees(string _NMId)
        {
            SQLData = new StringBuilder();
            try
            {
                oConn = null;
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                // History rows are reached through note_deals because RH_Link_No is joined to the
                // deal id, not to the note master id.
                SQLData.AppendLine("UPDATE ROH SET ROH.RH_Active_YN = 'N'");
                SQLData.AppendLine("FROM " + PELRORIO_DBN.Instance().CommonDBName + ".dbo.Rule_Output_History ROH WITH (NOLOCK)");
                SQLData.AppendLine("INNER JOIN " + PELRORIO_DBN.Instance().CommonDBName + ".dbo.note_deals ND WITH (NOLOCK)");
                SQLData.AppendLine("ON ND.Note_Deal_Id = ROH.RH_Link_No");
                SQLData.AppendLine("INNER JOIN " + PELRORIO_DBN.Instance().CommonDBName + ".dbo.note_Master NM WITH (NOLOCK)");
                SQLData.AppendLine("ON NM.Note_Master_Id = ND.Note_Master_Id");
                // Only FEES and DEAL levels are touched; history at any other level stays active.
                SQLData.AppendLine("WHERE ROH.RH_Rule_Level in('FEES','DEAL')");
                SQLData.AppendLine("AND NM.Note_Master_Id = '" + SqlEscape(_NMId) + "'");
                SQLData.AppendLine("");
                // An emptied status of '' counts as not 'P' in the Check_RS_Status queries.
                SQLData.AppendLine("UPDATE RS SET RS.RS_Status = ''");
                SQLData.AppendLine("FROM " + PELRORIO_DBN.Instance().CommonDBName + ".dbo.Rule_Schedule RS WITH (NOLOCK)");
                SQLData.AppendLine("INNER JOIN " + PELRORIO_DBN.Instance().CommonDBName + ".dbo.Rule_Master RM WITH (NOLOCK)");
                SQLData.AppendLine("ON RS.RS_RM_Id = RM.RM_Id");
                SQLData.AppendLine("INNER JOIN " + PELRORIO_DBN.Instance().CommonDBName + ".dbo.note_Master NM WITH (NOLOCK)");
                SQLData.AppendLine("ON NM.Note_Master_Id = RM.RM_Note_Master_ID");
                SQLData.AppendLine("WHERE RM.RM_Rule_Level in('FEES','DEAL')");
                SQLData.AppendLine("AND NM.Note_Master_Id = '" + SqlEscape(_NMId) + "'");
                SQLData.AppendLine("");
                // Fee rows are deactivated, not deleted. DB_Get_Fee_Transaction_Details and the
                // reload in DB_Insert_Update_Fee_Details both filter on FTM_Active_YN = 'Y', so
                // they stop returning these rows.
                SQLData.AppendLine("UPDATE ");
                SQLData.AppendLine(PELRORIO_DBN.Instance().CommonDBName + ".dbo.Fee_Transaction_Master WITH (ROWLOCK) ");
                SQLData.AppendLine("SET FTM_Active_YN = 'N'");
                SQLData.AppendLine("WHERE");
                SQLData.AppendLine("FTM_Note_Master_ID = '" + SqlEscape(_NMId) + "'");

                if (oConn.ExecuteSQL(SQLData.ToString()))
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
                throw ex;
            }
        }

        /// <summary>
        /// Returns true only when every character is a digit, so "2" passes while "-1" and "2.5"
        /// fail. An empty string passes because the loop never runs, and a null string throws when
        /// the foreach starts.
        /// </summary>
        internal bool IsNumericOnly(string s)
        {
            foreach (char c in s)
            {
                if (!char.IsDigit(c))
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Saves edited fee amounts for a note master and then posts them. All edits go out as one
        /// batch of UPDATEs keyed by FTM_ID. Only if that batch succeeds are the active, non-zero
        /// fee rows reloaded and handed to DB_Insert_ROH. After that, each reloaded row that names
        /// a linked UDF field has its proposed amount written into the template table. Any step
        /// that reports failure returns false at once. No transaction is opened here, so writes
        /// that ran before the failure stay in place.
        /// </summary>
        internal bool DB_Insert_Update_Fee_Details(string _NMId, string _DealId, InserUpdate_FessDetails[] objFessDetails, string EntityID, string UserID, string TradeDate, string valueDate)
        {
            SQLData = new StringBuilder();
            string _FTM_IDs = string.Empty;
            string strTemplateName = string.Empty;
            try
            {
                oConn = null;
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                // A null or empty array returns false before any SQL is built, although an
                // accessor has already been taken.
                if (objFessDetails == null || objFessDetails.Length == 0)
                {
                    return false;
                }
                else
                {
                    // Each element appends one UPDATE to the same builder, so every edit reaches
                    // the server in the single ExecuteSQL call below.
                    for (int idx = 0; idx <= objFessDetails.Length - 1; idx++)
                    {
                        SQLData.AppendLine("UPDATE");
                        SQLData.AppendLine(PELRORIO_DBN.Instance().CommonDBName + ".dbo.Fee_Transaction_Master WITH (ROWLOCK)");
                        SQLData.AppendLine("SET");
                        // The amount is written as ROUND(amount, rounding) only when it parses as
                        // an unsigned decimal without thousands separators and the rounding text
                        // is all digits, e.g. "1250.567" with "2" gives ROUND(1250.567,2).
                        // Otherwise it is stored as quoted text with commas removed: "1,250.50"
                        // fails the parse and becomes '1250.50', and "NA" stays 'NA'. A null
                        // amount fails the parse and then throws at Replace.
                        if (decimal.TryParse(objFessDetails[idx].FTM_Actual_Fee_Amt, NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out _) && IsNumericOnly(objFessDetails[idx].FTM_Default_Rounding))
                        {
                            SQLData.AppendLine("FTM_Actual_Fee_Amt = ROUND(" + objFessDetails[idx].FTM_Actual_Fee_Amt + "," + objFessDetails[idx].FTM_Default_Rounding + ")");
                        }
                        else
                        {
                            SQLData.AppendLine("FTM_Actual_Fee_Amt = '" + SqlEscape(objFessDetails[idx].FTM_Actual_Fee_Amt.Replace(",", "")) + "'");
                        }
                        // The proposed amount goes through the same two paths, with the same
                        // rounding digits.
                        if (decimal.TryParse(objFessDetails[idx].FTM_Proposed_Fee_Amt, NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out _) && IsNumericOnly(objFessDetails[idx].FTM_Default_Rounding))
                        {
                            SQLData.AppendLine(",FTM_Proposed_Fee_Amt = ROUND(" + objFessDetails[idx].FTM_Proposed_Fee_Amt + "," + objFessDetails[idx].FTM_Default_Rounding + ")");
                        }
                        else
                        {
                            SQLData.AppendLine(",FTM_Proposed_Fee_Amt = '" + SqlEscape(objFessDetails[idx].FTM_Proposed_Fee_Amt.Replace(",", "")) + "'");
                        }
                        // The fee amount, settlement currency, exchange rate and remark are stored
                        // as quoted text exactly as sent, commas included.
                        SQLData.AppendLine(",FTM_Fee_Amt='" + SqlEscape(objFessDetails[idx].FTM_Fee_Amt) + "'");
                        SQLData.AppendLine(",FTM_Settlement_Currency='" + SqlEscape(objFessDetails[idx].Sett_Currency) + "'");
                        SQLData.AppendLine(",FTM_Exchange_Rate='" + SqlEscape(objFessDetails[idx].Exchange_Rate) + "' ");
                        SQLData.AppendLine(",FTM_Remark='" + SqlEscape(objFessDetails[idx].FTM_Remark) + "' ");
                        // FTM_Misc3 becomes 'Y' when the stored actual amount and the new one
                        // differ after rounding to two decimals, or when it is already 'Y', so
                        // once set it stays set through later edits. Right-hand expressions in an
                        // UPDATE read the values from before the update, so the stored side is the
                        // old amount, with NULL and 'NA' read as 0 and commas stripped. For
                        // example, stored '1200.004' and new '1200.00' both round to 1200.00,
                        // which leaves 'N' unless the flag was already 'Y'.
                        SQLData.AppendLine(",FTM_Misc3= case when CONVERT(float,ROUND(REPLACE( replace(ISNULL( FTM_Actual_Fee_Amt,0.0),'NA',0.0),',',''),2)) <> ROUND('" + SqlEscape(objFessDetails[idx].FTM_Actual_Fee_Amt.Replace(",", "")) + "',2) or FTM_Misc3  = 'Y' then 'Y' else 'N' end ");
                        SQLData.AppendLine("WHERE FTM_ID = '" + SqlEscape(objFessDetails[idx].FTM_Id) + "'");
                        // Gathers the ids as a quoted comma list such as '7','9',; the check below
                        // removes the final comma.
                        _FTM_IDs = _FTM_IDs + "'" + objFessDetails[idx].FTM_Id + "',";
                    }
                    if (!string.IsNullOrEmpty(_FTM_IDs))
                    {
                        _FTM_IDs = _FTM_IDs.Remove(_FTM_IDs.Length - 1, 1);
                    }

                    // The reload and posting happen only when the whole update batch succeeds; a
                    // false result returns false and nothing further is written.
                    if (oConn.ExecuteSQL(SQLData.ToString()))
                    {
                        SQLData = new StringBuilder();
                        // The reload filters by note master, active flag and, when given, deal. It
                        // skips rows whose actual amount is 'NA' or '0', so those fees get no
                        // history rows. The comparison is on text, so '0' is excluded but '0.00'
                        // is not.
                        SQLData.AppendLine("SELECT * FROM " + PELRORIO_DBN.Instance().CommonDBName + ".dbo.Fee_transaction_master  WITH (NOLOCK)");
                        SQLData.AppendLine("WHERE FTM_Note_Master_Id = '" + SqlEscape(_NMId) + "'");
                        SQLData.AppendLine(" AND FTM_ACTIVE_YN='Y'");
                        SQLData.AppendLine(" and FTM_Actual_Fee_Amt<>'NA'");
                        SQLData.AppendLine(" and FTM_Actual_Fee_Amt<>'0'");
                        if (!string.IsNullOrEmpty(_DealId))
                        {
                            SQLData.AppendLine("AND FTM_Note_Deal_Id = '" + SqlEscape(_DealId) + "'");
                        }
                        DataTable dtFTM = null;
                        dtFTM = oConn.GetDataTable(SQLData.ToString());

                        // An empty reload makes DB_Insert_ROH return false, and this method then
                        // returns false too. That call also replaces SQLData and oConn, which is
                        // why the loop below empties the builder with Length = 0 and uses the
                        // accessor it left behind.
                        if (DB_Insert_ROH(dtFTM, EntityID, UserID, TradeDate, valueDate))
                        {
                            for (int i = 0; i <= dtFTM.Rows.Count - 1; i++)
                            {
                                // A DBNull column becomes an empty string through ToString, so
                                // rows without a linked UDF field are skipped.
                                if (!string.IsNullOrEmpty(dtFTM.Rows[i]["FTM_Linked_UDF_Field"].ToString()))
                                {
                                    SQLData.Length = 0;
                                    // The template id is appended without quotes, and the
                                    // Template_Code returned is used as the table name in the next
                                    // statement.
                                    SQLData.AppendLine("SELECT Template_Code FROM  " + PELRORIO_DBN.Instance().CommonDBName + ".dbo.Template_Master with(NOLOCK) WHERE Template_id=" + dtFTM.Rows[i]["FTM_Template_ID"].ToString());
                                    strTemplateName = oConn.ExecuteScalar(SQLData.ToString(), "").ToString();

                                    SQLData.Length = 0;
                                    SQLData.AppendLine("UPDATE " + PELRORIO_DBN.Instance().CommonDBName + ".dbo." + strTemplateName);
                                    // The CASE keeps a linked field that currently holds '0',
                                    // writes the proposed amount (commas removed, unquoted) into
                                    // one holding any other value, and leaves NULL as NULL. For
                                    // example, a field holding '15' with a proposed '1,025.5'
                                    // becomes 1025.5, while a NULL field stays NULL.
                                    SQLData.AppendLine(" WITH (ROWLOCK) SET " + dtFTM.Rows[i]["FTM_Linked_UDF_Field"].ToString() + " =  CASE  WHEN " + dtFTM.Rows[i]["FTM_Linked_UDF_Field"]?.ToString() + " ='0' THEN '0' WHEN " + dtFTM.Rows[i]["FTM_Linked_UDF_Field"]?.ToString() + " is not NULL THEN " + dtFTM.Rows[i]["FTM_Proposed_Fee_Amt"].ToString().Replace(",", "") + " ELSE NULL END");
                                    SQLData.AppendLine("where Sr_No=" + dtFTM.Rows[i]["FTM_Template_Sr_No"].ToString());
                                    // The first UDF update that fails returns false; the updates
                                    // already made for earlier rows remain.
                                    if (!oConn.ExecuteSQL(SQLData.ToString()))
                                    {
                                        return false;
                                    }
                                }
                            }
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
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// In one batch, deactivates DEAL-level history for the note master's deals and empties the
        /// status of schedules whose rule belongs to batch sRuleEngBatch. Unlike DB_Recompute_Fees
        /// it leaves fee rows unchanged. Any exception is turned into false rather than thrown.
        /// </summary>
        internal bool DB_Rule_Reset_Trade(int iNMID, string sRuleEngBatch)
        {
            try
            {
                SQLData = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                SQLData.AppendLine("UPDATE ROH SET ROH.RH_Active_YN = 'N'");
                SQLData.AppendLine("FROM " + PELRORIO_DBN.Instance().CommonDBName + ".dbo.Rule_Output_History ROH WITH (NOLOCK)");
                SQLData.AppendLine("INNER JOIN " + PELRORIO_DBN.Instance().CommonDBName + ".dbo.note_deals ND WITH (NOLOCK)");
                SQLData.AppendLine("ON ND.Note_Deal_Id = ROH.RH_Link_No");
                SQLData.AppendLine("INNER JOIN " + PELRORIO_DBN.Instance().CommonDBName + ".dbo.note_Master NM WITH (NOLOCK)");
                SQLData.AppendLine("ON NM.Note_Master_Id = ND.Note_Master_Id");
                SQLData.AppendLine("WHERE ROH.RH_Rule_Level = 'DEAL'");
                // The int id is placed inside quotes, so 42 becomes '42' in the comparison.
                SQLData.AppendLine("AND NM.Note_Master_Id = '" + iNMID + "'");
                SQLData.AppendLine("");
                SQLData.AppendLine("UPDATE RS  SET RS.RS_Status = ''");
                SQLData.AppendLine("FROM " + PELRORIO_DBN.Instance().CommonDBName + ".dbo.Rule_Schedule RS WITH (NOLOCK)");
                SQLData.AppendLine("INNER JOIN " + PELRORIO_DBN.Instance().CommonDBName + ".dbo.Rule_Master RM WITH (NOLOCK)");
                SQLData.AppendLine("ON RS.RS_RM_Id = RM.RM_Id");
                SQLData.AppendLine("INNER JOIN " + PELRORIO_DBN.Instance().CommonDBName + ".dbo.note_Master NM WITH (NOLOCK)");
                SQLData.AppendLine("ON NM.Note_Master_Id = RM.RM_Note_Master_ID");
                // The schedule reset is chosen by rule batch, not by level, so every schedule of
                // that batch for the note master is emptied, whatever its rule level.
                SQLData.AppendLine("WHERE RM.RM_Rule_Batch = '" + SqlEscape(sRuleEngBatch) + "'");
                SQLData.AppendLine("AND NM.Note_Master_Id = '" + iNMID + "'");
                SQLData.AppendLine("");
                if (oConn.ExecuteSQL(SQLData.ToString()))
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
        }

        /// <summary>
        /// Runs the same two updates as DB_Rule_Reset_Trade, but both are limited to rule level
        /// sRuleLevel and to action classes containing GST or PNL. For example, a class 'FEE_GST'
        /// matches while 'FEE' does not, so other rules at that level keep their history and
        /// status. Exceptions become false.
        /// </summary>
        internal bool DB_Rule_Reset_TradeGST(int iNMID, string sRuleLevel)
        {
            try
            {
                SQLData = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                SQLData.AppendLine("UPDATE ROH SET ROH.RH_Active_YN = 'N'");
                SQLData.AppendLine("FROM " + PELRORIO_DBN.Instance().CommonDBName + ".dbo.Rule_Output_History ROH WITH (NOLOCK)");
                SQLData.AppendLine("INNER JOIN " + PELRORIO_DBN.Instance().CommonDBName + ".dbo.note_deals ND WITH (NOLOCK)");
                SQLData.AppendLine("ON ND.Note_Deal_Id = ROH.RH_Link_No");
                SQLData.AppendLine("INNER JOIN " + PELRORIO_DBN.Instance().CommonDBName + ".dbo.note_Master NM WITH (NOLOCK)");
                SQLData.AppendLine("ON NM.Note_Master_Id = ND.Note_Master_Id");
                SQLData.AppendLine("WHERE ROH.RH_Rule_Level ='" + SqlEscape(sRuleLevel) + "'");
                // LIKE '%GST%' matches the text anywhere in the class name; whether case matters
                // follows the column's collation.
                SQLData.AppendLine(" AND (rh_action_class LIKE ('%GST%') or rh_action_class LIKE ('%PNL%'))");
                SQLData.AppendLine("AND NM.Note_Master_Id = '" + iNMID + "'");
                SQLData.AppendLine("");
                SQLData.AppendLine("UPDATE RS SET RS.RS_Status = ''");
                SQLData.AppendLine("FROM " + PELRORIO_DBN.Instance().CommonDBName + ".dbo.Rule_Schedule RS WITH (NOLOCK)");
                SQLData.AppendLine("INNER JOIN " + PELRORIO_DBN.Instance().CommonDBName + ".dbo.Rule_Master RM WITH (NOLOCK)");
                SQLData.AppendLine("ON RS.RS_RM_Id = RM.RM_Id");
                SQLData.AppendLine("INNER JOIN " + PELRORIO_DBN.Instance().CommonDBName + ".dbo.note_Master NM WITH (NOLOCK)");
                SQLData.AppendLine("ON NM.Note_Master_Id = RM.RM_Note_Master_ID");
                SQLData.AppendLine("WHERE RM.RM_Rule_Level ='" + SqlEscape(sRuleLevel) + "'");
                SQLData.AppendLine(" AND (rm_action_class LIKE ('%GST%') or rm_action_class LIKE ('%PNL%'))");
                SQLData.AppendLine("AND NM.Note_Master_Id = '" + iNMID + "'");
                SQLData.AppendLine("");
                if (oConn.ExecuteSQL(SQLData.ToString()))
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
        }

        // GST calculation for corporate actions
        internal bool DB_Rule_Reset_TradeGSTCorpAction(int iNMID, string sRuleLevel)
        {
            // Differs from DB_Rule_Reset_TradeGST in how history rows are found: they are matched
            // to the note master directly through RH_Target_Field instead of through note_deals,
            // and only rows still active are updated. The schedule reset is the same. Exceptions
            // become false.
            try
            {
                SQLData = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                SQLData.AppendLine("UPDATE ROH SET ROH.RH_Active_YN = 'N'");
                SQLData.AppendLine("FROM " + PELRORIO_DBN.Instance().CommonDBName + ".dbo.Rule_Output_History ROH WITH (NOLOCK)");
                SQLData.AppendLine("INNER JOIN " + PELRORIO_DBN.Instance().CommonDBName + ".dbo.note_Master NM WITH (NOLOCK)");
                SQLData.AppendLine("ON NM.Note_Master_Id = ROH.RH_Target_Field");
                SQLData.AppendLine("WHERE ROH.RH_Rule_Level ='" + SqlEscape(sRuleLevel) + "'");
                SQLData.AppendLine(" AND (rh_action_class LIKE ('%GST%') or rh_action_class LIKE ('%PNL%'))");
                SQLData.AppendLine("AND NM.Note_Master_Id = '" + iNMID + "'");
                SQLData.AppendLine("AND ROH.RH_Active_Yn='Y'");
                SQLData.AppendLine("");
                SQLData.AppendLine("UPDATE RS SET RS.RS_Status = ''");
                SQLData.AppendLine("FROM " + PELRORIO_DBN.Instance().CommonDBName + ".dbo.Rule_Schedule RS WITH (NOLOCK)");
                SQLData.AppendLine("INNER JOIN " + PELRORIO_DBN.Instance().CommonDBName + ".dbo.Rule_Master RM WITH (NOLOCK)");
                SQLData.AppendLine("ON RS.RS_RM_Id = RM.RM_Id");
                SQLData.AppendLine("INNER JOIN " + PELRORIO_DBN.Instance().CommonDBName + ".dbo.note_Master NM WITH (NOLOCK)");
                SQLData.AppendLine("ON NM.Note_Master_Id = RM.RM_Note_Master_ID");
                SQLData.AppendLine("WHERE RM.RM_Rule_Level ='" + SqlEscape(sRuleLevel) + "'");
                SQLData.AppendLine(" AND (rm_action_class LIKE ('%GST%') or rm_action_class LIKE ('%PNL%'))");
                SQLData.AppendLine("AND NM.Note_Master_Id = '" + iNMID + "'");
                SQLData.AppendLine("");
                if (oConn.ExecuteSQL(SQLData.ToString()))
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
        }

        /// <summary>
        /// Posts each fee row of dtFTM. First it deactivates FEES-level history and empties
        /// FEES-level schedule statuses for the note master. Then, for each row, it inserts a
        /// history row, stores the new history id on the fee row, inserts a payment approval row
        /// and, if the row names an intersection field, writes an amount into the template table.
        /// Any failed step returns false. A row whose identity query comes back empty is skipped
        /// without failing.
        /// </summary>
        internal bool DB_Insert_ROH(DataTable dtFTM, string EntityID, string UserID, string TradeDate, string valueDate)
        {
            SQLData = new StringBuilder();
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            string strTemplateName = string.Empty;
            try
            {
                // An empty table returns false without writing anything.
                if (dtFTM.Rows.Count > 0)
                {
                    //Updating old ROH Active YN to N
                    SQLData.AppendLine("UPDATE ROH  SET ROH.RH_Active_YN = 'N'");
                    SQLData.AppendLine("FROM " + PELRORIO_DBN.Instance().CommonDBName + ".dbo.Rule_Output_History ROH WITH (NOLOCK)");
                    SQLData.AppendLine("INNER JOIN " + PELRORIO_DBN.Instance().CommonDBName + ".dbo.note_deals ND WITH (NOLOCK)");
                    SQLData.AppendLine("ON ND.Note_Deal_Id = ROH.RH_Link_No");
                    SQLData.AppendLine("INNER JOIN " + PELRORIO_DBN.Instance().CommonDBName + ".dbo.note_Master NM WITH (NOLOCK)");
                    SQLData.AppendLine("ON NM.Note_Master_Id = ND.Note_Master_Id");
                    SQLData.AppendLine("WHERE ROH.RH_Rule_Level = 'FEES'");
                    // The note master id comes from the first row only, so every row must belong
                    // to the same note master, as rows reloaded by DB_Insert_Update_Fee_Details
                    // do.
                    SQLData.AppendLine("AND NM.Note_Master_Id = '" + SqlEscape(dtFTM.Rows[0]["FTM_Note_MAster_Id"].ToString()) + "'");
                    SQLData.AppendLine("");
                    SQLData.AppendLine("UPDATE RS SET RS.RS_Status = ''");
                    SQLData.AppendLine("FROM " + PELRORIO_DBN.Instance().CommonDBName + ".dbo.Rule_Schedule RS WITH (NOLOCK)");
                    SQLData.AppendLine("INNER JOIN " + PELRORIO_DBN.Instance().CommonDBName + ".dbo.Rule_Master RM WITH (NOLOCK)");
                    SQLData.AppendLine("ON RS.RS_RM_Id = RM.RM_Id");
                    SQLData.AppendLine("INNER JOIN " + PELRORIO_DBN.Instance().CommonDBName + ".dbo.note_Master NM WITH (NOLOCK)");
                    SQLData.AppendLine("ON NM.Note_Master_Id = RM.RM_Note_Master_ID");
                    SQLData.AppendLine("WHERE RM.RM_Rule_Level = 'FEES'");
                    SQLData.AppendLine("AND NM.Note_Master_Id = '" + SqlEscape(dtFTM.Rows[0]["FTM_Note_MAster_Id"].ToString()) + "'");
                    SQLData.AppendLine("");
                    // Per-row inserts begin only after the deactivation batch succeeds; if it
                    // fails, false is returned before any new history row exists.
                    if (oConn.ExecuteSQL(SQLData.ToString()))
                    {
                        for (int x = 0; x <= dtFTM.Rows.Count - 1; x++)
                        {
                            #region Inserting new ROH
                            // The builder is emptied with Length = 0 and reused for each row's
                            // INSERT.
                            SQLData.Length = 0;
                            SQLData.AppendLine("INSERT INTO  " + PELRORIO_DBN.Instance().CommonDBName + ".[dbo].[Rule_Output_History]");
                            SQLData.AppendLine("([RH_Rule_Level]");
                            SQLData.AppendLine(",[RH_Link_No]");
                            SQLData.AppendLine(",[RH_UDF_Sr_No]");
                            SQLData.AppendLine(",[RH_Schedule_ID]");
                            SQLData.AppendLine(",[RH_Target_Field]");
                            SQLData.AppendLine(",[RH_Rule_Result]");
                            SQLData.AppendLine(",[RH_Payment_YN]");
                            SQLData.AppendLine(",[RH_Active_YN]");
                            SQLData.AppendLine(",[RH_Misc1]");
                            SQLData.AppendLine(",[RH_Misc2]");
                            SQLData.AppendLine(",[RH_Misc3]");
                            SQLData.AppendLine(",[Created_By]");
                            SQLData.AppendLine(",[Created_At]");
                            SQLData.AppendLine(",[Updated_By]");
                            SQLData.AppendLine(",[Updated_At]");
                            SQLData.AppendLine(",[RH_Verified_By]");
                            SQLData.AppendLine(",[RH_Verified_At]");
                            SQLData.AppendLine(",[RH_Confirmed_By]");
                            SQLData.AppendLine(",[RH_Confirmed_At]");
                            SQLData.AppendLine(",[Rh_Action_Class]");
                            SQLData.AppendLine(",[TDS_Updated_At]");
                            SQLData.AppendLine(",[TDS_Updated_By]");
                            SQLData.AppendLine(",[TDS_Tax_Amount]");
                            SQLData.AppendLine(",[RH_Payment_Type]");
                            SQLData.AppendLine(",[RH_Asset]");
                            SQLData.AppendLine(",[RH_Formula]");
                            SQLData.AppendLine(",[RH_Value_Date]");
                            SQLData.AppendLine(",[RH_Schedule_Date]");
                            SQLData.AppendLine(",[RH_Status1]");
                            SQLData.AppendLine(",[RH_Status2]");
                            SQLData.AppendLine(",[RH_Status3]");
                            SQLData.AppendLine(",[RH_Manual_Payment_Done_At]");
                            SQLData.AppendLine(",[RH_Manual_Payment_Done_By]");
                            SQLData.AppendLine(",[Credit_AC_Number]");
                            SQLData.AppendLine(",[Credit_AC_Type]");
                            SQLData.AppendLine(",[Token_InsertedAt]");
                            SQLData.AppendLine(",[Token_InsertedBy]");
                            SQLData.AppendLine(",[Token_InsertYN]");
                            SQLData.AppendLine(",RH_GL_Amount_Code");
                            SQLData.AppendLine(",RH_Docgen_Remark");
                            SQLData.AppendLine(",RH_Remark");
                            SQLData.AppendLine(",RH_Formula_Actual");
                            // Credit_Status_Flag is listed only for dynamic fees, and the value
                            // list appends FTM_DRCR_Flag at its end under the same condition. The
                            // two checks must stay in step, or the column and value counts no
                            // longer match.
                            if (dtFTM.Rows[x]["FTM_Dynamic_Fee_YN"].ToString() == "Y")
                            {
                                SQLData.AppendLine(",Credit_Status_Flag ");
                            }
                            SQLData.AppendLine(")");
                            SQLData.AppendLine("VALUES");
                            // Values follow the column list by position: rule level 'FEES', the
                            // deal id as link number, the template serial number, the schedule id,
                            // and the schedule's rule id as target field.
                            SQLData.AppendLine("('FEES'");
                            SQLData.AppendLine(",'" + SqlEscape(dtFTM.Rows[x]["FTM_Note_Deal_ID"].ToString()) + "'");
                            SQLData.AppendLine(",'" + SqlEscape(dtFTM.Rows[x]["FTM_Template_Sr_No"].ToString()) + "'");
                            SQLData.AppendLine(",'" + SqlEscape(dtFTM.Rows[x]["FTM_RS_ID"].ToString()) + "'");
                            // The subquery yields NULL when no schedule has that id.
                            SQLData.AppendLine(",(select RS_RM_Id from  " + PELRORIO_DBN.Instance().CommonDBName + ".dbo.Rule_Schedule WITH(NOLOCK) where RS_Id='" + SqlEscape(dtFTM.Rows[x]["FTM_RS_ID"].ToString()) + "')");
                            // RH_Rule_Result is built as C:currency:amount; for example, currency
                            // USD and amount 125.50 give 'C:USD:125.50'. The amount keeps any
                            // commas it has.
                            SQLData.AppendLine(",'C:" + SqlEscape(dtFTM.Rows[x]["FTM_Currency"].ToString()) + ":" + SqlEscape(dtFTM.Rows[x]["FTM_Actual_Fee_Amt"].ToString()) + "'");
                            // These two literals fill RH_Payment_YN and RH_Active_YN, in that
                            // order.
                            SQLData.AppendLine(",'PAYMENT'");
                            SQLData.AppendLine(",'Y'");
                            // RH_Misc1 to RH_Misc3 take the sub-transaction code, FTM_Misc2 and
                            // the transaction code.
                            SQLData.AppendLine(",'" + SqlEscape(dtFTM.Rows[x]["FTM_SubTransaction_Code"].ToString()) + "'");
                            SQLData.AppendLine(",'" + SqlEscape(dtFTM.Rows[x]["FTM_Misc2"].ToString()) + "'");
                            SQLData.AppendLine(",'" + SqlEscape(dtFTM.Rows[x]["FTM_Transaction_Code"].ToString()) + "'");
                            // The user id fills Created_By and, four values later, RH_Verified_By,
                            // each stamped with getdate(). The Updated and Confirmed columns stay
                            // NULL.
                            SQLData.AppendLine(",'" + SqlEscape(UserID) + "'");
                            SQLData.AppendLine(",getdate()");
                            SQLData.AppendLine(",NULL");
                            SQLData.AppendLine(",NULL");
                            SQLData.AppendLine(",'" + SqlEscape(UserID) + "'");
                            SQLData.AppendLine(",getdate()");
                            SQLData.AppendLine(",NULL");
                            SQLData.AppendLine(",NULL");
                            // The action class is the rule description for dynamic fees and, for
                            // other fees, the Template_Code of FTM_Fee_Template_ID.
                            if (dtFTM.Rows[x]["FTM_Dynamic_Fee_YN"].ToString() == "Y")
                            {
                                SQLData.AppendLine(",'" + SqlEscape(dtFTM.Rows[x]["FTM_Rule_Description"].ToString()) + "'");
                            }
                            else
                            {
                                SQLData.AppendLine(",(SELECT Template_Code FROM  " + PELRORIO_DBN.Instance().CommonDBName + ".dbo.Template_Master WITH(NOLOCK) WHERE Template_id='" + SqlEscape(dtFTM.Rows[x]["FTM_Fee_Template_ID"].ToString()) + "')");
                            }
                            SQLData.AppendLine(",NULL");
                            SQLData.AppendLine(",NULL");
                            SQLData.AppendLine(",NULL");
                            // The payment type is the literal 'CASH'. RH_Asset is the settlement
                            // currency, or the fee currency when the settlement currency is empty
                            // or DBNull.
                            SQLData.AppendLine(",'CASH'");
                            if (string.IsNullOrEmpty(dtFTM.Rows[x]["FTM_Settlement_Currency"].ToString()))
                            {
                                SQLData.AppendLine(",'" + SqlEscape(dtFTM.Rows[x]["FTM_Currency"].ToString()) + "'");
                            }
                            else
                            {
                                SQLData.AppendLine(",'" + SqlEscape(dtFTM.Rows[x]["FTM_Settlement_Currency"].ToString()) + "'");
                            }
                            // RH_Formula holds the actual fee amount as text, commas included.
                            SQLData.AppendLine(",'" + SqlEscape(dtFTM.Rows[x]["FTM_Actual_Fee_Amt"].ToString()) + "'");
                            // The value date and schedule date come from the linked schedule. When
                            // the schedule row is missing or the date is NULL, they fall back to
                            // the trimmed valueDate and TradeDate arguments.
                            SQLData.AppendLine(", Isnull((select RS_Schedule_PreDate from  " + PELRORIO_DBN.Instance().CommonDBName + ".dbo.Rule_Schedule WITH(NOLOCK) where RS_Id='" + SqlEscape(dtFTM.Rows[x]["FTM_RS_ID"].ToString()) + "'),'" + SqlEscape(valueDate.ToString().Trim()) + "')");
                            SQLData.AppendLine(", ISNULL((select RS_Schedule_Date from  " + PELRORIO_DBN.Instance().CommonDBName + ".dbo.Rule_Schedule WITH(NOLOCK) where RS_Id='" + SqlEscape(dtFTM.Rows[x]["FTM_RS_ID"].ToString()) + "'),'" + SqlEscape(TradeDate.ToString().Trim()) + "')");
                            SQLData.AppendLine(",NULL");
                            SQLData.AppendLine(",NULL");
                            SQLData.AppendLine(",NULL");
                            SQLData.AppendLine(",NULL");
                            SQLData.AppendLine(",NULL");
                            // Credit_AC_Number is the fee's account number; the account type and
                            // the three token columns stay NULL.
                            SQLData.AppendLine(",'" + SqlEscape(dtFTM.Rows[x]["FTM_Account_NO"].ToString()) + "'");
                            SQLData.AppendLine(",NULL");
                            SQLData.AppendLine(",NULL");
                            SQLData.AppendLine(",NULL");
                            SQLData.AppendLine(",NULL");
                            // The GL amount code, docgen remark and remark are copied across, and
                            // RH_Formula_Actual gets FTM_Fee_Amt.
                            SQLData.AppendLine(",'" + SqlEscape(dtFTM.Rows[x]["FTM_GL_Amount_Code"].ToString()) + "'");
                            SQLData.AppendLine(",'" + SqlEscape(dtFTM.Rows[x]["FTM_Docgen_Remark"].ToString()) + "'");
                            SQLData.AppendLine(",'" + SqlEscape(dtFTM.Rows[x]["FTM_Remark"].ToString()) + "'");
                            SQLData.AppendLine(",'" + SqlEscape(dtFTM.Rows[x]["FTM_Fee_Amt"].ToString()) + "'");
                            if (dtFTM.Rows[x]["FTM_Dynamic_Fee_YN"].ToString() == "Y")
                            {
                                SQLData.AppendLine(",'" + SqlEscape(dtFTM.Rows[x]["FTM_DRCR_Flag"].ToString()) + "'");
                            }
                            SQLData.AppendLine(");");
                            // The INSERT and the identity query go in one call, so the new
                            // identity comes back as the only cell of the result table. @@Identity
                            // returns the last identity value generated in the session.
                            SQLData.AppendLine(";select @@Identity");
                            #endregion Inserting new ROH
                            DataTable result = null;
                            int newROHID = 0;
                            result = oConn.GetDataTable(SQLData.ToString());
                            // When the result has no rows, the fee row is not linked and the loop
                            // goes on to the next row.
                            if (result.Rows.Count > 0)
                            {
                                // An empty cell, which is what a DBNull identity becomes through
                                // ToString, makes Convert.ToInt32 throw a FormatException, and the
                                // catch rethrows it.
                                newROHID = Convert.ToInt32(result.Rows[0][0].ToString());
                                SQLData.Length = 0;
                                SQLData.AppendLine("UPDATE");
                                SQLData.AppendLine(PELRORIO_DBN.Instance().CommonDBName + ".dbo.Fee_Transaction_Master WITH (ROWLOCK) ");
                                // Links the fee row to its new history row through FTM_RH_ID.
                                SQLData.AppendLine("SET FTM_RH_ID = '" + newROHID.ToString() + "'");
                                SQLData.AppendLine("WHERE FTM_ID = '" + SqlEscape(dtFTM.Rows[x]["FTM_Id"].ToString()) + "'");
                                if (oConn.ExecuteSQL(SQLData.ToString()))
                                {
                                    SQLData.Length = 0;
                                    // Here Template_Code is looked up by FTM_Template_ID, while
                                    // the action class used FTM_Fee_Template_ID. The code found
                                    // names the table for the intersection update below.
                                    SQLData.AppendLine("SELECT Template_Code FROM  " + PELRORIO_DBN.Instance().CommonDBName + ".dbo.Template_Master WITH(NOLOCK) WHERE Template_id=" + dtFTM.Rows[x]["FTM_Template_ID"].ToString());
                                    strTemplateName = oConn.ExecuteScalar(SQLData.ToString(), "").ToString();
                                    SQLData.Length = 0;

                                    #region If TPA
                                    SQLData.AppendLine(" Insert into " + PELRORIO_DBN.Instance().CommonDBName + ".dbo.Tranche_Payment_Approval(");
                                    // When IsIdentitySet reports false, TPA_Id is listed and given
                                    // the value from DB_Com_Methods.GetNextValue. Both checks must
                                    // give the same answer so the column and value lists line up.
                                    if (!oConn.IsIdentitySet("Tranche_Payment_Approval", "TPA_Id"))
                                        SQLData.AppendLine(" TPA_Id, ");

                                    SQLData.AppendLine(" TPA_Note_Master_Id,TPA_Note_Product_Name,TPA_Delivery_Mode,TPA_Asset,TPA_Payment_Code,TPA_Payment_Date,TPA_Payment,TPA_Entity_Id,TPA_Schedule_Id,TPA_Action_Class,TPA_Active_YN) values(");
                                    if (!oConn.IsIdentitySet("Tranche_Payment_Approval", "TPA_Id"))
                                        SQLData.AppendLine(DB_Com_Methods.GetNextValue(oConn, "Tranche_Payment_Approval", "TPA_Id").ToString() + ", ");

                                    // The note master id is appended without quotes.
                                    SQLData.AppendLine(dtFTM.Rows[x]["FTM_Note_MAster_Id"].ToString());
                                    SQLData.AppendLine(",(select Product_Name from " + PELRORIO_DBN.Instance().CommonDBName + ".dbo.note_master WITH(NOLOCK) where Note_Master_Id='" + SqlEscape(dtFTM.Rows[x]["FTM_Note_MAster_Id"].ToString()) + "')");
                                    SQLData.AppendLine(",'CASH'");
                                    SQLData.AppendLine(",'" + SqlEscape(dtFTM.Rows[x]["FTM_Currency"].ToString()) + "'");
                                    SQLData.AppendLine(",'PelroRio_Balance'");
                                    // The payment date is the schedule's RS_Schedule_PreDate with
                                    // no fallback, unlike the history row's value date, so it is
                                    // NULL when the schedule has none.
                                    SQLData.AppendLine(",(select RS_Schedule_PreDate from  " + PELRORIO_DBN.Instance().CommonDBName + ".dbo.Rule_Schedule WITH(NOLOCK) where RS_Id='" + SqlEscape(dtFTM.Rows[x]["FTM_RS_ID"].ToString()) + "')");
                                    // The approval amount is the actual fee with commas removed,
                                    // while the history row kept them.
                                    SQLData.AppendLine(",'" + SqlEscape(dtFTM.Rows[x]["FTM_Actual_Fee_Amt"].ToString().Replace(",", "")) + "'");
                                    SQLData.AppendLine(",'" + SqlEscape(EntityID) + "'");
                                    SQLData.AppendLine(",'" + SqlEscape(dtFTM.Rows[x]["FTM_RS_ID"].ToString()) + "'");
                                    SQLData.AppendLine(",(SELECT Template_Code FROM  " + PELRORIO_DBN.Instance().CommonDBName + ".dbo.Template_Master WITH(NOLOCK) WHERE Template_id='" + SqlEscape(dtFTM.Rows[x]["FTM_Fee_Template_ID"].ToString()) + "')");
                                    SQLData.AppendLine(",'Y'");
                                    SQLData.AppendLine(")");
                                    #endregion If TPA
                                    // A fresh accessor is taken just before the approval insert,
                                    // and the intersection updates below run on it too.
                                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                                    if (oConn.ExecuteSQL(SQLData.ToString()))
                                    {
                                        // When the fee and settlement currencies match, the
                                        // intersection field gets the actual amount as quoted
                                        // text; otherwise it gets the proposed amount unquoted.
                                        // For example, fee and settlement both USD with an actual
                                        // amount of '1,000' writes '1000'. A DBNull in both
                                        // columns compares as equal empty strings.
                                        if (dtFTM.Rows[x]["FTM_Currency"].ToString() == dtFTM.Rows[x]["FTM_Settlement_Currency"].ToString())
                                        {
                                            // Rows without an intersection field skip the template
                                            // update.
                                            if (!string.IsNullOrEmpty(dtFTM.Rows[x]["FTM_Intersection_Field"].ToString()))
                                            {
                                                SQLData.Length = 0;
                                                SQLData.AppendLine("UPDATE " + PELRORIO_DBN.Instance().CommonDBName + ".dbo." + strTemplateName);
                                                SQLData.AppendLine(" WITH (ROWLOCK) SET " + dtFTM.Rows[x]["FTM_Intersection_Field"].ToString() + " = '" + SqlEscape(dtFTM.Rows[x]["FTM_Actual_Fee_Amt"].ToString().Replace(",", "")) + "'");
                                                SQLData.AppendLine("where Sr_No=" + dtFTM.Rows[x]["FTM_Template_Sr_No"].ToString());
                                                if (!oConn.ExecuteSQL(SQLData.ToString()))
                                                {
                                                    return false;
                                                }
                                            }
                                        }
                                        else
                                        {
                                            if (!string.IsNullOrEmpty(dtFTM.Rows[x]["FTM_Intersection_Field"].ToString()))
                                            {
                                                SQLData.Length = 0;
                                                SQLData.AppendLine("UPDATE " + PELRORIO_DBN.Instance().CommonDBName + ".dbo." + strTemplateName);
                                                SQLData.AppendLine(" WITH (ROWLOCK) SET " + dtFTM.Rows[x]["FTM_Intersection_Field"].ToString() + " = " + dtFTM.Rows[x]["FTM_Proposed_Fee_Amt"].ToString().Replace(",", ""));
                                                SQLData.AppendLine("where Sr_No=" + dtFTM.Rows[x]["FTM_Template_Sr_No"].ToString());
                                                if (!oConn.ExecuteSQL(SQLData.ToString()))
                                                {
                                                    return false;
                                                }
                                            }
                                        }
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
                        }
                    }
                    else
                    {
                        return false;
                    }
                    // Reached only when the deactivation batch and every per-row step that ran
                    // succeeded.
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Stores sTotalAmount as the deal's Settlement_Amt with commas removed, e.g. '12,500.75'
        /// becomes '12500.75', and returns the ExecuteSQL result. A null total throws at Replace.
        /// </summary>
        internal bool DB_Update_Fee_Details_NoteDeals(string sTotalAmount, string snoteDealId)
        {
            SQLData = new StringBuilder();
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                SQLData.AppendLine("UPDATE");
                SQLData.AppendLine(PELRORIO_DBN.Instance().CommonDBName + ".dbo.note_deals WITH (ROWLOCK) ");
                SQLData.AppendLine("SET Settlement_Amt = '" + SqlEscape(sTotalAmount.Replace(",", "")) + "'");
                SQLData.AppendLine("WHERE note_deal_Id = '" + SqlEscape(snoteDealId) + "'");
                if (oConn.ExecuteSQL(SQLData.ToString()))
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
                throw ex;
            }
        }

        /// <summary>
        /// Returns Proceed_Broker and Proceed_Customer from the template table row with this sr_no,
        /// or null when the table lacks either column. The single &amp; evaluates both ColumnExists
        /// calls even when the first returns false. templateName is placed in the query as a table
        /// name, not as a quoted value.
        /// </summary>
        internal DataTable DB_GetClientBrokerProceeds(string strSrNo, string templateName)
        {
            SQLData = new StringBuilder();
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

            DataTable oDataTable = null;

            try
            {
                if (oConn.ColumnExists(templateName, "proceed_customer") & oConn.ColumnExists(templateName, "Proceed_Broker"))
                {
                    SQLData.AppendLine("select Proceed_Broker,Proceed_Customer from " + PELRORIO_DBN.Instance().CommonDBName + ".dbo." + templateName + " with(nolock)");
                    SQLData.AppendLine("where sr_no='" + SqlEscape(strSrNo) + "'");

                    oDataTable = oConn.GetDataTable(SQLData.ToString());

                    int intRecordCnt = oDataTable.Rows.Count;

                    return oDataTable;
                }
                else
                {
                    return oDataTable;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Returns Brokerage_PC1 from the template table row with this sr_no, or null when the
        /// table has no such column.
        /// </summary>
        internal DataTable DB_GetLastRuleProceed(string strSrNo, string templateName)
        {
            SQLData = new StringBuilder();
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

            DataTable oDataTable = null;

            try
            {
                if (oConn.ColumnExists(templateName, "Brokerage_PC1"))
                {
                    SQLData.AppendLine("select Brokerage_PC1 from " + PELRORIO_DBN.Instance().CommonDBName + ".dbo." + templateName + " with(nolock)");
                    SQLData.AppendLine("where sr_no='" + SqlEscape(strSrNo) + "'");

                    oDataTable = oConn.GetDataTable(SQLData.ToString());

                    int intRecordCnt = oDataTable.Rows.Count;

                    return oDataTable;
                }
                else
                {
                    return oDataTable;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Returns the note master's curve_code as a one-column table, which is empty when the id
        /// matches nothing.
        /// </summary>
        internal DataTable db_GetTransactionCode(string noteMasterID)
        {
            SQLData = new StringBuilder();
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

            DataTable oDataTable = null;
            try
            {
                SQLData.AppendLine("select curve_code from " + PELRORIO_DBN.Instance().CommonDBName + ".dbo.note_master with(nolock)");
                SQLData.AppendLine("where note_master_id='" + SqlEscape(noteMasterID) + "'");
                oDataTable = oConn.GetDataTable(SQLData.ToString());
                if (oDataTable.Rows.Count > 0)
                {
                    string docID = oDataTable.Rows[0]["curve_code"].ToString();
                    return oDataTable;
                }
                else
                {
                    return oDataTable;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Counts the schedules of the note master's rules in batch 'Fees' whose status is not 'P'.
        /// NULL statuses are not counted, because COUNT skips NULL and NULL &lt;&gt; 'P' is not
        /// true, but '' is counted. An aggregate without GROUP BY always yields one row, so the
        /// table holds a single Count, which is 0 when every status is 'P' or no schedule exists.
        /// </summary>
        internal DataTable DB_Check_RS_Status(string noteMasterId)
        {
            SQLData = new StringBuilder();
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

            DataTable oDataTable = null;
            try
            {
                SQLData.AppendLine("select count(RS_Status) as Count from " + PELRORIO_DBN.Instance().CommonDBName + ".dbo.Rule_Schedule with(NOLOCK) where rs_rm_id in");
                SQLData.AppendLine("(select RM_Id from " + PELRORIO_DBN.Instance().CommonDBName + ".dbo.Rule_Master with(NOLOCK) where RM_Note_Master_ID = '" + SqlEscape(noteMasterId) + "' and RM_RULE_BATCH = 'Fees') and RS_Status <> 'P'");
                oDataTable = oConn.GetDataTable(SQLData.ToString());
                if (oDataTable.Rows.Count > 0)
                {
                    int count = Convert.ToInt32(oDataTable.Rows[0]["Count"]);
                    return oDataTable;
                }
                else
                {
                    return oDataTable;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Gives the same one-row count, but over rules of any batch whose description contains
        /// 'Total', joined with the older comma-style join.
        /// </summary>
        internal DataTable DB_Check_RS_Status_CorpAction(string noteMasterId)
        {
            SQLData = new StringBuilder();
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

            DataTable oDataTable = null;
            try
            {
                SQLData.AppendLine("select count(RS_Status) as Count from " + PELRORIO_DBN.Instance().CommonDBName + ".dbo.rule_master RM WITH (NOLOCK)," + PELRORIO_DBN.Instance().CommonDBName + ".dbo.Rule_Schedule RS WITH (NOLOCK)");
                SQLData.AppendLine("WHERE RS.RS_RM_Id = RM.RM_Id And RM_Note_Master_ID = '" + SqlEscape(noteMasterId) + "'");
                SQLData.AppendLine("AND RS.RS_Status <> 'P'");
                SQLData.AppendLine("AND RM.RM_Description LIKE '%Total%'");
                oDataTable = oConn.GetDataTable(SQLData.ToString());
                if (oDataTable.Rows.Count > 0)
                {
                    int count = Convert.ToInt32(oDataTable.Rows[0]["Count"]);
                    return oDataTable;
                }
                else
                {
                    return oDataTable;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        // For DocGen
        internal DataTable DB_Get_Fee_Tran_Details(string _NMId, string _DealId, string _DealType, bool blnSkipZeroCheck)
        {
            // The flag is sent as the text TRUE or FALSE in @Skipzeropayments, together with the
            // note master id, deal id and deal direction, to USP_GetFeesDetails.
            SQLData = new StringBuilder();
            string skipzerocheck;

            try
            {
                oConn = null;
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                IDbDataParameter[] oParams = new IDbDataParameter[4];
                if (blnSkipZeroCheck)
                {
                    skipzerocheck = "TRUE";
                }
                else
                {
                    skipzerocheck = "FALSE";
                }
                oParams[0] = oConn.GetINParameter("@NoteMasterID", _NMId, DbType.String);
                oParams[1] = oConn.GetINParameter("@NoteDealID", _DealId, DbType.String);
                oParams[2] = oConn.GetINParameter("@DealDirection", _DealType, DbType.String);
                oParams[3] = oConn.GetINParameter("@Skipzeropayments", skipzerocheck, DbType.String);
                return oConn.GetDataTableFromStProc("USP_GetFeesDetails", oParams);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Returns the active FX codes and their ids from AssetDef in the definition database,
        /// ordered by code. Any exception returns null instead of being thrown.
        /// </summary>
        internal DataTable DB_Get_Currency()
        {
            SQLData = new StringBuilder();
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);

            try
            {
                SQLData.AppendLine(" Select Code, ID from " + PELRORIO_DBN.Instance().DefinitionDBName + ".dbo.AssetDef WITH (NOLOCK)");
                SQLData.AppendLine(" Where TypeAsset = 'FX' and ActivationFlag = 1 order by code ");
                if (string.IsNullOrEmpty(SQLData.ToString()))
                {
                    return null;
                }
                else
                {
                    return oConn.GetDataTable(SQLData.ToString());
                }
            }
            catch (Exception)
            {
                return null;
            }
            finally { }
        }

        /// <summary>
        /// Returns the Get_Ref_Rate result for the currency pair as the text ExecuteStringScalar
        /// produces.
        /// </summary>
        internal string db_Get_Exchange_Rate(string strCcyPair)
        {
            SQLData = new StringBuilder();
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            string strRefRate = null;

            try
            {
                SQLData.AppendLine("SELECT " + PELRORIO_DBN.Instance().CommonDBName + ".dbo.Get_Ref_Rate ('" + SqlEscape(strCcyPair) + "')");
                strRefRate = oConn.ExecuteStringScalar(SQLData.ToString(), "");
                bool blank = string.IsNullOrEmpty(strRefRate);

                return strRefRate;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Works like DB_CheckIfDynamicFeeTemplate, but the int is matched against Template_Code
        /// through Template_Master, as quoted text such as '15'. Templates flagged inactive are
        /// excluded, while a NULL flag counts as active.
        /// </summary>
        internal DataTable DB_CheckIfDynamicFeeTemp(int intTermplateID)
        {
            SQLData = new StringBuilder();
            DataTable oDataTable = null;

            try
            {
                oConn = null;
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                SQLData = new StringBuilder();
                SQLData.AppendLine("Select RMS.Token_InsertYN FROM ");
                SQLData.AppendLine(PELRORIO_DBN.Instance().CommonDBName + ".dbo.Rule_Master_Source RMS WITH (NOLOCK)");
                SQLData.AppendLine(" join " + PELRORIO_DBN.Instance().CommonDBName + ".dbo.Template_Master TM with(NOLOCK)");
                SQLData.AppendLine("on tm.Template_id=RMS.RM_Template_ID");
                SQLData.AppendLine("WHERE TM.Template_Code = '" + intTermplateID + "'  AND ISNULL(TM.ActiveYN_Flag, 'Y')='Y' ");
                SQLData.AppendLine("and RMS.Token_InsertYN='Y'");
                oDataTable = oConn.GetDataTable(SQLData.ToString());

                int intRecordCnt = oDataTable.Rows.Count;

                return oDataTable;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Uses the DCDDBName accessor and returns the Get_AssetOrder result for the pair as text.
        /// </summary>
        internal string db_Get_Ccy_Pair_Type(string strCcyPair)
        {
            SQLData = new StringBuilder();
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);

            try
            {
                SQLData.AppendLine("SELECT " + PELRORIO_DBN.Instance().DCDDBName + ".dbo.Get_AssetOrder ('" + SqlEscape(strCcyPair) + "')");
                return oConn.ExecuteStringScalar(SQLData.ToString(), "");
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Returns No_Of_Shares times Customer_Price for the deal as text; for example, 200 shares
        /// at 3.25 give 650. This uses the stored Customer_Price column, not the dealer price that
        /// DB_Get_Note_Deal_Details labels Customer_Price.
        /// </summary>
        internal string DB_Get_Proceeds_Val(string _DealId)
        {
            SQLData = new StringBuilder();
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            string proceedeVal = null;

            try
            {
                SQLData.AppendLine("SELECT (ND.No_Of_Shares * ND.Customer_Price) AS 'Proceeds'");
                SQLData.AppendLine("FROM " + PELRORIO_DBN.Instance().CommonDBName + ".dbo.note_deals ND WITH (NOLOCK)");
                SQLData.AppendLine("WHERE");
                if (!string.IsNullOrEmpty(_DealId))
                {
                    SQLData.AppendLine("ND.Note_Deal_Id = '" + SqlEscape(_DealId) + "'");
                }
                proceedeVal = oConn.ExecuteStringScalar(SQLData.ToString(), "");
                bool blank = string.IsNullOrEmpty(proceedeVal);

                return proceedeVal;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        // Get_AssetDefDecimalAmount
        public int GetAssetDefDecimalAmount(string Asset1)
        {
            // Returns DecimalAmount for the asset code from the definition database, or 0 when no
            // row matches or the value is NULL.
            DataTable dtRate;
            int nCnt = 0;
            try
            {
                dtRate = new DataTable("DUMMY");
                SQLData = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                SQLData.AppendLine("SELECT DecimalAmount FROM  " + PELRORIO_DBN.Instance().DefinitionDBName + ".dbo.AssetDef " + DB_Com_Methods.WNLC());
                SQLData.AppendLine(" WHERE Code='" + SqlEscape(Asset1) + "'");
                dtRate = oConn.GetDataTable(SQLData.ToString());
                if (dtRate.Rows.Count > 0)
                {
                    if (dtRate.Rows[0]["DecimalAmount"] != DBNull.Value)
                    {
                        nCnt = Convert.ToInt32(dtRate.Rows[0]["DecimalAmount"]);
                    }
                }
                return nCnt;

            }
            catch (Exception)
            {
                throw;

            }
            finally
            {
                // Both shared fields are set to null after every call, on success or failure; the
                // other methods assign them again before use.
                oConn = null;
                SQLData = null;
            }
        }
        /// <summary>
        /// Returns the entity's Entity_System_State rows for object TRADE, key SYSTEM and key value
        /// 'ALL - ALL' whose current value is ONLINE. An empty table means no such row is currently
        /// ONLINE.
        /// </summary>
        public DataTable DB_Check_System_OnlineStatus(string entityID)
        {
            DataTable dt_Entity_System_State = new DataTable();

            try
            {
                SQLData = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                SQLData.AppendLine("select * from " + PELRORIO_DBN.Instance().CommonDBName + ".dbo.Entity_System_State with (nolock)");
                SQLData.AppendLine("where Entity_Id = '" + SqlEscape(entityID) + "'");
                SQLData.AppendLine("AND System_Object = 'TRADE'");
                SQLData.AppendLine("AND Key_Field = 'SYSTEM'");
                SQLData.AppendLine("AND Key_Value = 'ALL - ALL'");
                SQLData.AppendLine("AND Current_Value = 'ONLINE'");
                dt_Entity_System_State = oConn.GetDataTable(SQLData.ToString());

                int intRecordCnt = dt_Entity_System_State.Rows.Count;

                return dt_Entity_System_State;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        internal bool DB_UPDATE_FTM_RS_ROH(string sNoteMasterId)
        {
            SQLData = new StringBuilder();
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                IDbDataParameter[] oParams = new IDbDataParameter[1];
                oParams[0] = oConn.GetINParameter("@NoteMasterId", sNoteMasterId, DbType.String);

                if (oConn.ExecuteStoredProc("USP_UPDATE_FTM_RS_ROH", oParams))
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
                throw ex;
            }
        }

        // Fetch fee type
        internal DataTable DB_GetFeeType()
        {
            SQLData = new StringBuilder();
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                // The procedure takes no inputs, so null is passed as the parameter array.
                return oConn.GetDataTableFromStProc("USP_GetFeeType", null);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        // Fetch fee description
        internal DataTable DB_GetFeDescption(string FeeType)
        {
            SQLData = new StringBuilder();
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                IDbDataParameter[] oParams = new IDbDataParameter[1];
                oParams[0] = oConn.GetINParameter("@FeeType", FeeType, DbType.String);
                // Returns the rows USP_GetFeeDesciption gives for the fee type bound as @FeeType.
                return oConn.GetDataTableFromStProc("USP_GetFeeDesciption", oParams);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        // Save fee
        internal bool DB_InsertFeesNewLeg(string _NMId, string _DealId, InserNewFessLeg[] objFessDetails, string EntityID, string UserID, string Template)
        {
            // Calls USP_SaveFeeNewLeg once per leg. The note master id, entity, user and template
            // are shared by all legs, and the other parameters, the deal id included, come from
            // the leg itself. The first failing call returns false, and legs saved before it stay
            // saved. An empty array returns true without any call, and a null one throws.
            SQLData = new StringBuilder();
            try
            {

                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                for (int i = 0; i <= objFessDetails.Length - 1; i++)
                {
                    // The array size must match the indices filled below, 0 to 18, since an
                    // unfilled slot stays null.
                    IDbDataParameter[] oParams = new IDbDataParameter[19];
                    oParams[0] = oConn.GetINParameter("@NoteMasterId", _NMId, DbType.String);
                    oParams[1] = oConn.GetINParameter("@DealID", objFessDetails[i].NoteDealID, DbType.String);
                    oParams[2] = oConn.GetINParameter("@FTM_Actual_Fee_Amt", objFessDetails[i].FTM_Actual_Fee_Amt, DbType.String);
                    oParams[3] = oConn.GetINParameter("@FTM_Default_Rounding", objFessDetails[i].FTM_Default_Rounding, DbType.String);
                    oParams[4] = oConn.GetINParameter("@FTM_Fee_Amt", objFessDetails[i].FTM_Fee_Amt, DbType.String);

                    oParams[5] = oConn.GetINParameter("@FTM_Proposed_Fee_Amt", objFessDetails[i].FTM_Proposed_Fee_Amt, DbType.String);
                    oParams[6] = oConn.GetINParameter("@Exchange_Rate", objFessDetails[i].Exchange_Rate, DbType.String);
                    oParams[7] = oConn.GetINParameter("@Sett_Currency", objFessDetails[i].Sett_Currency, DbType.String);
                    oParams[8] = oConn.GetINParameter("@FTM_Remark", objFessDetails[i].FTM_Remark, DbType.String);
                    oParams[9] = oConn.GetINParameter("@FTM_Id", objFessDetails[i].FTM_Id, DbType.String);
                    oParams[10] = oConn.GetINParameter("@EntityID", EntityID, DbType.String);
                    oParams[11] = oConn.GetINParameter("@UserID", UserID, DbType.String);
                    oParams[12] = oConn.GetINParameter("@Template", Template, DbType.String);

                    oParams[13] = oConn.GetINParameter("@Customer", objFessDetails[i].Customer, DbType.String);
                    oParams[14] = oConn.GetINParameter("@glAmount", objFessDetails[i].GLAmount, DbType.String);

                    oParams[15] = oConn.GetINParameter("@DealDirection", objFessDetails[i].DealDirection, DbType.String);
                    oParams[16] = oConn.GetINParameter("@FeeType", objFessDetails[i].FeeType, DbType.String);
                    oParams[17] = oConn.GetINParameter("@FeeDesc", objFessDetails[i].FeeDesc, DbType.String);
                    oParams[18] = oConn.GetINParameter("@TransactionCode", objFessDetails[i].TransactionCode, DbType.String);



                    if (!oConn.ExecuteStoredProc("USP_SaveFeeNewLeg", oParams))
                    {
                        return false;
                    }
                }

                return true;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        // SSI data population
        internal DataTable DB_GetCommonDataValue(string data_type)
        {
            SQLData = new StringBuilder();
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                IDbDataParameter[] oParams = new IDbDataParameter[1];
                // Returns the Get_commonDataVal rows for the data type bound as @data_type.
                oParams[0] = oConn.GetINParameter("@data_type", data_type, DbType.String);

                return oConn.GetDataTableFromStProc("Get_commonDataVal", oParams); ;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Sends the template code, the two total field names and the UDF updates to
        /// USP_InsertCalculatedTotal and returns its success flag.
        /// </summary>
        internal bool DB_insertCalculatedTotal(string TemplateCode, DC_UpdateUDF[] DC_UpdateUDF,string totalcustomerudffield,string totalcounterpartyfield)
        {
            SQLData = new StringBuilder();

            var collection = new System.Collections.Generic.List<IDbDataParameter>();
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                // The parameters are built as SqlParameter directly rather than through
                // GetINParameter, so each type is inferred from its value.
                collection.Add(new SqlParameter("@TemplateCode", TemplateCode));
                collection.Add(new SqlParameter("@Counterpartyudf", totalcounterpartyfield));
                collection.Add(new SqlParameter("@Customerudf", totalcustomerudffield));
                // The array is turned into a DataTable by ToDataTable, and SqlClient sends a
                // DataTable value as a table-valued parameter.
                collection.Add(new SqlParameter("@UDT_FeesUDFUpdate", DC_UpdateUDF.ToDataTable<DC_UpdateUDF>()));

                if (oConn.ExecuteStoredProc("USP_InsertCalculatedTotal", collection.ToArray()))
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
                throw ex;
            }
        }
        // Gets the same GST percentage as used when the deal was created
        internal string DB_GetGSTPercent(string NotemasterID)
        {
            SQLData = new StringBuilder();

            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

            try
            {
                IDbDataParameter[] oParams = new IDbDataParameter[1];
                oParams[0] = oConn.GetINParameter("@NoteMasterId", NotemasterID, DbType.String);
                // Unlike most queries here, the note master id is bound as @NoteMasterId rather
                // than concatenated, and the scalar function's result comes back as text.
                SQLData.AppendLine("SELECT " + PELRORIO_DBN.Instance().CommonDBName + ".dbo.Get_GSTPerc_Fees (@NoteMasterId)");
                return oConn.ExecuteStringScalar(SQLData.ToString(), oParams, "");
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        internal string DB_CheckResidency(string CustomerID)
        {
            SQLData = new StringBuilder();

            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            try
            {
                IDbDataParameter[] oParams = new IDbDataParameter[1];
                oParams[0] = oConn.GetINParameter("@CustomerID", CustomerID, DbType.String);
                // Binds the customer id as @CustomerID and returns the CheckCustResidency result
                // as text.
                SQLData.AppendLine("SELECT " + PELRORIO_DBN.Instance().CommonDBName + ".dbo.CheckCustResidency (@CustomerID)");
                return oConn.ExecuteStringScalar(SQLData.ToString(), oParams, "");
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        internal DataTable DB_Get_CcyAmtPrecision()
        {
            SQLData = new StringBuilder();
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                // Returns the Get_CcyAmtPrecision table; the procedure takes no parameters, so
                // null is passed.
                return oConn.GetDataTableFromStProc("Get_CcyAmtPrecision", null);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        internal DataTable DB_GetAllExchangeRates()
        {
            SQLData = new StringBuilder();
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                // Returns the USP_GetAllExchangeRates table; the procedure takes no parameters, so
                // null is passed.
                return oConn.GetDataTableFromStProc("USP_GetAllExchangeRates", null);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }

}
