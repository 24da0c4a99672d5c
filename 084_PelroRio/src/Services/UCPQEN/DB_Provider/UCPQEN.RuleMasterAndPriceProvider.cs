/*
 * Database routines that save and read rule masters with their payment schedules, run database
 * functions by name, and read price, template, note and product-like rows. Every method shares the
 * class-level SQL builder and oConn accessor: it creates the accessor for the common database when
 * oConn is null, and its finally block sets both back to null. Each call therefore starts on a
 * fresh accessor. When DB_Insert_Rule_Master_Data calls DB_Insert_Rule_Schedule_Data, the inner
 * call also clears them on return. Failures come back as Database_Transaction_Response values
 * rather than exceptions: a false ExecuteSQL gives DB_Unsuccessful, an empty read gives
 * NodataFound, and any exception gives Db_Error.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using PelroRio.SVCLib.Core.DB;
using System.Data.SqlTypes;



namespace PelroRio.Services.UCPQEN.DB_Provider
{
    partial class UCPQEN
    {
        /// <summary>
        /// Inserts one Rule_Master row for a note, then inserts the schedule rows from dtrsdetails
        /// that match the event and frequency. It returns Success only when the master insert
        /// succeeds and either no schedule rows match or the schedule insert also succeeds.
        /// </summary>
        internal Database_Transaction_Response DB_Insert_Rule_Master_Data(string I_strTemplate_ID, string I_strDescription, string I_strRuleLevel, string I_strUser, string I_strNote_Master_ID, string I_strEvent, string I_strFrequency, string I_startDate, string I_EndDate, string I_OffDays,DataTable dtrsdetails)
        {
            DataTable dtTemplate = new DataTable("DUMMY");
            IDbDataParameter[] oParameter = new IDbDataParameter[1];
            try
            {

                SQL = new StringBuilder();

                // The accessor is created only when no other call has left one in place, so it is
                // always bound to the common database.
                if (oConn == null)
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                // Looks up the template of the given note so the rule can be stored under that
                // note's template.
                SQL.AppendLine(" Select Template_ID  from ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Note_Master ").AppendLine(DB_Com_Methods.WNLC());
                SQL.AppendLine(" Where Note_Master_Id=@I_strNote_Master_ID");
                oParameter[0] = oConn.GetINParameter("@I_strNote_Master_ID", I_strNote_Master_ID, DbType.String);
                dtTemplate = oConn.GetDataTable(SQL.ToString(), oParameter);

                if (dtTemplate.Rows.Count > 0)
                {
                    // When the note exists, its template ID replaces the one the caller passed.
                    // When no row is found, the caller's I_strTemplate_ID is kept.
                    I_strTemplate_ID = dtTemplate.Rows[0][0].ToString();
                     oParameter = null;
                    SQL.Remove(0, SQL.Length);
                }

                SQL = new StringBuilder();
                SQL.AppendLine(" Insert into ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Rule_Master( ");
                // When RM_Id is not an identity column, the ID must be written explicitly. The
                // column list and the values list use the same kind of check, so an ID column is
                // only listed when a value is also supplied.
                if (!oConn.IsIdentitySet("Rule_Master", "RM_Id"))
                {
                    SQL.AppendLine(" RM_ID, ");
                }
                SQL.AppendLine(" RM_Template_Id,RM_Seq_No,RM_Description,RM_Rule_Level, RM_Frequency,RM_Start_Date,RM_End_Date,RM_Pre_Days, RM_Created_At,RM_Created_By,RM_Note_Master_ID, ");
                SQL.AppendLine(" RM_Active_YN,RM_Action_Class) ");
                SQL.AppendLine(" Values(");
                if (!oConn.IsIdentitySet("Rule_Master", "RM_ID"))
                {
                    SQL.AppendLine(DB_GetNextValue("Rule_Master", "RM_ID").ToString() + ", ");
                }
                // RM_Seq_No gets a value from its own DB_GetNextValue call. Dates and off days are
                // passed as strings. Created time comes from the server's getdate(), active is
                // 'Y', and the event is stored in RM_Action_Class.
                SQL.AppendLine("@I_strTemplate_ID," + DB_GetNextValue("Rule_Master", "RM_ID").ToString() + ",@I_strDescription,@I_strRuleLevel,@I_strFrequency,@I_startDate,@I_EndDate,@I_OffDays,getdate(),@I_strUser,@I_strNote_Master_ID,'Y',@I_strEvent) ");

                // After a note match, oParameter is null and Array.Resize creates a new 10-slot
                // array. Otherwise it grows the 1-slot lookup array, whose slot 0 is then
                // overwritten.
                Array.Resize(ref oParameter, 10);

                oParameter[0] = oConn.GetINParameter("@I_strTemplate_ID", I_strTemplate_ID, DbType.String);
                oParameter[1] = oConn.GetINParameter("@I_strDescription", I_strDescription, DbType.String);
                oParameter[2] = oConn.GetINParameter("@I_strRuleLevel", I_strRuleLevel, DbType.String);
                oParameter[3] = oConn.GetINParameter("@I_strFrequency", I_strFrequency, DbType.String);
                oParameter[4] = oConn.GetINParameter("@I_startDate", I_startDate, DbType.String);
                oParameter[5] = oConn.GetINParameter("@I_EndDate", I_EndDate, DbType.String);
                oParameter[6] = oConn.GetINParameter("@I_OffDays", I_OffDays, DbType.String);
                oParameter[7] = oConn.GetINParameter("@I_strUser", I_strUser, DbType.String);
                oParameter[8] = oConn.GetINParameter("@I_strNote_Master_ID", I_strNote_Master_ID, DbType.String);
                oParameter[9] = oConn.GetINParameter("@I_strEvent", I_strEvent, DbType.String);

                // If the master insert reports failure, no schedule rows are written and
                // DB_Unsuccessful is returned.
                if (oConn.ExecuteSQL(SQL.ToString(), oParameter))
                {

                    GetMaxValue("Rule_Master", "RM_Id");

                    DataTable dt_new_Shedule = new DataTable("dt_new_Shedule");

                    // Builds a DataTable filter on the Event and Freq columns, sorted by Event.
                    // The "" + prefix turns a null into an empty string, and single quotes are
                    // doubled, so an event O'X becomes 'O''X' inside the filter.
                    DataRow[] drSchedule = dtrsdetails.Select("Event='" + ("" + I_strEvent).Replace("'", "''") + "'and Freq='" + ("" + I_strFrequency).Replace("'", "''") + "'", "Event");

                    if (drSchedule.Length > 0)
                    {
                        // CopyToDataTable keeps dtrsdetails' columns. DB_Insert_Rule_Schedule_Data
                        // needs the Payment Date, Schedule Date, Period Start Date, Period End
                        // Date and RS_Remarks columns to be among them.
                        dt_new_Shedule = drSchedule.CopyToDataTable();

                        // The schedule insert runs last because its finally block clears the
                        // shared oConn and SQL. A failure code from it is passed straight back to
                        // the caller.
                        Database_Transaction_Response oScheduleResponse = DB_Insert_Rule_Schedule_Data(dt_new_Shedule);
                        if (oScheduleResponse != Database_Transaction_Response.Success)
                            return oScheduleResponse;
                    }

                    return Database_Transaction_Response.Success;
                }
                else
                    return Database_Transaction_Response.DB_Unsuccessful;
            }
            catch (Exception oEx)
            {
                // Any exception, including one from a missing schedule column, ends up here. The
                // exception is dropped and only Db_Error is returned.
                return Database_Transaction_Response.Db_Error;
            }
            finally
            {
                SQL = null;
                oConn = null;
            }
        }
        /// <summary>
        /// Writes one Rule_Schedule row per input row, each linked to the Rule_Master row with the
        /// highest RM_Id. An empty table writes nothing and returns DB_Unsuccessful.
        /// </summary>
        internal Database_Transaction_Response DB_Insert_Rule_Schedule_Data(DataTable dtInsertData)
        {
            try
            {
                SQL = new StringBuilder();

                if (oConn == null)
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                foreach (DataRow row in dtInsertData.Rows)
                {
                    SQL.AppendLine(" Insert into ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Rule_Schedule( ");
                    // The same identity check used for Rule_Master: an explicit RS_Id is listed
                    // and valued only when the column does not generate its own.
                    if (!oConn.IsIdentitySet("Rule_Schedule", "RS_Id"))
                    {
                        SQL.AppendLine(" RS_Id, ");
                    }
                    SQL.AppendLine(" RS_RM_Id,RS_Schedule_PreDate,RS_Schedule_Date,RS_Exclude_YN,RS_Active_YN,RS_Accrual_StartDate,RS_Accrual_EndDate,RS_Remarks) ");
                    SQL.AppendLine(" Values(");
                    if (!oConn.IsIdentitySet("Rule_Schedule", "RS_Id"))
                    {
                        SQL.AppendLine(" " + DB_GetNextValue("Rule_Schedule", "RS_Id").ToString() + ", ");
                    }
                    // RS_RM_Id is the current highest RM_Id, so the rows attach to the newest rule
                    // master. This is why the method is called right after that master is
                    // inserted. Exclude is written as 'N' and active as 'Y'.
                    SQL.AppendLine(" "+ GetMaxValue("Rule_Master", "RM_Id").ToString() + ",@Payment_Date,@Schedule_Date, ");
                    SQL.AppendLine(" 'N','Y',@Period_Start_Date,@Period_End_Date,@RS_Remarks)");

                    IDbDataParameter[] oParameter = new IDbDataParameter[5];
                    // Input column names contain spaces and must match exactly. A missing column
                    // throws, which is caught and returned as Db_Error. Every value is sent as a
                    // string.
                    oParameter[0] = oConn.GetINParameter("@Payment_Date", row["Payment Date"].ToString(), DbType.String);
                    oParameter[1] = oConn.GetINParameter("@Schedule_Date", row["Schedule Date"].ToString(), DbType.String);
                    oParameter[2] = oConn.GetINParameter("@Period_Start_Date", row["Period Start Date"].ToString(), DbType.String);
                    oParameter[3] = oConn.GetINParameter("@Period_End_Date", row["Period End Date"].ToString(), DbType.String);
                    oParameter[4] = oConn.GetINParameter("@RS_Remarks", row["RS_Remarks"].ToString(), DbType.String);

                    if (oConn.ExecuteSQL(SQL.ToString(), oParameter))
                    {
                        // The builder is cleared after each successful row so the next row's
                        // statement starts empty instead of being appended to the previous one.
                        SQL.Remove(0, SQL.Length);
                    }

                    else
                        return Database_Transaction_Response.DB_Unsuccessful;

                }

                // A table with rows that all inserted gives Success. With zero rows the loop never
                // runs and the result is DB_Unsuccessful.
                if (dtInsertData.Rows.Count > 0)
                    return Database_Transaction_Response.Success;

                return Database_Transaction_Response.DB_Unsuccessful;
            }
            catch (Exception oEx)
            {
                return Database_Transaction_Response.Db_Error;
            }
            finally
            {
                SQL = null;
                oConn = null;
            }
        }

        /// <summary>
        /// Fills dtRuleMaster with the note's rules and dtSchedule with their schedule rows.
        /// Success means both tables have rows.
        /// </summary>
        internal Database_Transaction_Response DB_Get_Rule_Master_And_Schedule_Details(string note_master_id, ref DataTable dtRuleMaster, ref DataTable dtSchedule)
        {
            IDbDataParameter[] oParameter = new IDbDataParameter[1];
            try
            {
                SQL = new StringBuilder();

                if (oConn == null)
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                // The aliases EventName, Description, Freq, Offset_Days, StartDate and EndDate are
                // the column names callers read from dtRuleMaster.
                SQL.AppendLine("select rm_id, RM_Action_Class as EventName, RM_Description as Description, RM_Frequency as Freq, RM_Pre_Days as Offset_Days, RM_Start_Date as StartDate, RM_End_Date as EndDate, RM_Active_YN ");
                SQL.AppendLine("from ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Rule_Master ").AppendLine(DB_Com_Methods.WNLC());
                SQL.Append(" where RM_Note_Master_ID =@note_master_id order by RM_Id ");

                oParameter[0] = oConn.GetINParameter("@note_master_id", note_master_id, DbType.String);
                dtRuleMaster = oConn.GetDataTable(SQL.ToString(), oParameter);

                // The schedule query runs only when at least one rule exists. Otherwise dtSchedule
                // is left as the caller passed it.
                if (dtRuleMaster.Rows.Count > 0)
                {
                    SQL = new StringBuilder();

                    Array.Resize(ref oParameter, 1);

                    // Rule_Schedule is joined to Rule_Master through RS_RM_Id = RM_Id and filtered
                    // by the same note. Each schedule row carries its rule's event and is ordered
                    // by rule ID and then event.
                    SQL.AppendLine("Select RM_Action_Class as Event, RS.RS_Schedule_Date as Schedule_Date, RS.RS_Schedule_PreDate as Payment_Date, RS.RS_Accrual_StartDate as Period_Start_Date, RS.RS_Accrual_EndDate as Period_End_Date, RS_Id,RS_Active_YN, RS_Remarks from ").Append(PELRORIO_DBN.Instance().CommonDBName).Append(" ..Rule_Schedule RS ").AppendLine(DB_Com_Methods.WNLC());
                    SQL.Append(", ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Rule_Master RM ").AppendLine(DB_Com_Methods.WNLC());
                    SQL.AppendLine(" where RM.RM_Note_Master_ID =@note_master_id ");
                    SQL.AppendLine(" and RS.RS_RM_Id = RM.RM_Id order by RM.RM_Id,RM.RM_Action_Class ");

                    oParameter[0] = oConn.GetINParameter("@note_master_id", note_master_id, DbType.String);
                    dtSchedule = oConn.GetDataTable(SQL.ToString(), oParameter);

                    // If rules exist but none has schedule rows, the result is NodataFound even
                    // though dtRuleMaster has already been filled.
                    if (dtSchedule.Rows.Count > 0 && dtRuleMaster.Rows.Count > 0)
                        return Database_Transaction_Response.Success;
                    else
                        return Database_Transaction_Response.NodataFound;
                }
                else
                    return Database_Transaction_Response.NodataFound;
            }
            catch (Exception oEx)
            {
                return Database_Transaction_Response.Db_Error;
            }
            finally
            {
                SQL = null;
                oConn = null;
            }
        }

        /// <summary>
        /// Runs a database function named by the caller and returns its result in dtData. Success
        /// means at least one row came back.
        /// </summary>
        internal Database_Transaction_Response ExecuteFunction(string strFunctionName, string strDBName, string strFunctionOutputForm, String strParam, ref DataTable dtData)
        {
            try
            {
                SQL = new StringBuilder();

                if (oConn == null)
                {
                    // The database name chooses which accessor to open, and any unlisted name
                    // falls back to the common database. If oConn is already set, strDBName has no
                    // effect.
                    switch (strDBName)
                    {
                        case "CUSTOMER":
                            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CustomerDbName);
                            break;
                        case "DCD":
                            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
                            break;
                        case "DEFINITION":
                            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                            break;
                        case "PELRORIO COMMON":
                            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                            break;
                        case "RATES":
                            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.RatesDBName);
                            break;
                        default:
                            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                            break;
                    }
                }
                // The output form is compared without regard to case. "DATASET" or "dataset"
                // selects every column from a table-valued function. A null form throws in ToUpper
                // and gives Db_Error.
                if (strFunctionOutputForm.ToUpper() == "DATASET")
                {
                    SQL.AppendLine("select * FROM dbo." + strFunctionName + "(" + strParam + ")");
                }
                else
                {
                    // Scalar calls are wrapped in SET ArithAbort ON and OFF, so arithmetic
                    // overflow or divide-by-zero inside the function ends the statement instead of
                    // continuing.
                    SQL.AppendLine("SET ArithAbort ON");

                    SQL.AppendLine("select dbo." + strFunctionName + "(" + strParam + ")");

                    SQL.AppendLine("SET ArithAbort OFF");

                }

                // strParam is placed verbatim between the parentheses, so the caller must format
                // it as SQL. For example, name F with parameters 1,'A' runs select dbo.F(1,'A').
                dtData = oConn.GetDataTable(SQL.ToString());
                if (dtData.Rows.Count > 0)
                    return Database_Transaction_Response.Success;
                else
                    return Database_Transaction_Response.NodataFound;
            }

            catch (Exception oEx)
            {
                return Database_Transaction_Response.Db_Error;
            }
            finally
            {
                SQL = null;
                oConn = null;
            }
        }
        /// <summary>
        /// Reads every column of the ELN rows whose Sr_No equals the quote ID. This table is
        /// addressed through a named schema rather than the default one.
        /// </summary>
        internal Database_Transaction_Response DB_CheckForAllPrice(String strQuote_ID, ref DataTable dtcheckprice)
        {
            IDbDataParameter[] oParameter = new IDbDataParameter[1];
            try
            {
                SQL = new StringBuilder();

                if (oConn == null)
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                SQL.AppendLine(" select * from ").Append(PELRORIO_DBN.Instance().CommonDBName).Append(".finiqapp.ELN ").AppendLine(DB_Com_Methods.WNLC());
                SQL.AppendLine(" where Sr_No=@strQuote_ID ");
                oParameter[0] = oConn.GetINParameter("@strQuote_ID", strQuote_ID, DbType.String);
                dtcheckprice = oConn.GetDataTable(SQL.ToString(), oParameter);
                if (dtcheckprice.Rows.Count > 0)
                    return Database_Transaction_Response.Success;
                else
                    return Database_Transaction_Response.NodataFound;
            }
            catch (Exception oEx)
            {
                return Database_Transaction_Response.Db_Error;
            }
            finally
            {
                SQL = null;
                oConn = null;
            }
        }
        /// <summary>
        /// Returns each price provider's ID with its code in upper case.
        /// </summary>
        internal Database_Transaction_Response DB_Get_All_Of_PriceProvider(ref DataTable o_dtPairCode)
        {
            try
            {
                SQL = new StringBuilder();

                if (oConn == null)
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                // DISTINCT is applied after UPPER, so rows with the same PP_ID whose codes differ
                // only in case, such as 3/abc and 3/ABC, collapse into one row 3/ABC.
                SQL.AppendLine("select distinct PP_ID,UPPER( PP_CODE )PP_CODE ");
                SQL.AppendLine("  from ").Append(PELRORIO_DBN.Instance().CommonDBName).Append(".. Price_provider PP ").AppendLine(DB_Com_Methods.WNLC());
                o_dtPairCode = oConn.GetDataTable(SQL.ToString());
                if (o_dtPairCode.Rows.Count > 0)
                    return Database_Transaction_Response.Success;
                else
                    return Database_Transaction_Response.NodataFound;
            }
            catch (Exception oEx)
            {
                return Database_Transaction_Response.Db_Error;
            }
            finally
            {
                SQL = null;
                oConn = null;

            }
        }

        /// <summary>
        /// Returns the Template_Master row or rows for a template ID, with all their columns.
        /// </summary>
        internal Database_Transaction_Response DB_ChkFieldVisibleYN(int TemplateID,ref DataTable dt)
        {
            IDbDataParameter[] oParameter = new IDbDataParameter[1];
            try
            {
                SQL = new StringBuilder();

                if (oConn == null)
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                 SQL.AppendLine(" SELECT * FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Template_Master ").AppendLine(DB_Com_Methods.WNLC());
                 SQL.AppendLine(" WHERE Template_ID = @TemplateID ");
                 // The integer ID is sent as a string parameter, so 12 is compared as "12".
                 oParameter[0] = oConn.GetINParameter("@TemplateID", TemplateID.ToString(), DbType.String);
                dt = oConn.GetDataTable(SQL.ToString(), oParameter);
                if (dt.Rows.Count > 0)
                    return Database_Transaction_Response.Success;
                else
                    return Database_Transaction_Response.NodataFound;
            }
            catch (Exception oEx)
            {
                return Database_Transaction_Response.Db_Error;
            }
            finally
            {
                SQL = null;
                oConn = null;
            }
        }

        /// <summary>
        /// Returns the note_master row for a note ID.
        /// </summary>
        internal Database_Transaction_Response DB_Show_FX_XML(int Note_ID,ref DataTable dtShow_XML)
        {
            IDbDataParameter[] oParameter = new IDbDataParameter[1];
            try
            {
                SQL = new StringBuilder();

                if (oConn == null)
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                // FX1 is selected ahead of the * columns, which puts it at column index 0 of the
                // result.
                SQL.AppendLine(" SELECT FX1,* FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..note_master ").AppendLine(DB_Com_Methods.WNLC());
                SQL.AppendLine(" WHERE Note_Master_Id = @Note_ID ");
                oParameter[0] = oConn.GetINParameter("@Note_ID", Note_ID.ToString(), DbType.String);
                dtShow_XML = oConn.GetDataTable(SQL.ToString(), oParameter);
                if (dtShow_XML.Rows.Count > 0)
                    return Database_Transaction_Response.Success;
                else
                    return Database_Transaction_Response.NodataFound;
            }
            catch (Exception oEx)
            {
                return Database_Transaction_Response.Db_Error;
            }
            finally
            {
                SQL = null;
                oConn = null;
            }
        }

        /// <summary>
        /// Records a like of a note by a user. It updates the like tables when the user already has
        /// a detail row for the note, and otherwise inserts a new Product_Likes row followed by a
        /// detail row.
        /// </summary>
        internal Database_Transaction_Response DB_Like_Product(string Note_Master_Id, string I_Login_Id)
        {
            DataTable dtCheckLike = new DataTable("dtCheckLike");
            DataTable dtCheckLikeDetails = new DataTable("dtCheckLikeDetails");
            IDbDataParameter[] oParameter = new IDbDataParameter[2];
            try
            {
                SQL = new StringBuilder();

                if (oConn == null)
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);


                // Joins Product_Likes to Product_Like_Details on PL_Id. It finds rows for this
                // note whose detail belongs to this login. Inputs are trimmed, and a null input
                // throws and gives Db_Error.
                SQL.AppendLine(" Select PL.Number_Of_Likes,* from ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Product_Likes PL ").AppendLine(DB_Com_Methods.WNLC());
                SQL.AppendLine(" ,").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Product_Like_Details PLD ").AppendLine(DB_Com_Methods.WNLC());
                SQL.AppendLine(" where PL.PL_Id=PLD.PL_Id  AND Note_Master_ID=@Note_Master_Id AND Login_Id=@I_Login_Id ");
                
                oParameter[0] = oConn.GetINParameter("@Note_Master_Id",Note_Master_Id.Trim(), DbType.String);
                oParameter[1] = oConn.GetINParameter("@I_Login_Id",I_Login_Id.Trim(), DbType.String);
                dtCheckLike = oConn.GetDataTable(SQL.ToString(), oParameter);
                if (dtCheckLike.Rows.Count > 0)
                {
                    SQL = new StringBuilder();
                    SQL.AppendLine(" Update ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Product_Likes ").AppendLine(DB_Com_Methods.WRLC());
                    // Number_Of_Likes is set to the literal '1' on the matched PL_Id row.
                    SQL.Append(" set Number_Of_Likes='1' ");
                    SQL.AppendLine(" where Note_Master_Id=@Note_Master_Id AND PL_Id=@PL_Id ");


                    oParameter = new IDbDataParameter[2];
                    oParameter[0] = oConn.GetINParameter("@Note_Master_Id", Note_Master_Id.Trim(), DbType.String);
                    oParameter[1] = oConn.GetINParameter("@PL_Id", dtCheckLike.Rows[0]["PL_Id"].ToString().Trim(), DbType.String);
                    // If this update reports failure, control drops past the branches to the final
                    // DB_Unsuccessful return.
                    if (oConn.ExecuteSQL(SQL.ToString(), oParameter))
                    {

                        // Reads this user's detail row under the matched PL_Id so its PL_Id can be
                        // used for the next update.
                        SQL = new StringBuilder();
                        SQL.AppendLine(" Select PLD.PL_Id,* from ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Product_Like_Details PLD ").AppendLine(DB_Com_Methods.WNLC());
                        SQL.AppendLine(" where Login_ID=@I_Login_Id AND PL_Id=@PL_Id");


                        oParameter = new IDbDataParameter[2];
                        oParameter[0] = oConn.GetINParameter("@I_Login_Id", I_Login_Id.Trim(), DbType.String);
                        oParameter[1] = oConn.GetINParameter("@PL_Id", dtCheckLike.Rows[0]["PL_Id"].ToString().Trim(), DbType.String);
                        dtCheckLikeDetails = oConn.GetDataTable(SQL.ToString(), oParameter);
                        if (dtCheckLike.Rows.Count > 0)
                        {
                            SQL = new StringBuilder();
                            SQL.AppendLine(" Update ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Product_Like_Details ").AppendLine(DB_Com_Methods.WRLC());
                            // Marks the user's detail row with Type_VL 'L'.
                            SQL.Append(" set Type_VL='L' ");
                            SQL.AppendLine(" where PL_Id=@PL_Id AND Login_ID=@I_Login_Id");
                            oParameter = new IDbDataParameter[2];
                            oParameter[1] = oConn.GetINParameter("@PL_Id", dtCheckLikeDetails.Rows[0]["PL_Id"].ToString().Trim(), DbType.String);
                            oParameter[0] = oConn.GetINParameter("@I_Login_Id", I_Login_Id.Trim(), DbType.String);
                            if (oConn.ExecuteSQL(SQL.ToString(), oParameter))
                            {
                                return Database_Transaction_Response.Success;
                            
                            }
                            else
                            {
                                return Database_Transaction_Response.DB_Unsuccessful;
                            }
                        }
                        else
                        {                           

                            SQL.AppendLine(" Insert into ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Product_Like_Details  ").AppendLine(DB_Com_Methods.WRLC());
                            SQL.Append(" (PL_ID,Login_Id,Type_VL,Last_Visit) ");
                            SQL.AppendLine(" values(@PL_Id,@I_Login_Id,'L',getdate()) ");

                            oParameter = new IDbDataParameter[2];
                            oParameter[1] = oConn.GetINParameter("@PL_Id", dtCheckLike.Rows[0]["PL_Id"].ToString().Trim(), DbType.String);
                            oParameter[0] = oConn.GetINParameter("@I_Login_Id", I_Login_Id.Trim(), DbType.String);
                            if (oConn.ExecuteSQL(SQL.ToString(), oParameter))
                            {
                                return Database_Transaction_Response.Success;

                            }
                            else
                            {
                                return Database_Transaction_Response.DB_Unsuccessful;
                            }
                        
                        }                         

                    }
                }
                else
                {                 
                    // No detail row for this user and note was found, so a Product_Likes row is
                    // added with no visit count and a like count of '1'. Its PL_Id is not supplied
                    // here.
                    SQL = new StringBuilder();
                    SQL.AppendLine(" Insert into ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Product_Likes ").AppendLine(DB_Com_Methods.WRLC());
                    SQL.Append(" (Note_Master_ID,Number_Of_Visits,Number_Of_Likes) ");
                    SQL.AppendLine(" values(@Note_Master_Id,NULL,'1')");
                    
                    // Shrinks the two-slot array to one, keeping slot 0, which is then overwritten
                    // with the note ID.
                    Array.Resize(ref oParameter, 1);
                    oParameter[0] = oConn.GetINParameter("@Note_Master_Id", Note_Master_Id.Trim(), DbType.String);
                    if (oConn.ExecuteSQL(SQL.ToString(), oParameter))
                    {
                        DataTable dtNewCheckLike = new DataTable("dtNewCheckLike");
                        SQL = new StringBuilder();
                        // Re-reads Product_Likes by note to get the PL_Id of the row just
                        // inserted. There is no ORDER BY, so with several rows for one note, which
                        // row comes first is not fixed.
                        SQL.AppendLine(" Select PL.Number_Of_Likes,* from ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Product_Likes PL ").AppendLine(DB_Com_Methods.WNLC());
                        SQL.AppendLine(" where Note_Master_ID=@Note_Master_Id ");
                        Array.Resize(ref oParameter, 1);
                        oParameter[0] = oConn.GetINParameter("@Note_Master_Id", Note_Master_Id.Trim(), DbType.String);
                        dtNewCheckLike = oConn.GetDataTable(SQL.ToString(), oParameter);

                        SQL = new StringBuilder();
                        SQL.AppendLine(" Insert into ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Product_Like_Details ").AppendLine(DB_Com_Methods.WRLC());
                        SQL.Append(" (PL_ID,Login_Id,Type_VL,Last_Visit) ");
                        SQL.AppendLine(" values(@PL_Id,@I_Login_Id,'L',getdate()) ");

                        // Grows the array back to two slots for the PL_Id and login parameters of
                        // the detail insert.
                        Array.Resize(ref oParameter, 2);
                        oParameter[1] = oConn.GetINParameter("@PL_Id", dtNewCheckLike.Rows[0]["PL_Id"].ToString().Trim(), DbType.String);
                        oParameter[0] = oConn.GetINParameter("@I_Login_Id", I_Login_Id.Trim(), DbType.String);
                        if (oConn.ExecuteSQL(SQL.ToString(), oParameter))
                        {
                            return Database_Transaction_Response.Success;

                        }
                        else
                        {
                            return Database_Transaction_Response.DB_Unsuccessful;
                        }
                    }
                    else
                    {
                        return Database_Transaction_Response.DB_Unsuccessful;
                    }
                   
                }
                // Reached only when the update at the start of the existing-like branch reports
                // failure.
                return Database_Transaction_Response.DB_Unsuccessful;
            }
            catch (Exception oEx)
            {
                // Like the other methods, any exception is reduced to Db_Error.
                return Database_Transaction_Response.Db_Error;
            }
            finally
            {
                SQL = null;
                oConn = null;
            }
        }
    }
}
