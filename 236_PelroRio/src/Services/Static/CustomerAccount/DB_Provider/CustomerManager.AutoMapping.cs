/*
 * Creates the automatic customer-group and relationship-manager mappings for a newly created
 * customer account, and lists relationship-manager dealers for reporting.
 * Do_Auto_Mapping_For_New_Customer reads per-entity config flags and inserts the customer's group
 * row, then hands off to Auto_RC_Mapping_For_New_Customer. That method looks up the RM's group
 * with DB_Get_RM_Group and, when it finds one, checks DB_Check_RC_Mapping_Existance before
 * inserting a single map row; otherwise it copies every RM already mapped to the branch's group
 * via Get_Mapped_RMs. All of these methods share the class-level oConn field, and each later call
 * reuses the connection the earlier ones assigned, while the shared SQL builder is cleared in
 * finally blocks.
 */
using System;
using System.Linq;
using System.Text;
using System.Data;
using System.Security;
using System.ServiceModel;


using PelroRio.NDLib.Core.Com;


using PelroRio.SVCLib.Core;
using PelroRio.SVCLib.Core.LSS;
using PelroRio.SVCLib.Core.DB;


using PelroRio.DataContracts.Static.CustomerAccount;
using PelroRio.DataContracts.Customer_RM_Setup;
using PelroRio.DataContracts.Customer_Group_Mapping;

using PelroRio.DB_Provider.Customer_Group_Mapping;
using PelroRio.DB_Provider.Customer_RM_Setup;
using RM_Map = PelroRio.DataContracts.Customer_Group_Mapping.RM_Map;
using ConfigVariable_Data = PelroRio.DataContracts.Customer_Group_Mapping.ConfigVariable_Data;
namespace PelroRio.Services.Static.CustomerAccount.DB_Provider
{
    partial class CustomerManager
    {
        //added to handle Mapping
        internal bool Do_Auto_Mapping_For_New_Customer(CustomerManagerData CustManager ,bool ReMapRM,string GlobalServerDate,string LoginID,string strIPAddress,IFINIQDBAccess I_objDBConn = null)
        {
            // Returns false only when the group insert fails, or passes on the result of the RM
            // mapping step. Other exceptions are rethrown to the caller.
            try
            {

                string strQuery = string.Empty;
                // The chosen connection is stored in the shared oConn field and passed on
                // explicitly, so every later step in this flow runs on the same accessor.
                if (I_objDBConn != null)
                {
                    oConn = I_objDBConn;
                }
                else
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
                }

                DB_Customer_Group_Mapping oCustomerGRMapping = new DB_Customer_Group_Mapping();
                // Each boolean entity setting is copied into this object as a "Y"/"N" string, the
                // form DB_Insert_Group_Customers receives. Every flag is read for the customer's
                // entity, converted to int.
                ConfigVariable_Data oConfig = new ConfigVariable_Data();

                // Sprint 76 - Start
                if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("AutoCreateCustomerGroupOnAccountCreation", Convert.ToInt32((CustManager.Customer_Entity_Id))))
                {
                    oConfig.sAutoCreateCustomerGroupOnAccountCreation = "Y";
                }
                else
                {
                    oConfig.sAutoCreateCustomerGroupOnAccountCreation = "N";
                }

                if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("EnableGroupBasedMapping",Convert.ToInt32((CustManager.Customer_Entity_Id))))
                {
                    oConfig.sEnableGroupBasedMapping = "Y";
                }
                else
                {
                    oConfig.sEnableGroupBasedMapping = "N";
                }

                if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("CollateralEnableAuditTrail",Convert.ToInt32((CustManager.Customer_Entity_Id))))
                {
                    oConfig.sCollateralEnableAuditTrail = "Y";
                }
                else
                {
                    oConfig.sCollateralEnableAuditTrail = "N";
                }

                if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("EnableCustomerGroupMakerChecker",Convert.ToInt32((CustManager.Customer_Entity_Id))))
                {
                    oConfig.sEnableCustomerGroupMakerChecker = "Y";
                }
                else
                {
                    oConfig.sEnableCustomerGroupMakerChecker = "N";
                }

                if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("CollateralCaptureDeleteAction",Convert.ToInt32((CustManager.Customer_Entity_Id))))
                {
                    oConfig.sCollateralCaptureDeleteAction = "Y";
                }
                else
                {
                    oConfig.sCollateralCaptureDeleteAction = "N";
                }

                //Sprint 76 - End

                CustomerGroupData[] CustomerGroup = new CustomerGroupData[2];
                IDbDataParameter[] paramets = new IDbDataParameter[2];

                // A remap builds no group row and goes straight to the RM mapping. The config
                // flags read above are not used on this path.
                if(ReMapRM)
                {
                    return Auto_RC_Mapping_For_New_Customer(CustManager,strIPAddress,oConn);
                    
                }
                 else
                 {
                    // Only slot 0 is filled. Slot 1 of the two-element array stays null when the
                    // array is passed to the insert.
                    CustomerGroup[0] = new CustomerGroupData();
                    CustomerGroup[0].CustomerId = CustManager.CustomerID.Value;
                    CustomerGroup[0].CustomerName = Core_String.gFixSQLString(CustManager.CustomerName);

                    //Sprint 76 - Start
                    if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("AutoCreateCustomerGroupOnAccountCreation", Convert.ToInt32((CustManager.Customer_Entity_Id))))
                    {
                        // When auto-creation is off, PrimaryPool_YN is left at whatever default
                        // CustomerGroupData gives it.
                        CustomerGroup[0].PrimaryPool_YN = "Y";
                    }
                    //Sprint 76 - End

                    if (oConn.ColumnExists(PELRORIO_DBN.Instance().DCDDBName, "CustomerGroup", "Created_At"))
                        CustomerGroup[0].Created_At = Convert.ToDateTime(oConn.GetServerDateTime());
                    // Each audit column is set only if it exists in the CustomerGroup table, so
                    // the same code runs against schemas with or without these columns. Created_At
                    // and Verified_At each make a separate server-time call.
                    if (oConn.ColumnExists(PELRORIO_DBN.Instance().DCDDBName, "CustomerGroup", "Created_By"))
                        CustomerGroup[0].Created_By = LoginID;
                    if (oConn.ColumnExists(PELRORIO_DBN.Instance().DCDDBName, "CustomerGroup", "Verified_At"))
                        CustomerGroup[0].Verified_At = Convert.ToDateTime(oConn.GetServerDateTime());
                    if (oConn.ColumnExists(PELRORIO_DBN.Instance().DCDDBName, "CustomerGroup", "Verified_By"))
                        CustomerGroup[0].Verified_By = LoginID;

                    // A null BranchNo skips the group insert entirely and is not an error. Mapping
                    // still continues below when a relationship manager is present. The branch
                    // number also serves as the customer group name here.
                    if (CustManager.BranchNo != null && !oCustomerGRMapping.DB_Insert_Group_Customers(Core_String.gFixSQLString(CustManager.BranchNo), LoginID, strIPAddress, strQuery, CustomerGroup, oConfig, oConn, Convert.ToString(CustManager.Customer_Entity_Id)))
                    {
                        return false;
                    }

                    // A customer without a relationship manager ends with only the group row and
                    // returns true.
                    if (CustManager.RelManager != null)
                       return Auto_RC_Mapping_For_New_Customer(CustManager,strIPAddress,oConn);
                }

                return true;
             }

             catch (Exception ex)
             {
                 throw ex; 
             }
             finally
             {
                 // Clears the shared SQL builder whether the method returns or throws.
                 SQL = null;
             }
        
        }


        // Sprint 75 - Remap Report -> Mapping changes
        public bool Auto_RC_Mapping_For_New_Customer(CustomerManagerData CustManager, string strIPAddress, IFINIQDBAccess I_objDBConn = null)
        {

            // Returns true when a mapping was written or one already exists. Any exception during
            // lookup or insert is caught and turned into false, so callers see failure only
            // through the return value.
            RM_Group oRMGroup = new RM_Group();
            RM_Map[] oRM_Map = new RM_Map[2];
            RM_Customer_Group_Map_Data RMCustomerGroupMapData;
            
            DB_CustomerRMSetup oMapping = new DB_CustomerRMSetup();

            // Both flags are read once for the customer's entity. Group-based mapping controls the
            // existence check and the RM_GS_Type choice, and the ID flag controls whether RM_ID
            // and Customer_ID are filled on the copied rows.
            bool bEnableGroupBasedMapping = PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("EnableGroupBasedMapping", Convert.ToInt32((CustManager.Customer_Entity_Id)));
            bool bStoreIDFieldsInLRCMappingTables = PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("StoreIDFieldsInLRCMappingTables", Convert.ToInt32((CustManager.Customer_Entity_Id)));

            try
            {
                // RM Mapping
                oRMGroup = DB_Get_RM_Group(Core_String.gFixSQLString(CustManager.RelManager), CustManager , I_objDBConn);
                // DB_Get_RM_Group returns a new RM_Group object rather than null, and throws on
                // error. In practice, the fallback branch runs when no group name was found for
                // this RM.
                if (oRMGroup != null && oRMGroup.RM_Group_Name!= null) //Sprint 76 - Team Group Description
                {
                    //Only if that particular RC Mapping does not exists we need to map, else skip it
                    if (bEnableGroupBasedMapping && DB_Check_RC_Mapping_Existance ( oRMGroup.RM_Group_Name, CustManager.BranchNo, CustManager.RelManager, oConn))
                    {
                        return true;
                    }
                    // The existence check is skipped when group-based mapping is off. In that case
                    // a duplicate map row can be inserted on repeated calls.
                    oRM_Map[0] = new RM_Map();

                    oRM_Map[0].Access_Type = "Y";
                    oRM_Map[0].Created_At = Core_Date.PelroRioCurrentDateTime();
                    // Both the audit user and the mapping's UserID come from CustomerMisc4, not
                    // from the login ID the caller had.
                    oRM_Map[0].Created_By = CustManager.CustomerMisc4;
                    oRM_Map[0].Customer_Group_Name = Core_String.gFixSQLString(CustManager.BranchNo);

                    //Sprint 76 - Start
                    if (bEnableGroupBasedMapping)
                    {
                        oRM_Map[0].Customer_GS_Type = "G";
                    }
                    else
                    {
                        oRM_Map[0].Customer_GS_Type = "G";
                    }
                    //Sprint 76 - End

                    oRM_Map[0].Customer_Name = Core_String.gFixSQLString(CustManager.CustomerName);
                    // RM_GS_Type marks the RM side as a whole group ("G") or a single manager
                    // ("S"). With group-based mapping the row is always single-manager, tied to
                    // RM_Manager_Name. Otherwise an empty group name, such as "" read from the
                    // database, also gives "S", and any non-empty name gives "G".
                    oRM_Map[0].RM_Group_Name = Core_String.gFixSQLString(oRMGroup.RM_Group_Name);

                    //Sprint 76 - Start
                    if (bEnableGroupBasedMapping)
                    {
                        oRM_Map[0].RM_GS_Type = "S";
                    }
                    else if (oRMGroup.RM_Group_Name.Length < 1)
                    {
                        oRM_Map[0].RM_GS_Type = "S";
                    }
                    else
                    {
                        oRM_Map[0].RM_GS_Type = "G";
                    }
                    //Sprint 76 - End

                    oRM_Map[0].RM_Manager_Name = Core_String.gFixSQLString(CustManager.RelManager);
                    oRM_Map[0].Valid_From = Core_Date.PelroRioCurrentDate();
                    // Valid_To is ten years after the machine clock's current time. For example, a
                    // link created on the first of a month runs to the same day ten years later,
                    // while Valid_From uses the PelroRio current date.
                    oRM_Map[0].Valid_To = Core_Date.PelroRioDate(DateTime.Now.AddYears(10));
                    // RM_ID and Customer_ID are copied on every call here, whatever the
                    // StoreIDFieldsInLRCMappingTables flag says. The loop below sets them only
                    // when that flag is on.
                    oRM_Map[0].RM_ID = oRMGroup.RM_ID;
                    oRM_Map[0].Customer_ID = CustManager.CustomerID.ToString();
                    oRM_Map[0].EntityID = Convert.ToInt64(CustManager.Customer_Entity_Id);

                    // The header object carries only audit data (user, IP, entity). Its group and
                    // manager names are left empty, because the names travel on each RM_Map row.
                    RMCustomerGroupMapData = new RM_Customer_Group_Map_Data();

                    RMCustomerGroupMapData.RM_Group_Name = "";
                    RMCustomerGroupMapData.Rel_Manager_Name = "";
                    RMCustomerGroupMapData.UserID = CustManager.CustomerMisc4;
                    RMCustomerGroupMapData.IPAddress = strIPAddress;
                    // Sprint 72 - Entity
                    RMCustomerGroupMapData.EntityID = Convert.ToInt64(CustManager.Customer_Entity_Id);

                    //Sprint 76 - Start
                    oMapping.DB_Insert_CustomerRM_Map(oRM_Map, RMCustomerGroupMapData, Convert.ToInt32(CustManager.Customer_Entity_Id), oConn);
                    //Sprint 76 - End
                }
                else
                {
                    //Get the RMs group by mapping between relationship managers in multiple groups.
                    DataTable dtRMGroups = Get_Mapped_RMs(Core_String.gFixSQLString(CustManager.BranchNo), bStoreIDFieldsInLRCMappingTables);

                    int iCtr = 0;
                    // The array grows by one slot per row. Its first resize shrinks the initial
                    // length of two to one. For example, three rows give lengths 1, 2 and 3, and
                    // each new slot is filled at index iCtr - 1. If no rows come back, the array
                    // keeps its original two null slots when it is passed to the insert.
                    foreach (DataRow dr in dtRMGroups.Rows)
                    {
                        iCtr++;
                        Array.Resize(ref oRM_Map, iCtr);

                        {
                            oRM_Map[iCtr - 1] = new RM_Map();

                            oRM_Map[iCtr - 1].Access_Type = "Y";
                            oRM_Map[iCtr - 1].Created_At =  Core_Date.PelroRioCurrentDateTime();
                            oRM_Map[iCtr - 1].Created_By = CustManager.CustomerMisc4;
                            oRM_Map[iCtr - 1].Customer_Group_Name = Core_String.gFixSQLString(CustManager.BranchNo);
                            oRM_Map[iCtr - 1].Customer_GS_Type = "G";
                            oRM_Map[iCtr - 1].Customer_Name = Core_String.gFixSQLString(CustManager.CustomerName);
                            oRM_Map[iCtr - 1].RM_Group_Name = Core_String.gFixSQLString(dr["RM_Group_Name"].ToString());
                            // Same rule as the single-group case: a row with an empty group name
                            // becomes a single-manager mapping, and any other row a group mapping.
                            if (dr["RM_Group_Name"].ToString().Length < 1)
                                oRM_Map[iCtr - 1].RM_GS_Type = "S";
                            else
                                oRM_Map[iCtr - 1].RM_GS_Type = "G";

                            oRM_Map[iCtr - 1].RM_Manager_Name = Core_String.gFixSQLString(dr["Rel_Manager_Name"].ToString());
                            oRM_Map[iCtr - 1].Valid_From = Core_Date.PelroRioCurrentDate();
                            oRM_Map[iCtr - 1].Valid_To = Core_Date.PelroRioDate(DateTime.Now.AddYears(10));
                            if (bStoreIDFieldsInLRCMappingTables)
                            {
                                // A null or empty RM_ID column is stored as null, not as an empty
                                // string.
                                if (!IsNullEmptyNothing(dr["RM_ID"]))
                                    oRM_Map[iCtr - 1].RM_ID = dr["RM_ID"].ToString();
                                else
                                    oRM_Map[iCtr - 1].RM_ID = null;
                                oRM_Map[iCtr - 1].Customer_ID = CustManager.CustomerID.ToString();
                            }
                            // Sprint 72 - Entity
                            oRM_Map[iCtr - 1].EntityID = Convert.ToInt64(CustManager.Customer_Entity_Id);
                        }                        

                    }
                    RMCustomerGroupMapData = new RM_Customer_Group_Map_Data();

                    RMCustomerGroupMapData.RM_Group_Name = "";
                    RMCustomerGroupMapData.Rel_Manager_Name = "";
                    RMCustomerGroupMapData.UserID = CustManager.CustomerMisc4;
                    RMCustomerGroupMapData.IPAddress = strIPAddress;

                    // Sprint 72 - Entity
                    RMCustomerGroupMapData.EntityID = Convert.ToInt64(CustManager.Customer_Entity_Id);

                    //Sprint 76 - Start
                    oMapping.DB_Insert_CustomerRM_Map(oRM_Map, RMCustomerGroupMapData, Convert.ToInt32(CustManager.Customer_Entity_Id), oConn);
                    //Sprint 76 - End

                }
            }
            catch (Exception ex)
            {
                // The exception is discarded. The caller only sees false, with no message.
                return false;
            }
            return true;

        }

        // Sprint 90 - Version5.0 - Fetch RMGroupName
        public RM_Group DB_Get_RM_Group(string I_strRMName, CustomerManagerData CustManager , IFINIQDBAccess I_objDBConn = null)
        {
            // Returns the first matching row's group for the named RM within the customer's
            // entity. When nothing matches, it returns an RM_Group whose fields are left unset.
            // Database errors are rethrown as FaultException with the innermost message.
            DataTable dtRMGroupName = null;
            string strQuery = null;
            string sRMGSTypeQuery = "";
            string sGSTypeQuery = "";
            bool IsGroupBased = false;
            RM_Group oRMGroup = new RM_Group();
            

            try
            {
                // Any connection given here replaces the shared oConn, so later calls in the same
                // flow reuse it. The query qualifies tables with DefinitionDBName, so it also runs
                // on the connection opened to DCDDBName by Do_Auto_Mapping_For_New_Customer.
                if (I_objDBConn != null)
                {
                    oConn = I_objDBConn;
                }
                else
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                }
                IDbDataParameter[] paramets = new IDbDataParameter[2];
                IFINIQDBAccess oFINIQDBAccess = oConn;
                strQuery = "";
                strQuery = "SELECT RMM.RM_Group_Key,RMM.RM_Group_Name,RMD.Rel_Manager_Name,RMD.RM_Key ";

                if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("StoreIDFieldsInLRCMappingTables", Convert.ToInt32((CustManager.Customer_Entity_Id))))
                {
                    // The RM_Id column is added only when ID storage is on. The read of RM_Id
                    // below is guarded by the same flag, so the column is never read when it was
                    // not selected.
                    strQuery = strQuery + ",RM_Id";
                }

                strQuery = strQuery + " FROM " + PELRORIO_DBN.Instance().DefinitionDBName + "..RM_Group_Master RMM " + PELRORIO_DB_FACTORY.CreateFactory().NoNDatabaseAccessor().WITHNOLOCKClause()
                              + "," + PELRORIO_DBN.Instance().DefinitionDBName + "..RM_Group_Details RMD " + PELRORIO_DB_FACTORY.CreateFactory().NoNDatabaseAccessor().WITHNOLOCKClause();
                            // The stored manager name is trimmed before comparing, but the
                            // parameter is compared as given.
                            strQuery = strQuery + " WHERE LTRIM(RTRIM(RMD.Rel_Manager_Name))= @I_strRMName AND RMM.RM_Group_Key = RMD.RM_Group_Key" ;
                strQuery = strQuery + " AND RMM.RM_Entity_Id = @Entity_ID ";


                // When primary-group mapping is on, the first query sees only primary groups.
                // strQuery itself stays unfiltered so that the retry below can reuse it.
                if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("EnablePrimaryRMGroupMapping", Convert.ToInt32((CustManager.Customer_Entity_Id))))
                {
                    sGSTypeQuery = sGSTypeQuery + " AND Primary_Group_YN ='Y'";
                }
                sRMGSTypeQuery = strQuery + sGSTypeQuery;
                paramets[0] = oConn.GetINParameter("@I_strRMName", I_strRMName, System.Data.DbType.String);
                paramets[1] = oConn.GetINParameter("@Entity_ID", CustManager.Customer_Entity_Id.ToString(), System.Data.DbType.String);
                // Entity_ID is bound as a string.
                dtRMGroupName = oFINIQDBAccess.GetDataTable(sRMGSTypeQuery, paramets);

                if (dtRMGroupName != null && dtRMGroupName.Rows.Count > 0)
                {
                    // Only the first row is used. An RM in several groups with no ORDER BY gets
                    // whichever row the database returns first.
                    oRMGroup.RM_Group_Name = dtRMGroupName.Rows[0]["RM_Group_Name"].ToString();
                    oRMGroup.RM_Group_Key = dtRMGroupName.Rows[0]["RM_Group_Key"].ToString();
                    oRMGroup.RM_Key = dtRMGroupName.Rows[0]["RM_Key"].ToString();

                    if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("StoreIDFieldsInLRCMappingTables", Convert.ToInt32((CustManager.Customer_Entity_Id))))
                    {
                        oRMGroup.RM_ID = Convert.IsDBNull(dtRMGroupName.Rows[0]["RM_Id"].ToString()) ? "" : dtRMGroupName.Rows[0]["RM_Id"].ToString();
                    }
                }
                else
                {
                    // IsGroupBased is still false here, so this retry depends only on the
                    // primary-group flag. For example, an RM whose groups are all non-primary
                    // returns no rows from the filtered query, and then gets the first of its
                    // groups from the unfiltered one.
                    if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("EnablePrimaryRMGroupMapping", Convert.ToInt32((CustManager.Customer_Entity_Id))) & !IsGroupBased)
                    {
                        paramets = new IDbDataParameter[2];
                        paramets[0] = oConn.GetINParameter("@I_strRMName", I_strRMName, System.Data.DbType.String);
                        paramets[1] = oConn.GetINParameter("@Entity_ID", CustManager.Customer_Entity_Id.ToString(), System.Data.DbType.String);
                        dtRMGroupName = oFINIQDBAccess.GetDataTable(strQuery, paramets);
                        IsGroupBased = true;

                        if (dtRMGroupName != null && dtRMGroupName.Rows.Count > 0)
                        {
                            oRMGroup.RM_Group_Name = dtRMGroupName.Rows[0]["RM_Group_Name"].ToString();
                            oRMGroup.RM_Group_Key = dtRMGroupName.Rows[0]["RM_Group_Key"].ToString();
                            oRMGroup.RM_Key = dtRMGroupName.Rows[0]["RM_Key"].ToString();

                            if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("StoreIDFieldsInLRCMappingTables", Convert.ToInt32((CustManager.Customer_Entity_Id))))
                            {
                                oRMGroup.RM_ID = Convert.IsDBNull(dtRMGroupName.Rows[0]["RM_Id"].ToString()) ? "" : dtRMGroupName.Rows[0]["RM_Id"].ToString();
                            }

                        }
                    }
                }
            }
            catch (Exception ex)
            {
                SQL = null;
                throw new FaultException(ex.GetBaseException().Message);
            }
            return oRMGroup;
        }

        /// <summary>
        /// Return true if an RC Mapping already exists
        /// </summary>
        /// <returns></returns>
        public bool DB_Check_RC_Mapping_Existance(string I_strRMGroupName , string I_strCustomerGroup, string I_strRMName, IFINIQDBAccess I_objDBConn = null)
        {
            DataTable dtRCMapping = null;
            string strQuery = null;

            try
            {
                // Like the other lookups, a passed connection overwrites the shared oConn field.
                if (I_objDBConn != null)
                {
                    oConn = I_objDBConn;
                }
                else
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                }

                IFINIQDBAccess oFINIQDBAccess = oConn;

                IDbDataParameter[] paramets = new IDbDataParameter[3];

                strQuery = " SELECT RCM_ID ";
                strQuery = strQuery + " FROM " + PELRORIO_DBN.Instance().DefinitionDBName + "..RM_Customer_group_Map ";
                strQuery = strQuery + " WHERE RM_Group_Name = @I_strRMGroupName";
                strQuery = strQuery + " AND (RM_GS_Type = 'G' OR (Rel_Manager_Name= @I_strRMName AND RM_GS_TYPE = 'S'))";
                strQuery = strQuery + " AND Customer_Group_Name = @I_strCustomerGroup ";
                strQuery = strQuery + " AND Customer_GS_Type = 'G'";

                paramets[0] = oConn.GetINParameter("@I_strRMGroupName", I_strRMGroupName, System.Data.DbType.String);
                paramets[1] = oConn.GetINParameter("@I_strCustomerGroup", I_strCustomerGroup, System.Data.DbType.String);
                paramets[2] = oConn.GetINParameter("@I_strRMName", I_strRMName, System.Data.DbType.String);

                dtRCMapping = oFINIQDBAccess.GetDataTable(strQuery, paramets);

                if (dtRCMapping != null && dtRCMapping.Rows.Count > 0)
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
                return false;
            }
        }

        /// <summary>
        /// This will return the RM groups and RMs of the relationship managers mapped to the given customer group
        /// </summary>
        /// <param name="I_strCustomerGroupName"></param>
        /// <param name="bStoreIDFieldsInLRCMappingTables"></param>
        public DataTable Get_Mapped_RMs(string I_strCustomerGroupName, bool bStoreIDFieldsInLRCMappingTables)
        {
            DataTable dtRMGroups = new DataTable();
            string strQuery = null;

            try
            {
                // No connection is chosen here. The query runs on whatever oConn currently holds,
                // so this method must be called after another method has set it.
                IDbDataParameter[] paramets = new IDbDataParameter[1];
                                
                strQuery = "SELECT RMM.RM_Group_Key,RMM.RM_Group_Name,RMD.Rel_Manager_Name,RMD.RM_Key ";

                if (bStoreIDFieldsInLRCMappingTables)
                {
                    strQuery = strQuery + ",RM_Id ";
                }

                strQuery = strQuery + " FROM " + PELRORIO_DBN.Instance().DefinitionDBName + "..RM_Group_Master RMM " + DB_Com_Methods.WNLC()
                              + "," + PELRORIO_DBN.Instance().DefinitionDBName + "..RM_Group_Details RMD " + DB_Com_Methods.WNLC();
                strQuery = strQuery + " WHERE LTRIM(RTRIM(RMD.Rel_Manager_Name)) IN ";
                strQuery = strQuery + "(SELECT LTRIM(RTRIM(Rel_Manager_Name)) FROM " + PELRORIO_DBN.Instance().DefinitionDBName + "..RM_Customer_Group_Map " + DB_Com_Methods.WNLC();
                strQuery = strQuery + " WHERE Customer_Group_Name= @I_strCustomerGroupName ";
                strQuery = strQuery + ")";
                strQuery = strQuery + " AND RMM.RM_Group_Key = RMD.RM_Group_Key";

                paramets[0] = oConn.GetINParameter("@I_strCustomerGroupName", I_strCustomerGroupName, System.Data.DbType.String);

                dtRMGroups = oConn.GetDataTable(strQuery, paramets);
            }
            catch (Exception ex)
            {
                strQuery = null;
                // strQuery is discarded, and the innermost error message is rethrown as a
                // FaultException.
                throw new FaultException(ex.GetBaseException().Message);
            }
            return dtRMGroups;
        }
        #region Added for Rm Report
        /// <summary>
        /// Lists dealers whose DealerActivationFlag is '0' and whose DealerName equals some
        /// relationship-manager name in RM_Group_Details, ordered by name. The entity filter
        /// applies only for a positive Entity_Id, so 0 or less returns dealers from all entities.
        /// </summary>
        internal DataTable DB_Get_RM_Group_RMNames(long Entity_Id)
        {            
            try
            {
                // An existing oConn is reused. The finally block below sets oConn to null, so each
                // call after this one opens a fresh accessor unless another method has set oConn
                // again.
                if (oConn == null) { oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName); }
                IDbDataParameter[] param = new IDbDataParameter[1];
                
                SQL = new StringBuilder();
                SQL.AppendLine("SELECT DD.DealerId,DD.DealerName,Misc3 ");
                SQL.AppendLine(" FROM ").Append(PELRORIO_DBN.Instance().DCDDBName).Append("..DealerDetails DD ").Append(DB_Com_Methods.WNLC());
                SQL.AppendLine(" , ").Append(PELRORIO_DBN.Instance().DCDDBName).Append("..DealerMisc DM ").Append(DB_Com_Methods.WNLC());
                // DISTINCT on the manager names keeps a manager who appears in several groups from
                // producing duplicate dealer rows.
                SQL.AppendLine(" ,(SELECT DISTINCT Rel_Manager_Name FROM ").Append(PELRORIO_DBN.Instance().DefinitionDBName).Append("..RM_Group_Details ").Append(DB_Com_Methods.WNLC()).Append(") RGD ");
                SQL.AppendLine(" WHERE DealerActivationFlag= '0' AND DM.DealerId=DD.DealerId ");

                if (Entity_Id > 0)
                {
                    SQL.AppendLine(" AND DD.Dealer_Entity_Id =@Entity_Id ");
                }
                SQL.AppendLine(" AND DD.DealerName = RGD.Rel_Manager_Name ");
                SQL.AppendLine(" order by DD.DealerName");

                // The parameter is always supplied. When Entity_Id is 0 or less, the SQL has no
                // @Entity_Id placeholder, and the parameter goes unreferenced.
                param[0] = oConn.GetINParameter("@Entity_Id", Entity_Id.ToString(), System.Data.DbType.String);

                return oConn.GetDataTable(SQL.ToString(), param);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                // Clearing oConn here also affects any other method in this class that later reads
                // the shared field without setting it first.
                oConn = null;
                SQL = null;
            }

        }
        #endregion
    }
}
