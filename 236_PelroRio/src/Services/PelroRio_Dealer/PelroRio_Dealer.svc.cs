/*
 * Exposes dealer and RM operations as a WCF service on top of two data-access objects held in
 * fields: one for dealer reads, writes and checks, the other used only for RM group deletion and
 * insertion. Table reads map the returned DataTable to data-contract arrays and give null when the
 * table is missing or, for all but Get_Dealer_Data, empty. Checks and writes pass the data-layer
 * result through unchanged. DeleteRMGroup is the only method with its own loop and stopping rules.
 * Every method converts any exception into a FaultException that carries just the innermost
 * message.
 */
namespace PelroRio.Services.PelroRio_Dealer
{
    using PelroRio.DataContracts.PelroRio_Dealer_DataContract;
    using PelroRio.DataContracts.Static;
    using PelroRio.NDLib.Core.ExtendedMethods;
    using PelroRio.Services.DB_Provider.DB_PelroRio_Mapping;
    using PelroRio.Services.DB_Provider.PelroRio_Dealer;
    using System;
    using System.Data;
    using System.ServiceModel;

    public class PelroRio_Dealer : IPelroRio_Dealer
    {
        /// <summary>
        /// Dealer data-access object, used by every method except DeleteRMGroup and
        /// Insert_RM_Into_RMGroup.
        /// </summary>
        DB_PelroRio_Dealer oDB_PelroRio_Dealer = new DB_PelroRio_Dealer();
        /// <summary>
        /// Mapping data-access object; only DeleteRMGroup and Insert_RM_Into_RMGroup call it.
        /// </summary>
        DB_PelroRio_Mapping ODB = new DB_PelroRio_Mapping();
        /// <summary>
        /// EntityID defaults to 0 when omitted and is forwarded as is. A missing or empty table
        /// yields null rather than an empty array.
        /// </summary>
        public RM_Master_Parameter[] Get_RM_Master_Data(long EntityID = 0)
        {
            DataTable dt = null;

            try
            {
                dt = oDB_PelroRio_Dealer.DB_Read_RM_Class_Master_Data(EntityID);

                if (dt != null)
                {
                    if (dt.Rows.Count > 0)
                    {
                        return dt.ToList<RM_Master_Parameter>().ToArray();
                    }
                    else
                        return null;
                }
                else
                    return null;
            }
            catch (Exception oExp)
            {
                throw new FaultException(oExp.GetBaseException().Message);
            }
        }

        public DealerDetail_Parameter[] Get_Dealer_Data(PelroRio.DataContracts.PelroRio_Dealer_DataContract.PelroRio_DealerDetail.DealerSetUpMode SelectDealerSetUpMode, string sRMGroup, string sRMGroupKey, long EntityID, string I_StrLicense)
        {
            DataTable dt = null;
            try
            {
                // The setup mode, RM group name and key, entity id and licence string all go to
                // the data layer unchanged, so the mode's effect on which dealers come back is
                // decided there.
                dt = oDB_PelroRio_Dealer.DB_Read_Dealers_Data(SelectDealerSetUpMode, sRMGroup, sRMGroupKey, EntityID, I_StrLicense);
                if (dt != null)
                {

                    // There is no row-count check here, so an empty table still goes through
                    // ToList instead of returning null as the other dealer reads do.
                    return dt.ToList<DealerDetail_Parameter>().ToArray();

                }
                else
                    return null;
            }
            catch (Exception oExp)
            {
                throw new FaultException(oExp.GetBaseException().Message);
            }
        }

        public Boolean Delete_DealerDetail_Record(Object[] IA_Array, long I_EntityId = 0, string ip_address = "", string LoginID = "")
        {
            try
            {
                // IA_Array is an untyped object array handed straight to the data layer. The
                // entity id, IP address and login id default to 0 and empty strings when omitted.
                return oDB_PelroRio_Dealer.DB_Delete_Dealer(IA_Array, I_EntityId, ip_address, LoginID);
            }
            catch (Exception oExp)
            {
                throw new FaultException(oExp.GetBaseException().Message);
            }
        }

        public Boolean Insert_Update_Dealer_Detail(PelroRio_Enum.InsertUpdateOption I_Option, Object[] IA_Array, int I_EntityId = 0, string IP_Addres = "", string LoginID = "", string I_strLicensee = "")
        {
            try
            {
                // I_Option chooses the operation in the data layer. I_EntityId is an int here,
                // while Delete_DealerDetail_Record takes a long.
                return oDB_PelroRio_Dealer.DB_Insert_Update_Dealer(I_Option, IA_Array, I_EntityId, IP_Addres, LoginID, I_strLicensee);
            }
            catch (Exception oExp)
            {
                throw new FaultException(oExp.GetBaseException().Message);
            }
        }
        public bool IS_Column_Exist_In_DCD_Database(string TableName, string ColumnName)
        {
            try
            {
                // The column check is answered by the data layer's dealer-misc-table lookup, with
                // both names passed through and its bool returned as is.
                return oDB_PelroRio_Dealer.Is_Column_exist_In_DealerMisc_Table(TableName, ColumnName);
            }
            catch (Exception oExp)
            {
                throw new FaultException(oExp.GetBaseException().Message);
            }
        }

        public Dealer_Names_Parameter[] Read_All_DealerNames(string BookName, long EntityId)
        {
            DataTable DT;
            try
            {
                // BookName and EntityId go to the data layer unchanged. An empty result comes back
                // as null, not as an empty array.
                DT = oDB_PelroRio_Dealer.DB_Read_All_DealerNames(BookName, EntityId);
                if (DT != null)
                {
                    if (DT.Rows.Count > 0)
                    {
                        return DT.ToList<Dealer_Names_Parameter>().ToArray();
                    }
                    else
                        return null;
                }
                else
                    return null;
            }
            catch (Exception oExp)
            {
                throw new FaultException(oExp.GetBaseException().Message);
            }
        }
        public DSR_Master_Table[] Get_All_DSR_Ids(string EntityId)
        {
            DataTable dt;
            try
            {
                // EntityId arrives as a string here, unlike the long ids taken by the other
                // entity-scoped reads.
                dt = oDB_PelroRio_Dealer.Get_All_DSR_Ids(EntityId);

                if (dt != null)
                {
                    if (dt.Rows.Count > 0)
                    {
                        return dt.ToList<DSR_Master_Table>().ToArray();
                    }
                    else
                        return null;
                }
                else
                    return null;
            }
            catch (Exception oExp)
            {
                throw new FaultException(oExp.GetBaseException().Message);
            }
        }
        public RM_Group_Master_Table[] GEt_RMGroups(long EnittyID = 0)
        {
            DataTable DT;
            try
            {
                // The entity id defaults to 0 when the caller omits it; a missing or empty table
                // gives null.
                DT = oDB_PelroRio_Dealer.DB_Read_RMGroups(EnittyID);
                if (DT != null)
                {
                    if (DT.Rows.Count > 0)
                    {
                        return DT.ToList<RM_Group_Master_Table>().ToArray();
                    }
                    else
                        return null;
                }
                else
                    return null;
            }
            catch (Exception oExp)
            {
                throw new FaultException(oExp.GetBaseException().Message);
            }
        }

        public long GetFieldLength_For_StaticDealer(string tableName, string ColumnName)
        {
            DataTable dt = null;

            try
            {
                dt = oDB_PelroRio_Dealer.DB_GetFieldLength(tableName, ColumnName);

                if (dt != null)
                {
                    if (dt.Rows.Count > 0)
                    {
                        // Reads the first row's "Max Length" column, so a row holding 50 returns
                        // 50. A DBNull there makes Convert.ToInt64 throw, and that exception
                        // surfaces as a fault.
                        return Convert.ToInt64(dt.Rows[0]["Max Length"]);
                    }
                    else
                        return 0;
                }
                else
                    return 0;
            }
            catch (Exception oExp)
            {
                throw new FaultException(oExp.GetBaseException().Message);
            }
        }

        public bool IsValueExist(string tableName, string columnName, string Columnvalue = "", string WhereCondition = "")
        {
            DataTable dt = null;
            try
            {
                dt = oDB_PelroRio_Dealer.IsValueExist(tableName, columnName, Columnvalue, WhereCondition);
                if (dt != null)
                {
                    // Existence depends only on the row count: any returned row gives true, and a
                    // null or empty table gives false. Columnvalue and WhereCondition default to
                    // empty strings and are passed through untouched.
                    if (dt.Rows.Count > 0)
                    {
                        return true;
                    }
                    else
                        return false;
                }
                else
                    return false;
            }
            catch (Exception oExp)
            {
                throw new FaultException(oExp.GetBaseException().Message);
            }
        }

        public string Is_Dealer_Reference_Exist(string I_strDealerName, string I_strDealerID, string I_strCheckRMDealOrderReference)
        {
            try
            {
                // The answer is a string rather than a bool, and this method returns it from the
                // data layer unchanged.
                return oDB_PelroRio_Dealer.Is_Dealer_Reference_Exist(I_strDealerName, I_strDealerID, I_strCheckRMDealOrderReference);
            }
            catch (Exception oExp)
            {
                throw new FaultException(oExp.GetBaseException().Message);
            }
        }

        public RM_Mapped_Parameter[] Get_RM_Mapped_For_Mapping_Maintenance(string DealerName, string EnableMainRMGroupHistory, long EntityID)
        {
            DataTable dt = null;

            try
            {
                // EnableMainRMGroupHistory is a string switch passed through as is. A missing or
                // empty table gives null.
                dt = oDB_PelroRio_Dealer.Get_RM_Mapped_Groups(DealerName, EnableMainRMGroupHistory, EntityID);

                if (dt != null)
                {
                    if (dt.Rows.Count > 0)
                    {
                        return dt.ToList<RM_Mapped_Parameter>().ToArray();
                    }
                    else
                        return null;
                }
                else
                    return null;
            }
            catch (Exception oExp)
            {
                throw new FaultException(oExp.GetBaseException().Message);
            }
        }




        /// <summary>
        /// Deletes the entries one at a time through the mapping data layer, passing each entry's
        /// group key, RM key, group name and manager name along with the shared arguments. A null
        /// entry ends the loop with true, so [A, null, B] deletes A, returns true and never reaches
        /// B. The first failed delete returns false and skips the rest, and this method does not
        /// undo earlier deletes. An empty array never enters the loop and returns the default
        /// false. A null array throws, which becomes a fault.
        /// </summary>
        public bool DeleteRMGroup(bool I_blnDeleteGroup, RM_Group[] I_udtRMGroup_Delete, string I_strParentKey, long I_EntityId, string O_strMainRMGroupYN, string EnableMainRMGroupHistory)
        {
            bool functionReturnValue = default(bool);

            try
            {

                for (var i = 0; i <= I_udtRMGroup_Delete.Length - 1; i++)
                {
                    if (I_udtRMGroup_Delete[i] == null)
                    {
                        return true;
                    }
                    else
                    {


                        // The two trailing empty strings fill the data layer's last two
                        // parameters, which this service never supplies.
                        if (ODB.DB_Delete_RM_Group(I_blnDeleteGroup, I_udtRMGroup_Delete[i].RM_Group_Key, I_udtRMGroup_Delete[i].RM_Key, I_udtRMGroup_Delete[i].RM_Group_Name, I_udtRMGroup_Delete[i].Rel_Manager_Name, I_strParentKey, I_EntityId, O_strMainRMGroupYN, EnableMainRMGroupHistory, "", ""))
                        {
                            // Only the last successful delete's true reaches the final return,
                            // because any failure returns at once.
                            functionReturnValue = true;

                        }

                        else
                        {

                            functionReturnValue = false;
                            return functionReturnValue;
                        }


                    }
                }
                return functionReturnValue;
            }
            catch (Exception oExp)
            {
                throw new FaultException(oExp.GetBaseException().Message);
            }
        }
        public string Insert_RM_Into_RMGroup(RM_Group[] IA_RMGroup_Key_Name, RM_Group[] I_udtRMGroup, RM_Map[] I_udtLoginRMMap, string I_strRefreshLRCMapping, long intEntityId, string strAPUser, string strIPAddress, string DelayAutoMappingInRMGrouping, string DelayAutoRCMappingInRMGrouping)
        {
            try
            {
                // Both RM group arrays, the login RM map, and the refresh and delay switches go
                // straight to the mapping data layer, and its string result is returned unchanged.
                return ODB.DB_Insert_RM_Into_RMGroup(IA_RMGroup_Key_Name, I_udtRMGroup, I_udtLoginRMMap, I_strRefreshLRCMapping, intEntityId, strAPUser, strIPAddress, DelayAutoMappingInRMGrouping, DelayAutoRCMappingInRMGrouping);
            }
            catch (Exception oExp)
            {
                throw new FaultException(oExp.GetBaseException().Message);
            }
        }

        public RM_Mapped_Parameter[] Get_RM_Mapped(string strEntutyID, string strName, string strID)
        {
            DataTable dt = null;

            try
            {
                // The entity, name and id all arrive as strings and go to the data layer's RM
                // fill. A missing or empty table gives null.
                dt = oDB_PelroRio_Dealer.DB_Fill_RM(strEntutyID, strName, strID);

                if (dt != null)
                {
                    if (dt.Rows.Count > 0)
                    {
                        return dt.ToList<RM_Mapped_Parameter>().ToArray();
                    }
                    else
                        return null;
                }
                else
                    return null;
            }
            catch (Exception oExp)
            {
                throw new FaultException(oExp.GetBaseException().Message);
            }

        }

        /// <summary>
        /// Method to check Existing Dealer is Mapped in TABLE
        /// </summary>
        public bool CheckExistingMappingForCloneDealer(string strDealerID, string EntityID)
        {
            try
            {
                // The dealer and entity ids are strings forwarded unchanged, and the data layer's
                // bool is returned as is.
                return oDB_PelroRio_Dealer.CheckExistingMappingForCloneDealer(strDealerID, EntityID);
            }
            catch (Exception oExp)
            {
                throw new FaultException(oExp.GetBaseException().Message);
            }
        }
        /// <summary>
        /// Method to RM from one to Other Clone Dealer
        /// </summary>
        public bool CloneDealerDetails(string strDealerID, string CloneDealerID, string CloneDealerName, string LoginID, string EntityID)
        {
            try
            {
                // The whole clone is a single data-layer call that receives the source dealer id,
                // the clone's id and name, the acting login and the entity. This method only
                // relays the bool it returns.
                return oDB_PelroRio_Dealer.CloneDealerDetails(strDealerID, CloneDealerID, CloneDealerName, LoginID, EntityID);
            }
            catch (Exception oExp)
            {
                throw new FaultException(oExp.GetBaseException().Message);
            }
        }
        /// <summary>
        /// Method to Check Validity of Dealer with Officer Code
        /// </summary>
        public bool CheckValidityDealerOfficerCode_EntityWise(string strStaffId, string strEntityID, string strDealerName, string Mode)
        {
            try
            {
                // Mode is forwarded unchanged with the staff id, entity and dealer name, so how it
                // changes the check is decided by the data layer.
                return oDB_PelroRio_Dealer.DB_CheckValidityDealerOfficerCode_EntityWise(strStaffId, strEntityID, strDealerName, Mode);
            }
            catch (Exception oExp)
            {
                throw new FaultException(oExp.GetBaseException().Message);
            }
        }
    }
}
