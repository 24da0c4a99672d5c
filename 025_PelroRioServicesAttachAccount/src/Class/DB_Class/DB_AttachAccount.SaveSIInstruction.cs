/*
 * Reads account-type lookup rows into an array of lookup records, builds an audit INSERT statement
 * for the overdraft collateral log, and writes captured settlement-instruction account rows to
 * DealsAccounts. The lookup reader calls Get_ACType_By_Visibility_Bitmap and maps each returned
 * column into one record, using defaults when a column is null. DB_Save_SI_Instruction walks the
 * capture array and runs insert, update, optional audit and optional legacy-table SQL through
 * objCon. It builds each statement in the shared strSQL builder and stops at the first failed
 * statement. Every quoted value passes through EscapeSqlValue, which doubles single quotes.
 */
using System;
using System.Data;
using PelroRio.SVCLib.Core;
using PelroRio.SVCLib.Core.DB;
using PelroRio.SVCLib.Core.LSS;
using PelroRio.Services.AttachAccount.Class.DataContract;

namespace PelroRio.Services.AttachAccount.Class.DB_Class
{
    public partial class DB_AttachAccount
    {
        /// <summary>
        /// Rebuilds i_udt_SIACLookup from the account types that match strVisibilityPattern for the
        /// entity. It never returns an empty array: n matching rows give n records, and no rows
        /// leave one default record. lngEntityID must be numeric text, because it is converted to
        /// int and long, and any conversion or database error is rethrown to the caller.
        /// </summary>
        private void Fill_AC_Lookup_Data_By_Visibility(ref SI_AC_Lookup_Struct[] i_udt_SIACLookup, string strVisibilityPattern, string lngEntityID = "0", bool blnCloseConn = true)
        {
            DataTable dtACLookup = new DataTable("dtACLookup");
            long lngTotRows = 0;
            DataTable dtAccountType = new DataTable("dt");
            string strParentType = "";
            // Resets the caller's array before any query, so stale records from an earlier call
            // never survive, even when no rows come back.
            i_udt_SIACLookup = new SI_AC_Lookup_Struct[1];
            try
            {
                lngTotRows = 0;
                string strEntityFilter;
                // Both config values are read per entity. If EnableMultiEntity is blank it counts
                // as YES; if Enable_Account_Category_In_Accdef is not YES or Y, AC_Category is
                // never filled below.
                strEntityFilter = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("EnableMultiEntity", Convert.ToInt32(lngEntityID), "");
                string strAccountCategoryAccdef;
                strAccountCategoryAccdef = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("Enable_Account_Category_In_Accdef", Convert.ToInt32(lngEntityID), "");
                // Treats a blank setting as YES, so multi-entity behaviour is on unless the
                // setting is present and set to something else.
                if (!(strEntityFilter.Trim() != "")) strEntityFilter = "YES";
                // Both branches make the same call with the same arguments, so the result does not
                // depend on the EnableMultiEntity value.
                if ((strEntityFilter.Trim().ToUpper() == "YES" || strEntityFilter.Trim().ToUpper() == "Y"))
                {
                    dtAccountType = Get_ACType_By_Visibility_Bitmap(strVisibilityPattern, Convert.ToInt64(lngEntityID), strParentType);
                }
                else
                {
                    dtAccountType = Get_ACType_By_Visibility_Bitmap(strVisibilityPattern, Convert.ToInt64(lngEntityID), strParentType);
                }

                int lngCnt = 0;
                // With zero rows nothing is mapped, and the single default record from the reset
                // above is what the caller receives.
                if ((dtAccountType.Rows.Count > 0))
                {
                    dtACLookup = dtAccountType;
                    for (lngCnt = 0; lngCnt <= dtACLookup.Rows.Count - 1; lngCnt++)
                    {
                        // Grows the array one slot per row. lngTotRows starts at 0, so the first
                        // resize keeps length 1 and fills index 0, the second gives length 2 and
                        // fills index 1, and so on, so index lngTotRows is always the new last
                        // slot.
                        Array.Resize(ref i_udt_SIACLookup, Convert.ToInt32(lngTotRows + 1));

                        // AC_Type_ID has no null check, so a null in that column makes
                        // Convert.ToInt64 throw and the exception reaches the caller through the
                        // rethrow below.
                        i_udt_SIACLookup[lngTotRows].AC_Type_ID = Convert.ToInt64(dtACLookup.Rows[lngCnt]["AC_Type_ID"]);
                        // A null Entity_ID maps to 0 instead of throwing.
                        if ((dtACLookup.Rows[lngCnt]["Entity_ID"] != System.DBNull.Value))
                        {
                            i_udt_SIACLookup[lngTotRows].Entity_ID = Convert.ToInt64(dtACLookup.Rows[lngCnt]["Entity_ID"]);
                        }
                        else
                        {
                            i_udt_SIACLookup[lngTotRows].Entity_ID = 0;
                        }
                        // AC_Type_Code, Our_Code and Visibility_Map are read without a null check;
                        // a DBNull value becomes an empty string through ToString.
                        i_udt_SIACLookup[lngTotRows].AC_Type_Code = dtACLookup.Rows[lngCnt]["AC_Type_Code"].ToString();
                        if ((!System.DBNull.Value.Equals(dtACLookup.Rows[lngCnt]["AC_Type_Desc"])))
                        {
                            i_udt_SIACLookup[lngTotRows].AC_Type_Desc = dtACLookup.Rows[lngCnt]["AC_Type_Desc"].ToString();
                        }
                        else
                        {
                            i_udt_SIACLookup[lngTotRows].AC_Type_Desc = "";
                        }
                        i_udt_SIACLookup[lngTotRows].Our_Code = dtACLookup.Rows[lngCnt]["Our_Code"].ToString();
                        if ((!System.DBNull.Value.Equals(dtACLookup.Rows[lngCnt]["Our_SubCode"])))
                        {
                            i_udt_SIACLookup[lngTotRows].Our_SubCode = dtACLookup.Rows[lngCnt]["Our_SubCode"].ToString();
                        }
                        else
                        {
                            i_udt_SIACLookup[lngTotRows].Our_SubCode = "";
                        }
                        if ((!System.DBNull.Value.Equals(dtACLookup.Rows[lngCnt]["Export_Code"])))
                        {
                            i_udt_SIACLookup[lngTotRows].Export_Code = dtACLookup.Rows[lngCnt]["Export_Code"].ToString();
                        }
                        else
                        {
                            i_udt_SIACLookup[lngTotRows].Export_Code = "";
                        }
                        i_udt_SIACLookup[lngTotRows].Visibility_Map = dtACLookup.Rows[lngCnt]["Visibility_Map"].ToString();
                        // From here on the YN flag columns default to "N" when null, while the
                        // free-text and Misc columns default to an empty string.
                        if ((!System.DBNull.Value.Equals(dtACLookup.Rows[lngCnt]["AC_No_BasedYN"])))
                        {
                            i_udt_SIACLookup[lngTotRows].AC_No_BasedYN = dtACLookup.Rows[lngCnt]["AC_No_BasedYN"].ToString();
                        }
                        else
                        {
                            i_udt_SIACLookup[lngTotRows].AC_No_BasedYN = "N";
                        }
                        if ((!System.DBNull.Value.Equals(dtACLookup.Rows[lngCnt]["Tenor_BasedYN"])))
                        {
                            i_udt_SIACLookup[lngTotRows].Tenor_BasedYN = dtACLookup.Rows[lngCnt]["Tenor_BasedYN"].ToString();
                        }
                        else
                        {
                            i_udt_SIACLookup[lngTotRows].Tenor_BasedYN = "N";
                        }
                        if ((!System.DBNull.Value.Equals(dtACLookup.Rows[lngCnt]["AC_No_RequiredYN"])))
                        {
                            i_udt_SIACLookup[lngTotRows].AC_No_RequiredYN = dtACLookup.Rows[lngCnt]["AC_No_RequiredYN"].ToString();
                        }
                        else
                        {
                            i_udt_SIACLookup[lngTotRows].AC_No_RequiredYN = "N";
                        }
                        if ((!System.DBNull.Value.Equals(dtACLookup.Rows[lngCnt]["Tenor_RequiredYN"])))
                        {
                            i_udt_SIACLookup[lngTotRows].Tenor_RequiredYN = dtACLookup.Rows[lngCnt]["Tenor_RequiredYN"].ToString();
                        }
                        else
                        {
                            i_udt_SIACLookup[lngTotRows].Tenor_RequiredYN = "N";
                        }
                        if ((!System.DBNull.Value.Equals(dtACLookup.Rows[lngCnt]["Early_Uplift_RequiredYN"])))
                        {
                            i_udt_SIACLookup[lngTotRows].Early_Uplift_RequiredYN = dtACLookup.Rows[lngCnt]["Early_Uplift_RequiredYN"].ToString();
                        }
                        else
                        {
                            i_udt_SIACLookup[lngTotRows].Early_Uplift_RequiredYN = "N";
                        }
                        if ((!System.DBNull.Value.Equals(dtACLookup.Rows[lngCnt]["Residual_RelatedYN"])))
                        {
                            i_udt_SIACLookup[lngTotRows].Residual_RelatedYN = dtACLookup.Rows[lngCnt]["Residual_RelatedYN"].ToString();
                        }
                        else
                        {
                            i_udt_SIACLookup[lngTotRows].Residual_RelatedYN = "N";
                        }
                        if ((!System.DBNull.Value.Equals(dtACLookup.Rows[lngCnt]["Misc1"])))
                        {
                            i_udt_SIACLookup[lngTotRows].Misc1 = dtACLookup.Rows[lngCnt]["Misc1"].ToString();
                        }
                        else
                        {
                            i_udt_SIACLookup[lngTotRows].Misc1 = "";
                        }
                        if ((!System.DBNull.Value.Equals(dtACLookup.Rows[lngCnt]["Misc2"])))
                        {
                            i_udt_SIACLookup[lngTotRows].Misc2 = dtACLookup.Rows[lngCnt]["Misc2"].ToString();
                        }
                        else
                        {
                            i_udt_SIACLookup[lngTotRows].Misc2 = "";
                        }
                        if ((!System.DBNull.Value.Equals(dtACLookup.Rows[lngCnt]["Misc3"])))
                        {
                            i_udt_SIACLookup[lngTotRows].Misc3 = dtACLookup.Rows[lngCnt]["Misc3"].ToString();
                        }
                        else
                        {
                            i_udt_SIACLookup[lngTotRows].Misc3 = "";
                        }
                        if ((!System.DBNull.Value.Equals(dtACLookup.Rows[lngCnt]["Misc4"])))
                        {
                            i_udt_SIACLookup[lngTotRows].Misc4 = dtACLookup.Rows[lngCnt]["Misc4"].ToString();
                        }
                        else
                        {
                            i_udt_SIACLookup[lngTotRows].Misc4 = "";
                        }
                        if ((!System.DBNull.Value.Equals(dtACLookup.Rows[lngCnt]["Misc5"])))
                        {
                            i_udt_SIACLookup[lngTotRows].Misc5 = dtACLookup.Rows[lngCnt]["Misc5"].ToString();
                        }
                        else
                        {
                            i_udt_SIACLookup[lngTotRows].Misc5 = "";
                        }
                        // AC_Category is read only when the entity enables account categories.
                        // Otherwise the column is never touched, so the result table may lack it
                        // without failing, and the record keeps its default value.
                        if ((strAccountCategoryAccdef.Trim().ToUpper() == "YES" || strAccountCategoryAccdef.Trim().ToUpper() == "Y"))
                        {
                            if ((!System.DBNull.Value.Equals(dtACLookup.Rows[lngCnt]["AC_Category"])))
                            {
                                i_udt_SIACLookup[lngTotRows].AC_Category = dtACLookup.Rows[lngCnt]["AC_Category"].ToString();
                            }
                            else
                            {
                                i_udt_SIACLookup[lngTotRows].AC_Category = "";
                            }
                        }
                        // Counts only rows mapped so far; it is the index of the next record.
                        lngTotRows = lngTotRows + 1;
                    }
                }
                dtACLookup = null;
            }
            catch (Exception)
            {
                throw;
            }
        }

        //FXDENG-1512 - Support for Collateral in the Overdraft Facility
        //Method to get the Audit Trail SQL based on Collateral Link transactions
        public bool Get_ODPCI_Audit_Trail_SQL(string i_strOperation, string I_strDealNo, string g_AP_User, ref string o_strSQLAudit)
        {
            // Builds, but does not run, an INSERT ... SELECT that copies the latest collateral
            // master row for I_strDealNo into the collateral log. The operation picks the IUD type
            // and old/new flag. The method returns true once o_strSQLAudit is built; a null
            // operation or any other error is rethrown. Running o_strSQLAudit is left to the
            // caller.
            bool blnRetVal = false;
            string strType = null;
            string strOldNewFlag = null;
            try
            {
                // Clears the output first, so it is empty if an exception is thrown before the
                // statement is complete.
                o_strSQLAudit = "";

                //Based on the Operation assign the type and also the Flag used for External Collateral Updation
                switch ((i_strOperation.Trim().ToUpper()))
                {
                    // A link is logged as an insert of the new state ("I", "N"). Every other
                    // listed operation is logged as an update of the old state ("U", "O"). An
                    // operation that matches no case leaves both values null, and they go into the
                    // SQL as empty quoted strings.
                    case OD_AC_OPERATION_LINK:
                        strType = "I";
                        strOldNewFlag = "N";
                        break;
                    case OD_AC_OPERATION_DELINK:
                        strType = "U";
                        strOldNewFlag = "O";
                        break;
                    case OD_AC_OPERATION_VFLINKED:
                        strType = "U";
                        strOldNewFlag = "O";
                        break;
                    case OD_AC_OPERATION_VFDELINKED:
                        strType = "U";
                        strOldNewFlag = "O";
                        break;
                    // These two cases use literal operation names, while the cases above use
                    // constants, so the trimmed, upper-cased input must equal these exact texts.
                    case "LIEN_EXPORT":
                        strType = "U";
                        strOldNewFlag = "O";
                        break;
                    case "MATURITY_EXPORT":
                        strType = "U";
                        strOldNewFlag = "O";
                        break;
                }

                // The column list below must stay in the same order as the SELECT list that
                // follows, because INSERT ... SELECT matches columns by position and not by name.
                o_strSQLAudit = "INSERT INTO " + PELRORIO_DBN.Instance().DCDDBName + "..Overdraft_Collateral_Log " + DB_Com_Methods.WRLC();
                o_strSQLAudit = o_strSQLAudit + " (AuditID,";
                o_strSQLAudit = o_strSQLAudit + " OCL_ID, OCL_Link_No, OCL_Collateral_Type,";
                o_strSQLAudit = o_strSQLAudit + " OCL_OD_Account_No, OCL_Reference_No, OCL_Parent_Ref_Type, OCL_Parent_Ref_ID,";
                o_strSQLAudit = o_strSQLAudit + " OCL_Action, OCL_Start_Date, OCL_End_Date, OCL_Product_Type,";
                o_strSQLAudit = o_strSQLAudit + " OCL_External_Ac_Type, OCL_Remark1, OCL_Remark2, OCL_Entity_ID,";
                o_strSQLAudit = o_strSQLAudit + " OCL_Created_By, OCL_Created_At, OCL_Updated_By, OCL_Updated_At,";
                o_strSQLAudit = o_strSQLAudit + " OCL_Deleted_By , OCL_Deleted_At, OCL_Released_By, OCL_Released_At,";
                o_strSQLAudit = o_strSQLAudit + " OCL_Link_Verified_YN, OCL_Link_Verified_By, OCL_Link_Verified_At,";
                o_strSQLAudit = o_strSQLAudit + " OCL_Delink_Verified_YN, OCL_Delink_Verified_By, OCL_Delink_Verified_At,";
                o_strSQLAudit = o_strSQLAudit + " OCL_Source,";
                o_strSQLAudit = o_strSQLAudit + " OCL_Hogan_Lien_Exported_YN, OCL_Hogan_Lien_Exported_At, OCL_Hogan_Lien_Exported_By,";
                o_strSQLAudit = o_strSQLAudit + " OCL_Hogan_Maturity_Exported_YN, OCL_Hogan_Maturity_Exported_At, OCL_Hogan_Maturity_Exported_By,";
                o_strSQLAudit = o_strSQLAudit + " OCL_Misc1, OCL_Misc2, OCL_Misc3, OCL_Misc4, OCL_Misc5,";
                o_strSQLAudit = o_strSQLAudit + " OCL_IUDType, OCL_Operation, OCL_AuditActionBy, OCL_AuditActionAt,";
                o_strSQLAudit = o_strSQLAudit + " OCL_AuditMisc1, OCL_AuditMisc2, OCL_AuditMisc3, OCL_AuditMisc4, OCL_AuditMisc5,";
                o_strSQLAudit = o_strSQLAudit + " OCL_Old_New_Flag, OCL_SequenceID, OCL_AuditIP)";
                o_strSQLAudit = o_strSQLAudit + " SELECT";
                // The new AuditID is the current log maximum plus one, or 1 when the log is empty.
                // For example, a maximum of 41 gives 42. It is computed inside the statement, with
                // NOLOCK, at the moment the SQL runs.
                o_strSQLAudit = o_strSQLAudit + " (SELECT CASE WHEN MAX(AuditID) IS NULL THEN 1 ELSE MAX(AuditID) + 1 END";
                o_strSQLAudit = o_strSQLAudit + " FROM " + PELRORIO_DBN.Instance().DCDDBName + "..Overdraft_Collateral_Log WITH(NOLOCK)) AuditID,";
                o_strSQLAudit = o_strSQLAudit + " OCM_ID, OCM_Link_No, OCM_Collateral_Type,";
                o_strSQLAudit = o_strSQLAudit + " OCM_OD_Account_No, OCM_Reference_No, OCM_Parent_Ref_Type, OCM_Parent_Ref_ID,";
                o_strSQLAudit = o_strSQLAudit + " OCM_Action, OCM_Start_Date, OCM_End_Date, OCM_Product_Type,";
                o_strSQLAudit = o_strSQLAudit + " OCM_External_Ac_Type, OCM_Remark1, OCM_Remark2, OCM_Entity_ID,";
                o_strSQLAudit = o_strSQLAudit + " OCM_Created_By, OCM_Created_At, OCM_Updated_By, OCM_Updated_At,";
                o_strSQLAudit = o_strSQLAudit + " OCM_Deleted_By, OCM_Deleted_At, OCM_Released_By, OCM_Released_At,";
                o_strSQLAudit = o_strSQLAudit + " OCM_Link_Verified_YN, OCM_Link_Verified_By, OCM_Link_Verified_At,";
                o_strSQLAudit = o_strSQLAudit + " OCM_Delink_Verified_YN, OCM_Delink_Verified_By, OCM_Delink_Verified_At,";
                o_strSQLAudit = o_strSQLAudit + " OCM_Source,";
                o_strSQLAudit = o_strSQLAudit + " OCM_Hogan_Lien_Exported_YN, OCM_Hogan_Lien_Exported_At, OCM_Hogan_Lien_Exported_By,";
                o_strSQLAudit = o_strSQLAudit + " OCM_Hogan_Maturity_Exported_YN, OCM_Hogan_Maturity_Exported_At, OCM_Hogan_Maturity_Exported_By,";
                o_strSQLAudit = o_strSQLAudit + " OCM_Misc1, OCM_Misc2, OCM_Misc3, OCM_Misc4, OCM_Misc5,";
                // Operation and user are escaped, and the audit time comes from the database
                // server through GetDate(). The five audit misc columns are always NULL.
                o_strSQLAudit = o_strSQLAudit + " '" + strType + "' OCL_IUDType, '" + EscapeSqlValue(i_strOperation) + "' OCL_Operation, '" + EscapeSqlValue(g_AP_User) + "' OCL_AuditActionBy, GetDate(),";
                o_strSQLAudit = o_strSQLAudit + " NULL, NULL, NULL, NULL, NULL,";
                o_strSQLAudit = o_strSQLAudit + " '" + strOldNewFlag + "' OCL_Old_New_Flag,";
                // Sequence number per master row: the highest OCL_SequenceID already logged for
                // that OCM_ID plus one, or '1' when that row has never been logged. For example,
                // two earlier log rows give 3.
                o_strSQLAudit = o_strSQLAudit + " (SELECT SEQ_ID = CASE WHEN MAX(OCL_SequenceID) IS NULL THEN '1' ELSE MAX(OCL_SequenceID) + 1 END";
                o_strSQLAudit = o_strSQLAudit + " FROM " + PELRORIO_DBN.Instance().DCDDBName + "..Overdraft_Collateral_Log WITH(NOLOCK) ";
                // strMachineIP_ODAudit comes from instance state, so its value must be set before
                // this method is called for the log to record the caller's IP.
                o_strSQLAudit = o_strSQLAudit + " WHERE OCL_ID = A.MAX_OCM_ID) OCL_SequenceID, '" + EscapeSqlValue(strMachineIP_ODAudit) + "' OCL_AuditIP";
                o_strSQLAudit = o_strSQLAudit + " FROM " + PELRORIO_DBN.Instance().DCDDBName + "..Overdraft_Collateral_Master WITH(NOLOCK),";
                // The derived table A keeps only the highest OCM_ID for the reference number, so a
                // deal with several master rows logs one row, the latest. If no master row exists,
                // the SELECT returns nothing and no log row is inserted.
                o_strSQLAudit = o_strSQLAudit + " (SELECT MAX(OCM_ID) MAX_OCM_ID";
                o_strSQLAudit = o_strSQLAudit + " FROM " + PELRORIO_DBN.Instance().DCDDBName + "..Overdraft_Collateral_Master WITH(NOLOCK) ";
                o_strSQLAudit = o_strSQLAudit + " WHERE OCM_Reference_No = '" + EscapeSqlValue(I_strDealNo) + "') A";
                o_strSQLAudit = o_strSQLAudit + " Where OCM_ID = A.MAX_OCM_ID";

                blnRetVal = true;
            }
            catch (Exception)
            {
                throw;
            }
            return blnRetVal;
        }

        /// <summary>
        /// Saves each captured account row for a deal and returns false at the first statement
        /// objCon reports as failed. Statements already run stay as they are; no rollback is issued
        /// here. Index 0 of the capture array is skipped, so real entries start at 1. Deal_No must
        /// be numeric text because it goes through Convert.ToInt64 into unquoted SQL. The two YES/Y
        /// string settings turn on audit rows and the legacy Deals update.
        /// </summary>
        public bool DB_Save_SI_Instruction(SI_Event_Const i_SI_Event, ref DC_SI_Capture[] i_udt_SI_Save_Capture, string g_AP_User, string EnableAttachAccountTrail,
                                           string SaveAccountsInOldTable, bool blnUseTransaction = false, bool blnCloseConn = true, bool blnSaveInOldTable = true)
        {
            int lngCnt = 0;
            try
            {
                string strAuditSQL = "";
                string strOpenCursSQL = "";

                lngCnt = 1;
                // The loop starts at 1, so an array of length 1 holds no rows to save and the
                // method returns true without touching the database.
                for (lngCnt = 1; lngCnt <= (i_udt_SI_Save_Capture.Length - 1); lngCnt++)
                {
                    // An inserted row replaces any existing row with the same deal and Entry_Key.
                    // The existing row is audited as a delete if trails are on, then deleted, and
                    // the prepared INSERT runs later in the shared step below.
                    if ((i_udt_SI_Save_Capture[lngCnt].Flag == SI_Flag_Const.SI_Inserted.ToString()))
                    {
                        // strSQL is a shared field, not a local. Each branch overwrites it, and
                        // the later ExecuteSQL and legacy-table steps read whatever it holds at
                        // that point.
                        strSQL = new System.Text.StringBuilder();
                        strSQL.AppendLine("INSERT INTO DealsAccounts ").Append(DB_Com_Methods.WRLC());
                        strSQL.AppendLine(" (Deal_No, Data_Type, Action_No, Action_Code, ");
                        strSQL.AppendLine("AC_Type, AC_No, FD_No, Entry_Ccy, Entry_Amount, ");
                        strSQL.AppendLine("Updated_By, Updated_At, ");
                        strSQL.AppendLine("Remark1, Remark2, ");
                        strSQL.AppendLine("External_Key, Entry_Key, ");
                        strSQL.AppendLine("Misc1, Misc2, Misc3, ");
                        strSQL.AppendLine("Product_Type, External_AC_Type, AC_Tenor, Bank_Name, Swift_Code, Bank_City) ");
                        strSQL.AppendLine("VALUES ");
                        strSQL.AppendLine("('" + EscapeSqlValue(i_udt_SI_Save_Capture[lngCnt].Deal_No) + "', ");
                        strSQL.AppendLine("'" + EscapeSqlValue(i_udt_SI_Save_Capture[lngCnt].Data_Type) + "', ");
                        strSQL.AppendLine("'" + EscapeSqlValue(i_udt_SI_Save_Capture[lngCnt].Action_No) + "', ");
                        strSQL.AppendLine("'" + EscapeSqlValue(i_udt_SI_Save_Capture[lngCnt].Action_Code) + "', ");
                        strSQL.AppendLine("'" + EscapeSqlValue(i_udt_SI_Save_Capture[lngCnt].AC_Type) + "', ");
                        strSQL.AppendLine("'" + EscapeSqlValue(i_udt_SI_Save_Capture[lngCnt].AC_No) + "', ");
                        strSQL.AppendLine("'" + EscapeSqlValue(i_udt_SI_Save_Capture[lngCnt].FD_No) + "', ");
                        strSQL.AppendLine("'" + EscapeSqlValue(i_udt_SI_Save_Capture[lngCnt].Entry_Ccy) + "', ");
                        strSQL.AppendLine("'" + EscapeSqlValue(i_udt_SI_Save_Capture[lngCnt].Entry_Amount) + "', ");
                        strSQL.AppendLine("'" + EscapeSqlValue(g_AP_User) + "', ");
                        strSQL.AppendLine("getDate(), ");
                        strSQL.AppendLine("'" + EscapeSqlValue(i_udt_SI_Save_Capture[lngCnt].Remark1) + "', ");
                        strSQL.AppendLine("'" + EscapeSqlValue(i_udt_SI_Save_Capture[lngCnt].Remark2) + "', ");
                        strSQL.AppendLine("'" + EscapeSqlValue(i_udt_SI_Save_Capture[lngCnt].External_Key) + "', ");
                        strSQL.AppendLine("'" + EscapeSqlValue(i_udt_SI_Save_Capture[lngCnt].Entry_Key) + "', ");
                        strSQL.AppendLine("'" + EscapeSqlValue(i_udt_SI_Save_Capture[lngCnt].Misc1) + "', ");
                        strSQL.AppendLine("'" + EscapeSqlValue(i_udt_SI_Save_Capture[lngCnt].Misc2) + "', ");
                        strSQL.AppendLine("'" + EscapeSqlValue(i_udt_SI_Save_Capture[lngCnt].Misc3) + "', ");
                        strSQL.AppendLine("'" + EscapeSqlValue(i_udt_SI_Save_Capture[lngCnt].Product_Type) + "', ");
                        strSQL.AppendLine("'" + EscapeSqlValue(i_udt_SI_Save_Capture[lngCnt].External_AC_Type) + "', ");
                        strSQL.AppendLine("'" + EscapeSqlValue(i_udt_SI_Save_Capture[lngCnt].AC_Tenor) + "', ");
                        strSQL.AppendLine("'" + EscapeSqlValue(i_udt_SI_Save_Capture[lngCnt].Bank_Name) + "', ");
                        strSQL.AppendLine("'" + EscapeSqlValue(i_udt_SI_Save_Capture[lngCnt].Swift_Code) + "',");
                        strSQL.AppendLine("'" + EscapeSqlValue(i_udt_SI_Save_Capture[lngCnt].Bank_City) + "')");

                        string SQL;
                        // Duplicate check on the insert key. Only when a matching row exists are
                        // the audit and delete below run, so a new key goes straight to the
                        // INSERT.
                        SQL = "SELECT Deal_No FROM " + PELRORIO_DBN.Instance().DCDDBName + "..DealsAccounts " + DB_Com_Methods.WNLC() + " WHERE Deal_No = " + Convert.ToInt64(i_udt_SI_Save_Capture[lngCnt].Deal_No).ToString() + " AND Entry_Key = '" + EscapeSqlValue(i_udt_SI_Save_Capture[lngCnt].Entry_Key) + "'";
                        if (((objCon.GetDataTable(SQL).Rows.Count > 0)))
                        {
                            // The delete audit looks up the row by DB_Entry_Key while the check
                            // and delete use Entry_Key, so both keys must point at the same
                            // existing row for the audit to record it.
                            if ((EnableAttachAccountTrail.Trim().ToUpper() == "YES" || EnableAttachAccountTrail.Trim().ToUpper() == "Y"))
                            {
                                if ((Get_Audit_Trail_SQL(DB_Event_Const.DB_DELETE, Convert.ToInt64(i_udt_SI_Save_Capture[lngCnt].Deal_No), i_udt_SI_Save_Capture[lngCnt].DB_Entry_Key, ref strAuditSQL, strOpenCursSQL) == true))
                                {
                                    if ((objCon.ExecuteSQL(strAuditSQL) == false))
                                    {
                                        return false;
                                    }
                                }
                            }
                            SQL = "";
                            // Deletes every row with this deal and Entry_Key before the INSERT
                            // runs, so at most one row per key remains after the insert.
                            SQL = "DELETE FROM " + PELRORIO_DBN.Instance().DCDDBName + "..DealsAccounts " + DB_Com_Methods.WRLC() + " WHERE Deal_No = " + Convert.ToInt64(i_udt_SI_Save_Capture[lngCnt].Deal_No).ToString() + " AND Entry_Key = '" + EscapeSqlValue(i_udt_SI_Save_Capture[lngCnt].Entry_Key) + "'";
                            if (((objCon.ExecuteSQL(SQL) == false)))
                            {
                                return false;
                            }
                        }
                    }
                    else if ((i_udt_SI_Save_Capture[lngCnt].Flag == SI_Flag_Const.SI_Edited.ToString()))
                    {
                        // An edited row is updated in place. The WHERE clause uses DB_Entry_Key,
                        // the key the row was loaded with, and the SET list writes the new
                        // Entry_Key, so a row can be re-keyed. For example, DB_Entry_Key "A" and
                        // Entry_Key "B" moves row A to key B.
                        strSQL = new System.Text.StringBuilder();
                        strSQL.AppendLine("UPDATE DealsAccounts ").Append(DB_Com_Methods.WRLC()).Append("  SET ");
                        strSQL.AppendLine("AC_Type = '" + EscapeSqlValue(i_udt_SI_Save_Capture[lngCnt].AC_Type) + "', ");
                        strSQL.AppendLine("AC_No = '" + EscapeSqlValue(i_udt_SI_Save_Capture[lngCnt].AC_No) + "', ");
                        strSQL.AppendLine("FD_No = '" + EscapeSqlValue(i_udt_SI_Save_Capture[lngCnt].FD_No) + "', ");
                        strSQL.AppendLine("Entry_Ccy = '" + EscapeSqlValue(i_udt_SI_Save_Capture[lngCnt].Entry_Ccy) + "', ");
                        strSQL.AppendLine("Entry_Amount = '" + EscapeSqlValue(i_udt_SI_Save_Capture[lngCnt].Entry_Amount) + "', ");
                        strSQL.AppendLine("Updated_By = '" + EscapeSqlValue(g_AP_User) + "', ");
                        strSQL.AppendLine("Updated_At = getDate(), ");
                        strSQL.AppendLine("Remark1 = '" + EscapeSqlValue(i_udt_SI_Save_Capture[lngCnt].Remark1) + "', ");
                        strSQL.AppendLine("Remark2 = '" + EscapeSqlValue(i_udt_SI_Save_Capture[lngCnt].Remark2) + "', ");
                        strSQL.AppendLine("External_Key = '" + EscapeSqlValue(i_udt_SI_Save_Capture[lngCnt].External_Key) + "', ");
                        strSQL.AppendLine("Misc1 = '" + EscapeSqlValue(i_udt_SI_Save_Capture[lngCnt].Misc1) + "', ");
                        strSQL.AppendLine("Misc2 = '" + EscapeSqlValue(i_udt_SI_Save_Capture[lngCnt].Misc2) + "', ");
                        strSQL.AppendLine("Misc3 = '" + EscapeSqlValue(i_udt_SI_Save_Capture[lngCnt].Misc3) + "', ");
                        strSQL.AppendLine("Product_Type = '" + EscapeSqlValue(i_udt_SI_Save_Capture[lngCnt].Product_Type) + "', ");
                        strSQL.AppendLine("External_AC_Type = '" + EscapeSqlValue(i_udt_SI_Save_Capture[lngCnt].External_AC_Type) + "', ");
                        strSQL.AppendLine("AC_Tenor = '" + EscapeSqlValue(i_udt_SI_Save_Capture[lngCnt].AC_Tenor) + "', ");
                        strSQL.AppendLine("Bank_Name = '" + EscapeSqlValue(i_udt_SI_Save_Capture[lngCnt].Bank_Name) + "', ");
                        strSQL.AppendLine("Swift_Code = '" + EscapeSqlValue(i_udt_SI_Save_Capture[lngCnt].Swift_Code) + "', ");
                        strSQL.AppendLine("Bank_City = '" + EscapeSqlValue(i_udt_SI_Save_Capture[lngCnt].Bank_City) + "', ");
                        strSQL.AppendLine("Entry_Key = '" + EscapeSqlValue(i_udt_SI_Save_Capture[lngCnt].Entry_Key) + "', ");
                        strSQL.AppendLine("Action_No = '" + EscapeSqlValue(i_udt_SI_Save_Capture[lngCnt].Action_No) + "'");
                        strSQL.AppendLine("WHERE Deal_No = " + Convert.ToInt64(i_udt_SI_Save_Capture[lngCnt].Deal_No).ToString() + " ");
                        strSQL.AppendLine("AND Entry_Key = '" + EscapeSqlValue(i_udt_SI_Save_Capture[lngCnt].DB_Entry_Key) + "'");
                    }

                    if ((EnableAttachAccountTrail.Trim().ToUpper() == "YES" || EnableAttachAccountTrail.Trim().ToUpper() == "Y"))
                    {
                        // For an edit, the pre-update audit is written before the UPDATE runs, so
                        // it records the row as it was under its old DB_Entry_Key.
                        if (((i_udt_SI_Save_Capture[lngCnt].Flag == SI_Flag_Const.SI_Edited.ToString()) && (Get_Audit_Trail_SQL(DB_Event_Const.DB_PREUPDATE, Convert.ToInt64(i_udt_SI_Save_Capture[lngCnt].Deal_No), i_udt_SI_Save_Capture[lngCnt].DB_Entry_Key, ref strAuditSQL, strOpenCursSQL) == true)))
                        {
                            if ((objCon.ExecuteSQL(strAuditSQL) == false))
                            {
                                return false;
                            }
                        }
                    }
                    // Runs the INSERT or UPDATE held in strSQL only for inserted or edited rows.
                    // Rows with any other flag skip it but still go on to the post-audit and
                    // legacy-table steps.
                    if (((i_udt_SI_Save_Capture[lngCnt].Flag == SI_Flag_Const.SI_Inserted.ToString()) || (i_udt_SI_Save_Capture[lngCnt].Flag == SI_Flag_Const.SI_Edited.ToString())) && (objCon.ExecuteSQL(strSQL.ToString()) == false))
                    {
                        return false;
                    }

                    if ((EnableAttachAccountTrail.Trim().ToUpper() == "YES" || EnableAttachAccountTrail.Trim().ToUpper() == "Y"))
                    {
                        bool blnAuditRetVal = false;
                        blnAuditRetVal = false;
                        // The post-change audit uses the new Entry_Key for both inserts and edits,
                        // because the row now sits under that key. For other flags no audit SQL is
                        // built and nothing runs.
                        if ((i_udt_SI_Save_Capture[lngCnt].Flag == SI_Flag_Const.SI_Inserted.ToString()))
                        {
                            blnAuditRetVal = Get_Audit_Trail_SQL(DB_Event_Const.DB_INSERT, Convert.ToInt64(i_udt_SI_Save_Capture[lngCnt].Deal_No), i_udt_SI_Save_Capture[lngCnt].Entry_Key, ref strAuditSQL, strOpenCursSQL);
                        }
                        else if ((i_udt_SI_Save_Capture[lngCnt].Flag == SI_Flag_Const.SI_Edited.ToString()))
                        {
                            blnAuditRetVal = Get_Audit_Trail_SQL(DB_Event_Const.DB_POSTUPDATE, Convert.ToInt64(i_udt_SI_Save_Capture[lngCnt].Deal_No), i_udt_SI_Save_Capture[lngCnt].Entry_Key, ref strAuditSQL, strOpenCursSQL);
                        }
                        if ((blnAuditRetVal == true))
                        {
                            if ((objCon.ExecuteSQL(strAuditSQL) == false))
                            {
                                return false;
                            }
                        }
                    }

                    // The legacy Deals update runs only when both the string setting and the
                    // blnSaveInOldTable argument allow it. It is re-run for every captured row of
                    // the deal, with any flag, so the Deals columns reflect all rows saved so far.
                    if ((((SaveAccountsInOldTable.Trim().ToUpper() == "YES" || SaveAccountsInOldTable.Trim().ToUpper() == "Y")) & blnSaveInOldTable))
                    {
                        //Added New functionality to update the Account- DM area

                        strSQL = new System.Text.StringBuilder();
                        // Copies up to four account numbers from DealsAccounts into
                        // Deals.PI_Account1 to 4, matching OptionID to Deal_No. Each slot takes
                        // the row whose Action_Code is VE, NF, MO or MA, with Data_Type D and
                        // Action_No 1.
                        strSQL.AppendLine("UPDATE ").Append(PELRORIO_DBN.Instance().DCDDBName).Append("..Deals ").Append(DB_Com_Methods.WRLC()).Append("  SET PI_Account1 = DA1.AC_NO, ");
                        strSQL.AppendLine("PI_Account2 = DA2.AC_NO, ");
                        strSQL.AppendLine("PI_Account3 = DA3.AC_NO, ");
                        strSQL.AppendLine("PI_Account4 = DA4.AC_No ");
                        strSQL.AppendLine(" FROM ").Append(PELRORIO_DBN.Instance().DCDDBName).Append("..Deals ").Append(DB_Com_Methods.WNLC());
                        // Left outer joins leave a PI_Account column NULL when no row matches its
                        // action code, so a removed account clears the old value instead of
                        // keeping it.
                        strSQL.AppendLine(" Left Outer Join ").Append(PELRORIO_DBN.Instance().DCDDBName).Append("..DealsAccounts DA1 WITH(NOLOCK) on OptionID = DA1.Deal_No AND DA1.Action_Code = 'VE' AND DA1.Data_Type = 'D' AND DA1.Action_No = 1 ");
                        strSQL.AppendLine(" Left Outer Join ").Append(PELRORIO_DBN.Instance().DCDDBName).Append("..DealsAccounts DA2 WITH(NOLOCK) on OptionID = DA2.Deal_No AND DA2.Action_Code = 'NF' AND DA2.Data_Type = 'D' AND DA2.Action_No = 1 ");
                        strSQL.AppendLine(" Left Outer Join ").Append(PELRORIO_DBN.Instance().DCDDBName).Append("..DealsAccounts DA3 WITH(NOLOCK) on OptionID = DA3.Deal_No AND DA3.Action_Code = 'MO' AND DA3.Data_Type = 'D' AND DA3.Action_No = 1 ");
                        strSQL.AppendLine(" Left Outer Join ").Append(PELRORIO_DBN.Instance().DCDDBName).Append("..DealsAccounts DA4 WITH(NOLOCK) on OptionID = DA4.Deal_No AND DA4.Action_Code = 'MA' AND DA4.Data_Type = 'D' AND DA4.Action_No = 1 ");
                        strSQL.AppendLine(" Where OptionID = " + Convert.ToInt64(i_udt_SI_Save_Capture[lngCnt].Deal_No).ToString());
                        if ((objCon.ExecuteSQL(strSQL.ToString()) == false))
                        {
                            return false;
                        }
                    }
                }
                // Reached only when every statement for every row succeeded, or when the array
                // held nothing past index 0.
                return true;
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Turns any value into text for a single-quoted SQL literal. Convert.ToString gives an
        /// empty string for null, and each single quote is doubled, so O'Neil becomes O''Neil. The
        /// result must be wrapped in quotes by the caller.
        /// </summary>
        private static string EscapeSqlValue(object value)
        {
            return Convert.ToString(value).Replace("'", "''");
        }
    }
}
