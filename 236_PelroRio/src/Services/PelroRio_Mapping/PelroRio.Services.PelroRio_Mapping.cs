/*
 * Exposes RM group setup and login-to-RM mapping operations as a service, forwarding each call to
 * a DB_PelroRio_Mapping provider that the constructor builds. Read methods take the provider's
 * DataTable, convert its rows into contract objects and return them as an array, or null when
 * there are no rows. Check and write methods return the provider's bool, int, string or NextKeys
 * result unchanged. Some methods fill in provider arguments that callers cannot set, such as empty
 * strings or 0. Every method other than the constructor replaces any exception with a
 * FaultException that holds only the innermost exception's message.
 */
namespace PelroRio.Services.PelroRio_Mapping
{
    #region using

    using System;
    using System.Data;
    using System.Linq;
    using System.ServiceModel;
    using System.ServiceModel.Web; //Temp

    using NDLib.Core.ExtendedMethods;

    using PelroRio.DataContracts.PelroRio_Mapping;
    using PelroRio.Services.DB_Provider.DB_PelroRio_Mapping;
    using PelroRio.DataContracts.Static;

    #endregion

    #region PelroRio_Mapping Implementation
    /// <summary>
    /// 
    /// </summary>
    public class PelroRio_Mapping : IPelroRio_Mapping
    {

        /// <summary>
        /// Assigned once in the constructor and used by every service method, so all calls on one
        /// instance share this provider.
        /// </summary>
        private DB_PelroRio_Mapping ODB;

        /// <summary>
        /// Must run before any other method, since every method dereferences ODB.
        /// </summary>
        public PelroRio_Mapping()
        {
            ODB = new DB_PelroRio_Mapping();
        }


        #region RMGroup Settings    
        /// <summary>
        /// The four arguments are forwarded unchanged. If the table has rows they become
        /// DC_Get_RMGroups_0 items; if it has none the result is null.
        /// </summary>
        public DC_Get_RMGroups_0[] Get_RMGroups_0(long I_EntityId, bool I_blnGetTargetDetails,
                                                  string I_sRMName, string RMGroupSetupDisplayOrderKey)
        {
            try
            {
                DataTable DT_Grid = null;
                DT_Grid = ODB.DB_Get_RMGroups_0(I_EntityId, I_blnGetTargetDetails, I_sRMName, RMGroupSetupDisplayOrderKey);
                // A table with no rows gives null, not an empty array, so callers must check for
                // null before looping.
                if (DT_Grid.Rows.Count > 0)
                {
                    return DT_Grid.ToList<DC_Get_RMGroups_0>().ToArray();
                }
                else
                    return null;
            }
            catch (Exception Ex)
            {
                // Wrapping only the innermost message means that, for a nested database error, the
                // client sees the database's own text.
                throw new FaultException(Ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// Calls DB_Get_RMGroups_1 but converts its rows to DC_Get_RMGroups_0, so results at this
        /// level and at level 0 share one contract type.
        /// </summary>
        public DC_Get_RMGroups_0[] Get_RMGroups_1(long I_EntityId, bool I_blnGetTargetDetails,
                                                  string I_sRMName, string RMGroupSetupDisplayOrderKey)
        {
            try
            {
                DataTable DT_Grid = null;
                DT_Grid = ODB.DB_Get_RMGroups_1(I_EntityId, I_blnGetTargetDetails, I_sRMName, RMGroupSetupDisplayOrderKey);
                if (DT_Grid.Rows.Count > 0)
                {
                    return DT_Grid.ToList<DC_Get_RMGroups_0>().ToArray();
                }
                else
                    return null;
            }
            catch (Exception Ex)
            {
                throw new FaultException(Ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// Returns the DC_Get_RMGroups_2 contract, unlike levels 0 and 1; the caller's four
        /// arguments reach the provider with two fixed values between the RM name and the
        /// display-order key.
        /// </summary>
        public DC_Get_RMGroups_2[] Get_RMGroups_2(long I_EntityId, bool I_blnGetTargetDetails,
                                                  string I_sRMName, string RMGroupSetupDisplayOrderKey)
        {
            try
            {
                DataTable DT_Grid = null;
                // The two empty strings are passed through to DB_Get_RMGroups_2 as fixed
                // arguments; this service never lets a caller set them.
                DT_Grid = ODB.DB_Get_RMGroups_2(I_EntityId, I_blnGetTargetDetails, I_sRMName, "", "", RMGroupSetupDisplayOrderKey);
                if (DT_Grid.Rows.Count > 0)
                {
                    return DT_Grid.ToList<DC_Get_RMGroups_2>().ToArray();
                }
                else
                    return null;
            }
            catch (Exception Ex)
            {
                throw new FaultException(Ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// Note the argument order: the RM name comes first here, while the Get_RMGroups_ methods
        /// take the entity ID first.
        /// </summary>
        public DC_Get_RMGroups_0[] Get_0_RMGroups_Of_Selected_RM(string I_SRMName, long I_EntityId, bool I_blnGetTargetDetails)
        {
            try
            {
                DataTable DT_Grid = null;
                // The fourth provider argument is fixed to an empty string, so callers of this
                // service cannot set it.
                DT_Grid = ODB.DB_Get_0_RMGroups_Of_Selected_RM(I_SRMName, I_EntityId, I_blnGetTargetDetails, "");
                if (DT_Grid.Rows.Count > 0)
                {
                    return DT_Grid.ToList<DC_Get_RMGroups_0>().ToArray();
                }
                else
                    return null;
            }
            catch (Exception Ex)
            {
                throw new FaultException(Ex.GetBaseException().Message);
            }
        }

        public DC_Get_RMGroups_0[] Get_1_RMGroups_Of_Selected_RM(string I_SRMName, long I_EntityId, bool I_blnGetTargetDetails)
        {
            try
            {
                DataTable DT_Grid = null;
                // Forwards to the level-1 provider method, again with an empty string as the
                // fourth argument, and converts the rows to DC_Get_RMGroups_0 like level 0.
                DT_Grid = ODB.DB_Get_1_RMGroups_Of_Selected_RM(I_SRMName, I_EntityId, I_blnGetTargetDetails, "");
                if (DT_Grid.Rows.Count > 0)
                {
                    return DT_Grid.ToList<DC_Get_RMGroups_0>().ToArray();
                }
                else
                    return null;
            }
            catch (Exception Ex)
            {
                throw new FaultException(Ex.GetBaseException().Message);
            }
        }

        public DC_Get_RMGroups_2[] Get_2_RMGroups_Of_Selected_RM(string I_SRMName, long I_EntityId, bool I_blnGetTargetDetails)
        {
            try
            {
                DataTable DT_Grid = null;
                // Three trailing provider arguments are fixed to empty strings; the rows come back
                // as DC_Get_RMGroups_2.
                DT_Grid = ODB.DB_Get_2_RMGroups_Of_Selected_RM(I_SRMName, I_EntityId, I_blnGetTargetDetails, "", "", "");
                if (DT_Grid.Rows.Count > 0)
                {
                    return DT_Grid.ToList<DC_Get_RMGroups_2>().ToArray();
                }
                else
                    return null;
            }
            catch (Exception Ex)
            {
                throw new FaultException(Ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// Both the user and the entity ID are strings here, while several group reads take the
        /// entity ID as a long.
        /// </summary>
        public DC_Read_0_Login_RM_Mapping[] Read_0_Login_RM_Mapping(string I_strSelectedUser, string I_EntityId)
        {
            try
            {
                DataTable DT_Grid = null;
                // Each Read_n method calls the matching DB_Read_n provider method and converts
                // rows to its own DC_Read_n contract type.
                DT_Grid = ODB.DB_Read_0_Login_RM_Mapping(I_strSelectedUser, I_EntityId);
                if (DT_Grid.Rows.Count > 0)
                {
                    return DT_Grid.ToList<DC_Read_0_Login_RM_Mapping>().ToArray();
                }
                else
                    return null;
            }
            catch (Exception Ex)
            {
                throw new FaultException(Ex.GetBaseException().Message);
            }
        }

        public DC_Read_1_Login_RM_Mapping[] Read_1_Login_RM_Mapping(string I_strSelectedUser, string I_EntityId)
        {
            try
            {
                DataTable DT_Grid = null;
                DT_Grid = ODB.DB_Read_1_Login_RM_Mapping(I_strSelectedUser, I_EntityId);
                if (DT_Grid.Rows.Count > 0)
                {
                    return DT_Grid.ToList<DC_Read_1_Login_RM_Mapping>().ToArray();
                }
                else
                    return null;
            }
            catch (Exception Ex)
            {
                throw new FaultException(Ex.GetBaseException().Message);
            }
        }

        public DC_Read_2_Login_RM_Mapping[] Read_2_Login_RM_Mapping(string I_strSelectedUser, string I_EntityId)
        {
            try
            {
                DataTable DT_Grid = null;
                DT_Grid = ODB.DB_Read_2_Login_RM_Mapping(I_strSelectedUser, I_EntityId);
                if (DT_Grid.Rows.Count > 0)
                {
                    return DT_Grid.ToList<DC_Read_2_Login_RM_Mapping>().ToArray();
                }
                else
                    return null;
            }
            catch (Exception Ex)
            {
                throw new FaultException(Ex.GetBaseException().Message);
            }
        }

        public DC_Read_3_Login_RM_Mapping[] Read_3_Login_RM_Mapping(string I_strSelectedUser, string I_EntityId)
        {
            try
            {
                DataTable DT_Grid = null;
                // Unlike levels 0 to 2, the level-3 provider call takes a third argument, which
                // this service always sets to 0.
                DT_Grid = ODB.DB_Read_3_Login_RM_Mapping(I_strSelectedUser, I_EntityId, 0);
                if (DT_Grid.Rows.Count > 0)
                {
                    return DT_Grid.ToList<DC_Read_3_Login_RM_Mapping>().ToArray();
                }
                else
                    return null;
            }
            catch (Exception Ex)
            {
                throw new FaultException(Ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// Returns the provider's int unchanged; TargetFrequency and TargetValue are not checked
        /// here.
        /// </summary>
        public int DB_SetRMGroupTarget(string RMGroupKey, string TargetFrequency, long TargetValue)
        {
            try
            {
                return ODB.DB_SetRMGroupTarget(RMGroupKey, TargetFrequency, TargetValue);
            }
            catch (Exception Ex)
            {
                throw new FaultException(Ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// Takes no arguments; it only forwards the provider's bool and turns any error into a
        /// FaultException.
        /// </summary>
        public bool IsColumnExists()
        {
            try
            {
                return ODB.IsColumnExists();
            }
            catch (Exception Ex)
            {
                throw new FaultException(Ex.GetBaseException().Message);
            }
        }
        /// <summary>
        /// Get RM Groups for DealerName And Ranson Enable /Disable
        /// </summary>
        /// <returns></returns>
        public RM_Group[] Get_RM_Mapped_Groups(string I_DealerName, string EnableMainRMGroupHistory, long I_Entity)
        {
            try
            {
                DataTable DT_Grid = null;
                // EnableMainRMGroupHistory is passed as a string, exactly as the caller sent it,
                // with no parsing in this layer.
                DT_Grid = ODB.Get_RM_Mapped_Groups(I_DealerName, EnableMainRMGroupHistory, I_Entity);
                if (DT_Grid.Rows.Count > 0)
                {
                    return DT_Grid.ToList<RM_Group>().ToArray();
                }
                else
                    return null;
            }
            catch (Exception Ex)
            {
                throw new FaultException(Ex.GetBaseException().Message);
            }
        }
        /// <summary>
        /// Passes the parent key on as given; a parent with no child rows gives null.
        /// </summary>
        public RM_Child[] Get_Children_Keys(string I_strParentKey)
        {
            try
            {
                DataTable DT_Grid = null;
                DT_Grid = ODB.DB_Get_Children_Keys(I_strParentKey);
                if (DT_Grid.Rows.Count > 0)
                {
                    return DT_Grid.ToList<RM_Child>().ToArray();
                }
                else
                    return null;
            }
            catch (Exception Ex)
            {
                throw new FaultException(Ex.GetBaseException().Message);
            }
        }
        #endregion

        public NextKeys DB_Get_Next_Key(string I_strFieldName, string I_strTableName, bool I_blnWithTabLock)
        {
            try
            {
                // The NextKeys object from the provider is returned directly; I_blnWithTabLock is
                // forwarded without being interpreted here.
                return ODB.DB_Get_Next_Key(I_strFieldName, I_strTableName, I_blnWithTabLock);
            }
            catch (Exception Ex)
            {
                throw new FaultException(Ex.GetBaseException().Message);
            }
        }

        #region RM group related functions

        public bool isRMGroupExist(string I_strGroupName, string I_strParentGroupKey, string EntityId)
        {
            try
            {
                // Returns the provider's bool; group name, parent key and entity ID reach it in
                // that order.
                return ODB.isRMGroupExist(I_strGroupName, I_strParentGroupKey,EntityId);
            }
            catch (Exception Ex)
            {
                throw new FaultException(Ex.GetBaseException().Message);
            }
        }


        public bool DB_IsRM_Group_Mapped(string I_strRMGroupName, string I_strGroupKey, string I_strRMName)
        {
            try
            {
                // The three strings are forwarded as given and the bool comes straight from the
                // provider.
                return ODB.DB_IsRM_Group_Mapped(I_strRMGroupName, I_strGroupKey, I_strRMName);
            }
            catch (Exception Ex)
            {
                throw new FaultException(Ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// to insert and update RM group information
        /// <param name="InsertUpdateOptionsEnum"I_Option></param>
        /// <param name="RM_Group"I_udtRMData></param>
        /// <param name="RMUpdateOptionEnum"I_UpdateOption></param>
        /// <param name="int EntityId"></param>
        /// </summary>
        /// <returns></returns>

        public bool DB_Insert_Update_RM_Group(InsertUpdateOptionsEnum I_Option, RM_Group I_udtRMData,
                                              RMUpdateOptionEnum I_UpdateOption, long EntityId, string strAPUser, string strIPAddress,
                                              string EnableMainRMGroupHistory)
        {
            try
            {
                // Both option enums and the history flag reach the provider unchanged, along with
                // the user and IP address.
                return ODB.DB_Insert_Update_RM_Group(I_Option, I_udtRMData, I_UpdateOption, EntityId, strAPUser, strIPAddress, EnableMainRMGroupHistory);
            }
            catch (Exception Ex)
            {
                throw new FaultException(Ex.GetBaseException().Message);
            }
        }

        public RM_Group[] Get_All_RMGroups(long I_EntityId, string EnablePrimaryRMGroupMapping, string RMGroupSetupDisplayOrderKey)
        {
            try
            {
                DataTable DT_Grid = null;
                // Rows from DB_Get_All_RMGroups are converted to RM_Group, the same contract
                // Get_RM_Mapped_Groups uses.
                DT_Grid = ODB.DB_Get_All_RMGroups(I_EntityId, EnablePrimaryRMGroupMapping, RMGroupSetupDisplayOrderKey);
                if (DT_Grid.Rows.Count > 0)
                {
                    return DT_Grid.ToList<RM_Group>().ToArray();
                }
                else
                    return null;
            }
            catch (Exception Ex)
            {
                throw new FaultException(Ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// call for 1. update RM Groups name that have been beeen edited, or deleted
        ///           2. Assign RMs to the Groups
        ///  The function returns data table for passing the updated group name and Keys to the Dal, 
        ///  so that the keys could be passed to make necessary updates in the 
        ///  Di_RawMaterialLevelClassification and Di_RM_ProductBook_Mapping tables
        /// </summary>
        /// <returns></returns>

        public string Insert_RM_Into_RMGroup(RM_Group[] IA_RMGroup_Key_Name, RM_Group[] I_udtRMGroup,
                                                   RM_Map[] I_udtLoginRMMap, string I_strRefreshLRCMapping,
                                                   long intEntityId, string strAPUser, string strIPAddress,
                                                   string DelayAutoMappingInRMGrouping, string DelayAutoRCMappingInRMGrouping)
        {
            try
            {
                // All nine arguments, including both group arrays and the login map, are forwarded
                // in one call, and the provider's string result is returned unchanged.
                return ODB.DB_Insert_RM_Into_RMGroup(IA_RMGroup_Key_Name, I_udtRMGroup, I_udtLoginRMMap,
                                                    I_strRefreshLRCMapping, intEntityId, strAPUser, strIPAddress,
                                                    DelayAutoMappingInRMGrouping, DelayAutoRCMappingInRMGrouping);
            }
            catch (Exception Ex)
            {
                throw new FaultException(Ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// To set RM Group For LRC Mapping
        /// </summary>
        /// <param name="I_strRMGroupKey"></param>
        /// <param name="I_strRMName"></param>
        /// <returns></returns>
        public bool Set_Main_RM_Group(string I_strRMGroupKey, string I_strRMName, bool blnResetOtherGroups)
        {
            try
            {
                // blnResetOtherGroups is forwarded unchanged; this method returns the provider's
                // bool.
                return ODB.DB_Set_Main_RM_Group(I_strRMGroupKey, I_strRMName, blnResetOtherGroups);
            }
            catch (Exception Ex)
            {
                throw new FaultException(Ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// To set RM Group For LRC Mapping
        /// </summary>
        /// <param name="I_strPrimaryGroupKey"></param>
        /// <param name="I_strRMName"></param>
        /// <returns></returns>
        public bool Set_Primary_RM_Group(string I_strPrimaryGroupKey, string I_strRMName,
                                         string strAPUser, string strIPAddress,
                                         string StoreIDFieldsInLRCMappingTables)
        {
            try
            {
                // The user, IP address and StoreIDFieldsInLRCMappingTables string are passed on
                // after the group key and RM name.
                return ODB.DB_Set_Primary_RM_Group(I_strPrimaryGroupKey, I_strRMName, strAPUser, strIPAddress, StoreIDFieldsInLRCMappingTables);
            }
            catch (Exception Ex)
            {
                throw new FaultException(Ex.GetBaseException().Message);
            }
        }

        public bool getAudit(string u, string O,
                             string I_strPrimaryGroupKey, string I_strRMName,
                             string strAPUser, string strIPAddress,
                             string StoreIDFieldsInLRCMappingTables)
        {
            try
            {
                // u and O are forwarded first, in that order, ahead of the same five arguments
                // that Set_Primary_RM_Group takes.
                return ODB.getAudit(u, O, I_strPrimaryGroupKey, I_strRMName, strAPUser, strIPAddress, StoreIDFieldsInLRCMappingTables);
            }
            catch (Exception Ex)
            {
                throw new FaultException(Ex.GetBaseException().Message);
            }
        }


        public PrimaryRMGroups[] Get_Primary_RMGroups(long I_EntityId)
        {
            try
            {
                DataTable DT_Grid = null;
                // Only the entity ID is sent; zero rows gives null rather than an empty
                // PrimaryRMGroups array.
                DT_Grid = ODB.DB_Get_Primary_RMGroups(I_EntityId);
                if (DT_Grid.Rows.Count > 0)
                {
                    return DT_Grid.ToList<PrimaryRMGroups>().ToArray();
                }
                else
                    return null;
            }
            catch (Exception Ex)
            {
                throw new FaultException(Ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// O_strMainRMGroupYN is an ordinary string passed by value, so nothing the provider
        /// assigns to its own parameter reaches this method's caller.
        /// </summary>
        public bool Delete_RM_Group(bool I_blnDeleteGroup, string I_strRMGroupKeys, string I_strRMKey,
                                    string I_strGroupName, string I_strRMName, string I_strParentKey,
                                    long I_EntityId, string O_strMainRMGroupYN, string EnableMainRMGroupHistory,
                                    string strAPUser, string strIPAddress)
        {
            try
            {
                // The eleven arguments are forwarded in their declared order, and the provider's
                // bool is the result.
                return ODB.DB_Delete_RM_Group(I_blnDeleteGroup, I_strRMGroupKeys, I_strRMKey,
                                              I_strGroupName, I_strRMName, I_strParentKey, I_EntityId,
                                              O_strMainRMGroupYN, EnableMainRMGroupHistory,
                                              strAPUser, strIPAddress);
            }
            catch (Exception Ex)
            {
                throw new FaultException(Ex.GetBaseException().Message);
            }
        }

        public bool isRMExistChecked(string I_strGroupKey, string I_strRMName)
        {
            try
            {
                // Calls the provider's isRMExist, whose name differs from this service method's,
                // with the group key and RM name.
                return ODB.isRMExist(I_strGroupKey, I_strRMName);
            }
            catch (Exception Ex)
            {
                throw new FaultException(Ex.GetBaseException().Message);
            }
        }

        public FindRMGroup[] Get_FindRMGroup(string strEntityID, string str)
        {
            try
            {
                DataTable DT_Grid = null;
                // Search text str goes to the provider unchanged, with the entity ID first.
                DT_Grid = ODB.Get_FindRMGroup(strEntityID, str);
                if (DT_Grid.Rows.Count > 0)
                {
                    return DT_Grid.ToList<FindRMGroup>().ToArray();
                }
                else
                    return null;
            }
            catch (Exception Ex)
            {
                throw new FaultException(Ex.GetBaseException().Message);
            }
        }

        public FindRMList[] DB_Find_RM_List(string strEntityID, string str)
        {
            try
            {
                DataTable DT_Grid = null;
                // Like Get_FindRMGroup, but its rows are converted to FindRMList items.
                DT_Grid = ODB.DB_Find_RM_List(strEntityID, str);
                if (DT_Grid.Rows.Count > 0)
                {
                    return DT_Grid.ToList<FindRMList>().ToArray();
                }
                else
                    return null;
            }
            catch (Exception Ex)
            {
                throw new FaultException(Ex.GetBaseException().Message);
            }
        }

        public GetRM_Key[] GetRM_Key(string I_strGroupKey, string I_strRMName)
        {
            try
            {
                DataTable DT_Grid = null;
                // Takes the same two arguments as isRMExistChecked but returns the matching rows
                // as GetRM_Key items, or null when none match.
                DT_Grid = ODB.GetRM_Key(I_strGroupKey, I_strRMName);
                if (DT_Grid.Rows.Count > 0)
                {
                    return DT_Grid.ToList<GetRM_Key>().ToArray();
                }
                else
                    return null;
            }
            catch (Exception Ex)
            {
                throw new FaultException(Ex.GetBaseException().Message);
            }
        }
        #endregion
    }
    #endregion
}
