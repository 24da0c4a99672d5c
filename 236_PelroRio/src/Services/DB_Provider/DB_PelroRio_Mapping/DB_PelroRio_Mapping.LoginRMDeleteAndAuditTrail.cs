/*
 * Writes delete audit records for relationship-manager group, customer-group and login mappings,
 * and logs insert, update and delete changes to Login_RM_Map into Login_RM_Map_Log. The
 * delete-trail method builds its row queries from either one RM key or a list of group keys. For
 * each row it reads, it calls an audit method with action D, and each stage runs only if the
 * previous one succeeded. The InsertAuditTrailForAutoLRCMapping setting decides whether
 * customer-group and login mappings are audited before the RM group rows. Both methods use a
 * caller's connection and transaction when one is given; otherwise they open their own and commit
 * or roll it back. They also share the class field oConn, which DB_Login_RM_Map_AuditTrail
 * assigns.
 */
using PelroRio.DataContracts.Static;
using PelroRio.NDLib.Core.Com;
using PelroRio.SVCLib.Core.DB;
using PelroRio.SVCLib.Core.LSS;
using System;
using System.Data;
using System.Data.SqlTypes;
using System.Linq;
using System.ServiceModel;
using System.ServiceModel.Web;
using static PelroRio.SVCLib.Core.LSS.PELRORIO_ENTITY_CONFIG;

namespace PelroRio.Services.DB_Provider.DB_PelroRio_Mapping
{
    public partial class DB_PelroRio_Mapping
    {
        #region ---------- Login_RM_Customer_Delete ----------
        /// <summary>
        /// Login - Relationship manager - Customer Group mapping - Login wise delete
        /// </summary>
        public bool DB_Login_RM_Customer_Delete_Trail(bool I_blnDeleteGroup, string I_strRMGroupKeys = "", string I_strRMKey = "", string I_strGroupName = "", string I_strRMName = "",
            string I_strParentKey = "", IFINIQDBAccess I_dbConn = null, long I_EntityId = 0, string strAPUser = "", string strIPAddress = "")
        {
            #region Local Variables Declaration
            // Result of the audit stages. Each later stage runs only while this is true, and its
            // final value decides between commit and rollback.
            bool blnRet = false;
            // True only when this method opened the connection itself. It then owns the
            // transaction and must commit or roll it back; a connection passed in by the caller is
            // left for the caller to finish.
            bool blnDataAccessClosed = false;
            // Select of group key and name from RM_Group_Master. It is built only when whole
            // groups are deleted and stays empty otherwise.
            string strSQLTempQuery = "";
            // The three row sources for the audit are RM group details joined to the group master,
            // RM-customer group mappings, and login-RM mappings. They are filled by the RM-key
            // branch, the group-keys branch, or both.
            string strSQLQueryRMDetails = "";
            string strSQLQueryRMCus = "";
            string strSQLQueryLoRMMap = "";
            // Row buffers grow by one element per row read. Each loop resets intResCount to zero,
            // so udtRMGroup_Arr is reused and refilled from index 0 by every loop that uses it.
            RM_Map[] udtRM_Group_Arr = null;
            RM_Map[] udtLoginRMMap_Arr = null;
            RM_Group[] udtRMGroup_Arr = null;
            int intResCount = 0;
            DataTable objDataTable = null;

            bool blnSuccess = false;
            long intEntId = I_EntityId;
            // Read once as strings and passed on unchanged to the customer-group audit call. The
            // bool form of the same settings is read again wherever this method tests them itself.
            string strEnableGroupBasedAutoLRMap = "";
            string strStoreIDFieldsInLRCMappingTables = "";
            #endregion
            #region Function Body
            #region TryCatchBlock
            try
            {
                strEnableGroupBasedAutoLRMap = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("EnableGroupBasedAutoLRMap", intEntId);
                strStoreIDFieldsInLRCMappingTables = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("StoreIDFieldsInLRCMappingTables", intEntId);

                // With no caller connection, open one on the definition database and start a
                // transaction that this method finishes itself.
                if (I_dbConn == null)
                {
                    I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                    blnDataAccessClosed = true;
                    I_dbConn.BeginTransaction();
                }

                // Single-RM form: group details are matched by RM key. The mapping rows are
                // matched by group name or parent key together with the trimmed manager name, so
                // leading or trailing spaces in the stored name do not prevent a match.
                if (I_strRMKey != "")
                {
                    strSQLQueryRMDetails = " SELECT * FROM RM_Group_Details RGD,RM_Group_Master RGM WHERE RM_Key = '" + Core_String.gFixSQLString(I_strRMKey) + "' AND RGD.RM_Group_Key = RGM.RM_Group_Key";
                    strSQLQueryRMCus = " SELECT * FROM RM_Customer_Group_Map WHERE RM_Group_Name='" + Core_String.gFixSQLString(I_strGroupName) + "' AND LTRIM(RTRIM(Rel_manager_Name))='" + Core_String.gFixSQLString(I_strRMName) + "'";
                    // Login mappings are matched on RM_Group_Key equal to I_strParentKey, not on
                    // I_strRMKey.
                    strSQLQueryLoRMMap = " SELECT * FROM Login_RM_Map WHERE RM_Group_Key='" + Core_String.gFixSQLString(I_strParentKey) + "' AND LTRIM(RTRIM(Rel_Manager_Name))='" + Core_String.gFixSQLString(I_strRMName) + "'";
                }

                // Group form: it runs after the RM-key form, so when both I_strRMKey and
                // I_strRMGroupKeys are non-empty, these three queries replace the RM-key ones.
                if (I_strRMGroupKeys != "")
                {
                    //---To delete groups from Rmgroup master.
                    if (I_blnDeleteGroup == true)
                    {
                        // Group master rows are read separately so that one group-level delete
                        // record per group can be written after the member rows are audited.
                        strSQLTempQuery = " SELECT RM_Group_Key,RM_Group_Name";
                        strSQLTempQuery += " FROM " + PELRORIO_DBN.Instance().DefinitionDBName + "..RM_Group_Master " + DB_Com_Methods.WNLC();
                        // The key list is placed unchanged inside a single pair of quotes. Several
                        // keys must therefore arrive already joined with quote-comma-quote; for
                        // example, G1','G2 yields IN('G1','G2').
                        strSQLTempQuery += " WHERE RM_Group_Key IN('" + I_strRMGroupKeys + "')";
                    }


                    // Explicit column list, so the row loops below find RM_Key, the parent group
                    // key, RMMainGroup_YN and AutoMap_YN. RM_Id is added only when ID fields are
                    // stored, matching the conditional read of RM_ID in the loops.
                    strSQLQueryRMDetails = " SELECT RM_Key,RGD.RM_Group_Key,Rel_Manager_Name,RM_Group_Name,RM_Parent_Group_Key,RM_Entity_Id,RMMainGroup_YN,AutoMap_YN";
                    if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("StoreIDFieldsInLRCMappingTables", intEntId) == true)
                    {
                        strSQLQueryRMDetails += ",RM_Id";
                    }
                    strSQLQueryRMDetails += " FROM " + PELRORIO_DBN.Instance().DefinitionDBName + "..RM_Group_Details RGD " + DB_Com_Methods.WNLC() +
                                             "," + PELRORIO_DBN.Instance().DefinitionDBName + "..RM_Group_Master RGM " + DB_Com_Methods.WNLC() +
                                             " WHERE RGD.RM_Group_Key IN('" + I_strRMGroupKeys + "') AND RGD.RM_Group_Key = RGM.RM_Group_Key";

                    // In the group form, customer mappings are matched on group name alone, so
                    // rows for every manager under that name are included.
                    strSQLQueryRMCus = " SELECT * FROM " + PELRORIO_DBN.Instance().DefinitionDBName + "..RM_Customer_Group_Map " + DB_Com_Methods.WNLC() +
                                        " WHERE RM_Group_Name='" + Core_String.gFixSQLString(I_strGroupName) + "'";

                    // Login mappings use the same key list as the group details query.
                    strSQLQueryLoRMMap = " SELECT * FROM " + PELRORIO_DBN.Instance().DefinitionDBName + "..Login_RM_Map " + DB_Com_Methods.WNLC() +
                    " WHERE RM_Group_Key IN('" + I_strRMGroupKeys + "')";
                }


                // When InsertAuditTrailForAutoLRCMapping is off, only RM group audit records are
                // written. When it is on, customer-group and then login-RM records are written
                // first, followed by the same RM group records.
                if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("InsertAuditTrailForAutoLRCMapping", intEntId) == false)
                {
                    // Each details row becomes an RM_Group and is logged with action D. The entity
                    // id comes from the argument, not from the row's RM_Entity_Id column.
                    objDataTable = I_dbConn.GetDataTable(strSQLQueryRMDetails);
                    if (objDataTable.Rows.Count > 0)
                    {
                        intResCount = 0;
                        foreach (DataRow objDataRow in objDataTable.Rows)
                        {
                            intResCount++;
                            // Array.Resize creates the array from null on the first row and copies
                            // the existing elements on each later row.
                            Array.Resize(ref udtRMGroup_Arr, intResCount);
                            udtRMGroup_Arr[intResCount - 1] = new RM_Group();
                            udtRMGroup_Arr[intResCount - 1].Rel_Manager_Name = Core_String.gFixSQLString(objDataRow["Rel_Manager_Name"].ToString());
                            udtRMGroup_Arr[intResCount - 1].RM_Entity_Id = I_EntityId.ToString();
                            udtRMGroup_Arr[intResCount - 1].RM_Group_Key = objDataRow["RM_Group_Key"].ToString();
                            udtRMGroup_Arr[intResCount - 1].RM_Group_Name = Core_String.gFixSQLString(objDataRow["RM_Group_Name"].ToString());
                            udtRMGroup_Arr[intResCount - 1].RM_Key = DB_Com_Methods.Get_Record_Value(objDataRow, "RM_Key");
                            udtRMGroup_Arr[intResCount - 1].RM_Parent_Group_key = DB_Com_Methods.Get_Record_Value(objDataRow, "RM_Parent_Group_Key");
                            // RMMainGroup_YN is copied only when main-group history is enabled;
                            // otherwise strMainRMGroup_YN keeps its default.
                            if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("EnableMainRMGroupHistory", I_EntityId) == true)
                            {
                                udtRMGroup_Arr[intResCount - 1].strMainRMGroup_YN = DB_Com_Methods.Get_Record_Value(objDataRow, "RMMainGroup_YN");
                            }
                            udtRMGroup_Arr[intResCount - 1].AutoMap_YN = DB_Com_Methods.Get_Record_Value(objDataRow, "AutoMap_YN");
                            if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("StoreIDFieldsInLRCMappingTables", intEntId) == true)
                            {
                                udtRMGroup_Arr[intResCount - 1].RM_ID = DB_Com_Methods.Get_Record_Value(objDataRow, "RM_ID");
                            }

                            // The audit call receives I_dbConn, so its insert runs in the same
                            // transaction as the rest of this method.
                            if (DB_RMGroup_AuditTrail(udtRMGroup_Arr[intResCount - 1], "D", intEntId, strAPUser, strIPAddress, I_dbConn))
                            {

                                blnRet = true;
                            }
                            else
                            {
                                blnRet = false;
                            }

                        }
                    }
                    else
                    {
                        // No detail rows means nothing to audit. That counts as success, so the
                        // later stages still run.
                        blnRet = true;
                    }

                    if (blnRet)
                    {
                        // Group-level records are written only when groups are deleted and the
                        // member-level stage ended true.
                        if (I_blnDeleteGroup == true)
                        {
                            objDataTable = I_dbConn.GetDataTable(strSQLTempQuery);

                            if (objDataTable.Rows.Count > 0)
                            {
                                intResCount = 0;
                                foreach (DataRow objDataRow in objDataTable.Rows)
                                {
                                    intResCount++;
                                    Array.Resize(ref udtRMGroup_Arr, intResCount);
                                    udtRMGroup_Arr[intResCount - 1] = new RM_Group();
                                    // The group-level record keeps only the group key, name and
                                    // entity id; manager name, RM key, parent key and flags are
                                    // set to empty strings.
                                    udtRMGroup_Arr[intResCount - 1].Rel_Manager_Name = "";
                                    udtRMGroup_Arr[intResCount - 1].RM_Entity_Id = I_EntityId.ToString();
                                    udtRMGroup_Arr[intResCount - 1].RM_Group_Key = objDataRow["RM_Group_Key"].ToString();
                                    udtRMGroup_Arr[intResCount - 1].RM_Group_Name = Core_String.gFixSQLString(objDataRow["RM_Group_Name"].ToString());
                                    udtRMGroup_Arr[intResCount - 1].RM_Key = "";
                                    udtRMGroup_Arr[intResCount - 1].RM_Parent_Group_key = "";
                                    if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("EnableMainRMGroupHistory", I_EntityId) == true)
                                    {
                                        udtRMGroup_Arr[intResCount - 1].strMainRMGroup_YN = "";
                                    }
                                    udtRMGroup_Arr[intResCount - 1].AutoMap_YN = "";

                                    if (DB_RMGroup_AuditTrail(udtRMGroup_Arr[intResCount - 1], "D", intEntId, strAPUser, strIPAddress, I_dbConn))
                                    {
                                        blnRet = true;
                                    }
                                    else
                                    {
                                        blnRet = false;
                                    }
                                }
                            }
                            blnRet = true;
                        }
                    }
                }
                else
                {
                    // Customer-group mappings are audited first in this branch. Valid_From,
                    // Valid_To and Created_At go through Convert.ToDateTime, so these columns must
                    // hold values; a null would throw and end in the catch block.
                    objDataTable = I_dbConn.GetDataTable(strSQLQueryRMCus);
                    if (objDataTable.Rows.Count > 0)
                    {
                        intResCount = 0;
                        foreach (DataRow objDataRow in objDataTable.Rows)
                        {
                            intResCount++;
                            Array.Resize(ref udtRM_Group_Arr, intResCount);
                            udtRM_Group_Arr[intResCount - 1] = new RM_Map();
                            udtRM_Group_Arr[intResCount - 1].RCM_Id = objDataRow["RCM_Id"].ToString();
                            udtRM_Group_Arr[intResCount - 1].RM_Group_Name = Core_String.gFixSQLString(objDataRow["RM_Group_Name"].ToString());
                            udtRM_Group_Arr[intResCount - 1].RM_Manager_Name = Core_String.gFixSQLString(objDataRow["Rel_Manager_Name"].ToString());
                            udtRM_Group_Arr[intResCount - 1].RM_GS_Type = objDataRow["RM_GS_Type"].ToString();
                            udtRM_Group_Arr[intResCount - 1].Customer_GS_Type = objDataRow["Customer_GS_Type"].ToString();
                            udtRM_Group_Arr[intResCount - 1].Customer_Group_Name = Core_String.gFixSQLString(objDataRow["Customer_Group_Name"].ToString());
                            udtRM_Group_Arr[intResCount - 1].Customer_Name = Core_String.gFixSQLString(objDataRow["Customer_Name"].ToString());
                            udtRM_Group_Arr[intResCount - 1].Access_Type = objDataRow["Access_Type"].ToString();
                            udtRM_Group_Arr[intResCount - 1].Valid_From = Core_Date.PelroRioDate(Convert.ToDateTime(objDataRow["Valid_From"]));
                            udtRM_Group_Arr[intResCount - 1].Valid_To = Core_Date.PelroRioDate(Convert.ToDateTime(objDataRow["Valid_To"]));
                            udtRM_Group_Arr[intResCount - 1].Created_By = DB_Com_Methods.Get_Record_Value(objDataRow, "Created_By");
                            udtRM_Group_Arr[intResCount - 1].Created_At = Core_Date.PelroRioDateTime(Convert.ToDateTime(objDataRow["Created_At"]));
                            // Customer and RM ids are copied only when the entity stores ID
                            // fields. The columns read here are CustomerId and RM_Id.
                            if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("StoreIDFieldsInLRCMappingTables", intEntId) == true)
                            {
                                udtRM_Group_Arr[intResCount - 1].Customer_ID = DB_Com_Methods.Get_Record_Value(objDataRow, "CustomerId");
                                udtRM_Group_Arr[intResCount - 1].RM_ID = DB_Com_Methods.Get_Record_Value(objDataRow, "RM_Id");
                            }

                            // The configuration strings read at the start are passed through
                            // unchanged. The connection argument is the class field oConn, not
                            // I_dbConn.
                            if (DB_RM_Customer_Group_Map_AuditTrail(udtRM_Group_Arr[intResCount - 1], udtRM_Group_Arr[intResCount - 1].RM_Group_Name.ToString(), udtRM_Group_Arr[intResCount - 1].Customer_Name.ToString(), "D", strAPUser, strIPAddress, strEnableGroupBasedAutoLRMap, strStoreIDFieldsInLRCMappingTables, oConn))
                            {
                                blnRet = true;
                            }
                            else
                            {
                                blnRet = false;
                            }

                        }
                    }
                    else
                    {
                        blnRet = true;
                    }


                    // Login-RM mappings are audited only after the customer-group stage ends true.
                    if (blnRet)
                    {
                        // Each login mapping row is logged with action D, using that row's LRM_Id
                        // and LoginId. The two configuration lookups are repeated for every row.
                        objDataTable = I_dbConn.GetDataTable(strSQLQueryLoRMMap);
                        if (objDataTable.Rows.Count > 0)
                        {
                            intResCount = 0;
                            foreach (DataRow objDataRow in objDataTable.Rows)
                            {
                                intResCount++;
                                Array.Resize(ref udtLoginRMMap_Arr, intResCount);
                                udtLoginRMMap_Arr[intResCount - 1] = new RM_Map();
                                udtLoginRMMap_Arr[intResCount - 1].RM_Manager_Name = Core_String.gFixSQLString(objDataRow["Rel_Manager_Name"].ToString());
                                udtLoginRMMap_Arr[intResCount - 1].RM_Group_Key = objDataRow["RM_Group_Key"].ToString();
                                udtLoginRMMap_Arr[intResCount - 1].RM_Parent_Group_key = DB_Com_Methods.Get_Record_Value(objDataRow, "RM_Parent_Group_Key");
                                if (DB_Login_RM_Map_AuditTrail(udtLoginRMMap_Arr[intResCount - 1], objDataRow["LRM_Id"].ToString(), objDataRow["LoginId"].ToString(), "D", I_EntityId, strAPUser, strIPAddress, PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("EnableCustomerRMMapHistory", I_EntityId), PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("StoreIDFieldsInLRCMappingTables", I_EntityId), oConn))
                                {
                                    blnRet = true;
                                }
                                else
                                {
                                    blnRet = false;
                                }
                            }
                        }
                        else
                        {
                            blnRet = true;
                        }
                    }
                    // The RM group details and optional group-level records are then written as in
                    // the configuration-off branch, each gated on the stage before it.
                    if (blnRet)
                    {
                        // The details query is run again here, so member rows reflect the table
                        // state after the earlier audit inserts in this transaction.
                        objDataTable = I_dbConn.GetDataTable(strSQLQueryRMDetails);
                        if (objDataTable.Rows.Count > 0)
                        {
                            intResCount = 0;
                            foreach (DataRow objDataRow in objDataTable.Rows)
                            {
                                intResCount++;
                                Array.Resize(ref udtRMGroup_Arr, intResCount);
                                udtRMGroup_Arr[intResCount - 1] = new RM_Group();
                                udtRMGroup_Arr[intResCount - 1].Rel_Manager_Name = Core_String.gFixSQLString(objDataRow["Rel_Manager_Name"].ToString());
                                udtRMGroup_Arr[intResCount - 1].RM_Entity_Id = I_EntityId.ToString();
                                udtRMGroup_Arr[intResCount - 1].RM_Group_Key = objDataRow["RM_Group_Key"].ToString();
                                udtRMGroup_Arr[intResCount - 1].RM_Group_Name = Core_String.gFixSQLString(objDataRow["RM_Group_Name"].ToString());
                                udtRMGroup_Arr[intResCount - 1].RM_Key = DB_Com_Methods.Get_Record_Value(objDataRow, "RM_Key");
                                udtRMGroup_Arr[intResCount - 1].RM_Parent_Group_key = DB_Com_Methods.Get_Record_Value(objDataRow, "RM_Parent_Group_Key");
                                if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("EnableMainRMGroupHistory", intEntId) == true)
                                {
                                    udtRMGroup_Arr[intResCount - 1].strMainRMGroup_YN = DB_Com_Methods.Get_Record_Value(objDataRow, "RMMainGroup_YN");
                                }
                                udtRMGroup_Arr[intResCount - 1].AutoMap_YN = DB_Com_Methods.Get_Record_Value(objDataRow, "AutoMap_YN");
                                if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("StoreIDFieldsInLRCMappingTables", intEntId) == true)
                                {
                                    udtRMGroup_Arr[intResCount - 1].RM_ID = DB_Com_Methods.Get_Record_Value(objDataRow, "RM_ID");
                                }

                                if (DB_RMGroup_AuditTrail(udtRMGroup_Arr[intResCount - 1], "D", intEntId, strAPUser, strIPAddress, I_dbConn))
                                {

                                    blnRet = true;
                                }
                                else
                                {
                                    blnRet = false;
                                }
                            }
                        }
                        else
                        {
                            blnRet = true;
                        }
                        if (blnRet)
                        {
                            if (I_blnDeleteGroup == true)
                            {
                                // strSQLTempQuery is non-empty only when the group form built it,
                                // which happens when I_strRMGroupKeys is set.
                                objDataTable = I_dbConn.GetDataTable(strSQLTempQuery);

                                if (objDataTable.Rows.Count > 0)
                                {
                                    intResCount = 0;
                                    foreach (DataRow objDataRow in objDataTable.Rows)
                                    {
                                        intResCount++;
                                        Array.Resize(ref udtRMGroup_Arr, intResCount);
                                        udtRMGroup_Arr[intResCount - 1] = new RM_Group();
                                        udtRMGroup_Arr[intResCount - 1].Rel_Manager_Name = "";
                                        udtRMGroup_Arr[intResCount - 1].RM_Entity_Id = I_EntityId.ToString();
                                        udtRMGroup_Arr[intResCount - 1].RM_Group_Key = objDataRow["RM_Group_Key"].ToString();
                                        udtRMGroup_Arr[intResCount - 1].RM_Group_Name = Core_String.gFixSQLString(objDataRow["RM_Group_Name"].ToString());
                                        udtRMGroup_Arr[intResCount - 1].RM_Key = "";
                                        udtRMGroup_Arr[intResCount - 1].RM_Parent_Group_key = "";
                                        if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("EnableMainRMGroupHistory", intEntId) == true)
                                        {
                                            udtRMGroup_Arr[intResCount - 1].strMainRMGroup_YN = "";
                                        }
                                        udtRMGroup_Arr[intResCount - 1].AutoMap_YN = "";

                                        if (DB_RMGroup_AuditTrail(udtRMGroup_Arr[intResCount - 1], "D", intEntId, strAPUser, strIPAddress, I_dbConn))
                                        {
                                            blnRet = true;
                                        }
                                        else
                                        {
                                            blnRet = false;
                                        }
                                    }
                                }
                                blnRet = true;
                            }
                        }
                    }


                }

                objDataTable = null;
                // Commit or roll back only a transaction this method opened. With a caller
                // connection, it only reports the result and leaves the decision to the caller.
                if (blnRet)
                {
                    if (blnDataAccessClosed)
                    {
                        I_dbConn.CommitTransaction();
                    }

                    blnSuccess = true;
                }
                else
                {
                    if (blnDataAccessClosed)
                    {
                        I_dbConn.RollBackTransaction();
                    }

                    blnSuccess = false;
                }
                return blnSuccess;

                #endregion
            }
            catch (Exception exc)
            {
                // Any exception reaches the service caller as a FaultException carrying only the
                // innermost exception's message.
                throw new FaultException(exc.GetBaseException().Message);
            }
            finally
            {
                // Runs on every exit from the try block when this method opened the connection,
                // both after a return and after an exception.
                if (blnDataAccessClosed)
                {
                    I_dbConn.RollBackTransaction();
                }
            }
            #endregion
        }
        #endregion

        #region ---------- Login_RM_Map_AuditTrail ----------
        /// <summary>
        /// This function used to insert record into Login_RM_Map_Log table while inserting ,updating and deleting the records in Login_RM_Map master
        /// </summary>
        public bool DB_Login_RM_Map_AuditTrail(RM_Map I_udtLoginRMMap, string I_LRMId, string I_strLoginId,
            string I_IUDType, long I_EntityId = 0, string strAPUser = "", string strIPAddress = "", 
            bool EnableGroupBasedAutoLRMap = false, bool StoreIDFieldsInLRCMappingTables = false,
            IFINIQDBAccess I_dbConn = null)
        {
            #region Local Variables Declaration
            // Starts false and becomes true only when the final insert statement succeeds.
            bool blnRet = false;
            DataTable odtDataTable = null;
            // Value written to Sequence_Id, a per-login counter separate from the Audit_Id key.
            string strAudit_Id = string.Empty;
            string strSeqId;
            string strQuery;
            bool blnIdentity;
            // True only when the connection was opened here; this method then also begins, commits
            // and rolls back its own transaction.
            bool blnDataAccessClosed = false;
            string strAddQuery = "";

            #endregion
            #region Function Body
            #region TryCatchBlock
            try
            {
                // The chosen connection is stored in the class field oConn. Code elsewhere in this
                // class that reads oConn sees whatever connection was assigned last.
                if (I_dbConn != null)
                {
                    blnDataAccessClosed = false;
                    oConn = I_dbConn;
                }
                else
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);

                    blnDataAccessClosed = true;
                }

                if (blnDataAccessClosed)
                {
                    oConn.BeginTransaction();
                }
                // If Audit_Id is an identity column, the database fills it. Otherwise the column
                // is listed explicitly and a value is fetched with GetNextValue for each insert.
                if (oConn.IsIdentitySet("Login_RM_Map_Log", "Audit_Id"))
                {
                    blnIdentity = true;
                }
                else
                {
                    blnIdentity = false;
                }
                // Insert records start the sequence at 1. Updates and deletes continue from the
                // highest Sequence_Id already logged for this login.
                if (I_IUDType.Trim() == "I")
                {
                    strAudit_Id = "1";
                }
                else if (I_IUDType.Trim() == "U" | I_IUDType.Trim() == "D")
                {
                    strQuery = "SELECT MAX(Sequence_Id) AS 'Cnt' FROM " + PELRORIO_DBN.Instance().DefinitionDBName + "..Login_RM_Map_Log " + DB_Com_Methods.WNLC() +
                    " WHERE LoginId='" + I_strLoginId + "'";
                    odtDataTable = oConn.GetDataTable(strQuery);
                    if ((odtDataTable != null))
                    {
                        if (odtDataTable.Rows.Count != 0)
                        {
                            // With no earlier log rows the maximum is null, 0 or empty (a DBNull
                            // reads as an empty string), and the sequence starts at 1.
                            if (odtDataTable.Rows[0]["Cnt"] == null || odtDataTable.Rows[0]["Cnt"].ToString() == "0" || odtDataTable.Rows[0]["Cnt"].ToString() == "")
                            {
                                strAudit_Id = "1";
                            }
                            else
                            {
                                // Example: if the login's highest Sequence_Id is 4, this record
                                // gets 5. The old and new records of one update share that number.
                                strAudit_Id = Convert.ToString(Convert.ToInt64(odtDataTable.Rows[0]["Cnt"]) + 1);
                            }
                        }
                    }
                }
                strAddQuery = "";
                // Column list shared by every insert below. Each VALUES list must follow the same
                // order and include the same optional columns.
                strSeqId = "INSERT INTO " + PELRORIO_DBN.Instance().DefinitionDBName + "..Login_RM_Map_Log WITH(ROWLOCK) (";
                if (!blnIdentity)
                {
                    strSeqId += " Audit_Id ,";
                }
                // old_new_flag is N for a mapping's new state and O for its prior state. The five
                // misc columns are always written as empty strings.
                strSeqId += "LRM_Id, LoginID, RM_Group_Key,RM_Parent_Group_Key,Rel_Manager_Name,iudtype,audit_action_by,audit_action_at,audit_misc1,audit_misc2,audit_misc3,audit_misc4,audit_misc5,audit_Ip,old_new_flag,Sequence_Id";
                // The optional columns depend on the two flag arguments. The value lists test the
                // same flags, so column and value counts stay aligned.
                if (EnableGroupBasedAutoLRMap)
                {
                    strSeqId += ",RM_GS_Type";
                }
                if (StoreIDFieldsInLRCMappingTables)
                {
                    strSeqId += ",RM_Id";
                }
                strSeqId += ")";

                // Insert: one N record built from the passed mapping, with the login id as
                // audit_action_by rather than strAPUser.
                if (I_IUDType == "I")
                {

                    strAddQuery = strSeqId + " VALUES (";

                    if (!blnIdentity)
                    {
                        strAddQuery = strAddQuery + DB_Com_Methods.GetNextValue(oConn, PELRORIO_DBN.Instance().DefinitionDBName + "..Login_RM_Map_Log", "Audit_Id") + ",";
                    }
                    strAddQuery = strAddQuery + I_LRMId + ",'" + I_strLoginId + "','" + I_udtLoginRMMap.RM_Group_Key + "','" + I_udtLoginRMMap.RM_Parent_Group_key + "','"
                            + I_udtLoginRMMap.RM_Manager_Name + "','I','" + I_strLoginId + "', " + DB_Com_Methods.DBServerDateFunction() + ",'','','','','','" + strIPAddress + "','N','" + strAudit_Id + "'";
                    if (EnableGroupBasedAutoLRMap)
                    {
                        strAddQuery = strAddQuery + ",'" + I_udtLoginRMMap.RM_GS_Type + "'";
                    }
                    if (StoreIDFieldsInLRCMappingTables)
                    {
                        strAddQuery = strAddQuery + ",'" + I_udtLoginRMMap.RM_ID + "'";
                    }
                    strAddQuery += ")";
                }
                else if (I_IUDType == "U")
                {
                    // Update: the stored row is read by LRM_Id before anything is logged, so it
                    // must still hold the pre-change values when this method is called.
                    strAddQuery = "SELECT LRM_Id,LoginID,RM_Group_Key,Rel_Manager_Name,RM_Parent_Group_Key,RM_GS_Type";
                    if (StoreIDFieldsInLRCMappingTables)
                    {
                        strAddQuery += ",RM_ID";
                    }
                    strAddQuery += " FROM " + PELRORIO_DBN.Instance().DefinitionDBName + "..Login_RM_Map " + DB_Com_Methods.WNLC();

                    strAddQuery = strAddQuery + " WHERE LRM_Id = " + I_LRMId;

                    odtDataTable = oConn.GetDataTable(strAddQuery);
                    // When the row exists, an O record of its current values is inserted
                    // immediately, with strAPUser as the actor.
                    if (odtDataTable.Rows.Count > 0)
                    {

                        strAddQuery = strSeqId + " VALUES (";

                        if (!blnIdentity)
                        {
                            strAddQuery = strAddQuery + DB_Com_Methods.GetNextValue(oConn, PELRORIO_DBN.Instance().DefinitionDBName + "..Login_RM_Map_Log", "Audit_Id") + ",";
                        }
                        // Only the manager name read from the table is passed through
                        // gFixSQLString here; the key values are inserted as read.
                        strAddQuery = strAddQuery + I_LRMId + ",'" + I_strLoginId + "','" + odtDataTable.Rows[0]["RM_Group_Key"].ToString() + "','" + odtDataTable.Rows[0]["RM_Parent_Group_key"].ToString() + "','" + Core_String.gFixSQLString(odtDataTable.Rows[0]["Rel_Manager_Name"].ToString()) + "','U','" + strAPUser + "', " + DB_Com_Methods.DBServerDateFunction() + ",'','','','','','" + strIPAddress + "','O','" + strAudit_Id + "'";
                        if (EnableGroupBasedAutoLRMap)
                        {
                            strAddQuery = strAddQuery + ",'" + odtDataTable.Rows[0]["RM_GS_Type"].ToString() + "'";
                        }
                        if (StoreIDFieldsInLRCMappingTables)
                        {
                            strAddQuery = strAddQuery + ",'" + odtDataTable.Rows[0]["RM_ID"].ToString() + "'";
                        }
                        strAddQuery += ")";

                        // The N record from the passed mapping is prepared only after the O insert
                        // succeeds. The shared execute at the end of the method runs it.
                        if (oConn.ExecuteSQL(strAddQuery))
                        {
                            strAddQuery = strSeqId + " VALUES (";
                            if (!blnIdentity)
                            {
                                strAddQuery = strAddQuery + DB_Com_Methods.GetNextValue(oConn, PELRORIO_DBN.Instance().DefinitionDBName + "..Login_RM_Map_Log", "Audit_Id") + ",";
                            }
                            strAddQuery = strAddQuery + I_LRMId + ",'" + I_strLoginId + "','" + I_udtLoginRMMap.RM_Group_Key + "','" + I_udtLoginRMMap.RM_Parent_Group_key + "','"
                            + I_udtLoginRMMap.RM_Manager_Name + "','U','" + I_strLoginId + "', " + DB_Com_Methods.DBServerDateFunction() + ",'','','','','','" + strIPAddress + "','N','" + strAudit_Id + "'";
                            if (EnableGroupBasedAutoLRMap)
                            {
                                strAddQuery = strAddQuery + ",'" + I_udtLoginRMMap.RM_GS_Type + "'";
                            }
                            if (StoreIDFieldsInLRCMappingTables)
                            {
                                strAddQuery = strAddQuery + ",'" + I_udtLoginRMMap.RM_ID + "'";
                            }
                            strAddQuery += ")";
                        }
                    }

                }
                else if (I_IUDType == "D")
                {
                    // Delete: a single O record built from the passed mapping, with action D and
                    // the login id as the actor.
                    strAddQuery = "";
                    strAddQuery = strSeqId + " VALUES (";
                    if (!blnIdentity)
                    {
                        strAddQuery = strAddQuery + DB_Com_Methods.GetNextValue(oConn, PELRORIO_DBN.Instance().DefinitionDBName + "..Login_RM_Map_Log", "Audit_Id") + ",";
                    }
                    strAddQuery = strAddQuery + I_LRMId + ",'" + I_strLoginId + "','" + I_udtLoginRMMap.RM_Group_Key + "','" + I_udtLoginRMMap.RM_Parent_Group_key + "','"
                            + I_udtLoginRMMap.RM_Manager_Name + "','D','" + I_strLoginId + "', " + DB_Com_Methods.DBServerDateFunction() + ",'','','','','','" + strIPAddress + "','O'," + strAudit_Id + "";
                    if (EnableGroupBasedAutoLRMap)
                    {
                        strAddQuery = strAddQuery + ",'" + I_udtLoginRMMap.RM_GS_Type + "'";
                    }
                    if (StoreIDFieldsInLRCMappingTables)
                    {
                        strAddQuery = strAddQuery + ",'" + I_udtLoginRMMap.RM_ID + "'";
                    }
                    strAddQuery += ")";
                }

                // Executes the pending statement. With a caller connection, a failed insert simply
                // returns false and leaves the transaction to the caller.
                if (oConn.ExecuteSQL(strAddQuery))
                {
                    if (blnDataAccessClosed)
                    {
                        oConn.CommitTransaction();
                    }

                    blnRet = true;
                }
                else
                {
                    if (blnDataAccessClosed)
                    {
                        oConn.RollBackTransaction();
                    }
                }


                return blnRet;
                #endregion
            }
            catch (Exception exc)
            {
                // Roll back a transaction opened here before turning the exception into a
                // FaultException that carries the innermost message.
                if (blnDataAccessClosed)
                {
                    oConn.RollBackTransaction();
                }
                throw new FaultException(exc.GetBaseException().Message);
            }
            #endregion
        }

        #endregion
    }
}
