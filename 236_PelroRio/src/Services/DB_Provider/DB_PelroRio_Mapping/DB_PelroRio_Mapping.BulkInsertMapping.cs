/*
 * Records relationship-manager mappings in the definition database by building SQL text and
 * running it through the shared oConn accessor. A method either uses a connection the caller
 * passes in, leaving the transaction to that caller, or creates its own accessor, begins a
 * transaction, and commits or rolls back before it returns. The bulk methods run one statement
 * group per array element and stop at the first failure. Customer mapping and the MainRM update
 * share session temp tables between statements. Every literal is built with EscapeSqlValue. The
 * log writer records old and new images of a customer-group mapping under a per-group sequence
 * number.
 */
using System;
using System.Text;
using PelroRio.SVCLib;
using System.Data;
using PelroRio.SVCLib.Core.DB;
using PelroRio.SVCLib.Core.LSS;
using System.ServiceModel;
using PelroRio.DataContracts.Static;
using PelroRio.SVCLib.Core;
using System.Data.SqlClient;

namespace PelroRio.Services.DB_Provider.DB_PelroRio_Mapping
{
    public partial class DB_PelroRio_Mapping
    {
        /// <summary>
        /// Writes audit rows to RM_Customer_Group_Map_Log for one customer-group mapping change.
        /// I_IUDType selects the kind: "I" writes one new-image row, "D" writes one old-image row,
        /// and "U" writes two rows that share one Sequence_Id. For "U", the first row copies the
        /// current table row as the old image and the second holds the incoming values as the new
        /// image. The two flag strings add optional columns. Returns true only when the last
        /// statement succeeds. On an exception, it rolls back its own transaction and rethrows.
        /// </summary>
        public bool DB_RM_Customer_Group_Map_AuditTrail(RM_Map IA_CustomerMap, string I_strRMGroupName, string I_strCustomerName, string I_IUDType, string strAPUser, string strIPAddress, string EnableCustomerRMMapHistory, string StoreIDFieldsInLRCMappingTables, IFINIQDBAccess I_dbConn = null)
        {
            bool success = false;
            DataTable dtSequence;
            long max = 0;
            string strSQL = null;
            string strSQLLog = null;
            // True when Audit_Id is an identity column. The database then fills it, and the
            // statements leave it out of both the column list and the values.
            bool isAuditIDExist;
            bool isTransactionStarted = false;
            string strDML = "";
            try
            {
                // A caller-supplied connection is assumed to carry the caller's transaction, so
                // this method never commits or rolls it back. Only a connection created here gets
                // its own transaction.
                if (I_dbConn != null)
                {
                    isTransactionStarted = false;
                    oConn = I_dbConn;
                }
                else
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                    isTransactionStarted = true;
                }

                if (isTransactionStarted)
                {
                    oConn.BeginTransaction(OnErrorAction.RollBack);
                }

                // Checked on every call, so the statements adapt to either table layout without a
                // configuration change.
                if (oConn.IsIdentitySet("RM_Customer_Group_Map_Log", "Audit_Id"))
                {
                    isAuditIDExist = true;
                }
                else
                {
                    isAuditIDExist = false;
                }

                // An insert always starts a new sequence at 1. Updates and deletes continue the
                // numbering for the RM group named by I_strRMGroupName.
                if (I_IUDType.Trim() == "I")
                {
                    max = 1;
                }
                else if (I_IUDType.Trim() == "U" | I_IUDType.Trim() == "D")
                {
                    // Reads the highest existing Sequence_Id for the group. For example, if the
                    // group's log already holds sequences 1 to 4, the query returns 4 and max
                    // becomes 5.
                    strSQL = "SELECT MAX(Sequence_Id) AS 'Cnt' FROM " + PELRORIO_DBN.Instance().DefinitionDBName + "..RM_Customer_Group_Map_Log " + DB_Com_Methods.WNLC() + " WHERE RM_Group_Name ='" + EscapeSqlValue(I_strRMGroupName.Trim()) + "'";
                    dtSequence = oConn.GetDataTable(strSQL);
                    if (dtSequence.Rows.Count != 0)
                    {
                        // A NULL aggregate (no log rows yet) or a non-positive value restarts the
                        // sequence at 1. If the result had no rows at all, max would stay 0.
                        if (Convert.IsDBNull(dtSequence.Rows[0]["Cnt"]) || Convert.ToInt64(dtSequence.Rows[0]["Cnt"]) <= 0)
                        {
                            max = 1;
                        }
                        else
                        {
                            max = Convert.ToInt64(dtSequence.Rows[0]["Cnt"]) + 1;
                        }
                    }
                }
                strDML = "";
                // Column header shared by the single-row inserts of all three kinds. The VALUES
                // lists built below must follow this exact order, including the optional trailing
                // columns.
                strSQLLog = "INSERT INTO " + PELRORIO_DBN.Instance().DefinitionDBName + "..RM_Customer_Group_Map_Log WITH (ROWLOCK)(";
                if (!isAuditIDExist)
                {
                    strSQLLog += "Audit_Id ,";
                }
                strSQLLog += "RCM_Id, RM_Group_Name, Rel_Manager_Name, RM_GS_Type, Customer_GS_Type,Customer_Group_Name,Customer_Name,Access_Type,Valid_From,Valid_To,Created_By,Created_At,iudtype,audit_action_by,audit_action_at,audit_misc1,audit_misc2,audit_misc3,audit_misc4,audit_misc5,audit_Ip,old_new_flag,Sequence_Id";
                // The flags are compared case-sensitively, so only the exact strings "Y" or "YES"
                // turn on the optional columns.
                if (EnableCustomerRMMapHistory == "Y" || EnableCustomerRMMapHistory == "YES")
                {
                    strSQLLog += ",MainRM_YN";
                }
                if (StoreIDFieldsInLRCMappingTables == "Y" || StoreIDFieldsInLRCMappingTables == "YES")
                {
                    strSQLLog += ",CustomerId,RM_Id";
                }
                strSQLLog += ")";
                // The branch tests use the untrimmed I_IUDType. A value padded with spaces gets a
                // sequence number above but matches none of these branches.
                if (I_IUDType == "I")
                {
                    // When Audit_Id is an identity, the statement starts with strSQLLog and VALUES
                    // without an Audit_Id value.
                    if (!isAuditIDExist)
                    {
                        strDML = strSQLLog + " VALUES (" + DB_Com_Methods.GetNextValue(oConn, PELRORIO_DBN.Instance().DefinitionDBName + "..RM_Customer_Group_Map_Log", "Audit_Id").ToString() + ",";
                    }
                    else
                    {
                        strDML = strSQLLog + " VALUES (";
                    }
                    // Values follow the header order. Created_At is stamped with the server's
                    // getDate() instead of the model's value, old_new_flag is 'N' for a new image,
                    // and the five misc columns are left empty.
                    strDML = strDML +
                        "'" + EscapeSqlValue(IA_CustomerMap.RCM_Id) + "'," +
                        "'" + EscapeSqlValue(IA_CustomerMap.RM_Group_Name) + "'," +
                        "'" + EscapeSqlValue(IA_CustomerMap.RM_Manager_Name) + "'," +
                        "'" + EscapeSqlValue(IA_CustomerMap.RM_GS_Type) + "'," +
                        "'" + EscapeSqlValue(IA_CustomerMap.Customer_GS_Type) + "'," +
                        "'" + EscapeSqlValue(IA_CustomerMap.Customer_Group_Name) + "'," +
                        "'" + EscapeSqlValue(IA_CustomerMap.Customer_Name) + "'," +
                        "'" + EscapeSqlValue(IA_CustomerMap.Access_Type) + "'," +
                        "'" + EscapeSqlValue(IA_CustomerMap.Valid_From) + "'," +
                        "'" + EscapeSqlValue(IA_CustomerMap.Valid_To) + "'," +
                        "'" + EscapeSqlValue(IA_CustomerMap.Created_By) + "'," +
                        "getDate()," +
                        "'I','" + EscapeSqlValue(strAPUser) + "', " + DB_Com_Methods.DBServerDateFunction() + ",'','','','','','" + EscapeSqlValue(strIPAddress) + "','N'," +
                        "'" + max.ToString() + "'";
                    // The optional values are appended under the same conditions and in the same
                    // order as the optional header columns, which keeps columns and values
                    // aligned.
                    if (EnableCustomerRMMapHistory == "Y" || EnableCustomerRMMapHistory == "YES")
                    {
                        strDML += ",'" + EscapeSqlValue(IA_CustomerMap.MainRM_YN) + "'";
                    }
                    if (StoreIDFieldsInLRCMappingTables == "Y" || StoreIDFieldsInLRCMappingTables == "YES")
                    {
                        strDML += ",'" + EscapeSqlValue(IA_CustomerMap.Customer_ID) + "'";
                        strDML += ",'" + EscapeSqlValue(IA_CustomerMap.RM_ID) + "'";
                    }
                    strDML += ")";
                }
                else if (I_IUDType == "U")
                {
                    // First half of an update: an INSERT ... SELECT that copies the row as it
                    // stands in RM_Customer_Group_Map into the log with flag 'O'. It must run
                    // before the caller changes the mapping, or the old image would already show
                    // the new values.
                    strDML = "INSERT INTO " + PELRORIO_DBN.Instance().DefinitionDBName + "..RM_Customer_Group_Map_Log WITH (ROWLOCK)(RCM_Id,RM_Group_Name,Rel_Manager_Name,RM_GS_Type,Customer_GS_Type,Customer_Group_Name,Customer_Name,Access_Type,Valid_From,Valid_To,Created_By,Created_At,";
                    if (!isAuditIDExist)
                    {
                        strDML += " Audit_ID,";
                    }
                    // This old-image column list always includes MainRM_YN, whether or not
                    // EnableCustomerRMMapHistory is on. Only the ID columns are conditional here.
                    strDML += "IUDType,Old_New_Flag,Audit_Action_By,Audit_Action_At,Sequence_Id,Audit_Ip,Audit_Misc1,Audit_Misc2,Audit_Misc3,Audit_Misc4,Audit_Misc5,MainRM_YN ";
                    if (StoreIDFieldsInLRCMappingTables == "Y" || StoreIDFieldsInLRCMappingTables == "YES")
                    {
                        strDML += ",CustomerId,RM_Id";
                    }
                    strDML += ")";
                    // The SELECT list mirrors the INSERT list position by position. The Audit_ID
                    // value, if present, is a literal computed now, so it is the same for every
                    // copied row.
                    strDML += " SELECT RCM_Id,RM_Group_Name,Rel_Manager_Name,RM_GS_Type,Customer_GS_Type,Customer_Group_Name,Customer_Name,Access_Type,Valid_From,Valid_To,Created_By,Created_At,";
                    if (!isAuditIDExist)
                    {
                        strDML = strDML + DB_Com_Methods.GetNextValue(oConn, PELRORIO_DBN.Instance().DefinitionDBName + "..RM_Customer_Group_Map_Log", "Audit_ID").ToString() + " As Audit_ID,";
                    }
                    strDML = strDML + "'U' As IUDType,'O' As Old_New_Flag,'" + EscapeSqlValue(strAPUser) +
                        "' As AuditActionBy, " + DB_Com_Methods.DBServerDateFunction() + " As AuditActionAt,'" + max.ToString() + "' As SequenceId,'" + EscapeSqlValue(strIPAddress) + " '  As AuditIp,'' As AuditMisc1,'' As AuditMisc2,'' As AuditMisc3,'' As AuditMisc4,'' As AuditMisc5, MainRM_YN";
                    if (StoreIDFieldsInLRCMappingTables == "Y" || StoreIDFieldsInLRCMappingTables == "YES")
                    {
                        strDML += ",CustomerId,RM_Id";
                    }
                    strDML = strDML + " FROM " + PELRORIO_DBN.Instance().DefinitionDBName + "..RM_Customer_Group_Map WITH(NOLOCK)" +
                        "  WHERE RCM_Id = '" + EscapeSqlValue(IA_CustomerMap.RCM_Id) + "' AND RM_Group_Name='" + EscapeSqlValue(IA_CustomerMap.RM_Group_Name) + "'";

                    // Without a customer name, every customer row under the RCM_Id and group is
                    // copied. With one, only that customer's row is copied.
                    if (!string.IsNullOrEmpty(I_strCustomerName))
                    {
                        strDML = strDML + " AND Customer_Name='" + EscapeSqlValue(I_strCustomerName) + "'";
                    }

                    // The new-image statement is built only after the old-image copy succeeds. It
                    // is then run by the shared execute step below, so an update produces two log
                    // rows with the same Sequence_Id.
                    if (oConn.ExecuteSQL(strDML))
                    {
                        strDML = "";
                        strDML = strSQLLog + " VALUES (";
                        if (!isAuditIDExist)
                        {
                            // A fresh Audit_Id is requested after the old-image insert has run, so
                            // the new-image row takes the value that follows it.
                            strDML = strDML + DB_Com_Methods.GetNextValue(oConn, PELRORIO_DBN.Instance().DefinitionDBName + "..RM_Customer_Group_Map_Log", "Audit_Id").ToString() + ",";
                        }
                        // Unlike the insert case, Created_At comes from the model, which keeps the
                        // mapping's original creation time in the new-image row.
                        strDML = "" + strDML + "" +
                            "'" + EscapeSqlValue(IA_CustomerMap.RCM_Id) + "'," +
                            "'" + EscapeSqlValue(IA_CustomerMap.RM_Group_Name) + "'," +
                            "'" + EscapeSqlValue(IA_CustomerMap.RM_Manager_Name) + "'," +
                            "'" + EscapeSqlValue(IA_CustomerMap.RM_GS_Type) + "'," +
                            "'" + EscapeSqlValue(IA_CustomerMap.Customer_GS_Type) + "'," +
                            "'" + EscapeSqlValue(IA_CustomerMap.Customer_Group_Name) + "'," +
                            "'" + EscapeSqlValue(IA_CustomerMap.Customer_Name) + "'," +
                            "'" + EscapeSqlValue(IA_CustomerMap.Access_Type) + "'," +
                            "'" + EscapeSqlValue(IA_CustomerMap.Valid_From) + "'," +
                            "'" + EscapeSqlValue(IA_CustomerMap.Valid_To) + "'," +
                            "'" + EscapeSqlValue(IA_CustomerMap.Created_By) + "'," +
                            "'" + EscapeSqlValue(IA_CustomerMap.Created_At) + "'," +
                            "'U','" + EscapeSqlValue(strAPUser) + "'," + DB_Com_Methods.DBServerDateFunction() + ",'','','','','','" + EscapeSqlValue(strIPAddress) + "','N'," +
                            "'" + max.ToString() + "'";
                        if (EnableCustomerRMMapHistory == "Y" || EnableCustomerRMMapHistory == "YES")
                        {
                            strDML += ",'" + EscapeSqlValue(IA_CustomerMap.MainRM_YN) + "'";
                        }
                        if (StoreIDFieldsInLRCMappingTables == "Y" || StoreIDFieldsInLRCMappingTables == "YES")
                        {
                            strDML += ",'" + EscapeSqlValue(IA_CustomerMap.Customer_ID) + "'";
                            strDML += ",'" + EscapeSqlValue(IA_CustomerMap.RM_ID) + "'";
                        }
                        strDML += ")";
                    }
                }
                else if (I_IUDType == "D")
                {
                    // A delete writes only the old image: the model's values with flag 'O', under
                    // the next sequence number for the group.
                    strDML = "";
                    strDML = strSQLLog + " VALUES (";
                    if (!isAuditIDExist)
                    {
                        strDML = strDML + DB_Com_Methods.GetNextValue(oConn, PELRORIO_DBN.Instance().DefinitionDBName + "..RM_Customer_Group_Map_Log", "Audit_Id").ToString() + ",";
                    }
                    strDML = "" + strDML + "" +
                        "'" + EscapeSqlValue(IA_CustomerMap.RCM_Id) + "'," +
                        "'" + EscapeSqlValue(IA_CustomerMap.RM_Group_Name) + "'," +
                        "'" + EscapeSqlValue(IA_CustomerMap.RM_Manager_Name) + "'," +
                        "'" + EscapeSqlValue(IA_CustomerMap.RM_GS_Type) + "'," +
                        "'" + EscapeSqlValue(IA_CustomerMap.Customer_GS_Type) + "'," +
                        "'" + EscapeSqlValue(IA_CustomerMap.Customer_Group_Name) + "'," +
                        "'" + EscapeSqlValue(IA_CustomerMap.Customer_Name) + "'," +
                        "'" + EscapeSqlValue(IA_CustomerMap.Access_Type) + "'," +
                        "'" + EscapeSqlValue(IA_CustomerMap.Valid_From) + "'," +
                        "'" + EscapeSqlValue(IA_CustomerMap.Valid_To) + "'," +
                        "'" + EscapeSqlValue(IA_CustomerMap.Created_By) + "'," +
                        "'" + EscapeSqlValue(IA_CustomerMap.Created_At) + "'," +
                        "'D','" + EscapeSqlValue(strAPUser) + "', " + DB_Com_Methods.DBServerDateFunction() + ",'','','','','','" + EscapeSqlValue(strIPAddress) + "','O'," +
                        "'" + max.ToString() + "'";
                    if (EnableCustomerRMMapHistory == "Y" || EnableCustomerRMMapHistory == "YES")
                    {
                        strDML += ",'" + EscapeSqlValue(IA_CustomerMap.MainRM_YN) + "'";
                    }
                    if (StoreIDFieldsInLRCMappingTables == "Y" || StoreIDFieldsInLRCMappingTables == "YES")
                    {
                        strDML += ",'" + EscapeSqlValue(IA_CustomerMap.Customer_ID) + "'";
                        strDML += ",'" + EscapeSqlValue(IA_CustomerMap.RM_ID) + "'";
                    }
                    strDML += ")";
                }

                // Runs the single remaining statement for the chosen kind. Commit or rollback
                // happens here only if this method opened the transaction.
                if (oConn.ExecuteSQL(strDML))
                {
                    if (isTransactionStarted)
                    {
                        oConn.CommitTransaction(OnErrorAction.RollBack, true);
                    }
                    success = true;
                }
                else
                {
                    if (isTransactionStarted)
                    {
                        oConn.RollBackTransaction(true);
                    }
                }

                return success;
            }
            catch (Exception ex)
            {
                // The exception is rethrown as is, so callers see the original exception type
                // rather than a FaultException.
                if (isTransactionStarted)
                {
                    oConn.RollBackTransaction(true);
                }
                throw ex;
            }
        }

        /// <summary>
        /// For each RM_Map entry, grants the named relationship manager the same login mappings
        /// that already exist for its RM group, skipping logins already mapped to that manager.
        /// Rows are inserted into Login_RM_Map by INSERT ... SELECT from the same table. An empty
        /// array leaves success2 false, so the method returns false and rolls back its own
        /// transaction.
        /// </summary>
        public bool DB_Bulk_Insert_LR_Mapping(string I_strRMGrpKey, string EnableGroupBasedAutoLRMap, string StoreIDFieldsInLRCMappingTables, RM_Map[] I_udtRMMap, IFINIQDBAccess I_dbConn)
        {
            bool success = false;
            bool blnTransStarted = false;
            long i = 0;
            bool success2 = false;
            string strSQL = null;

            try
            {
                // With no connection passed in, the transaction is begun immediately and is owned
                // and finished by this method.
                if (I_dbConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                    oConn.BeginTransaction(OnErrorAction.RollBack);
                    blnTransStarted = true;
                }
                else
                {
                    oConn = I_dbConn;
                    blnTransStarted = false;
                }

                strSQL = "";
                i = 0;
                for (; i <= I_udtRMMap.Length - 1; i++)
                {
                    // The column list is rebuilt for every element because the optional RM_GS_Type
                    // and RM_Id columns depend on the flags. The SELECT list below must grow in
                    // the same order.
                    strSQL = "INSERT INTO " + PELRORIO_DBN.Instance().DefinitionDBName + "..Login_RM_Map " + DB_Com_Methods.WRLC() + " (LoginID,Rel_Manager_Name,RM_Group_Key,RM_Parent_Group_Key";
                    if (EnableGroupBasedAutoLRMap == "Y" || EnableGroupBasedAutoLRMap == "YES")
                    {
                        strSQL += ",RM_GS_Type";
                    }
                    if (StoreIDFieldsInLRCMappingTables == "Y" || StoreIDFieldsInLRCMappingTables == "YES")
                    {
                        strSQL += ",RM_Id";
                    }
                    strSQL += ")";
                    // Each copied row keeps the source LoginID and group keys but gets the new
                    // manager name. With group-based mapping on, the type is forced to 'G', and
                    // with ID storage on, the element's RM_ID is used as a constant.
                    strSQL = strSQL + "SELECT DISTINCT (LoginID),'" + EscapeSqlValue(I_udtRMMap[i].RM_Manager_Name) + "' as Rel_Manager_Name,RM_Group_Key,RM_Parent_Group_Key";
                    if (EnableGroupBasedAutoLRMap == "Y" || EnableGroupBasedAutoLRMap == "YES")
                    {
                        strSQL += ",'G' AS RM_GS_Type";
                    }
                    if (StoreIDFieldsInLRCMappingTables == "Y" || StoreIDFieldsInLRCMappingTables == "YES")
                    {
                        strSQL = strSQL + ",'" + EscapeSqlValue(I_udtRMMap[i].RM_ID) + "'";
                    }
                    // Source rows are those of the element's RM_Group_Key. With group-based
                    // mapping on, they are narrowed to rows already of type 'G'.
                    strSQL = strSQL + " From " + PELRORIO_DBN.Instance().DefinitionDBName + "..Login_RM_Map WHERE RM_Group_key = '" + EscapeSqlValue(I_udtRMMap[i].RM_Group_Key) + "'";
                    if (EnableGroupBasedAutoLRMap == "Y" || EnableGroupBasedAutoLRMap == "YES")
                    {
                        strSQL += " AND RM_GS_Type = 'G'";
                    }
                    // Excludes logins already mapped to this manager name, compared after
                    // trimming, so repeated calls do not duplicate rows. For example, if login A
                    // is already mapped to the manager, only the group's other logins are added.
                    strSQL += " AND LoginID NOT IN(SELECT DISTINCT(LoginID) ";
                    strSQL = strSQL + "               From " + PELRORIO_DBN.Instance().DefinitionDBName + "..Login_RM_Map";
                    strSQL = strSQL + "               WHERE LTRIM(RTRIM(Rel_Manager_Name)) = '" + EscapeSqlValue(I_udtRMMap[i].RM_Manager_Name) + "')";
                    // Grouping by the source columns collapses duplicate source rows, so each
                    // login gets one new row per distinct key combination.
                    strSQL += " GROUP BY LoginID,Rel_Manager_Name, RM_Group_key , RM_Parent_Group_Key";
                    if (EnableGroupBasedAutoLRMap == "Y" || EnableGroupBasedAutoLRMap == "YES")
                    {
                        strSQL += ",RM_GS_Type";
                    }
                    if (StoreIDFieldsInLRCMappingTables == "Y" || StoreIDFieldsInLRCMappingTables == "YES")
                    {
                        strSQL += ",RM_Id";
                    }
                    if (oConn.ExecuteSQL(strSQL))
                    {
                        success2 = true;
                    }
                    else
                    {
                        success2 = false;
                    }

                    // The first failed element ends the loop. Later elements are not attempted,
                    // and success2 stays false.
                    if (!success2)
                    {
                        break;
                    }
                }

                // A self-owned transaction commits only if the last executed statement succeeded.
                // A caller-owned one is left open either way, and the return value reports the
                // outcome.
                if (blnTransStarted)
                {
                    if (success2)
                    {
                        oConn.CommitTransaction(OnErrorAction.RollBack, true);
                        success = true;
                    }
                    else
                    {
                        oConn.RollBackTransaction(true);
                        success = false;
                    }
                }
                else if (success2)
                {
                    success = true;
                }
                else
                {
                    success = false;
                }
            }

            catch (Exception ex)
            {
                // Errors are rethrown as FaultException with the innermost message, after rolling
                // back a transaction this method started.
                if (blnTransStarted)
                {
                    oConn.RollBackTransaction(true);
                }
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                strSQL = null;
            }

            return success;
        }



        /// <summary>
        /// For each RM group entry, builds customer-to-manager rows in the temp table #Temp_RCMap
        /// and copies them into RM_Customer_Group_Map. With history on, it also clears MainRM_YN on
        /// the same customers' rows under other managers. Temp tables are dropped after each group.
        /// An empty array returns false, and processing stops at the first failing group.
        /// </summary>
        public bool DB_Bulk_Insert_RC_Mapping(RM_Map[] IA_RM_Group, long intEntityId, string strAPUser, string EnableCustomerRMMapHistory, string StoreIDFieldsInLRCMappingTables, IFINIQDBAccess I_dbConn)
        {
            bool success = false;
            bool blnTransStarted = false;
            long i = 0;
            string strSQL = null;
            bool success2 = false;
            string strSQLMainRM = "";

            try
            {
                if (I_dbConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                    oConn.BeginTransaction(OnErrorAction.RollBack);
                    blnTransStarted = true;
                }
                else
                {
                    oConn = I_dbConn;
                    blnTransStarted = false;
                }

                i = 0;
                for (; i <= IA_RM_Group.Length - 1; i++)
                {
                    // The statement from Get_SQL_For_Customer_RM_Mapping has to leave #Temp_RCMap
                    // populated, because the insert below and the MainRM temp query both read from
                    // it.
                    strSQL = Get_SQL_For_Customer_RM_Mapping(IA_RM_Group[i].RM_Group_Name.ToString(), IA_RM_Group[i].RM_Manager_Name.ToString(), IA_RM_Group[i].RM_ID.ToString(), intEntityId, strAPUser, EnableCustomerRMMapHistory, StoreIDFieldsInLRCMappingTables);
                    if (oConn.ExecuteSQL(strSQL))
                    {
                        strSQL = "";

                        // The column lists of the INSERT and the SELECT from #Temp_RCMap are built
                        // with identical conditions so they stay aligned. RCM_Id is not listed
                        // here.
                        strSQL = "INSERT INTO " + PELRORIO_DBN.Instance().DefinitionDBName + "..RM_Customer_Group_Map " + DB_Com_Methods.WRLC() + " ( Customer_Group_Name,Customer_Name,";
                        strSQL += "RM_GS_Type,Customer_GS_Type,Access_Type,Valid_From,Valid_To,Created_By,Created_At";

                        // Here, and in the rest of this method, history handling turns on only for
                        // the exact value "Y".
                        if (EnableCustomerRMMapHistory == "Y")
                        {
                            strSQL += ",MainRM_YN";
                        }
                        strSQL += ",RM_Group_Name,Rel_Manager_Name";
                        if (StoreIDFieldsInLRCMappingTables == "Y" || StoreIDFieldsInLRCMappingTables == "YES")
                        {
                            strSQL += ",CustomerId,RM_Id";
                        }

                        strSQL += ")";

                        strSQL += "SELECT Customer_Group_Name , Customer_Name, ";
                        strSQL += "RM_GS_Type,Customer_GS_Type,Access_Type,Valid_From,Valid_To,Created_By,Created_At";
                        if (EnableCustomerRMMapHistory == "Y")
                        {
                            strSQL += ",MainRM_YN";
                        }
                        strSQL += ",RM_Group_Name,Rel_Manager_Name";
                        if (StoreIDFieldsInLRCMappingTables == "Y" || StoreIDFieldsInLRCMappingTables == "YES")
                        {
                            strSQL += ",CustomerId,RM_Id";
                        }
                        strSQL += " FROM #Temp_RCMap";

                        success2 = oConn.ExecuteSQL(strSQL);
                        if (success2 && EnableCustomerRMMapHistory == "Y")
                        {
                            // #Temp_MainRM collects the existing mappings of the same customers
                            // under a different manager. These lose their main-manager flag so the
                            // newly mapped manager remains the main one.
                            strSQL = Get_SQL_For_MainRM_Disable_Temp_Table(IA_RM_Group[i].RM_Manager_Name.ToString());
                            if (oConn.ExecuteSQL(strSQL))
                            {
                                // strSQLMainRM is appended with += and is not reset between
                                // groups, so its text grows with each group processed.
                                strSQLMainRM += " UPDATE RCG ";
                                strSQLMainRM += " SET MainRM_YN='N' ";
                                strSQLMainRM += " From RM_Customer_Group_Map RCG , #Temp_MainRM mrm ";
                                strSQLMainRM += " WHERE mrm.RCM_ID = RCG.RCM_ID ";
                                if (oConn.ExecuteSQL(strSQLMainRM))
                                {
                                    success2 = true;
                                }
                                else
                                {
                                    success2 = false;
                                }
                            }
                            else
                            {
                                success2 = false;
                            }
                        }
                        // success2 holds the outcome of the insert and, with history on, of the
                        // MainRM update. A failed group stops the loop below.
                        oConn.ExecuteSQL("DROP TABLE #Temp_RCMap");
                        // #Temp_MainRM exists only when history is on, so it is dropped only then.
                        if (EnableCustomerRMMapHistory == "Y")
                        {
                            oConn.ExecuteSQL("DROP TABLE #Temp_MainRM");
                        }
                    }
                    else
                    {
                        // When building the temp table fails, the group counts as failed. The
                        // drops still run so no temp table outlives the iteration.
                        success2 = false;
                        oConn.ExecuteSQL("DROP TABLE #Temp_RCMap");
                        if (EnableCustomerRMMapHistory == "Y")
                        {
                            oConn.ExecuteSQL("DROP TABLE #Temp_MainRM");
                        }
                    }

                    if (!success2)
                    {
                        break;
                    }
                }

                // success2 reflects only the last group processed. Because the loop breaks on
                // failure, that result decides the outcome for the whole batch.
                if (success2)
                {
                    if (blnTransStarted)
                    {
                        oConn.CommitTransaction(OnErrorAction.RollBack, true);
                    }
                    success = true;
                }
                else if (blnTransStarted)
                {
                    oConn.RollBackTransaction(true);
                }

                return success;
            }
            catch (Exception ex)
            {
                if (blnTransStarted)
                {
                    oConn.RollBackTransaction(true);
                }
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// Builds a SELECT ... INTO #Temp_MainRM that matches rows of RM_Customer_Group_Map to
        /// #Temp_RCMap by customer name, keeping those whose trimmed manager name differs from
        /// I_strRMName. For example, with I_strRMName "Smith", a customer already mapped to "Jones"
        /// yields that Jones row's RCM_ID. The SQL is only returned here, so #Temp_RCMap must exist
        /// when the caller runs it.
        /// </summary>
        private string Get_SQL_For_MainRM_Disable_Temp_Table(string I_strRMName)
        {
            try
            {
                return "SELECT RCM_ID,rcg.RM_Group_Name,rcg.Rel_Manager_Name,rcg.Customer_Group_Name,rcg.Customer_Name INTO #Temp_MainRM from " + PELRORIO_DBN.Instance().DefinitionDBName + "..RM_Customer_Group_Map rcg," +
                       "#Temp_RCMap rmc WHERE LTRIM(RTRIM(rcg.Rel_Manager_Name)) <> '" + EscapeSqlValue(I_strRMName) + "' and rmc.customer_name=rcg.customer_name GROUP BY RCM_ID,rcg.RM_Group_Name,rcg.Rel_Manager_Name,rcg.Customer_Group_Name,rcg.Customer_Name";

            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// Computes the next numeric key for a column whose values carry a one-character prefix,
        /// such as "R12". It uses the shared oConn, or a common-database accessor if none is set.
        /// Max_Key is the largest number after the prefix plus one, or 1 for an empty table.
        /// Next_Key is 1 when the query returned a row and 3 when it did not. Errors surface as
        /// FaultException.
        /// </summary>
        internal NextKeys DB_Get_Next_Key(string I_strFieldName, string I_strTableName, bool I_blnWithTabLock)
        {
            DataTable dtNextVal = new DataTable("DataTable1");
            NextKeys oNextKeys = new NextKeys();
            try
            {
                // An existing oConn is reused, so a caller's open transaction and database context
                // also apply to this read.
                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                StringBuilder sbSQL = new StringBuilder();

                oNextKeys.Max_Key = 0;
                if (I_blnWithTabLock)
                {
                    // SUBSTRING from position 2 drops the first character, and the remainder is
                    // converted to int. For example, values R7 and R12 give MAX 12, so Max_Key
                    // becomes 13. A value whose remainder is not numeric makes the conversion fail
                    // and raises an error.
                    sbSQL.AppendLine("SELECT MAX(convert(int,SUBSTRING(").Append(I_strFieldName).Append(",2,len(RTRIM(").Append(I_strFieldName).Append("))))) AS nextVal FROM ").Append(I_strTableName).Append(" WITH (NOLOCK)");
                }
                else
                {
                    sbSQL.AppendLine("SELECT MAX(convert(int,SUBSTRING(").Append(I_strFieldName).Append(",2,len(RTRIM(").Append(I_strFieldName).Append("))))) AS nextVal FROM ").Append(I_strTableName).Append(" WITH (NOLOCK)");
                }
                dtNextVal = oConn.GetDataTable(sbSQL.ToString());

                if (dtNextVal.Rows.Count > 0)
                {

                    // MAX over an empty table returns one row with NULL, which is the case that
                    // yields Max_Key 1.
                    if (!(DBNull.Value.Equals(dtNextVal.Rows[0]["nextVal"])))
                    {
                        oNextKeys.Max_Key = Convert.ToInt64(dtNextVal.Rows[0]["nextVal"]) + 1;
                    }
                    else
                    {
                        oNextKeys.Max_Key = 1;
                    }
                    oNextKeys.Next_Key = 1;
                    return oNextKeys;
                }
                else
                {
                    oNextKeys.Max_Key = 1;
                    oNextKeys.Next_Key = 3;
                    return oNextKeys;
                }
            }

            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// Looks up the RM group whose key is strGroup's parent key, and the first group whose
        /// parent key is strGroup's key. It returns their names, using an empty string for either
        /// one when nothing matches. Both reads use a self-join of RM_Group_Master with no-lock
        /// hints.
        /// </summary>
        public ParentChildRMGroup DB_Get_ParentRMGroup_Of_RMGroup(string strGroup)
        {

            ParentChildRMGroup udtParentRMGroup = new ParentChildRMGroup();
            string strSQL = "";
            DataTable dtGroup = null;
            try
            {

                // Always opens a new definition-database accessor and replaces the shared oConn,
                // with no transaction.
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                strSQL = "";

                // RGC is the group being looked up and RGP is its parent, joined through
                // RM_Parent_Group_Key.
                strSQL += " SELECT RGP.RM_Group_Name AS Parent";
                strSQL = strSQL + " FROM " + PELRORIO_DBN.Instance().DefinitionDBName + "..RM_Group_Master RGC " + DB_Com_Methods.WNLC() + "," +
                    PELRORIO_DBN.Instance().DefinitionDBName + "..RM_Group_Master RGP " + DB_Com_Methods.WNLC() + "";


                strSQL = strSQL + " WHERE RGC.RM_Group_Name = '" + EscapeSqlValue(strGroup) + "'";

                strSQL += " AND RGC.RM_Parent_Group_Key = RGP.RM_Group_Key ";

                dtGroup = oConn.GetDataTable(strSQL.ToString());

                if (dtGroup.Rows.Count > 0)
                {
                    // Only the first row is used. If the name appears more than once, which parent
                    // is returned depends on row order.
                    udtParentRMGroup.ParentGroup = dtGroup.Rows[0]["Parent"].ToString();
                }
                else
                {
                    udtParentRMGroup.ParentGroup = "";
                }


                strSQL = "";

                // The roles are reversed here: strGroup is the parent, and the first child row
                // found is returned even when there are several children.
                strSQL += " SELECT  RGC.RM_Group_Name AS Child";
                strSQL = strSQL + " FROM " + PELRORIO_DBN.Instance().DefinitionDBName + "..RM_Group_Master RGC " + DB_Com_Methods.WNLC() + "," +
                    PELRORIO_DBN.Instance().DefinitionDBName + "..RM_Group_Master RGP " + DB_Com_Methods.WNLC() + "";

                strSQL = strSQL + " WHERE RGP.RM_Group_Name = '" + EscapeSqlValue(strGroup) + "'";

                strSQL += " AND RGC.RM_Parent_Group_Key = RGP.RM_Group_Key ";

                dtGroup = oConn.GetDataTable(strSQL.ToString());
                if (dtGroup.Rows.Count > 0)
                {
                    udtParentRMGroup.ChildGroup = dtGroup.Rows[0]["Child"].ToString();
                }
                else
                {
                    udtParentRMGroup.ChildGroup = "";
                }
                return udtParentRMGroup;
            }



            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }


        /// <summary>
        /// Adds each relationship manager not already present in its group to RM_Group_Details
        /// under a new "R"-prefixed key. Each manager's audit row is written before its insert on
        /// the same connection. Entity configuration switches decide which optional columns are
        /// written. The method returns true only if every attempted manager was written, and it
        /// commits or rolls back only a transaction it started itself.
        /// </summary>
        public bool DB_Insert_RM_Names(RM_Group[] I_udtRMGroup, long intEntityId, string strAPUser, string strIPAddress, IFINIQDBAccess I_dbConn)
        {
            long i = 0;
            bool success = false;
            long max = 0;
            string strSQL = "";
            string strSQL1 = "";
            bool success2 = false;
            bool blnTransStarted = false;
            try
            {
                if (I_dbConn != null)
                {
                    blnTransStarted = false;
                    oConn = I_dbConn;
                }
                else
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                    blnTransStarted = true;
                }

                if (blnTransStarted)
                {
                    oConn.BeginTransaction(OnErrorAction.RollBack);
                }

                // Starting at true means an empty array or all managers already existing still
                // commits and returns true. The loop stops at the first manager that fails.
                success = true;
                for (i = 0; success && i <= I_udtRMGroup.Length - 1; i++)
                {
                    // Managers already mapped to the group are skipped and leave success
                    // unchanged, so re-sending existing entries does not fail the batch.
                    if (!isRMExist(I_udtRMGroup[i].RM_Group_Key, I_udtRMGroup[i].Rel_Manager_Name))
                    {
                        // With main-group history enabled, all existing group rows for this
                        // manager, matched after trimming, lose their main flag before the new row
                        // is added. Its own flag comes from the entry's strMainRMGroup_YN.
                        if (Convert.ToBoolean(PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("EnableMainRMGroupHistory", intEntityId, "")))
                        {
                            strSQL = "UPDATE " + PELRORIO_DBN.Instance().DefinitionDBName + "..RM_Group_Details with(ROWLOCK) " +
                                "SET RMMainGroup_YN='N' WHERE LTRIM(RTRIM(Rel_Manager_Name)) ='" + EscapeSqlValue(I_udtRMGroup[i].Rel_Manager_Name) + "'";
                            oConn.ExecuteSQL(strSQL);
                        }

                        // A Next_Key of 1 means the key query returned a row. The helper is called
                        // again to read Max_Key, so the key comes from a second query on the same
                        // connection.
                        if (DB_Get_Next_Key("RM_Key", PELRORIO_DBN.Instance().DefinitionDBName + "..RM_Group_Details", false).Next_Key == 1)
                        {

                            max = DB_Get_Next_Key("RM_Key", PELRORIO_DBN.Instance().DefinitionDBName + "..RM_Group_Details", false).Max_Key;
                            strSQL1 = "";
                            strSQL1 = "INSERT INTO " + PELRORIO_DBN.Instance().DefinitionDBName + "..RM_Group_Details with(ROWLOCK) (RM_Key,RM_Group_Key,Rel_Manager_Name";
                            if (Convert.ToBoolean(PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("EnableMainRMGroupHistory", intEntityId, "")))
                            {
                                strSQL1 += ",RMMainGroup_YN";
                            }
                            strSQL1 += ",AutoMap_YN";

                            if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("StoreIDFieldsInLRCMappingTables", intEntityId, ""))
                            {
                                strSQL1 += ",RM_Id";
                            }
                            // Each optional column is added only if it exists in the table. The
                            // same ColumnExists checks, in the same order, decide the values
                            // below, which keeps the column and value counts equal.
                            if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("EnableGroupBasedMapping", intEntityId, ""))
                            {
                                if (oConn.ColumnExists("RM_Group_Details", "New_Mapping"))
                                {
                                    strSQL1 += ",New_Mapping";
                                }
                                if (oConn.ColumnExists("RM_Group_Details", "Mapping_Date"))
                                {
                                    strSQL1 += ",Mapping_Date";
                                }
                                if (oConn.ColumnExists("RM_Group_Details", "Mapping_By"))
                                {
                                    strSQL1 += ",Mapping_By";
                                }
                            }
                            // The key is the "R" prefix plus the computed number. For example, if
                            // the highest existing RM_Key is R41, the new row gets R42.
                            strSQL1 = strSQL1 + ")  VALUES ('R" + max + "','" + EscapeSqlValue(I_udtRMGroup[i].RM_Group_Key) + "','" + EscapeSqlValue(I_udtRMGroup[i].Rel_Manager_Name) + "'";
                            if (Convert.ToBoolean(PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("EnableMainRMGroupHistory", intEntityId, "")))
                            {
                                strSQL1 = strSQL1 + ",'" + EscapeSqlValue(I_udtRMGroup[i].strMainRMGroup_YN) + "'";
                            }
                            strSQL1 = strSQL1 + ",'" + EscapeSqlValue(I_udtRMGroup[i].AutoMap_YN) + "'";
                            if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("StoreIDFieldsInLRCMappingTables", intEntityId, ""))
                            {
                                strSQL1 = strSQL1 + ",'" + EscapeSqlValue(I_udtRMGroup[i].RM_ID) + "'";
                            }

                            if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("EnableGroupBasedMapping", intEntityId, ""))
                            {
                                if (oConn.ColumnExists("RM_Group_Details", "New_Mapping"))
                                {
                                    // New rows are marked 'N' in New_Mapping.
                                    strSQL1 += ",'N'";
                                }
                                if (oConn.ColumnExists("RM_Group_Details", "Mapping_Date"))
                                {
                                    // DBServerDateFunction output is used unquoted, as in the
                                    // audit inserts, so the column receives a computed date.
                                    strSQL1 = strSQL1 + "," + DB_Com_Methods.DBServerDateFunction();
                                }
                                if (oConn.ColumnExists("RM_Group_Details", "Mapping_By"))
                                {
                                    strSQL1 = strSQL1 + ",'" + EscapeSqlValue(strAPUser) + "'";
                                }
                            }
                            strSQL1 += ") ";

                            // The key is written back into the caller's array element, so the
                            // audit trail below and the caller both see the assigned RM_Key.
                            I_udtRMGroup[i].RM_Key = "R" + max;

                            // The audit row is written first, and the group insert runs only if
                            // that succeeds. Both use oConn, so they share the transaction.
                            if (DB_RMGroup_AuditTrail(I_udtRMGroup[i], "I", intEntityId, strAPUser, strIPAddress, oConn))
                            {
                                if (oConn.ExecuteSQL(strSQL1))
                                {
                                    success = true;
                                }
                                else
                                {
                                    success = false;
                                }
                            }
                            else
                            {
                                success = false;
                            }
                        }
                        else
                        {
                            success = false;
                        }
                    }
                }

                // If this method owns the transaction, a false result rolls back every manager
                // inserted so far, including any earlier successful ones.
                if (success)
                {
                    if (blnTransStarted)
                    {
                        oConn.CommitTransaction(OnErrorAction.RollBack, true);
                    }
                    success2 = true;
                }
                else if (blnTransStarted)
                {
                    oConn.RollBackTransaction(true);
                }

            }

            catch (Exception ex)
            {
                if (blnTransStarted)
                {
                    oConn.RollBackTransaction(true);
                }
                throw new FaultException(ex.GetBaseException().Message);
            }
            return success2;
        }

        /// <summary>
        /// Turns any value into text for a single-quoted SQL literal by doubling each single quote.
        /// For example, O'Neil becomes O''Neil. A null value becomes an empty string, so the column
        /// receives '' rather than NULL.
        /// </summary>
        private static string EscapeSqlValue(object value)
        {
            return (Convert.ToString(value) ?? "").Replace("'", "''");
        }
    }
}
