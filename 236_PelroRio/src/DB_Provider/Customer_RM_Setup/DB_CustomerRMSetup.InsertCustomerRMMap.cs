/*
 * Saves relationship-manager-to-customer mappings in the RM_Customer_Group_Map table of the
 * definition database, or deletes an RM group's mappings when an empty array is passed.
 * DB_Insert_CustomerRM_Map runs a duplicate-check SELECT for each incoming entry and then does one
 * of these: inserts the entry (SQL from Get_RCMappingInsertSQL), updates an existing row, deletes
 * matching group-based rows and re-inserts, or leaves the row alone. Along the way it may call
 * DB_RM_Customer_Group_Map_AuditTrail. Four entity-level flags, read at the start, shape the
 * queries and the INSERT column list. Both methods work through the class-level oConn field, so
 * the insert builder relies on the caller having set oConn first; every text value is written into
 * SQL as a quoted literal with single quotes doubled by EscapeSql.
 */
using System;
using PelroRio.DataContracts.Customer_RM_Setup;
using PelroRio.SVCLib.Core.DB;
using PelroRio.SVCLib.Core.LSS;
using System.Data;
using PelroRio.DataContracts.Customer_Group_Mapping;
using PelroRio.NDLib.Core.Com;

namespace PelroRio.DB_Provider.Customer_RM_Setup
{
    public partial class DB_CustomerRMSetup
    {
       /// <summary>
       /// Returns true when the entries were written, and committed if this method opened the
       /// transaction. Returns false after a failed statement, rolling back a transaction it owns.
       /// Exceptions from any step reach the caller. When I_dbConn is supplied, the caller owns the
       /// transaction and must commit or roll back itself. IA_CustomerMap must not be null because
       /// its Length is read; in the empty-array case the same applies to oInput.Rel_Manager_Name.
       /// </summary>
       public Boolean DB_Insert_CustomerRM_Map(RM_Map[] IA_CustomerMap, RM_Customer_Group_Map_Data oInput, Int64 I_EntityId, IFINIQDBAccess I_dbConn = null)
        {
            Boolean blnRetVal = false;
            // Parent/child group lookup for the current entry's RM group. It is refreshed per
            // entry only in group-based mode and is read again when the DELETE is built.
            ParentChildRMGroup objRMGroups = new ParentChildRMGroup();
            string strSubSQL;
            DataTable dtCustomerId = null;
            // Set per entry in history mode when the customer is already mapped to a different RM
            // name, and also by the MainRM_YN 'N' branch. When it is true and history mode is on,
            // other RMs' rows for the customer are demoted to MainRM_YN='N' before the entry's own
            // statement runs.
            Boolean blnUpdateMainRM = false;
            Boolean blnAlreadyMapped = false;
            // Outcome flag for the batch. Success paths set it true; a failed statement sets it
            // false and breaks out of the loop. After the loop it decides commit versus rollback.
            Boolean boolRMUpdated = false;
            Int64 m;
            // "I" for an insert, "U" for an update of an existing row, empty when the entry needs
            // no write.
            string strAuditType = "";
            DataTable oDTCheckDuplicate = null;
            // True only when this method created its own connection and so owns the
            // BeginTransaction, Commit and Rollback calls.
            Boolean createTransaction = false;
            string sRetComment = string.Empty;
            DataTable odt;
            // Whether the key column is an identity column. It is read once per call and passed to
            // every insert built in the loop.
            bool blnRetStatus;
            string strSQL = null;
			bool blnCustNameRelatedTreasury = false;
            bool blnEnableCustomerRMMapHistory = false;
            bool blnStoreIDFieldsInLRCMappingTables =false;
            bool blnInsertAuditTrailForAutoLRCMapping = false;
            try
            {
                // A caller-supplied accessor is stored in the shared oConn field and used as is,
                // so its transaction stays under the caller's control.
                if (I_dbConn != null)
                {
                    createTransaction = false;
                    oConn = I_dbConn;
                }
                else
                {
                    // Otherwise a new accessor for the definition database is placed in oConn, and
                    // this method opens and ends the transaction itself.
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                    createTransaction = true;
                }

                if (createTransaction == true)
                {
                    oConn.BeginTransaction();
                }
                // The four switches are read once per call. Group-based mapping changes the
                // duplicate check and allows delete-then-insert. History mode keeps a main RM per
                // customer through MainRM_YN. ID storage adds CustomerId and RM_Id to inserts. The
                // audit flag turns on the audit-trail calls.
                blnCustNameRelatedTreasury = PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("EnableGroupBasedMapping", I_EntityId);
                blnEnableCustomerRMMapHistory = PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("EnableCustomerRMMapHistory", I_EntityId);
                blnStoreIDFieldsInLRCMappingTables = PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("StoreIDFieldsInLRCMappingTables", I_EntityId);
                blnInsertAuditTrailForAutoLRCMapping = PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("InsertAuditTrailForAutoLRCMapping", I_EntityId);

                // An empty array takes the else branch at the end, which deletes the group's
                // existing mappings instead of inserting anything.
                if (IA_CustomerMap.Length > 0)
                {
                    // Asked on a separate accessor from the factory, not on oConn. When true,
                    // RCM_Id is an identity column and Get_RCMappingInsertSQL leaves it out;
                    // otherwise the builder supplies the next value itself.
                    blnRetStatus = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName).IsIdentitySet("RM_Customer_Group_Map", "RCM_Id");
                    // The index runs from 0 to Length-2, so the final array element is not
                    // visited. An array of length 1 runs no iterations, leaves boolRMUpdated false
                    // and returns false.
                    for (m = 0; m <= IA_CustomerMap.Length - 2; m++)
                    {
                        // A null entry ends the whole call early. Work done for earlier entries is
                        // committed when the transaction is owned, true is returned, and later
                        // entries are not looked at.
                        if (IA_CustomerMap[m] == null)
                        {
                            if (createTransaction == true)
                            {
                                oConn.CommitTransaction();
                            }
                            return true;
                        }
                        // Group-based duplicate check: rows for the same RM group and customer
                        // group, narrowed by the pair of the entry's RM_GS_Type and
                        // Customer_GS_Type. Each is tested against "G" and "S" below; any other
                        // value adds no narrowing condition.
                        if (blnCustNameRelatedTreasury == true)
                        {
                            strSQL = "SELECT RCM_Id,Customer_Name,Access_Type FROM " + PELRORIO_DBN.Instance().DefinitionDBName + "..RM_Customer_Group_Map WITH (NOLOCK) ";
                            strSQL = strSQL + " WHERE ";
                            // Looked up before the clause is finished because a parent or child
                            // group can widen the match through an OR clause below.
                            objRMGroups = DB_Get_ParentRMGroup_Of_RMGroup(IA_CustomerMap[m].RM_Group_Name, Convert.ToString(I_EntityId));
                            strSQL = strSQL + "(";
                            strSQL = strSQL + " RM_Group_Name = '" + EscapeSql(IA_CustomerMap[m].RM_Group_Name) + "' ";
                            strSQL = strSQL + " AND Customer_Group_Name = '" + EscapeSql(IA_CustomerMap[m].Customer_Group_Name) + "' ";

                            // The four type pairs are tested with non-short-circuit & and exclude
                            // one another, so at most one block adds conditions. For G/S, the
                            // existing row must have RM_GS_Type 'S' and the same customer name.
                            if (IA_CustomerMap[m].RM_GS_Type == "G" & IA_CustomerMap[m].Customer_GS_Type == "S")
                            {
                                strSQL = strSQL + " AND RM_GS_Type='S'";
                                strSQL = strSQL + " AND Customer_Name = '" + EscapeSql(IA_CustomerMap[m].Customer_Name) + "'";
                            }
                            // For G/G the added condition holds for any row where either type
                            // column is 'S' or 'G'. In effect, G/G matches on RM group and
                            // customer group alone.
                            if (IA_CustomerMap[m].RM_GS_Type == "G" & IA_CustomerMap[m].Customer_GS_Type == "G")
                            {
                                strSQL = strSQL + " AND ((Customer_GS_Type='S' OR RM_GS_Type = 'S') ";
                                strSQL = strSQL + " OR (Customer_GS_Type='G' OR RM_GS_Type = 'G')) ";
                            }
                            // S/S requires the same customer name and the same RM name.
                            if (IA_CustomerMap[m].RM_GS_Type == "S" & IA_CustomerMap[m].Customer_GS_Type == "S")
                            {
                                strSQL = strSQL + " AND Customer_Name = '" + EscapeSql(IA_CustomerMap[m].Customer_Name) + "'";
                                strSQL = strSQL + " AND Rel_manager_Name = '" + EscapeSql(IA_CustomerMap[m].RM_Manager_Name) + "'";
                            }
                            // S/G matches rows where both types are 'G'. It also matches rows of
                            // this RM name whose RM type is 'S' and whose customer type is 'G' or
                            // 'S'.
                            if (IA_CustomerMap[m].RM_GS_Type == "S" & IA_CustomerMap[m].Customer_GS_Type == "G")
                            {
                                strSQL = strSQL + " AND ((RM_GS_Type='G'";
                                strSQL = strSQL + " AND Customer_GS_Type = 'G')";
                                strSQL = strSQL + " OR (Customer_GS_Type='G' AND (RM_GS_Type = 'S' AND Rel_manager_Name = '" + EscapeSql(IA_CustomerMap[m].RM_Manager_Name) + "')) ";
                                strSQL = strSQL + " OR (Customer_GS_Type='S' AND (RM_GS_Type = 'S' AND Rel_manager_Name = '" + EscapeSql(IA_CustomerMap[m].RM_Manager_Name) + "')) ";
                                strSQL = strSQL + ")";
                            }

                            // Closes the parenthesised main condition so the optional OR clause
                            // below stands as a separate alternative.
                            strSQL = strSQL + " ) ";

                            // Widens the check only for an RM entry of type "G" that has a parent
                            // or child group. The parent group is used when present, else the
                            // child group. Rows of that related group with the same customer group
                            // then also count as duplicates.
                            if (((objRMGroups.ParentGroup != null & objRMGroups.ParentGroup != "") | (objRMGroups.ChildGroup != null & objRMGroups.ChildGroup != "")) & IA_CustomerMap[m].RM_GS_Type == "G")
                            {
                                strSQL = strSQL + " OR (";
                                if (!string.IsNullOrEmpty(objRMGroups.ParentGroup))
                                {
                                    strSQL = strSQL + " (RM_Group_Name = '" + EscapeSql(objRMGroups.ParentGroup) + "') ";

                                    if (IA_CustomerMap[m].RM_GS_Type == "S")
                                    {
                                        strSQL = strSQL + " AND (RM_GS_Type = 'G') ";
                                    }
                                }
                                else if (!string.IsNullOrEmpty(objRMGroups.ChildGroup) & IA_CustomerMap[m].RM_GS_Type == "G")
                                {
                                    strSQL = strSQL + " (RM_Group_Name = '" + EscapeSql(objRMGroups.ChildGroup) + "') ";
                                }
                                strSQL = strSQL + " AND Customer_Group_Name = '" + EscapeSql(IA_CustomerMap[m].Customer_Group_Name) + "' ";

                                if (IA_CustomerMap[m].RM_GS_Type == "G" & IA_CustomerMap[m].Customer_GS_Type == "S")
                                {
                                    // The unbraced if governs only the if/else that follows, so
                                    // the Customer_Name condition after it is appended in every
                                    // G/S case. The inner test holds only when there is no child
                                    // group; the enclosing check then guarantees a parent group,
                                    // so the 'G' branch is taken.
                                    if (!(!string.IsNullOrEmpty(objRMGroups.ChildGroup) & IA_CustomerMap[m].RM_GS_Type == "G"))

                                        if (!string.IsNullOrEmpty(objRMGroups.ParentGroup))
                                        {
                                            strSQL = strSQL + " AND RM_GS_Type='G'";
                                        }
                                        else
                                        {
                                            strSQL = strSQL + " AND RM_GS_Type='S'";
                                        }


                                    strSQL = strSQL + " AND Customer_Name = '" + EscapeSql(IA_CustomerMap[m].Customer_Name) + "'";
                                }
                                // With a parent group, only that group's rows with RM type 'G'
                                // count. Otherwise the same always-true type test as the main G/G
                                // clause is used.
                                if (IA_CustomerMap[m].RM_GS_Type == "G" & IA_CustomerMap[m].Customer_GS_Type == "G")
                                {
                                    if (!string.IsNullOrEmpty(objRMGroups.ParentGroup))
                                    {
                                        strSQL = strSQL + " AND (RM_GS_Type = 'G') ";
                                    }
                                    else
                                    {
                                        strSQL = strSQL + " AND ((Customer_GS_Type='S' OR RM_GS_Type = 'S') ";
                                        strSQL = strSQL + " OR (Customer_GS_Type='G' OR RM_GS_Type = 'G')) ";
                                    }
                                }

                                strSQL = strSQL + " ) ";
                            }
                        }
                        else
                        {
                            // Without group-based mapping, a duplicate is an exact match on RM
                            // group, trimmed RM name, customer group and customer ID. Access_Type
                            // and MainRM_YN from the result pick the action below.
                            strSQL = "SELECT RCM_Id,CustomerID,Access_Type,MainRM_YN FROM " + PELRORIO_DBN.Instance().DefinitionDBName + "..RM_Customer_Group_Map WITH (NOLOCK)  WHERE RM_Group_Name = '" + EscapeSql(IA_CustomerMap[m].RM_Group_Name) + "' AND LTRIM(RTRIM(Rel_Manager_Name)) = '" + EscapeSql(IA_CustomerMap[m].RM_Manager_Name) + "' AND Customer_Group_Name = '" + EscapeSql(IA_CustomerMap[m].Customer_Group_Name) + "' AND CustomerID = '" + EscapeSql(IA_CustomerMap[m].Customer_ID) + "'";
                        }
                        // History mode looks at every RM already mapped to this customer ID, in
                        // any group, to learn whether a different RM must lose its main-RM mark.
                        if (blnEnableCustomerRMMapHistory == true)
                        {
                            strSubSQL = "SELECT DISTINCT RCM_Id,Rel_Manager_Name FROM " + PELRORIO_DBN.Instance().DefinitionDBName + "..RM_Customer_Group_Map WITH (NOLOCK) WHERE CustomerId = '" + EscapeSql(IA_CustomerMap[m].Customer_ID) + "'";
                            dtCustomerId = oConn.GetDataTable(strSubSQL);
                            blnUpdateMainRM = false;
                            if (dtCustomerId.Rows.Count > 0)
                            {
                                blnAlreadyMapped = true;

                                foreach (DataRow drCustomerMap in dtCustomerId.Rows)
                                {
                                    // Compared case-insensitively via ToUpper, and one differing
                                    // name among the rows is enough. Example: stored names "AB"
                                    // and "CD" with incoming "ab" give true because of "CD".
                                    // Stored names are not trimmed here, so trailing spaces count
                                    // as a difference.
                                    if (!(IA_CustomerMap[m].RM_Manager_Name.ToString().ToUpper() == drCustomerMap["Rel_Manager_Name"].ToString().ToUpper()))
                                    {
                                        blnUpdateMainRM = true;
                                    }
                                }
                            }
                            else
                            {
                                blnUpdateMainRM = false;
                            }
                        }

                        // The query built above, in its group or non-group form, decides between
                        // the duplicate path and a plain insert.
                        oDTCheckDuplicate = oConn.GetDataTable(strSQL);
                        if (oDTCheckDuplicate.Rows.Count > 0)
                        {
                            if (blnCustNameRelatedTreasury == true)
                            {
                                // Only an S/S entry is treated as already existing and skipped.
                                // Any other type pair replaces the matching rows: it deletes them
                                // and, if at least one was removed, inserts the new entry.
                                if (IA_CustomerMap[m].RM_GS_Type != "S" | IA_CustomerMap[m].Customer_GS_Type != "S")
                                {
                                    // The DELETE filters are narrower than the check. G/S deletes
                                    // rows with RM type 'S' and the same customer name. G/G
                                    // deletes only rows with 'S' in either type column. S/G
                                    // deletes only rows of this RM name with customer type 'S'.
                                    strSQL = "DELETE FROM " + PELRORIO_DBN.Instance().DefinitionDBName + "..RM_Customer_Group_Map ";
                                    strSQL = strSQL + " WHERE ";
                                    strSQL = strSQL + " (";
                                    strSQL = strSQL + " RM_Group_Name = '" + EscapeSql(IA_CustomerMap[m].RM_Group_Name) + "' ";
                                    strSQL = strSQL + " AND Customer_Group_Name = '" + EscapeSql(IA_CustomerMap[m].Customer_Group_Name) + "' ";

                                    if (IA_CustomerMap[m].RM_GS_Type == "G" & IA_CustomerMap[m].Customer_GS_Type == "S")
                                    {
                                        strSQL = strSQL + " AND Customer_Name = '" + EscapeSql(IA_CustomerMap[m].Customer_Name) + "'";
                                        strSQL = strSQL + " AND RM_GS_Type='S'";
                                    }

                                    if (IA_CustomerMap[m].RM_GS_Type == "G" & IA_CustomerMap[m].Customer_GS_Type == "G")
                                    {
                                        strSQL = strSQL + " AND (Customer_GS_Type='S' OR RM_GS_Type='S')";
                                    }

                                    if (IA_CustomerMap[m].RM_GS_Type == "S" & IA_CustomerMap[m].Customer_GS_Type == "G")
                                    {
                                        strSQL = strSQL + " AND Customer_GS_Type='S'";
                                        strSQL = strSQL + " AND Rel_manager_Name = '" + EscapeSql(IA_CustomerMap[m].RM_Manager_Name) + "'";
                                    }

                                    strSQL = strSQL + ")";

                                    // Unlike the check, this OR clause is added only when a child
                                    // group exists. The parent group still takes precedence as the
                                    // target group name when both are set.
                                    if ((objRMGroups.ChildGroup != null & objRMGroups.ChildGroup != "") & IA_CustomerMap[m].RM_GS_Type == "G")
                                    {
                                        strSQL = strSQL + " OR (";
                                        if (!string.IsNullOrEmpty(objRMGroups.ParentGroup))
                                        {
                                            strSQL = strSQL + " (RM_Group_Name ='" + EscapeSql(objRMGroups.ParentGroup) + "') ";
                                        }
                                        else if (!string.IsNullOrEmpty(objRMGroups.ChildGroup) & IA_CustomerMap[m].RM_GS_Type == "G")
                                        {
                                            strSQL = strSQL + " (RM_Group_Name = '" + EscapeSql(objRMGroups.ChildGroup) + "') ";
                                        }
                                        strSQL = strSQL + " AND Customer_Group_Name = '" + EscapeSql(IA_CustomerMap[m].Customer_Group_Name) + "' ";

                                        if (IA_CustomerMap[m].RM_GS_Type == "G" & IA_CustomerMap[m].Customer_GS_Type == "S")
                                        {
                                            strSQL = strSQL + " AND Customer_Name = '" + EscapeSql(IA_CustomerMap[m].Customer_Name) + "'";

                                            if (!(!string.IsNullOrEmpty(objRMGroups.ChildGroup) & IA_CustomerMap[m].RM_GS_Type == "G"))
                                            {
                                                strSQL = strSQL + " AND RM_GS_Type='S'";
                                            }
                                        }
                                        // Inside this block a child group always exists, so G/G
                                        // deletes target-group rows whose customer type is 'S' or
                                        // 'G'.
                                        if (IA_CustomerMap[m].RM_GS_Type == "G" & IA_CustomerMap[m].Customer_GS_Type == "G")
                                        {
                                            if (!string.IsNullOrEmpty(objRMGroups.ChildGroup))
                                            {
                                                strSQL = strSQL + " AND (Customer_GS_Type='S' OR Customer_GS_Type='G')";
                                            }
                                            else if (!string.IsNullOrEmpty(objRMGroups.ParentGroup))
                                            {
                                                strSQL = strSQL + " AND (RM_GS_Type='G' )";
                                            }
                                            else
                                            {
                                                strSQL = strSQL + " AND (Customer_GS_Type='S' OR RM_GS_Type='S')";
                                            }
                                        }
                                        if (IA_CustomerMap[m].RM_GS_Type == "S" & IA_CustomerMap[m].Customer_GS_Type == "G")
                                        {
                                            strSQL = strSQL + " AND Customer_GS_Type='S'";
                                            strSQL = strSQL + " AND Rel_manager_Name = '" + EscapeSql(IA_CustomerMap[m].RM_Manager_Name) + "'";
                                        } 
                                        strSQL = strSQL + ")";
                                    }
                                    // The affected-row count separates a real replacement from a
                                    // check that matched only rows the narrower DELETE does not
                                    // cover.
                                    int iRecordAffected = 0;
                                    if (oConn.ExecuteSQL(strSQL, ref iRecordAffected))
                                    {
                                        // At least one row was removed, so the entry is inserted
                                        // in its new form and executed below with audit type "I".
                                        if (iRecordAffected != 0)
                                        {
                                            strSQL = Get_RCMappingInsertSQL(blnStoreIDFieldsInLRCMappingTables, blnEnableCustomerRMMapHistory, blnCustNameRelatedTreasury, IA_CustomerMap[m], blnRetStatus, oInput.UserID);
                                            strAuditType = "I";
                                        }
                                        else
                                        {
                                            // Nothing was deleted, so the audit type stays empty
                                            // and no statement runs for this entry. sRetComment
                                            // gets an "Already exists" text naming the parent
                                            // group when there is one.
                                            strAuditType = "";
                                            if (string.IsNullOrEmpty(objRMGroups.ParentGroup))
                                            {
                                                sRetComment = "Mapping for RM group '" + IA_CustomerMap[m].RM_Group_Name + "'";
                                            }
                                            else
                                            {
                                                sRetComment = "Mapping for RM group '" + objRMGroups.ParentGroup + "'";
                                            }

                                            sRetComment = sRetComment + "RM '" + IA_CustomerMap[m].RM_Manager_Name + "'";
                                            sRetComment = sRetComment + " Customer group '" + IA_CustomerMap[m].Customer_Group_Name + "'";

                                            sRetComment = sRetComment + " Customer Name '" + IA_CustomerMap[m].Customer_Name + "' Already exists !!";
                                        }
                                    }
                                }
                                else
                                {
                                    // S/S duplicate: the message is built, the entry counts as
                                    // handled, and continue moves to the next entry without any
                                    // write.
                                    sRetComment = "Mapping for RM group '" + IA_CustomerMap[m].RM_Group_Name + "'";
                                    sRetComment = sRetComment + "RM '" + IA_CustomerMap[m].RM_Manager_Name + "'";
                                    sRetComment = sRetComment + " Customer group '" + IA_CustomerMap[m].Customer_Group_Name + "'";

                                    
                                    sRetComment = sRetComment + " Customer Name '" + IA_CustomerMap[m].Customer_Name + "' Already exists !!";
                                    boolRMUpdated = true;
                                    continue;
                                }
                            }
                            else
                            {
                                // Non-group duplicate, judged from the first matching row only.
                                // Access_Type 'N' is switched to 'Y', and MainRM_YN is also set to
                                // 'Y' when history mode found the customer already mapped.
                                if (oDTCheckDuplicate.Rows[0]["Access_Type"].ToString() == "N")
                                {

                                    if (oDTCheckDuplicate.Rows[0]["RCM_Id"] != null)
                                    {
                                        // Copies the stored key onto the entry so later code, such
                                        // as the audit-trail call, has the existing row's key.
                                        IA_CustomerMap[m].RCM_Id  = oDTCheckDuplicate.Rows[0]["RCM_Id"].ToString();
                                    }

                                    if (blnUpdateMainRM | blnAlreadyMapped)
                                    {
                                        // These UPDATEs filter by Customer_Name, whereas the
                                        // non-group check matched on CustomerID.
                                        strSQL = "UPDATE " + PELRORIO_DBN.Instance().DefinitionDBName + "..RM_Customer_Group_Map WITH (ROWLOCK)  SET Access_Type='Y',MainRM_YN='Y' WHERE RM_Group_Name = '" + EscapeSql(IA_CustomerMap[m].RM_Group_Name) + "' AND LTRIM(RTRIM(Rel_Manager_Name)) = '" + EscapeSql(IA_CustomerMap[m].RM_Manager_Name) + "' AND Customer_Group_Name = '" + EscapeSql(IA_CustomerMap[m].Customer_Group_Name) + "' AND Customer_Name = '" + EscapeSql(IA_CustomerMap[m].Customer_Name) + "'";
                                    }
                                    else
                                    {
                                        strSQL = "UPDATE " + PELRORIO_DBN.Instance().DefinitionDBName + "..RM_Customer_Group_Map WITH (ROWLOCK)  SET Access_Type='Y' WHERE RM_Group_Name = '" + EscapeSql(IA_CustomerMap[m].RM_Group_Name) + "' AND LTRIM(RTRIM(Rel_Manager_Name)) = '" + EscapeSql(IA_CustomerMap[m].RM_Manager_Name) + "' AND Customer_Group_Name = '" + EscapeSql(IA_CustomerMap[m].Customer_Group_Name) + "' AND Customer_Name = '" + EscapeSql(IA_CustomerMap[m].Customer_Name) + "'";
                                    }
                                    strAuditType = "U";
                                }
                                else if (oDTCheckDuplicate.Rows[0]["MainRM_YN"].ToString() == "N")
                                {
                                    blnUpdateMainRM = true;
                                    strSQL = "UPDATE " + PELRORIO_DBN.Instance().DefinitionDBName + "..RM_Customer_Group_Map WITH (ROWLOCK) ";
                                    strSQL = strSQL + " SET MainRM_YN='Y' WHERE RM_Group_Name = '" + EscapeSql(IA_CustomerMap[m].RM_Group_Name) + "' AND LTRIM(RTRIM(Rel_Manager_Name)) = '" + EscapeSql(IA_CustomerMap[m].RM_Manager_Name) + "'";
                                    strSQL = strSQL + " AND Customer_Group_Name = '" + EscapeSql(IA_CustomerMap[m].Customer_Group_Name) + "' AND Customer_Name = '" + EscapeSql(IA_CustomerMap[m].Customer_Name) + "'";
                                    strAuditType = "U";
                                }
                                else
                                {
                                    // The row is active and already main RM, so there is nothing
                                    // to write.
                                    strAuditType = "";
                                }
                            }
                        }
                        else
                        {
                            // No matching row, so a fresh INSERT is built.
                            strAuditType = "I";
                            strSQL = Get_RCMappingInsertSQL(blnStoreIDFieldsInLRCMappingTables, blnEnableCustomerRMMapHistory, blnCustNameRelatedTreasury, IA_CustomerMap[m], blnRetStatus , oInput.UserID);
                        }
                        // Shared execution of the chosen statement. An empty audit type skips
                        // straight to counting the entry as handled.
                        if (!(string.IsNullOrEmpty(strAuditType)))
                        {
                            // For updates, the audit-trail call runs before the UPDATE, and its
                            // failure does not stop the entry. For inserts it runs after the
                            // INSERT, once the new key is known.
                            if (blnInsertAuditTrailForAutoLRCMapping == true & strAuditType != "I")
                            {
                                if (DB_RM_Customer_Group_Map_AuditTrail(IA_CustomerMap[m], IA_CustomerMap[m].RM_Group_Name, IA_CustomerMap[m].Customer_Name, strAuditType, oInput.UserID, oInput.IPAddress, blnEnableCustomerRMMapHistory, blnStoreIDFieldsInLRCMappingTables, oConn))
                                {
                                    boolRMUpdated = true;
                                }
                            }
                            if (blnEnableCustomerRMMapHistory == true)
                            {
                                // Demotion runs before the entry's statement and excludes rows of
                                // the entry's RM name. Example: a customer mapped to "X" (main)
                                // and "Y"; adding "Y" sets X's row to 'N', then the statement sets
                                // Y's row to 'Y'. A failed demotion breaks out with false.
                                if (blnUpdateMainRM)
                                {
                                    strSubSQL = "";
                                    strSubSQL = "UPDATE " + PELRORIO_DBN.Instance().DefinitionDBName + "..RM_Customer_Group_Map WITH (ROWLOCK) SET MainRM_YN='N'";
                                    strSubSQL = strSubSQL + " WHERE RCM_Id IN( SELECT DISTINCT RCM_Id FrOM " + PELRORIO_DBN.Instance().DefinitionDBName + "..RM_Customer_Group_Map WITH (ROWLOCK) WHERE CustomerId = '" + EscapeSql(IA_CustomerMap[m].Customer_ID) + "' AND LTRIM(RTRIM(Rel_Manager_Name)) <> '" + EscapeSql(IA_CustomerMap[m].RM_Manager_Name) + "')";

                                    if (oConn.ExecuteSQL(strSubSQL))
                                    {
                                        boolRMUpdated = true;
                                    }
                                    else
                                    {
                                        boolRMUpdated = false;
                                        break;
                                    }

                                }
                            }
                            // Any failed statement breaks out of the loop with boolRMUpdated
                            // false, which leads to a rollback of an owned transaction.
                            if (oConn.ExecuteSQL(strSQL))
                            {
                                if (blnInsertAuditTrailForAutoLRCMapping == true & strAuditType == "I")
                                {
                                    strSubSQL = "";
                                    // Reads back the new row's key with the same match as the
                                    // non-group check, because with an identity column the INSERT
                                    // text does not contain it; only the first row's key is taken.
                                    strSubSQL = "SELECT RCM_ID  FROM " + PELRORIO_DBN.Instance().DefinitionDBName + "..RM_Customer_Group_Map WITH (NOLOCK)  WHERE RM_GRoup_Name='" + EscapeSql(IA_CustomerMap[m].RM_Group_Name) + "' AND LTRIM(RTRIM(Rel_Manager_Name)) ='" + EscapeSql(IA_CustomerMap[m].RM_Manager_Name) + "' AND Customer_Group_Name='" + EscapeSql(IA_CustomerMap[m].Customer_Group_Name) + "' AND CustomerID='" + EscapeSql(IA_CustomerMap[m].Customer_ID) + "'";
   
                                    odt = oConn.GetDataTable(strSubSQL);
                                    if (odt.Rows.Count > 0)
                                    {
                                        IA_CustomerMap[m].RCM_Id = odt.Rows[0]["RCM_Id"].ToString();
                                    }
                                    odt = null;

                                    if (DB_RM_Customer_Group_Map_AuditTrail(IA_CustomerMap[m], IA_CustomerMap[m].RM_Group_Name, IA_CustomerMap[m].Customer_Name, strAuditType, oInput.UserID, oInput.IPAddress, blnEnableCustomerRMMapHistory, blnStoreIDFieldsInLRCMappingTables, oConn))
                                    {
                                        boolRMUpdated = true;
                                    }
                                    else
                                    {
                                        boolRMUpdated = false;
                                        break;
                                    }
                                }
                                else
                                {
                                    boolRMUpdated = true;
                                }
                            }
                            else
                            {
                                boolRMUpdated = false;
                                break;
                            }
                        }
                        else
                        {
                            // An entry needing no write counts as success.
                            boolRMUpdated = true;
                        }
 
                    }
                    // After the loop, boolRMUpdated holds the last entry's outcome, or false from
                    // a failure break.
                    oDTCheckDuplicate = null;
                    if (boolRMUpdated)
                    {
                        blnRetVal = true;
                        if (createTransaction == true)
                        {
                            oConn.CommitTransaction();
                        }
                    }
                    else
                    {
                        
                        blnRetVal = false;
                        if (createTransaction == true)
                        {
                            oConn.RollBackTransaction();
                        }
                    }
                }
                else
                {
                    // Empty array: removes every mapping of oInput.RM_Group_Name, limited to one
                    // trimmed RM name when Rel_Manager_Name is non-empty. Example: group "G1" with
                    // an empty name deletes all G1 rows.
                    strSQL = "DELETE FROM " + PELRORIO_DBN.Instance().DefinitionDBName + "..RM_Customer_Group_Map WHERE RM_Group_Name='" + EscapeSql(oInput.RM_Group_Name) + "'";
                    if (oInput.Rel_Manager_Name.Length > 0)
                    {
                        strSQL = strSQL + "AND LTRIM(RTRIM(Rel_Manager_Name)) ='" + EscapeSql(oInput.Rel_Manager_Name) + "'";
                    }
                    if (oConn.ExecuteSQL(strSQL))
                    {
                        blnRetVal = true;
                        if (createTransaction == true)
                        {
                            oConn.CommitTransaction();
                        }
                    }
                    else
                    {
                        blnRetVal = false;
                        if (createTransaction == true)
                        {
                            oConn.RollBackTransaction();
                        }
                    }
                }
                return blnRetVal;
            }
            catch (Exception Exc)
            {
                throw Exc;
            }
            finally
            {
                if (oDTCheckDuplicate != null)
                {
                    oDTCheckDuplicate = null;
                }

                // Runs on every exit. When this method owns the transaction, it calls
                // RollBackTransaction here too: after any commit or rollback above, and when an
                // exception escapes.
                if (createTransaction == true)
                {
                    oConn.RollBackTransaction();
                }
            }
        }
         /// <summary>
         /// Builds the INSERT for one entry but does not run it. The column list and VALUES list
         /// are built by matching conditions in the same order, so a column added to one half must
         /// be added at the same place in the other. Example with identity on and all flags off: 11
         /// columns (RM_Group_Name through Created_At) and 11 values ending in getDate(). It relies
         /// on oConn for column checks and the next key.
         /// </summary>
         public string Get_RCMappingInsertSQL(bool StoreIDFieldsInLRCMappingTables, bool EnableCustomerRMMapHistory, bool EnableGroupBasedMapping, RM_Map IA_CustomerMap, bool blnIdentity, string UserID)
        {
            string SQLString = string.Empty;
            try
            {
                SQLString = "INSERT INTO " + PELRORIO_DBN.Instance().DefinitionDBName + "..RM_Customer_Group_Map(";                               
               // When the key is not an identity column, it is supplied as the first column, with
               // its value taken from DB_Com_Methods.GetNextValue below.
               if (!blnIdentity)
               {
                   SQLString = SQLString + "RCM_Id,";
               }

                SQLString = SQLString + " RM_Group_Name, Rel_Manager_Name, RM_GS_Type,Customer_GS_Type,Customer_Group_Name ";
                // Both branches add the same Customer_Name column, so the ID flag does not change
                // it; the ID columns come later.
                if (!StoreIDFieldsInLRCMappingTables)
                {
                    SQLString = SQLString + " ,Customer_Name ";
                }
                else
                {
                    SQLString = SQLString + " ,Customer_Name ";
                }
                SQLString = SQLString + " ,Access_Type,Valid_From,Valid_To,Created_By,Created_At ";
                if (EnableCustomerRMMapHistory)
                {
                    SQLString = SQLString + ",MainRM_YN";
                }
                if (StoreIDFieldsInLRCMappingTables)
                {
                    SQLString = SQLString + ",CustomerId,RM_Id";
                }
                // Group-based columns are added only if they exist, checked with the two-argument
                // ColumnExists. EntityID uses the three-argument form that names the definition
                // database.
                if (EnableGroupBasedMapping)
                {
                    if (oConn.ColumnExists("RM_Customer_Group_Map", "New_Mapping"))
                    {
                        SQLString = SQLString + ",New_Mapping";
                    }
                    if (oConn.ColumnExists("RM_Customer_Group_Map", "Mapping_Date"))
                    {
                        SQLString = SQLString + ",Mapping_Date";
                    }
                    if (oConn.ColumnExists("RM_Customer_Group_Map", "Mapping_By"))
                    {
                        SQLString = SQLString + ",Mapping_By";
                    }
                }
                if (oConn.ColumnExists(PELRORIO_DBN.Instance().DefinitionDBName, "RM_Customer_Group_Map", "EntityID"))
                {
                    SQLString = SQLString + ",EntityID";
                } 
                
                // The values below must follow the column order above exactly.
                SQLString = SQLString + " ) VALUES (";
                if (!blnIdentity)
                {
                    // The next key is read through oConn, the same connection the caller's
                    // statements use.
                    SQLString = SQLString + Convert.ToString(DB_Com_Methods.GetNextValue(oConn, PELRORIO_DBN.Instance().DefinitionDBName + "..RM_Customer_Group_Map", "RCM_Id")) + ",";
                }
                // Text values are quoted: names go through Core_String.gFixSQLString and the type
                // codes through EscapeSql.
                SQLString = SQLString + "'" + Core_String.gFixSQLString(IA_CustomerMap.RM_Group_Name) + "'" + "," + "'" + Core_String.gFixSQLString(IA_CustomerMap.RM_Manager_Name) + "'" + "," + "'" + EscapeSql(IA_CustomerMap.RM_GS_Type) + "'" + "," + "'" + EscapeSql(IA_CustomerMap.Customer_GS_Type) + "'" + "," + "'" + Core_String.gFixSQLString(IA_CustomerMap.Customer_Group_Name) + "' ";
                if (!StoreIDFieldsInLRCMappingTables)
                {
                    SQLString = SQLString + "," + "'" + Core_String.gFixSQLString(IA_CustomerMap.Customer_Name) + "' ";
                }
                else
                {
                    SQLString = SQLString + "," + "'" + Core_String.gFixSQLString(IA_CustomerMap.Customer_Name) + "' ";
                }
                // Created_At uses the database server's getDate() rather than a client-side time.
                SQLString = SQLString + "," + "'" + EscapeSql(IA_CustomerMap.Access_Type) + "'" + "," + "'" + EscapeSql(IA_CustomerMap.Valid_From) + "'" + "," + "'" + EscapeSql(IA_CustomerMap.Valid_To) + "'" + "," + "'" + EscapeSql(IA_CustomerMap.Created_By) + "'" + "," + "getDate()";
                if (EnableCustomerRMMapHistory)
                {

                    // Also sets MainRM_YN on the passed entry object, so the caller sees 'Y' after
                    // the SQL is built.
                    IA_CustomerMap.MainRM_YN = "Y";
                    SQLString = SQLString + "," + "'" + IA_CustomerMap.MainRM_YN + "'";
                }
                if (StoreIDFieldsInLRCMappingTables)
                {
                    SQLString = SQLString + "," + "'" + EscapeSql(IA_CustomerMap.Customer_ID) + "'" + "," + "'" + EscapeSql(IA_CustomerMap.RM_ID) + "'";
                }

                if (EnableGroupBasedMapping)
                {
                    // Each existence check repeats the one in the column list, and the two must
                    // agree for the counts to match. New_Mapping is always 'N'; Mapping_Date is
                    // the server time read through oConn and formatted by
                    // Core_Date.PelroRioDateTime.
                    if (oConn.ColumnExists("RM_Customer_Group_Map", "New_Mapping"))
                    {
                        SQLString = SQLString + ",'N'";
                    }
                    if (oConn.ColumnExists("RM_Customer_Group_Map", "Mapping_Date"))
                    {
                        SQLString = SQLString + "," + "'" + Core_Date.PelroRioDateTime(Convert.ToDateTime(oConn.GetServerDateTime())) + "'";
                    }
                    if (oConn.ColumnExists("RM_Customer_Group_Map", "Mapping_By"))
                    {
                        SQLString = SQLString + "," + "'" + EscapeSql(UserID) + "'";
                    }
                }
                
                if (oConn.ColumnExists(PELRORIO_DBN.Instance().DefinitionDBName, "RM_Customer_Group_Map", "EntityID"))
                {
                    // EntityID comes from the entry itself, not from the I_EntityId passed to the
                    // calling method.
                    SQLString = SQLString + "," + "'" + EscapeSql(IA_CustomerMap.EntityID.ToString()) + "' ";
                } 
                
                SQLString = SQLString + ")";
                return SQLString;
            }
            catch (Exception Exc)
            {
                throw Exc;
            }
        }

        /// <summary>
        /// Converts any value to text and doubles each single quote so it can sit inside a quoted
        /// literal; for example, a'b becomes a''b. A null value becomes an empty string, as
        /// Convert.ToString(object) returns for null.
        /// </summary>
        private static string EscapeSql(object value)
        {
            return Convert.ToString(value).Replace("'", "''");
        }
    }
}
