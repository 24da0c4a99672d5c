/*
 * Saves customer-to-relationship-manager mappings in the RM_Customer_Group_Map table by building
 * SQL text and running it through the shared oConn accessor. DB_Update_Customer_Mapping takes a
 * caller's connection or opens its own transaction, then calls DB_Insert_CustomerRM_Map once per
 * RM entry with that accessor, so the inner call joins the outer transaction instead of starting
 * one. For each customer entry, the inner method runs a lookup, then deletes and reinserts,
 * reactivates, inserts or skips. It can also demote other managers' rows and write audit trail
 * entries, with Get_InsertCustomerRMMapSQL producing the INSERT text. Flags are strings compared
 * with "Y" (some also with "YES"), and a failed step inside a caller's transaction surfaces as a
 * FaultException so the transaction owner rolls back.
 */
using PelroRio.SVCLib.Core.DB;
using System;
using PelroRio.DataContracts.Static;
using System.Data;
using System.ServiceModel;
using PelroRio.NDLib.Core.Com;

namespace PelroRio.Services.DB_Provider.DB_PelroRio_Mapping
{

    public partial class DB_PelroRio_Mapping
    {
        /// <summary>
        /// Returns true when at least one RM entry's inner call returns an empty message; an empty
        /// IA_RM_Map, or a message from every call, gives false. The same IA_CustMap array is
        /// passed for every RM entry, so each customer entry is processed once per RM entry.
        /// </summary>
        public bool DB_Update_Customer_Mapping(RM_Map[] IA_RM_Map, RM_Map[] IA_CustMap, string strAPUser, string strIPAddress, string EnableGroupBasedMapping, string EnableCustomerRMMapHistory, string StoreIDFieldsInLRCMappingTables, string InsertAuditTrailForAutoLRCMapping, IFINIQDBAccess I_dbConn)
        {
            bool blnvalue = false;
            bool Connected = false;
            long intRMArrIndex = 0;
            try
            {
                // With a caller's connection no transaction is started or ended here, leaving
                // commit and rollback to the caller; Connected records whether this call owns the
                // transaction.
                if (I_dbConn != null)
                {
                    Connected = false;
                    oConn = I_dbConn;
                }
                else
                {
                    // Without a caller's connection, this call opens its own accessor on the
                    // common database, starts a rollback-on-error transaction and owns the commit
                    // below.
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                    Connected = true;
                    // Start the transaction
                    oConn.BeginTransaction(OnErrorAction.RollBack);
                }

                intRMArrIndex = 0;

                for (intRMArrIndex = 0; intRMArrIndex <= IA_RM_Map.Length - 1; intRMArrIndex++)
                {  

                    // Passing oConn makes the inner call see a non-null connection, so it neither
                    // begins nor commits a transaction of its own. The RM group and manager names
                    // only drive the inner delete branch, used when IA_CustMap is empty.
                    if (DB_Insert_CustomerRM_Map(IA_CustMap, IA_RM_Map[intRMArrIndex].RM_Group_Name.ToString(), IA_RM_Map[intRMArrIndex].RM_Manager_Name.ToString(), EnableGroupBasedMapping, EnableCustomerRMMapHistory, StoreIDFieldsInLRCMappingTables, strAPUser, strIPAddress, InsertAuditTrailForAutoLRCMapping, oConn) == "")
                    {
                        blnvalue = true;
                    }
                }

                // Only an owned transaction is committed, and only after every RM entry has been
                // processed without an exception.
                if (Connected)
                {
                    oConn.CommitTransaction(OnErrorAction.RollBack, true);
                    Connected = false;
                }

            }
            catch (Exception ex)
            {
                // Only a transaction this method started is rolled back; with a caller's
                // connection the exception is passed on and the caller decides.
                if (Connected)
                {
                    // Roll back the transaction
                    oConn.RollBackTransaction(true);
                }
                // The rethrown FaultException carries the innermost exception's message only.
                throw new FaultException(ex.GetBaseException().Message);
            }
            return blnvalue;
        }        
        /// <summary>
        /// Processes every entry of IA_CustomerMap against the mapping table and returns errorDesc.
        /// errorDesc is empty unless some entry hit an "already exists" case, and it is never
        /// cleared, so it then holds the last such message. An empty IA_CustomerMap deletes the RM
        /// group's rows instead.
        /// </summary>
        public string DB_Insert_CustomerRM_Map(RM_Map[] IA_CustomerMap, string I_strRM_Group_Name, string I_strRM_Name, string EnableGroupBasedMapping, string EnableCustomerRMMapHistory, string StoreIDFieldsInLRCMappingTables, string strAPUser, string strIPAddress, string InsertAuditTrailForAutoLRCMapping, IFINIQDBAccess I_dbConn)
        {
            ParentChildRMGroup ParentChildRMGroupObj = new ParentChildRMGroup();
            string SqlQuery = null;
            DataTable Dt_CheckRMExists = null;
            bool UpdateRMInCustomerMap = false;
            bool CustomerExistsInMain = false;
            long i = 0;
            bool blnvalue = false;
            DataTable IP_Temp_DtTable = null;
            bool Connected = false;
            string stroperation = "";
            string errorDesc = string.Empty;
            DataTable RCMDT = null;
            bool IdentityCol = false;
            string SQLQuery = null;
            try
            {
                // A null connection makes this call own its accessor on the definition database;
                // its transaction is begun only when there are customer entries to process.
                if (I_dbConn == null)
                {
                    // Create the database accessor
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                    Connected = true;
                }
                else
                {
                    oConn = I_dbConn;
                    Connected = false;

                }


                if (IA_CustomerMap.Length > 0)
                {
                    if (Connected)
                    {
                        oConn.BeginTransaction(OnErrorAction.RollBack);
                    }

                    // Checked once per call; it decides whether the INSERT text supplies RCM_Id
                    // itself.
                    IdentityCol = Get_RM_Customer_Group_Map_Identity_Col();

                    // Each entry gets a lookup query and an operation in stroperation ("I" insert,
                    // "U" update, empty for none), which is then run. A break on any failed step
                    // ends the loop with blnvalue false.
                    for (i = 0; i <= IA_CustomerMap.Length - 1; i++)
                    {
                        // Matching is exact and case-sensitive: "Y" or "YES" enables group-based
                        // mapping, while any other value, including "y", uses the exact-match
                        // lookup.
                        if (EnableGroupBasedMapping == "Y" || EnableGroupBasedMapping == "YES")
                        {
                            SQLQuery = "SELECT RCM_Id,Customer_Name,Access_Type FROM " + PELRORIO_DBN.Instance().DefinitionDBName + "..RM_Customer_Group_Map WITH (NOLOCK) ";
                            SQLQuery = SQLQuery + " WHERE ";

                            // The parent and child groups of the entry's RM group are fetched here
                            // and kept in this object, which the delete query built later reads
                            // again.
                            ParentChildRMGroupObj = DB_Get_ParentRMGroup_Of_RMGroup(IA_CustomerMap[i].RM_Group_Name);

                            SQLQuery = SQLQuery + "(";
                            // Every value goes through EscapeSqlLiteral, which doubles single
                            // quotes so a name such as a'b stays inside its literal.
                            SQLQuery = SQLQuery + " RM_Group_Name = '" + EscapeSqlLiteral(IA_CustomerMap[i].RM_Group_Name) + "' ";
                            SQLQuery = SQLQuery + " AND Customer_Group_Name = '" + EscapeSqlLiteral(IA_CustomerMap[i].Customer_Group_Name) + "' ";

                            // The four blocks below each add conditions for one pair of RM_GS_Type
                            // and Customer_GS_Type values. A type value other than "G" or "S"
                            // matches no block, and the lookup then filters by RM group and
                            // customer group only.
                            if ((IA_CustomerMap[i].RM_GS_Type == "G") & (IA_CustomerMap[i].Customer_GS_Type == "S"))
                            {
                                SQLQuery = SQLQuery + " AND RM_GS_Type='S'";
                                SQLQuery = SQLQuery + " AND Customer_Name = '" + EscapeSqlLiteral(IA_CustomerMap[i].Customer_Name) + "'";
                            }
                            if ((IA_CustomerMap[i].RM_GS_Type == "G") & (IA_CustomerMap[i].Customer_GS_Type == "G"))
                            {
                                // For a G/G entry these two OR'd pairs accept any row whose
                                // Customer_GS_Type or RM_GS_Type is 'S' or 'G'.
                                SQLQuery = SQLQuery + " AND ((Customer_GS_Type='S' OR RM_GS_Type = 'S') ";
                                SQLQuery = SQLQuery + " OR (Customer_GS_Type='G' OR RM_GS_Type = 'G')) ";
                            }
                            if ((IA_CustomerMap[i].RM_GS_Type == "S") & (IA_CustomerMap[i].Customer_GS_Type == "S"))
                            {
                                SQLQuery = SQLQuery + " AND Customer_Name = '" + EscapeSqlLiteral(IA_CustomerMap[i].Customer_Name) + "'";
                                SQLQuery = SQLQuery + " AND Rel_manager_Name = '" + EscapeSqlLiteral(IA_CustomerMap[i].RM_Manager_Name) + "'";
                            }
                            if ((IA_CustomerMap[i].RM_GS_Type == "S") & (IA_CustomerMap[i].Customer_GS_Type == "G"))
                            {
                                // For an S/G entry this accepts rows where both types are 'G'. It
                                // also accepts rows with RM_GS_Type 'S' and the same manager,
                                // whether Customer_GS_Type is 'G' or 'S'.
                                SQLQuery = SQLQuery + " AND ((RM_GS_Type='G'";
                                SQLQuery = SQLQuery + " AND Customer_GS_Type = 'G')";
                                SQLQuery = SQLQuery + " OR (Customer_GS_Type='G' AND (RM_GS_Type = 'S' AND Rel_manager_Name = '" + EscapeSqlLiteral(IA_CustomerMap[i].RM_Manager_Name) + "')) ";
                                SQLQuery = SQLQuery + " OR (Customer_GS_Type='S' AND (RM_GS_Type = 'S' AND Rel_manager_Name = '" + EscapeSqlLiteral(IA_CustomerMap[i].RM_Manager_Name) + "')) ";
                                SQLQuery = SQLQuery + ")";
                            }
                            // This closing parenthesis ends the main condition, so the
                            // parent/child clause below is joined by a top-level OR and can match
                            // rows of another RM group.
                            SQLQuery = SQLQuery + " ) ";

                            // The extra OR clause is added only for an entry whose RM_GS_Type is
                            // "G" and whose RM group has a non-empty parent or child group. A
                            // parent group takes precedence over the child group when both are
                            // set.
                            if (((ParentChildRMGroupObj.ParentGroup != null & ParentChildRMGroupObj.ParentGroup != "") | (ParentChildRMGroupObj.ChildGroup != null & ParentChildRMGroupObj.ChildGroup != "")) & (IA_CustomerMap[i].RM_GS_Type == "G"))
                            {
                                SQLQuery = SQLQuery + " OR (";
                                if (!string.IsNullOrEmpty(ParentChildRMGroupObj.ParentGroup))
                                {
                                    SQLQuery = SQLQuery + " (RM_Group_Name = '" + EscapeSqlLiteral(ParentChildRMGroupObj.ParentGroup) + "') ";
                                    if (IA_CustomerMap[i].RM_GS_Type == "S")
                                    {
                                        SQLQuery = SQLQuery + " AND (RM_GS_Type = 'G') ";
                                    }
                                }
                                else if (!string.IsNullOrEmpty(ParentChildRMGroupObj.ChildGroup) & (IA_CustomerMap[i].RM_GS_Type == "G"))
                                {
                                    SQLQuery = SQLQuery + " (RM_Group_Name = '" + EscapeSqlLiteral(ParentChildRMGroupObj.ChildGroup) + "') ";
                                }

                                SQLQuery = SQLQuery + " AND Customer_Group_Name = '" + EscapeSqlLiteral(IA_CustomerMap[i].Customer_Group_Name) + "' ";

                                if ((IA_CustomerMap[i].RM_GS_Type == "G") & (IA_CustomerMap[i].Customer_GS_Type == "S"))
                                {
                                    // Because RM_GS_Type is "G" here, this test holds only when no
                                    // child group is set; with a child group, RM_GS_Type is left
                                    // unfiltered in this clause.
                                    if (!(!string.IsNullOrEmpty(ParentChildRMGroupObj.ChildGroup) & (IA_CustomerMap[i].RM_GS_Type == "G")))
                                    {
                                        if (!string.IsNullOrEmpty(ParentChildRMGroupObj.ParentGroup))
                                        {
                                            SQLQuery = SQLQuery + " AND RM_GS_Type='G'";
                                        }
                                        else SQLQuery = SQLQuery + " AND RM_GS_Type='S'";

                                    }
                                    SQLQuery = SQLQuery + " AND Customer_Name = '" + EscapeSqlLiteral(IA_CustomerMap[i].Customer_Name) + "'";
                                }

                                if ((IA_CustomerMap[i].RM_GS_Type == "G") & (IA_CustomerMap[i].Customer_GS_Type == "G"))
                                {
                                    // For G/G with a parent group, only parent-group rows with
                                    // RM_GS_Type 'G' match; otherwise the clause accepts any 'S'
                                    // or 'G' row.
                                    if (!string.IsNullOrEmpty(ParentChildRMGroupObj.ParentGroup))
                                    {
                                        SQLQuery = SQLQuery + " AND (RM_GS_Type = 'G') ";
                                    }
                                    else
                                    {
                                        SQLQuery = SQLQuery + " AND ((Customer_GS_Type='S' OR RM_GS_Type = 'S') ";
                                        SQLQuery = SQLQuery + " OR (Customer_GS_Type='G' OR RM_GS_Type = 'G')) ";
                                    }
                                }

                                SQLQuery = SQLQuery + " ) ";
                            }
                        }
                        else
                        {
                            // Without group-based mapping the lookup needs an exact match on RM
                            // group, manager, customer group and customer name. The stored manager
                            // name is trimmed before comparing, but the input name is not.
                            SQLQuery = "SELECT RCM_Id,Customer_Name,Access_Type FROM " + PELRORIO_DBN.Instance().DefinitionDBName + "..RM_Customer_Group_Map WITH (NOLOCK)  WHERE RM_Group_Name = '" + EscapeSqlLiteral(IA_CustomerMap[i].RM_Group_Name) + "' AND LTRIM(RTRIM(Rel_Manager_Name)) = '" + EscapeSqlLiteral(IA_CustomerMap[i].RM_Manager_Name) + "' AND Customer_Group_Name = '" + EscapeSqlLiteral(IA_CustomerMap[i].Customer_Group_Name) + "' AND Customer_Name = '" + EscapeSqlLiteral(IA_CustomerMap[i].Customer_Name) + "'";
                        }
                        // With history on, all rows of the customer are read first.
                        // CustomerExistsInMain becomes true when the customer has any row, and
                        // UpdateRMInCustomerMap when some row belongs to another manager. Both
                        // flags drive the MainRM_YN demotion below.
                        if (EnableCustomerRMMapHistory == "Y")
                        {

                            SqlQuery = "SELECT DISTINCT RCM_Id,Rel_Manager_Name FrOM " + PELRORIO_DBN.Instance().DefinitionDBName + "..RM_Customer_Group_Map WITH (NOLOCK) WHERE Customer_Name = '" + EscapeSqlLiteral(IA_CustomerMap[i].Customer_Name) + "'";
                            IP_Temp_DtTable = oConn.GetDataTable(SqlQuery);
                            UpdateRMInCustomerMap = false;

                            if (IP_Temp_DtTable.Rows.Count > 0)
                            {
                                CustomerExistsInMain = true;

                                foreach (DataRow row in IP_Temp_DtTable.Rows)
                                {
                                    // The comparison ignores case but not spaces. Example: entry
                                    // manager "abc" against rows "ABC" and "xyz" sets the flag
                                    // because of "xyz", while rows "ABC" alone leave it false.
                                    if (!(IA_CustomerMap[i].RM_Manager_Name.ToString().ToUpper() == row["Rel_Manager_Name"].ToString().ToUpper()))
                                    {
                                        UpdateRMInCustomerMap = true;
                                    }
                                }
                            }
                            else
                            {
                                UpdateRMInCustomerMap = false;
                            }
                        }
                        Dt_CheckRMExists = oConn.GetDataTable(SQLQuery);

                        // A matching row leads to replace, reactivate or no action; no match leads
                        // to a plain insert.
                        if (Dt_CheckRMExists.Rows.Count > 0)
                        {
                            if (EnableGroupBasedMapping == "Y" || EnableGroupBasedMapping == "YES")
                            {
                                // In group mode, an entry whose types are not both "S" replaces
                                // the matching rows: they are deleted, and the entry is inserted
                                // only if the delete removed something. An S/S entry that already
                                // matches is reported in errorDesc and skipped.
                                if ((IA_CustomerMap[i].RM_GS_Type != "S") | (IA_CustomerMap[i].Customer_GS_Type != "S"))
                                {
                                    SQLQuery = "DELETE FROM " + PELRORIO_DBN.Instance().DefinitionDBName + "..RM_Customer_Group_Map ";
                                    SQLQuery = SQLQuery + " WHERE ";
                                    SQLQuery = SQLQuery + " (";

                                    SQLQuery = SQLQuery + " RM_Group_Name = '" + EscapeSqlLiteral(IA_CustomerMap[i].RM_Group_Name) + "' ";
                                    SQLQuery = SQLQuery + " AND Customer_Group_Name = '" + EscapeSqlLiteral(IA_CustomerMap[i].Customer_Group_Name) + "' ";


                                    if ((IA_CustomerMap[i].RM_GS_Type == "G") & (IA_CustomerMap[i].Customer_GS_Type == "S"))
                                    {
                                        SQLQuery = SQLQuery + " AND Customer_Name = '" + EscapeSqlLiteral(IA_CustomerMap[i].Customer_Name) + "'";
                                        SQLQuery = SQLQuery + " AND RM_GS_Type='S'";
                                    }
                                    if ((IA_CustomerMap[i].RM_GS_Type == "G") & (IA_CustomerMap[i].Customer_GS_Type == "G"))
                                    {
                                        // For G/G only rows with Customer_GS_Type or RM_GS_Type
                                        // 'S' are deleted, though the lookup also matched 'G'
                                        // rows. Without a parent/child clause, a lookup that found
                                        // only 'G' rows deletes nothing, and the entry is reported
                                        // as existing.
                                        SQLQuery = SQLQuery + " AND (Customer_GS_Type='S' OR RM_GS_Type='S')";
                                    }

                                    if ((IA_CustomerMap[i].RM_GS_Type == "S") & (IA_CustomerMap[i].Customer_GS_Type == "G"))
                                    {

                                        SQLQuery = SQLQuery + " AND Customer_GS_Type='S'";
                                        SQLQuery = SQLQuery + " AND Rel_manager_Name = '" + EscapeSqlLiteral(IA_CustomerMap[i].RM_Manager_Name) + "'";
                                    }

                                    SQLQuery = SQLQuery + ")";

                                    // Unlike the lookup, the delete gets the parent/child OR
                                    // clause only when a child group is set. When both are set,
                                    // the parent group name is the one used.
                                    if ((ParentChildRMGroupObj.ChildGroup != null & ParentChildRMGroupObj.ChildGroup != "") & (IA_CustomerMap[i].RM_GS_Type == "G"))
                                    {

                                        SQLQuery = SQLQuery + " OR (";
                                        if (!string.IsNullOrEmpty(ParentChildRMGroupObj.ParentGroup))
                                        {
                                            SQLQuery = SQLQuery + " (RM_Group_Name ='" + EscapeSqlLiteral(ParentChildRMGroupObj.ParentGroup) + "') ";
                                        }
                                        else if (!string.IsNullOrEmpty(ParentChildRMGroupObj.ChildGroup) & (IA_CustomerMap[i].RM_GS_Type == "G"))
                                        {
                                            SQLQuery = SQLQuery + " (RM_Group_Name = '" + EscapeSqlLiteral(ParentChildRMGroupObj.ChildGroup) + "') ";
                                        }
                                        SQLQuery = SQLQuery + " AND Customer_Group_Name = '" + EscapeSqlLiteral(IA_CustomerMap[i].Customer_Group_Name) + "' ";

                                        if ((IA_CustomerMap[i].RM_GS_Type == "G") & (IA_CustomerMap[i].Customer_GS_Type == "S"))
                                        {
                                            SQLQuery = SQLQuery + " AND Customer_Name = '" + EscapeSqlLiteral(IA_CustomerMap[i].Customer_Name) + "'";

                                            if (!(!string.IsNullOrEmpty(ParentChildRMGroupObj.ChildGroup) & (IA_CustomerMap[i].RM_GS_Type == "G")))
                                            {
                                                SQLQuery = SQLQuery + " AND RM_GS_Type='S'";
                                            }
                                        }
                                        if ((IA_CustomerMap[i].RM_GS_Type == "G") & (IA_CustomerMap[i].Customer_GS_Type == "G"))
                                        {
                                            if (!string.IsNullOrEmpty(ParentChildRMGroupObj.ChildGroup))
                                            {
                                                SQLQuery = SQLQuery + " AND (Customer_GS_Type='S' OR Customer_GS_Type='G')";
                                            }
                                            else if (!string.IsNullOrEmpty(ParentChildRMGroupObj.ParentGroup))
                                            {
                                                SQLQuery = SQLQuery + " AND (RM_GS_Type='G' )";
                                            }
                                            else SQLQuery = SQLQuery + " AND (Customer_GS_Type='S' OR RM_GS_Type='S')";
                                        }

                                        if ((IA_CustomerMap[i].RM_GS_Type == "S") & (IA_CustomerMap[i].Customer_GS_Type == "G"))
                                        {
                                            SQLQuery = SQLQuery + " AND Customer_GS_Type='S'";
                                            SQLQuery = SQLQuery + " AND Rel_manager_Name = '" + EscapeSqlLiteral(IA_CustomerMap[i].RM_Manager_Name) + "'";
                                        }
                                        SQLQuery = SQLQuery + ")";
                                    }
                                    int rowsAffected = 0;
                                    // ExecuteSQL returns success as its result and gives the
                                    // deleted row count through rowsAffected; a failed delete
                                    // breaks out with blnvalue false.
                                    if (oConn.ExecuteSQL(SQLQuery, ref rowsAffected))
                                    {

                                        // Removed rows mean the entry replaces them, so the insert
                                        // text is built now and run further down. Zero removed
                                        // rows mean the rows found by the lookup fall outside the
                                        // delete condition. Then no write happens, and errorDesc
                                        // names the mapping, using the parent group name when one
                                        // exists.
                                        if (rowsAffected != 0)
                                        {
                                            SQLQuery = Get_InsertCustomerRMMapSQL(EnableCustomerRMMapHistory, StoreIDFieldsInLRCMappingTables, EnableGroupBasedMapping, IdentityCol, IA_CustomerMap, i, strAPUser);
                                            stroperation = "I";
                                        }
                                        else
                                        {
                                            stroperation = "";
                                            if (!string.IsNullOrEmpty(ParentChildRMGroupObj.ParentGroup))
                                            {
                                                errorDesc = "Mapping for RM group '" + ParentChildRMGroupObj.ParentGroup + "'";
                                            }
                                            else
                                                errorDesc = "Mapping for RM group '" + IA_CustomerMap[i].RM_Group_Name + "'";

                                            errorDesc = errorDesc + "RM '" + IA_CustomerMap[i].RM_Manager_Name + "'";
                                            errorDesc = errorDesc + " Customer group '" + IA_CustomerMap[i].Customer_Group_Name + "'";
                                            errorDesc = errorDesc + " Customer Name '" + IA_CustomerMap[i].Customer_Name + "' Already exists !!";
                                        }
                                    }
                                    else
                                    {
                                        // Roll back the transaction
                                        blnvalue = false;
                                        // The break skips all remaining entries; blnvalue false
                                        // then rolls back an owned transaction or throws for a
                                        // caller's one.
                                        break;
                                    }
                                }
                                else
                                {
                                    errorDesc = "Mapping for RM group '" + IA_CustomerMap[i].RM_Group_Name + "'";
                                    errorDesc = errorDesc + "RM '" + IA_CustomerMap[i].RM_Manager_Name + "'";
                                    errorDesc = errorDesc + " Customer group '" + IA_CustomerMap[i].Customer_Group_Name + "'";
                                    errorDesc = errorDesc + " Customer Name '" + IA_CustomerMap[i].Customer_Name + "' Already exists !!";
                                    // blnvalue is set true and continue skips the write steps, so
                                    // an existing S/S mapping does not fail the batch; only the
                                    // returned message reports it.
                                    blnvalue = true;
                                    continue;
                                }
                            }
                            else
                            {
                                // Outside group mode only the first matching row is examined.
                                // Access_Type "N" is switched back to 'Y' and marked as main,
                                // while any other Access_Type leaves the mapping as it is.
                                if (Convert.ToString(Dt_CheckRMExists.Rows[0]["Access_Type"]) == "N")
                                {
                                    if (Dt_CheckRMExists.Rows[0]["RCM_Id"] != null)
                                    {
                                        // The row's RCM_Id is copied onto the entry so the audit
                                        // trail for the update gets the id of the row being
                                        // changed.
                                        IA_CustomerMap[i].RCM_Id = Convert.ToString(Dt_CheckRMExists.Rows[0]["RCM_Id"]);
                                    }
                                    // Both flags are set only in the history block above, so this
                                    // demotion runs only with history on. It sets MainRM_YN 'N' on
                                    // every row of the customer held by a different manager,
                                    // comparing against the trimmed stored name.
                                    if (UpdateRMInCustomerMap || CustomerExistsInMain)
                                    {
                                        SqlQuery = "";
                                        SqlQuery = SqlQuery + "UPDATE " + PELRORIO_DBN.Instance().DefinitionDBName + "..RM_Customer_Group_Map WITH (ROWLOCK) SET MainRM_YN='N'";
                                        SqlQuery = SqlQuery + " WHERE RCM_Id IN( SELECT DISTINCT RCM_Id FrOM " + PELRORIO_DBN.Instance().DefinitionDBName + "..RM_Customer_Group_Map WITH (ROWLOCK) WHERE Customer_Name = '" + EscapeSqlLiteral(IA_CustomerMap[i].Customer_Name) + "' AND LTRIM(RTRIM(Rel_Manager_Name)) <> '" + EscapeSqlLiteral(IA_CustomerMap[i].RM_Manager_Name) + "')";

                                        if (oConn.ExecuteSQL(SqlQuery))
                                        {
                                        }
                                        else
                                        {
                                            // Roll back the transaction
                                            blnvalue = false;
                                            break;
                                        }
                                    }
                                    // The update is built here but run later, after the audit
                                    // entry for "U" has been written.
                                    SQLQuery = "UPDATE " + PELRORIO_DBN.Instance().DefinitionDBName + "..RM_Customer_Group_Map WITH (ROWLOCK)  SET Access_Type='Y',MainRM_YN='Y' WHERE RM_Group_Name = '" + EscapeSqlLiteral(IA_CustomerMap[i].RM_Group_Name) + "' AND LTRIM(RTRIM(Rel_Manager_Name)) = '" + EscapeSqlLiteral(IA_CustomerMap[i].RM_Manager_Name) + "' AND Customer_Group_Name = '" + EscapeSqlLiteral(IA_CustomerMap[i].Customer_Group_Name) + "' AND Customer_Name = '" + EscapeSqlLiteral(IA_CustomerMap[i].Customer_Name) + "'";
                                    stroperation = "U";
                                }
                                else
                                {
                                    stroperation = "";
                                }
                            }
                        }
                        else
                        {
                            // With no matching row the entry is inserted; building the text may
                            // assign RCM_Id on the entry.
                            SQLQuery = Get_InsertCustomerRMMapSQL(EnableCustomerRMMapHistory, StoreIDFieldsInLRCMappingTables, EnableGroupBasedMapping, IdentityCol, IA_CustomerMap, i, strAPUser);
                            stroperation = "I";
                        }


                        // An empty stroperation means nothing to write; the entry still counts as
                        // success at the end of the loop body.
                        if (!string.IsNullOrEmpty(stroperation))
                        {
                            // Any InsertAuditTrailForAutoLRCMapping value other than "N" enables
                            // auditing. An update is audited before it runs, and an insert after
                            // it runs, since the row's RCM_Id must first be read back.
                            if (InsertAuditTrailForAutoLRCMapping != "N")
                            {
                                if (stroperation != "I")
                                {
                                    // A false result from the audit call ends the loop just as a
                                    // failed statement does; null is passed as the connection
                                    // argument.
                                    if (DB_RM_Customer_Group_Map_AuditTrail(IA_CustomerMap[i], IA_CustomerMap[i].RM_Group_Name, IA_CustomerMap[i].Customer_Name, stroperation, strAPUser, strIPAddress, EnableCustomerRMMapHistory, StoreIDFieldsInLRCMappingTables, null))
                                    {
                                    }
                                    else
                                    {
                                        blnvalue = false;
                                        break;
                                    }
                                }
                            }

                            if (EnableCustomerRMMapHistory == "Y")
                            {
                                // When another manager holds the customer, that manager's rows are
                                // set to MainRM_YN 'N' before the insert or update runs, which
                                // then writes 'Y' on the entry's row. For an update the same
                                // statement may already have run above, and repeating it writes
                                // the same values.
                                if (UpdateRMInCustomerMap)
                                {
                                    SqlQuery = "";
                                    SqlQuery = SqlQuery + "UPDATE " + PELRORIO_DBN.Instance().DefinitionDBName + "..RM_Customer_Group_Map WITH (ROWLOCK) SET MainRM_YN='N'";
                                    SqlQuery = SqlQuery + " WHERE RCM_Id IN( SELECT DISTINCT RCM_Id FrOM " + PELRORIO_DBN.Instance().DefinitionDBName + "..RM_Customer_Group_Map WITH (ROWLOCK) WHERE Customer_Name = '" + EscapeSqlLiteral(IA_CustomerMap[i].Customer_Name) + "' AND LTRIM(RTRIM(Rel_Manager_Name)) <> '" + EscapeSqlLiteral(IA_CustomerMap[i].RM_Manager_Name) + "')";

                                    if (oConn.ExecuteSQL(SqlQuery))
                                    {
                                        blnvalue = true;
                                    }
                                    else
                                    {
                                        // Roll back the transaction
                                        blnvalue = false;
                                        break;
                                    }

                                }
                            }

                            // Runs the insert or update text chosen above; if it fails, the loop
                            // ends with blnvalue false.
                            if (oConn.ExecuteSQL(SQLQuery))
                            {
                                if ((stroperation == "I") & (InsertAuditTrailForAutoLRCMapping != "N"))
                                {

                                    SqlQuery = "";
                                    // The new row is read back by its four name columns to get an
                                    // RCM_Id that an identity column assigns only on insert. If no
                                    // row is found, the entry keeps the RCM_Id it already had.
                                    SqlQuery = "SELECT RCM_ID  FROM " + PELRORIO_DBN.Instance().DefinitionDBName + "..RM_Customer_Group_Map WITH (NOLOCK)  WHERE RM_GRoup_Name='" + EscapeSqlLiteral(IA_CustomerMap[i].RM_Group_Name) + "' AND LTRIM(RTRIM(Rel_Manager_Name)) ='" + EscapeSqlLiteral(IA_CustomerMap[i].RM_Manager_Name) + "' AND Customer_Group_Name='" + EscapeSqlLiteral(IA_CustomerMap[i].Customer_Group_Name) + "' AND Customer_Name='" + EscapeSqlLiteral(IA_CustomerMap[i].Customer_Name) + "'";
                                    RCMDT = oConn.GetDataTable(SqlQuery);
                                    if (RCMDT.Rows.Count > 0)
                                    {
                                        IA_CustomerMap[i].RCM_Id = Convert.ToString(RCMDT.Rows[0]["RCM_Id"]);
                                    }
                                    RCMDT = null;

                                    if (DB_RM_Customer_Group_Map_AuditTrail(IA_CustomerMap[i], IA_CustomerMap[i].RM_Group_Name, IA_CustomerMap[i].Customer_Name, stroperation, strAPUser, strIPAddress, EnableCustomerRMMapHistory, StoreIDFieldsInLRCMappingTables, null))
                                    {
                                        blnvalue = true;
                                        // continue skips the closing assignment; blnvalue is
                                        // already true here.
                                        continue;
                                    }
                                    else
                                    {
                                        blnvalue = false;
                                        break;
                                    }
                                }
                            }
                            else
                            {
                                blnvalue = false;
                                break;
                            }
                        }
                        // Every entry that reaches this point sets blnvalue true. After a full
                        // pass it is therefore true, and it is false only when a break ended the
                        // loop.
                        blnvalue = true;
                    }

                    Dt_CheckRMExists = null;

                    // Only an owned transaction is committed here; with a caller's connection the
                    // caller commits.
                    if (blnvalue)
                    {

                        if (Connected)
                        {
                            oConn.CommitTransaction(OnErrorAction.RollBack, true);
                            Connected = false;
                        }
                    }
                    else
                    {
                        // On failure, an owned transaction is rolled back here, and Connected is
                        // cleared so the finally block does not roll it back again.
                        if (Connected)
                        {
                            oConn.RollBackTransaction(true);
                            Connected = false;
                        }
                        else
                        {
                            // With a caller's connection, the failure is reported by throwing. The
                            // catch below rewraps it with the same message, and in
                            // DB_Update_Customer_Mapping the catch rolls back when that method
                            // owns the transaction.
                            throw new FaultException("Customer RM mapping could not be saved.");
                        }
                    }
                }
                else
                {
                    // An empty customer array removes mappings instead. Every row of the RM group
                    // is deleted, narrowed to one manager when I_strRM_Name is non-empty.
                    SqlQuery = "DELETE FROM " + PELRORIO_DBN.Instance().DefinitionDBName + "..RM_Customer_Group_Map WHERE RM_Group_Name='" + EscapeSqlLiteral(I_strRM_Group_Name) + "'";
                    // Example: group "G1" with manager "" deletes every row of G1, while manager
                    // "m1" deletes only G1 rows whose trimmed Rel_Manager_Name is "m1".
                    if (I_strRM_Name.Length > 0)
                    {
                        SqlQuery = SqlQuery + "AND LTRIM(RTRIM(Rel_Manager_Name)) ='" + EscapeSqlLiteral(I_strRM_Name) + "'";
                    }
                    if (oConn.ExecuteSQL(SqlQuery))
                    {
                        if (Connected)
                        {
                            oConn.CommitTransaction(OnErrorAction.RollBack, true);
                            Connected = false;
                        }
                    }
                    else
                    {
                        if (Connected)
                        {
                            oConn.RollBackTransaction(true);
                            Connected = false;
                        }
                    }
                }
                // Empty when no entry produced an "already exists" message;
                // DB_Update_Customer_Mapping treats only an empty result as success.
                return errorDesc;
            }
            catch (Exception ex)
            {
                // Any exception, including the FaultException thrown above, is rewrapped with the
                // innermost exception's message; the finally block still runs afterwards.
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                if (RCMDT != null)
                {
                    RCMDT = null;
                }
                // Connected is still true only when an exception left an owned transaction open,
                // because every other path above clears it; that transaction is rolled back here.
                if (Connected)
                {
                    oConn.RollBackTransaction(true);
                    Connected = false;
                }
            }
        }
        /// <summary>
        /// True when RCM_Id of RM_Customer_Group_Map is an identity column.
        /// </summary>
        private bool Get_RM_Customer_Group_Map_Identity_Col()
        {
            // Reads through the shared oConn, so it must be called only after oConn has been
            // assigned.
            return oConn.IsIdentitySet(PELRORIO_DBN.Instance().DefinitionDBName, "RM_Customer_Group_Map", "RCM_Id");
        }

        /// <summary>
        /// Builds the INSERT text for entry intIndex, appending each optional column to the column
        /// list and its value to the values list in the same order so the two lists stay aligned.
        /// It also changes the entry: RCM_Id when the column is not an identity, and MainRM_YN when
        /// history is on.
        /// </summary>
        public string Get_InsertCustomerRMMapSQL(string EnableCustomerRMMapHistory, string StoreIDFieldsInLRCMappingTables, string EnableGroupBasedMapping, bool blnIdentity, RM_Map[] IA_CustomerMap, long intIndex, string strAPUser)
        {
            string Strtemp = string.Empty;
            try
            {
                Strtemp = "INSERT INTO " + PELRORIO_DBN.Instance().DefinitionDBName + "..RM_Customer_Group_Map(";
                if (!blnIdentity)
                {
                    Strtemp = Strtemp + "RCM_Id,";
                }
                // Example: identity RCM_Id, history "Y" and the other flags off give 12 columns,
                // these 11 plus MainRM_YN. They are matched by 10 quoted values, getDate() and
                // 'Y'.
                Strtemp = Strtemp + "RM_Group_Name, Rel_Manager_Name, RM_GS_Type,Customer_GS_Type,Customer_Group_Name,Customer_Name,Access_Type,Valid_From,Valid_To,Created_By,Created_At";

                if (EnableCustomerRMMapHistory == "Y")
                {
                    Strtemp = Strtemp + ",MainRM_YN";
                }
                // Customer and RM id columns are added for "Y" or "YES"; their values come from
                // the entry's Customer_ID and RM_ID below.
                if (StoreIDFieldsInLRCMappingTables == "Y" || StoreIDFieldsInLRCMappingTables == "YES")
                {
                    Strtemp = Strtemp + ",CustomerId,RM_Id";
                }
                // The group-mapping columns are added only if they exist in the table. The same
                // ColumnExists checks are repeated for the values, so both rounds must give the
                // same answer within one call.
                if (EnableGroupBasedMapping == "Y" || EnableGroupBasedMapping == "YES")
                {
                    if (oConn.ColumnExists("RM_Customer_Group_Map", "New_Mapping"))
                    {
                        Strtemp = Strtemp + ",New_Mapping";
                    }
                    if (oConn.ColumnExists("RM_Customer_Group_Map", "Mapping_Date"))
                    {
                        Strtemp = Strtemp + ",Mapping_Date";
                    }
                    if (oConn.ColumnExists("RM_Customer_Group_Map", "Mapping_By"))
                    {
                        Strtemp = Strtemp + ",Mapping_By";
                    }
                }


                Strtemp = Strtemp + " ) VALUES (";
                if (!blnIdentity)
                {
                    // The next id comes from DB_Com_Methods.GetNextValue on the shared connection
                    // and is written unquoted. Storing it on the entry gives the caller the id for
                    // the audit trail.
                    IA_CustomerMap[intIndex].RCM_Id = Convert.ToString(DB_Com_Methods.GetNextValue(oConn, PELRORIO_DBN.Instance().DefinitionDBName + "..RM_Customer_Group_Map", "RCM_Id"));
                    Strtemp = Strtemp + IA_CustomerMap[intIndex].RCM_Id + ",";
                }
                // Created_At uses the database's getDate(), while Created_By comes from the entry
                // rather than from strAPUser.
                Strtemp = Strtemp + "'" + EscapeSqlLiteral(IA_CustomerMap[intIndex].RM_Group_Name) + "','" + EscapeSqlLiteral(IA_CustomerMap[intIndex].RM_Manager_Name) + "','" + EscapeSqlLiteral(IA_CustomerMap[intIndex].RM_GS_Type) + "','" + EscapeSqlLiteral(IA_CustomerMap[intIndex].Customer_GS_Type) + "','" + EscapeSqlLiteral(IA_CustomerMap[intIndex].Customer_Group_Name) + "'"
                + ",'" + EscapeSqlLiteral(IA_CustomerMap[intIndex].Customer_Name) + "','" + EscapeSqlLiteral(IA_CustomerMap[intIndex].Access_Type) + "','" + EscapeSqlLiteral(IA_CustomerMap[intIndex].Valid_From) + "'"
                + ",'" + EscapeSqlLiteral(IA_CustomerMap[intIndex].Valid_To) + "','" + EscapeSqlLiteral(IA_CustomerMap[intIndex].Created_By) + "',getDate()";

                if (EnableCustomerRMMapHistory == "Y")
                {
                    // The entry is forced to MainRM_YN "Y", so a newly inserted row is the
                    // customer's main mapping.
                    IA_CustomerMap[intIndex].MainRM_YN = "Y";
                    Strtemp = Strtemp + ",'" + EscapeSqlLiteral(IA_CustomerMap[intIndex].MainRM_YN) + "'";
                }
                if (StoreIDFieldsInLRCMappingTables == "Y" || StoreIDFieldsInLRCMappingTables == "YES")
                {
                    Strtemp = Strtemp + ",'" + EscapeSqlLiteral(IA_CustomerMap[intIndex].Customer_ID) + "','" + EscapeSqlLiteral(IA_CustomerMap[intIndex].RM_ID) + "'";
                }

                if (EnableGroupBasedMapping == "Y" || EnableGroupBasedMapping == "YES")
                {
                    if (oConn.ColumnExists("RM_Customer_Group_Map", "New_Mapping"))
                    {
                        // New_Mapping is always written as 'N'. Mapping_Date is the server time
                        // formatted by Core_Date.PelroRioDateTime, and Mapping_By is strAPUser.
                        Strtemp = Strtemp + ",'N'";
                    }
                    if (oConn.ColumnExists("RM_Customer_Group_Map", "Mapping_Date"))
                    {
                        Strtemp = Strtemp + ",'" + Core_Date.PelroRioDateTime(Convert.ToDateTime(oConn.GetServerDateTime())) + "'";
                    }
                    if (oConn.ColumnExists("RM_Customer_Group_Map", "Mapping_By"))
                    {
                        Strtemp = Strtemp + ",'" + EscapeSqlLiteral(strAPUser) + "'";
                    }
                }
                Strtemp = Strtemp + ")";
            }
            catch (Exception ex)
            {
                // Any failure while building the text, including a failing column check or id
                // lookup, is rethrown with the innermost message only.
                throw new FaultException(ex.GetBaseException().Message);
            }
            return Strtemp;
        }
        /// <summary>
        /// Converts the value to text and doubles each single quote so it can sit inside a '...'
        /// literal, for example a'b becomes a''b. Convert.ToString gives an empty string for a null
        /// object.
        /// </summary>
        private static string EscapeSqlLiteral(object value)
        {
            return Convert.ToString(value).Replace("'", "''");
        }
    }
}
