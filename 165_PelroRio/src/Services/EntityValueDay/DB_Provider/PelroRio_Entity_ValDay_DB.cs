/*
 * Reads and writes the value-day links between entities in the common database's Entity_Member_Map
 * table, where value days are rows with Member_Type 'VD'. Every method gets its own accessor from
 * PELRORIO_DB_FACTORY for the common database and builds its SQL with a StringBuilder. Values go
 * in as parameters, while database and table names are concatenated into the text. Insert and
 * delete open a transaction, change Entity_Member_Map and call Get_Audit_Trail_ValDay to copy the
 * affected row into Entity_Member_Map_Log. They commit only when both the change and the audit
 * insert report success, and the read methods return GetDataTable's result.
 */
using System;
using System.Data;
using PelroRio.SVCLib.Core.DB;
using System.Text;
using System.Linq;

namespace PelroRio.Services.EntityValueDay.DB_Provider
{
    /// <summary>
    /// Class Provides the Provision for Directly Savings to DB Entity_Value_Day
    /// </summary>
    /// <remarks></remarks>
    internal class PelroRio_Entity_ValDay_DB
    {
        #region Private Members

        private string _VD_Mem_Id = string.Empty;
        private string _Mem_Id = string.Empty;
        /// <summary>
        /// Set by DB_Insert_ValDay and DB_Delete_ValDay to the audit IUD type and old/new flag of
        /// the last operation. Get_Audit_Trail_ValDay derives its own flags from its operation
        /// argument.
        /// </summary>
        public string strIUDFlag = string.Empty;
        public string strOldNewFlag = string.Empty;
        /// <summary>
        /// Operation code last run on this instance: "I" after an insert, "D" after a delete.
        /// </summary>
        public string I_strOperation = string.Empty;
        public string I_EntityMemberMap_Id = string.Empty;
        /// <summary>
        /// Recorded as Audit_Action_By when DB_Insert_ValDay writes its audit row. The insert
        /// method has no user parameter, so callers set this field before inserting.
        /// DB_Delete_ValDay takes its own strUserID argument, which hides this field.
        /// </summary>
        public string strUserID = string.Empty;

        #endregion Private Members

        /// <summary>
        /// Method to Get Entity Data from the Common DB
        /// </summary>
        /// <param name="strEntityName"></param>
        /// <param name="CSV_MappedEntities"></param>
        /// <returns></returns>
        /// <remarks></remarks>
        internal DataTable DB_Get_Entity_Data(string strEntityName, string CSV_MappedEntities)
        {
            System.Data.DataTable functionReturnValue = new System.Data.DataTable("functionReturnValue");
            System.Data.IDbDataParameter[] ODbParam = new System.Data.IDbDataParameter[1];
            System.Text.StringBuilder Sqlstr = null;
            PelroRio.SVCLib.Core.DB.IFINIQDBAccess ODB = null;

            // The accessor is fetched before the try, so a failure here reaches the caller as is,
            // without the "Error while" prefix.
            ODB = (PelroRio.SVCLib.Core.DB.IFINIQDBAccess)PelroRio.SVCLib.Core.DB.PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(PelroRio.SVCLib.Core.DB.DBN.CommonDBName);

            try {
                // The check ignores case through ToUpper, so "sysadm" also gets every active,
                // verified entity except the listed names. A null strEntityName throws inside the
                // try and comes back as the wrapped exception.
                if (strEntityName.ToUpper() == "SYSADM") {
                    Sqlstr = new System.Text.StringBuilder();
                    Sqlstr.AppendLine(" select Entity_Id,Entity_Name,Entity_Code from " + PelroRio.SVCLib.Core.DB.PELRORIO_DBN.Instance().CommonDBName + "..entity_master  " + DB_Com_Methods.WNLC() +
                        " where activeyn='y' and verifyyn='y' ");
                    Sqlstr.AppendLine(" AND Entity_Name NOT IN ('SysAdm','SysAut','EntAdm','EntAut','SupAdm','SupAut','SysReg') ");
                    Sqlstr.AppendLine(" order by entity_name");
                } else {
                    Sqlstr = new System.Text.StringBuilder();
                    Sqlstr.AppendLine("Select Entity_Id,Entity_Code,Entity_Name ");
                    Sqlstr.AppendLine(" FROM " + PelroRio.SVCLib.Core.DB.PELRORIO_DBN.Instance().CommonDBName + "..Entity_Master " + DB_Com_Methods.WNLC() + " ");
                    Sqlstr.AppendLine(" WHERE ");
                    // Keeps only Entity_IDs found in the Value column that dbo.ParmsToList returns
                    // for the list and a comma separator, ordered by name.
                    Sqlstr.AppendLine(" Entity_ID in (  SELECT Value FROM [dbo].[ParmsToList](@CSV_MappedEntities,',') ) order by entity_name");
                }
                // The parameter is bound in both branches; the SYSADM query just has no
                // @CSV_MappedEntities placeholder.
                ODbParam[0] = ODB.GetINParameter("@CSV_MappedEntities", CSV_MappedEntities, DbType.String);
                functionReturnValue = ODB.GetDataTable(Sqlstr.ToString(), ODbParam);
                return functionReturnValue;
            } catch (System.Exception Ex) {
                // Rethrows as a plain Exception whose message puts the method name before the
                // original message. The original exception type and stack trace are not kept.
                throw new Exception("Error while : DB_Get_Entity_Data : " + Ex.Message);
            } finally {
                ODB = null;
            }
        }

        /// <summary>
        /// Method to Get Datatable of Respective Value Days against ET_ID
        /// </summary>
        /// <param name="I_Entity_Id"></param>
        /// <returns></returns>
        /// <remarks></remarks>
        internal DataTable DB_Get_Value_Days_Data(string I_Entity_Id)
        {
            System.Data.DataTable functionReturnValue = new System.Data.DataTable("functionReturnValue");
            System.Text.StringBuilder Sqlstr = null;
            PelroRio.SVCLib.Core.DB.IFINIQDBAccess ODB = null;

            ODB = (PelroRio.SVCLib.Core.DB.IFINIQDBAccess)PelroRio.SVCLib.Core.DB.PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(PelroRio.SVCLib.Core.DB.DBN.CommonDBName);

            try {
                Sqlstr = new System.Text.StringBuilder();
                // Returns one row per 'VD' link of @I_Entity_Id, joined to Entity_Master for the
                // name and ordered by map id. An entity without value days gives an empty table.
                Sqlstr.AppendLine(" Select EM.Entity_Id ,EM.Entity_Name , EMM.Member_Id,EMM.Entity_MemberMap_Id ");
                Sqlstr.AppendLine(" From " + PelroRio.SVCLib.Core.DB.PELRORIO_DBN.Instance().CommonDBName + "..Entity_Master EM  " + DB_Com_Methods.WNLC() + " , " +
                    PelroRio.SVCLib.Core.DB.PELRORIO_DBN.Instance().CommonDBName + "..Entity_Member_Map EMM  " + DB_Com_Methods.WNLC() + " ");
                Sqlstr.AppendLine(" Where EMM.Entity_Id = EM.Entity_Id ");
                Sqlstr.AppendLine(" And EMM.Entity_Id=@I_Entity_Id ");
                Sqlstr.AppendLine(" And EMM.Member_Type='VD' order by EMM.Entity_MemberMap_Id ");

                System.Data.IDbDataParameter[] ODbParam = new System.Data.IDbDataParameter[1];
                ODbParam[0] = ODB.GetINParameter("@I_Entity_Id", I_Entity_Id, DbType.String);
                functionReturnValue = ODB.GetDataTable(Sqlstr.ToString(), ODbParam);
                return functionReturnValue;
            } catch (System.Exception Ex) {
                throw new Exception("Error while : DB_Get_Value_Days_Data : " + Ex.Message);
            } finally {
                Sqlstr = null;
                ODB = null;
            }
        }

        /// <summary>
        /// Method to Check if the Same Value Day is associated with ET_ID
        /// </summary>
        /// <param name="I_Entity_Id"></param>
        /// <param name="ValDay"></param>
        /// <returns></returns>
        /// <remarks></remarks>
        internal bool Is_Duplicate(string I_Entity_Id, string ValDay)
        {
            // Stays false when GetDataTable returns null, so a missing table counts as no
            // duplicate.
            bool Is_Duplicate = false;
            System.Data.DataTable I_Dup = new System.Data.DataTable("dt");

            System.Text.StringBuilder Sqlstr = null;
            PelroRio.SVCLib.Core.DB.IFINIQDBAccess ODB = null;

            try {
                ODB = (PelroRio.SVCLib.Core.DB.IFINIQDBAccess)PelroRio.SVCLib.Core.DB.PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(PelroRio.SVCLib.Core.DB.DBN.CommonDBName);

                Sqlstr = new System.Text.StringBuilder();
                Sqlstr.AppendLine("SELECT Member_Id ");
                Sqlstr.AppendLine(" From " + PelroRio.SVCLib.Core.DB.PELRORIO_DBN.Instance().CommonDBName + "..Entity_Member_Map  " + DB_Com_Methods.WNLC() + " ");
                // A duplicate is any existing 'VD' row that pairs this entity with this Member_Id.
                // For example, if entity 5 is already linked to member 12, Is_Duplicate("5","12")
                // returns true.
                Sqlstr.AppendLine(" Where Member_Id = @ValDay ");
                Sqlstr.AppendLine(" And Entity_Id= @I_Entity_Id ");
                Sqlstr.AppendLine(" And Member_Type = 'VD' ");

                System.Data.IDbDataParameter[] ODbParam = new System.Data.IDbDataParameter[2];
                ODbParam[0] = ODB.GetINParameter("@I_Entity_Id", I_Entity_Id, DbType.String);
                ODbParam[1] = ODB.GetINParameter("@ValDay", ValDay, DbType.String);
                I_Dup = ODB.GetDataTable(Sqlstr.ToString(), ODbParam);

                if ((I_Dup != null)) {
                    if ((I_Dup.Rows.Count > 0)) {
                        Is_Duplicate = true;
                    } else {
                        Is_Duplicate = false;
                    }
                }
                return Is_Duplicate;
            } catch (System.Exception Ex) {
                // Database errors reach the caller as exceptions rather than as a false result;
                // throw Ex restarts the stack trace at this method.
                Is_Duplicate = false;
                throw Ex;
            } finally {
                ODB = null;
            }
        }

        /// <summary>
        /// Adds a value-day link in a transaction: VD_Id is written to entity_ID, mem_Id to
        /// member_ID, and Member_Type is fixed at 'VD'. The intET_Id argument is replaced by
        /// GetNextValue's result before it is used. Returns true only after the insert and its
        /// audit row both succeed and the transaction commits. Any exception rolls back and gives
        /// false, so callers get no error detail.
        /// </summary>
        internal bool DB_Insert_ValDay(long intET_Id, int VD_Id, string mem_Id, string ip_address)
        {
            System.Text.StringBuilder Sqlstr = null;
            Sqlstr = new System.Text.StringBuilder();

            System.Text.StringBuilder o_strSQLAudit = null;
            o_strSQLAudit = new System.Text.StringBuilder();

            PelroRio.SVCLib.Core.DB.IFINIQDBAccess odb = null;
            bool ISColExists = false;

            System.Data.IDbDataParameter[] ODbParam = new IDbDataParameter[3];

            try {
                odb = (PelroRio.SVCLib.Core.DB.IFINIQDBAccess)PelroRio.SVCLib.Core.DB.PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(PelroRio.SVCLib.Core.DB.DBN.CommonDBName);

                // Every exit path after this point either commits this transaction or rolls it
                // back.
                odb.BeginTransaction(OnErrorAction.RollBack);

                //Check if Identity is set for Member_Id
                ISColExists = odb.IsIdentitySet("entity_member_map", "entity_membermap_ID");
                // The key is computed even when the column is an identity. In that case it is not
                // inserted, but it is still passed to the audit step as the map id to copy.
                intET_Id = DB_Com_Methods.GetNextValue(odb, "entity_member_map", "entity_membermap_ID");

                Sqlstr.AppendLine(" INSERT INTO " + PelroRio.SVCLib.Core.DB.PELRORIO_DBN.Instance().CommonDBName + "..entity_member_map " + DB_Com_Methods.WRLC() + 
" (");

                //If Identity is not set, then insert Member_Id
                if (!ISColExists) {
                    Sqlstr.AppendLine("entity_membermap_ID,");
                }

                Sqlstr.AppendLine("entity_ID,");
                Sqlstr.AppendLine("member_ID,");
                Sqlstr.AppendLine("member_Type) ");
                Sqlstr.AppendLine(" VALUES (");

                if (!ISColExists) {
                    Sqlstr.AppendLine("@intET_Id, ");
                }

                Sqlstr.AppendLine("@VD_Id, ");
                Sqlstr.AppendLine("@mem_Id, ");
                Sqlstr.AppendLine("'VD') ");
                

                // All values are bound as strings, so VD_Id 7 becomes "7". @intET_Id is bound even
                // when the SQL leaves it out.
                ODbParam[0] = odb.GetINParameter("@intET_Id", intET_Id.ToString(), DbType.String);
                ODbParam[1] = odb.GetINParameter("@VD_Id", VD_Id.ToString(), DbType.String);
                ODbParam[2] = odb.GetINParameter("@mem_Id", mem_Id, DbType.String);

                if (odb.ExecuteSQL(Sqlstr.ToString(), ODbParam)) {
                    // The audit runs after the insert because its SELECT copies the new row out of
                    // entity_member_map. Operation "I" logs IUDType I, Old_New_Flag N and
                    // Sequence_Id 1.
                    I_strOperation = "I";

                    switch (I_strOperation.ToUpper().Trim()) {
                        case "I":
                            strIUDFlag = "I";
                            strOldNewFlag = "N";
                            break;
                        case "UO":
                            strIUDFlag = "U";
                            strOldNewFlag = "O";
                            break;
                        case "D":
                            strIUDFlag = "D";
                            strOldNewFlag = "O";
                            break;
                        case "UN":
                            strIUDFlag = "U";
                            strOldNewFlag = "N";
                            break;
                    }

                    bool o_Result_Audit = Get_Audit_Trail_ValDay(I_strOperation, intET_Id.ToString(), ref o_strSQLAudit, ip_address,
                        strUserID);

                    // If the audit fails, the insert is rolled back as well and false is returned.
                    if (o_Result_Audit) {
                        odb.CommitTransaction(OnErrorAction.RollBack, true);
                        return true;
                    } else {
                        odb.RollBackTransaction(true);
                        return false;
                    }
                } else {
                    odb.RollBackTransaction(true);
                    return false;
                }
            } catch (Exception) {
                // Any exception, including one from building parameters, rolls back and returns
                // false instead of propagating.
                odb.RollBackTransaction(true);
                return false;
            } finally {
                odb = null;
            }
        }

        /// <summary>
        /// Removes one value-day link by its Entity_MemberMap_Id in a transaction, writing the
        /// audit row first. Returns false after rolling back if the audit or the delete reports
        /// failure. Exceptions are rolled back and rethrown, whereas DB_Insert_ValDay swallows
        /// them.
        /// </summary>
        internal bool DB_Delete_ValDay(string strUserID, string _VD_Mem_Id, string ip_address)
        {
            System.Text.StringBuilder Sqlstr = null;
            System.Text.StringBuilder o_strSQLAudit = null;
            PelroRio.SVCLib.Core.DB.IFINIQDBAccess odb = null;

            odb = (PelroRio.SVCLib.Core.DB.IFINIQDBAccess)PelroRio.SVCLib.Core.DB.PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(PelroRio.SVCLib.Core.DB.DBN.CommonDBName);

            try {
                odb.BeginTransaction(OnErrorAction.RollBack);

                Sqlstr = new System.Text.StringBuilder();
                Sqlstr.AppendLine(" DELETE FROM " + PelroRio.SVCLib.Core.DB.PELRORIO_DBN.Instance().CommonDBName + "..Entity_Member_Map " + DB_Com_Methods.WRLC());
                Sqlstr.AppendLine(" WHERE Entity_MemberMap_Id = @I_EntityMemberMap_Id");

                o_strSQLAudit = new System.Text.StringBuilder();

                I_strOperation = "D";

                switch (I_strOperation.ToUpper().Trim()) {
                    case "I":
                        strIUDFlag = "I";
                        strOldNewFlag = "N";
                        break;
                    case "UO":
                        strIUDFlag = "U";
                        strOldNewFlag = "O";
                        break;
                    case "D":
                        strIUDFlag = "D";
                        strOldNewFlag = "O";
                        break;
                    case "UN":
                        strIUDFlag = "U";
                        strOldNewFlag = "N";
                        break;
                }

                // Get_Audit_Trail_ValDay replaces this builder through the ref argument, so this
                // blank line never reaches the audit SQL.
                o_strSQLAudit.AppendLine("");

                // The audit must run before the DELETE because its SELECT copies the row from
                // Entity_Member_Map; once the row is gone nothing would be logged. Operation "D"
                // logs IUDType D, Old_New_Flag O and the next Sequence_Id for that map id.
                bool o_Result_Audit = Get_Audit_Trail_ValDay(I_strOperation, _VD_Mem_Id, ref o_strSQLAudit, ip_address,
                    strUserID);

                System.Data.IDbDataParameter[] ODbParam = new System.Data.IDbDataParameter[1];

                ODbParam[0] = odb.GetINParameter("@I_EntityMemberMap_Id", _VD_Mem_Id, DbType.String);

                // The delete runs only when the audit insert succeeded. Either failure rolls back
                // odb's transaction and returns false.
                if (o_Result_Audit) {
                    if (odb.ExecuteSQL(Sqlstr.ToString(), ODbParam)) {
                        odb.CommitTransaction(OnErrorAction.RollBack, true);
                        return true;
                    } else {
                        odb.RollBackTransaction(true);
                        return false;
                    }

                } else {
                    odb.RollBackTransaction(true);
                    return false;
                }
            } catch (Exception ex) {
                odb.RollBackTransaction(true);
                throw ex;
            } finally {
                odb = null;
            }
        }

        /// <summary>
        /// Copies one Entity_Member_Map row, chosen by _VD_Mem_Id, into Entity_Member_Map_Log. It
        /// adds the IUD type, old/new flag, user, current time, a sequence number and the IP
        /// address. It uses its own accessor, returns ExecuteSQL's result and turns any exception
        /// into false. The ref builder is replaced, so after the call the caller's variable holds
        /// the audit SQL.
        /// </summary>
        internal bool Get_Audit_Trail_ValDay(string I_strOperation, string _VD_Mem_Id, ref System.Text.StringBuilder o_strSQLAudit, string ip_address, string strUserID)
        {
            PelroRio.SVCLib.Core.DB.IFINIQDBAccess ODB = null;
            ODB = (PelroRio.SVCLib.Core.DB.IFINIQDBAccess)PelroRio.SVCLib.Core.DB.PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(PelroRio.SVCLib.Core.DB.DBN.CommonDBName);
            try {
                bool RetVal;
                string strIUDFlag = string.Empty;
                string strOldNewFlag = string.Empty;

                o_strSQLAudit = new System.Text.StringBuilder();

                switch (I_strOperation.ToUpper().Trim()) {
                    case "I":
                        strIUDFlag = "I";
                        strOldNewFlag = "N";
                        break;
                    case "UO":
                        strIUDFlag = "U";
                        strOldNewFlag = "O";
                        break;
                    case "D":
                        strIUDFlag = "D";
                        strOldNewFlag = "O";
                        break;
                    case "UN":
                        strIUDFlag = "U";
                        strOldNewFlag = "N";
                        break;
                }

                // For UN, Sequence_Id is the highest sequence already logged for the map id,
                // without adding one, or '1' if there is none. For example, a log holding
                // sequences 1 and 2 for that id gives 2.
                if (I_strOperation.ToUpper().Trim() == "UN") //This flag is used for UPDATES ONLY
                {
                    o_strSQLAudit.AppendLine("INSERT INTO " + PelroRio.SVCLib.Core.DB.PELRORIO_DBN.Instance().CommonDBName + "..Entity_Member_Map_Log " + DB_Com_Methods.WRLC() + 
" ");
                    o_strSQLAudit.AppendLine(" (Audit_ID,");
                    o_strSQLAudit.AppendLine(" Entity_MemberMap_Id,EMM_Entity_Id,Member_Id,Member_Type,");
                    o_strSQLAudit.AppendLine(" IUDType, Old_New_Flag, Audit_Action_By, Audit_Action_At, Sequence_Id, Audit_Ip) ");
                    o_strSQLAudit.AppendLine(" SELECT");
                    // Audit_ID is one past the log's current maximum, or 1 for an empty log; a log
                    // whose highest Audit_ID is 41 gets 42. It is computed inside the statement,
                    // not reserved beforehand.
                    o_strSQLAudit.AppendLine(" (SELECT CASE WHEN MAX(Audit_ID) IS NULL THEN 1 ELSE MAX(Audit_ID) + 1 END FROM " +
PelroRio.SVCLib.Core.DB.PELRORIO_DBN.Instance().CommonDBName + "..Entity_Member_Map_Log " + DB_Com_Methods.WNLC() + " ) Audit_ID,");
                    o_strSQLAudit.AppendLine(" Entity_MemberMap_Id,Entity_Id,Member_Id,Member_Type,");
                    o_strSQLAudit.AppendLine(" @strIUDFlag ,@strOldNewFlag,@strUserID, GetDate(),");
                    o_strSQLAudit.AppendLine(" (SELECT SEQ_ID = CASE WHEN MAX(Sequence_ID) IS NULL THEN '1' ELSE MAX(Sequence_ID) END");
                    o_strSQLAudit.AppendLine(" FROM " + PelroRio.SVCLib.Core.DB.PELRORIO_DBN.Instance().CommonDBName + "..Entity_Member_Map_Log  " + DB_Com_Methods.WNLC() + " Where Entity_MemberMap_Id In (@I_EntityMemberMap_Id) )  , ");
                    o_strSQLAudit.AppendLine(" @ip_address  ");
                    o_strSQLAudit.AppendLine(" From " + PelroRio.SVCLib.Core.DB.PELRORIO_DBN.Instance().CommonDBName + "..Entity_Member_Map " + DB_Com_Methods.WNLC() + 
" Where Entity_MemberMap_Id In (@I_EntityMemberMap_Id)");
                } else {
                    o_strSQLAudit.AppendLine("INSERT INTO " + PelroRio.SVCLib.Core.DB.PELRORIO_DBN.Instance().CommonDBName + "..Entity_Member_Map_Log " + DB_Com_Methods.WRLC() + 
" ");
                    o_strSQLAudit.AppendLine(" (Audit_ID,");
                    o_strSQLAudit.AppendLine(" Entity_MemberMap_Id,EMM_Entity_Id,Member_Id,Member_Type,");
                    o_strSQLAudit.AppendLine(" IUDType, Old_New_Flag, Audit_Action_By, Audit_Action_At, Sequence_Id, Audit_Ip) ");
                    o_strSQLAudit.AppendLine(" SELECT ");
                    o_strSQLAudit.AppendLine(" (SELECT CASE WHEN MAX(Audit_ID) IS NULL THEN 1 ELSE MAX(Audit_ID) + 1 END FROM " + 
PelroRio.SVCLib.Core.DB.PELRORIO_DBN.Instance().CommonDBName + "..Entity_Member_Map_Log " + DB_Com_Methods.WNLC() + " ) Audit_ID,");
                    o_strSQLAudit.AppendLine(" Entity_MemberMap_Id,Entity_Id,Member_Id,Member_Type,");
                    o_strSQLAudit.AppendLine(" @strIUDFlag,@strOldNewFlag, @strUserID, GetDate(),");

                    //*IMP Flags for Audit_Log' should be sent properly
                    if (((strIUDFlag == "I") & (strOldNewFlag == "N"))) {
                        o_strSQLAudit.AppendLine("1,");
                    } else {
                        o_strSQLAudit.AppendLine(" (SELECT Top 1 SEQ_ID = Sequence_ID + 1");
                        o_strSQLAudit.AppendLine(" FROM " + PelroRio.SVCLib.Core.DB.PELRORIO_DBN.Instance().CommonDBName + 
"..Entity_Member_Map_Log  " + DB_Com_Methods.WNLC() + " Where Entity_MemberMap_Id  In (@I_EntityMemberMap_Id) Order By Audit_Action_At Desc )  , ");
                    }

                    o_strSQLAudit.AppendLine(" @ip_address  ");
                    // The SELECT copies from the live table, so the statement inserts nothing when
                    // no Entity_Member_Map row has that id.
                    o_strSQLAudit.AppendLine(" From " + PelroRio.SVCLib.Core.DB.PELRORIO_DBN.Instance().CommonDBName + "..Entity_Member_Map  " + DB_Com_Methods.WNLC() + 
" Where Entity_MemberMap_Id In (@I_EntityMemberMap_Id)  ");
                }

                // Both branches use the same five placeholders, so one parameter set serves either
                // SQL text, and all of them are bound as strings.
                System.Data.IDbDataParameter[] ODbParam = new System.Data.IDbDataParameter[5];

                ODbParam[0] = ODB.GetINParameter("@strIUDFlag", strIUDFlag, DbType.String);
                ODbParam[1] = ODB.GetINParameter("@strOldNewFlag", strOldNewFlag, DbType.String);
                ODbParam[2] = ODB.GetINParameter("@strUserID", strUserID, DbType.String);
                ODbParam[3] = ODB.GetINParameter("@I_EntityMemberMap_Id", _VD_Mem_Id, DbType.String);
                ODbParam[4] = ODB.GetINParameter("@ip_address", ip_address, DbType.String);

                RetVal = ODB.ExecuteSQL(o_strSQLAudit.ToString(), ODbParam);
                return RetVal;
            } catch (System.Exception) {
                return false;
            }
        }
    }
}
