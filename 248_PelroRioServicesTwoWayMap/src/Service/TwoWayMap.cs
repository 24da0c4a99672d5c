/*
 * Implements the ITwoWayMap service contract over one DB_TwoWayMap provider that the instance
 * creates itself. Each operation passes its arguments unchanged to one matching provider method
 * and returns that result: DTO arrays for the grid, lookup and duplicate queries, and bool for
 * insert, update and delete. The class needs no order of calls and keeps no state besides the
 * provider object, so each operation can be called on its own.
 */
using System;
using PelroRio.Services.TwoWayMap.ServiceContract;
using PelroRio.Services.TwoWayMap.DataContract;
using PelroRio.SVCLib.Core.Com;
using PelroRio.NDLib.Core.ExtendedMethods;
using PelroRio.SVCLib.Core;
using System.ServiceModel;
using PelroRio.Services.TwoWayMap.DB_Provider;
using System.Runtime.Serialization;


namespace PelroRio.Services.TwoWayMap.Service
{
    /// <summary>
    /// Every operation only forwards to DB_TwoWayMap and turns any exception into
    /// PelroRioServiceException, so clients always receive the service's own fault instead of a raw
    /// database or runtime error.
    /// </summary>
    class TwoWayMap : ITwoWayMap
    {
        /// <summary>
        /// Created with the service instance and shared by all of its operations, so every call on
        /// one instance goes through the same provider object.
        /// </summary>
        DB_TwoWayMap objdbtwowaymap = new DB_TwoWayMap();
        public PelroRio.Services.TwoWayMap.DataContract.TwoWayMap_DTO[] Get_Fill_DataGrid_Buyer(string strMode, string strIssuerbuyerEntity, string strAppUser, string strSelectedIssuer, string strSelectedProduct)
        {
            try
            {
                // The provider result goes through ToList<TwoWayMap_DTO>() and then ToArray()
                // before it is returned; the other query methods return the provider result as it
                // comes.
                return objdbtwowaymap.DB_Fill_DataGrid_Buyer(strMode, strIssuerbuyerEntity, strAppUser, strSelectedIssuer, strSelectedProduct).ToList<TwoWayMap_DTO>().ToArray();
            }
            catch (Exception ex)
            {
                // The caught exception is passed to the new fault's constructor, so whatever that
                // constructor keeps of the original error travels with the fault.
                throw new PelroRioServiceException(ex);
            }
        }

        public bool Update_TwoWayMap_Buyer(TwoWayMap_DTO objDBTwoWayMap, string I_StrAppUser)
        {
            try
            {
                return objdbtwowaymap.DB_Update_TwoWayMap_Buyer(objDBTwoWayMap, I_StrAppUser);
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                // This runs after the provider's result has been worked out and before it reaches
                // the caller. It clears only this method's copy of the reference, so the caller's
                // DTO object is not changed and the return value is not affected.
                objDBTwoWayMap = null;
            }
        }

        public PelroRio.Services.TwoWayMap.DataContract.TwoWayMap_DTO[] Get_Fill_DataGrid(string strMode, string strIssuerbuyerEntity, string strAppUser)
        {
            try
            {
                // The provider result is returned directly; unlike the buyer grid above, nothing
                // is converted here.
                return objdbtwowaymap.DB_Fill_DataGrid(strMode,strIssuerbuyerEntity,strAppUser);
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }
        /// <summary>
        /// The ID string is forwarded without any check, so null, empty or unknown IDs are left to
        /// the provider to handle.
        /// </summary>
        public bool Get_Delete(string ID)
        {
            try
            {
                return objdbtwowaymap.DB_Delete(ID);
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }
        public bool Get_Insert_TwoWayMap(PelroRio.Services.TwoWayMap.DataContract.TwoWayMap_DTO FillDataGridDTO, string I_StrAppUser)
        {
            try
            {
                return objdbtwowaymap.DB_Insert_TwoWayMap(FillDataGridDTO, I_StrAppUser);
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        } 
        public bool Get_Update_TwoWayMap(PelroRio.Services.TwoWayMap.DataContract.TwoWayMap_DTO FillDataGridDTO, string I_StrAppUser)
        {
            try
            {
                return objdbtwowaymap.DB_Update_TwoWayMap(FillDataGridDTO, I_StrAppUser);
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }
        /// <summary>
        /// This returns matching rows rather than a bool. Any test of how many rows count as a
        /// duplicate happens outside this method.
        /// </summary>
        public PelroRio.Services.TwoWayMap.DataContract.TwoWayMap_DTO[] Get_CheckDuplicate(PelroRio.Services.TwoWayMap.DataContract.TwoWayMap_DTO FillDataGridDTO, string I_StrAppUser)
        {
            try
            {
                return objdbtwowaymap.DB_CheckDuplicate(FillDataGridDTO, I_StrAppUser);
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }
        
        /// <summary>
        /// strMode is passed through uninterpreted, as in Get_BuyerEntity below; both return
        /// Entity_Master_DTO arrays from separate provider methods.
        /// </summary>
        public PelroRio.Services.TwoWayMap.DataContract.Entity_Master_DTO[] Get_Providers(string strMode)
        {
            try
            {
                return objdbtwowaymap.DB_GetProviders(strMode);
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

        public PelroRio.Services.TwoWayMap.DataContract.Product_DTO[] Get_Product(string strLoginId)
        {
            
            try
            {
                return objdbtwowaymap.DB_GetProduct(strLoginId);
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }
        public PelroRio.Services.TwoWayMap.DataContract.Entity_Master_DTO[] Get_BuyerEntity(string strMode)
        {
            try
            {
                return objdbtwowaymap.DB_GetBuyerEntity(strMode);
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

        public PelroRio.Services.TwoWayMap.DataContract.LoginEntity_DTO[] Get_LoginEntity(string LoginId, string LoginName)
        {
            try
            {
                return objdbtwowaymap.DB_Get_LoginEntity(LoginId, LoginName);
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }



    }
}
