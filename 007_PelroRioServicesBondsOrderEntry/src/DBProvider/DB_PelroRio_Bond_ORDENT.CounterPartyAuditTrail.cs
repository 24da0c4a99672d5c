/*
 * Holds database methods for a counterparty audit trail and for several lookups and updates in the
 * common database. The audit method picks a log table from entity configuration and works out the
 * next sequence number for the counterparty. It builds column lists that include optional columns
 * only when they exist, and writes one new-values row, preceded on updates by a copy of the
 * current master row. The other methods each get a fresh accessor, build SQL into the shared SQL
 * field, and run one query or procedure. They store the accessor in the shared oConn field and
 * wrap failures as service faults.
 */
#region

using System;
using System.Data;
using System.Data.SqlClient;
using System.ServiceModel;
using System.Text;
using PelroRio.NDLib.Core.Com;
using PelroRio.Services.Bonds.OrderEntry.DataContract;
using PelroRio.SVCLib.Core.DB;
using PelroRio.SVCLib.Core.Com;
using PelroRio.SVCLib.Core.LSS;

#endregion

namespace PelroRio.Services.Bonds.OrderEntry.DBProvider
{
    internal partial class DB_PelroRio_Bond_ORDENT {

        #region Audit Trial

        /// <summary>
        /// Writes audit rows for one counterparty. For "I" it inserts one 'N' row built from the
        /// object. For "U" it first copies the current CounterParty_Master row as an 'O' row and
        /// then inserts the 'N' row. "D" skips the copy and inserts only the 'N' row. Returns true
        /// on success. Returns false after a failed statement, and rethrows exceptions. It commits
        /// or rolls back only when it opened the connection itself.
        /// </summary>
        internal Boolean DB_Insert_Update_CountepartyAuditTrail(CounterParty_Master Counterparty, string IUDTFlag, string LoginID, string GlobalServerDate, IFINIQDBAccess I_objDBConn = null)
        {
            DataTable oTable = null;
            int SequenceNo = 0;
            StringBuilder sqlSequence = null;
            StringBuilder sqlInsertSequence = null;
            string strTableName = null;
            StringBuilder sqlnoorderSelect = null;
            Boolean bQFlag = false;
            bool bCommit = false;
            StringBuilder sqlInsertAudit = null;
            StringBuilder sql_get_CM_ID = null;

            try
            {
                sqlSequence = new StringBuilder();
                sqlInsertSequence = new StringBuilder();
                sqlnoorderSelect = new StringBuilder();
                sqlInsertAudit = new StringBuilder();
                sql_get_CM_ID = new StringBuilder();

                // oParam starts with six slots. It is resized later, first to five for the old-row
                // copy and then to one hundred for the new-values row.
                IDbDataParameter[] oParam = new IDbDataParameter[6];
                IDbDataParameter[] oSearchParam = new IDbDataParameter[1];
                // A caller-supplied accessor means the caller owns the transaction, so bCommit
                // stays false and this method neither commits nor rolls back. Otherwise it opens
                // its own accessor on the common database and finishes the transaction itself.
                if (I_objDBConn != null)
                {
                    oConn = I_objDBConn;
                    bCommit = false;
                }
                else
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                    bCommit = true;
                }


                // The boolean reading of EnableQBasedAuditTrail for the counterparty's entity
                // decides which log table receives the rows: Q_CounterParty_Master_Log when true,
                // CounterParty_Master_Log otherwise.
                if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("EnableQBasedAuditTrail", Convert.ToInt32(Counterparty.CM_Entity_Id), ""))
                {
                    strTableName = "Q_CounterParty_Master_Log";
                }
                else
                {
                    strTableName = "CounterParty_Master_Log";
                }

                int Allow = 1;

                // The same setting is read again as text. Only a value whose first letter is Y or
                // y, for example "Yes", triggers the lookup for existing queue-log rows. An empty
                // value leaves bQFlag false.
                if (PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("EnableQBasedAuditTrail", Convert.ToInt32(Counterparty.CM_Entity_Id), "") != "")
                {
                    if (PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("EnableQBasedAuditTrail", Convert.ToInt32(Counterparty.CM_Entity_Id), "").Substring(0, 1).ToUpper() == "Y")
                    {
                        // Checks whether the queue log already holds any rows for this CM_ID.
                        // bQFlag records the answer and selects the table the sequence number is
                        // read from.
                        sqlnoorderSelect.AppendLine("SELECT CML_CM_ID FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Q_CounterParty_Master_Log").Append(DB_Com_Methods.WNLC());
                        sqlnoorderSelect.AppendLine(" WHERE CML_CM_ID=@CMID");
                        oParam[0] = oConn.GetINParameter("@CMID", Counterparty.CM_ID.ToString(), DbType.String);
                        oTable = oConn.GetDataTable(sqlnoorderSelect.ToString(), oParam);
                        if (oTable != null && oTable.Rows.Count > 0)
                        {
                            bQFlag = true;
                        }
                        else
                        {
                            bQFlag = false;
                        }
                        oTable = null;
                    }
                    else
                    {
                        bQFlag = false;
                    }
                }

			   // A CM_ID of 0 is replaced with the highest CM_ID currently in CounterParty_Master.
			   // That value is then used for the sequence lookup, the parameters and the old-row
			   // copy.
			   if (Counterparty.CM_ID == 0)
			   {
			       sql_get_CM_ID.AppendLine("select max(cm_id) as CM_ID from ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..CounterParty_Master").Append(DB_Com_Methods.WNLC());
			       Counterparty.CM_ID = Convert.ToInt32(oConn.ExecuteScalar(sql_get_CM_ID.ToString(), ""));
			   }

			   // The sequence number is read from the queue log only when bQFlag found rows there.
			   // Otherwise it comes from the plain log, whichever table receives the insert.
			   if (!bQFlag)
			    {
                    sqlSequence.AppendLine("SELECT COALESCE(MAX(CML_SequenceNo),0) AS 'Cnt' FROM " + PELRORIO_DBN.Instance().CommonDBName + ("..CounterParty_Master_Log ") + DB_Com_Methods.WNLC());
                    sqlSequence.AppendLine(" WHERE CML_CM_ID=@CMID");                               
                }
                else
                {
                    sqlSequence.AppendLine("SELECT COALESCE(MAX(CML_SequenceNo),0) AS 'Cnt' FROM " + PELRORIO_DBN.Instance().CommonDBName + ("..Q_CounterParty_Master_Log ") + DB_Com_Methods.WNLC());
                    sqlSequence.AppendLine(" WHERE CML_CM_ID=@CMID");                    
                }
                oParam[0] = oConn.GetINParameter("@CMID", Counterparty.CM_ID.ToString(), DbType.String);
                oTable = oConn.GetDataTable(sqlSequence.ToString(), oParam);


                // COALESCE turns an empty log into 0, so the query returns one row. For example,
                // no earlier rows gives sequence 1, and a highest CML_SequenceNo of 4 gives 5. The
                // old and new rows written by one call share this number.
                if (oTable.Rows.Count != 0)
                {
                    if (oTable.Rows[0]["Cnt"].ToString() == null || oTable.Rows[0]["Cnt"] == null)
                    {
                        SequenceNo = 1;
                    }
                    else
                    {
                        SequenceNo = Convert.ToInt16(oTable.Rows[0].ItemArray[0]) + 1;
                    }
                }

                if (Allow != 0)
                {
                    // This header is built once and reused by the "I" insert and by the new-values
                    // half of "U"/"D". Each optional column is added only when ColumnExists
                    // reports it on the target table. The VALUES lists below repeat the same
                    // checks in the same order, so the column and value counts stay equal.
                    sqlInsertSequence.AppendLine("INSERT INTO " + PELRORIO_DBN.Instance().CommonDBName + ".." + strTableName);
                    sqlInsertSequence.AppendLine(" (CML_ID,CML_CM_ID,CML_Code,CML_Name,CML_Behaviour,CML_Active_YN,CML_Entity_ID,CML_Created_At,CML_Created_By,CML_Misc1,CML_Misc5,CML_Last_updated_At,CML_Last_Updated_By ");
                    if (oConn.ColumnExists(strTableName, "CML_T24_Code"))
                    {
                        sqlInsertSequence.AppendLine(" ,CML_T24_Code");
                    }
                    if (oConn.ColumnExists(strTableName, "CML_L_Id"))
                    {
                        sqlInsertSequence.AppendLine(",CML_L_Id");
                    }
                    if (oConn.ColumnExists(strTableName, "CML_Bloomberg_Code"))
                    {
                        sqlInsertSequence.AppendLine(",CML_Bloomberg_Code");
                    }
                    if (oConn.ColumnExists(strTableName, "CML_Verification_Status"))
                    {
                        sqlInsertSequence.AppendLine(",CML_Verification_Status");
                    }
                    if (oConn.ColumnExists(strTableName, "CML_Currency"))
                    {
                        sqlInsertSequence.AppendLine(" ,CML_Currency");
                    }
                    if (oConn.ColumnExists(strTableName, "CML_Location"))
                    {
                        sqlInsertSequence.AppendLine(",CML_Location");
                    }                    
                    // Every row ends with the audit type, the acting login, the action time, the
                    // old/new marker and the sequence number.
                    sqlInsertSequence.AppendLine(",iudtype,auditactionby,auditactionat,old_new_flag,CML_SequenceNo");
                    sqlInsertSequence.AppendLine(")");

                    if (IUDTFlag == "I")
                    {
                        sqlInsertAudit.AppendLine(sqlInsertSequence.ToString()).Append(" VALUES ( ");
                        // CML_ID is not a parameter. The value from GetNextValue for the target
                        // table is written into the SQL text as a literal.
                        sqlInsertAudit.AppendLine(DB_Com_Methods.GetNextValue(oConn, PELRORIO_DBN.Instance().CommonDBName + ".." + strTableName, "CML_ID").ToString());
                        sqlInsertAudit.AppendLine(",@CML_CM_ID,@CML_Code,@CML_Name,@CML_Behaviour,@CML_Active_YN,@CML_Entity_ID,@CML_Created_At,@CML_Created_By,@CML_Misc1,@CML_Misc5,@CML_Last_updated_At,@CML_Last_Updated_By");
                        if (oConn.ColumnExists(strTableName, "CML_T24_Code"))
                        {
                            sqlInsertAudit.AppendLine(" ,@CML_T24_Code");
                        }
                        if (oConn.ColumnExists(strTableName, "CML_L_Id"))
                        {
                            sqlInsertAudit.AppendLine(",@CML_L_Id");
                        }
                        if (oConn.ColumnExists(strTableName, "CML_Bloomberg_Code"))
                        {
                            sqlInsertAudit.AppendLine(",@CML_Bloomberg_Code");
                        }
                        if (oConn.ColumnExists(strTableName, "CML_Verification_Status"))
                        {
                            sqlInsertAudit.AppendLine(",@CML_Verification_Status");
                        }
                        if (oConn.ColumnExists(strTableName, "CML_Currency"))
                        {
                            sqlInsertAudit.AppendLine(" ,@CML_Currency");
                        }
                        if (oConn.ColumnExists(strTableName, "CML_Location"))
                        {
                            sqlInsertAudit.AppendLine(",@CML_Location");
                        }
                        
                        // A new counterparty gets type 'I' and marker 'N'. @LoginID, @Date and
                        // @strSequenceId are bound from the parameter array filled after this
                        // branch.
                        sqlInsertAudit.AppendLine(",'I',@LoginID,@Date,'N' ,@strSequenceId ");
                        sqlInsertAudit.AppendLine(" )");

                    }
                    else if (IUDTFlag == "U" | IUDTFlag == "D")
                    {
                        // The update/delete branch first builds an INSERT ... SELECT that copies
                        // the stored CounterParty_Master row into the log. The log row then keeps
                        // the values as they were before the change.
                        sqlInsertAudit.AppendLine("INSERT INTO " + PELRORIO_DBN.Instance().CommonDBName + ".." + strTableName);
                        sqlInsertAudit.AppendLine("( ");
                        sqlInsertAudit.AppendLine("CML_ID");
                        sqlInsertAudit.AppendLine(",CML_CM_ID,CML_Code,CML_Name,CML_Behaviour,CML_Active_YN,CML_Entity_ID,CML_Created_At,CML_Created_By,CML_Misc1,CML_Misc5,CML_Last_updated_At,CML_Last_Updated_By ");
                        if (oConn.ColumnExists(strTableName, "CML_T24_Code"))
                        {
                            sqlInsertAudit.AppendLine(" ,CML_T24_Code");
                        }
                        if (oConn.ColumnExists(strTableName, "CML_L_Id"))
                        {
                            sqlInsertAudit.AppendLine(",CML_L_Id");
                        }
                        if (oConn.ColumnExists(strTableName, "CML_Bloomberg_Code"))
                        {
                            sqlInsertAudit.AppendLine(",CML_Bloomberg_Code");
                        }
                        if (oConn.ColumnExists(strTableName, "CML_Verification_Status"))
                        {
                            sqlInsertAudit.AppendLine(",CML_Verification_Status");
                        }
                        if (oConn.ColumnExists(strTableName, "CML_Currency"))
                        {
                            sqlInsertAudit.AppendLine(" ,CML_Currency");
                        }
                        if (oConn.ColumnExists(strTableName, "CML_Location"))
                        {
                            sqlInsertAudit.AppendLine(",CML_Location");
                        }
                        sqlInsertAudit.AppendLine(",IUDType, AuditActionBy, AuditActionAt");
                        sqlInsertAudit.AppendLine(",Old_New_Flag,CML_SequenceNo");
                        sqlInsertAudit.AppendLine(" )");

                        // This id is computed from the same table the row is written to.
                        sqlInsertAudit.AppendLine(" SELECT " +  DB_Com_Methods.GetNextValue(oConn, PELRORIO_DBN.Instance().CommonDBName + ".." + strTableName, "CML_ID")   + " As AuditID");
                        sqlInsertAudit.AppendLine(" ,CM_ID,CM_Code,CM_Name,CM_Behaviour,CM_Active_YN,CM_Entity_ID,Created_At,Created_By,Misc1,Misc5,Last_Updated_At,Last_Updated_By ");
                        // Each optional log column is matched in the SELECT. The master column is
                        // used when CounterParty_Master has it. An empty string literal is used
                        // when only the log has it. Nothing is added when the log lacks the
                        // column, so the SELECT lines up with the column list above.
                        if (oConn.ColumnExists("CounterParty_Master", "T24_Code") && oConn.ColumnExists(strTableName, "CML_T24_Code"))
                        {
                            sqlInsertAudit.AppendLine(" ,T24_Code");
                        }
                        else if (oConn.ColumnExists(strTableName, "CML_T24_Code"))
                        {
                           sqlInsertAudit.AppendLine(" ,'' ");
                        }
                        if (oConn.ColumnExists("CounterParty_Master", "L_Id") && oConn.ColumnExists(strTableName, "CML_L_Id"))
                        {
                            sqlInsertAudit.AppendLine(",L_Id");
                        }
                        else if (oConn.ColumnExists(strTableName, "CML_L_Id"))
                        {
                            sqlInsertAudit.AppendLine(" ,'' ");
                        }
                        if (oConn.ColumnExists("CounterParty_Master", "Bloomberg_Code") && oConn.ColumnExists(strTableName, "CML_Bloomberg_Code"))
                        {
                            sqlInsertAudit.AppendLine(",Bloomberg_Code");
                        }
                        else if (oConn.ColumnExists(strTableName, "CML_Bloomberg_Code"))
                        {
                             sqlInsertAudit.AppendLine(" ,'' ");
                        }
                        if (oConn.ColumnExists("CounterParty_Master", "Verification_Status") && oConn.ColumnExists(strTableName, "CML_Verification_Status"))
                        {
                            sqlInsertAudit.AppendLine(",Verification_Status");
                        }
                        else if (oConn.ColumnExists(strTableName, "CML_Verification_Status"))
                        {
                            sqlInsertAudit.AppendLine(" ,'' ");
                        }
                        if (oConn.ColumnExists("CounterParty_Master", "CM_Currency") && oConn.ColumnExists(strTableName, "CML_Currency"))
                        {
                           sqlInsertAudit.AppendLine(" ,CM_Currency");
                        }
                        else if (oConn.ColumnExists(strTableName, "CML_Currency"))
                        {
                            sqlInsertAudit.AppendLine(" ,'' ");
                        }
                        if (oConn.ColumnExists("CounterParty_Master", "CM_Location") && oConn.ColumnExists(strTableName, "CML_Location"))
                        {
                            sqlInsertAudit.AppendLine(" ,CM_Location");
                        }
                        else if (oConn.ColumnExists(strTableName, "CML_Location"))
                        {
                            sqlInsertAudit.AppendLine(" ,'' ");
                        }

                        // The copied row is always labelled 'U' and 'O' and carries the same
                        // sequence number as the new row that follows.
                        sqlInsertAudit.AppendLine(" ,'U' as IUDType,@LoginId As AuditActionBy,@Date as AuditActionAt");
                        sqlInsertAudit.AppendLine(",'O' as Old_New_Flag,@strSequenceId  As SequenceId");                      
                        sqlInsertAudit.AppendLine(" FROM " + PELRORIO_DBN.Instance().CommonDBName + "..CounterParty_Master ").Append(DB_Com_Methods.WNLC());
                        sqlInsertAudit.AppendLine(" WHERE CM_ID=@CMID");
                        // The old-row copy runs only when the flag is not "D". For "D" the
                        // statement built above is discarded when sqlInsertAudit is replaced
                        // below.
                        if (!(IUDTFlag == "D"))
                        {
                            // Shrinking to five keeps the earlier slots. Four parameters are then
                            // set, and slot 4 keeps whatever it held before.
                            Array.Resize(ref oParam, 5);
                            oParam[0] = oConn.GetINParameter("@LoginId", LoginID, System.Data.DbType.String);
                            oParam[1] = oConn.GetINParameter("@Date", Core_Date.PelroRioCurrentDateTime(), System.Data.DbType.String);
                            oParam[2] = oConn.GetINParameter("@strSequenceId", SequenceNo.ToString(), System.Data.DbType.String);
                            oParam[3] = oConn.GetINParameter("@CMID", Counterparty.CM_ID.ToString(), System.Data.DbType.String);
                            // A failed copy ends the call with false, so the new-values row is
                            // never written. The rollback happens only when this method owns the
                            // transaction.
                            if (!oConn.ExecuteSQL(sqlInsertAudit.ToString(), oParam))
                            {
                                if (bCommit == true)
                                {
                                    oConn.RollBackTransaction(true);
                                }
                                return false;
                            }
                        }
                        // A fresh builder holds the new-values insert, using the shared header.
                        // GetNextValue is called again, after the old-row insert has run.
                        sqlInsertAudit = new StringBuilder();
                        sqlInsertAudit.AppendLine(sqlInsertSequence.ToString()).Append(" VALUES ( ");
                        sqlInsertAudit.AppendLine(DB_Com_Methods.GetNextValue(oConn, PELRORIO_DBN.Instance().CommonDBName + ".." + strTableName, "CML_ID").ToString());
                        sqlInsertAudit.AppendLine(" ,@CML_CM_ID,@CML_Code,@CML_Name,@CML_Behaviour,@CML_Active_YN,@CML_Entity_ID,@CML_Created_At,@CML_Created_By,@CML_Misc1,@CML_Misc5,@CML_Last_updated_At,@CML_Last_Updated_By");
                        if (oConn.ColumnExists(strTableName, "CML_T24_Code"))
                        {
                            sqlInsertAudit.AppendLine(" ,@CML_T24_Code");
                        }
                        if (oConn.ColumnExists(strTableName, "CML_L_Id"))
                        {
                            sqlInsertAudit.AppendLine(",@CML_L_Id");
                        }
                        if (oConn.ColumnExists(strTableName, "CML_Bloomberg_Code"))
                        {
                            sqlInsertAudit.AppendLine(",@CML_Bloomberg_Code");
                        }
                        if (oConn.ColumnExists(strTableName, "CML_Verification_Status"))
                        {
                            sqlInsertAudit.AppendLine(",@CML_Verification_Status");
                        }
                        if (oConn.ColumnExists(strTableName, "CML_Currency"))
                        {
                            sqlInsertAudit.AppendLine(",@CML_Currency");
                        }
                        if (oConn.ColumnExists(strTableName, "CML_Location"))
                        {
                            sqlInsertAudit.AppendLine(",@CML_Location");
                        }
                        
                        // The caller's flag, "U" or "D", is placed directly into the SQL text as
                        // the row's type. The marker is 'N'.
                        sqlInsertAudit.AppendLine(",'" + IUDTFlag + "',@LoginID,@Date,'N',@strSequenceId ");
                        sqlInsertAudit.AppendLine(" )");
                    }

                    // After resizing to one hundred, parameters sit in fixed slots 0 to 20 and the
                    // rest stay null. The optional-column parameters are always bound, even when
                    // the table lacks those columns and the SQL never references them.
                    Array.Resize(ref oParam, 100);
                    // Slots 0 to 9 carry the core counterparty fields. The id and the entity id
                    // are passed as strings, like every other value here.
                    oParam[0] = oConn.GetINParameter("@CML_CM_ID", Counterparty.CM_ID.ToString(), DbType.String);
                    oParam[1] = oConn.GetINParameter("@CML_Code", Counterparty.CM_Code, DbType.String);
                    oParam[2] = oConn.GetINParameter("@CML_Name", Counterparty.CM_Name, DbType.String);
                    oParam[3] = oConn.GetINParameter("@CML_Behaviour", Counterparty.CM_Behaviour, DbType.String);
                    oParam[4] = oConn.GetINParameter("@CML_Active_YN", Counterparty.CM_Active_YN, DbType.String);
                    oParam[5] = oConn.GetINParameter("@CML_Entity_ID", Counterparty.CM_Entity_Id.ToString(), DbType.String);
                    oParam[6] = oConn.GetINParameter("@CML_Created_At", Counterparty.Created_At.ToString(), DbType.String);
                    oParam[7] = oConn.GetINParameter("@CML_Created_By", Counterparty.Created_By, DbType.String);
                    oParam[8] = oConn.GetINParameter("@CML_Misc1", Counterparty.Misc1, DbType.String);
                    oParam[9] = oConn.GetINParameter("@CML_Misc5", Counterparty.Misc5, DbType.String);
                    // Null optional fields are replaced with empty strings on the caller's object
                    // itself before binding. The change remains visible to the caller after this
                    // method returns.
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
                    if (Counterparty.CM_Currency == null)
                    {
                        Counterparty.CM_Currency = "";
                    }
                    if (Counterparty.CM_Location == null)
                    {
                        Counterparty.CM_Location = "";
                    }

                    // These six parameters use the names the VALUES lists reference, and each is
                    // bound from the field normalized just above.
                    oParam[10] = oConn.GetINParameter("@CML_T24_Code", Counterparty.T24_Code, DbType.String);
                    oParam[11] = oConn.GetINParameter("@CML_L_Id", Counterparty.L_Id, DbType.String);
                    oParam[12] = oConn.GetINParameter("@CML_Bloomberg_Code", Counterparty.Bloomberg_Code, DbType.String);
                    oParam[13] = oConn.GetINParameter("@CML_Verification_Status", Counterparty.Verification_Status, DbType.String);
                    oParam[14] = oConn.GetINParameter("@CML_Currency", Counterparty.CM_Currency, DbType.String);
                    oParam[15] = oConn.GetINParameter("@CML_Location", Counterparty.CM_Location, DbType.String);
                    // When Last_updated_At is null, the current time from Core_Date fills both the
                    // row's last-updated column and the audit action time. Otherwise both take the
                    // object's value reformatted by PelroRioDateTime, so the two stay equal.
                    if (Counterparty.Last_updated_At == null)
                    {
                        oParam[16] = oConn.GetINParameter("@CML_Last_updated_At", Core_Date.PelroRioCurrentDateTime(), DbType.String);
                        oParam[19] = oConn.GetINParameter("@Date", Core_Date.PelroRioCurrentDateTime(), DbType.String);
                    }
                    else
                    {
                        oParam[16] = oConn.GetINParameter("@CML_Last_updated_At", Core_Date.PelroRioDateTime(Counterparty.Last_updated_At.ToString()), DbType.String);
                        oParam[19] = oConn.GetINParameter("@Date", Core_Date.PelroRioDateTime(Counterparty.Last_updated_At.ToString()), DbType.String);
                    }
                    // A null Last_Updated_By is stored as an empty string.
                    if (Counterparty.Last_Updated_By == null)
                    {
                        oParam[17] = oConn.GetINParameter("@CML_Last_Updated_By", "", DbType.String);
                    }
                    else
                    {
                        oParam[17] = oConn.GetINParameter("@CML_Last_Updated_By", Counterparty.Last_Updated_By, DbType.String);
                    }
                    // @LoginId and @strSequenceId are bound for the audit columns. The "I" branch
                    // and the new-values row spell the login name @LoginID.
                    oParam[18] = oConn.GetINParameter("@LoginId", LoginID, DbType.String);
                    oParam[20] = oConn.GetINParameter("@strSequenceId", SequenceNo.ToString(), DbType.String);
                    // The statement's success decides the result. The commit or rollback happens
                    // only when bCommit shows this method opened the connection.
                    if (oConn.ExecuteSQL(sqlInsertAudit.ToString(), oParam))
                    {
                        if (bCommit == true)
                        {
                            oConn.CommitTransaction(OnErrorAction.RollBack, true);
                        }
                        return true;
                    }
                    else
                    {
                        if (bCommit == true)
                        {
                            oConn.RollBackTransaction(true);
                        }
                        return false;
                    }
                }
                else
                {
                    return true;
                }
            }
            catch (Exception oEx)
            {
                // Any exception rolls back only a transaction this method owns. The exception is
                // then rethrown to the caller unchanged in type.
                if (bCommit == true)
                {
                    oConn.RollBackTransaction(true);
                }
                throw oEx;
            }
        }

        #endregion


       

		/// <summary>
		/// Returns true when at least one Counterparty_master row has Cm_code equal to the given
		/// code, and false otherwise. The code is passed as a parameter. Any failure becomes a
		/// FaultException carrying the innermost exception's message.
		/// </summary>
		public bool DB_CheckCounterParty_Exists(string Cpty)
		{
            IDbDataParameter[] oParam = new IDbDataParameter[1];
            DataTable oTable = new DataTable("DUMMY");
			SQL=new StringBuilder();	
			
			try
			{
				// Each call replaces the shared oConn field with a new accessor on the common
				// database.
				oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

				SQL.AppendLine("Select  *  from ");
				SQL.AppendLine(" " + PELRORIO_DBN.Instance().CommonDBName + "..Counterparty_master "+DB_Com_Methods.WNLC());
				SQL.AppendLine("  where  Cm_code = @Cpty");

                oParam[0] = oConn.GetINParameter("@Cpty", Cpty, DbType.String);
				
				// The whole row set is fetched, and only its count is used to decide existence.
				if (oConn.GetDataTable(SQL.ToString(),oParam).Rows.Count > 0)
				{
					return true;
				}
				else
				{
					return false;
				}
			}
			catch(Exception oEx)
			{
				throw new FaultException(oEx.GetBaseException().Message);
			}
			finally
			{
				// The finally block clears the shared fields after both the return and the throw
				// paths.
				oConn=null;
				SQL=null;
                oParam = null;
			}
		}

		/// <summary>
		/// Looks up TokenInstance by deal number. It returns the TI_ID of the first matching row as
		/// text, or an empty string when no row matches.
		/// </summary>
		public string DB_GetTokenID(string DealNo)
		{
            IDbDataParameter[] oParam = new IDbDataParameter[1];
            DataTable oTable = new DataTable("DUMMY");
			SQL=new StringBuilder();	
			
			try
			{
				oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

				SQL.AppendLine("Select  TI_ID  from ");
				SQL.AppendLine(" " + PELRORIO_DBN.Instance().CommonDBName + "..TokenInstance "+DB_Com_Methods.WNLC());
				SQL.AppendLine("  where  TI_dealNo = @DealNo");

                oParam[0] = oConn.GetINParameter("@DealNo", DealNo, DbType.String);
				
				oTable=oConn.GetDataTable(SQL.ToString(),oParam);

				if (oTable.Rows.Count > 0)
				{
					// With several matching rows, only the first returned row is used, and the
					// query sets no order.
					return oTable.Rows[0]["TI_ID"].ToString();
				}
				else
				{
					return "";
				}
			}
			catch(Exception oEx)
			{
				throw new FaultException(oEx.GetBaseException().Message);
			}
			finally
			{
				// This finally block clears SQL and the parameter array but leaves oConn set.
				SQL=null;
                oParam = null;
			}
		}

        /// <summary>
        /// Returns the WB_ID of the Workflow_Buttons row whose caption is 'Confirm' and whose
        /// workflow type is 'Bond Trades Blotter', or an empty string when none exists. Both
        /// filters are literals in the SQL.
        /// </summary>
        public string DB_GetButtonID()
        {
            IDbDataParameter[] oParam = new IDbDataParameter[1];
            DataTable oTable = new DataTable("DUMMY");
            SQL = new StringBuilder();

            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                SQL.AppendLine("Select  WB_ID  from ");
                SQL.AppendLine(" " + PELRORIO_DBN.Instance().CommonDBName + "..Workflow_Buttons " + DB_Com_Methods.WNLC());
                SQL.AppendLine("  where  WB_Caption = 'Confirm' AND WB_Workflow_Type_Code = 'Bond Trades Blotter' ");


                // The query has no placeholders, so the one-slot parameter array is passed with
                // its slot still unset.
                oTable = oConn.GetDataTable(SQL.ToString(), oParam);

                if (oTable.Rows.Count > 0)
                {
                    return oTable.Rows[0]["WB_ID"].ToString();
                }
                else
                {
                    return "";
                }
            }
            catch (Exception oEx)
            {
                throw new FaultException(oEx.GetBaseException().Message);
            }
            finally
            {
                SQL = null;
                oParam = null;
            }
        }

        /// <summary>
        /// Stores the given flag in the Exotic_Misc5 column of note_order_rm for the order whose
        /// ro_id matches. The result mirrors whether ExecuteSQL reported success. This method opens
        /// no transaction of its own.
        /// </summary>
        public bool DB_update_IPOOrderSuit_Flag(string flag, string ro_id)
        {

            IDbDataParameter[] oParam = new IDbDataParameter[2];
            SQL = new StringBuilder();
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                SQL.AppendLine(" Update  ");
                // This statement uses the WRLC hint helper, while the read methods in this class
                // use WNLC.
                SQL.AppendLine(" " + PELRORIO_DBN.Instance().CommonDBName + "..note_order_rm " + DB_Com_Methods.WRLC());
                SQL.AppendLine(" set Exotic_Misc5 = @flag where ro_id = @ro_id  ");

                oParam[0] = oConn.GetINParameter("@flag", flag, DbType.String);
                oParam[1] = oConn.GetINParameter("@ro_id", ro_id, DbType.String);

                if (oConn.ExecuteSQL(SQL.ToString(), oParam)) { return true; }
                else { return false; }

            }
            catch (Exception oEx)
            {
                throw new FaultException(oEx.GetBaseException().Message);
            }
            finally
            {
                oConn = null;
                SQL = null;
                oParam = null;
            }
        }

        /// <summary>
        /// Returns the order's TSOX_Filled_Amount as text, or an empty string when no order matches
        /// the ro_id.
        /// </summary>
        public string DB_get_IPOFilledAmount(string ro_id)
        {
            IDbDataParameter[] oParam = new IDbDataParameter[1];
            SQL = new StringBuilder();
            DataTable oTable = new DataTable("DUMMY");
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                // The database formats the amount. A value of 0 becomes an empty string, and any
                // other value is rounded to two decimals and converted to nvarchar, so 1500.5
                // becomes "1500.50".
                SQL.AppendLine(" select (CASE NORM.TSOX_Filled_Amount WHEN NULL THEN '' WHEN 0 THEN '' ELSE CONVERT(nvarchar(50),CONVERT(DECIMAL(38, 2),NORM.TSOX_Filled_Amount)) END) As TSOX_Filled_Amount from ");
                SQL.AppendLine(" " + PELRORIO_DBN.Instance().CommonDBName + "..note_order_rm NORM " + DB_Com_Methods.WNLC());
                SQL.AppendLine(" where ro_id = @ro_id  ");

                oParam[0] = oConn.GetINParameter("@ro_id", ro_id, DbType.String);
                oTable = oConn.GetDataTable(SQL.ToString(), oParam);
                if (oTable.Rows.Count > 0)
                {
                    return oTable.Rows[0]["TSOX_Filled_Amount"].ToString();
                }
                else
                {
                    return "";
                }
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                oConn = null;
                SQL = null;
                oParam = null;
            }

        }

        /// <summary>
        /// Runs the Get_CcyWeekendDetails procedure for a day name and a currency list and passes
        /// the table back through I_dt. It returns false when the procedure yields no table and
        /// true otherwise, even when the table is empty.
        /// </summary>
        public bool DB_Get_CcyWeekendDetails(string I_Currency, ref DataTable I_dt, string dayname)
        {
            IDbDataParameter[] oParam = new IDbDataParameter[2];
            try
            {
                SQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                oParam[0] = oConn.GetINParameter("@HolidayDay", dayname, DbType.String);
                // Each comma becomes quote-comma-quote, so "USD,EUR" is sent as USD','EUR.
                oParam[1] = oConn.GetINParameter("@HolidayCurrencyCsv", I_Currency.Replace(",", "','"), DbType.String);
                I_dt = oConn.GetDataTableFromStProc("[Get_CcyWeekendDetails]", oParam);
                if (I_dt == null)
                {
                    return false;
                }
                else
                {
                    if (I_dt.Rows.Count < 0)
                    {
                        return false;
                    }
                    else
                    {
                        return true;
                    }
                }
            }
            catch (Exception oEx)
            {
                // Failures here are wrapped in PelroRioServiceException rather than
                // FaultException.
                throw new PelroRioServiceException(oEx);
            }
            finally
            {
                oConn = null;
                SQL = null;
                oParam = null;
            }
        }

        /// <summary>
        /// Fetches holiday rows for one date and a currency list through Get_HolidayCcyDetails and
        /// returns them in I_dt. The return value follows the same rule as the weekend lookup.
        /// </summary>
        public bool DB_Get_HolidayCcyDetails(string I_Date, ref DataTable I_dt, string curr)
        {
            IDbDataParameter[] oParam = new IDbDataParameter[2];
            try
            {
                SQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                // The input date string is parsed with Convert.ToDateTime and re-sent in
                // dd-MMM-yyyy form. An unparseable string throws, and the catch below wraps it.
                oParam[0] = oConn.GetINParameter("@HolidayDate", Convert.ToDateTime(I_Date).ToString("dd-MMM-yyyy"), DbType.String);
                // The currency list gets the same comma-to-quote-comma-quote change as in the
                // weekend lookup.
                oParam[1] = oConn.GetINParameter("@HolidayCurrencyCsv", curr.Replace(",", "','"), DbType.String);
                I_dt = oConn.GetDataTableFromStProc("[Get_HolidayCcyDetails]", oParam);
                if (I_dt == null)
                {
                    return false;
                }
                else
                {
                    if (I_dt.Rows.Count < 0)
                    {
                        return false;
                    }
                    else
                    {
                        return true;
                    }
                }
            }
            catch (Exception oEx)
            {
                throw new PelroRioServiceException(oEx);
            }
            finally
            {
                oConn = null;
                SQL = null;
                oParam = null;
            }
        }

        public DataTable DB_get_SuitabilityStatus(string ro_id)
        {
            IDbDataParameter[] oParam = new IDbDataParameter[2];
            SQL = new StringBuilder();
            DataTable _DataTableFR = new DataTable("DUMMY");
            DataTable _DataTablePR = new DataTable("DUMMY");
            DataTable _DataTableData = new DataTable("DUMMY");


            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                oParam[0] = oConn.GetINParameter("@RefID", ro_id, System.Data.DbType.String);
                oParam[1] = oConn.GetINParameter("@Type", "", System.Data.DbType.String);
                return oConn.GetDataTableFromStProc("Usp_Suitabilty_status_fetch_failedrules", oParam);

            }
            catch (Exception oEx)
            {
                throw new System.ServiceModel.FaultException(oEx.GetBaseException().Message);
            }
            finally
            {
                oConn = null;
                SQL = null;
                oParam = null;
            }
        }

        /// <summary>
        /// Returns the customer name for a reference id. The first letter of the id, compared
        /// case-insensitively, picks the source table and key column.
        /// </summary>
        public DataTable DB_Get_Callback_Cust_Details(string ref_id)
        {
            IDbDataParameter[] oParam = new IDbDataParameter[1];
            SQL = new StringBuilder();
            DataTable oTable = new DataTable("DUMMY");
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                // An id starting with "R" is looked up as an ro_id in note_order_rm. An id
                // starting with "E" is looked up as a note_deal_id in note_Deals. Any other id is
                // treated as a note_master_id in note_Deals. An empty id makes Substring throw,
                // and the catch below turns that into a FaultException.
                if (ref_id.Substring(0, 1).ToUpper() == "R")
                {
                    SQL.AppendLine(" select NORM.Customer_Name as CustomerName from ");
                    SQL.AppendLine(" " + PELRORIO_DBN.Instance().CommonDBName + "..note_order_rm NORM " + DB_Com_Methods.WNLC());
                    SQL.AppendLine(" where ro_id = @ref_id  ");
                }
                else if (ref_id.Substring(0, 1).ToUpper() == "E")
                {
                    SQL.AppendLine(" select ND.Customer_Name as CustomerName from ");
                    SQL.AppendLine(" " + PELRORIO_DBN.Instance().CommonDBName + "..note_Deals ND " + DB_Com_Methods.WNLC());
                    SQL.AppendLine(" where note_deal_id = @ref_id  ");
                }
                else
                {
                    SQL.AppendLine(" select Customer_Name as CustomerName from ");
                    SQL.AppendLine(" " + PELRORIO_DBN.Instance().CommonDBName + "..note_Deals ND " + DB_Com_Methods.WNLC());
                    SQL.AppendLine(" where note_master_id = @ref_id  ");
                }

                oParam[0] = oConn.GetINParameter("@ref_id", ref_id, DbType.String);

                // The result table may hold zero rows or several, and it always has a single
                // CustomerName column.
                return oConn.GetDataTable(SQL.ToString(), oParam);

            }
            catch (Exception oEx)
            {
                throw new FaultException(oEx.GetBaseException().Message);
            }
            finally
            {
                oConn = null;
                SQL = null;
                oParam = null;
            }
        }
    }
}
