/*
 * Reads and writes corporate-action data in the common, definition, customer, rates and dealer
 * databases: note details, holding snapshots, queue and workflow state, rule schedules, rule
 * output history, payment approvals and lookup lists. Most methods get a new accessor from the
 * database factory into the shared oConn field and build SQL text in the shared SQLData field, or
 * fill a parameter array for a stored procedure. They run it and convert the first cell or row
 * into a string, bool or DataTable, and many clear both fields in a finally block. Because the
 * fields are shared, a method that calls another one here (get_parameters, Get_TypeMarket)
 * rebuilds them afterwards. Text inputs put into SQL literals pass through FixSQL, and most catch
 * blocks rethrow the inner exception when there is one.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Text;
using PelroRio.DataContracts.UCP_CorporateActions;
using PelroRio.NDLib.Core.Com;
using PelroRio.SVCLib.Core.DB;
using PelroRio.NDLib.Core.ExtendedMethods;

#endregion

namespace PelroRio.DB_Provider.UCP_CorporateActions
{

    /// <summary>
    /// Holds no data between calls apart from the server prefix; the other two fields are working
    /// storage that each method overwrites, so one instance serves one call at a time.
    /// </summary>
    public class DB_UCP_CorporateActions
    {

        #region Global Variables

        /// <summary>
        /// Query text under construction; most methods replace it with a new builder at entry
        /// (DB_Insert_ROH_CorpAction clears it with Length = 0 instead), and many set it to null in
        /// their finally blocks.
        /// </summary>
        private StringBuilder SQLData;
        /// <summary>
        /// Database accessor for the current call, taken from PELRORIO_DB_FACTORY for the database
        /// the method targets; methods that call a sibling method get it back reassigned or nulled
        /// and acquire it again before reuse.
        /// </summary>
        private IFINIQDBAccess oConn = null;
        /// <summary>
        /// Prefix placed directly before the database name in every table or function reference
        /// built with it, giving the form prefix + database + .dbo.object.
        /// </summary>
        private string servername;
        #endregion
        #region Methods
        /// <summary>
        /// This is the only assignment to servername in the class, so every query that uses the
        /// prefix uses the value set here.
        /// </summary>
        public DB_UCP_CorporateActions()
        {
            this.servername = "";
        }

        /// <summary>
        /// Runs the Get_Corp_Action_Minus_Qty procedure for one stock code and record date and
        /// returns the accessor's ExecuteStoredProc result as is; oConn is cleared in finally
        /// whether the call succeeds or throws.
        /// </summary>
        public bool DB_Update_Corp_Action_Minus_Qty(string strStockCode, string strRecordDate)
        {
            IDbDataParameter[] sqlpara = null;
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                Array.Resize(ref sqlpara, 4 + 1);
                // Both inputs are bound as typed string parameters, not concatenated into SQL
                // text, so they need no quote escaping.
                sqlpara[0] = oConn.GetINParameter("@Record_Date", strRecordDate, DbType.String);
                sqlpara[1] = oConn.GetINParameter("@Share", strStockCode, DbType.String);


                if (oConn.ExecuteStoredProc("Get_Corp_Action_Minus_Qty", sqlpara))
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
                // Surfaces the inner exception when the accessor wrapped the failure in one,
                // otherwise the caught exception itself; most methods below end the same way.
                throw ex.InnerException ?? ex;
            }
            finally
            {
                oConn = null;
            }

        }

        /// <summary>
        /// Returns QM_Queue_Status for the queuemaster row whose QM_ID equals Q_id, read with
        /// nolock, as text.
        /// </summary>
        public string DB_Get_TerminalQueueStatus(string Q_id)
        {
            try
            {
                SQLData = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                SQLData.AppendLine("SELECT QM_Queue_Status ");
                SQLData.Append("FROM ").Append(servername).Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine(".dbo.queuemaster with(nolock) ");
                SQLData.AppendLine("WHERE");
                // Q_id passes through FixSQL so a quote inside it stays part of the literal; for
                // example a'b becomes 'a''b' in the WHERE clause.
                SQLData.AppendLine("QM_ID = '" + FixSQL(Q_id) + "'");
                DataTable dtTerminalStatus = oConn.GetDataTable(SQLData.ToString());
                if (dtTerminalStatus.Rows.Count > 0)
                {
                    // Only the first row is read; any further rows with the same QM_ID are
                    // ignored.
                    return dtTerminalStatus.Rows[0]["QM_Queue_Status"].ToString();
                }
                else
                {
                    // An id with no queuemaster row yields the text "0", not null, so callers
                    // always receive a string.
                    return "0";
                }

            }
            catch (Exception ex)
            {
                throw ex.InnerException ?? ex;
            }
            finally
            {
                oConn = null;

            }
        }


        /// <summary>
        /// Builds the inputs for usp_Get_Corporate_Actions_Data in three steps. It reads the note's
        /// value date, asset and curve code, then settles on a holding-snapshot record date, then
        /// calls the procedure with the caller's ids plus these derived values. The returned
        /// DataSet holds whatever tables the procedure produces.
        /// </summary>
        public DataSet DB_Get_CorpAction_Details(string strNoteMasterId, string custID, string templateCode)
        {
             DataSet SQLDS = new DataSet();
             string recordDate = "", ValueDate="", asset="",TranCode="";

             oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            DataTable SQLDT = new DataTable();

            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                SQLData = new StringBuilder();

                DataTable dtNote = get_parameters(strNoteMasterId);
                if (dtNote.Rows.Count > 0)
                {
                    // Only row 0 of the note lookup is used; when the note id matches nothing,
                    // ValueDate, asset and TranCode keep their initial values and are still passed
                    // to the procedure below.
                    ValueDate = Core_Date.PelroRioDate(dtNote.Rows[0]["Value_Date"].ToString());
                    asset = dtNote.Rows[0]["Asset"].ToString();
                    TranCode = dtNote.Rows[0]["Curve_Code"].ToString();
                }
                dtNote = new DataTable();
                SQLData = new StringBuilder();
                // First choice for the record date: an active snapshot row dated exactly on the
                // note's value date, in which case the record date equals the value date after
                // Core_Date conversion.
                SQLData.Append("select  CEHDS_Record_Date  from ").Append(this.servername).Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine(".dbo.EQCash_Holding_Details_Snapshot with(NOLOCK)");
                SQLData.AppendLine("where CEHDS_Record_Date='" + ValueDate + "'");
                SQLData.AppendLine("and CEHDS_CEHD_Active_YN_Flag='Y'");
                dtNote = oConn.GetDataTable(SQLData.ToString());
                if (dtNote.Rows.Count > 0)
                {
                    recordDate = Core_Date.PelroRioDate(dtNote.Rows[0]["CEHDS_Record_Date"].ToString());
                }
                else
                {
                    // Fallback when no active snapshot falls on the value date: take the newest
                    // active snapshot date instead. Example: no active rows on value date D and
                    // the latest active snapshot is on date L, so recordDate becomes L. With no
                    // active snapshots at all, recordDate keeps its initial value.
                    SQLData = new StringBuilder();
                    SQLData.Append("select  top 1 CEHDS_Record_Date  from ").Append(this.servername).Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine(".dbo.EQCash_Holding_Details_Snapshot with(NOLOCK)");
                    SQLData.AppendLine("where CEHDS_CEHD_Active_YN_Flag='Y'");
                    SQLData.AppendLine("order by CEHDS_Record_Date desc");
                    dtNote = oConn.GetDataTable(SQLData.ToString());
                    if (dtNote.Rows.Count > 0)
                    {
                        recordDate = Core_Date.PelroRioDate(dtNote.Rows[0]["CEHDS_Record_Date"].ToString());
                    }
                }


                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                IDbCommand cmd;
                List<IDbDataParameter> parmList = new List<IDbDataParameter>();

                 cmd = oConn.GetDBCommand("usp_Get_Corporate_Actions_Data");

                cmd.CommandType = System.Data.CommandType.StoredProcedure;
                 
                // Eight parameters in all: the three caller inputs, then the record date, curve
                // code (as @strTranCode), value date and asset derived above, and the server
                // prefix.
                parmList.Add(new SqlParameter("@strNoteMasterId", strNoteMasterId));
               
                parmList.Add(new SqlParameter("@custID", custID));
                parmList.Add(new SqlParameter("@templateCode", templateCode));
                parmList.Add(new SqlParameter("@strRecordDate", recordDate));
                parmList.Add(new SqlParameter("@strTranCode", TranCode));
                parmList.Add(new SqlParameter("@strValueDate", ValueDate));
                parmList.Add(new SqlParameter("@strAsset", asset));
                parmList.Add(new SqlParameter("@srServerName", servername));
                // The procedure output is loaded into SQLDS under the table name "Table"; no
                // finally block here, so oConn stays assigned after the call.
                oConn.FillDataSet(SQLDS, cmd, parmList.ToArray(), "Table");
                return SQLDS;
            }
            catch (Exception ex)
            {
                throw ex.InnerException ?? ex;
            }
        }


        /// <summary>
        /// Returns Curve_Code, Asset and Value_Date of one note_master row, matched on the
        /// FixSQL-escaped id. Callers read row 0 and treat an empty table as an unknown note. oConn
        /// and SQLData stay assigned afterwards, so a caller must start a new builder before
        /// composing its own query.
        /// </summary>
        public DataTable get_parameters(string strNoteMasterId)
        {
            try
            {
                SQLData = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                SQLData.AppendLine("select Curve_Code,Asset,Value_Date  from ").Append(this.servername).Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine(".dbo.note_Master with(NOLOCK)");
                SQLData.Append("where note_master_id='").Append(FixSQL(strNoteMasterId)).AppendLine("'");

                return oConn.GetDataTable(SQLData.ToString());
            }
            catch (Exception ex)
            {
                throw ex.InnerException ?? ex;
            }

        }

        /// <summary>
        /// Finds the customers whose rule output is already settled for every note like the given
        /// one. It loads the note's value date, asset and curve code, then returns the distinct
        /// RH_Misc2 values of active, verified rule-output rows with a matching transaction code.
        /// Those rows must belong to a note with the same value date and asset whose product token
        /// sits in the queue named Terminal Queue. Q_id is not used in the query.
        /// </summary>
        public DataTable DB_Get_Terminalstatus(string Q_id, string strNoteMasterId)
        {
            DataTable Dt_Get_Terminalstatus = new DataTable();
            string ValueDate = "";
            string asset = "";
            string curCode = "";
            try
            {
                SQLData = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                // The note id itself only feeds this lookup; the query below filters on the three
                // values read from it, not on strNoteMasterId.
                Dt_Get_Terminalstatus = get_parameters(strNoteMasterId);
                if (Dt_Get_Terminalstatus.Rows.Count > 0)
                {
                    ValueDate = Core_Date.PelroRioDate(Dt_Get_Terminalstatus.Rows[0]["Value_Date"].ToString());
                    asset = Dt_Get_Terminalstatus.Rows[0]["Asset"].ToString();
                    curCode = Dt_Get_Terminalstatus.Rows[0]["Curve_Code"].ToString();
                }
                // The builder is replaced because get_parameters left its own note query in
                // SQLData.
                SQLData = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                SQLData.AppendLine("SELECT rh.RH_Misc2 ");
                SQLData.Append("FROM ").Append(this.servername).Append(PELRORIO_DBN.Instance().CommonDBName).Append(".dbo.Rule_Output_History RH with(NOLOCK) ,").Append(this.servername).Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine(".dbo.note_Master NM with(NOLOCK)");
                SQLData.Append(" ,").Append(this.servername).Append(PELRORIO_DBN.Instance().CommonDBName).Append(".dbo.TokenInstance TI with(NOLOCK) ,").Append(this.servername).Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine(".dbo.queuemaster QM with(NOLOCK)");
                // Joins rule output history to the note it targets, that note's token instance and
                // the token's current queue; convert turns the numeric note id into text so it can
                // equal TI_Linked_Trade_ID.
                SQLData.AppendLine("WHERE NM.note_master_id = RH.RH_target_field AND TI.TI_Linked_Trade_ID = convert(nvarchar, NM.Note_Master_Id) and QM.qm_id=TI.Qi_ID_Current AND RH.RH_Active_YN = 'y'");
                // RH_Misc3 holds the transaction code written by DB_Insert_ROH_CorpAction, so
                // matching it to the curve code ties rule rows to notes of the same kind. Example:
                // two notes on the same asset and value date with the same curve code both
                // contribute their RH_Misc2 values.
                SQLData.Append("AND RH.RH_Misc3  = '").Append(curCode).AppendLine("'");
                SQLData.Append("AND NM.Value_Date = '").Append(ValueDate).AppendLine("'");
                SQLData.Append("AND NM.Asset =  '").Append(asset).AppendLine("'");
                // Only product-type tokens in the Terminal Queue and rule rows whose
                // RH_Verified_YN is not null qualify; GROUP BY returns each RH_Misc2 once even
                // when several rows share it.
                SQLData.AppendLine("and QM_Queue_status='Terminal Queue' AND ti.TI_Deal_Type = 'PRODUCT' AND rh.RH_Verified_YN is not null GROUP BY rh.RH_Misc2");
                return oConn.GetDataTable(SQLData.ToString());

            }
            catch (Exception ex)
            {
                throw ex.InnerException ?? ex;
            }


        }

        /// <summary>
        /// Turns each computed corporate-action transaction row in dtCTM into three writes. It
        /// inserts a Rule_Output_History row, stores the new identity back on the
        /// CRPACT_Transaction_Master row, and inserts a Tranche_Payment_Approval row. The first
        /// failed update or approval insert returns false and leaves the remaining rows
        /// unprocessed. An empty table returns true without writing anything. dtCTM must carry the
        /// CTM_* columns read below plus Payment_Date, Quantity, PaymentType, LongName and
        /// CRBP_Paymet_Type.
        /// </summary>
        public bool DB_Insert_ROH_CorpAction(DataTable dtCTM, string templateCode, string entityId, string userId)
        {
            try
            {
                try
                {
                    SQLData = new StringBuilder();
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                    if (dtCTM.Rows.Count > 0)
                    {
                        for (int i = 0; i <= dtCTM.Rows.Count - 1; i++)
                        {
                            // Length = 0 empties the shared builder so each row's batch starts
                            // clean while reusing the same buffer.
                            SQLData.Length = 0;
                            // Lists 45 target columns. RH_Misc2 receives the customer id and
                            // RH_Misc3 the transaction code, which DB_Get_Terminalstatus later
                            // filters on and returns.
                            SQLData.AppendLine("INSERT INTO  ").Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine(".[dbo].[Rule_Output_History] WITH (ROWLOCK)");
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
                            SQLData.AppendLine(",[RH_Schedule_Date]");
                            SQLData.AppendLine(",[RH_Value_Date]");
                            SQLData.AppendLine(",[RH_Settlement_Date]");
                            SQLData.AppendLine(",[RH_Status1]");
                            SQLData.AppendLine(",[RH_Status2]");
                            SQLData.AppendLine(",[RH_Status3]");
                            SQLData.AppendLine(",[Credit_Status_Flag]");
                            SQLData.AppendLine(",[Token_InsertedAt]");
                            SQLData.AppendLine(",[Token_InsertedBy]");
                            SQLData.AppendLine(",[Token_InsertYN]");
                            SQLData.AppendLine(",[Credit_AC_Type]");
                            SQLData.AppendLine(",[Credit_AC_Number]");
                            SQLData.AppendLine(",[RH_Rule_Description]");
                            SQLData.AppendLine(",RH_GL_Amount_Code");
                            SQLData.AppendLine(",RH_Remark");
                            SQLData.AppendLine(",RH_Formula_Actual");
                            SQLData.AppendLine(",RH_FACILITY ");
                            SQLData.AppendLine(",RH_Exchange_Rate ");
                            SQLData.AppendLine(",RH_String ");
                            SQLData.AppendLine(")");
                            SQLData.AppendLine("VALUES");
                            SQLData.AppendLine("(");
                            // Values follow the column list position by position, 45 in all.
                            // Adding or moving a column above needs the matching value at the same
                            // position here, or the insert fails or shifts data into the wrong
                            // columns.
                            SQLData.AppendLine("'" + FixSQL(dtCTM.Rows[i]["CTM_Rule_Level"].ToString().ToUpper()) + "'");
                            SQLData.AppendLine(",'" + FixSQL(dtCTM.Rows[i]["CTM_Holding_Snapshot_ID"].ToString()) + "'");
                            SQLData.AppendLine(",'" + FixSQL(dtCTM.Rows[i]["CTM_Template_ID"].ToString()) + "'");
                            SQLData.AppendLine(",'" + FixSQL(dtCTM.Rows[i]["CTM_RS_ID"].ToString()) + "'");
                            SQLData.AppendLine(",'" + FixSQL(dtCTM.Rows[i]["CTM_Note_MAster_Id"].ToString()) + "'");
                            // The rule result packs currency and actual amount into one string;
                            // for example currency USD with amount 1500.25 gives 'C:USD:1500.25'.
                            SQLData.AppendLine(",'C:" + FixSQL(dtCTM.Rows[i]["CTM_Currency"].ToString()) + ":" + FixSQL(dtCTM.Rows[i]["CTM_Actual_Pay_Amt"].ToString()) + "'");
                            SQLData.AppendLine(",'PAYMENT'");
                            SQLData.AppendLine(",'Y'");
                            SQLData.AppendLine(",'" + FixSQL(dtCTM.Rows[i]["CTM_SubTransaction_Code"].ToString()) + "'");
                            SQLData.AppendLine(",'" + FixSQL(dtCTM.Rows[i]["CTM_Customer_ID"].ToString()) + "'");
                            SQLData.AppendLine(",'" + FixSQL(dtCTM.Rows[i]["CTM_Transaction_Code"].ToString()) + "'");
                            SQLData.AppendLine(",'" + FixSQL(userId) + "'");
                            // Created_At takes the database server's clock; the six update, verify
                            // and confirm columns that follow start as NULL.
                            SQLData.AppendLine(",getdate()");
                            SQLData.AppendLine(",NULL");
                            SQLData.AppendLine(",NULL");
                            SQLData.AppendLine(",NULL");
                            SQLData.AppendLine(",NULL");
                            SQLData.AppendLine(",NULL");
                            SQLData.AppendLine(",NULL");
                            SQLData.AppendLine(",'" + FixSQL(dtCTM.Rows[i]["CTM_Action_Class"].ToString()) + "'");
                            SQLData.AppendLine(",NULL");
                            SQLData.AppendLine(",NULL");
                            SQLData.AppendLine(",NULL");
                            SQLData.AppendLine(",'" + FixSQL(dtCTM.Rows[i]["CTM_Payment_Type"].ToString()) + "'");
                            // RH_Asset gets the currency for non-cash payment types, while a CASH
                            // payment type stores CTM_Misc1 instead.
                            if (dtCTM.Rows[i]["CTM_Payment_Type"].ToString() != "CASH")
                            {
                                SQLData.AppendLine(",'" + FixSQL(dtCTM.Rows[i]["CTM_Currency"].ToString()) + "'");
                            }
                            else
                            {
                                SQLData.AppendLine(",'" + FixSQL(dtCTM.Rows[i]["CTM_Misc1"].ToString()) + "'");
                            }
                            // Thousands separators are stripped before storage, so a proposed
                            // amount of 1,234.50 is written as '1234.50'.
                            SQLData.AppendLine(",'" + FixSQL(dtCTM.Rows[i]["CTM_Proposed_Pay_Amt"].ToString().Replace(",", "")) + "'");
                            // Record date, payment date and settlement date are normalised through
                            // Core_Date's date conversion into the schedule, value and settlement
                            // date columns.
                            SQLData.AppendLine(",'" + FixSQL(Core_Date.PelroRioDate(dtCTM.Rows[i]["CTM_Record_date"].ToString())) + "'");
                            SQLData.AppendLine(",'" + FixSQL(Core_Date.PelroRioDate(dtCTM.Rows[i]["Payment_Date"].ToString())) + "'");
                            SQLData.AppendLine(",'" + FixSQL(Core_Date.PelroRioDate(dtCTM.Rows[i]["CTM_Settlement_Date"].ToString())) + "'");
                            SQLData.AppendLine(",NULL");
                            SQLData.AppendLine(",NULL");
                            SQLData.AppendLine(",NULL");
                            SQLData.AppendLine(",NULL");
                            SQLData.AppendLine(",NULL");
                            SQLData.AppendLine(",NULL");
                            SQLData.AppendLine(",NULL");
                            SQLData.AppendLine(",'" + FixSQL(dtCTM.Rows[i]["CTM_Customer_AC_Type"].ToString()) + "'");
                            SQLData.AppendLine(",'" + FixSQL(dtCTM.Rows[i]["CTM_Customer_AC_Number"].ToString()) + "'");
                            SQLData.AppendLine(",'" + FixSQL(dtCTM.Rows[i]["CTM_Description"].ToString()) + "'");
                            SQLData.AppendLine(",'" + FixSQL(dtCTM.Rows[i]["CTM_GL_Amount_Code"].ToString()) + "'");
                            // The remark is escaped by Core_String.gFixSQLString rather than by
                            // the local FixSQL used for every other value.
                            SQLData.AppendLine(",'" + Core_String.gFixSQLString(dtCTM.Rows[i]["CTM_Remark"].ToString()) + "'");
                            // The actual pay amount goes into RH_Formula_Actual with commas
                            // removed, while RH_Formula above holds the proposed amount.
                            SQLData.AppendLine(",'" + FixSQL(dtCTM.Rows[i]["CTM_Actual_Pay_Amt"].ToString().Replace(",", "")) + "'");
                            SQLData.AppendLine(",'" + FixSQL(dtCTM.Rows[i]["CTM_Facility_Type"].ToString()) + "'");
                            // CTM_Misc2 is stored in RH_Exchange_Rate, the 44th value; RH_String
                            // follows as the last one.
                            SQLData.AppendLine(",'" + FixSQL(dtCTM.Rows[i]["CTM_Misc2"].ToString()) + "'");
                            // RH_String is built only for summary rows (description TOTAL or
                            // TOTAL., case-insensitive) and HOLDING-level rows. The description
                            // tests run first, so a HOLDING row described as TOTAL takes the TOTAL
                            // path.
                            if ((dtCTM.Rows[i]["CTM_Description"].ToString().ToUpper() == "TOTAL") | (dtCTM.Rows[i]["CTM_Description"].ToString().ToUpper() == "TOTAL.") | (dtCTM.Rows[i]["CTM_Rule_Level"].ToString().ToUpper() == "HOLDING"))
                            {
                                // What follows is a SQL expression, not a literal. The server
                                // evaluates it as transaction name + ' of ' + amount + ' Security
                                // ' + long name, so RH_String reads like a phrase built from the
                                // transaction code's name.
                                SQLData.AppendLine(",(select name from ").Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..transaction_code with(Nolock)");
                                SQLData.AppendLine(" where code='" + FixSQL(dtCTM.Rows[i]["CTM_Transaction_Code"].ToString()) + "') +");
                                // For CAPITAL_DISTRIBUTION the ' of ' joiner is left out, so the
                                // transaction name is followed directly by the quantity or amount
                                // literal.
                                if (templateCode.ToUpper() != "CAPITAL_DISTRIBUTION")
                                {
                                    SQLData.Append("' of '+ ");
                                }

                                System.Data.DataRow[] dtrr = null;

                                // For a TOTAL. row, the number shown comes from the same
                                // customer's HOLDING rows in dtCTM, not from the summary row
                                // itself.
                                if (dtCTM.Rows[i]["CTM_Description"].ToString().ToUpper() == "TOTAL.")
                                {
                                    dtrr = dtCTM.Select("CTM_Customer_ID='" + FixSQL(dtCTM.Rows[i]["CTM_Customer_ID"].ToString()) + "' AND CTM_Rule_Level='HOLDING'");
                                    // Cash dividends show the Quantity of the customer's first
                                    // HOLDING row.
                                    if (templateCode.ToUpper() == "CASH_DIVIDEND")
                                    {
                                        if (dtrr.Length != 0)
                                        {
                                            int iVal;
                                            if (int.TryParse(dtrr[0]["Quantity"].ToString(), out iVal))
                                            {
                                                SQLData.AppendLine(" '" + FixSQL(string.Format(dtrr[0]["Quantity"].ToString(), 0, true)) + "'");
                                            }
                                            else
                                            {
                                                SQLData.AppendLine(" '" + FixSQL(string.Format(dtrr[0]["Quantity"].ToString(), 2, true)) + "'");
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // With several HOLDING rows for the customer, the SHARE
                                        // row's actual pay amount is preferred, with an empty
                                        // amount read as 0; otherwise the CASH row's Quantity is
                                        // used.
                                        if (dtrr.Length > 1)
                                        {

                                            dtrr = dtCTM.Select("CTM_Customer_ID='" + FixSQL(dtCTM.Rows[i]["CTM_Customer_ID"].ToString()) + "' AND CTM_Rule_Level='HOLDING' AND PaymentType='SHARE'");
                                            if (dtrr.Length != 0)
                                            {
                                                int iVal;
                                                if (int.TryParse(((dtrr[0]["CTM_Actual_Pay_Amt"].ToString() == "") ? "0" : dtrr[0]["CTM_Actual_Pay_Amt"].ToString()), out iVal))
                                                {
                                                    SQLData.AppendLine(" '" + FixSQL(string.Format(((dtrr[0]["CTM_Actual_Pay_Amt"].ToString() == "") ? "0" : dtrr[0]["CTM_Actual_Pay_Amt"].ToString()), 0, true)) + "'");
                                                }
                                                else
                                                {
                                                    SQLData.AppendLine(" '" + FixSQL(string.Format(((dtrr[0]["CTM_Actual_Pay_Amt"].ToString() == "") ? "0" : dtrr[0]["CTM_Actual_Pay_Amt"].ToString()), 2, true)) + "'");
                                                }
                                            }
                                            else
                                            {
                                                dtrr = dtCTM.Select("CTM_Customer_ID='" + FixSQL(dtCTM.Rows[i]["CTM_Customer_ID"].ToString()) + "' AND CTM_Rule_Level='HOLDING' AND PaymentType='CASH'");
                                                int iVal;
                                                if (int.TryParse(dtrr[0]["Quantity"].ToString(), out iVal))
                                                {
                                                    SQLData.AppendLine(" '" + FixSQL(string.Format(dtrr[0]["Quantity"].ToString(), 0, true)) + "'");
                                                }
                                                else
                                                {
                                                    SQLData.AppendLine(" '" + FixSQL(string.Format(dtrr[0]["Quantity"].ToString(), 2, true)) + "'");
                                                }
                                            }
                                        }
                                        else
                                        {
                                            // With a single HOLDING row, its CTM_Payment_Type
                                            // decides: SHARE shows the actual pay amount, anything
                                            // else shows the Quantity.
                                            if (dtrr.Length != 0)
                                            {
                                                if (dtrr[0]["CTM_Payment_Type"].ToString().ToUpper() == "SHARE")
                                                {
                                                    int iVal;
                                                    if (int.TryParse(((dtrr[0]["CTM_Actual_Pay_Amt"].ToString() == "") ? "0" : dtrr[0]["CTM_Actual_Pay_Amt"].ToString()), out iVal))
                                                    {
                                                        SQLData.AppendLine(" '" + FixSQL(string.Format(((dtrr[0]["CTM_Actual_Pay_Amt"].ToString() == "") ? "0" : dtrr[0]["CTM_Actual_Pay_Amt"].ToString()), 0, true)) + "'");
                                                    }
                                                    else
                                                    {
                                                        SQLData.AppendLine(" '" + FixSQL(string.Format(((dtrr[0]["CTM_Actual_Pay_Amt"].ToString() == "") ? "0" : dtrr[0]["CTM_Actual_Pay_Amt"].ToString()), 2, true)) + "'");
                                                    }
                                                }
                                                else
                                                {
                                                    int iVal;
                                                    if (int.TryParse(dtrr[0]["Quantity"].ToString(), out iVal))
                                                    {
                                                        SQLData.AppendLine(" '" + FixSQL(string.Format(dtrr[0]["Quantity"].ToString(), 0, true)) + "'");
                                                    }
                                                    else
                                                    {
                                                        SQLData.AppendLine(" '" + FixSQL(string.Format(dtrr[0]["Quantity"].ToString(), 2, true)) + "'");
                                                    }
                                                }                                           
                                            }
                                        }
                                    }
                                }
                                else if (dtCTM.Rows[i]["CTM_Description"].ToString().ToUpper() == "TOTAL")
                                {
                                    // For a TOTAL row, the number comes from the customer's
                                    // HOLDING rows and is always an actual pay amount rather than
                                    // a Quantity. With no HOLDING rows, nothing is appended at
                                    // this point.
                                    dtrr = dtCTM.Select("CTM_Customer_ID='" + FixSQL(dtCTM.Rows[i]["CTM_Customer_ID"].ToString()) + "' AND CTM_Rule_Level='HOLDING'");
                                    if (dtrr.Length != 0)
                                    {

                                        // Cash dividends take the first HOLDING row's actual pay
                                        // amount, with an empty value written as 0.
                                        if (templateCode.ToUpper() == "CASH_DIVIDEND")
                                        {
                                            int iVal;
                                            if (int.TryParse((dtrr[0]["CTM_Actual_Pay_Amt"].ToString() == "" ? "0" : dtrr[0]["CTM_Actual_Pay_Amt"].ToString()), out iVal))
                                            {
                                                SQLData.AppendLine(" '" + FixSQL(string.Format((dtrr[0]["CTM_Actual_Pay_Amt"].ToString() == "" ? "0" : dtrr[0]["CTM_Actual_Pay_Amt"].ToString()), 0, true)) + "'");
                                            }
                                            else
                                            {
                                                SQLData.AppendLine(" '" + FixSQL(string.Format((dtrr[0]["CTM_Actual_Pay_Amt"].ToString() == "" ? "0" : dtrr[0]["CTM_Actual_Pay_Amt"].ToString()), 2, true)) + "'");
                                            }
                                        }
                                        else
                                        {
                                            if (dtrr.Length > 1)
                                            {


                                                // With several HOLDING rows, dtrr is narrowed to the
                                                // SHARE ones only when at least one exists;
                                                // otherwise the first HOLDING row of any payment
                                                // type is kept.
                                                System.Data.DataRow[] dtrrShare = dtCTM.Select("CTM_Customer_ID='" + FixSQL(dtCTM.Rows[i]["CTM_Customer_ID"].ToString()) + "' AND CTM_Rule_Level='HOLDING' AND CTM_Payment_Type='SHARE'");
                                                if (dtrrShare.Length != 0) dtrr = dtrrShare;

                                                int iVal;
                                                if (int.TryParse((dtrr[0]["CTM_Actual_Pay_Amt"].ToString() == "" ? "0" : dtrr[0]["CTM_Actual_Pay_Amt"].ToString()), out iVal))
                                                {
                                                    SQLData.AppendLine(" '" + FixSQL(string.Format((dtrr[0]["CTM_Actual_Pay_Amt"].ToString() == "" ? "0" : dtrr[0]["CTM_Actual_Pay_Amt"].ToString()), 0, true)) + "'");
                                                }
                                                else
                                                {
                                                    SQLData.AppendLine(" '" + FixSQL(string.Format((dtrr[0]["CTM_Actual_Pay_Amt"].ToString() == "" ? "0" : dtrr[0]["CTM_Actual_Pay_Amt"].ToString()), 2, true)) + "'");
                                                }
                                            }
                                            else
                                            {


                                                // With exactly one HOLDING row, its actual pay
                                                // amount is used whatever its payment type.
                                                int iVal;
                                                if (int.TryParse((dtrr[0]["CTM_Actual_Pay_Amt"].ToString() == "" ? "0" : dtrr[0]["CTM_Actual_Pay_Amt"].ToString()), out iVal))
                                                {
                                                    SQLData.AppendLine(" '" + FixSQL(string.Format((dtrr[0]["CTM_Actual_Pay_Amt"].ToString() == "" ? "0" : dtrr[0]["CTM_Actual_Pay_Amt"].ToString()), 0, true)) + "'");
                                                }
                                                else
                                                {
                                                    SQLData.AppendLine(" '" + FixSQL(string.Format((dtrr[0]["CTM_Actual_Pay_Amt"].ToString() == "" ? "0" : dtrr[0]["CTM_Actual_Pay_Amt"].ToString()), 2, true)) + "'");
                                                }
                                            }
                                        }

                                    }

                                }
                                else if (dtCTM.Rows[i]["PaymentType"].ToString().ToUpper() == "SHARE")
                                {
                                    // Rows reaching here are HOLDING-level rows not described as
                                    // totals; a SHARE payment row shows its own actual pay amount,
                                    // with empty read as 0.
                                    int iVal;
                                    if (int.TryParse((dtCTM.Rows[i]["CTM_Actual_Pay_Amt"].ToString() == "" ? "0" : dtCTM.Rows[i]["CTM_Actual_Pay_Amt"].ToString()), out iVal))
                                    {
                                        SQLData.AppendLine(" '" + FixSQL(string.Format((dtCTM.Rows[i]["CTM_Actual_Pay_Amt"].ToString() == "" ? "0" : dtCTM.Rows[i]["CTM_Actual_Pay_Amt"].ToString()), 0, true)) + "'");
                                    }
                                    else
                                    {
                                        SQLData.AppendLine(" '" + FixSQL(string.Format((dtCTM.Rows[i]["CTM_Actual_Pay_Amt"].ToString() == "" ? "0" : dtCTM.Rows[i]["CTM_Actual_Pay_Amt"].ToString()), 2, true)) + "'");
                                    }
                                }
                                else
                                {
                                    // Any other HOLDING row shows its own Quantity, with an empty
                                    // value written as 0.
                                    int iVal;
                                    if (int.TryParse(dtCTM.Rows[i]["Quantity"].ToString(), out iVal))
                                    {
                                        SQLData.AppendLine(" '" + FixSQL(string.Format((dtCTM.Rows[i]["Quantity"].ToString() == "" ? "0" : dtCTM.Rows[i]["Quantity"].ToString()), 0, true)) + "'");
                                    }
                                    else
                                    {
                                        SQLData.AppendLine(" '" + FixSQL(string.Format((dtCTM.Rows[i]["Quantity"].ToString() == "" ? "0" : dtCTM.Rows[i]["Quantity"].ToString()), 2, true)) + "'");
                                    }
                                }




                                // Appends the security's long name, so the finished expression
                                // ends in the form ' Security  ' + long name.
                                SQLData.AppendLine(" +' Security  '+ '" + FixSQL(dtCTM.Rows[i]["LongName"].ToString()) + "' ");
                                // Only the two dividend-with-choice templates add the customer's
                                // chosen payment type, and only when CRBP_Paymet_Type is filled
                                // in.
                                if ((templateCode.ToUpper() == "DIVIDEND_WITH_OPTION") | (templateCode.ToUpper() == "DIVIDEND_REINVESTMENT"))
                                {
                                    if (!string.IsNullOrEmpty(dtCTM.Rows[i]["CRBP_Paymet_Type"].ToString()))
                                    {
                                        // For DVOP and DRIP transaction codes the suffix ends with
                                        // ' OPTION', and a SHARE choice is shown as SCRIP.
                                        // Example: a DRIP row with choice SHARE ends in ' -  SCRIP
                                        // OPTION', while a CASH choice ends in ' -  CASH OPTION'.
                                        if ((dtCTM.Rows[i]["CTM_Transaction_Code"].ToString() == "DVOP") | (dtCTM.Rows[i]["CTM_Transaction_Code"].ToString() == "DRIP"))
                                        {
                                            if (dtCTM.Rows[i]["CRBP_Paymet_Type"].ToString().ToUpper() == "SHARE")
                                            {
                                                SQLData.AppendLine(" +' -  '+ 'SCRIP' ");
                                            }
                                            else
                                            {
                                                SQLData.AppendLine(" +' -  '+ '" + FixSQL(dtCTM.Rows[i]["CRBP_Paymet_Type"].ToString().ToUpper()) + "' ");
                                            }
                                            SQLData.AppendLine(" + ' OPTION' ");
                                        }
                                        else
                                        {
                                            // Other transaction codes under these templates show
                                            // the choice in upper case without the OPTION word.
                                            SQLData.AppendLine(" +' -  '+ '" + FixSQL(dtCTM.Rows[i]["CRBP_Paymet_Type"].ToString().ToUpper()) + "' ");
                                        }
                                    }

                                }
                            }
                            else
                            {
                                // Rows outside the summary and HOLDING cases store an empty string
                                // in RH_String.
                                SQLData.AppendLine(",''");
                            }

                            SQLData.AppendLine(");");
                            // Appending select @@Identity makes GetDataTable run the insert and
                            // return the identity value it generated in one round trip.
                            SQLData.AppendLine(";select @@Identity");
                            DataTable dtRHID = null;
                            Int32 rhID = 0;
                            dtRHID = oConn.GetDataTable(SQLData.ToString());
                            if (dtRHID.Rows.Count > 0)
                            {
                                // The new Rule_Output_History id is written back to the source
                                // CRPACT_Transaction_Master row (CTM_RH_Id), linking the
                                // transaction to its rule output. If the identity query returns no
                                // row, this row's update and approval insert are skipped and the
                                // loop moves on.
                                rhID = Convert.ToInt32(dtRHID.Rows[0][0]);
                                SQLData.Length = 0;
                                SQLData.AppendLine(" UPDATE ");
                                SQLData.AppendLine("").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..CRPACT_Transaction_Master WITH (ROWLOCK) ");
                                SQLData.AppendLine(" SET CTM_RH_Id = '" + rhID.ToString() + "'");
                                SQLData.AppendLine(" WHERE CTM_ID = '" + FixSQL(dtCTM.Rows[i]["CTM_Id"].ToString()) + "'");
                                if (oConn.ExecuteSQL(SQLData.ToString()))
                                {
                                    SQLData.Length = 0;
                                    SQLData.AppendLine(" Insert into ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Tranche_Payment_Approval WITH (ROWLOCK)(");
                                    if (!oConn.IsIdentitySet("Tranche_Payment_Approval", "TPA_Id"))
                                    {
                                        SQLData.AppendLine(" TPA_Id, ");
                                    }
                                    SQLData.AppendLine(" TPA_Note_Master_Id,TPA_Note_Product_Name,TPA_Delivery_Mode,TPA_Asset,TPA_Payment_Code,TPA_Payment_Date,TPA_Payment,TPA_Entity_Id,TPA_Schedule_Id,TPA_Action_Class,TPA_Active_YN) values(");
                                    if (!oConn.IsIdentitySet("Tranche_Payment_Approval", "TPA_Id"))
                                    {
                                        // DB_Com_Methods.GetNextValue supplies the next TPA_Id
                                        // from the table using the current accessor.
                                        SQLData.AppendLine(DB_Com_Methods.GetNextValue(oConn, "Tranche_Payment_Approval", "TPA_Id").ToString() + ", ");
                                    }
                                    SQLData.AppendLine("'" + FixSQL(dtCTM.Rows[i]["CTM_Note_MAster_Id"].ToString()) + "'");
                                    // Product name, payment date (the schedule's
                                    // RS_Schedule_PreDate) and action class (the template code)
                                    // are resolved by subqueries on the server at insert time.
                                    SQLData.AppendLine(",(select Product_Name from ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..note_master WITH(NOLOCK) where Note_Master_Id='" + FixSQL(dtCTM.Rows[i]["CTM_Note_MAster_Id"].ToString()) + "')");
                                    // Delivery mode is fixed to CASH and the currency is stored as
                                    // TPA_Asset, followed by a fixed payment code literal.
                                    SQLData.AppendLine(",'CASH'");
                                    SQLData.AppendLine(",'" + FixSQL(dtCTM.Rows[i]["CTM_Currency"].ToString()) + "'");
                                    SQLData.AppendLine(",'PelroRio_Balance'");
                                    SQLData.AppendLine(",(select RS_Schedule_PreDate from  ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Rule_Schedule WITH(NOLOCK) where RS_Id='" + FixSQL(dtCTM.Rows[i]["CTM_RS_ID"].ToString()) + "')");
                                    // The payment amount is the actual pay amount with commas
                                    // removed, matching RH_Formula_Actual in the rule output row.
                                    SQLData.AppendLine(",'" + FixSQL(dtCTM.Rows[i]["CTM_Actual_Pay_Amt"].ToString().Replace(",", "")) + "'");
                                    SQLData.AppendLine(",'" + FixSQL(entityId) + "'");
                                    SQLData.AppendLine(",'" + FixSQL(dtCTM.Rows[i]["CTM_RS_ID"].ToString()) + "'");
                                    SQLData.AppendLine(",(SELECT Template_Code FROM  ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Template_Master WITH(NOLOCK) WHERE Template_id='" + FixSQL(dtCTM.Rows[i]["CTM_Template_ID"].ToString()) + "')");
                                    SQLData.AppendLine(",'Y'");
                                    SQLData.AppendLine(")");
                                    // A new accessor is taken before the approval insert; the
                                    // earlier one was used for the identity batch, the
                                    // back-reference update and the id lookup.
                                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                                    if (!oConn.ExecuteSQL(SQLData.ToString()))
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
                    // Reached after all rows are processed without a failed update or insert, or
                    // when dtCTM is empty.
                    return true;
                }
                catch (Exception Ex)
                {
                    throw Ex.InnerException;
                }
            }
            catch (Exception Ex)
            {
                throw Ex.InnerException;
            }
            finally
            {
                // Runs on every exit path, including the early false returns inside the loop.
                oConn = null;
            }
        }

        /// <summary>
        /// Returns asset, long name, product name, trade and value dates, currency and Misc1 for
        /// one note by joining note_master to AssetDef in the definition database on asset code;
        /// _DealId is not used in the query.
        /// </summary>
        public DataTable DB_Get_Share_Details_CorpAct(string _DealId, string iNoteMasterId)
        {
            try
            {
                try
                {
                    SQLData = new StringBuilder();
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                    SQLData.AppendLine("SELECT NM.Asset,AD.LongName,NM.Product_Name,NM.Trade_Date,NM.Value_Date,NM.Currency,AD.Misc1 ");
                    SQLData.Append("FROM ").Append(this.servername).Append(PELRORIO_DBN.Instance().CommonDBName).Append(".dbo.note_master NM with(nolock) join ").Append(this.servername).Append(PELRORIO_DBN.Instance().DefinitionDBName).AppendLine(".dbo.AssetDef AD with(nolock) on NM.Asset=AD.Code");
                    // The note id is compared as text after convert, so the FixSQL-escaped string
                    // argument matches the numeric id column.
                    SQLData.AppendLine(" WHERE convert(varchar,NM.Note_Master_Id) = '" + FixSQL(iNoteMasterId) + "'");
                    return oConn.GetDataTable(SQLData.ToString());
                }
                catch (Exception ex)
                {
                    throw ex.InnerException ?? ex;
                }
            }
            catch (Exception ex)
            {
                throw ex.InnerException ?? ex;
            }
            finally
            {
                oConn = null;

            }
        }

        /// <summary>
        /// Returns the total position in one stock across all customers' holdings as text. For each
        /// holding it adds available, pledged-out, earmarked and pending-receive quantities and
        /// subtracts the customer's flagged minus quantity.
        /// </summary>
        public string DB_Get_Share_Quantity(string strShare)
        {
            DataTable dtQty = new DataTable();
            try
            {
                SQLData = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                // Null parts count as 0. Example: available 100, pledged out 20, earmark 5,
                // pending receive 0 and minus quantity 10 give 100 + 20 + 5 + 0 − 10 = 115 for
                // that holding.
                SQLData.AppendLine("SELECT sum (Convert(float,(convert(FLOAT, isnull(cehd_available_Qty, 0))) + convert(FLOAT, isnull(cehd_pledgedOut_Qty, 0)) + convert(FLOAT, isnull(cehd_Earmark_Qty, 0)) + isnull(CEHD_Pending_receive_Qty, 0) - convert(FLOAT, isnull(CAMQ_Qty, 0)))) AS Quantity");
                SQLData.Append("FROM ").Append(this.servername).Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine(".dbo.EQCash_Holding_Details HS with(NOLOCK) ");
                // Left join on customer and stock, limited to minus-quantity rows with CAMQ_Misc1
                // = 'Y', so holdings without such a row subtract nothing.
                SQLData.Append("left outer JOIN ").Append(this.servername).Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine(".dbo.Corp_Action_Minus_Qty CQ ON HS.CEHD_Customer_ID = CQ.CAMQ_Customer_Id and HS.CEHD_Stock_Code=CQ.CAMQ_Asset_Code and CAMQ_Misc1='Y'");
                SQLData.AppendLine("WHERE");
                SQLData.Append("CEHD_Stock_Code='").Append(FixSQL(strShare)).AppendLine("'");
                dtQty = oConn.GetDataTable(SQLData.ToString());
                // An aggregate without GROUP BY yields one row, so the first branch is the one
                // normally taken.
                if (dtQty.Rows.Count > 0)
                {
                    return dtQty.Rows[0]["Quantity"].ToString();
                }
                else
                {
                    return "";
                }
            }
            catch (Exception ex)
            {
                throw ex.InnerException ?? ex;
            }


        }

        /// <summary>
        /// Decides whether a note's rule processing counts as done. Any active, confirmed rule
        /// output row for the note returns true at once. Otherwise the note's
        /// Rule_Process_Status_Flag must equal one of two fixed eight-character values, chosen by
        /// whether the note has a FEES rule batch. A missing note row returns false.
        /// </summary>
        public bool DB_Get_Rule_Process_Status(string strNoteMasterId)
        {
            DataTable dtRuleProcessStatus = new DataTable();
            string sFlag = "";
            try
            {
                SQLData = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);


                try
                {
                    // Confirmed output (RH_Confirmed_At set) on an active row is enough on its
                    // own; the flag checks below are skipped.
                    SQLData.Append("select * from  ").Append(this.servername).Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine(".dbo.Rule_Output_History with(NOLOCK)");
                    SQLData.AppendLine("WHERE RH_Target_Field = '" + FixSQL(strNoteMasterId) + "'");
                    SQLData.AppendLine("AND RH_Active_YN = 'Y'");
                    SQLData.AppendLine("and RH_Confirmed_At is not null");
                    DataTable dtTranProduct = oConn.GetDataTable(SQLData.ToString());
                    if (dtTranProduct.Rows.Count > 0)
                    {
                        return true;
                    }
                    else
                    {
                        SQLData = new StringBuilder();
                        SQLData.AppendLine("SELECT Rule_Process_Status_Flag");
                        SQLData.Append("FROM ").Append(this.servername).Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine(".dbo.note_Master with(NOLOCK)");
                        SQLData.AppendLine("where Note_Master_Id='" + FixSQL(strNoteMasterId) + "'");
                        dtRuleProcessStatus = oConn.GetDataTable(SQLData.ToString());

                        // The presence of any FEES-batch rule for the note selects which expected
                        // flag value applies.
                        SQLData = new StringBuilder();
                        SQLData.AppendLine("SELECT RM_Description");
                        SQLData.Append("FROM ").Append(this.servername).Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine(".dbo.Rule_Master with(NOLOCK)");
                        SQLData.AppendLine("where RM_Note_Master_ID='" + FixSQL(strNoteMasterId) + "'");
                        SQLData.AppendLine("and RM_RULE_BATCH='FEES'");
                        DataTable dtRuleMasterDesc = oConn.GetDataTable(SQLData.ToString());
                        if (dtRuleMasterDesc.Rows.Count > 0)
                        {
                            // This is the same value that DB_UpdateRuleStatusFlag writes, so after
                            // that update a note with FEES rules passes this check.
                            sFlag = "NNYYNNNN";
                        }
                        else
                        {
                            sFlag = "NNYNNNNN";
                        }

                        if (dtRuleProcessStatus.Rows.Count > 0)
                        {

                            // Exact string comparison; a flag that differs in any position, or in
                            // case, returns false.
                            if (dtRuleProcessStatus.Rows[0]["Rule_Process_Status_Flag"].ToString() == sFlag)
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

                }
                catch (Exception ex)
                {
                    throw ex.InnerException ?? ex;
                }

            }
            catch (Exception ex)
            {
                throw ex.InnerException ?? ex;
            }
            finally
            {
                oConn = null;
            }


        }

        /// <summary>
        /// Returns a Code/ID list for one lookup type, used to fill selection lists. The type picks
        /// the query, and the optional sub type, entity id or note id narrow it. A type that
        /// matches no case, or UNDERLYING with sub type WF or an unlisted one, leaves the builder
        /// empty and returns null instead of a table.
        /// </summary>
        public DataTable DB_GetUDF_Values(string I_strType, string I_strSubType = "", string strEntityId = "", string strNOtemasterId = "")
        {
            try
            {
                SQLData = new StringBuilder();
                // The accessor targets the definition database, but several branches name the
                // common, dealer or customer database explicitly in their table references.
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                // The type is trimmed and upper-cased, so " share" and "SHARE" select the same
                // branch.
                switch (I_strType.Trim().ToUpper())
                {
                    case "INDEX":
                    case "UNDERLYING_IX":
                        SQLData.AppendLine(" Select Code, ID from ").Append(this.servername).Append(PELRORIO_DBN.Instance().DefinitionDBName).AppendLine(".dbo.AssetDef WITH (NOLOCK)");
                        // INDEX and UNDERLYING_IX use substring matches, so any TypeAsset and
                        // TypeMarket containing IR qualify.
                        SQLData.AppendLine(" Where TypeAsset like  '%IR%'");
                        SQLData.AppendLine(" AND TypeMarket like '%IR%' and ActivationFlag = 1 order by code");
                        break;

                    case "UNDERLYING_COM":
                        SQLData.AppendLine(" Select Code, ID from ").Append(this.servername).Append(PELRORIO_DBN.Instance().DefinitionDBName).AppendLine(".dbo.CrossDef WITH (NOLOCK)");
                        SQLData.AppendLine(" Where TypeAsset='CO' ");
                        SQLData.AppendLine(" AND TypeMarket ='FX' and ActivationFlag = 1 order by code");
                        break;

                    case "UNDERLYING_FI":
                        SQLData.AppendLine(" Select Code, ID from ").Append(this.servername).Append(PELRORIO_DBN.Instance().DefinitionDBName).AppendLine(".dbo.AssetDef WITH (NOLOCK)");
                        SQLData.AppendLine(" Where TypeAsset like  '%FI%'");
                        SQLData.AppendLine(" AND TypeMarket like '%EQ%' and ActivationFlag = 1 order by code");
                        break;

                    case "CURRENCY":
                    case "UNDERLYING_IR":
                        SQLData.AppendLine(" Select Code, ID from ").Append(this.servername).Append(PELRORIO_DBN.Instance().DefinitionDBName).AppendLine(".dbo.AssetDef WITH (NOLOCK)");
                        SQLData.AppendLine(" Where TypeAsset = 'FX' and ActivationFlag = 1 order by code ");
                        break;

                    // Equity list: active EQ assets, optionally limited to one SettlementMode. It
                    // excludes Misc1 values W and R, which UNDERLYING_WR and UNDERLYING_RT return
                    // as their own lists. Example: ("SHARE", "X") returns active EQ assets
                    // settling in X whose Misc1 is null or not W or R.
                    case "SHARE":
                    case "UNDERLYING_EQ":
                        SQLData.AppendLine(" Select Code, ID from ").Append(this.servername).Append(PELRORIO_DBN.Instance().DefinitionDBName).AppendLine(".dbo.AssetDef WITH (NOLOCK)");
                        SQLData.AppendLine(" Where TypeAsset = 'EQ' and ActivationFlag = 1 ");
                        if (!string.IsNullOrEmpty(I_strSubType))
                        {
                            SQLData.AppendLine("and SettlementMode='" + FixSQL(I_strSubType) + "'");
                        }
                        SQLData.AppendLine("and (Misc1 is null or  misc1 NOT IN ('W','R'))");
                        SQLData.AppendLine(" order by code");
                        break;

                    case "UNDERLYING_RT":
                        SQLData.AppendLine(" Select  Code, ID from ").Append(this.servername).Append(PELRORIO_DBN.Instance().DefinitionDBName).AppendLine(".dbo.AssetDef WITH (NOLOCK)");
                        SQLData.AppendLine(" Where TypeAsset = 'EQ' and ActivationFlag = 1 ");
                        if (!string.IsNullOrEmpty(I_strSubType))
                        {
                            SQLData.AppendLine("and SettlementMode='" + FixSQL(I_strSubType) + "'");
                        }
                        SQLData.AppendLine("and Misc1='R'");
                        SQLData.AppendLine(" order by code");
                        break;

                    case "UNDERLYING_WR":
                        SQLData.AppendLine(" Select  Code, ID from ").Append(this.servername).Append(PELRORIO_DBN.Instance().DefinitionDBName).AppendLine(".dbo.AssetDef WITH (NOLOCK)");
                        SQLData.AppendLine(" Where TypeAsset = 'EQ' and ActivationFlag = 1 ");
                        if (!string.IsNullOrEmpty(I_strSubType))
                        {
                            SQLData.AppendLine("and SettlementMode='" + FixSQL(I_strSubType) + "'");
                        }
                        SQLData.AppendLine("and Misc1='W'");
                        SQLData.AppendLine(" order by code");
                        break;

                    case "UNDERLYING_FX":
                    case "CURRENCY PAIR":
                        SQLData.AppendLine(" Select Code, ID from ").Append(this.servername).Append(PELRORIO_DBN.Instance().DefinitionDBName).AppendLine(".dbo.CrossDef WITH (NOLOCK)");
                        // Currency pairs are taken only in STANDARD asset order, compared
                        // case-insensitively.
                        SQLData.AppendLine(" Where Upper(AssetOrder) = 'STANDARD'");
                        SQLData.AppendLine(" And ActivationFlag = '1'");
                        SQLData.AppendLine(" And TypeAsset = 'FX'");
                        SQLData.AppendLine(" And TypeMarket = 'FX' and ActivationFlag = 1 order by code");
                        break;

                    case "EXCHANGE":
                        // Exchanges have no numeric id here, so every row carries '0' as ID.
                        SQLData.AppendLine(" Select Exchange_Name As Code, '0' As ID  from ").Append(this.servername).Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine(".dbo.Note_Exchange WITH (NOLOCK) where IsActiveYN='Y' order by Exchange_Name");
                        break;

                    case "BOOK":
                        SQLData.AppendLine(" Select BookName AS Code , BookID as ID from ").Append(this.servername).Append(PELRORIO_DBN.Instance().DCDDBName).AppendLine(".dbo.BookDetails WITH (NOLOCK) where BookActivationFlag=1 order by Code");
                        break;

                    case "ISSUER":
                        SQLData.AppendLine(" Select Issuer_Name AS Code ,  Issuer_ID as ID from ").Append(this.servername).Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine(".dbo.Issuer_Master WITH (NOLOCK) where Active_YN='Y' order by Code");
                        break;

                    case "FREQUENCY":
                        SQLData.AppendLine("select FM_Code as Code,FM_Id as ID from  ").Append(this.servername).Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine(".dbo.Frequency_Master WITH (NOLOCK) where FM_Active_YN='Y'");
                        // FREQUENCY is filtered by entity only when one is supplied; otherwise all
                        // active frequencies are listed.
                        if (!string.IsNullOrEmpty(strEntityId))
                        {
                            SQLData.AppendLine("AND Entity_Id ='" + FixSQL(strEntityId) + "'");
                        }
                        SQLData.AppendLine("order by FM_Code ");
                        break;

                    case "COMMON DATA":
                        SQLData.AppendLine("select  Data_Value AS Code,Data_Value AS ID from ").Append(this.servername).Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine(".dbo.Common_Data WITH (NOLOCK)");
                        // COMMON DATA requires the sub type as the Data_Type; values serve as both
                        // Code and ID.
                        SQLData.AppendLine(" where Data_Type = '" + FixSQL(I_strSubType) + "'");
                        SQLData.AppendLine(" Order By ");
                        // Numeric values are left-padded with zeros to 20 characters so they sort
                        // by magnitude. Example: '9' becomes 19 zeros then 9, and '10' becomes 18
                        // zeros then 10, so 9 sorts before 10. Text starting with a digit is
                        // padded the same way.
                        SQLData.AppendLine(" case When IsNumeric(Data_Value) = 1 then Right(Replicate('0',21) + Data_Value, 20)");
                        SQLData.AppendLine(" When IsNumeric(Data_Value) = 0 and isnumeric(substring(Data_Value,1,1))=0 then Left(Data_Value + Replicate('',21), 20)");
                        SQLData.AppendLine(" When IsNumeric(Data_Value) = 0 and isnumeric(substring(Data_Value,1,1))=1 then Right(Replicate('0',21) + Data_Value, 20)");
                        SQLData.AppendLine(" Else  Data_Value");
                        SQLData.AppendLine(" End");
                        break;

                    case "FIXING_IR":
                        SQLData.AppendLine("select IM_Index_Code AS Code ,IM_ID  AS ID  from ").Append(this.servername).Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine(".dbo.Index_Master WITH(NOLOCK)");
                        SQLData.AppendLine("where Applicable_To_IR_YN='Y' order by IM_Index_Code asc");
                        break;

                    case "PRODUCT IDENTIFIER":
                        SQLData.AppendLine("select PIS_Product  AS Code,PIS_Product  AS ID from ").Append(this.servername).Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine(".dbo.Product_Identifier_Setup WITH(NOLOCK) where PIS_Product_Category='" + FixSQL(I_strSubType) + "'");
                        SQLData.AppendLine("Order by Code");
                        break;

                    case "NOTEDEALID":
                        // NOTEDEALID lists the deal ids of one note, using the id as both Code and
                        // ID.
                        SQLData.AppendLine("SELECT Note_Deal_Id AS Code, Note_Deal_Id AS ID FROM ").Append(this.servername).Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine(".dbo.note_deals WITH(NOLOCK) WHERE Note_Master_Id='" + FixSQL(strNOtemasterId) + "'");
                        break;

                    case "RM":
                        // RM lists dealers of the given entity whose DealerActivationFlag is '0'.
                        SQLData.AppendLine("select DealerName as Code, DealerId as ID from ").Append(this.servername).Append(PELRORIO_DBN.Instance().DCDDBName).AppendLine(".dbo.dealerdetails WITH(NOLOCK) where Dealer_Entity_Id='" + FixSQL(strEntityId) + "'");
                        SQLData.AppendLine(" and DealerActivationFlag = '0'");
                        SQLData.AppendLine("ORDER BY DealerName");
                        break;



                    case "LOGIN":
                        // LOGIN lists login ids of the entity with status E and Active = 1 whose
                        // user has the role Application.
                        SQLData.AppendLine("Select L_ID as Code,L_ID as ID from ").Append(this.servername).Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine(".dbo.login LG WITH(NOLOCK)");
                        SQLData.AppendLine(" INNER JOIN ").Append(this.servername).Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine(".dbo.users US On ");
                        SQLData.AppendLine(" LG.U_Id=US.U_Id");
                        SQLData.AppendLine(" Where LG.Login_Entity_Id='" + FixSQL(strEntityId) + "'");
                        SQLData.AppendLine(" And LG.L_Status='E'");
                        SQLData.AppendLine(" And LG.Active=1");
                        SQLData.AppendLine(" And US.role='Application'");
                        SQLData.AppendLine("ORDER BY L_ID");
                        break;

                    case "CUSTOMER":
                        // CUSTOMER and COUNTERPARTY start with a blank row through UNION. The
                        // UNION also removes duplicate name and id pairs, and no ORDER BY is
                        // applied.
                        SQLData.AppendLine("SELECT '' AS Code,'' AS ID");
                        SQLData.AppendLine("UNION");
                        SQLData.AppendLine(" SELECT CD.CustomerName as Code,CD.CustomerID as ID FROM ").Append(this.servername).Append(PELRORIO_DBN.Instance().CustomerDbName).AppendLine(".dbo.CustomerDetails CD WITH (NOLOCK)");
                        SQLData.AppendLine(",").Append(this.servername).Append(PELRORIO_DBN.Instance().CustomerDbName).AppendLine("..CustomerDetails_Misc CDM WITH (NOLOCK) ");
                        SQLData.AppendLine(" WHERE CDM.CDM_Customer_ID = CD.CustomerID ");
                        SQLData.AppendLine(" and CDM.Active_YN='0'");
                        // Customers are the Single and Joint types; COUNTERPARTY below returns
                        // every other type from the same joined tables.
                        SQLData.AppendLine(" and CD.CustomerType in('Single','Joint')");
                        break;
                    case "COUNTERPARTY":
                        SQLData.AppendLine("SELECT '' AS Code,'' AS ID");
                        SQLData.AppendLine("UNION");
                        SQLData.AppendLine(" SELECT CD.CustomerName as Code,CD.CustomerID as ID FROM ").Append(this.servername).Append(PELRORIO_DBN.Instance().CustomerDbName).AppendLine(".dbo.CustomerDetails CD WITH (NOLOCK)");
                        SQLData.AppendLine(",").Append(this.servername).Append(PELRORIO_DBN.Instance().CustomerDbName).AppendLine(".dbo.CustomerDetails_Misc CDM WITH (NOLOCK) ");
                        SQLData.AppendLine(" WHERE CDM.CDM_Customer_ID = CD.CustomerID ");
                        SQLData.AppendLine(" and CDM.Active_YN='0'");
                        SQLData.AppendLine(" and CD.CustomerType not  in('Single','Joint')");
                        break;

                    case "UNDERLYING":
                        // UNDERLYING dispatches again on the sub type. WF and unlisted sub types
                        // add nothing, which leads to the null return below.
                        switch (I_strSubType.Trim().ToUpper())
                        {
                            case "WF":
                                break;
                            case "EQ":

                                SQLData.AppendLine(" Select Code, ID from ").Append(this.servername).Append(PELRORIO_DBN.Instance().DefinitionDBName).AppendLine(".dbo.AssetDef WITH (NOLOCK)");
                                SQLData.AppendLine(" Where TypeAsset = 'EQ' and ActivationFlag = 1 ");
                                if (!string.IsNullOrEmpty(I_strSubType) && I_strSubType.Trim().ToUpper() != "EQ")
                                {
                                    SQLData.AppendLine("and SettlementMode='" + FixSQL(I_strSubType) + "'");
                                }
                                SQLData.AppendLine(" order by code");
                                break;
                            case "FX":
                                SQLData.AppendLine(" Select Code, ID from ").Append(this.servername).Append(PELRORIO_DBN.Instance().DefinitionDBName).AppendLine(".dbo.CrossDef WITH (NOLOCK)");
                                SQLData.AppendLine(" Where Upper(AssetOrder) = 'STANDARD'");
                                SQLData.AppendLine(" And ActivationFlag = '1'");
                                SQLData.AppendLine(" And TypeAsset = 'FX'");
                                SQLData.AppendLine(" And TypeMarket = 'FX' and ActivationFlag = 1 order by code");
                                break;

                            case "IR":

                                SQLData.AppendLine(" Select Code, ID from ").Append(this.servername).Append(PELRORIO_DBN.Instance().DefinitionDBName).AppendLine(".dbo.AssetDef WITH (NOLOCK)");
                                SQLData.AppendLine(" Where TypeAsset = 'FX' and ActivationFlag = 1 order by code ");
                                break;

                            case "CO":
                                SQLData.AppendLine(" Select Code, ID from ").Append(this.servername).Append(PELRORIO_DBN.Instance().DefinitionDBName).AppendLine(".dbo.AssetDef WITH (NOLOCK)");
                                SQLData.AppendLine(" Where TypeAsset='CO' ");
                                SQLData.AppendLine(" AND TypeMarket ='CO' and ActivationFlag = 1 order by code");
                                break;
                            case "FI":
                                SQLData.AppendLine(" Select Code, ID from ").Append(this.servername).Append(PELRORIO_DBN.Instance().DefinitionDBName).AppendLine(".dbo.AssetDef WITH (NOLOCK)");
                                SQLData.AppendLine(" Where TypeAsset like  '%FI%'");
                                SQLData.AppendLine(" AND TypeMarket like '%FI%' and ActivationFlag = 1 order by code");
                                break;
                        }
                        break;

                    case "OPTION STRATEGY":
                        // OPTION STRATEGY returns template names with an empty ID, filtered by
                        // market type only when a sub type is given.
                        SQLData.AppendLine(" Select TH_Template_Name AS Code,'' AS ID from ").Append(this.servername).Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine(".dbo.Trends_Template_Header WITH (NOLOCK) ");
                        if (!string.IsNullOrEmpty(I_strSubType))
                        {
                            SQLData.AppendLine("where TH_Market_Type='" + FixSQL(I_strSubType) + "'");
                        }
                        SQLData.AppendLine("Order by Code");
                        break;
                }


                // An empty builder means no case produced a query, so null is returned without
                // touching the database.
                if (string.IsNullOrEmpty(SQLData.ToString()))
                {
                    return null;
                }
                else
                {
                    return oConn.GetDataTable(SQLData.ToString());
                }
            }
            catch (Exception ex)
            {
                throw ex.InnerException ?? ex;
            }
            finally
            {
                oConn = null;
                // Clearing SQLData here also runs after the return value is computed, so the
                // returned table is unaffected.
                SQLData = null;
            }

        }

        /// <summary>
        /// This method gets the Customer Share Facility Details
        /// </summary>
        /// <param name="custId">Customer ID</param>
        /// <returns>Table with the portfolio details</returns>
        public DataTable DB_Get_Facilty(string custId, string sStockCode,int intNoteMasterID)
        { try {
			// Calls USP_GetPortfolio_CA with customer id, stock code and note id, all bound as
			// string parameters; the integer note id is passed as its decimal text.
			oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
			IDbDataParameter[] sqlpara = null;
			DataTable dtFac = new DataTable();
			SQLData = new StringBuilder();		       
            sqlpara = new IDbDataParameter[3];			
            sqlpara[0] = oConn.GetINParameter("@CustomerID", custId, DbType.String);
            sqlpara[1] = oConn.GetINParameter("@StockCode", sStockCode, DbType.String);
            sqlpara[2] = oConn.GetINParameter("@NotemasterID", intNoteMasterID.ToString(), DbType.String);
            return oConn.GetDataTableFromStProc("USP_GetPortfolio_CA", sqlpara);
						
            
        }
        catch (Exception ex)
        {
            throw ex.InnerException ?? ex;
        }
			finally {
					oConn = null;
					SQLData = null;
				}
        }

        /// <summary>
        /// Calls USP_Get_Customer_AccountNumber with client id, portfolio (SFacility), currency,
        /// account type and note id. Unlike most methods here, the catch block rethrows the caught
        /// exception itself without unwrapping an inner one.
        /// </summary>
        public DataTable DB_Customer_AccountNumber(string custID, string ccy, string SFacility, string SAcountType, string notemasterID)
        {
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                IDbDataParameter[] sqlpara = null;
                DataTable dtAc = new DataTable();
                SQLData = new StringBuilder();

                sqlpara = new IDbDataParameter[5];
                sqlpara[0] = oConn.GetINParameter("@ClientID", custID, DbType.String);
                sqlpara[1] = oConn.GetINParameter("@Portfolio", SFacility, DbType.String);
                sqlpara[2] = oConn.GetINParameter("@Currency", ccy, DbType.String);
                sqlpara[3] = oConn.GetINParameter("@AccountType", SAcountType, DbType.String);
                sqlpara[4] = oConn.GetINParameter("@NotemasterID", notemasterID, DbType.String);
                dtAc = oConn.GetDataTableFromStProc("USP_Get_Customer_AccountNumber", sqlpara);
                return dtAc;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                oConn = null;
                SQLData = null;
            }
        }

        /// <summary>
        /// Calls USP_Get_Customer_AccountType with the same inputs as DB_Customer_AccountNumber
        /// except the account type, which this lookup returns rather than takes.
        /// </summary>
        public DataTable DB_Customer_AccountType(string custID, string ccy, string SFacility, string notemasterID)
        {
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                IDbDataParameter[] sqlpara = null;
                DataTable dtAc = new DataTable();
                SQLData = new StringBuilder();

                sqlpara = new IDbDataParameter[4];
                sqlpara[0] = oConn.GetINParameter("@ClientID", custID, DbType.String);
                sqlpara[1] = oConn.GetINParameter("@Portfolio", SFacility, DbType.String);
                sqlpara[2] = oConn.GetINParameter("@Currency", ccy, DbType.String);
                sqlpara[3] = oConn.GetINParameter("@NotemasterID", notemasterID, DbType.String);

                dtAc = oConn.GetDataTableFromStProc("USP_Get_Customer_AccountType", sqlpara);
                return dtAc;
            }
            catch (Exception ex)
            {
                throw ex.InnerException ?? ex;
            }
            finally
            {
                oConn = null;
                SQLData = null;
            }
        }

        /// <summary>
        /// Reads account number and type for a customer and portfolio by running the
        /// UCP_Get_Customer_AccountNumberType table function through OPENQUERY on a linked server.
        /// </summary>
        public DataTable DB_Get_Account_NoType(string custID, string strPortFolio)
        {
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                SQLData = new StringBuilder();

                // Inputs are escaped twice because they sit inside two nested string literals, the
                // OPENQUERY text and the inner function call. Example: a'b becomes a''''b here;
                // the outer literal turns it into a''b and the inner one back into a'b.
                SQLData.Append(" SELECT * FROM OPENQUERY([dbhost.example\\sqlinstance], 'select * from ").Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine(".dbo.UCP_Get_Customer_AccountNumberType(''" + FixSQL(FixSQL(custID)) + "'',''" + FixSQL(FixSQL(strPortFolio)) + "'')')");

                var dtAcPortperClient = oConn.GetDataTable(SQLData.ToString());


                return dtAcPortperClient;

            }
            catch (Exception ex)
            {
                throw ex.InnerException ?? ex;
            }
            finally
            {
                oConn = null;
                SQLData = null;
            }
        }

        /// <summary>
        /// True when the entity has an Entity_System_State row for object TRADE, key SYSTEM, value
        /// ALL - ALL, whose current value is ONLINE; any other state or a missing row gives false.
        /// </summary>
        public bool DB_Check_System_OnlineStatus(string entityID)
        {
            DataTable dt = new DataTable();
            try
            {
                SQLData = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                SQLData.AppendLine("select * from ").Append(this.servername).Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine(".dbo.Entity_System_State with (nolock)");
                SQLData.AppendLine("where Entity_Id = '" + FixSQL(entityID) + "'");
                SQLData.AppendLine("AND System_Object = 'TRADE'");
                SQLData.AppendLine("AND Key_Field = 'SYSTEM'");
                SQLData.AppendLine("AND Key_Value = 'ALL - ALL'");
                SQLData.AppendLine("AND Current_Value = 'ONLINE'");

                if (oConn.GetDataTable(SQLData.ToString()).Rows.Count > 0)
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
                throw ex.InnerException ?? ex;
            }
            finally
            {
                oConn = null;
                SQLData = null;
            }
        }

        /// <summary>
        /// Fills a CountOfRule_Details with the number of PAYMENT-level rules for the note and the
        /// note's Rule_Process_Status_Flag, both as text.
        /// </summary>
        public CountOfRule_Details DB_Check_CountOfRule(string strNoteMasterID)
        {
            DataTable dt = new DataTable();
            CountOfRule_Details CntRule = new CountOfRule_Details();
            try
            {
                SQLData = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                SQLData.AppendLine("select count(RM_Id)  from ").Append(this.servername).Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine(".dbo.Rule_Master with (nolock)");
                SQLData.AppendLine("where RM_Note_Master_ID='" + FixSQL(strNoteMasterID) + "' and RM_Rule_Level='PAYMENT'");
                dt = oConn.GetDataTable(SQLData.ToString());

                // count() without GROUP BY always returns one row, so reading row 0 is sound even
                // when the note has no PAYMENT rules (the count is then 0).
                CntRule.strCount = dt.Rows[0][0].ToString();

                dt = new DataTable();
                SQLData = new StringBuilder();
                SQLData.AppendLine("select Rule_Process_Status_Flag from ").Append(this.servername).Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine(".dbo.note_Master with (nolock)");
                SQLData.AppendLine("where Note_Master_Id='" + FixSQL(strNoteMasterID) + "'");
                dt = oConn.GetDataTable(SQLData.ToString());

                // The note row must exist; with no note_master row the table is empty and reading
                // row 0 throws, which the catch rethrows.
                CntRule.strStatusFlag = dt.Rows[0][0].ToString();
                return CntRule;

            }
            catch (Exception ex)
            {
                throw ex.InnerException ?? ex;
            }
            finally
            {
                oConn = null;
                SQLData = null;
            }
        }

        /// <summary>
        /// Clears a note's corporate-action results so they can be computed again. One batch
        /// deactivates its active rule output rows, blanks RS_Status on every schedule of its
        /// rules, and deactivates its CRPACT_Transaction_Master rows. sRuleLevel is not used.
        /// </summary>
        public bool DB_Recompute_CorpAction(string _NMId, string sRuleLevel)
        {
            try
            {
                SQLData = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                //update Rule_Output_History
                SQLData.AppendLine("UPDATE ROH SET ROH.RH_Active_YN = 'N'");
                SQLData.AppendLine("FROM ").Append(this.servername).Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine(".dbo.Rule_Output_History ROH WITH (ROWLOCK) ");
                SQLData.AppendLine("WHERE ROH.RH_Active_Yn = 'Y' ");
                SQLData.AppendLine("AND RH_target_Field = '" + FixSQL(_NMId) + "'");

                //updating for Next Rule Cycle
                SQLData.AppendLine("UPDATE RS SET RS.RS_Status = ''");
                SQLData.AppendLine("FROM ").Append(this.servername).Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine(".dbo.Rule_Schedule RS WITH (NOLOCK)");
                SQLData.AppendLine("INNER JOIN ").Append(this.servername).Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine(".dbo.Rule_Master RM WITH (NOLOCK)");
                SQLData.AppendLine("ON RS.RS_RM_Id = RM.RM_Id");
                SQLData.AppendLine("INNER JOIN ").Append(this.servername).Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine(".dbo.note_Master NM WITH (NOLOCK)");
                SQLData.AppendLine("ON NM.Note_Master_Id = RM.RM_Note_Master_ID");
                SQLData.AppendLine("WHERE NM.Note_Master_Id = '" + FixSQL(_NMId) + "'");

                SQLData.AppendLine("UPDATE ");
                SQLData.AppendLine("").Append(this.servername).Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine(".dbo.CRPACT_Transaction_Master WITH (ROWLOCK)");
                SQLData.AppendLine("SET CTM_Active_YN = 'N'");
                SQLData.AppendLine("WHERE");
                SQLData.AppendLine("CTM_Note_Master_ID = '" + FixSQL(_NMId) + "'");
                // The three statements go to the server in one ExecuteSQL call; the bool is the
                // accessor's result for the whole batch.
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
                throw ex.InnerException ?? ex;
            }
            finally
            {
                oConn = null;
                SQLData = null;
            }
        }

        /// <summary>
        /// Returns the spot rate between two currencies from the rates database's
        /// UCP_Fun_Get_Spot_Rate function as text, or an empty string when no row comes back;
        /// sDealDirection is not used.
        /// </summary>
        public string DB_Get_Exchange_Rate(string strCcy, string strSettCcy, string sDealDirection)
        {
            DataTable dtSpotRate = new DataTable();

            try
            {
                SQLData = new StringBuilder();
                // The accessor is opened on the rates database, unlike most methods here, which
                // use the common database.
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.RatesDBName);
                SQLData.Append("SELECT " + PELRORIO_DBN.Instance().RatesDBName + ".dbo.UCP_Fun_Get_Spot_Rate ('" + FixSQL(strCcy) + "','" + FixSQL(strSettCcy) + "')");
                dtSpotRate = oConn.GetDataTable(SQLData.ToString());
                if (dtSpotRate.Rows.Count > 0)
                {
                    return dtSpotRate.Rows[0][0].ToString();
                }
                else
                {
                    return "";
                }
            }
            catch (Exception ex)
            {
                throw ex.InnerException ?? ex;
            }
            finally
            {
                oConn = null;
                SQLData = null;
            }
        }

        public string DB_Insert_Update_Corp_Action(PelroRio.DataContracts.UCP_CorporateActions.CorporateAction_Details[] dtCorp, string _NMId, string _DealId, string templateCode, string EntityID, string UserID, string NewlegCTMID)
        {
            // A null new-leg id is replaced with an empty string before it is bound to
            // @NewlegCTMID.
            if (string.IsNullOrEmpty(NewlegCTMID))
            {
                NewlegCTMID="";
            }
         
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                List<IDbDataParameter> parmList = new List<IDbDataParameter>();

                parmList.Add(new SqlParameter("@NMId", _NMId));
                parmList.Add(new SqlParameter("@DealID", _DealId));
                parmList.Add(new SqlParameter("@templateCode", templateCode));
                parmList.Add(new SqlParameter("@EntityID", EntityID));
                parmList.Add(new SqlParameter("@UserID", UserID));
                parmList.Add(new SqlParameter("@NewlegCTMID", NewlegCTMID));
                // The details array becomes a DataTable through ToDataTable and is passed as a
                // table-valued parameter, so its columns must match what the procedure expects.
                parmList.Add(new SqlParameter("@UDT_SaveCANewleg", dtCorp.ToDataTable<CorporateAction_Details>()));
                // The output parameter is declared as a string of 700 (100 * 7) characters; longer
                // procedure output does not fit in it.
                parmList.Add(oConn.GetOUTParameter("@returnoutput", 100 * 7, System.Data.DbType.String));
               
                if (oConn.ExecuteStoredProc("USP_InsertUpdateCorpAction", parmList.ToArray()))
                {
                    // The output is read by position: it is the eighth parameter added, index 7,
                    // so inserting another parameter before it would change which value is
                    // returned.
                    return parmList[7].Value.ToString();
                }
                else
                {
                    return "";
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                oConn = null;
                SQLData = null;
            }
        }
        /// <summary>
        /// Checks that a customer has a securities settlement instruction in the share's settlement
        /// currency. Non-equity shares pass without a query. For equities, at least one
        /// SSIDefinition row with direction Securities and SICurrency equal to the asset's
        /// settlement mode must exist.
        /// </summary>
        private bool CheckIfSecuritiesAccountExist(int iCustId, string sShareCode)
        {
            DataTable dtcnt = new DataTable();
            try
            {
                // Get_TypeMarket runs first and nulls oConn and SQLData in its finally block, so
                // both are reassigned only after this call returns.
                if (Get_TypeMarket(sShareCode).Trim().ToUpper().ToString() == "EQ")
                {
                    SQLData = new StringBuilder();
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                    SQLData.AppendLine("select count(customerid) as Count from  ").Append(this.servername).Append(PELRORIO_DBN.Instance().DCDDBName).AppendLine(".dbo.SSIDefinition with(NOLOCK)");
                    // The customer id is an int, so its text needs no quote escaping.
                    SQLData.AppendLine("WHERE CustomerId = '" + iCustId.ToString() + "'");
                    SQLData.AppendLine("AND Direction = 'Securities'");
                    // The subquery reads the asset's settlementmode from AssetDef; if the share
                    // code matches no asset, the comparison matches nothing and the count is 0.
                    SQLData.AppendLine("AND SICurrency = (");
                    SQLData.AppendLine("SELECT settlementmode");
                    SQLData.AppendLine("FROM ").Append(this.servername).Append(PELRORIO_DBN.Instance().DefinitionDBName).AppendLine("..AssetDef");
                    SQLData.AppendLine("WHERE code = '" + FixSQL(sShareCode) + "'");
                    SQLData.AppendLine(")");
                    dtcnt = oConn.GetDataTable(SQLData.ToString());
                    if (dtcnt.Rows.Count > 0)
                    {
                        if (Convert.ToInt32(dtcnt.Rows[0]["Count"].ToString()) > 0)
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
                else
                {
                    return true;
                }
            }
            catch (Exception ex)
            {
                throw ex.InnerException ?? ex;
            }
            finally
            {
                oConn = null;
                SQLData = null;
            }
        }

        /// <summary>
        /// Sets the note's Rule_Process_Status_Flag to the value DB_Get_Rule_Process_Status expects
        /// for notes with FEES rules; returns the ExecuteSQL result.
        /// </summary>
        public bool DB_UpdateRuleStatusFlag(string strNoteMasterId)
        {
            try
            {
                SQLData = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                SQLData.AppendLine("update ").Append(this.servername).Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine(".dbo.note_master");
                SQLData.AppendLine("set Rule_Process_Status_Flag='NNYYNNNN'");
                SQLData.AppendLine("where note_master_id='" + FixSQL(strNoteMasterId) + "'");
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
                throw ex.InnerException ?? ex;
            }
            finally
            {
                oConn = null;
                SQLData = null;
            }
        }

        /// <summary>
        /// True when any schedule of the note's Total rules (RM_Description containing Total) has
        /// an RS_Status other than P; false when every such schedule is at P or none exist.
        /// </summary>
        public bool DB_Check_RS_Status_CorpAction(string noteMasterId)
        {
            SQLData = new StringBuilder();
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            DataTable dt = new DataTable();
            try
            {

                SQLData.AppendLine("select count(RS_Status) as Count from ").Append(this.servername).Append(PELRORIO_DBN.Instance().CommonDBName).Append(".dbo.rule_master RM WITH (NOLOCK),").Append(this.servername).Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine(".dbo.Rule_Schedule RS WITH (NOLOCK)");
                // The two tables are joined in the WHERE clause on RS_RM_Id = RM_Id, limiting
                // schedules to rules of this note.
                SQLData.AppendLine("WHERE RS.RS_RM_Id = RM.RM_Id And RM_Note_Master_ID = '" + FixSQL(noteMasterId) + "'");
                SQLData.AppendLine("AND RS.RS_Status <> 'P'");
                SQLData.AppendLine("AND RM.RM_Description LIKE '%Total%'");
                dt = oConn.GetDataTable(SQLData.ToString());
                // The count query returns one row, so the decision rests on the count value alone.
                if (dt.Rows.Count > 0)
                {
                    if (Convert.ToInt32(dt.Rows[0]["Count"].ToString()) != 0)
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
                throw ex.InnerException ?? ex;
            }
            finally
            {
                oConn = null;
                SQLData = null;
            }
        }

        /// <summary>
        /// Sets exotic_misc1 to N on one note_master row and returns the ExecuteSQL result.
        /// </summary>
        public bool DB_Update_NoteMasterFlag(string noteMasterID)
        {
            try
            {
                SQLData = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                SQLData.AppendLine("UPDATE ").Append(this.servername).Append(PELRORIO_DBN.Instance().CommonDBName).Append(".dbo.Note_Master with(ROWLOCK)");
                SQLData.AppendLine("SET exotic_misc1 = 'N'");
                SQLData.AppendLine("WHERE note_master_id = '" + FixSQL(noteMasterID) + "'");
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
                throw ex.InnerException ?? ex;
            }
            finally
            {
                oConn = null;
                SQLData = null;
            }
        }

        /// <summary>
        /// Runs GET_Product_Name_ForCS with note id and customer id bound as string parameters and
        /// returns the accessor's success result.
        /// </summary>
        public bool DB_UpdateProductNameForCorpAction(string noteMasterId, string custId)
        {
            try
            {
                IDbDataParameter[] sqlpara = null;
                SQLData = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                Array.Resize(ref sqlpara, 0 + 3);
                sqlpara[0] = oConn.GetINParameter("@Note_Master_ID", noteMasterId, DbType.String);
                sqlpara[1] = oConn.GetINParameter("@Customer_ID", custId, DbType.String);
                if (oConn.ExecuteStoredProc("GET_Product_Name_ForCS", sqlpara))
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
                throw ex.InnerException ?? ex;
            }
            finally
            {
                oConn = null;
                SQLData = null;
            }
        }

        /// <summary>
        /// Resets the GST and PNL rules of one rule level on a note. It deactivates their active
        /// rule output rows and blanks RS_Status on their schedules in one batch.
        /// </summary>
        public bool DB_Rule_Reset_TradeGSTCorpAction(int iNMID, string sRuleLevel)
        {
            try
            {
                SQLData = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                //Rule Output History
                SQLData.AppendLine("UPDATE ROH SET ROH.RH_Active_YN = 'N'");
                SQLData.AppendLine("FROM ").Append(this.servername).Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine(".dbo.Rule_Output_History ROH WITH (NOLOCK)");
                SQLData.AppendLine("INNER JOIN").Append(this.servername).Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine(".dbo.note_Master NM WITH (NOLOCK)");
                SQLData.AppendLine("ON NM.Note_Master_Id = ROH.RH_Target_Field");
                // Action classes containing GST or PNL anywhere match, so one call covers both
                // kinds; rule output rows of other classes at the same level keep their state.
                SQLData.AppendLine("WHERE ROH.RH_Rule_Level ='" + FixSQL(sRuleLevel) + "'");
                SQLData.AppendLine(" AND (rh_action_class LIKE ('%GST%') or rh_action_class LIKE ('%PNL%'))");
                // The note id is an int, so it is inserted as plain text without escaping.
                SQLData.AppendLine("AND NM.Note_Master_Id = '" + iNMID.ToString() + "'");
                SQLData.AppendLine("AND ROH.RH_Active_Yn='Y'");
                SQLData.AppendLine("");
                // Mirrors the first update on the schedule side, using the same level and class
                // filters against Rule_Master.
                SQLData.AppendLine("UPDATE RS WITH (ROWLOCK) SET RS.RS_Status = ''");
                SQLData.AppendLine("FROM ").Append(this.servername).Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine(".dbo.Rule_Schedule RS WITH (NOLOCK)");
                SQLData.AppendLine("INNER JOIN ").Append(this.servername).Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine(".dbo.Rule_Master RM WITH (NOLOCK)");
                SQLData.AppendLine("ON RS.RS_RM_Id = RM.RM_Id");
                SQLData.AppendLine("INNER JOIN ").Append(this.servername).Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine(".dbo.note_Master NM WITH (NOLOCK)");
                SQLData.AppendLine("ON NM.Note_Master_Id = RM.RM_Note_Master_ID");
                SQLData.AppendLine("WHERE RM.RM_Rule_Level ='" + FixSQL(sRuleLevel) + "'");
                SQLData.AppendLine(" AND (rm_action_class LIKE ('%GST%') or rm_action_class LIKE ('%PNL%'))");
                SQLData.AppendLine("AND NM.Note_Master_Id = '" + iNMID.ToString() + "'");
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
            catch (Exception ex)
            {
                throw ex.InnerException ?? ex;
            }
            finally
            {
                oConn = null;
                SQLData = null;
            }
        }

        /// <summary>
        /// Returns AmtMethod of the Transaction_Code row whose code equals the note's Curve_Code,
        /// or an empty string when the note or code is not found.
        /// </summary>
        public string DB_GetAmountMethod(string intNoteMasterID)
        {
            DataTable dtAM = new DataTable();
            try
            {
                SQLData = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                SQLData.AppendLine(" SELECT AmtMethod ");
                SQLData.Append(" from ").Append(this.servername).Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine(".PelroRioApp.Transaction_Code with(NOLOCK) ");
                SQLData.AppendLine(" where code =(");
                SQLData.Append(" select Curve_Code from ").Append(this.servername).Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine(".dbo.note_Master with(NOLOCK) ");
                SQLData.Append("where note_master_id='" + FixSQL(intNoteMasterID) + "')");

                dtAM = oConn.GetDataTable(SQLData.ToString());
                if (dtAM.Rows.Count > 0)
                {
                    return dtAM.Rows[0][0].ToString();
                }
                else
                {
                    return "";
                }
            }
            catch (Exception ex)
            {
                throw ex.InnerException ?? ex;
            }
            finally
            {
                oConn = null;
                SQLData = null;
            }
        }

        /// <summary>
        /// Returns the payment type a customer chose for a note from
        /// Customer_CRPACT_Response_By_Product, taking the scalar result as text.
        /// </summary>
        public string DB_GetPaymentTypeFromCustId(string strCACustomerId, string strNoteMasterId)
        {
            DataTable dtPmtType = new DataTable();
            string sPmtType = string.Empty;
            try
            {
                SQLData = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                SQLData.AppendLine(" SELECT CRBP_Payment_Type ");
                SQLData.AppendLine(" FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Customer_CRPACT_Response_By_Product CRBP WITH (NOLOCK) ");
                SQLData.AppendLine(" WHERE crbp.CRBP_Customer_ID = '" + FixSQL(strCACustomerId) + "' ");
                SQLData.AppendLine(" AND CRBP_Note_Master_ID = '" + FixSQL(strNoteMasterId) + "' ");
                sPmtType = oConn.ExecuteScalar(SQLData.ToString(), "").ToString();

                if (sPmtType != string.Empty)
                {
                    return sPmtType;
                }
                else
                {
                    return "";
                }

            }
            catch (Exception ex)
            {
                throw ex.InnerException ?? ex;
            }
            finally
            {
                oConn = null;
                SQLData = null;
            }
        }

        /// <summary>
        /// Returns deal id, current queue name, maker and checker ids, creation and verification
        /// times and product name for a note, with one row per linked token instance.
        /// </summary>
        public DataTable DB_GetCorpActionAdditionFields(string strNoteMasterId)
        {
            DataTable dt = new DataTable();
            try
            {
                SQLData = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                SQLData.AppendLine("SELECT Note_Master_Id AS 'Deal_ID',qm.QM_Name AS 'Queue_Status',");
                SQLData.AppendLine("NM.Created_By AS 'Maker_ID',nm.Verified_By AS 'Checker_ID'");
                SQLData.AppendLine(",Created_At AS 'Creation_DateTime'");
                SQLData.AppendLine(",NM.Verified_At AS 'Verified_DateTime' ");
                SQLData.AppendLine(",NM.Product_Name as 'Product_Name'");
                SQLData.AppendLine("FROM " + PELRORIO_DBN.Instance().CommonDBName + "..note_Master NM WITH (NOLOCK)");
                SQLData.AppendLine("JOIN " + PELRORIO_DBN.Instance().CommonDBName + "..TokenInstance TI WITH (NOLOCK) ON  convert(nvarchar, NM.Note_Master_Id) = ti.TI_Linked_Trade_ID");
                SQLData.AppendLine("JOIN " + PELRORIO_DBN.Instance().CommonDBName + "..QueueMaster QM WITH (NOLOCK) ON TI.QI_ID_Current = qm.QM_ID");
                SQLData.AppendLine("WHERE Note_Master_Id = '" + FixSQL(strNoteMasterId) + "'");
                // Sorted by TI_ID descending, so row 0 describes the newest token and its queue.
                SQLData.AppendLine("order by TI.TI_ID desc");
                return oConn.GetDataTable(SQLData.ToString());

            }
            catch (Exception ex)
            {
                throw ex.InnerException ?? ex;
            }
            finally
            {
                oConn = null;
                SQLData = null;
            }
        }

        /// <summary>
        /// Returns trade and maturity dates of one note as text. CONVERT style 106 gives day,
        /// abbreviated month and year separated by spaces, and REPLACE turns the spaces into
        /// hyphens.
        /// </summary>
        public DataTable DB_Get_Trade_Maturity_Date(string sNMId)
        {
            DataTable dt = new DataTable();
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                SQLData = new StringBuilder();
                SQLData.Append("select REPLACE(CONVERT(NVARCHAR,CAST(Trade_Date AS DATETIME), 106), ' ', '-') as Trade_Date, REPLACE(CONVERT(NVARCHAR,CAST(Maturity_Date AS DATETIME), 106), ' ', '-') as Maturity_Date");
                SQLData.Append(" from " + PELRORIO_DBN.Instance().CommonDBName + "..note_Master WITH (NOLOCK) where Note_Master_Id = '" + FixSQL(sNMId) + "'");
                return oConn.GetDataTable(SQLData.ToString());
            }
            catch (Exception ex)
            {
                throw ex.InnerException ?? ex;
            }
            finally
            {
                oConn = null;
                SQLData = null;
            }
        }

        /// <summary>
        /// Returns the workflow id chosen by Get_TradeWorkflowId_ForTrade for a note, user and
        /// token, or null when the query returns no row.
        /// </summary>
        internal string DB_GetLatestQueueId_corpAct(string NoteMasterID, string UserID, string TokenID)
        {
            SQLData = new StringBuilder();
            DataTable dt = new DataTable();
            try
            {
                 SQLData.AppendLine("select  dbo.Get_TradeWorkflowId_ForTrade( '" + FixSQL(NoteMasterID) + "','" + FixSQL(UserID) + "','" + FixSQL(TokenID) + "')");
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                dt = oConn.GetDataTable(SQLData.ToString());
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                oConn = null;
                SQLData = null;
            }
            // The result is read after the finally block has cleared the fields; dt is a local, so
            // it is unaffected.
            if (dt.Rows.Count > 0)
            {
                return dt.Rows[0][0].ToString();
            }
            else
            {
                return null;
            }
        }
        /// <summary>
        /// Returns token instance ids and the template code for the note's tokens whose workflow
        /// type is Corporate Action, matching the note id as text against TI_Linked_Trade_ID.
        /// </summary>
        public DataTable DB_Get_TIID_TEMPCODE(string sNMId)
        {
            DataTable dt = new DataTable();
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                SQLData = new StringBuilder();
                SQLData.Append("select TI.TI_ID,TM.Template_Code from " + PELRORIO_DBN.Instance().CommonDBName + "..note_master NM with (nolock),");
                SQLData.Append(" " + PELRORIO_DBN.Instance().CommonDBName + "..tokeninstance TI WITH (NOLOCK),");
                SQLData.Append(" " + PELRORIO_DBN.Instance().CommonDBName + "..template_master TM with (nolock)");
                SQLData.Append(" where convert(varchar,NM.Note_Master_Id) = ti.TI_Linked_Trade_ID ");
                SQLData.Append(" and NM.template_id = TM.Template_Id ");
                SQLData.Append(" AND NM.Note_Master_Id = '" + FixSQL(sNMId) + "'");
                SQLData.Append(" and TI.TI_Workflow_type = 'Corporate Action'");

                return oConn.GetDataTable(SQLData.ToString());
            }
            catch (Exception ex)
            {
                throw ex.InnerException ?? ex;
            }
            finally
            {
                oConn = null;
                SQLData = null;
            }
        }
        public DataTable DB_Get_QM_Code(string Code)
        {
            try
            {
                IDbDataParameter[] sqlpara = null;
                SQLData = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                Array.Resize(ref sqlpara, 0 + 3);
                sqlpara[0] = oConn.GetINParameter("@Code", Code, DbType.String);
                return oConn.GetDataTableFromStProc("Get_EntitlementComputation_QM_Code", sqlpara);
            }
            catch (Exception ex)
            {
                throw ex.InnerException ?? ex;
            }
            finally
            {
                oConn = null;
                SQLData = null;
            }
        }

        /// <summary>
        /// Returns the text result of GetLastHoldingDate_CA for a stock and note, with both
        /// arguments escaped by FixSQL.
        /// </summary>
        public string DB_LastHoldingDate(string StockName,string NoteMasterID)
        {
            try
            {
                SQLData = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                SQLData.AppendLine("select " + this.servername + PELRORIO_DBN.Instance().CommonDBName + ".dbo.GetLastHoldingDate_CA('" + FixSQL(StockName) + "','" + FixSQL(NoteMasterID) + "') " );
                return oConn.ExecuteStringScalar(SQLData.ToString(), "");
            }
            catch (Exception ex)
            {
                throw ex.InnerException ?? ex;
            }
            finally
            {
                oConn = null;
                SQLData = null;
            }
        }

        /// <summary>
        /// Returns the type market of a share from GetTypeMarket_CA; CheckIfSecuritiesAccountExist
        /// compares the result with EQ after trimming and upper-casing.
        /// </summary>
        public string Get_TypeMarket(string StockName)
        {
            try
            {
                SQLData = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                IDbDataParameter[] parm = new IDbDataParameter[1];
                parm[0] = oConn.GetINParameter("@sShareCode", StockName, DbType.String);
                // The share code is bound as @sShareCode rather than concatenated, so it needs no
                // escaping.
                SQLData.AppendLine("select " + this.servername + PELRORIO_DBN.Instance().CommonDBName + ".dbo.GetTypeMarket_CA(@sShareCode) ");
                return oConn.ExecuteStringScalar(SQLData.ToString(), parm, "");
            }
            catch (Exception ex)
            {
                throw ex.InnerException ?? ex;
            }
            finally
            {
                oConn = null;
                SQLData = null;
            }
        }

        /// <summary>
        /// Returns the token id that GetTokenID_CA gives for a note, as text; failures are rethrown
        /// as caught.
        /// </summary>
        internal string DB_GetTokenID_corpAct(string NoteMasterID)
        {
            SQLData = new StringBuilder();
            DataTable dt = new DataTable();
            try
            {
                SQLData.AppendLine("select  dbo.GetTokenID_CA( '" + FixSQL(NoteMasterID) + "')");
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                return oConn.ExecuteStringScalar(SQLData.ToString(), "");
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                oConn = null;
                SQLData = null;
            }
        }

        /// <summary>
        /// Runs GetTrandesciption_CA with template code and note id and returns its table.
        /// </summary>
        public DataTable DB_Get_CADescription(string templateCode, string noteMasterID)
        {
            IDbDataParameter[] sqlpara = null;
            try
            {
                SQLData = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                Array.Resize(ref sqlpara, 2);
                sqlpara[0] = oConn.GetINParameter("@templateCode", templateCode, DbType.String);
                sqlpara[1] = oConn.GetINParameter("@noteMasterID", noteMasterID, DbType.String);
                return oConn.GetDataTableFromStProc("GetTrandesciption_CA", sqlpara);
            }
            catch (Exception ex)
            {
                throw ex.InnerException ?? ex;
            }
            finally
            {
                oConn = null;
                SQLData = null;
            }
        }

        /// <summary>
        /// Runs Get_TransactionCode_CA for a template code and returns its table.
        /// </summary>
        public DataTable DB_Get_CATransactionCode(string templateCode)
        {
            IDbDataParameter[] sqlpara = null;
            try
            {
                SQLData = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                Array.Resize(ref sqlpara, 0 + 1);
                sqlpara[0] = oConn.GetINParameter("@templateCode", templateCode, DbType.String);

                return oConn.GetDataTableFromStProc("Get_TransactionCode_CA", sqlpara);
            }
            catch (Exception ex)
            {
                throw ex.InnerException ?? ex;
            }
            finally
            {
                oConn = null;
                SQLData = null;
            }
        }
        public string DB_Insert_Update_Corp_ActionNewLeg(PelroRio.DataContracts.UCP_CorporateActions.CorporateAction_Details[] dtCorp, string _NMId, string _DealId, string templateCode, string EntityID, string UserID)
        {
            List<IDbDataParameter> parmList = new List<IDbDataParameter>();

            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                  
                        parmList.Add(new SqlParameter("@NMID",  _NMId));
                        parmList.Add(new SqlParameter("@DealID", _DealId));
                        parmList.Add(new SqlParameter("@templateID", templateCode));
                        parmList.Add(new SqlParameter("@EntityID", EntityID));
                        parmList.Add(new SqlParameter("@UserID",  UserID));
                        parmList.Add(new SqlParameter("@UDT_SaveCANewleg",  dtCorp.ToDataTable<CorporateAction_Details>()));
                        DataTable dtNew = oConn.GetDataTableFromStProc("Save_CANewLeg", parmList.ToArray());

                        // The null check covers an accessor that returns no table as well as an
                        // empty result.
                        if (dtNew != null && dtNew.Rows.Count > 0)
                        {
                        return dtNew.Rows[0]["NEWCTMID"].ToString();
                        }
                        else
                        {
                            return "";
                        }

                        
            }
            catch (Exception ex)
            {
                throw ex.InnerException ?? ex;
            }
            finally
            {
                oConn = null;
                SQLData = null;
            }



        }

        /// <summary>
        /// Calls a named scalar function in the common database with every argument passed as a
        /// quoted string and returns its result as text. Example: function F with arguments A and B
        /// produces select &lt;prefix&gt;&lt;db&gt;.dbo.[F]('A', 'B').
        /// </summary>
        public string DB_executeScalarFunction(DC_ScalarFuncParam[] FunctionParam, string functionname)
        {
            try
            {
                SQLData = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                // Closing brackets in the function name are doubled so the name stays inside the
                // bracketed identifier; for example f]x becomes [f]]x].
                SQLData.AppendLine("select " + this.servername + PELRORIO_DBN.Instance().CommonDBName + ".dbo.[" + (functionname ?? "").Replace("]", "]]") + "](");
                for (int i = 0; i <= FunctionParam.Length - 1; i++)
                {
                    // Every argument except the last is followed by a comma; an empty array yields
                    // () with no arguments.
                    if (FunctionParam.Length == (i + 1))
                    {
                        SQLData.Append("'" + FixSQL(FunctionParam[i].ScalarFuncParam) + "'");
                    }
                    else
                    {
                        SQLData.Append("'" + FixSQL(FunctionParam[i].ScalarFuncParam) + "', ");
                    }
                }
                SQLData.Append(")");
                return oConn.ExecuteStringScalar(SQLData.ToString(), "");

            }
            catch (Exception ex)
            {
                throw ex.InnerException ?? ex;
            }
            finally
            {
                oConn = null;
                SQLData = null;
            }
        }

        /// <summary>
        /// Runs USP_UpdateFlags_CA with note id, login, record date and asset and returns the
        /// accessor's success result.
        /// </summary>
        public bool DB_UpdateCorpFlags(string _NMId, string Login, string recordDate, string asset)
        {
            List<IDbDataParameter> parmList = new List<IDbDataParameter>();
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                parmList.Add(new SqlParameter("@NMID", _NMId));
                parmList.Add(new SqlParameter("@Login", Login));
                parmList.Add(new SqlParameter("@RecordDate", recordDate));
                parmList.Add(new SqlParameter("@asset", asset));
                if (oConn.ExecuteStoredProc("USP_UpdateFlags_CA", parmList.ToArray()))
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
                throw ex.InnerException ?? ex;
            }
            finally
            {
                oConn = null;
                SQLData = null;
            }

        }

        /// <summary>
        /// Runs USP_GetCA_TransMasterDetails for one note id and returns its table.
        /// </summary>
        public DataTable GetCA_TransMasterDetails(string notemasterID)
        {
            IDbDataParameter[] sqlpara = null;

            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                Array.Resize(ref sqlpara, 0 + 1);
                sqlpara[0] = oConn.GetINParameter("@NotemasterID", notemasterID, DbType.String);
                return oConn.GetDataTableFromStProc("USP_GetCA_TransMasterDetails", sqlpara);
            }
            catch (Exception ex)
            {
                throw ex.InnerException ?? ex;
            }
            finally
            {
                oConn = null;
                SQLData = null;
            }
        }

        /// <summary>
        /// Escapes a value for a single-quoted SQL literal by doubling each quote, and turns null
        /// into an empty string. Example: a'b becomes a''b, so the quote stays data instead of
        /// closing the literal. Callers still add the surrounding quotes themselves.
        /// </summary>
        private static string FixSQL(string value)
        {
            return value == null ? "" : value.Replace("'", "''");
        }
        #endregion



    }
}
