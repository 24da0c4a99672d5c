using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;


using PelroRio.Services.Static.LoginRMMap.DB_Provider;

using System.ServiceModel;
using PelroRio.NDLib.Core.ExtendedMethods;
using PelroRio.SVCLib.Core.DB;

using PelroRio.DataContracts.Static.LoginRMMap;

namespace PelroRio.Services.Static.LoginRMMap
{
    /// <summary>
    /// Description :
    /// Logins To RM Mapping Maintenance 
    /// -Identify a Particular User (Login ID) and map that user to a RM Group. 
    ///  
    /// 
    /// Functional Logic :
    ///     Functionality of this page is to Map 
    ///     
    ///     1. a single User to Single RM Group
    ///     2. a single User to Multiple RM Group
    ///     3  Multiple User to Multiple RM Group
    /// </summary>
    public class LoginRMMap : ILoginRMMap
    {
        #region Variables

        /// <summary>
        /// Every call goes through this one database-layer instance, which is created with the
        /// service object and shared by all of its methods.
        /// </summary>
        private DB_LoginRMMap oDB;

        #endregion

        /// <summary>
        /// The database layer is built eagerly here, so any failure while creating it stops the
        /// service instance from being constructed at all.
        /// </summary>
        public LoginRMMap()
        {
            oDB = new DB_LoginRMMap();
        }

        /// <summary>
        /// Passes the identity check for the given table and column straight through to the
        /// database layer.
        /// </summary>
        bool ILoginRMMap.DB_Get_Identity(DBN I_strDBName, string I_strTableName, string I_strColName)
        {
            try
            {
                return oDB.DB_Get_Identity(I_strDBName, I_strTableName, I_strColName);
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// Returns whether the login already has any RM group mapping, as the database layer
        /// decides it.
        /// </summary>
        bool ILoginRMMap.DB_Check_Login_Mapped_To_RMGroup(string strL_Id)
        {
            try
            {
                return oDB.DB_Check_Login_Mapped_To_RMGroup(strL_Id);
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        #region Read Users

        /// <summary>
        /// 
        /// This is used to get the Rel_Manager_Name in the LoginRMMap Screen List box 1.
        /// 
        /// </summary>
        LoginUsers[] ILoginRMMap.DB_Read_All_Users(string I_EntityId, string strSearch)
        {
            // This lists the users for one entity, filtered by the search text, for the first list
            // box.
            DataTable dtResults = null;

            try
            {
                dtResults = oDB.DB_Read_All_Users(I_EntityId, strSearch);

                // A null table and a table with no rows both come back as null, so the caller
                // cannot tell "nothing found" apart from "no table returned".
                if (dtResults != null)
                {
                    if (dtResults.Rows.Count > 0)
                    {
                        // Each row is mapped onto a LoginUsers object by the ToList extension, so
                        // the column names in the result must match the contract's members.
                        return dtResults.ToList<LoginUsers>().ToArray();
                    }
                    else
                    {
                        return null;
                    }
                }
                else
                {
                    return null;
                }

            }
            catch (Exception e)
            {
                throw e;
            }
        }

        #endregion

        #region Read UserGroups

        /// <summary>
        /// 
        /// This is used to get the RMGroup()
        /// 
        /// </summary>
        LoginUserGroups[] ILoginRMMap.DB_Read_All_UserGroups(string I_EntityName, string strSearch)
        {
            // This lists the user groups for the named entity, filtered by the search text.
            DataTable dtReslts = null;

            try
            {
                dtReslts = oDB.DB_Read_All_UserGroups(I_EntityName, strSearch);

                if (dtReslts != null)
                {
                    if (dtReslts.Rows.Count > 0)
                    {
                        return dtReslts.ToList<LoginUserGroups>().ToArray();
                    }
                    else
                    {
                        return null;
                    }
                }
                else
                {
                    return null;
                }

            }
            catch (Exception e)
            {
                throw e;
            }
        }

        #endregion

        #region Read Group_Mapped_Users
        /// <summary>
        /// This method will be used while after selecting any group from list box2 (RM Group ) , 
        /// it will show all the logins which are mapped with RMs group by the group key , send the group key  
        /// in the parameter and get all the List of login ID , which is mapped to  that group. 
        /// </summary>
        LoginUsers[] ILoginRMMap.DB_Read_Group_Mapped_logins(string L_Id, string I_EntityId, string strSearch)
        {
            // The rows returned are the logins already mapped to the group identified by L_Id
            // within the entity.
            DataTable dtReslts = null;
            try
            {
                dtReslts = oDB.DB_Read_Group_Mapped_logins(L_Id, I_EntityId, strSearch);

                if (dtReslts != null)
                {
                    if (dtReslts.Rows.Count > 0)
                    {
                        return dtReslts.ToList<LoginUsers>().ToArray();
                    }
                    else
                    {
                        return null;
                    }
                }
                else
                {
                    return null;
                }

            }
            catch (Exception e)
            {
                throw e;
            }
        }

        #endregion

       

        #region Insert Logins Dealer RM Group Map

        #region DB_Check_RMGroup_Mapped_To_Login
        /// <summary>
        /// This will insert  the Login ID , RMGroupKey,Dealerids and Rel_Manager_Name accroding to 
        /// Mapping Strategy 1 , where the Logins having combination of Geo or Business Sector Root and dealers.
        /// </summary>
        bool ILoginRMMap.DB_Check_RMGroup_Mapped_To_Login(string I_strLoginID, string I_strRMGroupKey, RM_Map I_udtLoginRMMap, string StoreIDFieldsInLRCMappingTables, bool blnBulkInsert) // IQ - 8647
        {
            try
            {
                // The bulk-insert flag and the StoreIDFieldsInLRCMappingTables setting are passed
                // through unchanged, so how this check behaves for bulk inserts is decided
                // entirely by the database layer.
                return oDB.DB_Check_RMGroup_Mapped_To_Login(I_strLoginID, I_strRMGroupKey, I_udtLoginRMMap, StoreIDFieldsInLRCMappingTables, blnBulkInsert); // IQ - 8647
            }
            catch (Exception e)
            {
                throw e;
            }
        }
        #endregion

        #endregion

        
       

        #region Get_0_RMGroups_Of_Selected_RM

        /// <summary>
        /// Reads the RM details for the given entity.
        /// </summary>
        DealerDetails[] ILoginRMMap.DB_Get_RM(int I_EntityId)
        {
            try
            {
                // The table is converted to an array directly, with no row-count check, so this
                // method hands back whatever ToList gives for an empty table rather than null.
                return oDB.DB_Get_RM(I_EntityId).ToList<DealerDetails>().ToArray();
            }
            catch (Exception e)
            {
                throw e;
            }

        }


        #endregion

        #region Get_RMGroups_0
        /// <summary>
        /// This is to get all the RM Groups for all RMs
        /// </summary>
        DC_Get_RMGroups_0[] ILoginRMMap.Get_RMGroups_0(long I_EntityId, bool I_blnGetTargetDetails, string I_sRMName, string RMGroupSetupDisplayOrderKey)
        {
            DataTable dtreslts = null;
            try
            {
                // The display-order key is passed on unchanged and decides how the database layer
                // sorts the groups.
                dtreslts = oDB.DB_Get_RMGroups_0(I_EntityId, I_blnGetTargetDetails, I_sRMName, RMGroupSetupDisplayOrderKey);

                // An empty result is returned as null and not as an empty array, so callers must
                // test for null before reading the length.
                if (dtreslts.Rows.Count > 0)
                {
                    return dtreslts.ToList<DC_Get_RMGroups_0>().ToArray();
                }
                else
                {
                    return null;
                }

            }
            catch (Exception e)
            {
                // Any failure, database or mapping, reaches the WCF caller as a plain
                // FaultException carrying only the innermost exception's message, so callers see
                // the root cause text and not the wrapper chain.
                throw new FaultException(e.GetBaseException().Message);
            }
        }

        #endregion

        #region Get_RMGroups_1
        /// <summary>
        /// This is to get all the RM Groups for all RMs
        /// </summary>
        DC_Get_RMGroups_0[] ILoginRMMap.Get_RMGroups_1(long I_EntityId, bool I_blnGetTargetDetails, string I_sRMName, string RMGroupSetupDisplayOrderKey)
        {
            DataTable dtreslts = null;
            try
            {
                // Level 1 returns its rows in the same contract type as level 0, so both levels
                // must share the same column names.
                dtreslts = oDB.DB_Get_RMGroups_1(I_EntityId, I_blnGetTargetDetails, I_sRMName, RMGroupSetupDisplayOrderKey);

                if (dtreslts.Rows.Count > 0)
                {
                    return dtreslts.ToList<DC_Get_RMGroups_0>().ToArray();
                }
                else
                {
                    return null;
                }

            }
            catch (Exception e)
            {
                throw new FaultException(e.GetBaseException().Message);
            }
        }

        #endregion

        #region Get_RMGroups_2
        /// <summary>
        /// This is to get all the RM Groups for all RMs
        /// </summary>
        DC_Get_RMGroups_2[] ILoginRMMap.Get_RMGroups_2(long I_EntityId, bool I_blnGetTargetDetails, string I_sRMName, string RMGroupSetupDisplayOrderKey)
        {
            DataTable dtreslts = null;
            try
            {
                // Level 2 has its own contract type, DC_Get_RMGroups_2, because its rows carry
                // different columns from levels 0 and 1.
                dtreslts = oDB.DB_Get_RMGroups_2(I_EntityId, I_blnGetTargetDetails, I_sRMName, RMGroupSetupDisplayOrderKey);

                if (dtreslts.Rows.Count > 0)
                {
                    return dtreslts.ToList<DC_Get_RMGroups_2>().ToArray();
                }
                else
                {
                    return null;
                }

            }
            catch (Exception e)
            {
                throw new FaultException(e.GetBaseException().Message);
            }
        }

        #endregion

        #region Get_0_RMGroups_Of_Selected_RM
        /// <summary>
        /// Get_0_RMGroups_Of_Selected_RM(string I_SRMName, int I_HomeEntityId)
        /// Purpose : This method will accept the selected RM as a parameter. 
        ///     It will omly select RM and Does not take RM group Name and display them in the 
        ///     appropriate listbox in the HTML client. 
        /// Method Type :
        ///     It will first verify if the RM is Mapped to any Par_Child level else 
        ///     go for the straight method of searching and displaying all RM Groups belonging to 
        ///     that selected RM.
        /// </summary>
        DC_Get_RMGroups_0[] ILoginRMMap.Get_0_RMGroups_Of_Selected_RM(string I_SRMName, long I_EntityId, bool I_blnGetTargetDetails)
        {
            DataTable dtreslts = null;

            try
            {
                // The empty string fills the trailing parameter of the database call, so this
                // entry point always runs the level-0 lookup with that value empty.
                dtreslts = oDB.DB_Get_0_RMGroups_Of_Selected_RM(I_SRMName, I_EntityId, I_blnGetTargetDetails, "");

                if (dtreslts.Rows.Count > 0)
                {
                    return dtreslts.ToList<DC_Get_RMGroups_0>().ToArray();
                }
                else
                {
                    return null;
                }
            }
            catch (Exception e)
            {
                throw new FaultException(e.GetBaseException().Message);
            }
        }
        #endregion

        #region Get_0_RMGroups_Of_Selected_RM_Group
        DC_Get_RMGroups_0[] ILoginRMMap.Get_0_RMGroups_Of_Selected_RM_Group(string I_SRMName, long I_EntityId, bool I_blnGetTargetDetails)
        {
            DataTable dtreslts = null;

            try
            {
                // The trailing empty string is passed the same way as in the level-0 lookup, so
                // both group and RM forms run with that value empty.
                dtreslts = oDB.DB_Get_0_RMGroups_Of_Selected_RM_Group(I_SRMName, I_EntityId, I_blnGetTargetDetails, "");

                if (dtreslts.Rows.Count > 0)
                {
                    return dtreslts.ToList<DC_Get_RMGroups_0>().ToArray();
                }
                else
                {
                    return null;
                }
            }
            catch (Exception e)
            {
                throw new FaultException(e.GetBaseException().Message);
            }
        }
        #endregion

        #region Get_1_RMGroups_Of_Selected_RM

        /// <summary>
        /// Get_1_RMGroups_Of_Selected_RM(string I_SRMName, int I_HomeEntityId)
        /// Purpose : This method will accept the selected RM as a parameter. 
        ///     It will omly select RM and Does not take RM group Name and display them in the 
        ///     appropriate listbox in the HTML client. 
        /// Method Type :
        ///     It will first verify if the RM is Mapped to any Par_Child level else 
        ///     go for the straight method of searching and displaying all RM Groups belonging to 
        ///     that selected RM.
        /// </summary>
        DC_Get_RMGroups_0[] ILoginRMMap.Get_1_RMGroups_Of_Selected_RM(string I_SRMName, long I_EntityId, bool I_blnGetTargetDetails)
        {
            DataTable dtreslts = null;

            try
            {
                // Level 1 uses the same empty trailing argument and the same level-0 contract type
                // for its rows.
                dtreslts = oDB.DB_Get_1_RMGroups_Of_Selected_RM(I_SRMName, I_EntityId, I_blnGetTargetDetails, "");

                if (dtreslts.Rows.Count > 0)
                {
                    return dtreslts.ToList<DC_Get_RMGroups_0>().ToArray();
                }
                else
                {
                    return null;
                }
            }
            catch (Exception e)
            {
                throw new FaultException(e.GetBaseException().Message);
            }
        }
        #endregion

        #region Get_2_RMGroups_Of_Selected_RM

        /// <summary>
        /// Get_2_RMGroups_Of_Selected_RM(string I_SRMName, int I_HomeEntityId)
        /// Purpose : This method will accept the selected RM as a parameter. 
        ///     It will omly select RM and Does not take RM group Name and display them in the 
        ///     appropriate listbox in the HTML client. 
        /// Method Type :
        ///     It will first verify if the RM is Mapped to any Par_Child level else 
        ///     go for the straight method of searching and displaying all RM Groups belonging to 
        ///     that selected RM.
        /// </summary>
        /// <param name="I_SRMName"></param>
        DC_Get_RMGroups_2[] ILoginRMMap.Get_2_RMGroups_Of_Selected_RM(string I_SRMName, long I_EntityId, bool I_blnGetTargetDetails)
        {
            DataTable dtreslts = null;

            try
            {
                // The three empty strings fill the extra trailing parameters that the level-2
                // database call takes, so this overload always runs it with those values empty.
                dtreslts = oDB.DB_Get_2_RMGroups_Of_Selected_RM(I_SRMName, I_EntityId, I_blnGetTargetDetails, "", "", "");

                if (dtreslts.Rows.Count > 0)
                {
                    return dtreslts.ToList<DC_Get_RMGroups_2>().ToArray();
                }
                else
                {
                    return null;
                }
            }
            catch (Exception e)
            {
                throw new FaultException(e.GetBaseException().Message);
            }
        }
        #endregion

        #region Login Mapping Selected Logins Methos Corresponding To Each Type
        #region Read_0_Login_RM_Mapping
        /// <summary>
        /// This Method will read the already Mapped Records for Each Selected login ID.
        /// </summary>
        /// <param name="I_strSelectedUser"></param>
        DC_Read_0_Login_RM_Mapping[] ILoginRMMap.Read_0_Login_RM_Mapping(string I_strSelectedUser, string I_EntityId)
        {
            DataTable dtreslts = null;
            try
            {
                // Reads the level-0 mappings that already exist for the selected user within the
                // entity.
                dtreslts = oDB.DB_Read_0_Login_RM_Mapping(I_strSelectedUser,I_EntityId);

                if (dtreslts.Rows.Count > 0)
                {
                    return dtreslts.ToList<DC_Read_0_Login_RM_Mapping>().ToArray();
                }
                else
                {
                    return null;
                }

            }
            catch (Exception e)
            {
                throw new FaultException(e.GetBaseException().Message);
            }
        }

        #endregion

        #region Read_1_Login_RM_Mapping
        /// <summary>
        /// This Method will read the already Mapped Records for Each Selected login ID.
        /// </summary>
        /// <param name="I_strSelectedUser"></param>
        DC_Read_1_Login_RM_Mapping[] ILoginRMMap.Read_1_Login_RM_Mapping(string I_strSelectedUser, string I_EntityId)
        {
            DataTable dtreslts = null;
            try
            {
                // Reads the level-1 mappings that already exist for the selected user within the
                // entity.
                dtreslts = oDB.DB_Read_1_Login_RM_Mapping(I_strSelectedUser,I_EntityId);

                if (dtreslts.Rows.Count > 0)
                {
                    return dtreslts.ToList<DC_Read_1_Login_RM_Mapping>().ToArray();
                }
                else
                {
                    return null;
                }

            }
            catch (Exception e)
            {
                throw new FaultException(e.GetBaseException().Message);
            }
        }

        #endregion

        #region  Read_2_Login_RM_Mapping
        /// <summary>
        /// This Method will read the already Mapped Records for Each Selected login ID.
        /// </summary>
        /// <param name="I_strSelectedUser"></param>
        DC_Read_2_Login_RM_Mapping[] ILoginRMMap.Read_2_Login_RM_Mapping(string I_strSelectedUser, string I_EntityId)        
        {
            DataTable dtreslts = null;
            try
            {
                // Reads the level-2 mappings that already exist for the selected user within the
                // entity.
                dtreslts = oDB.DB_Read_2_Login_RM_Mapping(I_strSelectedUser, I_EntityId);
                if (dtreslts.Rows.Count > 0)
                {
                    return dtreslts.ToList<DC_Read_2_Login_RM_Mapping>().ToArray();
                }
                else
                {
                    return null;
                }

            }
            catch (Exception e)
            {
                throw new FaultException(e.GetBaseException().Message);
            }
        }
        #endregion
        #region Read_3_Login_RM_Mapping
        /// <summary>
        /// To fill the left sides list box for RM group RMlevel
        /// </summary>
        /// <param name="I_strSelectedUser"></param>
        DC_Read_3_Login_RM_Mapping[] ILoginRMMap.Read_3_Login_RM_Mapping
            (
                string I_strSelectedUser, 
                string I_EntityId,
                string MappedEntityId
            )
        {
            DataTable dtreslts = null;
            try
            {
                // MappedEntityId is passed separately from the user's own entity, so the mappings
                // read here can belong to a different entity.
                dtreslts = oDB.DB_Read_3_Login_RM_Mapping
                    (
                      I_strSelectedUser, 
                      I_EntityId,
                      MappedEntityId
                    );
                if (dtreslts.Rows.Count > 0)
                {
                    return dtreslts.ToList<DC_Read_3_Login_RM_Mapping>().ToArray();
                }
                else
                {
                    return null;
                }

            }
            catch (Exception e)
            {
                throw new FaultException(e.GetBaseException().Message);
            }
        }
        #endregion


        #endregion Corresponding To Each Type

        #region Delete_Login_Dealer_RM
        /// <summary>
        /// This method will can delete one or multiple mapping with one time click of the Remove single or Multiple Button.
        /// </summary>
        bool ILoginRMMap.DB_Delete_Login_Dealer_RM(int I_EntityId,
                                              string I_strTableName,
                                              string I_strFieldName,
                                              string I_strLoginORDealerName,
                                              string I_strRMName,
                                              string I_strGroupKeyName,
                                              string I_strParentGroup,
                                              string I_strAPUser,
                                              string I_strIPAddress)
        {
            try
            {
                // The final null is passed as the last argument of the database delete, and the
                // caller has no way to supply it through this method.
                return (oDB.DB_Delete_Login_Dealer_RM(
                                                      I_EntityId,
                                                      I_strTableName,
                                                      I_strFieldName, 
                                                      I_strLoginORDealerName, 
                                                      I_strRMName,  
                                                      I_strGroupKeyName, 
                                                      I_strParentGroup,
                                                      I_strAPUser, 
                                                      I_strIPAddress, 
                                                      null)
                                                      );

            }
            catch (Exception)
            {
                // The bare throw passes the exception on unchanged and unwrapped, so unlike the
                // read methods this delete does not turn errors into a FaultException.
                throw;
            }
        }
        #endregion

        #region Insert_Update_LoginRM_Map
        /// <summary>
        /// IQ - 8647
        /// 
        /// Inserts or Update the Login RM Map to the LoginRMMap table in the database
        /// </summary>
        bool ILoginRMMap.DB_Insert_Update_LoginRM_Map(string I_strInsertAuditTrail,
                              string I_strLoginId,
                              int I_EntityId,
                              string strIPAddress,
                              string strAPUser,
                              RM_Map[] I_udtLoginRMMap)
        {
            try
            {
                // The audit-trail flag, the IP address and the acting user are all handed to the
                // database layer along with the whole mapping array in one call.
                return oDB.DB_Insert_Update_LoginRM_Map(
                                                        I_strInsertAuditTrail, 
                                                        I_strLoginId,
                                                        I_EntityId, 
                                                        strIPAddress, 
                                                        strAPUser, 
                                                        I_udtLoginRMMap);
            }
            catch (Exception)
            {
                // The exception passes through unwrapped, so a failed insert or update reaches the
                // caller as it was raised, not as a FaultException.
                throw;
            }
        }

        /// <summary>
        /// IQ - 8647
        /// This function bulk inserts the Login , RM mapping into the LoginRMMap table
        /// </summary>
        bool ILoginRMMap.DB_Bulk_Insert_From_LR_Mapping_Screen(string I_strRMGrpKey,
                              string I_strParentGrpKey,
                              string I_strLoginId,
                              long I_EntityId)
        {
            try
            {
                // The group key and the parent group key together pick the mappings that are bulk
                // inserted for the login.
                return oDB.DB_Bulk_Insert_From_LR_Mapping_Screen(I_strRMGrpKey,
                                                        I_strParentGrpKey,
                                                        I_strLoginId,
                                                        I_EntityId);
            }
            catch (Exception)
            {
                // The exception passes through unwrapped here too, so bulk insert errors are not
                // turned into FaultException.
                throw;
            }
        }
        #endregion

        /// <summary>
        /// 
        /// Function to Delete Mapping from AP table1  IQ- 10634
        /// 
        /// </summary>
        /// <param name="UsrGrp"></param>
        bool ILoginRMMap.DB_Delete_UserGroup_Dealer_RM(string UsrGrp, string I_EntityId)
        {
            try
            {
                // Removes the mappings held by the user group within the entity and returns the
                // database layer's result.
                return oDB.DB_Delete_UserGroup_Dealer_RM(UsrGrp,I_EntityId);
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        #region Read_All_Login_Maping_RMName
        /// <summary>
        /// 
        /// This method will be called when Mapping page opens by default.
        /// This method is used for the List box 4.
        /// 
        /// </summary>
        DC_Read_3_Login_RM_Mapping[] ILoginRMMap.Read_All_Login_Maping_RMName
            (
                    string strShowDeactivatedRMsInMappingList,
                    string strGroupName,
                    string I_strSelectedUser,
                    string I_HomeEntityId,
                    string I_MappedEntity
            )
        {
            DataTable dtresltsfinal = null;
            try
            {
                // strShowDeactivatedRMsInMappingList is passed through as a string and controls
                // whether deactivated RMs appear in the mapped list.
                dtresltsfinal = oDB.DB_Read_All_Login_Maping_RMName
                    (
                      strShowDeactivatedRMsInMappingList,
                      strGroupName,
                      I_strSelectedUser,
                      I_HomeEntityId,
                      I_MappedEntity
                   );

                if (dtresltsfinal.Rows.Count > 0)
                {
                    return dtresltsfinal.ToList<DC_Read_3_Login_RM_Mapping>().ToArray();
                }
                else
                {
                    return null;
                }

            }
            catch (Exception e)
            {
                throw new FaultException(e.GetBaseException().Message);
            }

        }
        #endregion

        #region Read_All_Login_Unmapping_RMName
        /// <summary>
        /// This methos is used to read all the Unmapped Rel_Mgr_Name
        /// </summary>
        UnmappedRMs[] ILoginRMMap.Read_All_Login_UnMaping_RMName(
                                                            string strShowDeactivatedRMsInMappingList,
                                                            string strGroupName,
                                                            string I_strSelectedUser,
                                                            string I_EntityId)
        {
            DataTable dtresltsfinal = null;
            try
            {
                // These rows are the RMs not yet mapped for the selected user and group, using the
                // same deactivated-RM switch as the mapped list.
                dtresltsfinal = oDB.DB_Read_All_Login_UnMaping_RMName(
                                                                      strShowDeactivatedRMsInMappingList, 
                                                                      strGroupName, 
                                                                      I_strSelectedUser, 
                                                                      I_EntityId);

                if (dtresltsfinal.Rows.Count > 0)
                {
                    return dtresltsfinal.ToList<UnmappedRMs>().ToArray();
                }
                else
                {
                    return null;
                }

            }
            catch (Exception e)
            {
                throw new FaultException(e.GetBaseException().Message);
            }
        }
        #endregion

        #region Get_Login_Mapped_Records
        /// <summary>
        /// Get the mapped records for the selected user to populate the right hand box properly
        /// </summary>
        DC_Read_3_Login_RM_Mapping[] ILoginRMMap.Get_Login_Mapped_Records(string I_strSelectedUser)
        {
            DataTable dtreslts = null;
            try
            {
                // Only the selected user is given here, so the lookup is not narrowed to one
                // entity.
                dtreslts = oDB.DB_Get_Login_Mapped_Records(I_strSelectedUser);

                if (dtreslts.Rows.Count > 0)
                {
                    return dtreslts.ToList<DC_Read_3_Login_RM_Mapping>().ToArray();
                }
                else
                {
                    return null;
                }

            }
            catch (Exception e)
            {
                throw new FaultException(e.GetBaseException().Message);
            }

        }
        #endregion

        /// <summary>
        /// To fill the right sides list box for RM group RMlevel
        /// </summary>
        /// <param name="grpKey"></param>
        /// <param name="strShowDeactivatedRMsInMappingList"></param>
        DC_Read_3_Login_RM_Mapping[] ILoginRMMap.Get_RMGroupsName
            (
                string grpKey,
                string strShowDeactivatedRMsInMappingList,
                long I_EntityId,
                bool flag
            )
        {
            DataTable dtresltsfinal = null;
            try
            {
                // The flag is passed straight through, and its meaning is decided by the database
                // layer.
                dtresltsfinal = oDB.DB_Get_RMGroupsName
                    (
                         grpKey,
                         strShowDeactivatedRMsInMappingList,
                         I_EntityId,
                         flag
                    );

                if (dtresltsfinal.Rows.Count > 0)
                {
                    return dtresltsfinal.ToList<DC_Read_3_Login_RM_Mapping>().ToArray();
                }
                else
                {
                    return null;
                }

            }
            catch (Exception e)
            {
                throw new FaultException(e.GetBaseException().Message);
            }

        }

        #region IASHB_LoginMapProvider

        /// <summary>
        /// Method Read_RMs_For_Login
        /// </summary>
        /// <param name="I_strLoginName"></param>
        /// <param name="lCurrentEntityId"></param>
        public UnmappedRMs[] Read_RMs_For_Login
            (
                 string I_strLoginName, 
                 long lCurrentEntityId
            )
        {
            try
            {
                // Unlike the explicit interface methods, this public member converts the table
                // directly, with no null or row-count check, so the caller gets whatever ToList
                // gives for an empty table.
                return oDB.DB_Read_RMs_For_Login(I_strLoginName, 
                                                 lCurrentEntityId).ToList<UnmappedRMs>().ToArray();
            }
            catch (Exception e)
            {
                throw e;
            }

        }

        /// <summary>
        /// Method Read_All_Mapping_Info_For_Selected_Login_RM
        /// </summary>
        /// <param name="strRel_Manager_Names"></param>
        /// <param name="strLoginID"></param>
        /// <param name="lCurrentEntityId"></param>
        public RM_Map[] Read_All_Mapping_Info_For_Selected_Login_RM
            (
                string strRel_Manager_Names, 
                string strLoginID, 
                long lCurrentEntityId
            )
        {
            try
            {
                // The table is converted directly into RM_Map objects, with no row-count check, so
                // the caller gets whatever ToList gives for an empty table rather than null.
                return oDB.DB_Read_All_Mapping_Info_For_Selected_Login_RM
                            (
                               strRel_Manager_Names,
                               strLoginID, lCurrentEntityId
                            ).ToList<RM_Map>().ToArray();
            }
            catch (Exception e)
            {
                throw e;
            }

        }

        public bool Remove_Multiple_RMs_Login_Mapping
            (
                RM_Map[] I_udtRMMap, 
                int i_EntityID, 
                string strUser, 
                string strIp_Address
            )
        {
            try
            {
                // The whole array of mappings is handed to the database layer in one call, and the
                // boolean result is returned to the caller unchanged.
                return oDB.Remove_Multiple_RMs_Login_Mapping(I_udtRMMap,i_EntityID,strUser,strIp_Address);
            }
            catch (Exception e)
            {
                throw e;
            }

        }

        public UnmappedRMs[] Read_RM_Details_FOR_Mapping
            (
                string I_strRMName, 
                string I_strLoginName, 
                long l_EntityId
            )
        {
            try
            {
                // The table is converted directly into UnmappedRMs with no empty check, the same
                // way as Read_RMs_For_Login.
                return oDB.DB_Read_RM_Details_FOR_Mapping
                    (
                      I_strRMName, 
                      I_strLoginName, 
                      l_EntityId
                    ).ToList<UnmappedRMs>().ToArray();
            }
            catch (Exception e)
            {
                throw e;
            }

        }

        public DC_Read_0_Login_RM_Mapping[] Read_Logins_For_RM(string I_strRMName)
        {
            try
            {
                // The table is converted directly into the level-0 mapping contract with no empty
                // check.
                return oDB.DB_Read_Logins_For_RM(I_strRMName).ToList<DC_Read_0_Login_RM_Mapping>().ToArray();
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        #endregion

    }
}
