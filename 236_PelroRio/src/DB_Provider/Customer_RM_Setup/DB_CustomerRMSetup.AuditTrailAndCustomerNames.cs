/*
 * Writes audit rows to RM_Customer_Group_Map_Log when RM-to-customer mappings are inserted,
 * updated or deleted. It also deletes selected mappings after logging each one, and lists the
 * customer groups and customers that can be mapped. The delete method selects the rows that match
 * its filters and hands each one to the audit method on its own open connection, so all the writes
 * share one transaction. The DELETE runs only after every audit insert succeeds. The audit method
 * begins and commits a transaction only when it is called without a connection. Every query method
 * keeps its connection in the class's oConn field and builds SQL text by concatenation.
 */
using System;
using System.Data;
using PelroRio.DataContracts.Customer_RM_Setup;
using System.Text;
using PelroRio.NDLib.Core.Com;
using PelroRio.SVCLib.Core.DB;
using PelroRio.DataContracts.Customer_Group_Mapping;
using PelroRio.SVCLib.Core.Com;
using PelroRio.SVCLib.Core.LSS;



namespace PelroRio.DB_Provider.Customer_RM_Setup
{
    public partial class DB_CustomerRMSetup
    {
        /// <summary>
        /// Writes the log rows for one mapping change, chosen by I_IUDType: "I" writes one
        /// new-image row ('N'), "U" writes the current table row as an old image ('O') and then the
        /// passed values as a new image ('N'), and "D" writes the passed values as an old image
        /// ('O'). EnableCustomerRMMapHistory adds MainRM_YN to the "I" and "D" rows and to the
        /// new-image row of "U". StoreIDFieldsInLRCMappingTables adds CustomerId and RM_Id to every
        /// row. Returns true only when the last insert reports success.
        /// </summary>
        public Boolean DB_RM_Customer_Group_Map_AuditTrail(RM_Map IA_CustomerMap, string I_strRMGroupName, string I_strCustomerName, string I_IUDType, string strAPUser, string strIPAddress, bool EnableCustomerRMMapHistory, bool StoreIDFieldsInLRCMappingTables, IFINIQDBAccess I_dbConn = null)
        {

            bool blnOperationSuccess = false;
            DataTable dtList;
            long lngMaxSequenceId = 0;
            string strSQL = null;
            string strSQLMain = null;
            bool IsIdentity = false;
            bool blnTranStrated = false;
            string strSQLAudit = "";
            try
            {

                // When the caller passes a connection, this method neither begins, commits nor
                // rolls back, so the caller's transaction decides whether the log rows are kept.
                if (I_dbConn != null)
                {
                    blnTranStrated = false;
                    oConn = I_dbConn;
                }
                else
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                    blnTranStrated = true;
                }

                if (blnTranStrated)
                {
                    oConn.BeginTransaction(OnErrorAction.RollBack);
                }

                // When Audit_Id is not an identity column, the value is taken from
                // DB_Com_Methods.GetNextValue and written explicitly. The column is then listed
                // first, and each VALUES list must start with that number.
                if (oConn.IsIdentitySet("RM_Customer_Group_Map_Log", "Audit_Id"))
                {
                    IsIdentity = true;
                }
                else
                {
                    IsIdentity = false;
                }

                // Inserts always start a sequence at 1. Updates and deletes take the highest
                // Sequence_Id already logged for the RM group and add one. For example, a stored
                // maximum of 4 gives 5. The later branches compare I_IUDType without trimming, so
                // a padded code such as "I " gets a sequence here but matches none of the
                // statement branches below.
                if (I_IUDType.Trim() == "I")
                {
                    lngMaxSequenceId = 1;
                }
                else if (I_IUDType.Trim() == "U" | I_IUDType.Trim() == "D")
                {
                    strSQL = "SELECT MAX(Sequence_Id) AS 'Cnt' FROM " + PELRORIO_DBN.Instance().DefinitionDBName + "..RM_Customer_Group_Map_Log " + DB_Com_Methods.WNLC() + " WHERE RM_Group_Name ='" + FixText(I_strRMGroupName.Trim()) + "'";
                    dtList = oConn.GetDataTable(strSQL);
                    if (dtList.Rows.Count != 0)
                    {
                        // MAX returns NULL when the group has no log rows yet, and that case, like
                        // a zero or negative maximum, restarts the sequence at 1.
                        if (Convert.IsDBNull(dtList.Rows[0]["Cnt"]) || Convert.ToInt64(dtList.Rows[0]["Cnt"]) <= 0)
                        {
                            lngMaxSequenceId = 1;
                        }
                        else
                        {
                            lngMaxSequenceId = Convert.ToInt64(dtList.Rows[0]["Cnt"]) + 1;
                        }
                    }
                }
                strSQLAudit = "";
                // This column list is shared by the insert and delete statements and by the
                // new-image statement of an update. The optional columns are appended in the same
                // order as the values added later: MainRM_YN, then CustomerId and RM_Id, then
                // EntityID. Changing the order on one side only shifts the values into the wrong
                // columns.
                strSQLMain = "INSERT INTO " + PELRORIO_DBN.Instance().DefinitionDBName + "..RM_Customer_Group_Map_Log WITH (ROWLOCK)(";

                if (!IsIdentity)
                {
                    //Manual generation of Audit_Id while Audit_Id column is not having Identity property
                    strSQLMain += "Audit_Id ,";
                }
                strSQLMain += "RCM_Id, RM_Group_Name, Rel_Manager_Name, RM_GS_Type, Customer_GS_Type,Customer_Group_Name,Customer_Name,Access_Type,Valid_From,Valid_To,Created_By,Created_At,iudtype,audit_action_by,audit_action_at,audit_misc1,audit_misc2,audit_misc3,audit_misc4,audit_misc5,audit_Ip,old_new_flag,Sequence_Id";
                if (EnableCustomerRMMapHistory)
                {
                    strSQLMain += ",MainRM_YN";
                }
                if (StoreIDFieldsInLRCMappingTables)
                {
                    strSQLMain += ",CustomerId,RM_Id";
                }
                // The EntityID column is looked up at run time on every call, and each VALUES list
                // repeats the same check so that the column and value counts stay equal.
                if (oConn.ColumnExists("RM_Customer_Group_Map_Log", "EntityID"))
                {
                    strSQLMain += ",EntityID";
                }

                strSQLMain += ")";
                // new record inserted in audit log table
                if (I_IUDType == "I")
                {
                    // For a new mapping, Created_At comes from the server's getDate() rather than
                    // from the passed map, and the row is flagged 'N' as a new image.
                    strSQLAudit = strSQLMain + " VALUES (";
                    if (!IsIdentity)
                    {
                        strSQLAudit += DB_Com_Methods.GetNextValue(oConn, PELRORIO_DBN.Instance().DefinitionDBName + "..RM_Customer_Group_Map_Log", "Audit_Id").ToString() + ",";
                    }

                    strSQLAudit += "'" + FixText(IA_CustomerMap.RCM_Id) + "','" + FixText(IA_CustomerMap.RM_Group_Name) + "','" + Core_String.gFixSQLString(IA_CustomerMap.RM_Manager_Name) + "','" + FixText(IA_CustomerMap.RM_GS_Type) + "','" + FixText(IA_CustomerMap.Customer_GS_Type) + "','" + FixText(IA_CustomerMap.Customer_Group_Name) + "','" + Core_String.gFixSQLString(IA_CustomerMap.Customer_Name) + "','" + FixText(IA_CustomerMap.Access_Type) + "','" + FixText(IA_CustomerMap.Valid_From) + "','" + FixText(IA_CustomerMap.Valid_To) + "','" + FixText(IA_CustomerMap.Created_By) + "',getDate(),'I','" + FixText(strAPUser) + "', " + DB_Com_Methods.DBServerDateFunction() + ",'','','','','','" + FixText(strIPAddress) + "','N','" + lngMaxSequenceId.ToString() + "'";
                    if (EnableCustomerRMMapHistory)
                    {
                        strSQLAudit += ",'" + FixText(IA_CustomerMap.MainRM_YN) + "'";
                    }
                    if (StoreIDFieldsInLRCMappingTables)
                    {
                        strSQLAudit += ",'" + FixText(IA_CustomerMap.Customer_ID) + "'";
                        strSQLAudit += ",'" + FixText(IA_CustomerMap.RM_ID) + "'";
                    }
                    if (oConn.ColumnExists("RM_Customer_Group_Map_Log", "EntityID"))
                    {
                        strSQLAudit += ",'" + IA_CustomerMap.EntityID.ToString() + "'";
                    }
                    strSQLAudit += ")";

                }
                // while update the record  in RM_Customer_Group_Map table, first need to taken old record details to audit log table
                else if (I_IUDType == "U")
                {
                    // The update branch first copies the row as it now stands in
                    // RM_Customer_Group_Map into the log as an old image ('O'). This step reads
                    // the live table, so it must run before the caller changes that row, or the
                    // old image would hold the new values.
                    strSQLAudit = "INSERT INTO " + PELRORIO_DBN.Instance().DefinitionDBName + "..RM_Customer_Group_Map_Log WITH (ROWLOCK)(RCM_Id,RM_Group_Name,Rel_Manager_Name,RM_GS_Type,Customer_GS_Type,Customer_Group_Name,Customer_Name,Access_Type,Valid_From,Valid_To,Created_By,Created_At,";
                    if (!IsIdentity)
                    {
                        strSQLAudit += " Audit_ID,";
                    }
                    // MainRM_YN is always listed in this copy, whatever EnableCustomerRMMapHistory
                    // says, because the value is read from the mapping table itself.
                    strSQLAudit += "IUDType,Old_New_Flag,Audit_Action_By,Audit_Action_At,Sequence_Id,Audit_Ip,Audit_Misc1,Audit_Misc2,Audit_Misc3,Audit_Misc4,Audit_Misc5,MainRM_YN ";
                    if (StoreIDFieldsInLRCMappingTables)
                    {
                        strSQLAudit += ",CustomerId,RM_Id";
                    }
                    if (oConn.ColumnExists("RM_Customer_Group_Map_Log", "EntityID"))
                    {
                        strSQLAudit += ",EntityID";
                    }
                    strSQLAudit += ")";

                    strSQLAudit += " SELECT RCM_Id,RM_Group_Name,Rel_Manager_Name,RM_GS_Type,Customer_GS_Type,Customer_Group_Name,Customer_Name,Access_Type,Valid_From,Valid_To,Created_By,Created_At,";
                    if (!IsIdentity)
                    {
                        // GetNextValue runs once while the text is being built, so a single
                        // Audit_ID literal is written into the SELECT for whatever rows it
                        // returns.
                        strSQLAudit += DB_Com_Methods.GetNextValue(oConn, PELRORIO_DBN.Instance().DefinitionDBName + "..RM_Customer_Group_Map_Log", "Audit_ID").ToString() + " As Audit_ID,";
                    }
                    strSQLAudit += "'U' As IUDType,'O' As Old_New_Flag,'" + FixText(strAPUser) + "' As AuditActionBy, " + DB_Com_Methods.DBServerDateFunction() + " As AuditActionAt,'" + lngMaxSequenceId.ToString() + "' As SequenceId,'" + FixText(strIPAddress) + " '  As AuditIp,'' As AuditMisc1,'' As AuditMisc2,'' As AuditMisc3,'' As AuditMisc4,'' As AuditMisc5, MainRM_YN";
                    if (StoreIDFieldsInLRCMappingTables)
                    {
                        strSQLAudit += ",CustomerId,RM_Id";
                    }
                    if (oConn.ColumnExists("RM_Customer_Group_Map_Log", "EntityID"))
                    {
                        strSQLAudit += ",EntityID";
                    }

                    strSQLAudit +=
                        " FROM " + PELRORIO_DBN.Instance().DefinitionDBName + "..RM_Customer_Group_Map WITH(NOLOCK) " +
                        " WHERE RCM_Id = '" + FixText(IA_CustomerMap.RCM_Id) + "' AND RM_Group_Name='" + FixText(IA_CustomerMap.RM_Group_Name) + "'";

                    // When a customer name is given, the copy is narrowed to that customer's row.
                    // Without one, every row with this RCM_Id and group is copied.
                    if (!string.IsNullOrEmpty(I_strCustomerName))
                    {
                        strSQLAudit += " AND Customer_Name='" + Core_String.gFixSQLString(I_strCustomerName) + "'";
                    }

                    // The new-image statement is built only after the old-image copy reports
                    // success. Both rows carry the same Sequence_Id, which pairs them in the log.
                    if (oConn.ExecuteSQL(strSQLAudit))
                    {
                        strSQLAudit = "";
                        strSQLAudit = strSQLMain + " VALUES (";
                        if (!IsIdentity)
                        {
                            strSQLAudit += DB_Com_Methods.GetNextValue(oConn, PELRORIO_DBN.Instance().DefinitionDBName + "..RM_Customer_Group_Map_Log", "Audit_Id").ToString() + ",";
                        }

                        // Unlike the insert branch, Created_At here is taken from the passed map,
                        // and the row is flagged 'N' with action 'U'.
                        strSQLAudit += "'" + FixText(IA_CustomerMap.RCM_Id) + "','" + FixText(IA_CustomerMap.RM_Group_Name) + "','" + Core_String.gFixSQLString(IA_CustomerMap.RM_Manager_Name) + "','" + FixText(IA_CustomerMap.RM_GS_Type) + "','" + FixText(IA_CustomerMap.Customer_GS_Type) + "','" + FixText(IA_CustomerMap.Customer_Group_Name) + "','" + Core_String.gFixSQLString(IA_CustomerMap.Customer_Name) + "','" + FixText(IA_CustomerMap.Access_Type) + "','" + FixText(IA_CustomerMap.Valid_From) + "','" + FixText(IA_CustomerMap.Valid_To) + "','" + FixText(IA_CustomerMap.Created_By) + "','" + FixText(IA_CustomerMap.Created_At) + "','U','" + FixText(strAPUser) + "'," + DB_Com_Methods.DBServerDateFunction() + ",'','','','','','" + FixText(strIPAddress) + "','N','" + lngMaxSequenceId.ToString() + "'";
                        if (EnableCustomerRMMapHistory)
                        {
                            strSQLAudit += ",'" + FixText(IA_CustomerMap.MainRM_YN) + "'";
                        }
                        if (StoreIDFieldsInLRCMappingTables)
                        {
                            strSQLAudit += ",'" + FixText(IA_CustomerMap.Customer_ID) + "'";
                            strSQLAudit += ",'" + FixText(IA_CustomerMap.RM_ID) + "'";
                        }

                        if (oConn.ColumnExists("RM_Customer_Group_Map_Log", "EntityID"))
                        {
                            strSQLAudit += ",'" + IA_CustomerMap.EntityID.ToString() + "'";
                        }
                        strSQLAudit += ")";

                    }
                }
                // when deleting record mentioned information inserted in audit log table.
                else if (I_IUDType == "D")
                {
                    // A delete logs the passed values, not a fresh read of the table, as an old
                    // image ('O'). The caller must therefore fill the map from the row about to be
                    // removed, as DB_Update_DeleteSelected_Customer does.
                    strSQLAudit = "";
                    strSQLAudit = strSQLMain + " VALUES (";
                    if (!IsIdentity)
                    {
                        strSQLAudit += DB_Com_Methods.GetNextValue(oConn, PELRORIO_DBN.Instance().DefinitionDBName + "..RM_Customer_Group_Map_Log", "Audit_Id").ToString() + ",";
                    }
                    strSQLAudit += "'" + FixText(IA_CustomerMap.RCM_Id) + "','" + FixText(IA_CustomerMap.RM_Group_Name) + "','" + FixText(IA_CustomerMap.RM_Manager_Name) + "','" + FixText(IA_CustomerMap.RM_GS_Type) + "','" + FixText(IA_CustomerMap.Customer_GS_Type) + "','" + FixText(IA_CustomerMap.Customer_Group_Name) + "','" + FixText(IA_CustomerMap.Customer_Name) + "','" + FixText(IA_CustomerMap.Access_Type) + "','" + FixText(IA_CustomerMap.Valid_From) + "','" + FixText(IA_CustomerMap.Valid_To) + "','" + FixText(IA_CustomerMap.Created_By) + "','" + FixText(IA_CustomerMap.Created_At) + "','D','" + FixText(strAPUser) + "', " + DB_Com_Methods.DBServerDateFunction() + ",'','','','','','" + FixText(strIPAddress) + "','O','" + lngMaxSequenceId.ToString() + "'";

                    if (EnableCustomerRMMapHistory)
                    {
                        strSQLAudit += ",'" + FixText(IA_CustomerMap.MainRM_YN) + "'";
                    }
                    if (StoreIDFieldsInLRCMappingTables)
                    {
                        strSQLAudit += ",'" + FixText(IA_CustomerMap.Customer_ID) + "'";
                        strSQLAudit += ",'" + FixText(IA_CustomerMap.RM_ID) + "'";
                    }

                    if (oConn.ColumnExists("RM_Customer_Group_Map_Log", "EntityID"))
                    {
                        strSQLAudit += ",'" + IA_CustomerMap.EntityID.ToString() + "'";
                    }
                    strSQLAudit += ")";
                }

                // The one statement still held in strSQLAudit runs here. For an update, that is
                // the new-image insert. The method commits only when it opened the transaction
                // itself.
                if (oConn.ExecuteSQL(strSQLAudit))
                {
                    if (blnTranStrated)
                    {
                        oConn.CommitTransaction(OnErrorAction.RollBack, true);
                    }
                    blnOperationSuccess = true;
                }
                else
                {
                    if (blnTranStrated)
                    {
                        oConn.RollBackTransaction(true);
                    }

                }

                return blnOperationSuccess;
            }
            catch (Exception ex)
            {
                // Only a transaction this method began is rolled back. The exception is rethrown,
                // so a caller that passed its own connection must roll back itself.
                if (blnTranStrated)
                {
                    oConn.RollBackTransaction(true);
                }

                throw ex;
            }

        }

        /// <summary>
        /// Deletes mappings of one RM group, narrowed by the optional customer group, RM name and
        /// customer filters in oInput. Each matching row is logged as a 'D' audit entry before the
        /// DELETE runs, all inside one transaction opened here. Returns true only when every audit
        /// insert and the delete succeed.
        /// </summary>
        public bool DB_Update_DeleteSelected_Customer(RM_Customer_Group_Map_Data oInput, Int64 I_EntityId)
        {
            bool blnOperationSuccess = false;
            string strSQL = "";
            string strSQLSel = null;
            RM_Map oRM_Customer_Group_Map = new RM_Map();
            DataTable dtListSel;
            bool blnAudit = false;
            bool blnEnableMM = false;
            bool blnEnableCustomerRMMapHistory = false;
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                oConn.BeginTransaction(OnErrorAction.RollBack);
                // Both flags are read once for the entity and passed on to the audit method for
                // each row.
                blnEnableMM = PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("StoreIDFieldsInLRCMappingTables", I_EntityId);
                blnEnableCustomerRMMapHistory = PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("EnableCustomerRMMapHistory", I_EntityId);
                strSQLSel = "";
                strSQLSel += "SELECT RCM_Id,RM_Group_Name,Rel_Manager_Name,RM_GS_Type,Customer_Group_Name,Customer_GS_Type ";
                if (!PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("StoreIDFieldsInLRCMappingTables", I_EntityId))
                {
                    strSQLSel += ",Customer_Name ";
                }
                else
                {
                    strSQLSel += ",Customer_Name ";
                }
                strSQLSel += ",Created_At , Created_By, Valid_From,Valid_To";
                // These string checks accept only the exact values "Y" or "YES". When they hold,
                // the SELECT fetches CustomerId and RM_Id, and MainRM_YN when history is on, so
                // the audit rows can be filled.
                if (PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("StoreIDFieldsInLRCMappingTables", I_EntityId) == "Y"
                    || PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("StoreIDFieldsInLRCMappingTables", I_EntityId) == "YES")
                {
                    strSQLSel += " ,CustomerId,RM_Id";
                }
                if (PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("EnableCustomerRMMapHistory", I_EntityId) == "Y"
                   || PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("EnableCustomerRMMapHistory", I_EntityId) == "YES")
                {
                    strSQLSel += " ,MainRM_YN";
                }

                // Where the table has an EntityId column, the SELECT reads it, and both the SELECT
                // and the DELETE are limited to the given entity.
                if (oConn.ColumnExists(PELRORIO_DBN.Instance().DefinitionDBName, "RM_Customer_Group_Map", "EntityId"))
                {
                    strSQLSel += " ,EntityID  ";
                }

                // The DELETE and the audit SELECT are built side by side with the same WHERE
                // clauses, so the rows logged are the rows removed. A filter added to only one of
                // them would break that match.
                strSQL = "DELETE FROM " + PELRORIO_DBN.Instance().DefinitionDBName + "..RM_Customer_Group_Map " +
                    " WHERE RM_Group_Name ='" + Core_String.gFixSQLString(oInput.RM_Group_Name) + "' ";

                if (oConn.ColumnExists(PELRORIO_DBN.Instance().DefinitionDBName, "RM_Customer_Group_Map", "EntityId"))
                {
                    strSQL += " AND EntityId = '" + I_EntityId.ToString() + "' ";
                }

                strSQLSel += " FROM RM_Customer_Group_Map WITH(NOLOCK) "
                + " WHERE RM_Group_Name ='" + Core_String.gFixSQLString(oInput.RM_Group_Name) + "' ";

                if (oConn.ColumnExists(PELRORIO_DBN.Instance().DefinitionDBName, "RM_Customer_Group_Map", "EntityId"))
                {
                    strSQLSel += " AND EntityId = '" + I_EntityId.ToString() + "' ";
                }

                // Each optional filter is applied only when its input is non-empty. Leaving all of
                // them empty deletes every mapping of the RM group for the entity.
                if (!string.IsNullOrEmpty(oInput.Customer_Group_Name))
                {

                    strSQL += " and Customer_Group_Name = '" + Core_String.gFixSQLString(oInput.Customer_Group_Name) + "'";
                    strSQLSel += " and Customer_Group_Name = '" + Core_String.gFixSQLString(oInput.Customer_Group_Name) + "'";

                }
                if (!string.IsNullOrEmpty(oInput.Rel_Manager_Name))
                {
                    // The stored manager name is trimmed before the comparison, but the input is
                    // not, so a padded input value will not match.
                    strSQL += " and LTRIM(RTRIM(Rel_Manager_Name)) = '" + Core_String.gFixSQLString(oInput.Rel_Manager_Name) + "'";
                    strSQLSel += " and LTRIM(RTRIM(Rel_Manager_Name)) = '" + Core_String.gFixSQLString(oInput.Rel_Manager_Name) + "'";

                }


                // Without ID storage, rows are filtered by customer name. With it, they are
                // filtered by CustomerId instead, and any Customer_Name in oInput is ignored.
                if (!PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("StoreIDFieldsInLRCMappingTables", I_EntityId))
                {
                    if (!string.IsNullOrEmpty(oInput.Customer_Name))
                    {
                        strSQL += " and Customer_Name = '" + Core_String.gFixSQLString(oInput.Customer_Name) + "'";
                        strSQLSel += " and Customer_Name = '" + Core_String.gFixSQLString(oInput.Customer_Name) + "'";

                    }
                }
                else if (!string.IsNullOrEmpty(oInput.CustomerId.ToString()))
                {
                    // A CustomerId whose text is "0" adds no customer filter. For example,
                    // CustomerId 0 with a group name removes every customer under that RM group.
                    if (oInput.CustomerId.ToString() != "0")
                    {
                        strSQL += " and CustomerID = '" + oInput.CustomerId.ToString() + "'";
                        strSQLSel += " and CustomerID = '" + oInput.CustomerId.ToString() + "'";
                    }
                }


                dtListSel = oConn.GetDataTable(strSQLSel);

                if (dtListSel.Rows.Count > 0)
                {
                    // One RM_Map object is reused for every row. Each field is overwritten on each
                    // pass, so values set only under a config condition follow the same condition
                    // for every row.
                    foreach (DataRow drow in dtListSel.Rows)
                    {
                        oRM_Customer_Group_Map.RCM_Id = drow["RCM_Id"].ToString();
                        oRM_Customer_Group_Map.RM_Group_Name = Convert.ToString(DB_Com_Methods.Get_Record_Value(drow, "RM_Group_Name"));
                        oRM_Customer_Group_Map.RM_GS_Type = Convert.ToString(DB_Com_Methods.Get_Record_Value(drow, "RM_GS_Type"));
                        oRM_Customer_Group_Map.RM_Manager_Name = Convert.ToString(DB_Com_Methods.Get_Record_Value(drow, "Rel_Manager_Name"));
                        if (PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("StoreIDFieldsInLRCMappingTables", I_EntityId) == "Y"
                            || PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("StoreIDFieldsInLRCMappingTables", I_EntityId) == "YES")
                        {
                            oRM_Customer_Group_Map.Customer_ID = Convert.ToString(DB_Com_Methods.Get_Record_Value(drow, "CustomerId"));
                            oRM_Customer_Group_Map.RM_ID = Convert.ToString(DB_Com_Methods.Get_Record_Value(drow, "RM_Id"));
                        }
                        if (PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("EnableCustomerRMMapHistory", I_EntityId) == "Y"
                            || PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("EnableCustomerRMMapHistory", I_EntityId) == "YES")
                        {
                            // The selected MainRM_YN column is not read back. The audit row for
                            // each deleted mapping always records "N".
                            oRM_Customer_Group_Map.MainRM_YN = "N";
                        }
                        oRM_Customer_Group_Map.Customer_Group_Name = Convert.ToString(DB_Com_Methods.Get_Record_Value(drow, "Customer_Group_Name"));
                        oRM_Customer_Group_Map.Customer_GS_Type = Convert.ToString(DB_Com_Methods.Get_Record_Value(drow, "Customer_GS_Type"));

                        if (!PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("StoreIDFieldsInLRCMappingTables", I_EntityId))
                        {
                            oRM_Customer_Group_Map.Customer_Name = Convert.ToString(DB_Com_Methods.Get_Record_Value(drow, "Customer_Name"));
                        }
                        else
                        {
                            oRM_Customer_Group_Map.Customer_Name = Convert.ToString(DB_Com_Methods.Get_Record_Value(drow, "Customer_Name"));
                        }

                        oRM_Customer_Group_Map.Access_Type = Convert.ToString(DB_Com_Methods.Get_Record_Value(drow, "Access_Type"));
                        // Empty date values stay empty strings. Other dates are converted and then
                        // formatted with Core_Date, date and time for Created_At and date only for
                        // the validity range.
                        oRM_Customer_Group_Map.Created_At = (Convert.ToString(DB_Com_Methods.Get_Record_Value(drow, "Created_At")) == "") ? "" : Core_Date.PelroRioDateTime(Convert.ToDateTime(DB_Com_Methods.Get_Record_Value(drow, "Created_At")));
                        oRM_Customer_Group_Map.Created_By = Convert.ToString(DB_Com_Methods.Get_Record_Value(drow, "Created_By"));
                        oRM_Customer_Group_Map.Valid_From = (Convert.ToString(DB_Com_Methods.Get_Record_Value(drow, "Valid_From")) == "") ? "" : Core_Date.PelroRioDate(Convert.ToDateTime(DB_Com_Methods.Get_Record_Value(drow, "Valid_From")));
                        oRM_Customer_Group_Map.Valid_To = (Convert.ToString(DB_Com_Methods.Get_Record_Value(drow, "Valid_To")) == "") ? "" : Core_Date.PelroRioDate(Convert.ToDateTime(DB_Com_Methods.Get_Record_Value(drow, "Valid_To")));
                        oRM_Customer_Group_Map.EntityID = Convert.ToInt64(DB_Com_Methods.Get_Record_Value(drow, "EntityID"));
                        // Passing oConn makes the audit method join this transaction and leave
                        // commit and rollback to this method. The first audit failure stops the
                        // loop.
                        if (DB_RM_Customer_Group_Map_AuditTrail(oRM_Customer_Group_Map, oRM_Customer_Group_Map.RM_Group_Name, oRM_Customer_Group_Map.Customer_Name, "D", oInput.UserID, oInput.IPAddress, blnEnableCustomerRMMapHistory, blnEnableMM, oConn))
                        {
                            blnAudit = true;
                        }
                        else
                        {
                            blnAudit = false;
                            break;
                        }
                    }
                }

                // blnAudit stays false when the SELECT returns no rows. In that case the
                // transaction is rolled back and the DELETE never runs, so a filter that matches
                // nothing returns false.
                if (blnAudit)
                {
                    // The commit and the true result happen only when the delete statement itself
                    // reports success.
                    if (oConn.ExecuteSQL(strSQL))
                    {
                        oConn.CommitTransaction(OnErrorAction.RollBack, true);
                        blnOperationSuccess = true;
                    }
                }
                else
                {
                    oConn.RollBackTransaction(true);
                    blnOperationSuccess = false;
                }
            }
            catch (Exception ex)
            {
                // Any exception from the SELECT, an audit insert or the delete rolls back the
                // whole transaction before it is rethrown.
                oConn.RollBackTransaction(true);
                blnOperationSuccess = false;
                throw ex;
            }

            return blnOperationSuccess;
        }

        /// <summary>
        /// Returns one list of mapping candidates for an entity: customer groups with an empty
        /// Customer_Name. The list is joined, depending on EnableGroupBasedMapping, either by
        /// segment groups that are missing from CustomerGroup or by individual ungrouped customers
        /// with an empty Customer_Group_Name.
        /// </summary>
        public DataTable DB_Get_All_GS_Customer_Names_For_Mapping(int lngEntityId)
        {
            try
            {
                SQL = new StringBuilder();

                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);


                // The first part lists groups from CustomerGroup that also appear in the entity's
                // Customer_Segment.
                SQL.AppendLine("SELECT DISTINCT CustomerGroup as Customer_Group_Name,'' as Customer_Name ");
                if (PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("StoreIDFieldsInLRCMappingTables", lngEntityId) == "Y"
                    || PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("StoreIDFieldsInLRCMappingTables", lngEntityId) == "YES")
                {
                    // Every part of the UNION adds a CustomerID column under the same flag check,
                    // so all the parts return the same number of columns. Group rows carry an
                    // empty CustomerID.
                    SQL.AppendLine(", '' AS CustomerID ");
                }
                SQL.AppendLine(" FROM " + PELRORIO_DBN.Instance().DCDDBName + "..CustomerGroup CG" +
                " Where  CustomerGroup IN (SELECT" +
                " Group_Name FROM " + PELRORIO_DBN.Instance().CustomerDbName + "..Customer_Segment" +
                "            WHERE CS_Entity_Id = " + lngEntityId);

                // When DisableMMCustomerToRMMapping is "Y" or "YES", segments whose Misc3 is '1'
                // are left out of the group list. A NULL Misc3 counts as allowed.
                if (PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("DisableMMCustomerToRMMapping", lngEntityId) == "Y"
                    || PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("DisableMMCustomerToRMMapping", lngEntityId) == "YES")
                {
                    SQL.AppendLine(" AND ISNULL(Misc3,'') <> '1' ");
                }
                SQL.AppendLine("  )");
                // Exactly one of this branch and the next one is added, because the second tests
                // the opposite of this condition.
                if (PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("EnableGroupBasedMapping", lngEntityId) == "Y"
                    || PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("EnableGroupBasedMapping", lngEntityId) == "YES")
                {
                    SQL.AppendLine(" Union ");
                    SQL.AppendLine(" SELECT DISTINCT Group_Name  as Customer_Group_Name,'' as Customer_Name");
                    if (PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("StoreIDFieldsInLRCMappingTables", lngEntityId) == "Y"
                    || PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("StoreIDFieldsInLRCMappingTables", lngEntityId) == "YES")
                    {
                        SQL.AppendLine(", '' AS CustomerID ");
                    }
                    SQL.AppendLine(" FROM " + PELRORIO_DBN.Instance().CustomerDbName + "..Customer_Segment ");
                    SQL.AppendLine(" WHERE ");
                    SQL.AppendLine(" Group_Name" +
                    " NOT IN (SELECT" +
                    " CustomerGroup FROM " + PELRORIO_DBN.Instance().DCDDBName + "..CustomerGroup )");
                    SQL.AppendLine(" AND CS_Entity_Id = " + lngEntityId);
                }

                // Without group-based mapping, the list also holds customers of the entity who
                // belong to none of its groups and whose CustomerActivationFlag and DisabledFlag
                // are both '0'.
                if (!(PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("EnableGroupBasedMapping", lngEntityId) == "Y")
                    && !(PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("EnableGroupBasedMapping", lngEntityId) == "YES"))
                {
                    SQL.AppendLine(" Union ");
                    SQL.AppendLine(" SELECT '' AS Customer_Group_Name, CustomerName AS Customer_Name ");
                    if (PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("StoreIDFieldsInLRCMappingTables", lngEntityId) == "Y"
                    || PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("StoreIDFieldsInLRCMappingTables", lngEntityId) == "YES")
                    {
                        SQL.AppendLine(", CustomerID ");
                    }
                    SQL.AppendLine(" FROM " + PELRORIO_DBN.Instance().CustomerDbName + "..CustomerDetails WHERE " +
                    "CustomerID NOT IN(SELECT CustomerID From " +
                    PELRORIO_DBN.Instance().DCDDBName + "..CustomerGroup CG," + PELRORIO_DBN.Instance().CustomerDbName + "..Customer_Segment CS " +
                    "          WHERE Group_Name = CustomerGroup  AND CS_Entity_Id=" + lngEntityId + " ) AND CustomerActivationFlag='0' AND DisabledFlag='0' AND Customer_Entity_Id =" + lngEntityId);
                }
                SQL.AppendLine(" Order By CustomerGroup, Customer_Name");
                return oConn.GetDataTable(SQL.ToString());
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Lists customers who belong to no customer group and are not yet mapped directly to this
        /// RM group and RM name. A direct mapping here is a row with an empty or NULL
        /// Customer_Group_Name and Access_Type 'Y'. An lngEntityId of zero or less drops both
        /// entity filters and searches every entity.
        /// </summary>
        public DataTable DB_Get_CustomerNames_For_Mapping(string I_strRMGroup, string I_strRMName, long lngEntityId)
        {
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);

                SQL = new StringBuilder();
                SQL.AppendLine("SELECT CustomerId,CustomerName");
                SQL.AppendLine("FROM " + PELRORIO_DBN.Instance().CustomerDbName + "..CustomerDetails");
                SQL.AppendLine("Where CustomerId");
                SQL.AppendLine("NOT IN(SELECT CustomerID");
                SQL.AppendLine("       From " + PELRORIO_DBN.Instance().DCDDBName + "..CustomerGroup CG," + PELRORIO_DBN.Instance().CustomerDbName + "..Customer_Segment CS");
                SQL.AppendLine("       WHERE Group_Name = CustomerGroup");
                // With a positive entity, only that entity's segments count as group membership,
                // so a customer who is grouped only under another entity is still listed.
                if (lngEntityId > 0)
                {
                    SQL.AppendLine("           AND CS_Entity_Id= " + lngEntityId);
                }
                SQL.AppendLine(")");
                SQL.AppendLine("AND CustomerName NOT IN(SELECT Customer_Name FROM " + PELRORIO_DBN.Instance().DefinitionDBName + "..RM_Customer_Group_Map WITH(NOLOCK)");
                SQL.AppendLine("               where RM_Group_Name = '" + Core_String.gFixSQLString(I_strRMGroup) + "'");
                // The stored manager name is trimmed before the comparison, while the input is
                // compared as passed.
                SQL.AppendLine("               AND LTRIM(RTRIM(Rel_Manager_Name)) = '" + Core_String.gFixSQLString(I_strRMName) + "'");
                SQL.AppendLine("               AND (Customer_Group_Name = '' oR Customer_Group_Name IS NULL) AND Access_Type='Y')");
                SQL.AppendLine("AND CustomerActivationFlag='0'");
                SQL.AppendLine("AND DisabledFlag='0'");
                if (lngEntityId > 0)
                {
                    SQL.AppendLine("AND Customer_Entity_Id =" + lngEntityId);
                }
                SQL.AppendLine(" Order By CustomerName");
                return oConn.GetDataTable(SQL.ToString());
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Turns a null into an empty string and passes any other value through
        /// Core_String.gFixSQLString. A missing map field is therefore written as '' instead of
        /// failing while the SQL text is built.
        /// </summary>
        private static string FixText(string value)
        {
            return value == null ? string.Empty : Core_String.gFixSQLString(value);
        }
    }
}
