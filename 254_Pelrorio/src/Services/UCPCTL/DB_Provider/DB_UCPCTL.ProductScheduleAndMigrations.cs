/*
 * Data-access methods of DB_UCPCTL for product schedules, note master lookups, order and schedule
 * migrations, and layout and workflow metadata. Every method gets an accessor from
 * PELRORIO_DB_FACTORY for DBN.LoginDBName and stores it in the shared oConn field. Most also build
 * their SQL in the shared SQLData builder, and many reset both to null in finally, so overlapping
 * calls on one instance would overwrite each other's oConn and SQLData. Tables in the common
 * database are reached by prefixing PELRORIO_DBN.Instance().CommonDBName with "..", and unprefixed
 * tables resolve in the accessor's own database. Strings placed inside literals go through
 * SqlEscape, while larger payloads travel as table-valued parameters. The two migration methods
 * bulk-copy a DataTable into a staging table inside a transaction, then run a bulk stored
 * procedure after the commit.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using System.Web;
using PelroRio.SVCLib.Core.DB;
using PelroRio.SVCLib.Core.Util;
using PelroRio.SVCLib.Core.LSS;

namespace PelroRio.Services.UCPCTL.DB_Provider
{
    partial class DB_UCPCTL
    {
        /// <summary>
        /// Doubles every single quote so the value can sit inside a quoted SQL literal, so a'b
        /// becomes a''b. A null input returns null, and string concatenation then inserts it as an
        /// empty literal.
        /// </summary>
        private static string SqlEscape(string value)
        {
            return value?.Replace("'", "''");
        }

        //To FetchRecord From ProductSchedule Table
        /// <summary>
        /// Method to Get Product Schdeule data from DB
        /// </summary>
        /// <param name="notemaster_id"></param>
        public DataTable DB_GetProductSchedulefromDB(long notemaster_id,string UCPMODE)
        {
            try
            {
                SQLData = new StringBuilder();

                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.LoginDBName);
                // Checker and rejection modes read the pending copy from Product_Schedule_Log,
                // limited to rows not yet verified. Every other mode reads the live
                // Product_Schedule table. Both branches return the same column names, because the
                // log's PSL_Color_YN is aliased to PS_Color_YN.
                if (UCPMODE == "FEDCHK" || UCPMODE == "FEDREJ")
                {
                    SQLData.AppendLine(" SELECT PS_TSM_Id, PS_NM_Id, PS_Fixing_Date, PS_Settlement_Date, PS_Status, PS_Active_YN, PS_Accrual_StartDate, PS_Accrual_EndDate, PS_Message_Format, PS_Created_AT, PS_Created_By, PS_Updated_AT, PS_Updated_By, PS_Remark, PS_Misc1, PS_Misc2, PS_Misc3, PS_TSM_Code, PS_Id, PSL_Color_YN as PS_Color_YN");
                    // Product_Schedule_Log carries no CommonDBName prefix, so it resolves in the
                    // database behind DBN.LoginDBName, unlike Product_Schedule in the other
                    // branch.
                    SQLData.AppendLine(" FROM Product_Schedule_Log WITH(NOLOCK)");
                    SQLData.AppendLine(" WHERE PS_NM_Id = '" + notemaster_id.ToString() + "' and PS_Active_YN = 'Y' AND   PSL_VerifiedYN = 'N'");
                }
                else
                {
                    SQLData.AppendLine("SELECT PS_TSM_Id,PS_NM_Id,PS_Fixing_Date,PS_Settlement_Date,PS_Status");
                    SQLData.AppendLine(",PS_Active_YN,PS_Accrual_StartDate,PS_Accrual_EndDate,PS_Message_Format");
                    SQLData.AppendLine(",PS_Created_AT,PS_Created_By,PS_Updated_AT, PS_Updated_By, PS_Remark, PS_Misc1, PS_Misc2, PS_Misc3, PS_TSM_Code, PS_Id, PS_Color_YN ");

                    SQLData.AppendLine(" FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append(" ..Product_Schedule WITH (NOLOCK)");
                    // The note id is compared as a quoted literal, and only rows flagged active
                    // are returned.
                    SQLData.AppendLine(" WHERE PS_NM_Id = '" + notemaster_id.ToString() + "' and PS_Active_YN='Y'");
                }
                // Neither query has ORDER BY, so the rows come back in whatever order the server
                // produces.
                return oConn.GetDataTable(SQLData.ToString());
            }
            catch (Exception exp)
            {
                throw (exp);
            }
        }

        //Call SP For Insert and Update SCHEDULE Manually
        /// <summary>
        /// Save Product Schedule Table
        /// </summary>
        /// <param name="sUserName"></param>
        /// <param name="dtRuleSchedule"></param>
        /// <param name="iNoteMasterId"></param>
        public bool DB_InsertProdSchedule(long iNoteMasterId, DataTable dtRuleSchedule, string sUserName,
            string sInsertUpdateMode, string sGenerateAmendedTradeConfo, DataTable dtMutation, string isScheduleChanged,string isMutationChanged)
        {
            // Seven parameters, one per procedure argument. sGenerateAmendedTradeConfo is not
            // among them and is applied separately, after the procedure reports success.
            IDbDataParameter[] paramList = new IDbDataParameter[7];
            try
            {
                SQLData = new StringBuilder();

                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.LoginDBName);
                // The note id is sent as a string. The two DataTables go as table-valued
                // parameters, so their columns must line up with the table types the procedure
                // declares.
                paramList[0] = new SqlParameter("@NoteMasterID", iNoteMasterId.ToString());
                paramList[1] = new SqlParameter("@UDT_ProductScehdule", dtRuleSchedule);
                paramList[2] = new SqlParameter("@CreatedBy", sUserName);
                paramList[3] = new SqlParameter("@InsertUpdateMode", sInsertUpdateMode);
                paramList[4] = new SqlParameter("@UDTMutation", dtMutation);
                paramList[5] = new SqlParameter("@ScheduleChangedFlag", isScheduleChanged);
                paramList[6] = new SqlParameter("@MutationChangedFlag", isMutationChanged);

                // The note_master update runs only when the accessor reports that the procedure
                // succeeded. A false result returns false without touching note_master.
                if (oConn.ExecuteStoredProc("UCP_InsertProductSchedule_CSharpRuleEngine", paramList))
                {
                    // A non-empty flag is written to note_master.ScheduleAmend_YN for this note.
                    // An empty string skips the update, and the method still returns true.
                    if (sGenerateAmendedTradeConfo != "" || !String.IsNullOrEmpty(sGenerateAmendedTradeConfo))
                    {
                        SQLData.AppendLine("  update " + PELRORIO_DBN.Instance().CommonDBName + "..note_master WITH(ROWLOCK)");
                        SQLData.AppendLine(" set ScheduleAmend_YN='" + SqlEscape(sGenerateAmendedTradeConfo) + "'");
                        SQLData.AppendLine(" where Note_Master_Id=" + iNoteMasterId.ToString());
                        oConn.ExecuteSQL(SQLData.ToString());
                    }
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception exp)
            {
                throw (exp);
            }
            finally
            {
                // Both fields are cleared whether the call succeeds or throws. Each later method
                // creates its own accessor before using oConn.
                oConn = null;
                paramList = null;
            }
        }
        /// <summary>
        /// Returns product_Name of the note_master row whose id matches NMID after trimming. A null
        /// NMID throws at Trim before any query runs.
        /// </summary>
        internal string DB_GetProductNamebyNMID(string NMID)
        {
            string strProdname = string.Empty;

            try
            {
                SQLData = new StringBuilder();

                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.LoginDBName);

                SQLData.AppendLine("SELECT product_Name FROM");
                SQLData.AppendLine(PELRORIO_DBN.Instance().CommonDBName).Append("..Note_Master WITH (NOLOCK)");
                SQLData.Append(" Where note_master_id='").Append(SqlEscape(NMID.Trim())).Append("'");

                return oConn.ExecuteScalar(SQLData.ToString(), "").ToString();
            }
            catch (Exception exp)
            {
                throw (exp);
            }
            finally
            {
                oConn = null;
                SQLData = null;
            }
        }
        /// <summary>
        /// Lists the fixing dates, codes and statuses of a note's schedule entries whose template
        /// event is flagged user-facing, earliest fixing date first. Because the joins are inner
        /// joins, a schedule row whose code has no Template_Schedule_Master entry for the note's
        /// template drops out.
        /// </summary>
        public DataTable DB_GetProductSchedulefromDB_for_wiki(long notemaster_id)
        {
            try
            {
                SQLData = new StringBuilder();

                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.LoginDBName);

                SQLData.AppendLine("SELECT PS_Fixing_Date,PS_NM_Id,PS_TSM_Code,PS_Status ");

                SQLData.AppendLine(" FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Product_Schedule PS WITH (NOLOCK)");
                SQLData.AppendLine(" INNER JOIN").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Note_master NM With (nolock) ON PS_nm_id = Note_master_id");
                SQLData.AppendLine(" INNER JOIN").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Template_Schedule_Master TSM With (nolock) on TSM.TSM_ScheduleCode = PS.PS_TSM_Code");
                // Matching on the note's Template_id as well as the schedule code stops the same
                // code defined under other templates from joining in.
                SQLData.AppendLine(" and NM.Template_id = TSM.TSM_Template_ID");

                SQLData.AppendLine(" WHERE PS_NM_Id = '" + notemaster_id.ToString() + "'");
                // A null TSM_User_Facing_event counts as 'N', so only events explicitly flagged
                // 'Y' pass.
                SQLData.AppendLine(" and ISNULL(tsm.TSM_User_Facing_event,'N')='Y' order by PS_Fixing_Date");

                return oConn.GetDataTable(SQLData.ToString());
            }
            catch (Exception exp)
            {
                throw (exp);
            }
        }

        /// <summary>
        /// Sends the whole table as one table-valued parameter and returns the result set that
        /// UCP_UpdateMiscDataFromMultiUCP produces.
        /// </summary>
        internal DataTable DB_UpdateMiscDataFromMultiUCP(DataTable dt_note_master_csv)
        {
            IDbDataParameter[] paramlist = new IDbDataParameter[1];
            // These assignments sit before the try, so an error while creating the accessor
            // bypasses both the catch and the finally.
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.LoginDBName);
            SQLData = new StringBuilder();

            try
            {
                paramlist[0] = new SqlParameter("@UDT_MultiUCPNoteMasterData", dt_note_master_csv);

                return oConn.GetDataTableFromStProc("UCP_UpdateMiscDataFromMultiUCP", paramlist);
            }
            catch (Exception exp)
            {
                throw (exp);
            }
            finally
            {
                paramlist = null;
                oConn = null;
                SQLData = null;
            }
        }
        
        /// <summary>
        /// Returns the Note_Master_Id of the first note_master row whose DCDRFQID equals sRFQID, or
        /// an empty string when none match. There is no ORDER BY, so with several matches the id is
        /// whichever row the server returns first.
        /// </summary>
        public string DB_GetNoteMasterIDFromRFQID_LGT(string sRFQID)
        {
            SQLData = new StringBuilder();
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.LoginDBName);
            DataTable dt_ID = null;
            var iNoteMasterID = "";
            try
            {
                SQLData.AppendLine("select NM.Note_Master_Id  from " + PELRORIO_DBN.Instance().CommonDBName + "..note_master NM with(nolock)");
                SQLData.AppendLine(" where NM.DCDRFQID = convert(NVARCHAR(100), '" + SqlEscape(sRFQID) + "')");
                dt_ID = oConn.GetDataTable(SQLData.ToString());
                if (dt_ID.Rows.Count > 0)
                {
                    iNoteMasterID = dt_ID.Rows[0][0].ToString();
                }
                return iNoteMasterID;

            }
            catch (Exception exp)
            {
                throw (exp);
            }
            finally
            {
                SQLData = null;
                oConn = null;
                dt_ID = null;
            }
        }
        /// <summary>
        /// Asks the scalar function SaveRecordinDCDDealsYN for a verdict on six identifiers. It
        /// returns true only when the first column reads exactly 'Y', so 'y', 'N', null and an
        /// empty result all give false.
        /// </summary>
        public bool DB_Check_DCDDealSaveYN(string ProductID, string EntityID, string ProductCode, string TemplateID, string TemplateCode, string NoteMaster)
        {
            IDbDataParameter[] paramList = new IDbDataParameter[6];

            try
            {
                var Dt = new DataTable();
                var SqlFields = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.LoginDBName);
                paramList[0] = new SqlParameter("@ProductID", ProductID);
                paramList[1] = new SqlParameter("@EntityID", EntityID);
                paramList[2] = new SqlParameter("@ProductCode", ProductCode);
                paramList[3] = new SqlParameter("@TemplateID", TemplateID);
                paramList[4] = new SqlParameter("@TemplateCode", TemplateCode);
                paramList[5] = new SqlParameter("@NoteMasterID", NoteMaster);

                // The six values are escaped and placed as quoted literals, in the order the
                // function takes its arguments.
                SqlFields.Append(" Select dbo.SaveRecordinDCDDealsYN('" + SqlEscape(ProductID) + "','" + SqlEscape(EntityID) + "','" + SqlEscape(ProductCode) + "','" + SqlEscape(TemplateID) + "','" + SqlEscape(TemplateCode) + "','" + SqlEscape(NoteMaster) + "')");


                Dt = oConn.GetDataTable(SqlFields.ToString());
                if (Dt.Rows.Count > 0)
                {
                    if (Dt.Rows[0][0].ToString() == "Y")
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
            catch (Exception ex)
            {
                // Failures are wrapped in PelroRioServiceException instead of being rethrown as
                // caught.
                throw new SVCLib.Core.Com.PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// Looks up the Template_Code of an active template id. A null ActiveYN_Flag counts as
        /// active.
        /// </summary>
        internal string DB_GetTemplateCodeFromID(string iTemplateId)
        {
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.LoginDBName);
            SQLData = new StringBuilder();

            SQLData.AppendLine("select Template_Code from " + PELRORIO_DBN.Instance().CommonDBName + "..template_master with(nolock)");
            SQLData.AppendLine("where Template_id ='" + SqlEscape(iTemplateId) + "'");
            SQLData.Append(" AND ISNULL(ActiveYN_Flag, 'Y')='Y' ");
            return oConn.ExecuteScalar(SQLData.ToString(), "Y").ToString();
        }

        /// <summary>
        /// Copies every row of dtOrderMigration into UCP_OrderMigration, then runs
        /// UCP_InsertNoteDeals_Bulk.
        /// </summary>
        public void DB_SaveOrderMigration(DataTable dtOrderMigration)
        {

            IDbDataParameter[] paramList = new IDbDataParameter[1];
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.LoginDBName);
                // Each column maps to a destination column of the same name, so every column name
                // in the DataTable must exist in the target table. Columns A and B give the
                // mapping {A,A},{B,B}.
                string[,] dtBulkFieldMapping = new string[dtOrderMigration.Columns.Count, 2];
                int iCount = 0;
                for (int iColCount = 0; iColCount < dtOrderMigration.Columns.Count; iColCount++)
                {
                    dtBulkFieldMapping[iCount, 0] = dtOrderMigration.Columns[iColCount].ColumnName;
                    dtBulkFieldMapping[iCount, 1] = dtOrderMigration.Columns[iColCount].ColumnName;
                    iCount++;
                }
                // The transaction covers only the bulk copy. A failed copy is rolled back and the
                // procedure never runs.
                oConn.BeginTransaction();
                if (oConn.BulkCopyFromDataTable(dtOrderMigration, "UCP_OrderMigration", dtBulkFieldMapping))
                {
                    oConn.CommitTransaction();
                    // The procedure runs after the commit, so the staged rows stay in
                    // UCP_OrderMigration even if it throws. Its exception reaches the caller
                    // through the catch.
                    oConn.ExecuteStoredProc("UCP_InsertNoteDeals_Bulk", paramList);

                }
                else
                {
                    oConn.RollBackTransaction();
                }

            }
            catch (Exception ex)
            {
                throw (ex);
            }
            finally
            {
                oConn = null;

                paramList = null;

            }

        }

        /// <summary>
        /// Replaces the active batch in UCP_ScheduleMigration with dtScheduleMigration, then runs
        /// UCP_InsertSchedule_Bulk.
        /// </summary>
        public void DB_SaveScheduleMigration(DataTable dtScheduleMigration)
        {

            IDbDataParameter[] paramList = new IDbDataParameter[1];
            // This local string hides the shared SQLData builder inside the method, so the field
            // is left untouched.
            string SQLData = "";

            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.LoginDBName);
                string[,] dtBulkFieldMapping = new string[dtScheduleMigration.Columns.Count, 2];
                int iCount = 0;
                for (int iColCount = 0; iColCount < dtScheduleMigration.Columns.Count; iColCount++)
                {
                    dtBulkFieldMapping[iCount, 0] = dtScheduleMigration.Columns[iColCount].ColumnName;
                    dtBulkFieldMapping[iCount, 1] = dtScheduleMigration.Columns[iColCount].ColumnName;
                    iCount++;
                }
                oConn.BeginTransaction();

                // Every existing row is flagged inactive inside the same transaction as the copy.
                // If the bulk copy fails, the rollback restores the previous flags, so
                // DB_GetSuccessfullScheduleMigrations keeps showing the old batch.
                SQLData = "Update UCP_ScheduleMigration with(rowlock) set Active_YN_Flag='N' ";
                oConn.ExecuteSQL(SQLData);
                if (oConn.BulkCopyFromDataTable(dtScheduleMigration, "UCP_ScheduleMigration", dtBulkFieldMapping))
                {
                    oConn.CommitTransaction();
                    // As with the order migration, the procedure runs after the commit and outside
                    // the transaction.
                    oConn.ExecuteStoredProc("UCP_InsertSchedule_Bulk", paramList);

                }
                else
                {
                    oConn.RollBackTransaction();
                }

            }
            catch (Exception ex)
            {
                throw (ex);
            }
            finally
            {
                oConn = null;

                paramList = null;
            }

        }

        /// <summary>
        /// Returns every order migration row whose Status, once trimmed, is non-empty, highest
        /// PackageID first. A null Status counts as empty and is excluded.
        /// </summary>
        public DataTable DB_GetSuccessfullOrderMigrations()
        {

            SQLData = new StringBuilder();
            try
            {
                SQLData = new StringBuilder();
                oConn = null;
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.LoginDBName);

                SQLData.AppendLine("select * from " + PELRORIO_DBN.Instance().CommonDBName + "..ucp_ordermigration with(nolock)");
                SQLData.AppendLine(" where LTRIM(rtrim(isnull(Status,''))) not in('')");
                SQLData.AppendLine(" order by PackageID desc");

                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.LoginDBName);
                return oConn.GetDataTable(SQLData.ToString());


            }

            catch (Exception ex)
            {
                throw (ex);
            }
            finally
            {
                oConn = null;
                SQLData = null;
            }
        }
        /// <summary>
        /// Returns the active schedule migration rows with an extra Status column. It reads
        /// 'Success' when success is 'Y' and 'Failed' for any other value, including null. A null
        /// Active_YN_Flag counts as active, so rows from before any deactivation still appear.
        /// </summary>
        public DataTable DB_GetSuccessfullScheduleMigrations()
        {

            SQLData = new StringBuilder();
            try
            {
                SQLData = new StringBuilder();
                oConn = null;
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.LoginDBName);

                SQLData.AppendLine("select *,case when success='Y' then 'Success' else 'Failed' end Status from " + PELRORIO_DBN.Instance().CommonDBName + "..ucp_Schedulemigration with(nolock) where ISNULL(Active_YN_Flag,'Y')='Y'");
                // Highest PackageID comes first.
                SQLData.AppendLine(" order by PackageID desc");

                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.LoginDBName);
                return oConn.GetDataTable(SQLData.ToString());


            }

            catch (Exception ex)
            {
                throw (ex);
            }
            finally
            {
                oConn = null;
                SQLData = null;
            }
        }

        //<-- Delete duplicate migations with same trans ref ---------------

        public void DB_DeleteDuplicateMigrations(string ContractID)
        {
            // Deletes every ucp_ordermigration row with the given ContractID, the first copy
            // included, not only the extra ones.
            SQLData = new StringBuilder();
            try
            {
                SQLData = new StringBuilder();
                oConn = null;
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.LoginDBName);

                SQLData.AppendLine("Delete from " + PELRORIO_DBN.Instance().CommonDBName + "..ucp_ordermigration with(rowlock)" );
                SQLData.AppendLine(" where ContractID = '" + SqlEscape(ContractID) + "'");
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.LoginDBName);
                oConn.ExecuteSQL(SQLData.ToString());

            }

            catch (Exception ex)
            {
                throw (ex);
            }
            finally
            {
                oConn = null;
                SQLData = null;
            }
        }

        /// <summary>
        /// Runs the workflow pre-check procedure for one note and button and returns its result
        /// set.
        /// </summary>
        internal DataTable DB_VerifyWorkflowButtonPreCheck(string sNoteMasterId, string iButtonID)
        {
            IDbDataParameter[] paramList = new IDbDataParameter[2];
            DataTable dt_AddColumn = new DataTable();
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.LoginDBName);

                // Both ids are bound as string parameters through the accessor's GetINParameter,
                // not through SqlParameter.
                paramList[0] = oConn.GetINParameter("@NoteMasterId", sNoteMasterId, DbType.String);
                paramList[1] = oConn.GetINParameter("@ButtonID", iButtonID, DbType.String);

                // SET ARITHABORT ON goes through the same accessor immediately before the
                // procedure call.
                oConn.ExecuteSQL("SET ARITHABORT ON");
                return oConn.GetDataTableFromStProc("UCP_GetWorkflowButtonPreCheckData", paramList);
            }
            catch (Exception exp)
            {
                throw (exp);
            }
            finally
            {
                // Only the parameter array is cleared, so oConn still holds this accessor after
                // the method returns.
                paramList = null;
            }
        }
        // To Get Static Data (BusinessAction)
        internal DataTable DB_GetStaticData_dropdown(string EntityID, string UserGroup, string LoginId, string Application, string UCPMode)
        {

            try
            {
                // Passes the five caller values to UCP_GetStaticData, with UCPMode bound as @Mode,
                // and returns the procedure's result set.
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.LoginDBName);
                DataTable dtStaticdata = new DataTable();

                IDbDataParameter[] ipList_Package = new IDbDataParameter[5];
                ipList_Package[0] = new SqlParameter("@EntityID", EntityID);
                ipList_Package[1] = new SqlParameter("@UserGroup", UserGroup);
                ipList_Package[2] = new SqlParameter("@LoginId", LoginId);
                ipList_Package[3] = new SqlParameter("@Application", Application);
                ipList_Package[4] = new SqlParameter("@Mode", UCPMode);


                return oConn.GetDataTableFromStProc("UCP_GetStaticData", ipList_Package);
            }
            catch (Exception)
            {
                // A bare throw keeps the original stack trace.
                throw;
            }
            finally
            {
                SQLData = null;
                oConn = null;
            }
        }
        /// <summary>
        /// Returns the active zones of one template and layout mapping, ordered by
        /// ULZM_Start_Index. A null ULZM_ExpandedState comes back as 'N'.
        /// </summary>
        internal DataTable DB_GetUCPZoneDetails(string templateid, string strTempAppID)
        {
            SQLData = new StringBuilder();
            try
            {
                // UCP_Layout_Zone_Master has no database prefix, so it is read from the database
                // behind DBN.LoginDBName.
                SQLData.AppendLine("select ULZM_ID,ULZM_Layout_Mapping_ID,ULZM_Template_Id,ULZM_Zone_Code,ULZM_Zone_Title, ULZM_Start_Index,ULZM_End_Index,ULZM_ActiveYN,ULZM_Zone_Visibility,isnull(ULZM_ExpandedState,'N') as ULZM_ExpandedState " + " from " + " UCP_Layout_Zone_Master with(nolock) " + " where ULZM_Template_Id='" + SqlEscape(templateid) + "'" + " and ULZM_Layout_Mapping_ID='" + SqlEscape(strTempAppID) + "' AND ULZM_ActiveYN='Y' order by ULZM_Start_Index ");

                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.LoginDBName);
                return oConn.GetDataTable(SQLData.ToString());

            }
            catch (Exception exp)
            {
                throw (exp);
            }
            finally
            {

                oConn = null;
                SQLData = null;
            }

        }

        //To Get DB_GetTemplateApplID
        public string DB_GetTemplateApplID(string Template_Id, string Application_Type, string LayoutStyle)
        {
            // Returns the ID of the layout mapping row matching the template, application type and
            // layout style together.
            SQLData = new StringBuilder();
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.LoginDBName);

                SQLData.AppendLine("Select ID FROM " + PELRORIO_DBN.Instance().CommonDBName + "..UCP_Template_ApplicationLayout_Mapping  WITH (NOLOCK) ");
                SQLData.AppendLine("Where Template_Id = '" + SqlEscape(Template_Id) + "' And ");
                SQLData.AppendLine("Application_Type = '" + SqlEscape(Application_Type) + "' And ");
                SQLData.AppendLine("LayoutStyle = '" + SqlEscape(LayoutStyle) + "'");

                return oConn.ExecuteScalar(SQLData.ToString(), "0").ToString();
            }

            catch (Exception exp)
            {
                // Errors reach the caller as a FaultException carrying only the innermost
                // exception's message. The original exception type and stack trace are not passed
                // on.
                throw new System.ServiceModel.FaultException(exp.GetBaseException().Message);
            }
        }

        // to Get the Amount
        internal string DB_GetTotalNominalAmount(string notemasterid)
        {
            SQLData = new StringBuilder();
            try
            {
                // Returns a note's Nominal_Amount as a string. Unlike the other note_master
                // queries in this file, this table has no CommonDBName prefix, so it resolves in
                // the accessor's own database.
                SQLData.AppendLine("select Nominal_Amount from note_master with(nolock) where Note_Master_Id='" + SqlEscape(notemasterid) + "'");

                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.LoginDBName);

                return oConn.ExecuteScalar(SQLData.ToString(), "0").ToString();
            }
            catch (Exception exp)
            {
                throw (exp);
            }
            finally
            {
                oConn = null;
                SQLData = null;
            }
        }

        // To get the buttons related to Queue
        internal DataTable DB_GetUCPWFLDynamicButtons(string QueueId, string QueueName, string UserGroup)
        {
            DataTable dtButtonsQueue = null;
            try
            {
                // Returns the buttons that USP_GetAllUCPWFLButtons yields for a user group and
                // queue id.
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.LoginDBName);

                IDbDataParameter[] paramList = null;
                paramList = new IDbDataParameter[2];

                paramList[0] = new SqlParameter("@UserGroup", UserGroup);
                paramList[1] = new SqlParameter("@QueueId", QueueId);
                dtButtonsQueue = oConn.GetDataTableFromStProc("USP_GetAllUCPWFLButtons", paramList);
            }
            catch (Exception)
            {
                throw;
            }                      
            // The return sits outside the try. When the procedure call throws, the exception
            // propagates and this line is not reached.
            return dtButtonsQueue;
        }
        
        /// <summary>
        /// Returns a template's active schedule sub-codes, with TSS_MutationFactor renamed
        /// MutationStep and TSS_MutationFloorLimit renamed MinValueofMutation. A null TSS_Active_YN
        /// counts as active.
        /// </summary>
        public DataTable DB_GetTemplate_Schedule_SubCodes(int sTemplateID)
        {
            SQLData = new StringBuilder();
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.LoginDBName);

            try
            {

                SQLData.AppendLine("select TSS_Id,TSS_Template_ID,TSS_ParentCode,TSS_SubCode,TSS_SaveDateScheduleYN,TSS_Active_YN,TSS_Fixing_Offset,TSS_Settlement_Offset,TSS_UDF_FieldName,TSS_Subcode_Type,TSS_MutationFactor as MutationStep,TSS_MutationFloorLimit as MinValueofMutation from " + PELRORIO_DBN.Instance().CommonDBName + "..Template_Schedule_SubCodes WITH(NOLOCK) ");

                // The integer template id is compared as a quoted literal.
                SQLData.AppendLine(" Where TSS_Template_ID ='" + (sTemplateID).ToString() + "'");
                SQLData.AppendLine("  AND ISNULL(TSS_Active_YN, 'Y')='Y' ");
                return oConn.GetDataTable(SQLData.ToString());
            }
            catch (Exception exp)
            {
                throw (exp);
            }
            finally
            {
                oConn = null;
                SQLData = null;
            }
        }

        //New SP to get the Schedule & Mutation fields to optimize the performance
        public DataTable DB_GetScheduleAndMutationFields(string sTemplateID)
        {
            // Returns the rows of UCP_GetScheduleAndMutationFields for a template, with two flag
            // columns added.
            DataTable dt = new DataTable();
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.LoginDBName);
            IDbDataParameter[] paramList = new IDbDataParameter[1];
            try
            {
                paramList[0] = oConn.GetINParameter("@TemplateID", sTemplateID, DbType.String);
                // The template id is bound as a string parameter.
                dt = oConn.GetDataTableFromStProc("UCP_GetScheduleAndMutationFields", paramList);
                if (dt != null)
                {
                    // The two added string columns start as DBNull in every row. Their names match
                    // the isScheduleChanged and isMutationChanged arguments of
                    // DB_InsertProdSchedule.
                    dt.Columns.Add("isScheduleChanged");
                    dt.Columns.Add("isMutationChanged");
                }
                // A null result from the procedure is returned as null, without the extra columns.
                return dt;
            }
            catch (Exception exp)
            {
                throw (exp);
            }
            finally
            {
                oConn = null;
            }
        }

        /// <summary>
        /// Returns one aggregate checksum over all rows and columns of whatever sQuery names after
        /// FROM, as a string.
        /// </summary>
        internal string DB_CalculateChecksum(String sQuery)
        {
            SQLData = new StringBuilder();

            try
            {
                // sQuery is used verbatim after FROM, so it must be a table or view name or a
                // parenthesised subquery with an alias. For example, dbo.T gives SELECT
                // CHECKSUM_AGG(CHECKSUM( *)) FROM dbo.T.
                SQLData.AppendLine("SELECT CHECKSUM_AGG(CHECKSUM( *)) FROM " + sQuery);
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.LoginDBName);
                return oConn.ExecuteScalar(SQLData.ToString(), "").ToString();
            }
            catch (Exception)
            {
                throw;
            }
        }

    }

}
