/*
 * Reads and writes collateral/exposure mapping data in the common database. It lists mapping rows,
 * either alone or joined to their templates, and looks up templates, schemes, product classes,
 * column names and customer group IDs for callers. It also registers deals through stored
 * procedures and inserts, updates, bulk-saves or deletes mapping rows. Every method gets its own
 * accessor from the database factory, builds its SQL locally and returns the accessor's result, so
 * calls share no state and need no fixed order. Database names are spliced into the SQL text from
 * the configured name instance, while every caller-supplied value travels as a parameter.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Text;
using PelroRio.Service.UCPCollateralService.DataContract;

namespace PelroRio.Service.UCPCollateralService.DB_Provider
{
    /// <summary>
    /// Holds no fields, so every method stands alone and an instance can be created per call or
    /// reused without changing any result.
    /// </summary>
    internal class DB_UCPCollateral
    {
        /// <summary>
        /// Registers each note deal ID against a template by calling USP_Insert_ExposureDeals,
        /// USP_Insert_CollateralDeals, or both, depending on whether the upper-cased
        /// IsCollateralExposure is EXPOSURE, COLLATERAL or BOTH. Every call gets the same template,
        /// user, record-exists flag and mode, plus one deal ID. The return value reflects only the
        /// last ID processed: "101,102" with BOTH makes up to four procedure calls and returns true
        /// if both procedures succeeded for 102, whatever happened for 101.
        /// </summary>
        internal Boolean DB_Insert_ExposureDeals(string strNoteDealIDs, string strTemplateID, string IsCollateralExposure, string strUserID, string IsColEXPRecordExists, string strSimulationMode)
        {
            // Any exception thrown while splitting the IDs or calling the accessor is passed on to
            // the caller rather than turned into a false result.
            try
            {
                // One six-slot array is reused. Each branch overwrites all six slots before its
                // call, so no value left over from an earlier deal ID reaches the next call.
                IDbDataParameter[] commandParameters = new IDbDataParameter[6];
                SVCLib.Core.DB.IFINIQDBAccess  oDBManager = null;
                // Starts false. A mode string other than the three recognised values makes no
                // procedure call and returns false.
                Boolean Insert = false;
                // Accessor bound to the common database. Every stored procedure call in this
                // method goes through this one accessor.
                oDBManager = SVCLib.Core.DB.PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(SVCLib.Core.DB.DBN.CommonDBName);
                //Execute USP_Insert_ExposureDeals 
                if (strNoteDealIDs.Contains(","))
                {
                    // Only reached when the string contains a comma. Split does not trim or drop
                    // empty entries, so "101, 102" passes " 102" with its leading space, and
                    // "101,,102" passes an empty ID between the two. A null strNoteDealIDs fails
                    // earlier, on Contains, and the exception reaches the caller.
                    string[] noteDealIDList = strNoteDealIDs.Split(',');
                    noteDealIDList = new string[noteDealIDList.Count()];
                    noteDealIDList = strNoteDealIDs.Split(',');
                    Insert = false;
                    // Split always returns at least one element, so this block runs whenever the
                    // comma test above passed.
                    if (strNoteDealIDs.Split(',').Count() > 0)
                    {
                        // IDs are processed one at a time in the given order. A failure for one ID
                        // does not stop the loop, and each later ID overwrites Insert.
                        foreach (String sNoteDealIDs in noteDealIDList)
                        {
                            // The mode is checked again for every ID. A null mode throws here on
                            // the first iteration, before any procedure is called.
                            if (IsCollateralExposure.ToString().ToUpper() == "EXPOSURE")
                            {
                                // @NoteDealID carries only the current ID from the split list, not
                                // the whole comma-separated string.
                                commandParameters[0] = oDBManager.GetINParameter("@NoteDealID", sNoteDealIDs, DbType.String);
                                // All inputs are sent as DbType.String exactly as received, and
                                // none of them is validated or interpreted in this method.
                                commandParameters[1] = oDBManager.GetINParameter("@TemplateId", strTemplateID, DbType.String);
                                commandParameters[2] = oDBManager.GetINParameter("@User", strUserID, DbType.String);
                                // @RecordExists and @Mode pass the caller's flag and
                                // simulation-mode strings straight through to the procedure.
                                commandParameters[3] = oDBManager.GetINParameter("@RecordExists", IsColEXPRecordExists, DbType.String);
                                commandParameters[4] = oDBManager.GetINParameter("@Mode", strSimulationMode, DbType.String);
                                // Output parameter sized for 500 characters. Whatever the
                                // procedure writes to it is not read here.
                                commandParameters[5] = oDBManager.GetOUTParameter("@message", 500, DbType.String);
                                // The procedure's boolean result becomes this ID's outcome and
                                // replaces whatever an earlier ID left in Insert.
                                if (oDBManager.ExecuteStoredProc("USP_Insert_ExposureDeals", commandParameters))
                                {
                                    Insert = true;
                                }
                                else
                                {
                                    // A false here overwrites a true left by an earlier ID.
                                    Insert = false;
                                }
                            }
                            else if (IsCollateralExposure.ToString().ToUpper() == "COLLATERAL")
                            {
                                //Execute USP_Insert_CollateralDeals
                                commandParameters[0] = oDBManager.GetINParameter("@NoteDealID", sNoteDealIDs, DbType.String);
                                // Same parameter set as the exposure branch. Only the procedure
                                // name below differs.
                                commandParameters[1] = oDBManager.GetINParameter("@TemplateId", strTemplateID, DbType.String);
                                commandParameters[2] = oDBManager.GetINParameter("@User", strUserID, DbType.String);
                                commandParameters[3] = oDBManager.GetINParameter("@RecordExists", IsColEXPRecordExists, DbType.String);
                                commandParameters[4] = oDBManager.GetINParameter("@Mode", strSimulationMode, DbType.String);
                                commandParameters[5] = oDBManager.GetOUTParameter("@message", 500, DbType.String);
                                // Collateral-only mode never calls the exposure procedure.
                                if (oDBManager.ExecuteStoredProc("USP_Insert_CollateralDeals", commandParameters))
                                {
                                    Insert = true;
                                }
                                else
                                {
                                    // Overwrites any earlier result, the same way as the exposure
                                    // branch.
                                    Insert = false;
                                }
                            }
                            else if (IsCollateralExposure.ToString().ToUpper() == "BOTH")
                            {
                                // BOTH runs the exposure procedure first and calls the collateral
                                // procedure only if that call succeeded.
                                commandParameters[0] = oDBManager.GetINParameter("@NoteDealID", sNoteDealIDs, DbType.String);
                                commandParameters[1] = oDBManager.GetINParameter("@TemplateId", strTemplateID, DbType.String);
                                commandParameters[2] = oDBManager.GetINParameter("@User", strUserID, DbType.String);
                                commandParameters[3] = oDBManager.GetINParameter("@RecordExists", IsColEXPRecordExists, DbType.String);
                                commandParameters[4] = oDBManager.GetINParameter("@Mode", strSimulationMode, DbType.String);
                                commandParameters[5] = oDBManager.GetOUTParameter("@message", 500, DbType.String);
                                // A false result skips the collateral call for this ID and records
                                // false.
                                if (oDBManager.ExecuteStoredProc("USP_Insert_ExposureDeals", commandParameters))
                                {
                                    // The collateral call gets its own array of newly built
                                    // parameters, so it does not share parameter objects with the
                                    // exposure call just made.
                                    IDbDataParameter[] commandParameters1 = new IDbDataParameter[6];
                                    commandParameters1[0] = oDBManager.GetINParameter("@NoteDealID", sNoteDealIDs, DbType.String);
                                    commandParameters1[1] = oDBManager.GetINParameter("@TemplateId", strTemplateID, DbType.String);
                                    commandParameters1[2] = oDBManager.GetINParameter("@User", strUserID, DbType.String);
                                    commandParameters1[3] = oDBManager.GetINParameter("@RecordExists", IsColEXPRecordExists, DbType.String);
                                    commandParameters1[4] = oDBManager.GetINParameter("@Mode", strSimulationMode, DbType.String);
                                    commandParameters1[5] = oDBManager.GetOUTParameter("@message", 500, DbType.String);
                                    // Receives the same values as the exposure call, including the
                                    // same deal ID.
                                    if (oDBManager.ExecuteStoredProc("USP_Insert_CollateralDeals", commandParameters1))
                                    {
                                        // True only when both procedures succeeded for this ID.
                                        Insert = true;
                                    }
                                    else
                                    {
                                        // The exposure call already ran and is not undone here.
                                        // Insert reports false even though only the second step
                                        // failed.
                                        Insert = false;
                                    }
                                }
                                else
                                {
                                    // Exposure failed, so collateral was never attempted for this
                                    // ID.
                                    Insert = false;
                                }
                            }
                        }
                    }
                }
                else
                {
                    // No comma means the whole string is treated as one deal ID. This includes an
                    // empty string, which is passed on unchanged.
                    if (IsCollateralExposure.ToString().ToUpper() == "EXPOSURE")
                    {
                        // Here strNoteDealIDs itself is the single ID, so it is passed directly.
                        commandParameters[0] = oDBManager.GetINParameter("@NoteDealID", strNoteDealIDs, DbType.String);
                        commandParameters[1] = oDBManager.GetINParameter("@TemplateId", strTemplateID, DbType.String);
                        commandParameters[2] = oDBManager.GetINParameter("@User", strUserID, DbType.String);
                        commandParameters[3] = oDBManager.GetINParameter("@RecordExists", IsColEXPRecordExists, DbType.String);
                        commandParameters[4] = oDBManager.GetINParameter("@Mode", strSimulationMode, DbType.String);
                        commandParameters[5] = oDBManager.GetOUTParameter("@message", 500, DbType.String);
                        // With a single ID, this call's result is the method's result.
                        if (oDBManager.ExecuteStoredProc("USP_Insert_ExposureDeals", commandParameters))
                        {
                            Insert = true;
                        }
                        else
                        {
                            // The method returns false directly from this single call.
                            Insert = false;
                        }
                    }
                    else if (IsCollateralExposure.ToString().ToUpper() == "COLLATERAL")
                    {
                        //Execute USP_Insert_CollateralDeals
                        commandParameters[0] = oDBManager.GetINParameter("@NoteDealID", strNoteDealIDs, DbType.String);
                        // Same six parameters as the single-ID exposure branch.
                        commandParameters[1] = oDBManager.GetINParameter("@TemplateId", strTemplateID, DbType.String);
                        commandParameters[2] = oDBManager.GetINParameter("@User", strUserID, DbType.String);
                        commandParameters[3] = oDBManager.GetINParameter("@RecordExists", IsColEXPRecordExists, DbType.String);
                        commandParameters[4] = oDBManager.GetINParameter("@Mode", strSimulationMode, DbType.String);
                        commandParameters[5] = oDBManager.GetOUTParameter("@message", 500, DbType.String);
                        // Collateral-only path for a single ID.
                        if (oDBManager.ExecuteStoredProc("USP_Insert_CollateralDeals", commandParameters))
                        {
                            Insert = true;
                        }
                        else
                        {
                            // A single failed collateral call makes the method return false.
                            Insert = false;
                        }
                    }
                    else if (IsCollateralExposure.ToString().ToUpper() == "BOTH")
                    {
                        // Same exposure-then-collateral sequence as the loop's BOTH case, applied
                        // once.
                        commandParameters[0] = oDBManager.GetINParameter("@NoteDealID", strNoteDealIDs, DbType.String);
                        commandParameters[1] = oDBManager.GetINParameter("@TemplateId", strTemplateID, DbType.String);
                        commandParameters[2] = oDBManager.GetINParameter("@User", strUserID, DbType.String);
                        commandParameters[3] = oDBManager.GetINParameter("@RecordExists", IsColEXPRecordExists, DbType.String);
                        commandParameters[4] = oDBManager.GetINParameter("@Mode", strSimulationMode, DbType.String);
                        commandParameters[5] = oDBManager.GetOUTParameter("@message", 500, DbType.String);
                        // The collateral call below runs only if this exposure call succeeded.
                        if (oDBManager.ExecuteStoredProc("USP_Insert_ExposureDeals", commandParameters))
                        {
                            // Again a separately built array for the second procedure.
                            IDbDataParameter[] commandParameters1 = new IDbDataParameter[6];
                            commandParameters1[0] = oDBManager.GetINParameter("@NoteDealID", strNoteDealIDs, DbType.String);
                            commandParameters1[1] = oDBManager.GetINParameter("@TemplateId", strTemplateID, DbType.String);
                            commandParameters1[2] = oDBManager.GetINParameter("@User", strUserID, DbType.String);
                            commandParameters1[3] = oDBManager.GetINParameter("@RecordExists", IsColEXPRecordExists, DbType.String);
                            commandParameters1[4] = oDBManager.GetINParameter("@Mode", strSimulationMode, DbType.String);
                            commandParameters1[5] = oDBManager.GetOUTParameter("@message", 500, DbType.String);
                            // Success here, after a successful exposure call, is the only way BOTH
                            // returns true for a single ID.
                            if (oDBManager.ExecuteStoredProc("USP_Insert_CollateralDeals", commandParameters1))
                            {
                                Insert = true;
                            }
                            else
                            {
                                // Exposure ran but collateral failed, so false is returned without
                                // reversing the first call.
                                Insert = false;
                            }
                        }
                        else
                        {
                            // Exposure failed, so no collateral call is made.
                            Insert = false;
                        }
                    }

                }
                // Reached after every branch, including an unrecognised mode. It returns the last
                // outcome recorded.
                return Insert;
            }
            catch (Exception ex)
            {
                // Rethrows to the caller. No partial result is returned once an exception occurs.
                throw ex;
            }
        }

        #region  Fetch Data For Grid De

        /// <summary>
        /// Returns every mapping row joined to its template, so mapping values and template
        /// settings arrive in one table. The inner join drops mappings whose UEM_Template_ID has no
        /// Template_Master row. A BIT column named CHECK is set to 0 on every row and is read by
        /// ADO.NET as a false boolean. Rows are ordered by UEM_ID.
        /// </summary>
        internal DataTable DB_Fill_Grid()
        {
            try
            {
                // Fresh accessor on the common database, used once for this query.
                SVCLib.Core.DB.IFINIQDBAccess  oDBManager = SVCLib.Core.DB.PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(SVCLib.Core.DB.DBN.CommonDBName);
                // AppendLine puts each column on its own line. The comma inside each fragment is
                // what separates the columns.
                StringBuilder sbQuery = new StringBuilder();

                // The columns up to EXP_ExternalRef2 are the same list DB_GetGridData reads. Every
                // column is named without a table alias, so each name must exist in only one of
                // the two joined tables, or SQL Server rejects it as ambiguous.
                sbQuery.AppendLine("SELECT UEM_ID, ");
                sbQuery.AppendLine("       UEM_Template_ID, ");
                sbQuery.AppendLine("       UEM_Scheme, ");
                sbQuery.AppendLine("       UEM_Template, ");
                sbQuery.AppendLine("       UEM_Sub_Template_ID, ");
                sbQuery.AppendLine("       UEM_Product, ");
                sbQuery.AppendLine("       UEM_Link_No, ");
                sbQuery.AppendLine("       UEM_Deal_ID, ");
                sbQuery.AppendLine("       AccNo, ");
                sbQuery.AppendLine("       Customer_ID, ");
                sbQuery.AppendLine("       SysCode, ");
                sbQuery.AppendLine("       [Type], ");
                sbQuery.AppendLine("       Master_id, ");
                sbQuery.AppendLine("       Code, ");
                sbQuery.AppendLine("       Reference, ");
                sbQuery.AppendLine("       Currency, ");
                sbQuery.AppendLine("       Amount, ");
                // [Desc] is bracketed because DESC is a reserved word in T-SQL. [Type] above is
                // bracketed the same way.
                sbQuery.AppendLine("       [Desc], ");
                sbQuery.AppendLine("       ExchRate, ");
                sbQuery.AppendLine("       HKDEqvAmt, ");
                sbQuery.AppendLine("       Facility_Type, ");
                sbQuery.AppendLine("       LiquidYN, ");
                sbQuery.AppendLine("       Package_Number, ");
                sbQuery.AppendLine("       Date1, ");
                sbQuery.AppendLine("       Date2, ");
                sbQuery.AppendLine("       Date3, ");
                sbQuery.AppendLine("       Date4, ");
                sbQuery.AppendLine("       Num1, ");
                sbQuery.AppendLine("       Num2, ");
                sbQuery.AppendLine("       Num3, ");
                sbQuery.AppendLine("       Num4, ");
                sbQuery.AppendLine("       Num5, ");
                sbQuery.AppendLine("       Num6, ");
                sbQuery.AppendLine("       Num7, ");
                sbQuery.AppendLine("       Num8, ");
                sbQuery.AppendLine("       Num9, ");
                sbQuery.AppendLine("       Num10, ");
                sbQuery.AppendLine("       Char1, ");
                sbQuery.AppendLine("       Char2, ");
                sbQuery.AppendLine("       Char3, ");
                sbQuery.AppendLine("       Char4, ");
                sbQuery.AppendLine("       Char5, ");
                sbQuery.AppendLine("       Char6, ");
                sbQuery.AppendLine("       Char7, ");
                sbQuery.AppendLine("       Char8, ");
                sbQuery.AppendLine("       Char9, ");
                sbQuery.AppendLine("       Char10, ");
                sbQuery.AppendLine("       EXP_IM, ");
                sbQuery.AppendLine("       EXP_MM, ");
                sbQuery.AppendLine("       EXP_CM, ");
                sbQuery.AppendLine("       EXP_Initial_FCY, ");
                sbQuery.AppendLine("       EXP_Initial_HKD, ");
                sbQuery.AppendLine("       EXP_Maintenance_FCY, ");
                sbQuery.AppendLine("       EXP_Maintenance_HKD, ");
                sbQuery.AppendLine("       EXP_Close_FCY, ");
                sbQuery.AppendLine("       EXP_Close_HKD, ");
                sbQuery.AppendLine("       EXP_RemainingTenor, ");
                sbQuery.AppendLine("       EXP_RemainingNotional, ");
                sbQuery.AppendLine("       EXP_MTMCurrency, ");
                sbQuery.AppendLine("       EXP_MTMAmount, ");
                sbQuery.AppendLine("       EXP_MTMRevaluationTime, ");
                sbQuery.AppendLine("       EXP_ProductIdentifier, ");
                sbQuery.AppendLine("       COL_SSIAccountNo, ");
                sbQuery.AppendLine("       EXP_ExternalRef1, ");
                sbQuery.AppendLine("       EXP_ExternalRef2, ");
                // Template_Id always equals UEM_Template_ID on the same row, because the join
                // condition requires it.
                sbQuery.AppendLine("       Template_Id, ");
                sbQuery.AppendLine("       Template_Code, ");
                sbQuery.AppendLine("       Template_Name, ");
                sbQuery.AppendLine("       Template_Prefix, ");
                sbQuery.AppendLine("       HedgingType, ");
                sbQuery.AppendLine("       Beneficiary, ");
                sbQuery.AppendLine("       Misc1, ");
                sbQuery.AppendLine("       Misc2, ");
                sbQuery.AppendLine("       Misc4, ");
                sbQuery.AppendLine("       Misc5, ");
                sbQuery.AppendLine("       Created_By, ");
                sbQuery.AppendLine("       Created_At, ");
                sbQuery.AppendLine("       Acknowledge_By, ");
                sbQuery.AppendLine("       Acknowledge_At, ");
                sbQuery.AppendLine("       Display_YN, ");
                sbQuery.AppendLine("       Template_Longname, ");
                sbQuery.AppendLine("       UCP_CollaterExposure, ");
                sbQuery.AppendLine("       UCP_CollaterExposureType, ");
                sbQuery.AppendLine("       NP_Prefix, ");
                sbQuery.AppendLine("       Visual, ");
                sbQuery.AppendLine("       TM_Scheme_Code, ");
                sbQuery.AppendLine("       Template_Asset_Class, ");
                sbQuery.AppendLine("       Product_Display_Name, ");
                sbQuery.AppendLine("       Payoff_SQL, ");
                sbQuery.AppendLine("       Payoff_SQL2, ");
                sbQuery.AppendLine("       Pricelist_YN, ");
                sbQuery.AppendLine("       Alternate_Remark, ");
                sbQuery.AppendLine("       Account_No, ");
                sbQuery.AppendLine("       Alternate_Remark1, ");
                sbQuery.AppendLine("       Alternate_Remark2, ");
                sbQuery.AppendLine("       Alternate_Remark3, ");
                sbQuery.AppendLine("       Alternate_Remark4, ");
                sbQuery.AppendLine("       Alternate_Remark5, ");
                sbQuery.AppendLine("       Alternate_Remark6, ");
                sbQuery.AppendLine("       Call_CoreBankYN, ");
                sbQuery.AppendLine("       Client_only, ");
                sbQuery.AppendLine("       ClientBuy, ");
                sbQuery.AppendLine("       ClientLeg, ");
                sbQuery.AppendLine("       ClientSell, ");
                sbQuery.AppendLine("       CloseoutPriority, ");
                sbQuery.AppendLine("       Control_type, ");
                sbQuery.AppendLine("       FX_YN, ");
                sbQuery.AppendLine("       Hold_Fund_Share, ");
                sbQuery.AppendLine("       Layout_Size, ");
                sbQuery.AppendLine("       Layout_Style, ");
                sbQuery.AppendLine("       layoutSequence, ");
                sbQuery.AppendLine("       Lot_Size_Display_String, ");
                sbQuery.AppendLine("       MarketBuy, ");
                sbQuery.AppendLine("       MarketLeg, ");
                sbQuery.AppendLine("       MarketSell, ");
                sbQuery.AppendLine("       Price_Yield_Calc_YN, ");
                sbQuery.AppendLine("       Product_Catalogue_YN, ");
                sbQuery.AppendLine("       Product_FinderYN, ");
                sbQuery.AppendLine("       RELN_YN, ");
                sbQuery.AppendLine("       SaveChild_YN, ");
                sbQuery.AppendLine("       Scheme_For_Docgen_Only, ");
                sbQuery.AppendLine("       Series_No_Prefix, ");
                sbQuery.AppendLine("       Settlement_Bank, ");
                sbQuery.AppendLine("       ShowClientGrid, ");
                sbQuery.AppendLine("       TM_HedgingPointShift, ");
                sbQuery.AppendLine("       UCP_DbName, ");
                sbQuery.AppendLine("       UCP_Schema, ");
                sbQuery.AppendLine("       UCP_TableName, ");
                sbQuery.AppendLine("       UCP_To_Docgen_EXE, ");
                sbQuery.AppendLine("       Buying_denomination, ");
                sbQuery.AppendLine("       Selling_denomination, ");
                sbQuery.AppendLine("       What_If_Prefix, ");
                sbQuery.AppendLine("       IsDocGenConfoWithTermsheet, ");
                sbQuery.AppendLine("       Template_Mapping, ");
                sbQuery.AppendLine("       FixingCurrency, ");
                sbQuery.AppendLine("       IntermediateCurrency, ");
                sbQuery.AppendLine("       SettlementCurrency, ");
                sbQuery.AppendLine("       Basket_Size, ");
                sbQuery.AppendLine("       WFLURL, ");
                sbQuery.AppendLine("       PRDURL, ");
                sbQuery.AppendLine("       Rule_Engine_Indicator, ");
                sbQuery.AppendLine("       TM_HideMarketLeg, ");
                sbQuery.AppendLine("       DealEntryControlSequence, ");
                sbQuery.AppendLine("       DealEntryControlsVisibility, ");
                sbQuery.AppendLine("       Max_Client_Legs, ");
                // The last column has no trailing comma, so adding a column after it needs a comma
                // here. The Cast gives the flag a BIT type, which ADO.NET reads as Boolean.
                sbQuery.AppendLine("       Cast(0 AS BIT) AS [CHECK] ");
                // The database name is spliced in as text in the two-dot form, which resolves to
                // the default schema. NOLOCK reads without shared locks, so rows from uncommitted
                // transactions can appear.
                sbQuery.AppendLine("FROM   " + PelroRio.SVCLib.Core.DB.PELRORIO_DBN.Instance().CommonDBName + "..UCP_TO_Exposure_Mapping UEM WITH(NOLOCK) ");
                sbQuery.AppendLine("       JOIN " + PelroRio.SVCLib.Core.DB.PELRORIO_DBN.Instance().CommonDBName + "..Template_Master TM WITH(nolock) ");
                // The join key that pairs each mapping row with exactly the template it names.
                sbQuery.AppendLine("         ON UEM.UEM_Template_ID = TM.Template_id ");
                // Sorting by UEM_ID keeps the grid's row order stable between loads.
                sbQuery.AppendLine("ORDER  BY UEM_ID ");
                // No parameters are needed, because no caller value enters this query.
                return oDBManager.GetDataTable(sbQuery.ToString());

            }
            catch (Exception ex)
            {
                throw ex;
            }

        }

        /// <summary>
        /// Returns UCP_CollaterExposure for one template as text. It returns an empty string when
        /// no row matches, when the table is null, or when the stored value is NULL. Only the first
        /// row is read, so if several rows share a Template_Id, one of them is returned.
        /// </summary>
        internal string DB_Get_CollateralExposure(string strTemplateID)
        {
            try
            {
                // Uses the common database, where Template_Master is read.
                SVCLib.Core.DB.IFINIQDBAccess  oDBManager = SVCLib.Core.DB.PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(SVCLib.Core.DB.DBN.CommonDBName);
                StringBuilder sbQuery = new StringBuilder();
                // Fragments are joined with Append, so the space at the end of each fragment
                // separates the clauses.
                sbQuery.Append("SELECT UCP_CollaterExposure ");
                sbQuery.Append("FROM " + PelroRio.SVCLib.Core.DB.PELRORIO_DBN.Instance().CommonDBName + "..Template_Master WITH(NOLOCK)");
                sbQuery.Append("WHERE  Template_Id = @TemplateId ");
                // A null template ID is sent as an empty string, which matches only a row whose
                // Template_Id is empty.
                IDbDataParameter[] cmdParams = new IDbDataParameter[] { oDBManager.GetINParameter("@TemplateId", strTemplateID ?? "", DbType.String) };
                DataTable dtResult = oDBManager.GetDataTable(sbQuery.ToString(), cmdParams);
                // Checks for a null table, no rows and a NULL value, in that order, before
                // converting. Any of these falls through to the empty-string return.
                if (dtResult != null && dtResult.Rows.Count > 0 && dtResult.Rows[0][0] != DBNull.Value)
                {
                    // ToString turns whatever type the column holds into text.
                    return dtResult.Rows[0][0].ToString();
                }
                // An empty string is the single "not found" value. Callers cannot tell a missing
                // template from a NULL setting.
                return "";
            }
            catch (Exception ex)
            {
                throw ex;
            }


        }

        /// <summary>
        /// Lists Product_Id and Product_Name for the product classes whose Product_Document_Type is
        /// one of the two codes in the filter, sorted by Product_Name.
        /// </summary>
        internal DataTable DB_GetProductClass()
        {
            SVCLib.Core.DB.IFINIQDBAccess  dbAccessor = SVCLib.Core.DB.PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(SVCLib.Core.DB.DBN.CommonDBName);
            StringBuilder commandText = new StringBuilder();

            try
            {
                commandText = new StringBuilder();
                // The text returned by WNLC() is appended directly after the table name, before
                // the WHERE clause.
                commandText.Append(" Select Product_Id,Product_Name from ").Append(PelroRio.SVCLib.Core.DB.PELRORIO_DBN.Instance().CommonDBName).Append("..Product_Class").Append(SVCLib.Core.DB.DB_Com_Methods.WNLC());
                // The leading space keeps Where apart from the text appended just before it.
                commandText.AppendLine(" Where Product_Document_Type in ('UCPQEN','OPSTRP') order by Product_Name ");
                
                // The query runs through this accessor, on the common database.
                SVCLib.Core.DB.IFINIQDBAccess  oDBManager = SVCLib.Core.DB.PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(SVCLib.Core.DB.DBN.CommonDBName);
                // An empty list converts to a zero-length IDbDataParameter array, because this
                // query takes no parameters.
                ArrayList cmdParams = new ArrayList();
                return oDBManager.GetDataTable(commandText.ToString(), cmdParams.ToArray(typeof(IDbDataParameter)) as IDbDataParameter[]);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                // Clearing the local builder has no effect on the table already being returned.
                commandText = null;
            }
        }

        #endregion

        /// <summary>
        /// Lists active schemes with their product class name, ID and PC_Misc1, joined where the
        /// scheme's Misc2 equals Product_Id. ModuleId "ALL" returns every active scheme. Any other
        /// value filters to that Misc2 value, and a null ModuleId is sent as an empty string.
        /// Results are ordered by Scheme_Name.
        /// </summary>
        internal DataTable DB_Scheme_Column(string ModuleId)
        {
            try
            {
                SVCLib.Core.DB.IFINIQDBAccess  oDBManager = SVCLib.Core.DB.PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(SVCLib.Core.DB.DBN.CommonDBName);
                StringBuilder sbQuery = new StringBuilder();
                // An ArrayList collects the parameters because their number depends on ModuleId:
                // zero or one.
                ArrayList cmdParams = new ArrayList();
                sbQuery.Append("SELECT Scheme_Code,");
                sbQuery.Append("       Scheme_Alias, ");
                sbQuery.Append("       Scheme_Name,");
                sbQuery.Append("       Product_Name,");
                sbQuery.Append("       Product_Id,");
                sbQuery.Append("       PC_Misc1 ");
                // The schemes table is joined to Product_Class, so a scheme without a matching
                // Product_Class row is left out.
                sbQuery.Append("FROM " + PelroRio.SVCLib.Core.DB.PELRORIO_DBN.Instance().CommonDBName + "..Scheme_Codes SC WITH(NOLOCK)");
                sbQuery.Append("       INNER JOIN " + PelroRio.SVCLib.Core.DB.PELRORIO_DBN.Instance().CommonDBName + "..Product_Class PC WITH(NOLOCK)");
                sbQuery.Append("               ON SC.Misc2 = PC.Product_Id ");
                // Fragments are joined with Append, so the whitespace at the start or end of each
                // piece keeps the keywords apart.
                sbQuery.Append("WHERE  Active_YN = 'Y' ");
                // The comparison is case-sensitive: "all" is treated as a module ID, not as the
                // no-filter value.
                if (ModuleId != "ALL")
                {
                    // AppendLine ends this clause with a line break, which keeps the parameter
                    // name apart from the ORDER BY that follows. With Append alone the text would
                    // run together as @ModuleIdORDER.
                    sbQuery.AppendLine("and SC.Misc2=@ModuleId");
                    // The parameter is added only together with its clause, so the SQL
                    // placeholders and the array always match.
                    cmdParams.Add(oDBManager.GetINParameter("@ModuleId", ModuleId ?? "", DbType.String));
                }
                sbQuery.Append("ORDER  BY Scheme_Name ");
                // When no filter was added, the list is empty and a zero-length array is passed.
                return oDBManager.GetDataTable(sbQuery.ToString(), cmdParams.ToArray(typeof(IDbDataParameter)) as IDbDataParameter[]);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Returns Template_Id, Template_Code, Template_Name and TM_AppUserName (as AppUserName)
        /// for templates whose Beneficiary is one of the two listed codes, ordered by name. An
        /// empty schemeCode returns all such templates. Any other value keeps only those linked to
        /// that scheme through an active Scheme_Template row.
        /// </summary>
        internal DataTable DB_Fill_Template(string schemeCode)
        {
            try
            {
                SVCLib.Core.DB.IFINIQDBAccess  oDBManager = SVCLib.Core.DB.PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(SVCLib.Core.DB.DBN.CommonDBName);
                StringBuilder sbQuery = new StringBuilder();
                // Zero-length parameter array for the unfiltered query. It is replaced below only
                // when a scheme code is given.
                IDbDataParameter[] cmdParams = new IDbDataParameter[0];


                // Only the exact empty string selects the unfiltered query. A null schemeCode does
                // not equal "" and takes the filtered branch.
                if (schemeCode == "")
                {
                    // Both branches select the same four columns with the same aliases, so callers
                    // get one table shape either way.
                    sbQuery.Append("SELECT TM.Template_Id   AS [Template_Id], ");
                    sbQuery.Append("       TM.Template_Code AS [Template_Code], ");
                    sbQuery.Append("       TM.Template_Name AS [Template_Name], ");
                    sbQuery.Append("       TM.TM_AppUserName as [AppUserName] ");
                    sbQuery.Append("FROM   " + PelroRio.SVCLib.Core.DB.PELRORIO_DBN.Instance().CommonDBName + "..Template_Master TM WITH(NOLOCK) ");
                    // The Beneficiary filter appears in both branches, so a scheme link never
                    // brings in a template outside the two codes.
                    sbQuery.Append("WHERE  TM.Beneficiary IN ( 'SNDOCG', 'PPDOCG' ) ");
                    sbQuery.Append("ORDER  BY Template_Name ");
                }
                else
                {
                    sbQuery.Append("SELECT TM.Template_Id   AS [Template_Id], ");
                    sbQuery.Append("       TM.Template_Code AS [Template_Code], ");
                    sbQuery.Append("       TM.Template_Name AS [Template_Name], ");
                    sbQuery.Append("       TM.TM_AppUserName as [AppUserName] ");
                    // The tables are listed with a comma. The Template_ID condition in WHERE does
                    // the joining.
                    sbQuery.Append("FROM   " + PelroRio.SVCLib.Core.DB.PELRORIO_DBN.Instance().CommonDBName + "..Template_Master TM WITH(NOLOCK), ");
                    sbQuery.Append("       " + PelroRio.SVCLib.Core.DB.PELRORIO_DBN.Instance().CommonDBName + "..Scheme_Template ST WITH(NOLOCK) ");
                    sbQuery.Append("WHERE  TM.Template_ID = ST.ST_Template_ID ");
                    sbQuery.Append("       AND ST_Scheme_Code = @SchemeCode ");
                    // Only active scheme-to-template links count. An inactive link hides the
                    // template from this scheme's list.
                    sbQuery.Append("       AND ST.ActiveYN_Flag = 'Y' ");
                    sbQuery.Append("       AND TM.Beneficiary IN ( 'SNDOCG', 'PPDOCG' ) ");
                    sbQuery.Append("ORDER  BY Template_Name ");
                    // The scheme code goes in as a parameter matching @SchemeCode in the text
                    // above.
                    cmdParams = new IDbDataParameter[] { oDBManager.GetINParameter("@SchemeCode", schemeCode, DbType.String) };
                }
                // Gets either the empty array or the one-element array, matching whichever query
                // text was built.
                return oDBManager.GetDataTable(sbQuery.ToString(), cmdParams);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        //from backend save function

        internal bool DB_Insert_Field_Mapping(FieldsMappingColumn_old SaveAliasMasterData)
        {
            // Saves one mapping row. UEM_ID 0 runs an INSERT of a new row, and any other UEM_ID
            // runs an UPDATE of the row with that ID. The accessor's ExecuteSQL result is
            // returned.
            try
            {
                SVCLib.Core.DB.IFINIQDBAccess  oDBManager = null;
                // Accessor on the common database, where UCP_TO_Exposure_Mapping lives.
                oDBManager = SVCLib.Core.DB.PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(SVCLib.Core.DB.DBN.CommonDBName);
                bool isSave = false;
                StringBuilder sbQuery = new StringBuilder();

                // Zero is the only new-row marker. A non-zero UEM_ID that matches no row runs an
                // UPDATE that changes nothing.
                if (SaveAliasMasterData.UEM_ID == 0)
                {

                    // Each SqlParameter is built from a name and a value, so its SQL type is
                    // inferred from the value's runtime type. Every name must match a placeholder
                    // in the INSERT text below. Adding a column means adding it here, in the
                    // column list and in the VALUES list, all in step.
                    IDbDataParameter[] prms = new SqlParameter[] 
                                {
                                    new SqlParameter("@UEM_Template_ID",SaveAliasMasterData.UEM_Template_ID),
                                    new SqlParameter("@UEM_Scheme",SaveAliasMasterData.UEM_Scheme),
                                    new SqlParameter("@UEM_Template",SaveAliasMasterData.UEM_Template),
                                    new SqlParameter("@UEM_sub_template_ID",SaveAliasMasterData.UEM_Sub_Template_ID),
                                    new SqlParameter("@UEM_PRoduct",SaveAliasMasterData.UEM_Product),
                                    new SqlParameter("@UEM_Link_NO",SaveAliasMasterData.UEM_Link_No),
                                    new SqlParameter("@UEM_Deal_ID",SaveAliasMasterData.UEM_Deal_ID),
                                    new SqlParameter("@AccNO",SaveAliasMasterData.AccNo),
                                    new SqlParameter("@Customer_ID",SaveAliasMasterData.Customer_ID),
                                    new SqlParameter("@Syscode",SaveAliasMasterData.SysCode),
                                    new SqlParameter("@TYPE",SaveAliasMasterData.Type),
                                    new SqlParameter("@Master_Id",SaveAliasMasterData.Master_id),
                                    new SqlParameter("@Code",SaveAliasMasterData.Code),
                                    new SqlParameter("@Reference",SaveAliasMasterData.Reference),
                                    new SqlParameter("@Currency",SaveAliasMasterData.Currency),
                                    new SqlParameter("@Amount",SaveAliasMasterData.Amount),
                                    new SqlParameter("@Desc",SaveAliasMasterData.Desc),
                                    new SqlParameter("@ExchRate",SaveAliasMasterData.ExchRate),
                                    new SqlParameter("@HKDEqvAmt",SaveAliasMasterData.HKDEqvAmt),
                                    new SqlParameter("@Facility_Type",SaveAliasMasterData.Facility_Type),
                                    new SqlParameter("@LiquidYN",SaveAliasMasterData.LiquidYN),
                                    new SqlParameter("@Package_Number",SaveAliasMasterData.Package_Number),
                                    new SqlParameter("@Date1",SaveAliasMasterData.Date1),
                                    new SqlParameter("@Date2",SaveAliasMasterData.Date2),
                                    new SqlParameter("@Date3",SaveAliasMasterData.Date3),
                                    new SqlParameter("@Date4",SaveAliasMasterData.Date4),
                                    new SqlParameter("@Num1",SaveAliasMasterData.Num1),
                                    new SqlParameter("@NUM2",SaveAliasMasterData.Num2),
                                    new SqlParameter("@Num3",SaveAliasMasterData.Num3),
                                    new SqlParameter("@Num4",SaveAliasMasterData.Num4),
                                    new SqlParameter("@NUM5",SaveAliasMasterData.Num5),
                                    new SqlParameter("@Num6",SaveAliasMasterData.Num6),
                                    new SqlParameter("@Num7",SaveAliasMasterData.Num7),
                                    new SqlParameter("@NUM8",SaveAliasMasterData.Num8),
                                    new SqlParameter("@Num9",SaveAliasMasterData.Num9),
                                    new SqlParameter("@Num10",SaveAliasMasterData.Num10),
                                    new SqlParameter("@Char1",SaveAliasMasterData.Char1),
                                    new SqlParameter("@Char2",SaveAliasMasterData.Char2),
                                    new SqlParameter("@Char3",SaveAliasMasterData.Char3),
                                    new SqlParameter("@Char4",SaveAliasMasterData.Char4),
                                    new SqlParameter("@Char5",SaveAliasMasterData.Char5),
                                    new SqlParameter("@Char6",SaveAliasMasterData.Char6),
                                    new SqlParameter("@Char7",SaveAliasMasterData.Char7),
                                    new SqlParameter("@Char8",SaveAliasMasterData.Char8),
                                    new SqlParameter("@Char9",SaveAliasMasterData.Char9),
                                    new SqlParameter("@Char10",SaveAliasMasterData.Char10),
                                    new SqlParameter("@EXP_IM",SaveAliasMasterData.EXP_IM),
                                    new SqlParameter("@EXP_MM",SaveAliasMasterData.EXP_MM),
                                    new SqlParameter("@EXP_CM",SaveAliasMasterData.EXP_CM),
                                    new SqlParameter("@EXP_Initial_FCY",SaveAliasMasterData.EXP_Initial_FCY),
                                    new SqlParameter("@EXP_Initial_HKD",SaveAliasMasterData.EXP_Initial_HKD),
                                    new SqlParameter("@EXP_Maintenance_FCY",SaveAliasMasterData.EXP_Maintenance_FCY),
                                    new SqlParameter("@EXP_Maintenance_HKD",SaveAliasMasterData.EXP_Maintenance_HKD),
                                    new SqlParameter("@EXP_Close_FCY",SaveAliasMasterData.EXP_Close_FCY),
                                    new SqlParameter("@EXP_Close_HKD",SaveAliasMasterData.EXP_Close_HKD),
                                    new SqlParameter("@EXP_RemainingTenor",SaveAliasMasterData.EXP_RemainingTenor),
                                    new SqlParameter("@EXP_RemainingNotional",SaveAliasMasterData.EXP_RemainingNotional),
                                    new SqlParameter("@EXP_MTMCurrency",SaveAliasMasterData.EXP_MTMCurrency),
                                    new SqlParameter("@EXP_MTMAmount",SaveAliasMasterData.EXP_MTMAmount),
                                    new SqlParameter("@EXP_MTMRevaluationTime",SaveAliasMasterData.EXP_MTMRevaluationTime),
                                    new SqlParameter("@EXP_ProductIdentifier",SaveAliasMasterData.EXP_ProductIdentifier),
                                    new SqlParameter("@COL_SSIAccountNo",SaveAliasMasterData.COL_SSIAccountNo),
                                    new SqlParameter("@EXP_ExternalRef1",SaveAliasMasterData.EXP_ExternalRef1),
                                    new SqlParameter("@EXP_ExternalRef2",SaveAliasMasterData.EXP_ExternalRef2)
                                };

                    // ROWLOCK asks SQL Server for row-level locks on this insert. UEM_ID is not in
                    // the column list, so this statement does not set it.
                    sbQuery.AppendLine(" INSERT INTO " + PelroRio.SVCLib.Core.DB.PELRORIO_DBN.Instance().CommonDBName + "..UCP_TO_Exposure_Mapping WITH (ROWLOCK)  ");
                    sbQuery.AppendLine("     (UEM_Template_ID,   ");
                    sbQuery.AppendLine("      UEM_Scheme,   ");
                    sbQuery.AppendLine("      UEM_Template,   ");
                    sbQuery.AppendLine("      UEM_sub_template_ID,   ");
                    sbQuery.AppendLine("      UEM_PRoduct,   ");
                    sbQuery.AppendLine("      UEM_Link_NO,   ");
                    sbQuery.AppendLine("      UEM_Deal_ID , ");
                    sbQuery.AppendLine("      AccNO,   ");
                    sbQuery.AppendLine("      Customer_ID,   ");
                    sbQuery.AppendLine("      Syscode,   ");
                    sbQuery.AppendLine("      [TYPE],   ");
                    sbQuery.AppendLine("      Master_Id,   ");
                    sbQuery.AppendLine("      Code,   ");
                    sbQuery.AppendLine("      Reference,   ");
                    sbQuery.AppendLine("      Currency,   ");
                    sbQuery.AppendLine("      Amount,   ");
                    sbQuery.AppendLine("      [Desc],   ");
                    sbQuery.AppendLine("      ExchRate,   ");
                    sbQuery.AppendLine("      HKDEqvAmt,   ");
                    sbQuery.AppendLine("      Facility_Type,   ");
                    sbQuery.AppendLine("      LiquidYN,   ");
                    sbQuery.AppendLine("      Package_Number,   ");
                    sbQuery.AppendLine("      Date1,   ");
                    sbQuery.AppendLine("      Date2,   ");
                    sbQuery.AppendLine("      Date3,   ");
                    sbQuery.AppendLine("      Date4,   ");
                    sbQuery.AppendLine("      Num1,   ");
                    sbQuery.AppendLine("      NUM2,   ");
                    sbQuery.AppendLine("      Num3,   ");
                    sbQuery.AppendLine("      Num4,   ");
                    sbQuery.AppendLine("      NUM5,   ");
                    sbQuery.AppendLine("      Num6,   ");
                    sbQuery.AppendLine("      Num7,   ");
                    sbQuery.AppendLine("      NUM8,   ");
                    sbQuery.AppendLine("      Num9,   ");
                    sbQuery.AppendLine("      Num10,   ");
                    sbQuery.AppendLine("      Char1,   ");
                    sbQuery.AppendLine("      Char2,   ");
                    sbQuery.AppendLine("      Char3,   ");
                    sbQuery.AppendLine("      Char4,   ");
                    sbQuery.AppendLine("      Char5,   ");
                    sbQuery.AppendLine("      Char6,   ");
                    sbQuery.AppendLine("      Char7,   ");
                    sbQuery.AppendLine("      Char8,   ");
                    sbQuery.AppendLine("      Char9,   ");
                    // From Char10 on, the comma moves to the start of each line. The column list
                    // and the VALUES list pair up by position, so both must keep the same order.
                    sbQuery.AppendLine("      Char10   ");
                    sbQuery.AppendLine("      ,EXP_IM   ");
                    sbQuery.AppendLine("      ,EXP_MM   ");
                    sbQuery.AppendLine("      ,EXP_CM   ");
                    sbQuery.AppendLine("      ,EXP_Initial_FCY   ");
                    sbQuery.AppendLine("      ,EXP_Initial_HKD   ");
                    sbQuery.AppendLine("      ,EXP_Maintenance_FCY   ");
                    sbQuery.AppendLine("      ,EXP_Maintenance_HKD   ");
                    sbQuery.AppendLine("      ,EXP_Close_FCY   ");
                    sbQuery.AppendLine("      ,EXP_Close_HKD   ");
                    sbQuery.AppendLine("      ,EXP_RemainingTenor   ");
                    sbQuery.AppendLine("      ,EXP_RemainingNotional   ");
                    sbQuery.AppendLine("      ,EXP_MTMCurrency   ");
                    sbQuery.AppendLine("      ,EXP_MTMAmount   ");
                    sbQuery.AppendLine("      ,EXP_MTMRevaluationTime   ");
                    sbQuery.AppendLine("      ,EXP_ProductIdentifier   ");
                    sbQuery.AppendLine("      ,COL_SSIAccountNo   ");
                    sbQuery.AppendLine("      ,EXP_ExternalRef1   ");
                    sbQuery.AppendLine("      ,EXP_ExternalRef2   ");
                    sbQuery.AppendLine("      )   ");
                    // Each placeholder below fills the column in the same position in the list
                    // above.
                    sbQuery.AppendLine(" VALUES  ( ");
                    sbQuery.AppendLine("     @UEM_Template_ID,   ");
                    sbQuery.AppendLine("      @UEM_Scheme,   ");
                    sbQuery.AppendLine("      @UEM_Template,   ");
                    sbQuery.AppendLine("      @UEM_sub_template_ID,   ");
                    sbQuery.AppendLine("      @UEM_PRoduct,   ");
                    sbQuery.AppendLine("      @UEM_Link_NO,   ");
                    sbQuery.AppendLine("      @UEM_Deal_ID , ");
                    sbQuery.AppendLine("      @AccNO,   ");
                    sbQuery.AppendLine("      @Customer_ID,   ");
                    sbQuery.AppendLine("      @Syscode,   ");
                    sbQuery.AppendLine("      @TYPE,   ");
                    sbQuery.AppendLine("      @Master_Id,   ");
                    sbQuery.AppendLine("      @Code,   ");
                    sbQuery.AppendLine("      @Reference,   ");
                    sbQuery.AppendLine("      @Currency,   ");
                    sbQuery.AppendLine("      @Amount,   ");
                    sbQuery.AppendLine("      @Desc,   ");
                    sbQuery.AppendLine("      @ExchRate,   ");
                    sbQuery.AppendLine("      @HKDEqvAmt,   ");
                    sbQuery.AppendLine("      @Facility_Type,   ");
                    sbQuery.AppendLine("      @LiquidYN,   ");
                    sbQuery.AppendLine("      @Package_Number,   ");
                    sbQuery.AppendLine("      @Date1,   ");
                    sbQuery.AppendLine("      @Date2,   ");
                    sbQuery.AppendLine("      @Date3,   ");
                    sbQuery.AppendLine("      @Date4,   ");
                    sbQuery.AppendLine("      @Num1,   ");
                    sbQuery.AppendLine("      @NUM2,   ");
                    sbQuery.AppendLine("      @Num3,   ");
                    sbQuery.AppendLine("      @Num4,   ");
                    sbQuery.AppendLine("      @NUM5,   ");
                    sbQuery.AppendLine("      @Num6,   ");
                    sbQuery.AppendLine("      @Num7,   ");
                    sbQuery.AppendLine("      @NUM8,   ");
                    sbQuery.AppendLine("      @Num9,   ");
                    sbQuery.AppendLine("      @Num10,   ");
                    sbQuery.AppendLine("      @Char1,   ");
                    sbQuery.AppendLine("      @Char2,   ");
                    sbQuery.AppendLine("      @Char3,   ");
                    sbQuery.AppendLine("      @Char4,   ");
                    sbQuery.AppendLine("      @Char5,   ");
                    sbQuery.AppendLine("      @Char6,   ");
                    sbQuery.AppendLine("      @Char7,   ");
                    sbQuery.AppendLine("      @Char8,   ");
                    sbQuery.AppendLine("      @Char9,   ");
                    sbQuery.AppendLine("      @Char10   ");
                    sbQuery.AppendLine("      ,@EXP_IM   ");
                    sbQuery.AppendLine("      ,@EXP_MM   ");
                    sbQuery.AppendLine("      ,@EXP_CM   ");
                    sbQuery.AppendLine("      ,@EXP_Initial_FCY   ");
                    sbQuery.AppendLine("      ,@EXP_Initial_HKD   ");
                    sbQuery.AppendLine("      ,@EXP_Maintenance_FCY   ");
                    sbQuery.AppendLine("      ,@EXP_Maintenance_HKD   ");
                    sbQuery.AppendLine("      ,@EXP_Close_FCY   ");
                    sbQuery.AppendLine("      ,@EXP_Close_HKD   ");
                    sbQuery.AppendLine("      ,@EXP_RemainingTenor   ");
                    sbQuery.AppendLine("      ,@EXP_RemainingNotional   ");
                    sbQuery.AppendLine("      ,@EXP_MTMCurrency   ");
                    sbQuery.AppendLine("      ,@EXP_MTMAmount   ");
                    sbQuery.AppendLine("      ,@EXP_MTMRevaluationTime   ");
                    sbQuery.AppendLine("      ,@EXP_ProductIdentifier   ");
                    sbQuery.AppendLine("      ,@COL_SSIAccountNo   ");
                    sbQuery.AppendLine("      ,@EXP_ExternalRef1   ");
                    sbQuery.AppendLine("      ,@EXP_ExternalRef2   ");
                    sbQuery.AppendLine(" )   ");

                    // Runs as plain SQL text with the parameter array. The insert path ends here,
                    // and its result goes to the shared return below.
                    isSave = oDBManager.ExecuteSQL(sbQuery.ToString(), prms);
                    
                }
                else
                {
                    // Same parameters as the insert, plus @UEM_ID, which is used only in the WHERE
                    // clause.
                    IDbDataParameter[] prms = new SqlParameter[] 
                                {
                                    new SqlParameter("@UEM_ID",SaveAliasMasterData.UEM_ID),
                                    new SqlParameter("@UEM_Template_ID",SaveAliasMasterData.UEM_Template_ID),
                                    new SqlParameter("@UEM_Scheme",SaveAliasMasterData.UEM_Scheme),
                                    new SqlParameter("@UEM_Template",SaveAliasMasterData.UEM_Template),
                                    new SqlParameter("@UEM_sub_template_ID",SaveAliasMasterData.UEM_Sub_Template_ID),
                                    new SqlParameter("@UEM_PRoduct",SaveAliasMasterData.UEM_Product),
                                    new SqlParameter("@UEM_Link_NO",SaveAliasMasterData.UEM_Link_No),
                                    new SqlParameter("@UEM_Deal_ID",SaveAliasMasterData.UEM_Deal_ID),
                                    new SqlParameter("@AccNO",SaveAliasMasterData.AccNo),
                                    new SqlParameter("@Customer_ID",SaveAliasMasterData.Customer_ID),
                                    new SqlParameter("@Syscode",SaveAliasMasterData.SysCode),
                                    new SqlParameter("@TYPE",SaveAliasMasterData.Type),
                                    new SqlParameter("@Master_Id",SaveAliasMasterData.Master_id),
                                    new SqlParameter("@Code",SaveAliasMasterData.Code),
                                    new SqlParameter("@Reference",SaveAliasMasterData.Reference),
                                    new SqlParameter("@Currency",SaveAliasMasterData.Currency),
                                    new SqlParameter("@Amount",SaveAliasMasterData.Amount),
                                    new SqlParameter("@Desc",SaveAliasMasterData.Desc),
                                    new SqlParameter("@ExchRate",SaveAliasMasterData.ExchRate),
                                    new SqlParameter("@HKDEqvAmt",SaveAliasMasterData.HKDEqvAmt),
                                    new SqlParameter("@Facility_Type",SaveAliasMasterData.Facility_Type),
                                    new SqlParameter("@LiquidYN",SaveAliasMasterData.LiquidYN),
                                    new SqlParameter("@Package_Number",SaveAliasMasterData.Package_Number),
                                    new SqlParameter("@Date1",SaveAliasMasterData.Date1),
                                    new SqlParameter("@Date2",SaveAliasMasterData.Date2),
                                    new SqlParameter("@Date3",SaveAliasMasterData.Date3),
                                    new SqlParameter("@Date4",SaveAliasMasterData.Date4),
                                    new SqlParameter("@Num1",SaveAliasMasterData.Num1),
                                    new SqlParameter("@NUM2",SaveAliasMasterData.Num2),
                                    new SqlParameter("@Num3",SaveAliasMasterData.Num3),
                                    new SqlParameter("@Num4",SaveAliasMasterData.Num4),
                                    new SqlParameter("@NUM5",SaveAliasMasterData.Num5),
                                    new SqlParameter("@Num6",SaveAliasMasterData.Num6),
                                    new SqlParameter("@Num7",SaveAliasMasterData.Num7),
                                    new SqlParameter("@NUM8",SaveAliasMasterData.Num8),
                                    new SqlParameter("@Num9",SaveAliasMasterData.Num9),
                                    new SqlParameter("@Num10",SaveAliasMasterData.Num10),
                                    new SqlParameter("@Char1",SaveAliasMasterData.Char1),
                                    new SqlParameter("@Char2",SaveAliasMasterData.Char2),
                                    new SqlParameter("@Char3",SaveAliasMasterData.Char3),
                                    new SqlParameter("@Char4",SaveAliasMasterData.Char4),
                                    new SqlParameter("@Char5",SaveAliasMasterData.Char5),
                                    new SqlParameter("@Char6",SaveAliasMasterData.Char6),
                                    new SqlParameter("@Char7",SaveAliasMasterData.Char7),
                                    new SqlParameter("@Char8",SaveAliasMasterData.Char8),
                                    new SqlParameter("@Char9",SaveAliasMasterData.Char9),
                                    new SqlParameter("@Char10",SaveAliasMasterData.Char10),
                                    new SqlParameter("@EXP_IM",SaveAliasMasterData.EXP_IM),
                                    new SqlParameter("@EXP_MM",SaveAliasMasterData.EXP_MM),
                                    new SqlParameter("@EXP_CM",SaveAliasMasterData.EXP_CM),
                                    new SqlParameter("@EXP_Initial_FCY",SaveAliasMasterData.EXP_Initial_FCY),
                                    new SqlParameter("@EXP_Initial_HKD",SaveAliasMasterData.EXP_Initial_HKD),
                                    new SqlParameter("@EXP_Maintenance_FCY",SaveAliasMasterData.EXP_Maintenance_FCY),
                                    new SqlParameter("@EXP_Maintenance_HKD",SaveAliasMasterData.EXP_Maintenance_HKD),
                                    new SqlParameter("@EXP_Close_FCY",SaveAliasMasterData.EXP_Close_FCY),
                                    new SqlParameter("@EXP_Close_HKD",SaveAliasMasterData.EXP_Close_HKD),
                                    new SqlParameter("@EXP_RemainingTenor",SaveAliasMasterData.EXP_RemainingTenor),
                                    new SqlParameter("@EXP_RemainingNotional",SaveAliasMasterData.EXP_RemainingNotional),
                                    new SqlParameter("@EXP_MTMCurrency",SaveAliasMasterData.EXP_MTMCurrency),
                                    new SqlParameter("@EXP_MTMAmount",SaveAliasMasterData.EXP_MTMAmount),
                                    new SqlParameter("@EXP_MTMRevaluationTime",SaveAliasMasterData.EXP_MTMRevaluationTime),
                                    new SqlParameter("@EXP_ProductIdentifier",SaveAliasMasterData.EXP_ProductIdentifier),
                                    new SqlParameter("@COL_SSIAccountNo",SaveAliasMasterData.COL_SSIAccountNo),
                                    new SqlParameter("@EXP_ExternalRef1",SaveAliasMasterData.EXP_ExternalRef1),
                                    new SqlParameter("@EXP_ExternalRef2",SaveAliasMasterData.EXP_ExternalRef2)
                                };


                    // Every mapped column is overwritten, so each stored value is replaced by
                    // whatever the object holds for that field.
                    sbQuery.AppendLine(" UPDATE " + PelroRio.SVCLib.Core.DB.PELRORIO_DBN.Instance().CommonDBName + "..UCP_TO_Exposure_Mapping WITH (ROWLOCK)  ");
                    sbQuery.AppendLine("  SET   ");

                    // Assignments are matched to parameters by name, not by position, so their
                    // order here does not need to follow the array.
                    sbQuery.AppendLine("UEM_Template_ID =@UEM_Template_ID,");
                    sbQuery.AppendLine("UEM_Scheme =@UEM_Scheme,");
                    sbQuery.AppendLine("UEM_Template =@UEM_Template,");
                    sbQuery.AppendLine("UEM_Sub_Template_ID =@UEM_sub_template_ID,");
                    sbQuery.AppendLine("UEM_Product =@UEM_PRoduct,");
                    sbQuery.AppendLine("UEM_Link_No =@UEM_Link_NO,");
                    sbQuery.AppendLine("UEM_Deal_ID =@UEM_Deal_ID,");
                    sbQuery.AppendLine("AccNo =@AccNO,");
                    sbQuery.AppendLine("Customer_ID =@Customer_ID,");
                    sbQuery.AppendLine("SysCode =@Syscode,");
                    sbQuery.AppendLine("[Type] =@TYPE,");
                    sbQuery.AppendLine("Master_id =@Master_Id,");
                    sbQuery.AppendLine("Code =@Code,");
                    sbQuery.AppendLine("Reference =@Reference,");
                    sbQuery.AppendLine("Currency =@Currency,");
                    sbQuery.AppendLine("Amount =@Amount,");
                    sbQuery.AppendLine("[Desc] =@Desc,");
                    sbQuery.AppendLine("ExchRate =@ExchRate,");
                    sbQuery.AppendLine("HKDEqvAmt =@HKDEqvAmt,");
                    sbQuery.AppendLine("Facility_Type =@Facility_Type,");
                    sbQuery.AppendLine("LiquidYN =@LiquidYN,");
                    sbQuery.AppendLine("Package_Number =@Package_Number,");
                    sbQuery.AppendLine("Date1 =@Date1,");
                    sbQuery.AppendLine("Date2 =@Date2,");
                    sbQuery.AppendLine("Date3 =@Date3,");
                    sbQuery.AppendLine("Date4 =@Date4,");
                    sbQuery.AppendLine("Num1 =@Num1,");
                    sbQuery.AppendLine("Num2 =@NUM2,");
                    sbQuery.AppendLine("Num3 =@Num3,");
                    sbQuery.AppendLine("Num4 =@Num4,");
                    sbQuery.AppendLine("Num5 =@NUM5,");
                    sbQuery.AppendLine("Num6 =@Num6,");
                    sbQuery.AppendLine("Num7 =@Num7,");
                    sbQuery.AppendLine("Num8 =@NUM8,");
                    sbQuery.AppendLine("Num9 =@Num9,");
                    sbQuery.AppendLine("Num10 =@Num10,");
                    sbQuery.AppendLine("Char1 =@Char1,");
                    sbQuery.AppendLine("Char2 =@Char2,");
                    sbQuery.AppendLine("Char3 =@Char3,");
                    sbQuery.AppendLine("Char4 =@Char4,");
                    sbQuery.AppendLine("Char5 =@Char5,");
                    sbQuery.AppendLine("Char6 =@Char6,");
                    sbQuery.AppendLine("Char7 =@Char7,");
                    sbQuery.AppendLine("Char8 =@Char8,");
                    sbQuery.AppendLine("Char9 =@Char9,");
                    sbQuery.AppendLine("Char10 =@Char10,");
                    sbQuery.AppendLine("EXP_IM =@EXP_IM,");
                    sbQuery.AppendLine("EXP_MM =@EXP_MM,");
                    sbQuery.AppendLine("EXP_CM =@EXP_CM,");
                    sbQuery.AppendLine("EXP_Initial_FCY =@EXP_Initial_FCY,");
                    sbQuery.AppendLine("EXP_Initial_HKD =@EXP_Initial_HKD,");
                    sbQuery.AppendLine("EXP_Maintenance_FCY =@EXP_Maintenance_FCY,");
                    sbQuery.AppendLine("EXP_Maintenance_HKD =@EXP_Maintenance_HKD,");
                    sbQuery.AppendLine("EXP_Close_FCY =@EXP_Close_FCY,");
                    sbQuery.AppendLine("EXP_Close_HKD =@EXP_Close_HKD,");
                    sbQuery.AppendLine("EXP_RemainingTenor =@EXP_RemainingTenor,");
                    sbQuery.AppendLine("EXP_RemainingNotional =@EXP_RemainingNotional,");
                    sbQuery.AppendLine("EXP_MTMCurrency =@EXP_MTMCurrency,");
                    sbQuery.AppendLine("EXP_MTMAmount =@EXP_MTMAmount,");
                    sbQuery.AppendLine("EXP_MTMRevaluationTime =@EXP_MTMRevaluationTime,");
                    sbQuery.AppendLine("EXP_ProductIdentifier =@EXP_ProductIdentifier,");
                    sbQuery.AppendLine("COL_SSIAccountNo =@COL_SSIAccountNo,");
                    sbQuery.AppendLine("EXP_ExternalRef1 =@EXP_ExternalRef1,");
                    // The last assignment has no trailing comma, so a new column added after it
                    // needs a comma here.
                    sbQuery.AppendLine("EXP_ExternalRef2 =@EXP_ExternalRef2");
                    // The row to change is chosen by UEM_ID alone.
                    sbQuery.AppendLine(" Where UEM_ID =@UEM_ID ");
                    // The update path's result goes to the same return as the insert path.
                    isSave = oDBManager.ExecuteSQL(sbQuery.ToString(), prms);
                }

                // Passes the accessor's result through unchanged.
                if (isSave == true) { return true; }
                else { return false; }

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }


        //Save and Apply Mapping
        public bool DB_Insert_Field_Mapping_SP(DataTable oUcpSub)
        {
            // Sends the whole DataTable to UCP_InsertCollExposureMapping as one table-valued
            // parameter, so many mapping rows are saved in one call. SqlParameter infers the
            // Structured type from a DataTable value. The table's columns must line up with the
            // user-defined table type the procedure declares, which SQL Server matches by
            // position.
            SVCLib.Core.DB.IFINIQDBAccess  oDBManager = SVCLib.Core.DB.PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(SVCLib.Core.DB.DBN.CommonDBName);
            StringBuilder sbQuery = new StringBuilder();
            try
            {
                
                // The procedure takes exactly one parameter, the table itself.
                IDbDataParameter[] commandParameters = new IDbDataParameter[1];
                oDBManager = SVCLib.Core.DB.PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(SVCLib.Core.DB.DBN.CommonDBName);

                // @UDT_CollExp must match the procedure's parameter name. The DataTable is passed
                // as given, with its rows and column order.
                commandParameters[0] = new SqlParameter("@UDT_CollExp", oUcpSub);
                // The ternary returns the stored procedure result unchanged.
                return oDBManager.ExecuteStoredProc("UCP_InsertCollExposureMapping", commandParameters)?true:false;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
            }
        }

        //Delete Mapping


        public bool DB_Delete_Mappig_Record(string templateID)
        {
            // Deletes every mapping row whose UEM_Template_ID equals templateID, whatever its
            // other columns hold. A null ID is sent as an empty string. The result is ExecuteSQL's
            // boolean.
            SVCLib.Core.DB.IFINIQDBAccess  oDBManager = null;
            oDBManager = null;
            oDBManager = SVCLib.Core.DB.PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(SVCLib.Core.DB.DBN.CommonDBName);
            StringBuilder sbQuery = new StringBuilder();
            try
            {
                // Uses no lock hint, unlike the insert and update.
                sbQuery.Append("Delete ");
                sbQuery.Append("FROM " + PelroRio.SVCLib.Core.DB.PELRORIO_DBN.Instance().CommonDBName + "..UCP_TO_Exposure_Mapping ");
                sbQuery.Append("WHERE  UEM_Template_ID = @TemplateId ");
                // The template ID is bound as a parameter matching @TemplateId in the text above.
                IDbDataParameter[] cmdParams = new IDbDataParameter[] { oDBManager.GetINParameter("@TemplateId", templateID ?? "", DbType.String) };
                return (oDBManager.ExecuteSQL(sbQuery.ToString(), cmdParams)) ? true : false;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                // Clearing the local builder has no effect on the result already computed.
                sbQuery = null;
            }
        }
        /// <summary>
        /// Returns a customer's group ID: the Group_Id of a Customer_Segment row whose Group_Name
        /// matches a CustomerGroup row for this customer with PrimaryPool_YN = 'Y'. CustomerDetails
        /// decides which branch of the CASE runs, depending on whether CustomerType is 'Member'.
        /// </summary>
        public string DB_Get_GroupId(string CUstomerId)
        {
            SVCLib.Core.DB.IFINIQDBAccess  oDBManager = null;
            oDBManager = null;
            // Uses the customer database accessor. CustomerGroup is read from another database,
            // named by DCDDBName, through a fully qualified name.
            oDBManager = SVCLib.Core.DB.PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(SVCLib.Core.DB.DBN.CustomerDbName);
            DataTable oDataTable = new DataTable();
            StringBuilder sbQuery = new StringBuilder();

            try
            {

                // A SELECT holding only a CASE and no FROM returns exactly one row, whose column
                // is named Grpid.
                sbQuery.AppendLine("   SELECT CASE  ");
                // This scalar subquery may return at most one row. Two CustomerDetails rows for
                // the same ID raise an error. No row yields NULL, which is not equal to 'Member',
                // so the ELSE branch runs.
                sbQuery.AppendLine(" WHEN (SELECT CustomerType");
                sbQuery.AppendLine("      FROM   " + PelroRio.SVCLib.Core.DB.PELRORIO_DBN.Instance().CustomerDbName + "..CustomerDetails");
                sbQuery.AppendLine("      WHERE  CustomerID = @CustomerId) = 'Member' THEN (SELECT TOP 1 CS.Group_Id");
                // TOP 1 keeps the subquery scalar when several segments match.
                sbQuery.AppendLine("                                                 FROM    " + PelroRio.SVCLib.Core.DB.PELRORIO_DBN.Instance().CustomerDbName + "..Customer_Segment CS WITH (NOLOCK),");
                sbQuery.AppendLine("                                                         " + PelroRio.SVCLib.Core.DB.PELRORIO_DBN.Instance().DCDDBName + "..CustomerGroup CG WITH (NOLOCK)");
                sbQuery.AppendLine("                                                 WHERE  CS.Group_Name = CG.CustomerGroup");
                // AppendLine ends this fragment with a line break, so the -- comment covers only
                // this line. With Append it would comment out the rest of the query.
                sbQuery.AppendLine("                                                       --AND CS.Group_Id = @Customer_Grp_ID");
                sbQuery.AppendLine("                                                       AND CG.PrimaryPool_YN = 'Y'");
                sbQuery.AppendLine("                                                       AND CG.CustomerId = @CustomerId)");
                sbQuery.AppendLine(" ELSE (SELECT TOP 1 CS.Group_Id");
                sbQuery.AppendLine("      FROM    " + PelroRio.SVCLib.Core.DB.PELRORIO_DBN.Instance().CustomerDbName + "..Customer_Segment CS WITH (NOLOCK),");
                sbQuery.AppendLine("              " + PelroRio.SVCLib.Core.DB.PELRORIO_DBN.Instance().DCDDBName + "..CustomerGroup CG WITH (NOLOCK)");
                sbQuery.AppendLine("      WHERE  CS.Group_Name = CG.CustomerGroup");
                sbQuery.AppendLine("            AND CG.CustomerId = @CustomerId");
                sbQuery.AppendLine("            AND CG.PrimaryPool_YN = 'Y')");
                sbQuery.AppendLine("  END Grpid ");


                // The customer ID is bound once but used in every subquery that refers to
                // @CustomerId.
                IDbDataParameter[] cmdParams = new IDbDataParameter[] { oDBManager.GetINParameter("@CustomerId", CUstomerId ?? "", DbType.String) };
                oDataTable = oDBManager.GetDataTable(sbQuery.ToString(), cmdParams);
                // The query always yields one row, so a customer with no matching group gets a
                // NULL Grpid, which converts to an empty string. "0" is returned only if no row
                // comes back at all.
                if (oDataTable.Rows.Count > 0)
                {
                    return oDataTable.Rows[0]["Grpid"].ToString();
                }

                return "0";
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                // Clearing the local builder has no effect on the returned value.
                sbQuery = null;
            }
        }
        /// <summary>
        /// Returns all mapping rows with only the mapping table's own columns, with no template
        /// join and no CHECK column. Without ORDER BY, the row order is whatever the server
        /// returns.
        /// </summary>
        internal DataTable DB_GetGridData()
        {
            try
            {
                // Accessor on the common database, the same one the grid query uses.
                SVCLib.Core.DB.IFINIQDBAccess  oDBManager = SVCLib.Core.DB.PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(SVCLib.Core.DB.DBN.CommonDBName);
                StringBuilder sbQuery = new StringBuilder();

                sbQuery.AppendLine("SELECT UEM_ID, ");
                sbQuery.AppendLine("       UEM_Template_ID, ");
                sbQuery.AppendLine("       UEM_Scheme, ");
                sbQuery.AppendLine("       UEM_Template, ");
                sbQuery.AppendLine("       UEM_Sub_Template_ID, ");
                sbQuery.AppendLine("       UEM_Product, ");
                sbQuery.AppendLine("       UEM_Link_No, ");
                sbQuery.AppendLine("       UEM_Deal_ID, ");
                sbQuery.AppendLine("       AccNo, ");
                sbQuery.AppendLine("       Customer_ID, ");
                sbQuery.AppendLine("       SysCode, ");
                sbQuery.AppendLine("       [Type], ");
                sbQuery.AppendLine("       Master_id, ");
                sbQuery.AppendLine("       Code, ");
                sbQuery.AppendLine("       Reference, ");
                sbQuery.AppendLine("       Currency, ");
                sbQuery.AppendLine("       Amount, ");
                sbQuery.AppendLine("       [Desc], ");
                sbQuery.AppendLine("       ExchRate, ");
                sbQuery.AppendLine("       HKDEqvAmt, ");
                sbQuery.AppendLine("       Facility_Type, ");
                sbQuery.AppendLine("       LiquidYN, ");
                sbQuery.AppendLine("       Package_Number, ");
                sbQuery.AppendLine("       Date1, ");
                sbQuery.AppendLine("       Date2, ");
                sbQuery.AppendLine("       Date3, ");
                sbQuery.AppendLine("       Date4, ");
                sbQuery.AppendLine("       Num1, ");
                sbQuery.AppendLine("       Num2, ");
                sbQuery.AppendLine("       Num3, ");
                sbQuery.AppendLine("       Num4, ");
                sbQuery.AppendLine("       Num5, ");
                sbQuery.AppendLine("       Num6, ");
                sbQuery.AppendLine("       Num7, ");
                sbQuery.AppendLine("       Num8, ");
                sbQuery.AppendLine("       Num9, ");
                sbQuery.AppendLine("       Num10, ");
                sbQuery.AppendLine("       Char1, ");
                sbQuery.AppendLine("       Char2, ");
                sbQuery.AppendLine("       Char3, ");
                sbQuery.AppendLine("       Char4, ");
                sbQuery.AppendLine("       Char5, ");
                sbQuery.AppendLine("       Char6, ");
                sbQuery.AppendLine("       Char7, ");
                sbQuery.AppendLine("       Char8, ");
                sbQuery.AppendLine("       Char9, ");
                sbQuery.AppendLine("       Char10, ");
                sbQuery.AppendLine("       EXP_IM, ");
                sbQuery.AppendLine("       EXP_MM, ");
                sbQuery.AppendLine("       EXP_CM, ");
                sbQuery.AppendLine("       EXP_Initial_FCY, ");
                sbQuery.AppendLine("       EXP_Initial_HKD, ");
                sbQuery.AppendLine("       EXP_Maintenance_FCY, ");
                sbQuery.AppendLine("       EXP_Maintenance_HKD, ");
                sbQuery.AppendLine("       EXP_Close_FCY, ");
                sbQuery.AppendLine("       EXP_Close_HKD, ");
                sbQuery.AppendLine("       EXP_RemainingTenor, ");
                sbQuery.AppendLine("       EXP_RemainingNotional, ");
                sbQuery.AppendLine("       EXP_MTMCurrency, ");
                sbQuery.AppendLine("       EXP_MTMAmount, ");
                sbQuery.AppendLine("       EXP_MTMRevaluationTime, ");
                sbQuery.AppendLine("       EXP_ProductIdentifier, ");
                sbQuery.AppendLine("       COL_SSIAccountNo, ");
                sbQuery.AppendLine("       EXP_ExternalRef1, ");
                // The last column has no trailing comma.
                sbQuery.AppendLine("       EXP_ExternalRef2 ");
                // NOLOCK reads without shared locks, so rows from uncommitted transactions may be
                // included.
                sbQuery.AppendLine("FROM   " + PelroRio.SVCLib.Core.DB.PELRORIO_DBN.Instance().CommonDBName + "..UCP_TO_Exposure_Mapping UEM WITH(NOLOCK) ");
                // Runs with no parameters, since the query has no caller input.
                return oDBManager.GetDataTable(sbQuery.ToString());

            }
            catch (Exception ex)
            {
                throw ex;
            }

        }

        /// <summary>
        /// Lists the column names of a table in the common database, sorted alphabetically by ORDER
        /// BY 1, the first selected column. The match is on TABLE_NAME alone, so a name present in
        /// several schemas returns the columns of each. A null or unknown name returns an empty
        /// table.
        /// </summary>
        internal DataTable DB_GetColumnData(string strTableName)
        {
            try
            {
                SVCLib.Core.DB.IFINIQDBAccess  oDBManager = SVCLib.Core.DB.PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(SVCLib.Core.DB.DBN.CommonDBName);
                StringBuilder sbQuery = new StringBuilder();
                sbQuery.Append("SELECT column_name ");
                // Single dot here: database.schema.view, which addresses the INFORMATION_SCHEMA
                // views of the common database.
                sbQuery.Append("FROM  " + PelroRio.SVCLib.Core.DB.PELRORIO_DBN.Instance().CommonDBName + ".INFORMATION_SCHEMA.COLUMNS ");
                sbQuery.Append("WHERE  TABLE_NAME = @TableName ");
                sbQuery.Append("ORDER  BY 1 ");
                // A null table name is sent as an empty string, which matches no table.
                IDbDataParameter[] cmdParams = new IDbDataParameter[] { oDBManager.GetINParameter("@TableName", strTableName ?? "", DbType.String) };
                return oDBManager.GetDataTable(sbQuery.ToString(), cmdParams);
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }
    }
}
