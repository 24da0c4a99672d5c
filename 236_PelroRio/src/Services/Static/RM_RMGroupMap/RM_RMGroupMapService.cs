/*
 * Serves dealer, RM group and RM-to-group mapping data by forwarding each call to a
 * DB_Provider.RM_RMGroupMap instance created in the constructor. The three read methods convert
 * the provider's DataTable into contract arrays. They return null when the table is null or has no
 * rows, so callers must check for null. The two insert methods and DB_Get_Next_Key return the
 * provider's value unchanged, and every method rethrows provider exceptions to its caller.
 */
using PelroRio.DataContracts.Static.RM_RMGroupMap;
using PelroRio.NDLib.Core.ExtendedMethods;
using PelroRio.Services.Static.RM_RMGroupMap.DB_Provider;
using System;
using System.Data;

namespace PelroRio.Services.Static.RM_RMGroupMap
{
    public class RM_RMGroupMapService : IRM_RMGroupMap
    {
        /// <summary>
        /// Provider shared by all calls made on this service instance.
        /// </summary>
        private DB_Provider.RM_RMGroupMap objDB;

        public RM_RMGroupMapService()
        {
            objDB = new DB_Provider.RM_RMGroupMap();
        }

        /// <summary>
        /// Yields null rather than an empty array when the provider finds no dealers for
        /// I_EntityId.
        /// </summary>
        public GetAllActiveDealersResponse[] DB_GetAllActiveDealers(int I_EntityId)
        {
            DataTable dt = null;
            try
            {

                dt = objDB.DB_GetAllActiveDealers(I_EntityId);
                if (dt != null)
                {
                    if (dt.Rows.Count > 0)
                    {
                        return dt.ToList<GetAllActiveDealersResponse>().ToArray();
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
            catch (Exception Ex)
            {
                throw Ex;
            }
        }

        /// <summary>
        /// I_sRMName and RMGroupSetupDisplayOrderKey reach the provider unchanged; the rows are
        /// converted with the ToList extension.
        /// </summary>
        public GetAllRMGroupsResponse[] DB_Get_All_RMGroups(long I_EntityId, string I_sRMName, string RMGroupSetupDisplayOrderKey)
        {
            DataTable dt = null;
            try
            {

                dt = objDB.DB_Get_All_RMGroups(I_EntityId, I_sRMName, RMGroupSetupDisplayOrderKey);
                if (dt != null)
                {
                    if (dt.Rows.Count > 0)
                    {
                        return dt.ToList<GetAllRMGroupsResponse>().ToArray();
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
            catch (Exception Ex)
            {
                throw Ex;
            }
        }

        /// <summary>
        /// All four arguments go to the provider as given; this layer does not interpret the two
        /// string settings.
        /// </summary>
        public GetRMGrpsResponse[] DB_GetRMGrps(int I_EntityId, string StoreIDFieldsInLRCMappingTables, string ShowDeactivatedRMsInMappingList, string RMGroupSetupDisplayOrderKey)
        {
            DataTable dt = null;

            try
            {
                dt = objDB.DB_GetRMGrps(I_EntityId, StoreIDFieldsInLRCMappingTables, ShowDeactivatedRMsInMappingList, RMGroupSetupDisplayOrderKey);

                if (dt != null)
                {
                    if (dt.Rows.Count > 0)
                    {
                        return dt.ToList<GetRMGrpsResponse>().ToArray();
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
            catch (Exception Ex)
            {
                throw Ex;
            }
        }

        /// <summary>
        /// sMappingSQL is handed to the provider as is, and nothing in this layer checks or changes
        /// it.
        /// </summary>
        public bool DB_InsertRM_RMGroupMapping(int iDealerID, string sMappingSQL)
        {
            try
            {

                return objDB.DB_InsertRM_RMGroupMapping(iDealerID, sMappingSQL);
              
            }
            catch (Exception Ex)
            {
                throw Ex;
            }
        }

        /// <summary>
        /// Same pass-through as DB_InsertRM_RMGroupMapping, keyed by group id instead of dealer id.
        /// </summary>
        public bool DB_InsertRMGrp_RMMapping(string GrpID, string sMappingSQL)
        {
            try
            {
                return objDB.DB_InsertRMGrp_RMMapping(GrpID, sMappingSQL);
              
            }
            catch (Exception Ex)
            {
                throw Ex;
            }
        }

        /// <summary>
        /// Passes the field name and table-lock flag through and returns the provider's key
        /// unchanged.
        /// </summary>
        public long DB_Get_Next_Key(string I_strFieldName, bool I_blnWithTabLock)
        {
            try
            {
                return  objDB.DB_Get_Next_Key(I_strFieldName, I_blnWithTabLock);
            }
            catch (Exception Ex)
            {
                throw Ex;
            }
        }
    }
}
