/*
 * Reads and maintains payment schedules for notes in the common database. It looks up products,
 * events, frequencies and note or bond data, creates Rule_Master rows per note and event, and
 * writes, updates and deletes the Rule_Schedule rows that hang off them; one path also writes
 * Product_Schedule rows. Every method first points the shared ObjCon field at a new accessor from
 * PELRORIO_DB_FACTORY, and most build their statement in the shared SQL field, so one instance
 * should not serve overlapping calls. The bulk save methods call the check-and-delete and
 * insert-rule helpers, and those helpers replace ObjCon and SQL themselves. The loops therefore
 * rebuild SQL after each helper call and carry on with whatever accessor the helper left in
 * ObjCon.
 */
using PelroRio.NDLib.Core.Com;
using PelroRio.NDLib.Core.ExtendedMethods;
using PelroRio.Services.ScheduleImport.DataContract;
using PelroRio.SVCLib.Core.DB;
using System;
using System.Data;
using System.Text;
namespace PelroRio.Services.ScheduleImport.DB_Provider
{
    /// <summary>
    /// Groups the SQL for schedule import. Lookups return DataTables, writes return bool or an
    /// RM_Id string, and nearly all of them work through the two shared fields below rather than
    /// through locals.
    /// </summary>
    class ScheduleImport
    {
        /// <summary>
        /// Statement builder shared by most methods. Each method that uses it assigns a new builder
        /// before appending, and many set it to null in finally. Methods that declare a local SQL
        /// of their own leave this field untouched.
        /// </summary>
        StringBuilder SQL;
        /// <summary>
        /// Accessor for the common database. It is reassigned at the start of every method, and
        /// helpers such as Get_RM_ID or CheckAndDeleteExistingScheduleAndGetRM_ID reassign it while
        /// their caller is still running. Any code after such a helper call works on the helper's
        /// accessor.
        /// </summary>
        IFINIQDBAccess ObjCon;

        /// <summary>
        /// Returns Note_Master_Id and Product_Name for active notes, sorted by name. When
        /// I_txtSearch is null or empty, no LIKE clause is added and the single parameter slot
        /// stays unset.
        /// </summary>
        internal DataTable DB_GetProducts(string I_txtSearch)
        {
            ObjCon = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            IDbDataParameter[] oDbParams = new IDbDataParameter[1];
            try
            {
                SQL = new StringBuilder();
                SQL.AppendLine(" SELECT Note_Master_Id, Product_Name ");
                // The table is prefixed with the common database name and the two-dot form, so SQL
                // Server resolves it in that database under the default schema, whatever database
                // the connection is using.
                SQL.AppendLine(" FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Note_Master").Append(DB_Com_Methods.WNLC());
                SQL.AppendLine(" Where Active_YN_Flag='Y'");

                if (!string.IsNullOrEmpty(I_txtSearch))
                {
                    // The wildcards are concatenated inside SQL around the bound parameter, so the
                    // trimmed search text matches anywhere in the name. For example, "  bond "
                    // becomes "bond" and matches "Corp Bond A".
                    SQL.AppendLine(" AND Product_Name LIKE '%' + @I_txtSearch + '%'");
                    oDbParams[0] = ObjCon.GetINParameter("@I_txtSearch", I_txtSearch.Trim(), DbType.String);
                }

                SQL.AppendLine(" ORDER BY Product_Name ");

                return ObjCon.GetDataTable(SQL.ToString(), oDbParams);
            }
            catch (Exception ex)
            {
                // Callers receive a plain System.Exception that carries only the original message,
                // not the original exception type.
                throw new Exception(ex.Message);
            }
            finally
            {
                ObjCon = null;
                SQL = null;
            }
        }

        internal DataTable DB_Get_Product_Details_ForAllScheme(string strSchemeName, string strEntityId, string I_strLogin, string I_strServerDate)
        {
            ObjCon = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

            IDbDataParameter[] oDbParams = new IDbDataParameter[24];

            try
            {
                oDbParams[0] = ObjCon.GetINParameter("@DefinitionDBName", PELRORIO_DB_FACTORY.CreateFactory().GetDBName(DBN.DefinitionDBName), DbType.String);
                oDbParams[1] = ObjCon.GetINParameter("@CommonDBName", PELRORIO_DB_FACTORY.CreateFactory().GetDBName(DBN.CommonDBName), DbType.String);
                oDbParams[2] = ObjCon.GetINParameter("@Filter_FilledStatus", "ALL", DbType.String);
                oDbParams[3] = ObjCon.GetINParameter("@Filter_Internal_Counterparty", "ALL", DbType.String);
                // When the scheme name is "ALL" the note-type filter becomes "FI". Any other name
                // is sent with single quotes as part of the value, so BND is passed as the
                // five-character string 'BND'.
                if (strSchemeName == "ALL")
                {
                    oDbParams[4] = ObjCon.GetINParameter("@Filter_NoteType", "FI", DbType.String);
                }
                else
                {
                    oDbParams[4] = ObjCon.GetINParameter("@Filter_NoteType", "'" + strSchemeName + "'", DbType.String);
                }
                oDbParams[5] = ObjCon.GetINParameter("@Filter_Exchange", "ALL", DbType.String);
                oDbParams[6] = ObjCon.GetINParameter("@Filter_Issuer", "ALL", DbType.String);
                oDbParams[7] = ObjCon.GetINParameter("@Filter_Product_Category", "ALL", DbType.String);
                oDbParams[8] = ObjCon.GetINParameter("@DateToFilter", "NA", DbType.String);
                oDbParams[9] = ObjCon.GetINParameter("@Filter_FromDate", I_strServerDate, DbType.String);
                oDbParams[10] = ObjCon.GetINParameter("@Filter_ToDate", I_strServerDate, DbType.String);
                oDbParams[11] = ObjCon.GetINParameter("@Active_YN_Flag", "Y", DbType.String);
                oDbParams[12] = ObjCon.GetINParameter("@Entity_ID", strEntityId, DbType.String);
                oDbParams[13] = ObjCon.GetINParameter("@Misc1", "", DbType.String);
                oDbParams[14] = ObjCon.GetINParameter("@Misc2", "", DbType.String);
                oDbParams[15] = ObjCon.GetINParameter("@Misc3", "", DbType.String);
                oDbParams[16] = ObjCon.GetINParameter("@Misc4", I_strLogin, DbType.String);
                oDbParams[17] = ObjCon.GetINParameter("@Misc5", "", DbType.String);
                oDbParams[18] = ObjCon.GetINParameter("@Misc6", "", DbType.String);
                oDbParams[19] = ObjCon.GetINParameter("@Misc7", "", DbType.String);
                oDbParams[20] = ObjCon.GetINParameter("@Misc8", "", DbType.String);
                oDbParams[21] = ObjCon.GetINParameter("@Misc9", "", DbType.String);
                oDbParams[22] = ObjCon.GetINParameter("@Misc10", "", DbType.String);
                // @ErrorNumber starts as "0" and is then switched to an output parameter, so the
                // stored procedure can write a value back into this same parameter object.
                oDbParams[23] = ObjCon.GetINParameter("@ErrorNumber", "0", DbType.String);
                oDbParams[23].Direction = ParameterDirection.Output;
                return ObjCon.GetDataTableFromStProc("usp_Get_Product_Details_MultiOrderEntry_NEW", oDbParams);

            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
            finally
            {
                ObjCon = null;
                SQL = null;
            }
        }

        /// <summary>
        /// Lists active tranche events. The code is upper-cased in the SELECT, and ORDER BY 1 sorts
        /// on that upper-cased code, so "cpn" and "CPN" sort together.
        /// </summary>
        internal DataTable DB_Get_Events()
        {
            ObjCon = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            try
            {
                SQL = new StringBuilder();
                SQL.AppendLine(" SELECT UPPER(TEM_CODE) as TEM_CODE,TEM_LONGNAME ");
                SQL.AppendLine(" FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Tranche_Event_Master").Append(DB_Com_Methods.WNLC());
                SQL.AppendLine(" WHERE TEM_Active_YN='Y' ORDER BY 1");

                return ObjCon.GetDataTable(SQL.ToString());
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
            finally
            {
                ObjCon = null;
                SQL = null;
            }
        }

        /// <summary>
        /// Returns active frequency codes. There is no ORDER BY, so row order is whatever the
        /// database returns.
        /// </summary>
        internal DataTable DB_Get_Frequency()
        {
            ObjCon = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            try
            {
                SQL = new StringBuilder();
                SQL.AppendLine(" SELECT FM_CODE ");
                SQL.AppendLine(" FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Frequency_Master").Append(DB_Com_Methods.WNLC());
                SQL.AppendLine(" WHERE FM_Active_YN = 'Y'");

                return ObjCon.GetDataTable(SQL.ToString());
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
            finally
            {
                ObjCon = null;
                SQL = null;
            }
        }

        /// <summary>
        /// Inserts one Rule_Master row for a note and event. It first reads the note's Template_ID
        /// and writes it back into the request object the caller passed in, then builds the insert
        /// with event-dependent formula and otherwise-text values. It returns ExecuteSQL's result
        /// and opens no transaction itself.
        /// </summary>
        public bool DB_Insert_Rule_Master_Data(RuleMasterData_Req oRuleMasterData_Req)
        {
            ObjCon = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            IDbDataParameter[] oDbParams = new IDbDataParameter[12];
            try
            {
                SQL = new StringBuilder();

                DataTable DT = new DataTable("DUMMY");
                SQL.AppendLine(" Select Template_ID  from " + PELRORIO_DBN.Instance().CommonDBName + "..Note_Master " + DB_Com_Methods.WNLC());
                SQL.AppendLine(" Where Note_Master_Id=@I_strNote_Master_ID");

                oDbParams[0] = ObjCon.GetINParameter("@I_strNote_Master_ID", oRuleMasterData_Req.I_strNote_Master_ID, DbType.String);

                DT = ObjCon.GetDataTable(SQL.ToString(), oDbParams);

                // When the note exists, its template id replaces the request's I_strTemplate_ID,
                // and the builder is emptied so the INSERT starts from a clean statement.
                if (DT.Rows.Count > 0)
                {
                    oRuleMasterData_Req.I_strTemplate_ID = DT.Rows[0][0].ToString();
                    oDbParams = null;
                    SQL.Remove(0, SQL.Length);
                }
                // A new 12-slot array replaces the one that held the lookup parameter, so the
                // lookup's @I_strNote_Master_ID binding does not sit in slot 0 of the insert.
                oDbParams = new IDbDataParameter[12];

                SQL.AppendLine(" Insert into " + PELRORIO_DBN.Instance().CommonDBName + "..Rule_Master( ");
                // If RM_Id is not an identity column, the column is listed explicitly and a value
                // from DB_Com_Methods.GetNextValue is written into the VALUES list. Otherwise the
                // column is left out and the database assigns the value.
                if (!ObjCon.IsIdentitySet("Rule_Master", "RM_Id"))
                {
                    SQL.AppendLine(" RM_ID, ");
                }
                SQL.AppendLine(" RM_Template_Id,RM_Seq_No,RM_Description,RM_Rule_Level, RM_Frequency,RM_Start_Date,RM_End_Date,RM_Pre_Days, RM_Created_At,RM_Created_By,RM_Note_Master_ID, ");
                SQL.AppendLine(" RM_Active_YN,RM_Action_Class,RM_Otherwise_Text,RM_Payment_YN,RM_Odd_At_Start,RM_Payment_Type,RM_Asset,RM_Formula,RM_RULE_BATCH) ");
                SQL.AppendLine(" Values(");
                if (!ObjCon.IsIdentitySet("Rule_Master", "RM_ID"))
                {
                    SQL.AppendLine(DB_Com_Methods.GetNextValue(ObjCon, "Rule_Master", "RM_ID").ToString() + ", ");
                }
                // RM_Seq_No is filled from a further GetNextValue call on RM_ID. That number is
                // spliced into the text when the statement is built, not computed by SQL at run
                // time.
                SQL.AppendLine("@I_strTemplate_ID," + DB_Com_Methods.GetNextValue(ObjCon, "Rule_Master", "RM_ID").ToString() + ",@I_strDescription,@I_strRuleLevel,@I_strFrequency,@I_startDate,@I_EndDate,@I_OffDays,getdate(),@I_strUser,@I_strNote_Master_ID,'Y',@I_strEvent, ");
                // These literals fill RM_Payment_YN ('Payment'), RM_Odd_At_Start ('NO'),
                // RM_Payment_Type, RM_Asset (the literal text ND.Note_CCY) and RM_RULE_BATCH
                // ('BOND'). The tripled quotes store CASH together with its surrounding single
                // quotes. The 'BOND' batch value is what DB_Get_Rule_Header_Details filters on.
                SQL.AppendLine("@RM_Otherwise_Text,'Payment','NO','''CASH''' ,'ND.Note_CCY',@RM_Formula,'BOND')");

                oDbParams[0] = ObjCon.GetINParameter("@I_strTemplate_ID", oRuleMasterData_Req.I_strTemplate_ID, DbType.String);
                oDbParams[1] = ObjCon.GetINParameter("@I_strDescription", oRuleMasterData_Req.I_strDescription, DbType.String);
                oDbParams[2] = ObjCon.GetINParameter("@I_strRuleLevel", oRuleMasterData_Req.I_strRuleLevel, DbType.String);
                oDbParams[3] = ObjCon.GetINParameter("@I_strFrequency", oRuleMasterData_Req.I_strFrequency, DbType.String);
                // Start and end dates pass through Core_Date.PelroRioDate before they are bound,
                // and they are bound as strings, so that function's output format is what reaches
                // the RM_Start_Date and RM_End_Date columns.
                oDbParams[4] = ObjCon.GetINParameter("@I_startDate", Core_Date.PelroRioDate(oRuleMasterData_Req.I_startDate), DbType.String);
                oDbParams[5] = ObjCon.GetINParameter("@I_EndDate", Core_Date.PelroRioDate(oRuleMasterData_Req.I_EndDate), DbType.String);
                oDbParams[6] = ObjCon.GetINParameter("@I_OffDays", oRuleMasterData_Req.I_OffDays, DbType.String);
                oDbParams[7] = ObjCon.GetINParameter("@I_strUser", oRuleMasterData_Req.I_strUser, DbType.String);
                oDbParams[8] = ObjCon.GetINParameter("@I_strNote_Master_ID", oRuleMasterData_Req.I_strNote_Master_ID, DbType.String);
                oDbParams[9] = ObjCon.GetINParameter("@I_strEvent", oRuleMasterData_Req.I_strEvent, DbType.String);


                // The event is trimmed and upper-cased before comparison, so " maturity " counts
                // as MATURITY. MATURITY and REPAYMENT both store NOMINAL_AMT as the formula. Any
                // other event stores the interest expression, which for NOMINAL_AMT 1,000,000 and
                // Interest_Rate 5 multiplies out to 1,000,000 × 5 × 0.01 = 50,000. A null event
                // throws here and reaches the caller as the rethrown Exception.
                if (oRuleMasterData_Req.I_strEvent.Trim().ToUpper() == "MATURITY")
                {
                    oDbParams[10] = ObjCon.GetINParameter("@RM_Formula", "NOMINAL_AMT", System.Data.DbType.String);
                }
                else if (oRuleMasterData_Req.I_strEvent.Trim().ToUpper() == "REPAYMENT")
                {
                    oDbParams[10] = ObjCon.GetINParameter("@RM_Formula", "NOMINAL_AMT", System.Data.DbType.String);
                }
                else
                {
                    oDbParams[10] = ObjCon.GetINParameter("@RM_Formula", "NOMINAL_AMT*NM.Interest_Rate*0.01", System.Data.DbType.String);
                }

                // The same event split selects RM_Otherwise_Text. For non-principal events the
                // quoted expression text is stored exactly as written. Inside it, STR(x,500,6)
                // formats the amount with six decimals and LTRIM removes STR's left padding, so
                // 50000 would read 50000.000000.
                if (oRuleMasterData_Req.I_strEvent.Trim().ToUpper() == "MATURITY")
                {
                    oDbParams[11] = ObjCon.GetINParameter("@RM_Otherwise_Text", "NOMINAL_AMT", System.Data.DbType.String);
                }
                else if (oRuleMasterData_Req.I_strEvent.Trim().ToUpper() == "REPAYMENT")
                {
                    oDbParams[11] = ObjCon.GetINParameter("@RM_Otherwise_Text", "NOMINAL_AMT", System.Data.DbType.String);
                }
                else
                {
                    oDbParams[11] = ObjCon.GetINParameter("@RM_Otherwise_Text", "'''C:'' + ND.Note_CCY + '':'' + LTRIM(STR(NOMINAL_AMT*NM.Interest_Rate*0.01,500,6))'", System.Data.DbType.String);
                }
                if (ObjCon.ExecuteSQL(SQL.ToString(), oDbParams))
                {
                    return true;
                }
                return false;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
            finally
            {
                ObjCon = null;
                SQL = null;
            }
        }

        /// <summary>
        /// Walks the request array and writes two rows per non-null item. The first is a
        /// Rule_Schedule row tied to the note's COUPON rule; the second is a Product_Schedule row
        /// for the note. It returns false at the first insert that ExecuteSQL reports as failed, so
        /// later items are not processed. It returns true when the loop finishes.
        /// </summary>
        public bool DB_Insert_Rule_Schedule_Data(RuleScheduleData_Req[] oRuleScheduleData_Req, string strNote_Master_ID)
        {
            ObjCon = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            IDbDataParameter[] oDbParams;
            try
            {
                SQL = new StringBuilder();

                for (int i = 0; i <= oRuleScheduleData_Req.Length - 1; i++)
                {
                    // Null array entries are skipped without producing any rows.
                    if (oRuleScheduleData_Req[i] != null)
                    {
                        oDbParams = new IDbDataParameter[7];
                        // The column list holds 16 names after the optional RS_Id. The values
                        // appended below must keep exactly this order, since each branch adds
                        // either a literal, NULL or a placeholder in sequence.
                        SQL.AppendLine(" Insert into " + PELRORIO_DBN.Instance().CommonDBName + "..Rule_Schedule " + DB_Com_Methods.WRLC() + " ( ");
                        if (!ObjCon.IsIdentitySet("Rule_Schedule", "RS_Id"))
                        {
                            SQL.AppendLine(" RS_Id, ");
                        }
                        SQL.AppendLine(" RS_RM_Id,RS_Schedule_PreDate,RS_Schedule_Date,RS_Status,RS_Exclude_YN,RS_Active_YN,RS_Remarks,RSL_Exclude_YN,RS_Accrual_StartDate,RS_Accrual_EndDate,RS_Misc1,RS_Misc2,RS_Misc3,Created_By,Created_at,coupon_Type) ");
                        SQL.AppendLine(" Values(");
                        if (!ObjCon.IsIdentitySet("Rule_Schedule", "RS_Id"))
                        {
                            SQL.AppendLine(" " + DB_Com_Methods.GetNextValue(ObjCon, "Rule_Schedule", "RS_Id").ToString() + ", ");
                        }

                        // Get_RM_ID runs its own query and leaves its accessor in ObjCon, so the
                        // parameters and ExecuteSQL calls that follow use that accessor. When the
                        // note has no COUPON rule, it returns "0", which is then written as
                        // RS_RM_Id.
                        SQL.AppendLine(" " + Get_RM_ID(strNote_Master_ID) + " ");

                        // An item's Payment_Date goes into RS_Schedule_PreDate and its ExDiv_Date
                        // into RS_Schedule_Date. An empty text form writes SQL NULL; any other
                        // value is formatted by PelroRioDate and embedded as a quoted literal.
                        if (string.IsNullOrEmpty(oRuleScheduleData_Req[i].Payment_Date.ToString()))
                        {
                            SQL.AppendLine(",NULL");
                        }
                        else
                        {
                            SQL.AppendLine(",'" + Core_Date.PelroRioDate(oRuleScheduleData_Req[i].Payment_Date.ToString()) + "' ");
                        }
                        if (string.IsNullOrEmpty(oRuleScheduleData_Req[i].ExDiv_Date.ToString()))
                        {
                            SQL.AppendLine(",NULL");
                        }
                        else
                        {
                            SQL.AppendLine(",'" + Core_Date.PelroRioDate(oRuleScheduleData_Req[i].ExDiv_Date.ToString()) + "' ");
                        }

                        // RS_Exclude_YN is fixed to 'N' and RS_Active_YN to 'Y'. The item's
                        // Exclude value goes into RSL_Exclude_YN through @Exclude.
                        SQL.AppendLine(",@Status");
                        SQL.AppendLine(" ,'N','Y',@Remark,@Exclude");
                        oDbParams[0] = ObjCon.GetINParameter("@Status", oRuleScheduleData_Req[i].Status.ToString(), DbType.String);
                        oDbParams[1] = ObjCon.GetINParameter("@Remark", oRuleScheduleData_Req[i].Remark.ToString(), DbType.String);
                        oDbParams[2] = ObjCon.GetINParameter("@Exclude", oRuleScheduleData_Req[i].Exclude.ToString(), DbType.String);
                        // The accrual start and end dates follow the same rule as the schedule
                        // dates: an empty text form writes NULL, otherwise the date is formatted
                        // and quoted.
                        if (string.IsNullOrEmpty(oRuleScheduleData_Req[i].Start_Date.ToString()))
                        {
                            SQL.AppendLine(",NULL");
                        }
                        else
                        {
                            SQL.AppendLine(",'" + Core_Date.PelroRioDate(oRuleScheduleData_Req[i].Start_Date.ToString()) + "' ");
                        }

                        if (string.IsNullOrEmpty(oRuleScheduleData_Req[i].End_Date.ToString()))
                        {
                            SQL.AppendLine(",NULL ");
                        }
                        else
                        {
                            SQL.AppendLine(",'" + Core_Date.PelroRioDate(oRuleScheduleData_Req[i].End_Date.ToString()) + "' ");
                        }

                        // Call_price, Coupon_Rate and Frequency fill RS_Misc1, RS_Misc2 and
                        // RS_Misc3. When one is empty, NULL is written and its parameter slot (3,
                        // 4 or 5) stays unset, so the array can carry gaps.
                        if (string.IsNullOrEmpty(oRuleScheduleData_Req[i].Call_price.ToString()))
                        {
                            SQL.AppendLine(",NULL ");
                        }
                        else
                        {
                            SQL.AppendLine(",@Call_Price ");
                            oDbParams[3] = ObjCon.GetINParameter("@Call_Price", oRuleScheduleData_Req[i].Call_price.ToString(), DbType.String);
                        }

                        if (string.IsNullOrEmpty(oRuleScheduleData_Req[i].Coupon_Rate.ToString()))
                        {
                            SQL.AppendLine(",NULL ");
                        }
                        else
                        {
                            SQL.AppendLine(",@Coupon_Rate ");
                            oDbParams[4] = ObjCon.GetINParameter("@Coupon_Rate", oRuleScheduleData_Req[i].Coupon_Rate.ToString(), DbType.String);
                        }
                        if (string.IsNullOrEmpty(oRuleScheduleData_Req[i].Frequency.ToString()))
                        {
                            SQL.AppendLine(",NULL ");
                        }
                        else
                        {
                            SQL.AppendLine(",@Frequency ");
                            oDbParams[5] = ObjCon.GetINParameter("@Frequency", oRuleScheduleData_Req[i].Frequency.ToString(), DbType.String);
                        }
                        // Created_By is written as the literal 'Bonds' and Created_at as
                        // Core_Date.PelroRioCurrentDateTime(), not taken from the item.
                        SQL.AppendLine(",'Bonds' ");
                        SQL.AppendLine(",'" + Core_Date.PelroRioCurrentDateTime() + "' ");
                        // An empty Coupon_Type defaults to 'FIXED' and leaves slot 6 unset. This
                        // branch also closes the VALUES list.
                        if (string.IsNullOrEmpty(oRuleScheduleData_Req[i].Coupon_Type.ToString()))
                        {
                            SQL.AppendLine(",'FIXED' )");
                        }
                        else
                        {
                            SQL.AppendLine(",@Coupon_Type) ");
                            oDbParams[6] = ObjCon.GetINParameter("@Coupon_Type", oRuleScheduleData_Req[i].Coupon_Type.ToString(), DbType.String);
                        }


                        // On success the shared builder is cleared so the next item's INSERT
                        // starts empty. On failure the method returns false before any
                        // Product_Schedule row is written for this item.
                        if (ObjCon.ExecuteSQL(SQL.ToString(), oDbParams))
                        {
                            SQL.Remove(0, SQL.Length);
                        }
                        else
                        {
                            return false;
                        }

                        // The Product_Schedule insert uses its own builder and a 3-slot array. It
                        // maps PS_NM_ID to the trimmed note id, PS_Fixing_Date to Payment_Date,
                        // PS_Settlement_Date to Settlement_Date, then 'Y', the accrual dates, the
                        // current time, the creator, Tsm_Id, and the fixed PS_TSM_Code 'Coupon
                        // Schedule'.
                        IDbDataParameter[] oScheduleParams = new IDbDataParameter[3];
                        StringBuilder ScheduleBuilder = new StringBuilder();
                        ScheduleBuilder.AppendLine("Insert into " + PELRORIO_DBN.Instance().CommonDBName + "..Product_Schedule " + DB_Com_Methods.WRLC() + " ( ");
                        ScheduleBuilder.AppendLine(" PS_NM_ID,PS_Fixing_Date,PS_Settlement_Date,PS_Active_YN,PS_Accrual_StartDAte,PS_Accrual_EndDate,PS_Created_At,PS_Created_By,PS_TSM_Id,PS_TSM_Code ) ");
                        ScheduleBuilder.AppendLine(" Values( ");
                        ScheduleBuilder.AppendLine(" @PS_NM_ID ");
                        oScheduleParams[0] = ObjCon.GetINParameter("@PS_NM_ID", strNote_Master_ID.Trim(), DbType.String);
                        if (string.IsNullOrEmpty(oRuleScheduleData_Req[i].Payment_Date.ToString()))
                        {
                            ScheduleBuilder.AppendLine(",NULL");
                        }
                        else
                        {
                            ScheduleBuilder.AppendLine(",'" + Core_Date.PelroRioDate(oRuleScheduleData_Req[i].Payment_Date.ToString()) + "' ");
                        }
                        if (string.IsNullOrEmpty(oRuleScheduleData_Req[i].Settlement_Date.ToString()))
                        {
                            ScheduleBuilder.AppendLine(",NULL");
                        }
                        else
                        {
                            ScheduleBuilder.AppendLine(",'" + Core_Date.PelroRioDate(oRuleScheduleData_Req[i].Settlement_Date.ToString()) + "' ");
                        }


                        ScheduleBuilder.AppendLine(",'Y' ");


                        if (string.IsNullOrEmpty(oRuleScheduleData_Req[i].Start_Date.ToString()))
                        {
                            ScheduleBuilder.AppendLine(",NULL");
                        }
                        else
                        {
                            ScheduleBuilder.AppendLine(",'" + Core_Date.PelroRioDate(oRuleScheduleData_Req[i].Start_Date.ToString()) + "' ");
                        }

                        if (string.IsNullOrEmpty(oRuleScheduleData_Req[i].End_Date.ToString()))
                        {
                            ScheduleBuilder.AppendLine(",NULL ");
                        }
                        else
                        {
                            ScheduleBuilder.AppendLine(",'" + Core_Date.PelroRioDate(oRuleScheduleData_Req[i].End_Date.ToString()) + "' ");
                        }
                        ScheduleBuilder.AppendLine(",'" + Core_Date.PelroRioCurrentDateTime() + "' ");
                        // Unlike the Rule_Schedule insert, this row takes its creator from the
                        // item's Created_by, and writes NULL when that is empty.
                        if (string.IsNullOrEmpty(oRuleScheduleData_Req[i].Created_by.ToString()))
                        {
                            ScheduleBuilder.AppendLine(",NULL ");
                        }
                        else
                        {
                            ScheduleBuilder.AppendLine(",@Created_By ");
                            oScheduleParams[1] = ObjCon.GetINParameter("@Created_By", oRuleScheduleData_Req[i].Created_by.ToString(), DbType.String);
                        }

                        if (string.IsNullOrEmpty(oRuleScheduleData_Req[i].Tsm_Id.ToString()))
                        {
                            ScheduleBuilder.AppendLine(",NULL ");
                        }
                        else
                        {
                            ScheduleBuilder.AppendLine(",@Tsm_Id ");
                            oScheduleParams[2] = ObjCon.GetINParameter("@Tsm_Id", oRuleScheduleData_Req[i].Tsm_Id.ToString(), DbType.String);
                        }

                        ScheduleBuilder.AppendLine(",'Coupon Schedule' )");

                        // A failure here returns false after this item's Rule_Schedule row has
                        // already been sent.
                        if (ObjCon.ExecuteSQL(ScheduleBuilder.ToString(), oScheduleParams))
                        {
                            ScheduleBuilder.Remove(0, ScheduleBuilder.Length);
                        }
                        else
                        {
                            return false;
                        }
                    }
                }

                // Reached when no insert reported failure. An empty array or one holding only
                // nulls also returns true, with nothing written.
                return true;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
            finally
            {
                ObjCon = null;
                SQL = null;
            }
        }

        /// <summary>
        /// Lists rules in the BOND batch that have at least one Rule_Schedule row whose status is
        /// null or empty, joined to their note for ISIN and product name, newest RM_Id first.
        /// Product, event and ISIN filters are optional and are added as bound parameters.
        /// </summary>
        public DataTable DB_Get_Rule_Header_Details(string I_strProduct, string I_strEvent, string I_strISIN)
        {
            ObjCon = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            IDbDataParameter[] oDbParams = new IDbDataParameter[3];
            try
            {
                SQL = new StringBuilder();
                SQL.AppendLine(" Select RM.RM_ID [ID],NM.ISIN [ISIN], NM.Product_Name [Product],RM_Description [Description] ");
                SQL.AppendLine(" ,RM_Action_Class [Event],RM_Created_At, RM_Created_By  ");
                SQL.AppendLine(" ,RM_Updated_At ,RM_Updated_By  ");
                SQL.AppendLine(" FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Rule_Master RM WITH (NOLOCK)");
                SQL.AppendLine(" ," + PELRORIO_DBN.Instance().CommonDBName + "..Note_Master NM WITH (NOLOCK)");
                SQL.AppendLine(" WHERE RM.rm_id IN ( SELECT RS_RM_Id FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Rule_Schedule WITH (NOLOCK) ");
                SQL.AppendLine("WHERE (RS_Status IS NULL	OR RS_Status = '')");
                // A one-character product value binds a single @I_strProduct. Anything longer is
                // split on commas. For example, "12, '15'" yields "12" and " '15'", and after
                // trimming spaces and quotes these become "12" and "15", bound as @I_strProduct0
                // and @I_strProduct1. A single id like "12" also takes the split path and produces
                // one parameter.
                if (!string.IsNullOrEmpty(I_strProduct))
                {
                    if (I_strProduct.Trim().Length == 1)
                    {
                        // The inner filter compares the outer query's NM.Note_Master_Id, so it
                        // restricts which note the listed rules belong to, not which Rule_Master
                        // rows the subquery returns.
                        SQL.AppendLine(" AND RS_RM_Id IN (SELECT RM_Id FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Rule_Master WITH (NOLOCK) WHERE NM.Note_Master_Id=@I_strProduct) ");
                        oDbParams[0] = ObjCon.GetINParameter("@I_strProduct", I_strProduct, DbType.String);
                    }
                    else if (I_strProduct.Trim().Length > 1)
                    {
                        string[] productIds = I_strProduct.Split(',');
                        // The new parameters start at index 3, after the three fixed slots, so
                        // they cannot overwrite the event and ISIN bindings in slots 1 and 2. In
                        // the example above they land in slots 3 and 4.
                        int baseIndex = oDbParams.Length;
                        Array.Resize(ref oDbParams, baseIndex + productIds.Length);
                        StringBuilder productList = new StringBuilder();
                        for (int j = 0; j < productIds.Length; j++)
                        {
                            if (j > 0)
                            {
                                productList.Append(",");
                            }
                            productList.Append("@I_strProduct" + j);
                            oDbParams[baseIndex + j] = ObjCon.GetINParameter("@I_strProduct" + j, productIds[j].Trim().Trim('\'').Trim(), DbType.String);
                        }
                        SQL.AppendLine(" AND RS_RM_Id IN (SELECT RM_Id FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Rule_Master WITH (NOLOCK) WHERE  NM.Note_Master_Id IN (" + productList.ToString() + ")) ");
                    }

                }
                // This closes the IN subquery opened above. Both product filters sit inside it,
                // and the event and ISIN filters below apply to the outer query.
                SQL.AppendLine(" ) ");
                SQL.AppendLine("and RM.RM_Rule_Batch = 'BOND'");
                SQL.AppendLine(" AND RM.RM_Note_Master_Id = NM.Note_Master_Id ");
                if (!string.IsNullOrEmpty(I_strEvent))
                {
                    SQL.AppendLine(" AND RM_Action_Class=@I_strEvent");
                    oDbParams[1] = ObjCon.GetINParameter("@I_strEvent", I_strEvent, DbType.String);

                }
                // I_strISIN is trimmed before the null check, so it must not be null. The product
                // and event filters do accept null.
                if (!string.IsNullOrEmpty(I_strISIN.Trim()))
                {
                    SQL.AppendLine(" AND NM.ISIN LIKE '%' + @I_strISIN + '%' ");
                    oDbParams[2] = ObjCon.GetINParameter("@I_strISIN", I_strISIN.Trim(), DbType.String);
                }

                SQL.AppendLine(" Order by RM.RM_Id desc ");

                return ObjCon.GetDataTable(SQL.ToString(), oDbParams);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
            finally
            {
                ObjCon = null;
                SQL = null;
            }
        }

        /// <summary>
        /// Returns the open schedule rows (status null or empty) for one RM_Id, ordered by RS_Id.
        /// Columns are renamed to the item field names: RS_Schedule_Date becomes ExDiv_Date,
        /// RS_Schedule_PreDate becomes Payment_Date, and RS_Misc1–3 become Call_Price, Coupon_Rate
        /// and Frequency.
        /// </summary>
        public DataTable DB_Get_Rule_Details(string I_strRMID)
        {
            ObjCon = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            IDbDataParameter[] oDbParams = new IDbDataParameter[2];
            try
            {
                SQL = new StringBuilder();
                SQL.AppendLine(" Select RS_RM_ID,RS_Id [Sr_No],RS_Schedule_Date [ExDiv_Date], RS_Schedule_PreDate [Payment_Date], ");
                SQL.AppendLine(" RS_Status as Status,RS_Remarks as Remark,RS_Exclude_YN [Exclude],RS_Accrual_StartDate [Start_Date], ");
                SQL.AppendLine(" RS_Accrual_EndDate [End_Date], RS_Active_YN [Active_YN], RS_Misc1 [Call_Price],RS_Misc2 [Coupon_Rate],RS_Misc3 as Frequency, RM.RM_Action_Class  ");
                SQL.AppendLine(" from " + PELRORIO_DBN.Instance().CommonDBName + "..Rule_Schedule RS " + PelroRio.SVCLib.Core.DB.DB_Com_Methods.WNLC());
                SQL.AppendLine(" ," + PELRORIO_DBN.Instance().CommonDBName + "..Rule_Master RM " + PelroRio.SVCLib.Core.DB.DB_Com_Methods.WNLC());
                SQL.AppendLine(" Where RS.RS_RM_Id=rm.RM_Id  AND RS_RM_Id=@I_strRMID and  (RS_Status IS NULL OR RS_Status = '')  order by [Sr_No] ");
                oDbParams[0] = ObjCon.GetINParameter("@I_strRMID", I_strRMID, DbType.String);
                return ObjCon.GetDataTable(SQL.ToString(), oDbParams);

            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
            finally
            {
                ObjCon = null;
                SQL = null;
            }
        }

        /// <summary>
        /// Updates one Rule_Schedule row by RS_Id and resets RS_Status to ''. That keeps the row
        /// visible to DB_Get_Rule_Details and DB_Get_Rule_Header_Details, which only list rows
        /// whose status is null or empty. On success it calls CommitTransaction; an exception calls
        /// RollBackTransaction before rethrowing.
        /// </summary>
        public bool DB_Update_Schedule_Import_Details(string strRS_ID, string strscheduledate, string I_strUser, string strdependentdate, string strActiveYN, string strRemark, string strCallPrice, string strStartDate, string strEndDate, string strCouponRate, string Frequency)
        {
            ObjCon = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

            IDbDataParameter[] oDbParams = new IDbDataParameter[10];

            try
            {
                SQL = new StringBuilder();

                SQL.AppendLine("UPDATE " + PELRORIO_DBN.Instance().CommonDBName + "..Rule_Schedule " + PelroRio.SVCLib.Core.DB.DB_Com_Methods.WRLC());
                // Here strscheduledate goes to RS_Schedule_PreDate and strdependentdate to
                // RS_Schedule_Date. DB_Update_Schedule_Details pairs the same two column names the
                // other way round.
                SQL.AppendLine(" SET RS_Schedule_PreDate=@strscheduledate, ");
                SQL.AppendLine(" RS_Schedule_Date=@strdependentdate, ");
                SQL.AppendLine(" RS_Active_YN=@strActiveYN, ");
                SQL.AppendLine(" RS_Remarks=@strRemark, ");
                SQL.AppendLine(" RS_Misc1=@strCallPrice, ");
                SQL.AppendLine(" RS_Accrual_StartDate=@strStartDate, ");
                SQL.AppendLine(" RS_Accrual_EndDate=@strEndDate, ");
                SQL.AppendLine(" RS_Misc2=@strCouponRate, ");
                SQL.AppendLine(" RS_Misc3=@Frequency ,RS_Status=''");
                SQL.AppendLine(" WHERE RS_Id=@strRS_ID");

                oDbParams[0] = ObjCon.GetINParameter("@strdependentdate", strdependentdate, DbType.String);
                oDbParams[1] = ObjCon.GetINParameter("@strscheduledate", strscheduledate, DbType.String);
                oDbParams[2] = ObjCon.GetINParameter("@strActiveYN", strActiveYN, DbType.String);
                oDbParams[3] = ObjCon.GetINParameter("@strRS_ID", strRS_ID, DbType.String);
                oDbParams[4] = ObjCon.GetINParameter("@strRemark", strRemark, DbType.String);
                oDbParams[5] = ObjCon.GetINParameter("@strCallPrice", strCallPrice, DbType.String);
                oDbParams[6] = ObjCon.GetINParameter("@strStartDate", strStartDate, DbType.String);
                oDbParams[7] = ObjCon.GetINParameter("@strEndDate", strEndDate, DbType.String);
                oDbParams[8] = ObjCon.GetINParameter("@strCouponRate", strCouponRate, DbType.String);
                oDbParams[9] = ObjCon.GetINParameter("@Frequency", Frequency, DbType.String);
                if (ObjCon.ExecuteSQL(SQL.ToString(), oDbParams))
                {
                    ObjCon.CommitTransaction(OnErrorAction.RollBack, true);
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                ObjCon.RollBackTransaction(true);
                throw new Exception(ex.Message);
            }
        }



        /// <summary>
        /// Deletes one Rule_Schedule row by RS_Id inside a transaction it begins itself. It commits
        /// when ExecuteSQL reports success and rolls back on a false result or an exception.
        /// </summary>
        public bool DB_Delete_ScheduleData(string ID)
        {
            ObjCon = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

            IDbDataParameter[] oDbParams = new IDbDataParameter[2];

            try
            {
                SQL = new StringBuilder();

                ObjCon.BeginTransaction(OnErrorAction.RollBack);
                SQL.Append(" DELETE FROM " + PELRORIO_DBN.Instance().CommonDBName + "..rule_schedule  WITH(ROWLOCK) ");
                SQL.Append(" WHERE RS_ID = @RS_ID ");

                oDbParams[0] = ObjCon.GetINParameter("@RS_ID", ID, DbType.String);

                if (ObjCon.ExecuteSQL(SQL.ToString(), oDbParams))
                {
                    ObjCon.CommitTransaction(OnErrorAction.RollBack, true);
                    return true;
                }
                else
                {
                    ObjCon.RollBackTransaction(true);
                    return false;
                }
            }
            catch (Exception ex)
            {
                ObjCon.RollBackTransaction(true);
                throw new Exception(ex.Message);
            }
            finally
            {
                ObjCon = null;
                SQL = null;
            }

        }

        /// <summary>
        /// Inserts one Rule_Schedule row from caller values without listing RS_Id. RS_Status is set
        /// to '' so the row counts as open for the detail queries.
        /// </summary>
        public bool DB_Insert_ScheduleData(string str_ScheduleDate, string str_DependantDate, string str_Remark, string str_Exclude, string str_AccrualStartDate, string str_AccrualEndDate, string str_ActiveYN, string str_RS_RM_ID)
        {
            ObjCon = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            IDbDataParameter[] oDbParams = new IDbDataParameter[10];


            try
            {
                SQL = new StringBuilder();
                SQL.AppendLine(" INSERT INTO " + PELRORIO_DBN.Instance().CommonDBName + "..Rule_Schedule WITH(ROWLOCK)( ");
                SQL.AppendLine(" RS_RM_Id, RS_Schedule_PreDate, RS_Schedule_Date, RS_Exclude_YN, RS_Active_YN, ");
                SQL.AppendLine(" RS_Remarks, RSL_Exclude_YN, RS_Accrual_StartDate, RS_Accrual_EndDate,RS_Status) ");
                SQL.AppendLine(" VALUES(");
                SQL.AppendLine(" @str_RS_RM_ID, ");
                SQL.AppendLine(" @str_ScheduleDate, ");
                SQL.AppendLine(" @str_DependantDate, ");
                SQL.AppendLine(" @str_Exclude, ");
                SQL.AppendLine(" @str_ActiveYN, ");
                SQL.AppendLine(" @str_Remark, ");
                SQL.AppendLine(" @str_RSLExclude, ");
                SQL.AppendLine(" @str_AccrualStartDate, ");
                SQL.AppendLine(" @str_AccrualEndDate,'' )");

                oDbParams[0] = ObjCon.GetINParameter("@str_RS_RM_ID", str_RS_RM_ID, DbType.String);
                oDbParams[1] = ObjCon.GetINParameter("@str_ScheduleDate", str_ScheduleDate, DbType.String);
                oDbParams[2] = ObjCon.GetINParameter("@str_DependantDate", str_DependantDate, DbType.String);
                oDbParams[3] = ObjCon.GetINParameter("@str_Exclude", str_Exclude, DbType.String);
                oDbParams[4] = ObjCon.GetINParameter("@str_ActiveYN", str_ActiveYN, DbType.String);
                oDbParams[5] = ObjCon.GetINParameter("@str_Remark", str_Remark, DbType.String);
                // The same str_Exclude value is bound a second time for RSL_Exclude_YN, so both
                // exclude columns receive identical values.
                oDbParams[6] = ObjCon.GetINParameter("@str_RSLExclude", str_Exclude, DbType.String);
                oDbParams[7] = ObjCon.GetINParameter("@str_AccrualStartDate", str_AccrualStartDate, DbType.String);
                oDbParams[8] = ObjCon.GetINParameter("@str_AccrualEndDate", str_AccrualEndDate, DbType.String);

                if (ObjCon.ExecuteSQL(SQL.ToString(), oDbParams))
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
                throw new Exception(ex.Message);
            }
            finally
            {
                ObjCon = null;
                SQL = null;
            }

        }

        /// <summary>
        /// Returns the RM_Id rows for a note and action class. An empty table means the note has no
        /// rule for that event yet.
        /// </summary>
        public DataTable DB_Check_Duplicate_Rule_Master_Data(string strNoreMasterID, string strEventName)
        {
            ObjCon = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            IDbDataParameter[] oDbParams = new IDbDataParameter[2];

            try
            {
                SQL = new StringBuilder();
                SQL.AppendLine(" SELECT RM_Id FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Rule_Master " + DB_Com_Methods.WNLC());
                SQL.AppendLine(" WHERE RM_Note_Master_ID = @strNoreMasterID ");
                SQL.AppendLine(" AND RM_Action_Class = @EventName ");

                oDbParams[0] = ObjCon.GetINParameter("@strNoreMasterID", strNoreMasterID, DbType.String);
                oDbParams[1] = ObjCon.GetINParameter("@EventName", strEventName, DbType.String);

                return ObjCon.GetDataTable(SQL.ToString(), oDbParams);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
            finally
            {
                ObjCon = null;
                SQL = null;
            }
        }


        /// <summary>
        /// Saves imported schedule rows grouped by ISIN. Each time the ISIN changes, it deletes the
        /// existing schedules for that ISIN and the row's event, and either reuses the existing
        /// RM_Id or creates a new rule. Each row is then inserted in its own transaction. It
        /// returns true only when the last insert succeeded and none failed. Empty input returns
        /// false, and any exception is rolled back and reported as false.
        /// </summary>
        public bool DB_SaveBulkSchedule(string StrUser, Rule_Details[] oRule_Details)
        {
            ObjCon = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            IDbDataParameter[] oDbParams = new IDbDataParameter[14];
            bool bln = false;
            bool blnFailed = false;

            try
            {
                SQL = new StringBuilder();
                string str_Prev_ISIN = string.Empty;
                string str_RM_ID = string.Empty;
                string str_ISIN = string.Empty;
                string str_RM_Rule_Level = string.Empty;

                // The columns read below (ISIN, Event, Frequency, Start_Date, End_Date,
                // ExDiv_Date, Payment_Date, Call_Price, Coupon_Rate, Coupon_Type) must exist in
                // the table that ToDataTable produces from Rule_Details.
                foreach (DataRow DR in oRule_Details.ToDataTable<Rule_Details>().Rows)
                {
                    str_ISIN = DR["ISIN"].ToString();
                    str_RM_Rule_Level = DR["Event"].ToString();

                    // Rows for one ISIN must be consecutive. With ISINs A, A, B, A, the fourth row
                    // triggers another delete for A, which removes the two A rows inserted
                    // earlier. The event is read on every row, but only the event of the first row
                    // in each ISIN run selects the rule.
                    if (str_Prev_ISIN != str_ISIN)
                    {
                        // The helper replaces ObjCon and SQL. That is why SQL is rebuilt below,
                        // and why the per-row transaction uses whichever accessor the last helper
                        // call left behind.
                        str_RM_ID = CheckAndDeleteExistingScheduleAndGetRM_ID(str_ISIN, str_RM_Rule_Level);

                        if (string.IsNullOrEmpty(str_RM_ID))
                        {
                            str_RM_ID = InsertRuleMasterData(str_ISIN, DR["Frequency"].ToString(), DR["Start_Date"].ToString(), DR["End_Date"].ToString(), StrUser, str_RM_Rule_Level);
                        }
                    }

                    str_Prev_ISIN = str_ISIN;

                    ObjCon.BeginTransaction(OnErrorAction.RollBack);
                    SQL = new StringBuilder();
                    SQL.AppendLine(" INSERT INTO " + PELRORIO_DBN.Instance().CommonDBName + "..Rule_Schedule " + DB_Com_Methods.WRLC());
                    SQL.AppendLine(" (RS_RM_Id, RS_Schedule_PreDate, RS_Schedule_Date, RS_Exclude_YN, RS_Active_YN, ");
                    SQL.AppendLine(" RS_Remarks, RSL_Exclude_YN, RS_Accrual_StartDate, RS_Accrual_EndDate,RS_Status, ");
                    //Added new columns 
                    SQL.AppendLine(" RS_Misc1, RS_Misc2, RS_Misc3 ,coupon_Type)");
                    SQL.AppendLine(" VALUES(");
                    SQL.AppendLine(" @str_RS_RM_ID, ");
                    // Payment_Date (via @str_DependantDate) is written to RS_Schedule_PreDate and
                    // ExDiv_Date (via @str_ScheduleDate) to RS_Schedule_Date. This matches the
                    // aliases that DB_Get_Rule_Details reads back.
                    SQL.AppendLine(" @str_DependantDate, ");
                    SQL.AppendLine(" @str_ScheduleDate, ");
                    SQL.AppendLine(" @str_Exclude, ");
                    SQL.AppendLine(" @str_ActiveYN, ");
                    SQL.AppendLine(" @str_Remark, ");
                    SQL.AppendLine(" @str_RSLExclude, ");
                    SQL.AppendLine(" @str_AccrualStartDate, ");
                    //Added new columns to insert
                    SQL.AppendLine(" @str_AccrualEndDate,'', ");
                    SQL.AppendLine(" @RS_Misc1, ");
                    SQL.AppendLine(" @RS_Misc2, ");
                    SQL.AppendLine(" @RS_Misc3, ");
                    SQL.AppendLine(" @coupon_Type) ");

                    oDbParams[0] = ObjCon.GetINParameter("@str_RS_RM_ID", str_RM_ID, DbType.String);
                    // Date columns arrive as text from the DataTable and are bound with
                    // DbType.DateTime, so the conversion happens when the parameter value is
                    // applied.
                    oDbParams[1] = ObjCon.GetINParameter("@str_ScheduleDate", DR["ExDiv_Date"].ToString(), DbType.DateTime);
                    oDbParams[2] = ObjCon.GetINParameter("@str_DependantDate", DR["Payment_Date"].ToString(), DbType.DateTime);
                    oDbParams[3] = ObjCon.GetINParameter("@str_Exclude", "N", DbType.String);
                    oDbParams[4] = ObjCon.GetINParameter("@str_ActiveYN", "Y", DbType.String);
                    oDbParams[5] = ObjCon.GetINParameter("@str_Remark", "", DbType.String);
                    oDbParams[6] = ObjCon.GetINParameter("@str_RSLExclude", "N", DbType.String);
                    oDbParams[7] = ObjCon.GetINParameter("@str_AccrualStartDate", DR["Start_Date"].ToString(), DbType.DateTime);
                    oDbParams[8] = ObjCon.GetINParameter("@str_AccrualEndDate", DR["End_Date"].ToString(), DbType.DateTime);
                    //Added schedule new parameters
                    oDbParams[9] = ObjCon.GetINParameter("@RS_Misc1", DR["Call_Price"].ToString(), DbType.String);
                    oDbParams[10] = ObjCon.GetINParameter("@RS_Misc2", DR["Coupon_Rate"].ToString(), DbType.String);
                    oDbParams[11] = ObjCon.GetINParameter("@RS_Misc3", DR["Frequency"].ToString(), DbType.String);
                    oDbParams[12] = ObjCon.GetINParameter("@coupon_Type", DR["Coupon_Type"].ToString(), DbType.String);


                    bln = ObjCon.ExecuteSQL(SQL.ToString(), oDbParams);

                    if (bln)
                    {
                        ObjCon.CommitTransaction(OnErrorAction.RollBack, true);
                    }
                    else
                    {
                        ObjCon.RollBackTransaction(true);
                        blnFailed = true;
                    }

                }
                // For example, three rows where the second insert fails give bln true from the
                // last row but blnFailed true, so the result is false.
                if (bln && !blnFailed)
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
                // The current transaction is rolled back, the exception is discarded, and the
                // caller only sees false.
                ObjCon.RollBackTransaction(true);
                return false;
            }

        }

        /// <summary>
        /// Works like DB_SaveBulkSchedule, with these differences: one event for all rows, ISIN
        /// lookups restricted to Type 'FI', and two extra payment columns. A failed row insert is
        /// rolled back and the loop continues. It returns the comma-separated RM_Id list gathered
        /// at each ISIN change, and exceptions are rethrown after a rollback.
        /// </summary>
        public string DB_SaveBulkScheduleData(string StrUser, string str_Event, Rule_Details[] oRule_Details)
        {
            ObjCon = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            IDbDataParameter[] oDbParams = new IDbDataParameter[15];
            bool bln = false;

            try
            {
                SQL = new StringBuilder();
                string isinList = string.Empty;
                string str_RM_ID = string.Empty;
                string str_ISIN = string.Empty;
                string str_Prev_ISIN = string.Empty;

                foreach (DataRow DR in oRule_Details.ToDataTable<Rule_Details>().Rows)
                {
                    str_ISIN = DR["ISIN"].ToString();

                    if (str_Prev_ISIN != str_ISIN)
                    {
                        str_RM_ID = CheckAndDeleteExistingScheduleAndGetRM_IDBulk(str_ISIN, str_Event);

                        if (string.IsNullOrEmpty(str_RM_ID))
                        {
                            str_RM_ID = InsertRuleMasterDataBulk(str_ISIN, DR["Frequency"].ToString(), DR["Start_Date"].ToString(), DR["End_Date"].ToString(), StrUser, str_Event);
                        }

                        // One entry is added per ISIN change. ISINs A, A, B with RM ids 101 and
                        // 205 give "101,205,". If no rule is found or created for A, the entry is
                        // empty, so the list becomes "101,,205," before trimming; an ISIN that
                        // reappears later adds its id again.
                        isinList = isinList + str_RM_ID + ",";
                    }

                    str_Prev_ISIN = str_ISIN;

                    ObjCon.BeginTransaction(OnErrorAction.RollBack);
                    SQL = new StringBuilder();
                    SQL.AppendLine(" INSERT INTO " + PELRORIO_DBN.Instance().CommonDBName + "..Rule_Schedule " + DB_Com_Methods.WRLC());
                    SQL.AppendLine(" (RS_RM_Id, RS_Schedule_PreDate, RS_Schedule_Date, RS_Exclude_YN, RS_Active_YN, ");
                    SQL.AppendLine(" RS_Remarks, RSL_Exclude_YN, RS_Accrual_StartDate, RS_Accrual_EndDate,RS_Status, ");
                    //Added new columns 
                    SQL.AppendLine(" RS_Misc1, RS_Misc2, RS_Misc3 ,coupon_Type, ");
                    // RS_Principle_Repayment and RS_Coupon_Payment are taken from same-named
                    // columns of the converted table and bound as strings. DB_Get_Rule_DetailsBulk
                    // returns them.
                    SQL.AppendLine(" RS_Principle_Repayment, RS_Coupon_Payment)");
                    SQL.AppendLine(" VALUES(");
                    SQL.AppendLine(" @str_RS_RM_ID, ");
                    //swaped start and  end date
                    SQL.AppendLine(" @str_DependantDate, ");
                    SQL.AppendLine(" @str_ScheduleDate, ");
                    SQL.AppendLine(" @str_Exclude, ");
                    SQL.AppendLine(" @str_ActiveYN, ");
                    SQL.AppendLine(" @str_Remark, ");
                    SQL.AppendLine(" @str_RSLExclude, ");
                    SQL.AppendLine(" @str_AccrualStartDate, ");
                    //Added new columns to insert
                    SQL.AppendLine(" @str_AccrualEndDate,'', ");
                    SQL.AppendLine(" @RS_Misc1, ");
                    SQL.AppendLine(" @RS_Misc2, ");
                    SQL.AppendLine(" @RS_Misc3, ");
                    SQL.AppendLine(" @coupon_Type, ");
                    SQL.AppendLine(" @RS_Principle_Repayment, ");
                    SQL.AppendLine(" @RS_Coupon_Payment) ");

                    oDbParams[0] = ObjCon.GetINParameter("@str_RS_RM_ID", str_RM_ID, DbType.String);
                    oDbParams[1] = ObjCon.GetINParameter("@str_ScheduleDate", DR["ExDiv_Date"].ToString(), DbType.DateTime);
                    oDbParams[2] = ObjCon.GetINParameter("@str_DependantDate", DR["Payment_Date"].ToString(), DbType.DateTime);
                    oDbParams[3] = ObjCon.GetINParameter("@str_Exclude", "N", DbType.String);
                    oDbParams[4] = ObjCon.GetINParameter("@str_ActiveYN", "Y", DbType.String);
                    oDbParams[5] = ObjCon.GetINParameter("@str_Remark", "", DbType.String);
                    oDbParams[6] = ObjCon.GetINParameter("@str_RSLExclude", "N", DbType.String);
                    oDbParams[7] = ObjCon.GetINParameter("@str_AccrualStartDate", DR["Start_Date"].ToString(), DbType.DateTime);
                    oDbParams[8] = ObjCon.GetINParameter("@str_AccrualEndDate", DR["End_Date"].ToString(), DbType.DateTime);
                    //Added schedule new parameters
                    oDbParams[9] = ObjCon.GetINParameter("@RS_Misc1", DR["Call_Price"].ToString(), DbType.String);
                    oDbParams[10] = ObjCon.GetINParameter("@RS_Misc2", DR["Coupon_Rate"].ToString(), DbType.String);
                    oDbParams[11] = ObjCon.GetINParameter("@RS_Misc3", DR["Frequency"].ToString(), DbType.String);
                    oDbParams[12] = ObjCon.GetINParameter("@coupon_Type", DR["Coupon_Type"].ToString(), DbType.String);
                    oDbParams[13] = ObjCon.GetINParameter("@RS_Principle_Repayment", DR["RS_Principle_Repayment"].ToString(), DbType.String);
                    oDbParams[14] = ObjCon.GetINParameter("@RS_Coupon_Payment", DR["RS_Coupon_Payment"].ToString(), DbType.String);

                    bln = ObjCon.ExecuteSQL(SQL.ToString(), oDbParams);

                    if (bln)
                    {
                        ObjCon.CommitTransaction(OnErrorAction.RollBack, true);
                    }
                    else
                    {
                        // The failed row is rolled back but not reported. Its ISIN's RM_Id stays
                        // in the returned list whether or not any of its rows were saved.
                        ObjCon.RollBackTransaction(true);

                    }

                }

                // Only the trailing comma is removed, so "101,205," becomes "101,205", and empty
                // input returns an empty string. This list is in the form DB_Get_Rule_DetailsBulk
                // accepts.
                isinList = isinList.TrimEnd(',');
                return isinList;

            }
            catch (Exception ex)
            {
                ObjCon.RollBackTransaction(true);
                throw ex;
            }

        }

        /// <summary>
        /// First deletes, in its own transaction, every Rule_Schedule row under the rules of the
        /// note with this ISIN and action class. Then it reads that rule's RM_Id and returns the
        /// first one, or "" when none exists. The bulk savers treat "" as the signal to insert a
        /// new Rule_Master row.
        /// </summary>
        public string CheckAndDeleteExistingScheduleAndGetRM_ID(string str_ISIN, string RM_Rule_Level)
        {
            ObjCon = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            IDbDataParameter[] oDbParams = new IDbDataParameter[3];

            try
            {
                SQL = new StringBuilder();
                DataTable DT = new DataTable("dt");

                ObjCon.BeginTransaction(OnErrorAction.RollBack);
                SQL.AppendLine("DELETE ");
                SQL.AppendLine("FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Rule_Schedule " + DB_Com_Methods.WRLC());
                SQL.AppendLine("WHERE RS_RM_Id IN ( ");
                SQL.AppendLine("  Select RM_Id ");
                SQL.AppendLine("		FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Rule_Master " + PelroRio.SVCLib.Core.DB.DB_Com_Methods.WNLC());
                // The note is matched with = against a subquery. If more than one note carries the
                // ISIN, SQL Server raises an error, which the catch turns into "".
                SQL.AppendLine("		WHERE RM_Note_Master_ID = ( ");
                SQL.AppendLine("    Select NOTE_MASTER_ID ");
                SQL.AppendLine("				FROM " + PELRORIO_DBN.Instance().CommonDBName + "..note_Master " + PelroRio.SVCLib.Core.DB.DB_Com_Methods.WNLC());
                SQL.AppendLine("				WHERE ISIN = @ISIN ");
                SQL.AppendLine("				) AND RM_Action_Class=@RM_Action_Class ");
                SQL.AppendLine("		) ");

                oDbParams[0] = ObjCon.GetINParameter("@ISIN", str_ISIN, DbType.String);
                oDbParams[1] = ObjCon.GetINParameter("@RM_Action_Class", RM_Rule_Level, DbType.String);

                // A failed delete is rolled back, but the method still goes on to look up the
                // RM_Id, so the caller reuses the rule either way.
                if (ObjCon.ExecuteSQL(SQL.ToString(), oDbParams))
                {
                    ObjCon.CommitTransaction(OnErrorAction.RollBack, true);
                }
                else
                {
                    ObjCon.RollBackTransaction(true);
                }

                // The lookup runs after the delete's transaction has ended, using fresh parameters
                // on the same accessor.
                SQL = new StringBuilder();
                SQL.AppendLine(" SELECT RM_Id ");
                SQL.AppendLine(" FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Rule_Master  " + PelroRio.SVCLib.Core.DB.DB_Com_Methods.WNLC());
                SQL.AppendLine(" WHERE RM_Note_Master_ID = ( ");
                SQL.AppendLine(" Select NOTE_MASTER_ID ");
                SQL.AppendLine(" FROM " + PELRORIO_DBN.Instance().CommonDBName + "..note_Master  " + PelroRio.SVCLib.Core.DB.DB_Com_Methods.WNLC());
                SQL.AppendLine(" WHERE ISIN = @ISIN ");
                SQL.AppendLine(" ) AND RM_Action_Class=@RM_Action_Class");

                oDbParams = new IDbDataParameter[3];
                oDbParams[0] = ObjCon.GetINParameter("@ISIN", str_ISIN, DbType.String);
                oDbParams[1] = ObjCon.GetINParameter("@RM_Action_Class", RM_Rule_Level, DbType.String);
                DT = ObjCon.GetDataTable(SQL.ToString(), oDbParams);

                if (DT.Rows.Count > 0)
                {
                    return DT.Rows[0]["RM_Id"].ToString();
                }

                return "";
            }

            catch (Exception ex)
            {
                // Any exception rolls back and returns "". The caller then creates a new rule,
                // just as it would when none exists.
                ObjCon.RollBackTransaction(true);
                return "";
            }
        }


        /// <summary>
        /// Same delete-then-lookup sequence as CheckAndDeleteExistingScheduleAndGetRM_ID, except
        /// that both the delete and the lookup only consider notes whose Type is 'FI'. That narrows
        /// which note an ISIN resolves to.
        /// </summary>
        public string CheckAndDeleteExistingScheduleAndGetRM_IDBulk(string str_ISIN, string RM_Rule_Level)
        {
            ObjCon = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            IDbDataParameter[] oDbParams = new IDbDataParameter[3];

            try
            {
                SQL = new StringBuilder();
                DataTable DT = new DataTable("dt");


                ObjCon.BeginTransaction(OnErrorAction.RollBack);
                SQL.AppendLine("DELETE ");
                SQL.AppendLine("FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Rule_Schedule " + DB_Com_Methods.WRLC());
                SQL.AppendLine("WHERE RS_RM_Id IN ( ");
                SQL.AppendLine("  Select RM_Id ");
                SQL.AppendLine(" FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Rule_Master " + PelroRio.SVCLib.Core.DB.DB_Com_Methods.WNLC());
                SQL.AppendLine(" WHERE RM_Note_Master_ID = ( ");
                SQL.AppendLine("    Select NOTE_MASTER_ID ");
                SQL.AppendLine(" FROM " + PELRORIO_DBN.Instance().CommonDBName + "..note_Master " + PelroRio.SVCLib.Core.DB.DB_Com_Methods.WNLC());
                SQL.AppendLine(" WHERE ISIN = @ISIN and Type = 'FI'");
                SQL.AppendLine(" ) AND RM_Action_Class=@RM_Action_Class ");
                SQL.AppendLine(" ) ");

                oDbParams[0] = ObjCon.GetINParameter("@ISIN", str_ISIN, DbType.String);
                oDbParams[1] = ObjCon.GetINParameter("@RM_Action_Class", RM_Rule_Level, DbType.String);

                if (ObjCon.ExecuteSQL(SQL.ToString(), oDbParams))
                {
                    ObjCon.CommitTransaction(OnErrorAction.RollBack, true);
                }
                else
                {
                    ObjCon.RollBackTransaction(true);
                }

                SQL = new StringBuilder();
                SQL.AppendLine(" SELECT RM_Id ");
                SQL.AppendLine(" FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Rule_Master  " + PelroRio.SVCLib.Core.DB.DB_Com_Methods.WNLC());
                SQL.AppendLine(" WHERE RM_Note_Master_ID = ( ");
                SQL.AppendLine(" Select NOTE_MASTER_ID ");
                SQL.AppendLine(" FROM " + PELRORIO_DBN.Instance().CommonDBName + "..note_Master  " + PelroRio.SVCLib.Core.DB.DB_Com_Methods.WNLC());
                SQL.AppendLine(" WHERE ISIN = @ISIN and Type = 'FI' ");
                SQL.AppendLine(" ) AND RM_Action_Class=@RM_Action_Class");

                oDbParams = new IDbDataParameter[3];
                oDbParams[0] = ObjCon.GetINParameter("@ISIN", str_ISIN, DbType.String);
                oDbParams[1] = ObjCon.GetINParameter("@RM_Action_Class", RM_Rule_Level, DbType.String);
                DT = ObjCon.GetDataTable(SQL.ToString(), oDbParams);

                if (DT.Rows.Count > 0)
                {
                    return DT.Rows[0]["RM_Id"].ToString();
                }

                return "";
            }

            catch (Exception ex)
            {
                ObjCon.RollBackTransaction(true);
                return "";
            }
        }

        /// <summary>
        /// Creates a Rule_Master row for an imported ISIN and returns its RM_Id. It reads the
        /// note's template, date offset and id by ISIN, inserts the rule with description 'Import
        /// File Generated.' and level 'DEAL', then re-reads the RM_Id by note and event. Any
        /// failure returns "".
        /// </summary>
        public string InsertRuleMasterData(string strISIN, string I_strFrequency, string I_startDate, string I_EndDate, string strUser, string I_strEvent)
        {
            ObjCon = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            IDbDataParameter[] oDbParams = new IDbDataParameter[14];
            IDbDataParameter[] oDbParams1 = new IDbDataParameter[1];
            DataTable DT;
            string NM_Templeate_ID = null, NODate_Offset = null, strNote_Master_ID = null;

            try
            {
                SQL = new StringBuilder();
                DT = new DataTable("DUMMY");

                SQL.AppendLine(" Select Template_ID,Note_Issuer_Date_Offset,Note_Master_ID  from " + PELRORIO_DBN.Instance().CommonDBName + "..Note_Master " + DB_Com_Methods.WNLC());
                SQL.AppendLine(" Where ISIN=@ISIN");

                oDbParams1[0] = ObjCon.GetINParameter("@ISIN", strISIN, DbType.String);

                DT = ObjCon.GetDataTable(SQL.ToString(), oDbParams1);

                // If no note has this ISIN, the template, offset and note id stay null and are
                // bound as such.
                if (DT.Rows.Count > 0)
                {
                    NM_Templeate_ID = DT.Rows[0][0].ToString();
                    NODate_Offset = DT.Rows[0][1].ToString();
                    strNote_Master_ID = DT.Rows[0][2].ToString();
                    SQL.Remove(0, SQL.Length);
                }


                SQL.AppendLine(" Insert into " + PELRORIO_DBN.Instance().CommonDBName + "..Rule_Master WITH(ROWLOCK)( ");
                if (!ObjCon.IsIdentitySet("Rule_Master", "RM_Id"))
                {
                    SQL.AppendLine(" RM_ID, ");
                }
                SQL.AppendLine(" RM_Template_Id,RM_Seq_No,RM_Description,RM_Rule_Level, RM_Frequency,RM_Start_Date,RM_End_Date,RM_Pre_Days, RM_Created_At,RM_Created_By,RM_Note_Master_ID, ");
                SQL.AppendLine(" RM_Active_YN,RM_Action_Class,RM_Otherwise_Text,RM_Payment_YN,RM_Odd_At_Start,RM_Payment_Type,RM_Asset,RM_Formula,RM_RULE_BATCH) ");
                SQL.AppendLine(" Values(");
                if (!ObjCon.IsIdentitySet("Rule_Master", "RM_ID"))
                {
                    SQL.AppendLine(DB_Com_Methods.GetNextValue(ObjCon, "Rule_Master", "RM_ID").ToString() + ", ");
                }
                SQL.AppendLine("@I_strTemplate_ID," + DB_Com_Methods.GetNextValue(ObjCon, "Rule_Master", "RM_ID").ToString() + ",'Import File Generated.',@I_strRuleLevel,@I_strFrequency,@I_startDate,@I_EndDate,@I_OffDays,getdate(),@I_strUser,@I_strNote_Master_ID,'Y',@I_strEvent, ");
                SQL.AppendLine("@RM_Otherwise_Text,'Payment','NO','''CASH''' ,'ND.Note_CCY',@RM_Formula,'BOND')");

                // Slot 1 is left empty because the description is a literal in the statement, not
                // a placeholder.
                oDbParams[0] = ObjCon.GetINParameter("@I_strTemplate_ID", NM_Templeate_ID, DbType.String);

                oDbParams[2] = ObjCon.GetINParameter("@I_strRuleLevel", "DEAL", DbType.String);
                oDbParams[3] = ObjCon.GetINParameter("@I_strFrequency", I_strFrequency, DbType.String);
                // Dates are bound as strings here. InsertRuleMasterDataBulk binds the same values
                // as DateTime.
                oDbParams[4] = ObjCon.GetINParameter("@I_startDate", I_startDate, DbType.String);
                oDbParams[5] = ObjCon.GetINParameter("@I_EndDate", I_EndDate, DbType.String);
                // The note's Note_Issuer_Date_Offset becomes RM_Pre_Days for the new rule.
                oDbParams[6] = ObjCon.GetINParameter("@I_OffDays", NODate_Offset, DbType.String);
                oDbParams[7] = ObjCon.GetINParameter("@I_strUser", strUser, DbType.String);
                oDbParams[8] = ObjCon.GetINParameter("@I_strNote_Master_ID", strNote_Master_ID, DbType.String);
                oDbParams[9] = ObjCon.GetINParameter("@I_strEvent", I_strEvent, DbType.String);


                if (I_strEvent.Trim().ToUpper() == "MATURITY")
                {
                    oDbParams[10] = ObjCon.GetINParameter("@RM_Formula", "NOMINAL_AMT", System.Data.DbType.String);
                }
                else if (I_strEvent.Trim().ToUpper() == "REPAYMENT")
                {
                    oDbParams[10] = ObjCon.GetINParameter("@RM_Formula", "NOMINAL_AMT", System.Data.DbType.String);
                }
                else
                {
                    // Non-principal events add the DCF_LL factor to the formula. With NOMINAL_AMT
                    // 1,000,000, DCF_LL 0.5 and Interest_Rate 5, the expression multiplies out to
                    // 1,000,000 × 0.5 × 5 × 0.01 = 25,000. MATURITY and REPAYMENT keep
                    // NOMINAL_AMT.
                    oDbParams[10] = ObjCon.GetINParameter("@RM_Formula", "NOMINAL_AMT*DCF_LL*NM.Interest_Rate*0.01", System.Data.DbType.String);
                }


                if (I_strEvent.Trim().ToUpper() == "MATURITY")
                {
                    oDbParams[11] = ObjCon.GetINParameter("@RM_Otherwise_Text", "NOMINAL_AMT", System.Data.DbType.String);
                }
                else if (I_strEvent.Trim().ToUpper() == "REPAYMENT")
                {
                    oDbParams[11] = ObjCon.GetINParameter("@RM_Otherwise_Text", "NOMINAL_AMT", System.Data.DbType.String);
                }
                else
                {
                    oDbParams[11] = ObjCon.GetINParameter("@RM_Otherwise_Text", "'''C:'' + ND.Note_CCY + '':'' + LTRIM(STR(NOMINAL_AMT*DCF_LL*NM.Interest_Rate*0.01,500,6))'", System.Data.DbType.String);
                }


                // The new id is not taken from the insert. It is re-read by note and action class,
                // and when several rules match, the first row the database returns is used.
                if (ObjCon.ExecuteSQL(SQL.ToString(), oDbParams))
                {

                    SQL = new StringBuilder();
                    SQL.AppendLine("SELECT RM_ID FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Rule_Master WITH(NOLOCK)");
                    SQL.AppendLine(" WHERE RM_NOTE_MASTER_ID=@RM_Note_Master_ID AND RM_Action_Class=@RM_Action_Class");
                    IDbDataParameter[] oMaxIDParams = new IDbDataParameter[2];
                    oMaxIDParams[0] = ObjCon.GetINParameter("@RM_Note_Master_ID", strNote_Master_ID, DbType.String);
                    oMaxIDParams[1] = ObjCon.GetINParameter("@RM_Action_Class", I_strEvent, DbType.String);
                    DataTable MaxID_Table = ObjCon.GetDataTable(SQL.ToString(), oMaxIDParams);

                    if (MaxID_Table.Rows.Count > 0)
                    {
                        return MaxID_Table.Rows[0][0].ToString();
                    }
                    return "";
                }
                else
                {
                    return "";
                }
            }
            catch (Exception ex)
            {
                // Exceptions are swallowed and returned as "", the same value as "no rule".
                return "";
            }
        }

        /// <summary>
        /// Same as InsertRuleMasterData, except that the ISIN lookup only matches notes of Type
        /// 'FI' and the start and end dates are bound as DateTime.
        /// </summary>
        public string InsertRuleMasterDataBulk(string strISIN, string I_strFrequency, string I_startDate, string I_EndDate, string strUser, string I_strEvent)
        {
            ObjCon = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            IDbDataParameter[] oDbParams = new IDbDataParameter[14];
            IDbDataParameter[] oDbParams1 = new IDbDataParameter[1];
            DataTable DT;
            string NM_Templeate_ID = null, NODate_Offset = null, strNote_Master_ID = null;

            try
            {
                SQL = new StringBuilder();
                DT = new DataTable("DUMMY");

                SQL.AppendLine(" Select Template_ID,Note_Issuer_Date_Offset,Note_Master_ID  from " + PELRORIO_DBN.Instance().CommonDBName + "..Note_Master " + DB_Com_Methods.WNLC());
                SQL.AppendLine(" Where ISIN=@ISIN and Type = 'FI'");

                oDbParams1[0] = ObjCon.GetINParameter("@ISIN", strISIN, DbType.String);

                DT = ObjCon.GetDataTable(SQL.ToString(), oDbParams1);

                if (DT.Rows.Count > 0)
                {
                    NM_Templeate_ID = DT.Rows[0][0].ToString();
                    NODate_Offset = DT.Rows[0][1].ToString();
                    strNote_Master_ID = DT.Rows[0][2].ToString();
                    SQL.Remove(0, SQL.Length);
                }


                SQL.AppendLine(" Insert into " + PELRORIO_DBN.Instance().CommonDBName + "..Rule_Master WITH(ROWLOCK)( ");
                if (!ObjCon.IsIdentitySet("Rule_Master", "RM_Id"))
                {
                    SQL.AppendLine(" RM_ID, ");
                }
                SQL.AppendLine(" RM_Template_Id,RM_Seq_No,RM_Description,RM_Rule_Level, RM_Frequency,RM_Start_Date,RM_End_Date,RM_Pre_Days, RM_Created_At,RM_Created_By,RM_Note_Master_ID, ");
                SQL.AppendLine(" RM_Active_YN,RM_Action_Class,RM_Otherwise_Text,RM_Payment_YN,RM_Odd_At_Start,RM_Payment_Type,RM_Asset,RM_Formula,RM_RULE_BATCH) ");
                SQL.AppendLine(" Values(");
                if (!ObjCon.IsIdentitySet("Rule_Master", "RM_ID"))
                {
                    SQL.AppendLine(DB_Com_Methods.GetNextValue(ObjCon, "Rule_Master", "RM_ID").ToString() + ", ");
                }
                SQL.AppendLine("@I_strTemplate_ID," + DB_Com_Methods.GetNextValue(ObjCon, "Rule_Master", "RM_ID").ToString() + ",'Import File Generated.',@I_strRuleLevel,@I_strFrequency,@I_startDate,@I_EndDate,@I_OffDays,getdate(),@I_strUser,@I_strNote_Master_ID,'Y',@I_strEvent, ");
                SQL.AppendLine("@RM_Otherwise_Text,'Payment','NO','''CASH''' ,'ND.Note_CCY',@RM_Formula,'BOND')");

                oDbParams[0] = ObjCon.GetINParameter("@I_strTemplate_ID", NM_Templeate_ID, DbType.String);

                oDbParams[2] = ObjCon.GetINParameter("@I_strRuleLevel", "DEAL", DbType.String);
                oDbParams[3] = ObjCon.GetINParameter("@I_strFrequency", I_strFrequency, DbType.String);
                oDbParams[4] = ObjCon.GetINParameter("@I_startDate", I_startDate, DbType.DateTime);
                oDbParams[5] = ObjCon.GetINParameter("@I_EndDate", I_EndDate, DbType.DateTime);
                oDbParams[6] = ObjCon.GetINParameter("@I_OffDays", NODate_Offset, DbType.String);
                oDbParams[7] = ObjCon.GetINParameter("@I_strUser", strUser, DbType.String);
                oDbParams[8] = ObjCon.GetINParameter("@I_strNote_Master_ID", strNote_Master_ID, DbType.String);
                oDbParams[9] = ObjCon.GetINParameter("@I_strEvent", I_strEvent, DbType.String);


                if (I_strEvent.Trim().ToUpper() == "MATURITY")
                {
                    oDbParams[10] = ObjCon.GetINParameter("@RM_Formula", "NOMINAL_AMT", System.Data.DbType.String);
                }
                else if (I_strEvent.Trim().ToUpper() == "REPAYMENT")
                {
                    oDbParams[10] = ObjCon.GetINParameter("@RM_Formula", "NOMINAL_AMT", System.Data.DbType.String);
                }
                else
                {
                    oDbParams[10] = ObjCon.GetINParameter("@RM_Formula", "NOMINAL_AMT*DCF_LL*NM.Interest_Rate*0.01", System.Data.DbType.String);
                }


                if (I_strEvent.Trim().ToUpper() == "MATURITY")
                {
                    oDbParams[11] = ObjCon.GetINParameter("@RM_Otherwise_Text", "NOMINAL_AMT", System.Data.DbType.String);
                }
                else if (I_strEvent.Trim().ToUpper() == "REPAYMENT")
                {
                    oDbParams[11] = ObjCon.GetINParameter("@RM_Otherwise_Text", "NOMINAL_AMT", System.Data.DbType.String);
                }
                else
                {
                    oDbParams[11] = ObjCon.GetINParameter("@RM_Otherwise_Text", "'''C:'' + ND.Note_CCY + '':'' + LTRIM(STR(NOMINAL_AMT*DCF_LL*NM.Interest_Rate*0.01,500,6))'", System.Data.DbType.String);
                }


                if (ObjCon.ExecuteSQL(SQL.ToString(), oDbParams))
                {

                    SQL = new StringBuilder();
                    SQL.AppendLine("SELECT RM_ID FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Rule_Master WITH(NOLOCK)");
                    SQL.AppendLine(" WHERE RM_NOTE_MASTER_ID=@RM_Note_Master_ID AND RM_Action_Class=@RM_Action_Class");
                    IDbDataParameter[] oMaxIDParams = new IDbDataParameter[2];
                    oMaxIDParams[0] = ObjCon.GetINParameter("@RM_Note_Master_ID", strNote_Master_ID, DbType.String);
                    oMaxIDParams[1] = ObjCon.GetINParameter("@RM_Action_Class", I_strEvent, DbType.String);
                    DataTable MaxID_Table = ObjCon.GetDataTable(SQL.ToString(), oMaxIDParams);

                    if (MaxID_Table.Rows.Count > 0)
                    {
                        return MaxID_Table.Rows[0][0].ToString();
                    }
                    return "";
                }
                else
                {
                    return "";
                }
            }
            catch (Exception ex)
            {
                return "";
            }
        }

        public bool DB_Delete_ScheduleData_All(string strNoreMasterID, string strEventName, string RMID)
        {
            ObjCon = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            IDbDataParameter[] oDbParams = new IDbDataParameter[3];

            try
            {
                SQL = new StringBuilder();
                SQL.AppendLine(" DELETE FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Rule_Master " + DB_Com_Methods.WRLC());
                SQL.AppendLine(" WHERE RM_Id =@RMID ");

                SQL.AppendLine(" DELETE FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Rule_Schedule " + DB_Com_Methods.WRLC());
                SQL.AppendLine(" WHERE RS_RM_Id =@RMID ");

                oDbParams[0] = ObjCon.GetINParameter("@RMID", RMID, DbType.String);

                return ObjCon.ExecuteSQL(SQL.ToString(), oDbParams);
            }

            catch (Exception ex)
            {
                throw ex;
            }

        }

        /// <summary>
        /// Returns value date, issuer date offset and maturity date for notes whose Type is a
        /// scheme alias linked to an active scheme and a product class with BOND in its name. Notes
        /// are also joined to their issuer and to Note_MTM_Price. Without a note id, every matching
        /// note is returned.
        /// </summary>
        internal DataTable DB_Get_Note_Master_Data(string I_strNoteMasterID)
        {
            ObjCon = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            IDbDataParameter[] oDbParams = new IDbDataParameter[3];
            try
            {
                SQL = new StringBuilder();
                SQL.AppendLine(" SELECT Value_Date, Note_Issuer_Date_Offset, Maturity_Date ");
                // Note_MTM_Price has no database prefix, so it resolves in the accessor's current
                // database rather than through the PELRORIO_DBN name.
                SQL.AppendLine(" FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Note_Master NM with(nolock), Note_MTM_Price NMP ").Append(DB_Com_Methods.WNLC());
                SQL.AppendLine(" , " + PELRORIO_DBN.Instance().CommonDBName + "..Issuer_Master IM with(nolock) Where Type IN ");
                SQL.AppendLine(" ( SELECT SC.Scheme_Alias FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Scheme_Codes AS SC with(nolock) INNER JOIN ");
                SQL.AppendLine(" " + PELRORIO_DBN.Instance().CommonDBName + "..Product_Class AS PC with(nolock) ON SC.Misc2 = PC.Product_Id  ");
                SQL.AppendLine(" WHERE PC.Product_Name LIKE '%BOND%' AND SC.Active_YN = 'Y')  ");
                if (!string.IsNullOrEmpty(I_strNoteMasterID))
                {
                    SQL.AppendLine(" AND Note_Master_ID =@I_strNoteMasterID");
                    oDbParams[0] = ObjCon.GetINParameter("@I_strNoteMasterID", I_strNoteMasterID, DbType.String);

                }
                // The joins are written as WHERE conditions. A note without an issuer row or a
                // Note_MTM_Price row is dropped, and a note with several price rows appears once
                // per row.
                SQL.AppendLine(" AND NM.issuer=IM.issuer_id ");
                SQL.AppendLine(" AND NM.Note_Master_Id=NMP.NMP_Note_master_id ");
                return ObjCon.GetDataTable(SQL.ToString(), oDbParams);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
            finally
            {
                ObjCon = null;
                SQL = null;
            }
        }


        /// <summary>
        /// Updates a rule's description, frequency, dates, pre-days, active flag and action class,
        /// and stamps RM_Updated_At and RM_Updated_By. If the update succeeds, it deletes all
        /// Rule_Schedule rows for that RM_Id, and DB_Update_Rule_Schedule_DataforUpdatedRuleMaster
        /// can then insert fresh rows. It returns true only when both statements succeed.
        /// </summary>
        public bool DB_Update_Rule_Master_And_Details_Data(string I_strDescription, string I_strUser, string I_RM_ID, string I_strEvent, string I_strFrequency, string I_startDate, string I_EndDate, string I_OffDays, string RM_Active_YN)
        {
            bool bln = false;
            // This local builder hides the shared SQL field, so the method leaves that field
            // unchanged.
            StringBuilder SQL;
            ObjCon = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            IDbDataParameter[] InParams = new IDbDataParameter[9];
            try
            {
                SQL = new StringBuilder();
                SQL.AppendLine(" UPDATE " + PELRORIO_DBN.Instance().CommonDBName + "..rule_master WITH (ROWLOCK) ");
                SQL.AppendLine(" SET RM_Description=@RM_Description");
                SQL.AppendLine(" ,RM_Frequency=@RM_Frequency");
                SQL.AppendLine(" ,RM_Start_Date=@RM_Start_Date");
                SQL.AppendLine(" ,RM_End_Date=@RM_End_Date");
                SQL.AppendLine(" ,RM_Pre_Days=@RM_Pre_Days");
                SQL.AppendLine(" ,RM_Updated_At= GetDate() ");
                SQL.AppendLine(" ,RM_Updated_By=@RM_Updated_By");
                SQL.AppendLine(" ,RM_Active_YN=@RM_Active_YN");
                SQL.AppendLine(" ,RM_Action_Class=@RM_Action_Class");
                SQL.AppendLine(" WHERE RM_Id=@RM_Id");

                InParams[0] = ObjCon.GetINParameter("@RM_Description", I_strDescription, System.Data.DbType.String);
                InParams[1] = ObjCon.GetINParameter("@RM_Frequency", I_strFrequency, System.Data.DbType.String);
                InParams[2] = ObjCon.GetINParameter("@RM_Start_Date", I_startDate, System.Data.DbType.String);
                InParams[3] = ObjCon.GetINParameter("@RM_End_Date", I_EndDate, System.Data.DbType.String);
                InParams[4] = ObjCon.GetINParameter("@RM_Pre_Days", I_OffDays, System.Data.DbType.String);
                InParams[5] = ObjCon.GetINParameter("@RM_Updated_By", I_strUser, System.Data.DbType.String);
                InParams[6] = ObjCon.GetINParameter("@RM_Active_YN", RM_Active_YN, System.Data.DbType.String);
                InParams[7] = ObjCon.GetINParameter("@RM_Action_Class", I_strEvent, System.Data.DbType.String);
                InParams[8] = ObjCon.GetINParameter("@RM_Id", I_RM_ID, System.Data.DbType.String);

                if (ObjCon.ExecuteSQL(SQL.ToString(), InParams))
                {
                    SQL = null;
                    SQL = new StringBuilder();

                    SQL.Append("DELETE FROM " + PELRORIO_DBN.Instance().CommonDBName + "..rule_Schedule WHERE RS_RM_Id = @RM_Id ");

                    IDbDataParameter[] InParamsPostBd = new IDbDataParameter[2];
                    InParamsPostBd[0] = ObjCon.GetINParameter("@RM_Id", I_RM_ID, System.Data.DbType.String);

                    // When the update fails, this delete is skipped and bln stays false, so
                    // existing schedules are kept.
                    if (ObjCon.ExecuteSQL(SQL.ToString(), InParamsPostBd))
                    {
                        bln = true;
                    }
                    else
                    {
                        bln = false;
                    }
                }
                return bln;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Updates one Rule_Schedule row's dates, active flag and remarks, leaving RS_Status
        /// unchanged, and commits on success. Here strdependentdate goes to RS_Schedule_PreDate and
        /// strscheduledate to RS_Schedule_Date.
        /// </summary>
        public bool DB_Update_Schedule_Details(string strRS_ID, string strscheduledate, string I_strUser, string strdependentdate, string RS_ActiveYN, string strRemarks, string strPeriodStartdate, string strPeriodEnddate)
        {

            StringBuilder SQL = null;
            IDbDataParameter[] InParams = new IDbDataParameter[9];

            try
            {
                SQL = new StringBuilder();
                ObjCon = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                SQL.AppendLine("UPDATE " + PELRORIO_DBN.Instance().CommonDBName + "..Rule_Schedule WITH (ROWLOCK) ");
                SQL.AppendLine(" SET RS_Schedule_PreDate=@strdependentdate, ");
                SQL.AppendLine(" RS_Schedule_Date=@strscheduledate, ");
                SQL.AppendLine(" RS_Accrual_StartDate=@strPeriodStartdate, ");
                SQL.AppendLine(" RS_Accrual_EndDate=@strPeriodEnddate, ");
                SQL.AppendLine(" RS_Active_YN=@RS_ActiveYN, ");
                SQL.AppendLine(" RS_Remarks=@strRemarks ");
                SQL.AppendLine(" WHERE RS_Id=@strRS_ID");

                InParams[0] = ObjCon.GetINParameter("@strdependentdate", strdependentdate, System.Data.DbType.String);
                InParams[1] = ObjCon.GetINParameter("@strscheduledate", strscheduledate, System.Data.DbType.String);
                InParams[2] = ObjCon.GetINParameter("@strPeriodStartdate", strPeriodStartdate, System.Data.DbType.String);
                InParams[3] = ObjCon.GetINParameter("@strPeriodEnddate", strPeriodEnddate, System.Data.DbType.String);
                InParams[4] = ObjCon.GetINParameter("@RS_ActiveYN", RS_ActiveYN, System.Data.DbType.String);
                InParams[5] = ObjCon.GetINParameter("@strRemarks", strRemarks, System.Data.DbType.String);
                InParams[6] = ObjCon.GetINParameter("@strRS_ID", strRS_ID, System.Data.DbType.String);


                if (ObjCon.ExecuteSQL(SQL.ToString(), InParams))
                {
                    ObjCon.CommitTransaction(OnErrorAction.RollBack, true);
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }

        /// <summary>
        /// Inserts one Rule_Schedule row per item for I_RM_ID. It continues past failed inserts and
        /// returns true only when at least one insert succeeded and none failed, so an empty array
        /// returns false. Items must not be null: a null entry throws, and the exception is
        /// rethrown.
        /// </summary>
        public bool DB_Update_Rule_Schedule_DataforUpdatedRuleMaster(string I_RM_ID, string RM_Active_YN, RuleScheduleData_Req[] oRuleScheduleData_Req)
        {
            bool bln = false;
            bool blnFailed = false;
            try
            {
                StringBuilder SQL;
                SQL = new StringBuilder();
                ObjCon = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                for (int i = 0; i <= oRuleScheduleData_Req.Length - 1; i++)
                {
                    IDbDataParameter[] InParams = new IDbDataParameter[8];
                    SQL.AppendLine(" Insert into " + PELRORIO_DBN.Instance().CommonDBName + "..Rule_Schedule( ");

                    if (!ObjCon.IsIdentitySet("Rule_Schedule", "RS_Id"))
                    {
                        SQL.AppendLine(" RS_Id, ");
                    }
                    SQL.AppendLine(" RS_RM_Id,RS_Schedule_PreDate,RS_Schedule_Date,RSL_Exclude_YN,RS_Active_YN,RS_Accrual_StartDate,RS_Accrual_EndDate,RS_Remarks,RS_Misc2,RS_Misc3,coupon_Type) ");
                    SQL.AppendLine(" Values(");
                    if (!ObjCon.IsIdentitySet("Rule_Schedule", "RS_Id"))
                    {
                        SQL.AppendLine(" " + DB_Com_Methods.GetNextValue(ObjCon, "Rule_Schedule", "RS_Id").ToString() + ", ");
                    }
                    // @End_Date appears three times and fills RS_Schedule_PreDate,
                    // RS_Schedule_Date and RS_Accrual_EndDate. An item ending on a given date gets
                    // that date in all three columns, while the start date only fills
                    // RS_Accrual_StartDate.
                    SQL.AppendLine(" @I_RM_ID,@End_Date,@End_Date, ");
                    SQL.AppendLine(" 'N',@RM_Active_YN,@Start_Date,@End_Date ,@Remark,@Coupon_Rate,@Frequency,@Coupon_Type )");

                    InParams[0] = ObjCon.GetINParameter("@I_RM_ID", I_RM_ID, System.Data.DbType.String);
                    InParams[1] = ObjCon.GetINParameter("@End_Date", oRuleScheduleData_Req[i].End_Date.ToString(), System.Data.DbType.String);
                    InParams[2] = ObjCon.GetINParameter("@RM_Active_YN", RM_Active_YN, System.Data.DbType.String);
                    InParams[3] = ObjCon.GetINParameter("@Start_Date", oRuleScheduleData_Req[i].Start_Date.ToString(), System.Data.DbType.String);
                    InParams[4] = ObjCon.GetINParameter("@Remark", oRuleScheduleData_Req[i].Remark.ToString(), System.Data.DbType.String);
                    InParams[5] = ObjCon.GetINParameter("@Coupon_Rate", oRuleScheduleData_Req[i].Coupon_Rate.ToString(), System.Data.DbType.String);
                    InParams[6] = ObjCon.GetINParameter("@Frequency", oRuleScheduleData_Req[i].Frequency.ToString(), System.Data.DbType.String);
                    InParams[7] = ObjCon.GetINParameter("@Coupon_Type", oRuleScheduleData_Req[i].Coupon_Type.ToString(), System.Data.DbType.String);

                    if (ObjCon.ExecuteSQL(SQL.ToString(), InParams))
                    {
                        // The builder is cleared whether the insert succeeded or not, so the next
                        // item's statement never contains this one.
                        SQL.Remove(0, SQL.Length);
                        bln = true;
                    }
                    else
                    {
                        SQL.Remove(0, SQL.Length);
                        blnFailed = true;
                    }
                }
                return bln && !blnFailed;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                ObjCon = null;
            }
        }

        /// <summary>
        /// Returns coupon and date details from Note_Master under the names the caller uses
        /// (CouponType, PaymentFrequency, IssueDate). When the note id is empty there is no WHERE
        /// clause, so every note is returned.
        /// </summary>
        internal DataTable DB_Get_BondDetails(string I_strNoteMasterID)
        {
            ObjCon = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            IDbDataParameter[] oDbParams = new IDbDataParameter[3];
            try
            {
                SQL = new StringBuilder();
                SQL.AppendLine(" SELECT Interest_Rate,ISIN ,Product_Name,Coupon_PaymentType as CouponType,YearBasis,Holiday_CCY,Coupon_Frequency as PaymentFrequency,Value_Date as IssueDate,Maturity_Date  ");
                SQL.AppendLine(" FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Note_Master NM with(nolock)");
                if (!string.IsNullOrEmpty(I_strNoteMasterID))
                {
                    SQL.AppendLine(" WHERE Note_Master_ID =@I_strNoteMasterID");
                    oDbParams[0] = ObjCon.GetINParameter("@I_strNoteMasterID", I_strNoteMasterID, DbType.String);
                }
                return ObjCon.GetDataTable(SQL.ToString(), oDbParams);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
            finally
            {
                ObjCon = null;
                SQL = null;
            }
        }

        /// <summary>
        /// Finds the redemption currency by joining the finiqapp.bonds table to the note through
        /// Template_Sr_No = Sr_NO. It reads the first row. When nothing matches, Rows[0] throws and
        /// the error reaches the caller as a plain Exception.
        /// </summary>
        internal string DB_GetRedem_Ccy(string I_strNoteMasterID)
        {
            ObjCon = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            IDbDataParameter[] InParam = new IDbDataParameter[1];
            try
            {
                SQL = new StringBuilder();
                SQL.AppendLine(" Select fb.REDEMP_CRNCY from " + PELRORIO_DBN.Instance().CommonDBName + ".finiqapp.bonds fb with(nolock) join " + PELRORIO_DBN.Instance().CommonDBName + "..Note_master nm with(nolock) ");
                SQL.AppendLine(" on  nm.Template_Sr_No = FB.Sr_NO ");
                SQL.AppendLine(" where NM.Note_master_id = @I_strNoteMasterID ");

                InParam[0] = ObjCon.GetINParameter("@I_strNoteMasterID", I_strNoteMasterID, DbType.String);

                return ObjCon.GetDataTable(SQL.ToString(), InParam).Rows[0]["REDEMP_CRNCY"].ToString();
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
            finally
            {
                ObjCon = null;
                SQL = null;
            }
        }

        /// <summary>
        /// Deletes every Product_Schedule row for the note, including rows written by
        /// DB_Insert_Rule_Schedule_Data, and returns ExecuteSQL's result.
        /// </summary>
        internal bool DB_Delete_Product_Schedule(string I_strNoteMasterID)
        {
            ObjCon = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            IDbDataParameter[] InParam = new IDbDataParameter[1];
            try
            {
                SQL = new StringBuilder();
                SQL.AppendLine(" Delete from " + PELRORIO_DBN.Instance().CommonDBName + "..product_schedule with(rowlock) ");
                SQL.AppendLine(" where PS_NM_Id = @I_strNoteMasterID ");

                InParam[0] = ObjCon.GetINParameter("@I_strNoteMasterID", I_strNoteMasterID, DbType.String);

                if (ObjCon.ExecuteSQL(SQL.ToString(), InParam))
                {
                    return true;
                }
                return false;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
            finally
            {
                ObjCon = null;
                SQL = null;
            }
        }

        /// <summary>
        /// Returns the TSM_Id of the template schedule linked to the note's template. It takes the
        /// first row when the template has several, and throws when there is none.
        /// </summary>
        internal string DB_Get_TSM_ID(string I_strNoteMasterID)
        {
            ObjCon = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            IDbDataParameter[] InParam = new IDbDataParameter[1];
            try
            {
                SQL = new StringBuilder();
                SQL.AppendLine(" Select TSM.TSM_Id from " + PELRORIO_DBN.Instance().CommonDBName + "..note_master nm with(nolock) join " + PELRORIO_DBN.Instance().CommonDBName + "..template_schedule_master TSM with(nolock) ");
                SQL.AppendLine(" on nm.template_id =  tsm.TSM_Template_id ");
                SQL.AppendLine(" where NM.Note_master_id = @I_strNoteMasterID ");

                InParam[0] = ObjCon.GetINParameter("@I_strNoteMasterID", I_strNoteMasterID, DbType.String);
                return ObjCon.GetDataTable(SQL.ToString(), InParam).Rows[0]["TSM_Id"].ToString();
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
            finally
            {
                ObjCon = null;
                SQL = null;
            }
        }

        /// <summary>
        /// Returns the first RM_Id, of any action class, for the note found by the trimmed ISIN.
        /// TOP 1 without ORDER BY picks an unspecified note when several share the ISIN, and an
        /// empty result throws at Rows[0].
        /// </summary>
        internal string DB_Get_RM_ID(string ISIN)
        {
            ObjCon = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            IDbDataParameter[] oDbParams = new IDbDataParameter[3];

            try
            {
                SQL = new StringBuilder();
                SQL.AppendLine(" SELECT RM_Id FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Rule_Master WITH (NOLOCK)WHERE RM_Note_Master_ID  ");
                SQL.AppendLine(" = (SELECT top 1 Note_Master_ID FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Note_Master WITH (NOLOCK) WHERE ISIN = @ISIN ) ");
                oDbParams[0] = ObjCon.GetINParameter("@ISIN", ISIN.ToString().Trim(), DbType.String);

                return ObjCon.GetDataTable(SQL.ToString(), oDbParams).Rows[0][0].ToString();

            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
            finally
            {
                ObjCon = null;
                SQL = null;
            }
        }

        /// <summary>
        /// Returns the RM_Id of the note's COUPON rule, or "0" when it has none. ObjCon is left
        /// pointing at this method's accessor, and DB_Insert_Rule_Schedule_Data goes on using it
        /// after the call.
        /// </summary>
        internal string Get_RM_ID(string strNote_Master_ID)
        {
            ObjCon = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            System.Data.DataTable Dt_Results = new System.Data.DataTable();
            IDbDataParameter[] oDBParams = new IDbDataParameter[3];
            StringBuilder SQL;

            try
            {
                SQL = new StringBuilder();
                SQL.Append(" SELECT RM_Id FROM ").
                    Append(PELRORIO_DBN.Instance().CommonDBName + "..Rule_Master WITH (NOLOCK)").
                    Append(" WHERE RM_Note_Master_ID = @strNote_Master_ID").
                    AppendLine(" and RM_Action_Class= 'COUPON'");
                oDBParams[0] = ObjCon.GetINParameter("@strNote_Master_ID", strNote_Master_ID, DbType.String);
                Dt_Results = ObjCon.GetDataTable(SQL.ToString(), oDBParams);

                if (Dt_Results.Rows.Count > 0)
                {
                    return Dt_Results.Rows[0][0].ToString();
                }
                else
                {
                    return "0";
                }
            }

            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
            finally { SQL = null; }
        }

        /// <summary>
        /// Returns MAX of a column as an int, with both names written into the statement text. For
        /// example, ("Rule_Master", "RM_Id") runs SELECT MAX(RM_Id) AS MAXVAL FROM Rule_Master. An
        /// empty table yields one NULL row, which becomes 0. A value that is not numeric or exceeds
        /// the int range makes Convert.ToInt32 throw.
        /// </summary>
        public int GetMaxValue(string I_strTable, string I_strField)
        {
            ObjCon = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            DataTable DT = null;
            StringBuilder SQL;
            try
            {
                DT = new DataTable("DUMMY");
                SQL = new StringBuilder();
                SQL.AppendLine("SELECT MAX(" + I_strField + ") AS MAXVAL FROM " + I_strTable);
                DT = ObjCon.GetDataTable(SQL.ToString());

                if (DT.Rows.Count > 0)
                {
                    if (!string.IsNullOrEmpty(DT.Rows[0]["MAXVAL"].ToString()))
                    {
                        return Convert.ToInt32(DT.Rows[0]["MAXVAL"]);
                    }
                    else
                        return 0;
                }
                else
                    return 0;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
            finally
            {
                SQL = null;
            }


        }

        public DataTable DB_Get_Rule_DetailsBulk(string I_strRMID)
        {
            ObjCon = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            IDbDataParameter[] oDbParams = new IDbDataParameter[2];
            try
            {
                SQL = new StringBuilder();
                SQL.AppendLine(" Select RS_RM_ID,RS_Id [Sr_No],RS_Schedule_Date [ExDiv_Date], RS_Schedule_PreDate [Payment_Date], ");
                SQL.AppendLine(" RS_Status as Status,RS_Remarks as Remark,RS_Exclude_YN [Exclude],RS_Accrual_StartDate [Start_Date], ");
                SQL.AppendLine(" RS_Accrual_EndDate [End_Date], RS_Active_YN [Active_YN], RS_Misc1 [Call_Price],RS_Misc2 [Coupon_Rate],RS_Misc3 as Frequency, RM.RM_Action_Class, NM.ISIN , Coupon_Type , RS_Coupon_Payment , RS_Principle_Repayment");
                SQL.AppendLine(" from " + PELRORIO_DBN.Instance().CommonDBName + "..Rule_Schedule RS " + PelroRio.SVCLib.Core.DB.DB_Com_Methods.WNLC());
                // The left outer joins keep schedule rows even when the rule or note is missing;
                // those rows then carry null ISIN and action class.
                SQL.AppendLine("  left outer join " + PELRORIO_DBN.Instance().CommonDBName + "..Rule_Master RM  " + PelroRio.SVCLib.Core.DB.DB_Com_Methods.WNLC() + "  on  RS.RS_RM_Id=RM.RM_Id ");
                SQL.AppendLine("  left outer join " + PELRORIO_DBN.Instance().CommonDBName + "..Note_master NM  " + PelroRio.SVCLib.Core.DB.DB_Com_Methods.WNLC() + "  on  NM.Note_Master_Id=RM.RM_Note_Master_ID ");
                SQL.AppendLine(" Where  RS_RM_Id in (select * from dbo.ParmsToList(@I_strRMID,',')) and  (RS_Status IS NULL OR RS_Status = '')  order by [Sr_No] ");

                oDbParams[0] = ObjCon.GetINParameter("@I_strRMID", I_strRMID, DbType.String);

                return ObjCon.GetDataTable(SQL.ToString(), oDbParams);

            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
            finally
            {
                ObjCon = null;
                SQL = null;
            }
        }


        /// <summary>
        /// Runs the USP_UpdateAmtOutstanding_INRBonds stored procedure with the given RM_ID and
        /// returns ExecuteStoredProc's result. Exceptions reach the caller as a plain Exception
        /// carrying the message.
        /// </summary>
        public bool DB_UpdateAmtOutstanding_INRBonds(string RM_ID)
        {
            try
            {
                ObjCon = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                IDbDataParameter[] oDbParams = new IDbDataParameter[1];

                oDbParams[0] = ObjCon.GetINParameter("@RM_ID", RM_ID, System.Data.DbType.String);

                if (ObjCon.ExecuteStoredProc("USP_UpdateAmtOutstanding_INRBonds", oDbParams))
                {
                    return true;
                }
                return false;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
            finally
            {
                ObjCon = null;
            }
        }
    }
}
