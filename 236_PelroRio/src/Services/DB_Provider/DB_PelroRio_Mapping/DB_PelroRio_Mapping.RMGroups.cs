/*
 * Maintains RM groups in RM_Group_Master and RM_Group_Details: it inserts and updates group rows,
 * lists groups with their managers, removes one manager or whole groups together with their
 * Login_RM_Map and RM_Customer_Group_Map rows, fills those mapping tables after managers are
 * added, and marks a manager's main or primary group. Each public or internal method gets a
 * database accessor from PELRORIO_DB_FACTORY and stores it in the shared field oConn. The helpers
 * getAudit and GetRMGroupKeyParams use whatever oConn the caller last assigned, so they only work
 * when called after that assignment. Changes to primary groups are recorded by running the
 * INSERT…SELECT text from DB_Get_RM_Group_Details_Audit_Trail_SQL once before the update ("O") and
 * once after it ("N"). Every method catches any exception and rethrows a FaultException carrying
 * only the innermost exception's message.
 */
using System;
using System.Data;
using System.ServiceModel;
using System.Linq;
using PelroRio.DataContracts;
using PelroRio.SVCLib.Core.DB;
using PelroRio.SVCLib.Core.LSS;
using PelroRio.DataContracts.Static;
using PelroRio.NDLib.Core.Com;
namespace PelroRio.Services.DB_Provider.DB_PelroRio_Mapping
{
    public partial class DB_PelroRio_Mapping
    {
        #region RM Group Methods
        /// <summary>
        /// Inserts a new RM_Group_Master row or updates an existing one, depending on I_Option. An
        /// audit row is written through DB_RMGroup_AuditTrail before the statement runs. Returns
        /// true only when both the audit call and the statement succeed, and false when the audit
        /// call fails; in that case the insert or update is never executed.
        /// </summary>
        internal bool DB_Insert_Update_RM_Group(InsertUpdateOptionsEnum I_Option, RM_Group I_udtRMData, RMUpdateOptionEnum I_UpdateOption, Int64 EntityId, string strAPUser, string strIPAddress,string EnableMainRMGroupHistory)
        {
            DataTable oDataTable = new DataTable("DataTable1");
            string strIUDType = string.Empty;
            string strSql = string.Empty;
            NextKeys udtValues = null;
            Boolean returnvalue = false;
            try
            {
                #region Connection Settings
                // oConn is a shared instance field, so the audit call and the statement below both
                // use this one accessor for the definition database.
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                #endregion

                #region Get RM Group Parameters

                IDbDataParameter[] oParams = new IDbDataParameter[4];
                oParams[0] = oConn.GetINParameter("@RM_Group_Key", I_udtRMData.RM_Group_Key, DbType.String);
                oParams[1] = oConn.GetINParameter("@RM_Group_Name", I_udtRMData.RM_Group_Name, DbType.String);
                // A null parent key is sent as "". A top-level group therefore stores '' and not
                // NULL, and the optGroupName update below compares against ''.
                if (I_udtRMData.RM_Parent_Group_key == null)
                    oParams[2] = oConn.GetINParameter("@RM_Parent_Group_key", "", DbType.String);
                else
                    oParams[2] = oConn.GetINParameter("@RM_Parent_Group_key", I_udtRMData.RM_Parent_Group_key, DbType.String);
                // strTempValue carries the group's current parent key. Only the optParentKey
                // update reads it, in its WHERE clause; a null value is sent as "".
                if (I_udtRMData.strTempValue == null)
                    oParams[3] = oConn.GetINParameter("@strTempValue", "", DbType.String);
                else
                    oParams[3] = oConn.GetINParameter("@strTempValue", I_udtRMData.strTempValue, DbType.String);
                #endregion

                #region Insert RM Group into RM_Group_Master
                if (I_Option == InsertUpdateOptionsEnum.optInsert)
                {
                        // Asks DB_Get_Next_Key for the next RM_Group_Key in RM_Group_Master. Its
                        // result decides whether the caller's key is kept or replaced.
                        udtValues = DB_Get_Next_Key("RM_Group_Key", "RM_Group_Master", true);

                        // Only when Next_Key is exactly 2 is the key rebuilt as "G" followed by
                        // Max_Key; for example, Max_Key 15 gives "G15". For any other Next_Key,
                        // the key already on I_udtRMData is left as it is.
                        if (udtValues.Next_Key == 2)
                        {
                            I_udtRMData.RM_Group_Key = "G" + udtValues.Max_Key.ToString();
                        }

                        strSql = "INSERT INTO " + PELRORIO_DBN.Instance().DefinitionDBName + "..RM_Group_Master(RM_Group_Key,RM_Group_Name,RM_Parent_Group_Key";
                        // RM_Entity_Id is added to the column list only for a positive entity.
                        // With 0 or a negative value the column is left out, and the row gets
                        // whatever the table supplies for it.
                        if (EntityId > 0)
                        {
                            strSql = strSql + ",RM_Entity_Id";
                        }
                        strSql = strSql + ")  VALUES (@RM_Group_Key ,@RM_Group_Name,@RM_Parent_Group_key ";

                        if (EntityId > 0)
                        {
                            // The entity is an Int64 written as a number literal, so only digits
                            // can reach the VALUES list at this point. The column list and the
                            // value list are extended under the same EntityId > 0 test, so their
                            // counts stay equal.
                            strSql = strSql + "," + EntityId.ToString();
                        }

                        strSql = strSql + ")";
                        strIUDType = "I";
                }
                #endregion

                #region Update RM Group from RM_Group_Master
                else if (I_Option == InsertUpdateOptionsEnum.optUpdate)
                {
                    // @RM_Parent_Group_key appears in both SET and WHERE. A row is matched only
                    // when its stored parent equals the value sent, so this option renames the
                    // group and leaves its parent unchanged.
                    if (I_UpdateOption == RMUpdateOptionEnum.optGroupName)
                    {
                        strSql = "UPDATE RM_Group_Master SET RM_Group_Name= @RM_Group_Name ,RM_Parent_Group_Key= @RM_Parent_Group_key "
                                + " WHERE RM_Group_Key= @RM_Group_Key AND RM_Parent_Group_Key= @RM_Parent_Group_key ";

                    }
                    else if (I_UpdateOption == RMUpdateOptionEnum.optParentKey)
                    {
                        // Moves a group to a new parent. The row is found by its key and by its
                        // old parent in @strTempValue. For example, strTempValue "G3" and
                        // RM_Parent_Group_key "G7" move the group from G3 to G7; a row whose
                        // parent is no longer G3 is not touched.
                        strSql = "UPDATE RM_Group_Master SET RM_Parent_Group_Key= @RM_Parent_Group_key "
                                + " WHERE RM_Group_Key= @RM_Group_Key AND RM_Parent_Group_Key= @strTempValue ";

                    }
                    strIUDType = "U";
                }
                #endregion

                #region RM Group Audit Trail
                // The audit runs first and uses the same oConn, and it receives I_udtRMData after
                // any key change made above. strIUDType is "I" for insert and "U" for update.
                if (DB_RMGroup_AuditTrail(I_udtRMData, strIUDType, EntityId, strAPUser, strIPAddress, oConn))
                {

                    #region Execute Insert/Update Statement
                    if (oConn.ExecuteSQL(strSql, oParams))
                    {
                        returnvalue = true;
                    }
                    #endregion
                }
                else
                {
                    returnvalue = false;
                }
                #endregion

                return returnvalue;
            }
            #region Fault Exception
            catch (Exception Ex)
            {
                throw new FaultException(Ex.GetBaseException().Message);
            }
            #endregion
            finally
            {
                // oConn is cleared on every exit, including after the FaultException is thrown.
                // Later methods must therefore assign oConn again before using it.
                oConn = null;
            }
        }

        /// <summary>
        /// Lists every group joined to its managers, for one entity or, when I_EntityId is 0 or
        /// negative, for all entities. Which columns are returned depends on
        /// EnablePrimaryRMGroupMapping and on two entity configuration flags.
        /// </summary>
        internal DataTable DB_Get_All_RMGroups(Int64 I_EntityId, string EnablePrimaryRMGroupMapping, string RMGroupSetupDisplayOrderKey)
        {
            #region Variables Initialization
            string strSql = "";
            #endregion
            try
            {

            #region Connection Settings
            // The accessor points at the DCD database, and RM_Group_Master and RM_Group_Details
            // are not prefixed with a database name. They are therefore resolved in the database
            // of this accessor.
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
            #endregion

            #region Get RM Group Parameters
            IDbDataParameter[] oParams = new IDbDataParameter[1];
            oParams[0] = oConn.GetINParameter("@I_EntityId", I_EntityId.ToString(), DbType.String);
            #endregion

            #region SQL Statement
            strSql = "Select RMM.RM_Group_Key " +
                ",RMM.RM_Group_Name" +
                ",RMM.RM_Parent_Group_key" +
                ",RMD.RM_Key" +
                ",RMD.Rel_Manager_Name " ;
             // Only the exact value "Y" adds Primary_Group_YN; "y" or "YES" do not.
             if(EnablePrimaryRMGroupMapping =="Y")
                strSql =strSql+ ",Primary_Group_YN  as Primary_Group_YN " ;

             // No constant 0 AS RM_ID is added when the flag is off, so the RM_ID column is
             // present or absent depending on the entity's configuration.
             if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("StoreIDFieldsInLRCMappingTables", I_EntityId, ""))
             {
                 strSql = strSql + ",RM_ID";
             }
             strSql = strSql + " From RM_Group_Master RMM " + DB_Com_Methods.WNLC() +
                " LEFT OUTER JOIN RM_Group_Details RMD " + DB_Com_Methods.WNLC() +
                " ON RMM.RM_Group_Key = RMD.RM_Group_Key" ;
            // When the entity flag returns true, the active-dealer subquery is added to the ON
            // clause. Groups whose managers are all filtered out still appear, once, with NULL
            // manager columns. Both names are trimmed, so leading or trailing spaces on either
            // side do not prevent a match.
            if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("ShowDeactivatedRMsInMappingList", I_EntityId, ""))
            {

                strSql = strSql + " AND LTRIM(RTRIM(Rel_Manager_Name)) IN";
                strSql = strSql + " (";
                strSql = strSql + " SELECT LTRIM(RTRIM(DealerName))";
                strSql = strSql + " FROM " + PELRORIO_DBN.Instance().DCDDBName + "..DealerDetails " + DB_Com_Methods.WNLC();
                strSql = strSql + "   Where DealerActivationFlag = 0";
               
                // For a positive entity, only dealers of that entity are used, through the same
                // @I_EntityId parameter as the WHERE clause below.
                if (I_EntityId > 0)
                {
                    strSql = strSql + " AND Dealer_Entity_Id = @I_EntityId ";
                }
                strSql = strSql + " )";
            }
            // With an entity of 0 or less no WHERE clause is added, so groups of every entity are
            // returned.
            if (I_EntityId > 0)
            {
                strSql = strSql + " WHERE RM_Entity_Id= @I_EntityId ";
            }
                // Only the exact string "RM GROUP" sorts by group name and then by manager name.
                // Any other value sorts by parent key first.
                if (RMGroupSetupDisplayOrderKey == "RM GROUP")
                {
                    strSql = strSql + " Order By RMM.RM_Group_Name,RMD.Rel_Manager_Name,RMM.RM_Group_Key,RMM.RM_Parent_Group_Key";
                }
                else
                {
                    strSql = strSql + " Order By RMM.RM_Parent_Group_key, RMM.RM_Group_Key , RMM.RM_Group_Name, RMD.Rel_Manager_Name";//RMM.RM_Parent_Group_key should be in sorting order 
                }
            #endregion
                            return oConn.GetDataTable(strSql, oParams);
                
            }
            #region Fault Exception
            catch (Exception Ex)
            {
                throw new FaultException(Ex.GetBaseException().Message);
           
            }
            #endregion
        }
        
        /// <summary>
        /// Adds managers to groups through DB_Insert_RM_Names and then, unless delayed, refreshes
        /// the login and customer mappings, all inside one transaction on oConn. Returns "" when no
        /// mapping step reported a problem, or otherwise the message of the last step that found no
        /// data.
        /// </summary>
        internal string DB_Insert_RM_Into_RMGroup(RM_Group[] IA_RMGroup_Key_Name, RM_Group[] I_udtRMGroup, RM_Map[] I_udtLoginRMMap, string I_strRefreshLRCMapping, Int64 intEntityId, string strAPUser, string strIPAddress,string DelayAutoMappingInRMGrouping,string DelayAutoRCMappingInRMGrouping)
        {
            Boolean blnAllOk = false;
            int intPosition = 0;
            DataTable oDataTable1 = null;
            DataRow odatarow = null;
            RM_Map[] udtLoginRMMap1 = null;
            long iPos = 0, intPosA = 0;
            string strEnableGroupBasedMapping = string.Empty;
            string strEnableGroupBasedAutoLRMap = string.Empty;
            string strStoreIDFieldsInLRCMappingTables = string.Empty;
            string strInsertAuditTrailForAutoLRCMapping = string.Empty;
            string strEnableCustomerRMMapHistory = string.Empty;
            string strErrorInAutoMapping = string.Empty;
            try
            {
                #region Connection Settings
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                #endregion

                #region Transaction Propane Begin
                // Every statement run through oConn up to the commit or rollback belongs to this
                // transaction. This includes the statements of the helper methods that receive
                // oConn.
                oConn.BeginTransaction(OnErrorAction.RollBack);
                #endregion

                #region DB RM Names
                // The manager rows are inserted first. When this returns false, no mapping runs,
                // neither commit nor rollback is called here, and "" is returned.
                bool optDBRM = DB_Insert_RM_Names(I_udtRMGroup, intEntityId, strAPUser, strIPAddress, oConn);
                #endregion

                #region Get Config Values
                strEnableGroupBasedMapping = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("EnableGroupBasedMapping", intEntityId, "");
                strEnableGroupBasedAutoLRMap = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("EnableGroupBasedAutoLRMap", intEntityId, "");
                strStoreIDFieldsInLRCMappingTables = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("StoreIDFieldsInLRCMappingTables", intEntityId, "");
                strInsertAuditTrailForAutoLRCMapping = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("InsertAuditTrailForAutoLRCMapping", intEntityId, "");
                strEnableCustomerRMMapHistory = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("EnableCustomerRMMapHistory", intEntityId, "");
                #endregion

                #region Start LRM and RCM Mapping
                intPosition = 0;
                if (optDBRM)
                {
                    // With "Y", all automatic mapping is skipped and the transaction is committed
                    // straight away.
                    if (DelayAutoMappingInRMGrouping == "Y")
                    {
                        //Suppose to skip automapping here
                        strErrorInAutoMapping = "";
                          blnAllOk = true;
                    }
                    else
                    {
                        iPos = 0;
                        #region Check the LRcM mapping
                        // Only the exact "YES" refreshes the mappings; any other value goes to the
                        // else branch, which commits with no mapping.
                        if (I_strRefreshLRCMapping == "YES")
                        {
                            #region  Start CustomerRM Mapping
                            // This second accessor is used only to ask whether LRM_ID and RCM_ID
                            // are identity columns. The mapping statements themselves run on oConn
                            // inside the transaction.
                            IFINIQDBAccess oConnection = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                            bool blnLRMMapTableIdentity = oConnection.IsIdentitySet("Login_RM_Map", "LRM_ID");
                            bool blnRCMMapTableIdentity = oConnection.IsIdentitySet("RM_Customer_Group_Map", "RCM_ID");
                            if (blnLRMMapTableIdentity)
                            {
                                // Only the first entry of IA_RMGroup_Key_Name is used for login
                                // mapping, because iPos is 0 here; an empty array throws, which
                                // leads to the rollback in the catch block.
                                if (DB_Bulk_Insert_LR_Mapping(IA_RMGroup_Key_Name[iPos].RM_Group_Key, strEnableGroupBasedAutoLRMap,
                                    strStoreIDFieldsInLRCMappingTables, I_udtLoginRMMap, oConn))
                                {
                                    strErrorInAutoMapping = "";
                                    blnAllOk = true;
                                }
                                else
                                {
                                    // A false result is not treated as an error. blnAllOk stays
                                    // true and only the returned message records that there was no
                                    // login mapping data.
                                    blnAllOk = true;
                                    strErrorInAutoMapping = "No data present for Login RM Mapping";
                                }
                            }
                            else
                            {
                                if (DB_Update_Mapping(IA_RMGroup_Key_Name[iPos].RM_Group_Key, I_udtLoginRMMap, strAPUser, strIPAddress, strStoreIDFieldsInLRCMappingTables, strEnableGroupBasedAutoLRMap, strInsertAuditTrailForAutoLRCMapping, oConn))
                                {
                                    strErrorInAutoMapping = "";
                                    blnAllOk = true;
                                }
                                else
                                {
                                    blnAllOk = true;
                                    strErrorInAutoMapping = "No data present for Login RM Mapping";
                                }
                            }                            
                            #endregion 
                            // Customer mapping runs only for the exact value "N"; any other value,
                            // including "", skips it.
                            if (DelayAutoRCMappingInRMGrouping == "N")
                            {
                                if (blnRCMMapTableIdentity)
                                {
                                    // blnAllOk is already true from the login step, so a false
                                    // result here leaves the outcome unchanged and sets no
                                    // message.
                                    if (DB_Bulk_Insert_RC_Mapping(I_udtLoginRMMap, intEntityId, strAPUser, strEnableCustomerRMMapHistory, strStoreIDFieldsInLRCMappingTables, oConn))
                                    {
                                        blnAllOk = true;
                                    }
                                }
                                else
                                {
                                    iPos = 0;
                                    for (iPos = 0; iPos <= IA_RMGroup_Key_Name.Length - 1; iPos++)
                                    {
                                        #region BulkInsert Table Entries
                                        // Without an identity column, customer rows are built one
                                        // group at a time; DB_Customer_Data_For_RMGroup looks up
                                        // rows by group name and fills oDataTable1.
                                        if (DB_Customer_Data_For_RMGroup(IA_RMGroup_Key_Name[iPos].RM_Group_Name.ToString(), strStoreIDFieldsInLRCMappingTables, ref oDataTable1, oConn))
                                        {
                                            // The write position restarts for each group, so each
                                            // group's rows are written from index 0 of
                                            // udtLoginRMMap1 again.
                                            intPosition = 0;
                                            intPosA = 0;
                                            for (intPosA = 0; intPosA <= I_udtLoginRMMap.Length - 1; intPosA++)
                                            {
                                                #region Copy SHD_RM_Customer_Group_Map data into udtLoginRMMap1
                                                // Each login map entry is combined with every
                                                // customer row of the group. For example, 2 managers
                                                // and 3 rows give 6 entries, each carrying the row's
                                                // customer data and that manager's name.
                                                foreach (DataRow RowItem in oDataTable1.Rows)
                                                {
                                                    intPosition += 1;
                                                    // The array is enlarged by one before each write.
                                                    // After n rows have been copied its length is n + 1,
                                                    // and the last element keeps its default values.
                                                    Array.Resize(ref udtLoginRMMap1, intPosition + 1);
                                                    udtLoginRMMap1[intPosition - 1].Access_Type = RowItem["Access_Type"].ToString();
                                                    udtLoginRMMap1[intPosition - 1].Created_By = strAPUser;
                                                    // Names are passed through gFixSQLString before they
                                                    // are stored, and the same holds for Customer_Name,
                                                    // RM_Group_Name and RM_Manager_Name below.
                                                    udtLoginRMMap1[intPosition - 1].Customer_Group_Name = Core_String.gFixSQLString(RowItem["Customer_Group_Name"].ToString()); 
                                                    udtLoginRMMap1[intPosition - 1].Customer_GS_Type = RowItem["Customer_GS_Type"].ToString();
                                                    udtLoginRMMap1[intPosition - 1].Customer_Name = Core_String.gFixSQLString(RowItem["Customer_Name"].ToString()); ;
                                                    udtLoginRMMap1[intPosition - 1].RM_Group_Name = Core_String.gFixSQLString(RowItem["RM_Group_Name"].ToString()); 
                                                    udtLoginRMMap1[intPosition - 1].RM_GS_Type = RowItem["RM_GS_Type"].ToString();
                                                    udtLoginRMMap1[intPosition - 1].RM_Manager_Name = Core_String.gFixSQLString(I_udtLoginRMMap[intPosA].RM_Manager_Name);
                                                    udtLoginRMMap1[intPosition - 1].Valid_From = Core_Date.PelroRioDate(Convert.ToDateTime(odatarow["Valid_From"]));
                                                    udtLoginRMMap1[intPosition - 1].Valid_To = Core_Date.PelroRioDate(Convert.ToDateTime(odatarow["Valid_To"]));
                                                    // RM_ID and Customer_ID are copied only for "Y" or
                                                    // "YES" in that exact case, matching the test used
                                                    // for the mapping tables.
                                                    if (strStoreIDFieldsInLRCMappingTables == "Y" || strStoreIDFieldsInLRCMappingTables == "YES")
                                                    {
                                                        udtLoginRMMap1[intPosition - 1].RM_ID = I_udtLoginRMMap[intPosA].RM_ID;
                                                        udtLoginRMMap1[intPosition - 1].Customer_ID = DB_Com_Methods.Get_Record_Value(odatarow, "CustomerId");
                                                    }                                                    

                                                }
                                                #endregion
                                            }

                                            #region Update SHD_RM_Customer_Group_Map table

                                            // Receives both the original login maps and the
                                            // combined array. A false result leaves both the
                                            // message and blnAllOk unchanged.
                                            if (DB_Update_Customer_Mapping(I_udtLoginRMMap, udtLoginRMMap1, strAPUser, strIPAddress, strEnableGroupBasedMapping,
                                                strEnableCustomerRMMapHistory, strStoreIDFieldsInLRCMappingTables, strInsertAuditTrailForAutoLRCMapping, oConn))
                                            {
                                                strErrorInAutoMapping = "";
                                                blnAllOk = true;
                                            }
                                            #endregion
                                        }
                                        else
                                        {
                                            // With no customer data for this group, the loop
                                            // continues with the next group; the message is kept
                                            // unless a later group's update succeeds and resets it
                                            // to "".
                                            blnAllOk = true;
                                            strErrorInAutoMapping = "No data found for Customer RM Mapping";
                                        }
                                        #endregion
                                    }
                                }
                            }
                        }
                        else
                        {
                            blnAllOk = true;
                        } 
                        #endregion

                    }
                    // Every branch above sets blnAllOk to true, so this path commits. Mapping
                    // steps that found no data are reported only through the returned message.
                    if (blnAllOk)
                        oConn.CommitTransaction(OnErrorAction.RollBack, true);
                    else
                    {
                        oConn.RollBackTransaction(true);
                    }
                }
                #endregion

                // The transaction has been completed above, except when optDBRM was false.
                return strErrorInAutoMapping;
            
            }
            #region Fault Exception
            catch (Exception Ex)
            {
                // Any exception, including one from a helper that shares oConn, rolls back the
                // whole transaction before the fault is thrown.
                oConn.RollBackTransaction(true);
                throw new FaultException(Ex.GetBaseException().Message);
            }
            #endregion
        }
        /// <summary>
        /// Builds, but does not run, an INSERT…SELECT that copies the current master and detail row
        /// for one group key and manager name into RM_Group_Details_Log. I_strRMGroupKey and
        /// I_strRMName are placed inside quotes in the SQL text, and the callers in this class pass
        /// them through gFixSQLString first.
        /// </summary>
        public string DB_Get_RM_Group_Details_Audit_Trail_SQL(string I_strIUDType,string I_strOldNewFlag, string I_strRMGroupKey, string I_strRMName, string strAPUser, string strIPAddress,string StoreIDFieldsInLRCMappingTables)
        {
            string strSQL = null;
            string strSQLMaxKey = null;
            DataTable dtMaxKey = null;
            bool blnPrimaryGroup_YNColumnExists = false;
            int seqno = 0;
            try
            {
                // Assigning oConn here replaces the caller's accessor. After this call, the
                // caller's oConn refers to a new accessor for the definition database.
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);

             
                // The optional Primary_Group_YN column is added to both column lists only when
                // RM_Group_Details has it, so the INSERT and SELECT lists keep the same number of
                // columns.
                if (oConn.ColumnExists("RM_Group_Details", "Primary_Group_YN"))
                {
                    blnPrimaryGroup_YNColumnExists = true;
                }

                else
                {
                    blnPrimaryGroup_YNColumnExists = false;
                }
                strSQLMaxKey = "";
                // Sequence_Id counts log rows for each pair of group key and manager name, not
                // across the whole table.
                strSQLMaxKey = "SELECT MAX(Sequence_Id) AS 'Cnt' FROM " + PELRORIO_DBN.Instance().DefinitionDBName + "..RM_Group_Details_Log WITH (READPAST)";
                strSQLMaxKey = strSQLMaxKey + " WHERE RM_Group_Key='" + I_strRMGroupKey + "'";
                strSQLMaxKey = strSQLMaxKey + " AND Rel_Manager_Name='" + I_strRMName + "'";

                dtMaxKey = oConn.GetDataTable(strSQLMaxKey);

                if (dtMaxKey != null && dtMaxKey.Rows.Count > 0)
                {
                    // A NULL, DBNull or 0 maximum starts the sequence at 1; for example, with no
                    // earlier log rows seqno is 1. If no table comes back, seqno stays 0.
                    if ((dtMaxKey.Rows[0]["Cnt"] == null) || (dtMaxKey.Rows[0]["Cnt"] == DBNull.Value) || ((Convert.ToInt32(dtMaxKey.Rows[0]["Cnt"]) == 0)))
                    {
                        seqno = 1;
                    }

                    else
                    {
                        // Otherwise the next number is the maximum plus one; for example, 4 gives
                        // 5. Convert.ToInt16 throws for a maximum above 32767, and the exception
                        // becomes a FaultException.
                        seqno = Convert.ToInt16(dtMaxKey.Rows[0]["Cnt"]) + 1;
                    }

                }
                strSQL = "";

                // The column list is built under the same StoreIDFieldsInLRCMappingTables and
                // Primary_Group_YN conditions as the SELECT list below, so both lists always have
                // the same number of columns.
                strSQL +=" INSERT INTO " + PELRORIO_DBN.Instance().DefinitionDBName + "..RM_Group_Details_Log " + DB_Com_Methods.WRLC() + "(Audit_Id,IUDType,Old_New_Flag,Audit_ACtion_At,Audit_Action_By,Sequence_Id,Audit_Ip,";
                strSQL += " Audit_Misc1 , Audit_Misc2, Audit_Misc3, Audit_Misc4, Audit_Misc5,";
                strSQL += " RM_Key, RGM.RM_Group_Key, RM_Group_Name, Rel_Manager_Name, RM_Entity_Id, RMMainGroup_YN";
                strSQL += ", AutoMap_YN "; ;
                if (StoreIDFieldsInLRCMappingTables == "Y" || StoreIDFieldsInLRCMappingTables == "YES")
                {
                    strSQL = strSQL + ",RM_Id";
                }
                if (blnPrimaryGroup_YNColumnExists==true)
                {
                    strSQL += ", Primary_Group_YN ";
                }
                strSQL += ")";
                // GetNextValue is called while the text is built, so the Audit_Id is fixed now as
                // a number literal and not when the statement is later executed.
                strSQL = strSQL+ "SELECT " + DB_Com_Methods.GetNextValue(oConn, "RM_Group_Details_Log", "Audit_Id", PELRORIO_DBN.Instance().DefinitionDBName).ToString() + ",'" + I_strIUDType + "' as IUDType,'" + I_strOldNewFlag + "' as Old_New_Flag,";
                // The user and the IP address are escaped with gFixSQLString, and a null value
                // becomes ''.
                strSQL = strSQL + "GETDATE(),'" + Core_String.gFixSQLString(strAPUser ?? "") + "' as Audit_Action_By,'" + seqno.ToString() + "' as Sequence_Id,'" + Core_String.gFixSQLString(strIPAddress ?? "") + "' as Audit_Ip,";
                strSQL += " '' as Audit_Misc1 , '' as Audit_Misc2, '' as Audit_Misc3, '' as Audit_Misc4, '' as Audit_Misc5,";
                strSQL += " RM_Key, RGM.RM_Group_Key, RM_Group_Name, Rel_Manager_Name, RM_Entity_Id, RMMainGroup_YN, ";
                strSQL += "AutoMap_YN "; 
                if (StoreIDFieldsInLRCMappingTables == "Y" || StoreIDFieldsInLRCMappingTables == "YES")
                {
                    strSQL = strSQL + ",RM_Id";
                }
                if (blnPrimaryGroup_YNColumnExists == true)
                {
                    strSQL += ", Primary_Group_YN ";
                }
                strSQL += " FROM ";
                strSQL = strSQL + PELRORIO_DBN.Instance().DefinitionDBName + "..RM_Group_Master RGM " + DB_Com_Methods.WNLC();
                strSQL = strSQL + " LEFT OUTER JOIN " + PELRORIO_DBN.Instance().DefinitionDBName + "..RM_Group_Details RGD " + DB_Com_Methods.WNLC();
                strSQL += " ON RGM.RM_Group_Key = RGD.RM_Group_Key";
                // The manager name is matched in the ON clause. When that manager is not in the
                // group, the group's row is still logged once, with NULL detail columns.
                strSQL = strSQL + " AND Rel_Manager_Name = '" + I_strRMName + "'";
                strSQL += " WHERE ";
                // One log row is written for each master row with this key, multiplied by its
                // detail rows that match the name.
                strSQL = strSQL + " RGM.RM_Group_Key = '" + I_strRMGroupKey + "'";
                return strSQL;
            }
            catch (Exception Ex)
            {
                throw new FaultException(Ex.GetBaseException().Message);
            }
        }
        #endregion


        #region RMGroup Extensions
        /// <summary>
        /// Marks one group as a manager's main group by setting RMMainGroup_YN to 'Y' inside a
        /// transaction, and optionally clears that flag on the manager's other groups first.
        /// Returns true only when the final update succeeds and is committed.
        /// </summary>
        internal bool DB_Set_Main_RM_Group(string I_strRMGroupKey, string I_strRMName, Boolean blnResetOtherGroups = false)
        {
            bool flag = false;
            string sqlQry = "";
            
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);

                oConn.BeginTransaction(OnErrorAction.RollBack);
                // The reset runs before the update, so when blnResetOtherGroups is true the chosen
                // group ends up as the manager's only 'Y' row. The result of the reset is not
                // checked.
                if (blnResetOtherGroups)
                {
                    IDbDataParameter[] oResetParams = new IDbDataParameter[1];
                    oResetParams[0] = oConn.GetINParameter("@RM_Name", I_strRMName ?? "", DbType.String);
                    sqlQry = "UPDATE " + PELRORIO_DBN.Instance().DefinitionDBName + "..RM_Group_Details SET RMMainGroup_YN = 'N' WHERE LTRIM(RTRIM(Rel_Manager_Name))=@RM_Name";
                    oConn.ExecuteSQL(sqlQry, oResetParams);
                }

                IDbDataParameter[] oParams = new IDbDataParameter[2];
                oParams[0] = oConn.GetINParameter("@RM_Group_Key", I_strRMGroupKey ?? "", DbType.String);
                oParams[1] = oConn.GetINParameter("@RM_Name", I_strRMName ?? "", DbType.String);
                sqlQry = "UPDATE " + PELRORIO_DBN.Instance().DefinitionDBName + "..RM_Group_Details SET RMMainGroup_YN = 'Y' WHERE RM_Group_Key=@RM_Group_Key AND LTRIM(RTRIM(Rel_Manager_Name))=@RM_Name";
                // The commit happens only when the 'Y' update returns true. Otherwise flag stays
                // false and the method returns false.
                if (oConn.ExecuteSQL(sqlQry, oParams))
                {
                    oConn.CommitTransaction(OnErrorAction.RollBack, true);
                    flag = true;
                }
                return flag;
            }
            catch (Exception Ex)
            {
                throw new FaultException(Ex.GetBaseException().Message);
            }
        }


        /// <summary>
        /// Moves a manager's primary group to I_strPrimaryGroupKey and logs old and new snapshots
        /// of each changed group. No transaction is opened here, so each statement takes effect as
        /// it runs. Returns true only when every audit and update step succeeds.
        /// </summary>
        internal bool DB_Set_Primary_RM_Group(string I_strPrimaryGroupKey, string I_strRMName,string strAPUser, string strIPAddress,string StoreIDFieldsInLRCMappingTables)
        {
            bool flag = false;
            
            string strSQLQuery = null;
            string strSQLQuery1 = null;
            DataTable dtLogin_RM_Map = null;
            
            try
            {

                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                IDbDataParameter[] oSelectParams = new IDbDataParameter[1];
                oSelectParams[0] = oConn.GetINParameter("@RM_Name", I_strRMName ?? "", DbType.String);
                strSQLQuery = "SELECT RM_Group_Key,Rel_Manager_Name FROM " + PELRORIO_DBN.Instance().DefinitionDBName + "..RM_Group_Details";
                // The name must match exactly here, with no trimming, and only the first matching
                // row is used below.
                strSQLQuery = strSQLQuery + " WHERE Rel_Manager_Name = @RM_Name AND Primary_Group_YN='Y'";
                dtLogin_RM_Map = oConn.GetDataTable(strSQLQuery, oSelectParams);

                if (dtLogin_RM_Map != null && dtLogin_RM_Map.Rows.Count > 0)
                {
                    // The comparison is case-sensitive and ordinal. When the current primary is
                    // already the requested group nothing is changed, and flag stays false.
                    if ((string)dtLogin_RM_Map.Rows[0]["RM_Group_Key"] != I_strPrimaryGroupKey)
                    {
                        // Takes the "O" snapshot of the old primary group before the flag is
                        // cleared. The builder replaces oConn, so the following statements run on
                        // that new accessor.
                        strSQLQuery1 = DB_Get_RM_Group_Details_Audit_Trail_SQL("U","O",Core_String.gFixSQLString(dtLogin_RM_Map.Rows[0]["RM_Group_Key"].ToString()), Core_String.gFixSQLString(dtLogin_RM_Map.Rows[0]["Rel_Manager_Name"].ToString()), strAPUser, strIPAddress, StoreIDFieldsInLRCMappingTables);

                        IDbDataParameter[] oUpdateParams = new IDbDataParameter[1];
                        oUpdateParams[0] = oConn.GetINParameter("@RM_Name", I_strRMName ?? "", DbType.String);
                        strSQLQuery = "";
                        strSQLQuery = "UPDATE RM_Group_Details " + DB_Com_Methods.WRLC();
                        strSQLQuery += "SET Primary_Group_YN = 'N'  ";
                        strSQLQuery = strSQLQuery + "WHERE Rel_Manager_Name = @RM_Name  ";
                        strSQLQuery += " AND Primary_Group_YN = 'Y' ";

                        // && runs the clearing update only after the old snapshot has been written
                        // successfully, and clears 'Y' on every row of this manager, not only on
                        // the old group.
                        if (oConn.ExecuteSQL(strSQLQuery1) && oConn.ExecuteSQL(strSQLQuery, oUpdateParams))
                        {
                            strSQLQuery1 = DB_Get_RM_Group_Details_Audit_Trail_SQL("U", "N", Core_String.gFixSQLString(dtLogin_RM_Map.Rows[0]["RM_Group_Key"].ToString()), Core_String.gFixSQLString(dtLogin_RM_Map.Rows[0]["Rel_Manager_Name"].ToString()), strAPUser, strIPAddress, StoreIDFieldsInLRCMappingTables);
                        // After the "N" snapshot of the old group, getAudit logs the new group and
                        // sets its flag to 'Y'.
                        if (oConn.ExecuteSQL(strSQLQuery1))
                            {
                                flag = getAudit("U","O",I_strPrimaryGroupKey, I_strRMName, strAPUser, strIPAddress,StoreIDFieldsInLRCMappingTables);
                            }
                        }
                    }
                }
                else
                {
                    // When the manager has no primary group yet, getAudit sets the requested group
                    // directly.
                    flag = getAudit("U", "O", I_strPrimaryGroupKey, I_strRMName, strAPUser, strIPAddress, StoreIDFieldsInLRCMappingTables);
                }

                return flag;
            }
            catch (Exception Ex)
            {
                throw new FaultException(Ex.GetBaseException().Message);
            }
        }
        /// <summary>
        /// Deletes inside one transaction in one of two ways. With a non-empty I_strRMKey it
        /// removes one manager from a group together with that manager's mapping rows. Otherwise it
        /// deletes whole groups, listed in I_strRMGroupKeys, from the master, detail and mapping
        /// tables. Each failing statement rolls back the transaction and returns false.
        /// </summary>
        internal bool DB_Delete_RM_Group(Boolean I_blnDeleteGroup, string I_strRMGroupKeys = "", string I_strRMKey = "", string I_strGroupName = "",
            string I_strRMName = "", string I_strParentKey = "", Int64 I_EntityId = 0, string O_strMainRMGroupYN = "", string EnableMainRMGroupHistory = "",
            string strAPUser = "",string strIPAddress = "")
        {
            bool flag = false;
            string strSQLQuery = null;
            string strSQLQuery1 = null;
            string strSQLQuery2 = null;
            string strSQL = null;
            DataTable dtLogin_RM_Map = null;
           
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                {
                    // flag is set to true on every call, so a transaction is always started and
                    // the commits below always run.
                    flag = true;
                }
            if (flag)
                    oConn.BeginTransaction(OnErrorAction.RollBack);
            // A non-empty RM key takes priority, so I_strRMGroupKeys is ignored whenever
            // I_strRMKey is set.
            if (I_strRMKey != "")
            {
                IDbDataParameter[] oParams = new IDbDataParameter[1];
                oParams[0] = oConn.GetINParameter("@RM_Key", I_strRMKey ?? "", DbType.String);
                IDbDataParameter[] oParams1 = new IDbDataParameter[2];
                oParams1[0] = oConn.GetINParameter("@RM_Group_Name", I_strGroupName ?? "", DbType.String);
                oParams1[1] = oConn.GetINParameter("@RM_Name", I_strRMName ?? "", DbType.String);
                IDbDataParameter[] oParams2 = new IDbDataParameter[2];
                oParams2[0] = oConn.GetINParameter("@RM_Group_Key", I_strParentKey ?? "", DbType.String);
                oParams2[1] = oConn.GetINParameter("@RM_Name", I_strRMName ?? "", DbType.String);
                IDbDataParameter[] oSelectParams = new IDbDataParameter[1];
                oSelectParams[0] = oConn.GetINParameter("@RM_Key", I_strRMKey ?? "", DbType.String);

                // Three deletes remove one manager. Customer group mapping rows are matched by
                // group name, login mapping rows by I_strParentKey used as the group key, and the
                // detail row by its RM_Key; the manager name is compared trimmed.
                strSQLQuery = "DELETE FROM " + PELRORIO_DBN.Instance().DefinitionDBName + "..RM_Group_Details WHERE RM_Key = @RM_Key";
                strSQLQuery1 = "DELETE FROM " + PELRORIO_DBN.Instance().DefinitionDBName + "..RM_Customer_Group_Map  WHERE RM_Group_Name=@RM_Group_Name AND LTRIM(RTRIM(Rel_manager_Name)) =@RM_Name";
                strSQLQuery2 = "DELETE FROM " + PELRORIO_DBN.Instance().DefinitionDBName + "..Login_RM_Map    WHERE RM_Group_Key=@RM_Group_Key AND LTRIM(RTRIM(Rel_Manager_Name))=@RM_Name";

                strSQL = "SELECT RMMainGroup_YN FROM " + PELRORIO_DBN.Instance().DefinitionDBName + "..RM_Group_Details  " + DB_Com_Methods.WNLC() + "  WHERE RM_Key = @RM_Key";

                // With "Y", the manager's current RMMainGroup_YN is read before the detail row is
                // deleted, and "Y" or "N" is stored in O_strMainRMGroupYN.
                if (EnableMainRMGroupHistory == "Y")
                {
                    dtLogin_RM_Map = oConn.GetDataTable(strSQL, oSelectParams);
                    if (dtLogin_RM_Map.Rows.Count > 0)
                    {
                        if (DB_Com_Methods.Get_Record_Value(dtLogin_RM_Map.Rows[0], "RMMainGroup_YN") == "Y")
                        {
                            O_strMainRMGroupYN = "Y";
                        }
                        else
                        {
                            O_strMainRMGroupYN = "N";
                        }
                    }
                }


                // The delete trail runs first, in the same transaction. When it returns false,
                // none of the three deletes run, and the method reaches the final return false.
                if (DB_Login_RM_Customer_Delete_Trail(false, I_strRMGroupKeys, I_strRMKey, I_strGroupName, I_strRMName, I_strParentKey, oConn, I_EntityId, strAPUser,  strIPAddress))
                {
                    if (oConn.ExecuteSQL(strSQLQuery1, oParams1))
                    {
                        if (oConn.ExecuteSQL(strSQLQuery2, oParams2))
                        {
                            if (oConn.ExecuteSQL(strSQLQuery, oParams))
                            {
                                if (flag)
                                    oConn.CommitTransaction(OnErrorAction.RollBack, true);
                                return true;
                            }
                            else
                            {
                                // Each rollback also undoes the rows already removed by the
                                // deletes before it, so either all of the manager's rows go or
                                // none do.
                                oConn.RollBackTransaction(true);
                                return false;
                            }
                        }
                        else
                        {
                            oConn.RollBackTransaction(true);
                            return false;
                        }
                    }
                    else
                    {
                        oConn.RollBackTransaction(true);
                        return false;
                    }
                }
           }
           else if (I_strRMGroupKeys != null && DB_Login_RM_Customer_Delete_Trail(I_blnDeleteGroup, I_strRMGroupKeys, I_strRMKey, I_strGroupName, I_strRMName, I_strParentKey, oConn, I_EntityId,"",""))
            {
                    // The trail call in the condition receives I_blnDeleteGroup and empty user and
                    // IP strings. A fresh set of key parameters is built for each statement that
                    // uses the key list.
                    string strKeyList;
                    IDbDataParameter[] oMasterKeyParams = GetRMGroupKeyParams(I_strRMGroupKeys, out strKeyList);
                    // The master rows are deleted first, then the details, then the customer
                    // mapping rows and then the login mapping rows; a failure at any step rolls
                    // back all earlier steps.
                    strSQLQuery = "DELETE FROM " + PELRORIO_DBN.Instance().DefinitionDBName + "..RM_Group_Master  WHERE RM_Group_Key IN(" + strKeyList + ")";
                    if (oConn.ExecuteSQL(strSQLQuery, oMasterKeyParams))
                    {
                        IDbDataParameter[] oDetailKeyParams = GetRMGroupKeyParams(I_strRMGroupKeys, out strKeyList);
                        strSQLQuery = "DELETE FROM " + PELRORIO_DBN.Instance().DefinitionDBName + "..RM_Group_Details   WHERE RM_Group_Key IN(" + strKeyList + ")";
                        if (oConn.ExecuteSQL(strSQLQuery, oDetailKeyParams))
                        {
                            IDbDataParameter[] oGroupParams = new IDbDataParameter[1];
                            oGroupParams[0] = oConn.GetINParameter("@RM_Group_Name", I_strGroupName ?? "", DbType.String);
                            // Customer mapping rows are removed by the single name in
                            // I_strGroupName, not by the key list, so they are deleted only for
                            // that one group name.
                            strSQLQuery = "DELETE FROM " + PELRORIO_DBN.Instance().DefinitionDBName + "..RM_Customer_Group_Map    WHERE RM_Group_Name=@RM_Group_Name";
                            if (oConn.ExecuteSQL(strSQLQuery, oGroupParams))
                            {
                                IDbDataParameter[] oLoginKeyParams = GetRMGroupKeyParams(I_strRMGroupKeys, out strKeyList);
                                strSQLQuery = "DELETE FROM " + PELRORIO_DBN.Instance().DefinitionDBName + " ..Login_RM_Map    WHERE RM_Group_Key IN(" + strKeyList + ")";
                                if (oConn.ExecuteSQL(strSQLQuery, oLoginKeyParams))
                                {
                                    if (flag)
                                        oConn.CommitTransaction(OnErrorAction.RollBack, true);
                                    return true;
                                }
                                else
                                {
                                    oConn.RollBackTransaction(true);
                                    return false;
                                }
                            }
                            else
                            {
                                oConn.RollBackTransaction(true);
                                return false;
                            }
                        }
                        else
                        {
                            oConn.RollBackTransaction(true);
                            return false;
                        }
                    }
                }
                // Reached when the trail returns false in either branch, or when I_strRMKey is
                // empty and I_strRMGroupKeys is null.
                return false;
            }
            catch (Exception Ex)
            {
                // A rollback in the catch block covers exceptions thrown while the transaction is
                // open.
                oConn.RollBackTransaction(true);
                throw new FaultException(Ex.GetBaseException().Message);
            }
            finally
            {
                oConn = null;
            }
        }

        /// <summary>
        /// Turns a key list into numbered parameters and returns their names joined with commas for
        /// use inside an IN (…) clause. It uses the shared oConn, which must already be set.
        /// </summary>
        private IDbDataParameter[] GetRMGroupKeyParams(string I_strRMGroupKeys, out string strKeyList)
        {
            // Keys are split on the three characters ',' between them. For example, G1','G2 gives
            // the keys G1 and G2, and the list "@RM_Group_Key0,@RM_Group_Key1". Text with no
            // separator gives one parameter holding the whole string.
            string[] arrKeys = I_strRMGroupKeys.Split(new string[] { "','" }, StringSplitOptions.None);
            IDbDataParameter[] oKeyParams = new IDbDataParameter[arrKeys.Length];
            string[] arrNames = new string[arrKeys.Length];
            for (int i = 0; i < arrKeys.Length; i++)
            {
                arrNames[i] = "@RM_Group_Key" + i.ToString();
                oKeyParams[i] = oConn.GetINParameter(arrNames[i], arrKeys[i], DbType.String);
            }
            // The returned names are in the same order as the parameter array.
            strKeyList = string.Join(",", arrNames);
            return oKeyParams;
        }

        /// <summary>
        /// Sets Primary_Group_YN to 'Y' for one manager in one group and logs a snapshot of that
        /// group before and after the change. It runs on the shared oConn, which the first audit
        /// call replaces. u and O are the IUD type and the old/new flag of the first snapshot; the
        /// second snapshot is always "U" and "N".
        /// </summary>
        internal bool getAudit(string u, string O, string I_strPrimaryGroupKey, string I_strRMName, string strAPUser, string strIPAddress,string StoreIDFieldsInLRCMappingTables)
        {
            try
            {
                string strSQLQuery = "";
                string strSQLQuery1 = "";
                // The escaped copies go into the audit SQL text. The parameters below use the raw
                // values, with null turned into "".
                string strFixedGroupKey = Core_String.gFixSQLString(I_strPrimaryGroupKey ?? "");
                string strFixedRMName = Core_String.gFixSQLString(I_strRMName ?? "");
                strSQLQuery1 = DB_Get_RM_Group_Details_Audit_Trail_SQL(u, O, strFixedGroupKey, strFixedRMName, strAPUser, strIPAddress, StoreIDFieldsInLRCMappingTables);
                // Each step runs only after the one before it succeeds: first the old snapshot,
                // then the update, then the new snapshot. Any false result returns false, and the
                // steps already run are kept.
                if (oConn.ExecuteSQL(strSQLQuery1))
                {
                    IDbDataParameter[] oParams = new IDbDataParameter[2];
                    oParams[0] = oConn.GetINParameter("@RM_Name", I_strRMName ?? "", DbType.String);
                    oParams[1] = oConn.GetINParameter("@RM_Group_Key", I_strPrimaryGroupKey ?? "", DbType.String);
                    strSQLQuery = "UPDATE RM_Group_Details " + DB_Com_Methods.WRLC();
                    strSQLQuery += "SET Primary_Group_YN = 'Y'  ";
                    strSQLQuery = strSQLQuery + "WHERE Rel_Manager_Name = @RM_Name ";
                    strSQLQuery = strSQLQuery + " AND RM_Group_Key = @RM_Group_Key";
                    if (oConn.ExecuteSQL(strSQLQuery, oParams))
                    {

                        strSQLQuery1 = DB_Get_RM_Group_Details_Audit_Trail_SQL("U", "N", strFixedGroupKey, strFixedRMName, strAPUser, strIPAddress, StoreIDFieldsInLRCMappingTables);
                        if (oConn.ExecuteSQL(strSQLQuery1))
                        {
                            return true;
                        }
                        else
                            return false;
                    }
                    else
                        return false;
                }
                else
                    return false;
            }
            catch (Exception Ex)
            {
                throw new FaultException(Ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// Returns, for one entity, each group that has a detail row flagged Primary_Group_YN =
        /// 'Y', with its manager name and group name. The comma join is an inner join, so groups
        /// without such a row are not returned.
        /// </summary>
        internal DataTable DB_Get_Primary_RMGroups( Int64 I_EntityId)
        {
            string strSQLQuery = null;
            try
            {

            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
            strSQLQuery = "SELECT RGM.RM_Group_Key,RGD.Rel_Manager_Name,Primary_Group_YN,RGM.RM_Group_Name ";

            strSQLQuery = strSQLQuery + " FROM " + PELRORIO_DBN.Instance().DefinitionDBName + "..RM_Group_Details RGD " + DB_Com_Methods.WNLC();
            strSQLQuery = strSQLQuery + " ," + PELRORIO_DBN.Instance().DefinitionDBName + "..RM_Group_Master RGM " + DB_Com_Methods.WNLC();
            strSQLQuery += " WHERE Primary_Group_YN='Y' ";
            // The entity id is written as a quoted number. An id of 0 is not treated specially, so
            // it matches only rows whose RM_Entity_Id is 0.
            strSQLQuery = strSQLQuery + " AND RGD.RM_Group_Key = RGM.RM_Group_Key AND RM_Entity_Id ='" + I_EntityId.ToString() + "'";
                return oConn.GetDataTable(strSQLQuery);

            }
            #region Fault Exception
            catch (Exception Ex)
            {
                throw new FaultException(Ex.GetBaseException().Message);
          
            }
            #endregion

        }

        #endregion
    }
}
