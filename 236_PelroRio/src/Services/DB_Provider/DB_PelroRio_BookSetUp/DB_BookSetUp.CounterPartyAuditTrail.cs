/*
 * Writes audit rows for counterparty master changes, reads pending audit entries back, and deletes
 * master rows, all through the class-level connection field oConn.
 * DB_Insert_Update_CountepartyAuditTrail picks the log table from entity configuration
 * (Q_CounterParty_Master_Log or CounterParty_Master_Log) and computes the counterparty's next
 * sequence number. It then inserts a new-image row and, for updates, first copies the current
 * master row into the log as an old image. DB_Get_CounterParty_Audit_Details and
 * DB_Delete_CounterPartyDetails leave oConn null when they finish, while the audit method leaves
 * it set, so call order decides which accessor a later delete uses. Optional columns are written
 * or read only where ColumnExists reports them, so the SQL follows the schema that is present.
 */
using PelroRio.DataContracts.PelroRio_BookSetUp;
using PelroRio.NDLib.Core.Com;
using PelroRio.SVCLib.Core;
using PelroRio.SVCLib.Core.DB;
using PelroRio.SVCLib.Core.LSS;
using System;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.ServiceModel;
using System.Text;

namespace PelroRio.Services.DB_Provider.DB_PelroRio_BookSetUp
{
    partial class DB_BookSetUp
    {
        /// <summary>
        /// Returns true when the final audit insert succeeds and false when an insert reports
        /// failure. IUDTFlag "I" writes one new-image row, "U" writes an old-image copy of the
        /// master row and then a new-image row, and "D" writes only a new-image row flagged 'D'.
        /// With I_objDBConn supplied, the caller owns the transaction and nothing is committed or
        /// rolled back here; otherwise a fresh accessor is opened and this method commits or rolls
        /// back itself. Null optional fields on Counterparty are set to "" on the caller's object,
        /// and a CM_ID of 0 is replaced there too.
        /// </summary>
        internal bool DB_Insert_Update_CountepartyAuditTrail(CounterParty_Master Counterparty, string IUDTFlag, string LoginID, string GlobalServerDate, IFINIQDBAccess I_objDBConn = null)
        {
            DataTable DT = null;
            int strSequenceId = 0;
            // SQL below is a local StringBuilder that hides the class-level SQL field, so this
            // method never touches the field that the other two methods build into and clear.
            StringBuilder SQLExec = null;
            StringBuilder SQLExec1 = null;
            string strQ = null;
            StringBuilder SQL = null;
            bool resultverifiedoravailable = false;
            bool IstransctionStart = false;
            StringBuilder ExecSqlIUD = null;
            StringBuilder SQL1 = null;
            try
            {
                SQLExec = new StringBuilder();
                SQLExec1 = new StringBuilder();
                SQL = new StringBuilder();
                ExecSqlIUD = new StringBuilder();
                SQL1 = new StringBuilder();

                // Six slots to start; only index 0 is used by the lookups, and the array is
                // resized before each later statement.
                IDbDataParameter[] pDbParamse = new IDbDataParameter[6];

                // IstransctionStart records whether this method owns the transaction. Because
                // oConn is the class-level field, this assignment also replaces the connection
                // that the other methods of the class see afterwards.
                if (I_objDBConn != null)
                {
                    oConn = I_objDBConn;
                    IstransctionStart = false;
                }
                else
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                    IstransctionStart = true;
                }

                // strQ is the table every audit row here is inserted into and the table
                // ColumnExists probes. The Q_ table is chosen when the boolean config value for
                // the counterparty's entity is true.
                if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("EnableQBasedAuditTrail", Convert.ToInt32(Counterparty.CM_Entity_Id)) == true)
                {
                    strQ = "Q_CounterParty_Master_Log";
                }
                else
                {
                    strQ = "CounterParty_Master_Log";
                }
                // Iflag is set to 1 and not changed below, so the insert block runs.
                int Iflag = 1;
                // This reads the same key as text and looks only at its first character. A value
                // starting with Y or y checks whether Q_CounterParty_Master_Log already holds rows
                // for this CM_ID. An empty value, or one starting with any other letter, leaves
                // resultverifiedoravailable false.
                if (PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("EnableQBasedAuditTrail", Convert.ToInt32(Counterparty.CM_Entity_Id)) != "")
                {
                    if (PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("EnableQBasedAuditTrail", Convert.ToInt32(Counterparty.CM_Entity_Id)).Substring(0, 1).ToUpper() == "Y")
                    {
                        SQL1.AppendLine("SELECT CML_CM_ID FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Q_CounterParty_Master_Log").Append(DB_Com_Methods.WNLC());

                        SQL1.AppendLine(" WHERE CML_CM_ID=@CMID");
                        pDbParamse[0] = oConn.GetINParameter("@CMID", Counterparty.CM_ID.ToString(), System.Data.DbType.String);
                        // Any returned row counts as found. DT is cleared afterwards so this
                        // lookup's result is not mistaken for the sequence query's.
                        DT = oConn.GetDataTable(SQL1.ToString(), pDbParamse);
                        if (DT != null && DT.Rows.Count > 0)
                        {
                            resultverifiedoravailable = true;
                        }
                        else
                        {
                            resultverifiedoravailable = false;
                        }
                        DT = null;
                    }
                    else
                    {
                        resultverifiedoravailable = false;
                    }
                }
                // When the caller passes CM_ID 0, the largest CM_ID currently in
                // CounterParty_Master is used instead, and it is written back onto the caller's
                // object. Every statement below then filters and binds on that value.
                if (Counterparty.CM_ID == 0)
                {

                    SQLExec1.AppendLine("select max(cm_id) as CM_ID from ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..CounterParty_Master" + DB_Com_Methods.WNLC());
                    Counterparty.CM_ID = Convert.ToInt32(oConn.ExecuteScalar(SQLExec1.ToString(), ""));
                }

                // The sequence is read from CounterParty_Master_Log unless the Q_ table already
                // holds rows for this counterparty, in which case it is read from the Q_ table.
                // COALESCE turns "no rows" into 0.
                if (resultverifiedoravailable == false)
                {
                    ExecSqlIUD.AppendLine("SELECT COALESCE(MAX(CML_SequenceNo),0) AS 'Cnt' FROM " + PELRORIO_DBN.Instance().CommonDBName + "..CounterParty_Master_Log " + DB_Com_Methods.WNLC());
                    ExecSqlIUD.AppendLine(" WHERE CML_CM_ID=@CMID");
                }
                else
                {
                    ExecSqlIUD.AppendLine("SELECT COALESCE(MAX(CML_SequenceNo),0) AS 'Cnt' FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Q_CounterParty_Master_Log " + DB_Com_Methods.WNLC());
                    ExecSqlIUD.AppendLine(" WHERE CML_CM_ID=@CMID");
                }
                // @CMID is bound here rather than reused from the earlier lookup so that it
                // carries a CM_ID filled in by the max lookup above.
                pDbParamse[0] = oConn.GetINParameter("@CMID", Counterparty.CM_ID.ToString(), System.Data.DbType.String);

                DT = oConn.GetDataTable(ExecSqlIUD.ToString(), pDbParamse);
                // Example: if the chosen log holds sequence numbers 1 to 3 for this CM_ID, Cnt is
                // 3 and strSequenceId becomes 4. With no rows, Cnt is 0 and it becomes 1.
                // Convert.ToInt16 throws OverflowException if Cnt exceeds 32767. Both rows written
                // for an update share this single number.
                if (DT.Rows.Count != 0)
                {
                    if ((DT.Rows[0]["Cnt"].ToString()) == null || DT.Rows[0]["Cnt"] == null)
                    {
                        strSequenceId = 1;
                    }
                    else
                    {
                        strSequenceId = Convert.ToInt16(DT.Rows[0].ItemArray[0]) + 1;
                    }
                }
                if (Iflag != 0)
                {
                    SQL.AppendLine("INSERT INTO " + PELRORIO_DBN.Instance().CommonDBName + ".." + strQ);
                    SQL.AppendLine(" (CML_ID,CML_CM_ID,CML_Code,CML_Name,CML_Behaviour,CML_Active_YN,CML_Entity_ID,CML_Created_At,CML_Created_By,CML_Misc1,CML_Misc5,CML_Last_updated_At,CML_Last_Updated_By ");
                    if (oConn.ColumnExists(strQ, "CML_T24_Code"))
                    {
                        SQL.AppendLine(" ,CML_T24_Code");
                    }
                    if (oConn.ColumnExists(strQ, "CML_L_Id"))
                    {
                        SQL.AppendLine(",CML_L_Id");
                    }
                    if (oConn.ColumnExists(strQ, "CML_Bloomberg_Code"))
                    {
                        SQL.AppendLine(",CML_Bloomberg_Code");
                    }
                    if (oConn.ColumnExists(strQ, "CML_Verification_Status"))
                    {
                        SQL.AppendLine(",CML_Verification_Status");
                    }
                    if (oConn.ColumnExists(strQ, "CML_Product_Type"))
                    {
                        SQL.AppendLine(", CML_Product_Type  ");
                    }

                    if (oConn.ColumnExists(strQ, "CML_Currency"))
                    {
                        SQL.AppendLine(" ,CML_Currency");
                    }
                    if (oConn.ColumnExists(strQ, "CML_Location"))
                    {
                        SQL.AppendLine(",CML_Location");
                    }
                    // These five audit columns close every column list: operation flag, acting
                    // login, action time, old/new marker and sequence number.
                    SQL.AppendLine(",iudtype,auditactionby,auditactionat,old_new_flag,CML_SequenceNo");
                    SQL.AppendLine(")");

                    if (IUDTFlag == "I")  //INSERT
                    {
                        // CML_ID is not a parameter: GetNextValue runs now, while the SQL is being
                        // built, and its result is written into the statement text.
                        SQLExec.AppendLine(SQL.ToString()).Append(" VALUES ( ");
                        SQLExec.AppendLine(DB_Com_Methods.GetNextValue(oConn, PELRORIO_DBN.Instance().CommonDBName + ".." + strQ, "CML_ID") + "");
                        SQLExec.AppendLine(",@CML_CM_ID,@CML_Code,@CML_Name,@CML_Behaviour,@CML_Active_YN,@CML_Entity_ID,@CML_Created_At,@CML_Created_By,@CML_Misc1,@CML_Misc5,@CML_Last_updated_At,@CML_Last_Updated_By");
                        if (oConn.ColumnExists(strQ, "CML_T24_Code"))
                        {
                            SQLExec.AppendLine(" ,@CML_T24_Code");
                        }
                        if (oConn.ColumnExists(strQ, "CML_L_Id"))
                        {
                            SQLExec.AppendLine(",@CML_L_Id");
                        }
                        if (oConn.ColumnExists(strQ, "CML_Bloomberg_Code"))
                        {
                            SQLExec.AppendLine(",@CML_Bloomberg_Code");
                        }
                        if (oConn.ColumnExists(strQ, "CML_Verification_Status"))
                        {
                            SQLExec.AppendLine(",@CML_Verification_Status");
                        }
                        if (oConn.ColumnExists(strQ, "CML_Product_Type"))
                        {
                            SQLExec.AppendLine(", @Product_Type  ");
                        }
                        if (oConn.ColumnExists(strQ, "CML_Currency"))
                        {
                            SQLExec.AppendLine(" ,@CML_Currency");
                        }
                        if (oConn.ColumnExists(strQ, "CML_Location"))
                        {
                            SQLExec.AppendLine(",@CML_Location");
                        }


                        // The inserted row is flagged 'I' and marked 'N' as the new image.
                        SQLExec.AppendLine(",'I',@LoginID,@Date,'N' ,@strSequenceId ");


                        SQLExec.AppendLine(" )");

                    }
                    //UPDATE,DELETE
                    else if ((IUDTFlag == "U") | (IUDTFlag == "D"))
                    {
                        // First statement: an INSERT ... SELECT that copies the counterparty's row
                        // as it stands in CounterParty_Master at this moment into the log, keyed
                        // by @CMID.
                        SQLExec.AppendLine("INSERT INTO " + PELRORIO_DBN.Instance().CommonDBName + ".." + strQ);
                        SQLExec.AppendLine("( ");
                        SQLExec.AppendLine("CML_ID");
                        SQLExec.AppendLine(",CML_CM_ID,CML_Code,CML_Name,CML_Behaviour,CML_Active_YN,CML_Entity_ID,CML_Created_At,CML_Created_By,CML_Misc1,CML_Misc5,CML_Last_updated_At,CML_Last_Updated_By ");
                        if (oConn.ColumnExists(strQ, "CML_T24_Code"))
                        {
                            SQLExec.AppendLine(" ,CML_T24_Code");
                        }
                        if (oConn.ColumnExists(strQ, "CML_L_Id"))
                        {
                            SQLExec.AppendLine(",CML_L_Id");
                        }
                        if (oConn.ColumnExists(strQ, "CML_Bloomberg_Code"))
                        {
                            SQLExec.AppendLine(",CML_Bloomberg_Code");
                        }
                        if (oConn.ColumnExists(strQ, "CML_Verification_Status"))
                        {
                            SQLExec.AppendLine(",CML_Verification_Status");
                        }
                        if (oConn.ColumnExists(strQ, "CML_Product_Type"))
                        {
                            SQLExec.AppendLine(", CML_Product_Type  ");
                        }

                        if (oConn.ColumnExists(strQ, "CML_Currency"))
                        {
                            SQLExec.AppendLine(" ,CML_Currency");
                        }
                        if (oConn.ColumnExists(strQ, "CML_Location"))
                        {
                            SQLExec.AppendLine(",CML_Location");
                        }
                        SQLExec.AppendLine(",IUDType, AuditActionBy, AuditActionAt");
                        SQLExec.AppendLine(",Old_New_Flag,CML_SequenceNo");
                        SQLExec.AppendLine(" )");
                        // This CML_ID is computed from the same table the row is written to.
                        SQLExec.AppendLine(" SELECT " + DB_Com_Methods.GetNextValue(oConn, PELRORIO_DBN.Instance().CommonDBName + ".." + strQ, "CML_ID") + " As AuditID");
                        SQLExec.AppendLine(" ,CM_ID,CM_Code,CM_Name,CM_Behaviour,CM_Active_YN,CM_Entity_ID,Created_At,Created_By,Misc1,Misc5,Last_Updated_At,Last_Updated_By ");
                        // Each optional log column needs a matching select expression. It is the
                        // master column when both tables have it, an empty string literal when
                        // only the log has it, and nothing when the log lacks it, so the SELECT
                        // list stays the same length as the column list above.
                        if (oConn.ColumnExists("CounterParty_Master", "T24_Code") && oConn.ColumnExists(strQ, "CML_T24_Code"))
                        {
                            SQLExec.AppendLine(" ,T24_Code");
                        }
                        else if (oConn.ColumnExists(strQ, "CML_T24_Code"))
                        {
                            SQLExec.AppendLine(" ,'' ");
                        }
                        if (oConn.ColumnExists("CounterParty_Master", "L_Id") && oConn.ColumnExists(strQ, "CML_L_Id"))
                        {
                            SQLExec.AppendLine(",L_Id");
                        }
                        else if (oConn.ColumnExists(strQ, "CML_L_Id"))
                        {
                            SQLExec.AppendLine(" ,'' ");
                        }
                        if (oConn.ColumnExists("CounterParty_Master", "Bloomberg_Code") && oConn.ColumnExists(strQ, "CML_Bloomberg_Code"))
                        {
                            SQLExec.AppendLine(",Bloomberg_Code");
                        }
                        else if (oConn.ColumnExists(strQ, "CML_Bloomberg_Code"))
                        {
                            SQLExec.AppendLine(" ,'' ");
                        }
                        if (oConn.ColumnExists("CounterParty_Master", "Verification_Status") && oConn.ColumnExists(strQ, "CML_Verification_Status"))
                        {
                            SQLExec.AppendLine(",Verification_Status");
                        }
                        else if (oConn.ColumnExists(strQ, "CML_Verification_Status"))
                        {
                            SQLExec.AppendLine(" ,'' ");
                        }
                        if (oConn.ColumnExists("CounterParty_Master", "Product_Type") && oConn.ColumnExists(strQ, "CML_Product_Type"))
                        {
                            SQLExec.AppendLine(", Product_Type  ");
                        }
                        else if (oConn.ColumnExists(strQ, "CML_Product_Type"))
                        {
                            SQLExec.AppendLine(" ,'' ");
                        }

                        if (oConn.ColumnExists("CounterParty_Master", "CM_Currency") && oConn.ColumnExists(strQ, "CML_Currency"))
                        {
                            SQLExec.AppendLine(" ,CM_Currency");
                        }
                        else if (oConn.ColumnExists(strQ, "CML_Currency"))
                        {
                            SQLExec.AppendLine(" ,'' ");
                        }
                        if (oConn.ColumnExists("CounterParty_Master", "CM_Location") && oConn.ColumnExists(strQ, "CML_Location"))
                        {
                            SQLExec.AppendLine(" ,CM_Location");
                        }
                        else if (oConn.ColumnExists(strQ, "CML_Location"))
                        {
                            SQLExec.AppendLine(" ,'' ");
                        }
                        // The copied row is always marked 'U' and 'O' (old image) and takes the
                        // same strSequenceId as the new-image row written next.
                        SQLExec.AppendLine(" ,'U' as IUDType,@LoginId As AuditActionBy,@Date as AuditActionAt");
                        SQLExec.AppendLine(",'O' as Old_New_Flag,@strSequenceId  As SequenceId");

                        SQLExec.AppendLine(" FROM " + PELRORIO_DBN.Instance().CommonDBName + "..CounterParty_Master ").Append(DB_Com_Methods.WNLC());
                        SQLExec.AppendLine(" WHERE CM_ID=@CMID");
                        // Only "U" runs this old-image insert; for "D" the statement is built and
                        // then discarded when SQLExec is replaced below. The array is cut to five
                        // slots with index 4 left null. @Date here is the current time, not
                        // Last_updated_At. A failed insert returns false before any new-image row
                        // is written.
                        if (IUDTFlag != "D")
                        {
                            Array.Resize(ref pDbParamse, 5);
                            pDbParamse[0] = oConn.GetINParameter("@LoginId", LoginID, System.Data.DbType.String);
                            pDbParamse[1] = oConn.GetINParameter("@Date", Core_Date.PelroRioCurrentDateTime(), System.Data.DbType.String);
                            pDbParamse[2] = oConn.GetINParameter("@strSequenceId", strSequenceId.ToString(), System.Data.DbType.String);
                            pDbParamse[3] = oConn.GetINParameter("@CMID", Counterparty.CM_ID.ToString(), System.Data.DbType.String);
                            if (!oConn.ExecuteSQL(SQLExec.ToString(), pDbParamse))
                            {
                                if (IstransctionStart)
                                {
                                    oConn.RollBackTransaction(true);
                                }
                                return false;
                            }
                        }

                        // Second statement: the new image, built from the Counterparty parameters,
                        // with IUDTFlag itself as the operation flag and 'N' as the marker. For
                        // "U", GetNextValue here is called only after the old-image insert has
                        // executed.
                        SQLExec = new StringBuilder();
                        SQLExec.AppendLine(SQL.ToString()).Append(" VALUES ( ");
                        SQLExec.AppendLine(DB_Com_Methods.GetNextValue(oConn, PELRORIO_DBN.Instance().CommonDBName + ".." + strQ, "CML_ID") + "");
                        SQLExec.AppendLine(" ,@CML_CM_ID,@CML_Code,@CML_Name,@CML_Behaviour,@CML_Active_YN,@CML_Entity_ID,@CML_Created_At,@CML_Created_By,@CML_Misc1,@CML_Misc5,@CML_Last_updated_At,@CML_Last_Updated_By");
                        if (oConn.ColumnExists(strQ, "CML_T24_Code"))
                        {
                            SQLExec.AppendLine(" ,@CML_T24_Code");
                        }

                        if (oConn.ColumnExists(strQ, "CML_L_Id"))
                        {
                            SQLExec.AppendLine(",@CML_L_Id");
                        }

                        if (oConn.ColumnExists(strQ, "CML_Bloomberg_Code"))
                        {
                            SQLExec.AppendLine(",@CML_Bloomberg_Code");
                        }

                        if (oConn.ColumnExists(strQ, "CML_Verification_Status"))
                        {
                            SQLExec.AppendLine(",@CML_Verification_Status");
                        }
                        if (oConn.ColumnExists(strQ, "CML_Product_Type"))
                        {
                            SQLExec.AppendLine(", @Product_Type  ");
                        }
                        if (oConn.ColumnExists(strQ, "CML_Currency"))
                        {
                            SQLExec.AppendLine(",@CML_Currency");
                        }
                        if (oConn.ColumnExists(strQ, "CML_Location"))
                        {
                            SQLExec.AppendLine(",@CML_Location");
                        }
                        // IUDTFlag is concatenated into the SQL text; only "U" or "D" reach this
                        // line.
                        SQLExec.AppendLine(",'" + IUDTFlag + "',@LoginID,@Date,'N',@strSequenceId ");
                        SQLExec.AppendLine(" )");
                    }

                    // A single 100-slot array serves every VALUES variant. Parameters are bound
                    // for every optional column whether or not the SQL names it, and slots 22
                    // onward stay null. The indices are fixed, so a new parameter needs the next
                    // free slot.
                    Array.Resize(ref pDbParamse, 100);
                    pDbParamse[0] = oConn.GetINParameter("@CML_CM_ID", Counterparty.CM_ID.ToString(), System.Data.DbType.String);
                    pDbParamse[1] = oConn.GetINParameter("@CML_Code", Counterparty.CM_Code, System.Data.DbType.String);
                    pDbParamse[2] = oConn.GetINParameter("@CML_Name", Counterparty.CM_Name, System.Data.DbType.String);

                    pDbParamse[3] = oConn.GetINParameter("@CML_Behaviour", Counterparty.CM_Behaviour, System.Data.DbType.String);
                    pDbParamse[4] = oConn.GetINParameter("@CML_Active_YN", Counterparty.CM_Active_YN, System.Data.DbType.String);
                    pDbParamse[5] = oConn.GetINParameter("@CML_Entity_ID", Counterparty.CM_Entity_Id.ToString(), System.Data.DbType.String);
                    pDbParamse[6] = oConn.GetINParameter("@CML_Created_At", Counterparty.Created_At.ToString(), System.Data.DbType.String);
                    pDbParamse[7] = oConn.GetINParameter("@CML_Created_By", Counterparty.Created_By, System.Data.DbType.String);
                    pDbParamse[8] = oConn.GetINParameter("@CML_Misc1", Counterparty.Misc1, System.Data.DbType.String);
                    pDbParamse[9] = oConn.GetINParameter("@CML_Misc5", Counterparty.Misc5, System.Data.DbType.String);


                    // Null optional fields are replaced on the Counterparty object itself, so the
                    // caller sees "" in them after this call.
                    if (Counterparty.T24_Code == null)
                    {
                        Counterparty.T24_Code = "";
                    }
                    if (Counterparty.Verification_Status == null)
                    {
                        Counterparty.Verification_Status = "";
                    }
                    if (Counterparty.L_Id == null)
                    {
                        Counterparty.L_Id = "";
                    }
                    if (Counterparty.Bloomberg_Code == null)
                    {
                        Counterparty.Bloomberg_Code = "";
                    }
                    if (Counterparty.Product_Type == null)
                    {
                        Counterparty.Product_Type = "";
                    }
                    if (Counterparty.CM_Currency == null)
                    {
                        Counterparty.CM_Currency = "";
                    }

                    if (Counterparty.CM_Location == null)
                    {
                        Counterparty.CM_Location = "";
                    }


                    pDbParamse[10] = oConn.GetINParameter("@CML_T24_Code", Counterparty.T24_Code, System.Data.DbType.String);
                    pDbParamse[11] = oConn.GetINParameter("@CML_L_Id", Counterparty.L_Id, System.Data.DbType.String);
                    pDbParamse[12] = oConn.GetINParameter("@CML_Bloomberg_Code", Counterparty.Bloomberg_Code, System.Data.DbType.String);
                    pDbParamse[13] = oConn.GetINParameter("@CML_Verification_Status", Counterparty.Verification_Status, System.Data.DbType.String);
                    pDbParamse[14] = oConn.GetINParameter("@CML_Currency", Counterparty.CM_Currency, System.Data.DbType.String);
                    pDbParamse[15] = oConn.GetINParameter("@CML_Location", Counterparty.CM_Location, System.Data.DbType.String);

                    // @CML_Last_updated_At and @Date both take Last_updated_At, passed through
                    // Core_Date.PelroRioDateTime, when it is set, and the current time otherwise.
                    // The new-image row's audit action time therefore equals its last-updated
                    // time.
                    if (Counterparty.Last_updated_At == null)
                    {

                        pDbParamse[16] = oConn.GetINParameter("@CML_Last_updated_At", Core_Date.PelroRioCurrentDateTime(), System.Data.DbType.String);
                        pDbParamse[19] = oConn.GetINParameter("@Date", Core_Date.PelroRioCurrentDateTime(), System.Data.DbType.String);
                    }
                    else
                    {
                        pDbParamse[16] = oConn.GetINParameter("@CML_Last_updated_At", Core_Date.PelroRioDateTime(Counterparty.Last_updated_At.ToString()), System.Data.DbType.String);
                        pDbParamse[19] = oConn.GetINParameter("@Date", Core_Date.PelroRioDateTime(Counterparty.Last_updated_At.ToString()), System.Data.DbType.String);
                    }
                    if (Counterparty.Last_Updated_By == null)
                    {
                        pDbParamse[17] = oConn.GetINParameter("@CML_Last_Updated_By", "", System.Data.DbType.String);
                    }
                    else
                    {
                        pDbParamse[17] = oConn.GetINParameter("@CML_Last_Updated_By", Counterparty.Last_Updated_By, System.Data.DbType.String);
                    }
                    pDbParamse[18] = oConn.GetINParameter("@LoginId", LoginID, System.Data.DbType.String);
                    pDbParamse[20] = oConn.GetINParameter("@strSequenceId", strSequenceId.ToString(), System.Data.DbType.String);
                    pDbParamse[21] = oConn.GetINParameter("@Product_Type", Counterparty.Product_Type, System.Data.DbType.String);
                    // Success commits only a transaction this method opened. On failure an owned
                    // transaction is rolled back, and a caller-supplied connection is left for the
                    // caller to resolve.
                    if (oConn.ExecuteSQL(SQLExec.ToString(), pDbParamse))
                    {
                        if (IstransctionStart)
                        {
                            oConn.CommitTransaction(OnErrorAction.RollBack, true);
                        }
                        return true;
                    }
                    else
                    {
                        if (IstransctionStart)
                        {
                            oConn.RollBackTransaction(true);
                        }
                        return false;
                    }

                }
                else
                {
                    // Reached only when Iflag is 0: nothing is written and the call reports
                    // success.
                    return true;
                }
            }
            catch (Exception Ex)
            {
                // An owned transaction is rolled back before the exception is rethrown; a
                // caller-owned one is left untouched.
                if (IstransctionStart)
                {
                    oConn.RollBackTransaction(true);
                }
                throw Ex;
            }
        }

        /// <summary>
        /// Returns one entity's counterparties whose latest log entry is a new image with status
        /// Pending or New. Log columns are aliased to master names (CML_Code as CM_Code and so on),
        /// so the table has the master's shape. Errors become a FaultException carrying the base
        /// exception's message.
        /// </summary>
        internal DataTable DB_Get_CounterParty_Audit_Details(int I_EntityId, string product = "")
        {
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            // Unlike the audit method, this builds into the class-level SQL field, which the
            // finally block clears.
            SQL = new StringBuilder();
            IDbDataParameter[] pDbParam = new IDbDataParameter[2];
            string productbase = string.Empty;
            try
            {
                // productbase is the entity's text setting for product filtering; only "Y" or
                // "YES", in any case, turns the filter on.
                productbase = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("Counterparty_productbased_fetch", I_EntityId);
                pDbParam[0] = oConn.GetIntParameter("@CM_Entity_Id", I_EntityId);
                pDbParam[1] = oConn.GetINParameter("@product", product, System.Data.DbType.String);
                SQL.AppendLine(" SELECT CML_Code as CM_Code, CML_Name as CM_Name, CML_Behaviour as CM_Behaviour , CML_Misc1 as Misc1, CML_Created_By as Created_By, (CASE WHEN CML_Created_At IS NULL THEN '' ELSE CML_Created_At END) as Created_At, CML_CM_ID as CM_ID  , CML_Active_YN as CM_Active_YN , CML_Misc5 as Misc5 ");
                if (oConn.ColumnExists("CounterParty_Master_Log", "CML_T24_Code"))
                {
                    SQL.AppendLine(" ,CML_T24_Code as T24_Code");
                }
                if (oConn.ColumnExists("CounterParty_Master_Log", "CML_L_Id"))
                {
                    SQL.AppendLine(",CML_L_Id as L_Id");
                }
                if (oConn.ColumnExists("CounterParty_Master_Log", "CML_Bloomberg_Code"))
                {
                    SQL.AppendLine(",CML_Bloomberg_Code as Bloomberg_Code");
                }
                if (oConn.ColumnExists("CounterParty_Master_Log", "CML_Verification_Status"))
                {
                    SQL.AppendLine(",CML_Verification_Status as Verification_Status ");
                }
                if (oConn.ColumnExists("CounterParty_Master_Log", "CML_Product_Type"))
                {
                    SQL.AppendLine(" ,CML_Product_Type as Product_Type");
                }

                if (oConn.ColumnExists("CounterParty_Master_Log", "CML_Currency"))
                {
                    SQL.AppendLine(" ,CML_Currency as CM_Currency");
                }
                if (oConn.ColumnExists("CounterParty_Master_Log", "CML_Location"))
                {
                    SQL.AppendLine(",CML_Location as CM_Location");
                }

                // Updated_By and Updated_At come from CML_Updated_By and CML_Updated_At, which are
                // selected without a ColumnExists check.
                SQL.AppendLine(" ,CML_Updated_By as Updated_By ,CML_Updated_At as Updated_At FROM ");
                SQL.AppendLine(PELRORIO_DBN.Instance().CommonDBName + "..CounterParty_Master_Log ");
                // The join keeps a log row only if its entity equals @CM_Entity_Id, it belongs to
                // a master row, and its CML_SequenceNo is that counterparty's highest. An update
                // writes an 'O' and an 'N' row under one sequence number, and the Old_New_Flag
                // test keeps only the new one.
                SQL.AppendLine(" JOIN " + PELRORIO_DBN.Instance().CommonDBName + "..CounterParty_Master ");
                SQL.AppendLine(" ON CML_Entity_Id IN ( @CM_Entity_Id) ");
                SQL.AppendLine(" AND CML_CM_ID = CM_ID ");
                SQL.AppendLine(" AND CML_SequenceNo = ( SELECT MAX(CML_SequenceNo) FROM ");
                SQL.AppendLine(PELRORIO_DBN.Instance().CommonDBName + "..CounterParty_Master_Log ");
                SQL.AppendLine(" WHERE CML_CM_ID = CM_ID ) ");
                SQL.AppendLine(" and Old_New_Flag = 'N' AND (CML_Verification_Status = 'Pending' OR CML_Verification_Status = 'New')");
                // Example: config "yes", Product_Type present on the master and product "Bonds"
                // add the filter. Product "", "Default" or "ALL" returns every product. The
                // unqualified Product_Type resolves to CounterParty_Master's column, because the
                // log's column is CML_Product_Type.
                if (productbase.ToUpper() == "Y" || productbase.ToUpper() == "YES")
                {
                    if (oConn.ColumnExists("CounterParty_Master", "Product_Type"))
                    {
                        if (!(product.Trim() == "" || product.ToUpper() == "DEFAULT" || product.ToUpper() == "ALL"))
                        {
                            SQL.AppendLine(" and Product_Type =@product ");
                        }
                    }
                }
                SQL.AppendLine(" ORDER BY CML_Name ");
                return oConn.GetDataTable(SQL.ToString(), pDbParam);
            }
            catch (Exception err)
            {
                throw new FaultException(err.GetBaseException().Message);
            }
            finally
            {
                // Clearing oConn here means a later DB_Delete_CounterPartyDetails call opens its
                // own accessor.
                oConn = null;
                SQL = null;
            }
        }

        /// <summary>
        /// Deletes the master row that matches CM_ID, code and entity together, commits at once,
        /// and returns whether ExecuteSQL succeeded. If oConn is still set, for example after
        /// DB_Insert_Update_CountepartyAuditTrail, that same accessor is used and committed or
        /// rolled back here. Otherwise a new accessor is opened.
        /// </summary>
        internal bool DB_Delete_CounterPartyDetails(CounterParty_Master I_CounterPatyDetails)
        {
            try
            {
                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                // Four slots with three filled; index 3 stays null.
                IDbDataParameter[] pDbParam = new IDbDataParameter[4];
                SQL = new StringBuilder();
                SQL.AppendLine("DELETE FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..CounterParty_Master ");
                SQL.AppendLine(" Where CM_ID = @CM_ID and CM_Code=@Code and CM_Entity_ID=@EntityID");

                pDbParam[0] = oConn.GetINParameter("@CM_ID", I_CounterPatyDetails.CM_ID.ToString(), System.Data.DbType.String);
                // ToString on a null CM_Code throws, which sends control to the catch and a
                // rollback.
                pDbParam[1] = oConn.GetINParameter("@Code", (I_CounterPatyDetails.CM_Code).ToString(), System.Data.DbType.String);
                pDbParam[2] = oConn.GetINParameter("@EntityID", (I_CounterPatyDetails.CM_Entity_Id).ToString(), System.Data.DbType.String);

                if (oConn.ExecuteSQL(SQL.ToString(), pDbParam))
                {
                    oConn.CommitTransaction(OnErrorAction.RollBack, true);
                    return true;
                }
                else
                {
                    oConn.RollBackTransaction(true);
                    return false;
                }
            }
            catch (Exception Err)
            {
                // The rollback runs before the exception is rethrown to the caller.
                oConn.RollBackTransaction(true);
                throw Err;
            }
            finally
            {
                // With oConn cleared, the next method that checks it for null opens a fresh
                // accessor.
                oConn = null;
                SQL = null;
            }
        }




    }
}
