/*
 * Service facade for entity-to-login mappings. Each public method passes its arguments to one
 * provider object built in the constructor. It wraps any exception in a FaultException carrying
 * the innermost message. Query methods map the provider's DataTable to arrays of data contracts
 * and yield null for an empty result. Insert, update and delete return the provider's boolean as
 * it is; the provider catches most database errors itself, so a failed write usually arrives here
 * as false rather than as a fault.
 */
using System;
using System.ServiceModel;
using PelroRio.Services.EntityLoginMapping.DB_Provider;
using PelroRio.DataContracts;
using static PelroRio.NDLib.Core.ExtendedMethods.DataExtendedMethods;
namespace PelroRio.Services.EntityLoginMapping
{
    public class PelroRio_EntityLoginMapping : IPelroRio_EntityLoginMapping
    {
        /// <summary>
        /// Provider shared by all calls on this instance; it is created once in the constructor.
        /// </summary>
        private PelroRio.Services.EntityLoginMapping.DB_Provider.PelroRio_DB_EntityLoginMapping ODB;
        public  PelroRio_EntityLoginMapping()
        {
            ODB = new PelroRio.Services.EntityLoginMapping.DB_Provider.PelroRio_DB_EntityLoginMapping();
        }
        #region PelroRio_Get_EntityLoginMap_Data
        public PelroRio.DataContracts.LoginMappingContract.DCDB_Get_EntityLoginMap_Data[] Get_EntityLoginMap_Data(PelroRio.DataContracts.LoginMappingContract.NonAdmBasedEntityMaster
                                AdmBasedEntityMaster,
                                string I_Entity_Id,
                                string I_strSearch, string EntityName,
                                string CSV_MappedEntities,
                                string strENTMAP_EnableBackwardCompatibility)
        {
            try
            {
                System.Data.DataTable Entity_Data = null;
                Entity_Data = ODB.DB_Get_EntityLoginMap_Data(AdmBasedEntityMaster, I_Entity_Id, I_strSearch, EntityName, CSV_MappedEntities, strENTMAP_EnableBackwardCompatibility);
                // The provider returns null both when it builds no query (non-admin flag not 'YES'
                // or 'Y' and caller not SysAdm) and when its query fails, so null is checked
                // before Rows. In either case the client receives null.
                if (!(Entity_Data == null))
                {
                    if (Entity_Data.Rows.Count > 0)
                    {
                        return Entity_Data.ToList<PelroRio.DataContracts.LoginMappingContract.DCDB_Get_EntityLoginMap_Data>().ToArray();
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
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }
        #endregion
        #region PelroRio_Get_Login_Data
        public PelroRio.DataContracts.LoginMappingContract.DCDB_Get_Login_Data[] Get_Login_Data(PelroRio.DataContracts.LoginMappingContract.NonAdmBasedEntityMaster
                                AdmBasedEntityMaster, string EntityName, string strENTMAP_EnableBackwardCompatibility, string CSV_MappedEntities)
        {
            try
            {
                System.Data.DataTable Login_Data = null;
                // The argument order here (EntityName, backward-compatibility flag, CSV list)
                // matches the provider's signature, which differs from the order used by
                // Get_EntityLoginMap_Data.
                Login_Data = ODB.DB_Get_Login_Data(AdmBasedEntityMaster, EntityName, strENTMAP_EnableBackwardCompatibility, CSV_MappedEntities);
                if (Login_Data.Rows.Count > 0)
                {
                    return Login_Data.ToList<PelroRio.DataContracts.LoginMappingContract.DCDB_Get_Login_Data>().ToArray();
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }
        #endregion
        #region PelroRio_Get_Entity_All
        public PelroRio.DataContracts.LoginMappingContract.DCDB_Get_Entity_All[] Get_Entity_All( string EntityName, string strENTMAP_EnableBackwardCompatibility, string CSV_MappedEntities)
        {
            try
            {
                System.Data.DataTable Entity_All = null;
                // For callers other than SysAdm, the provider returns only entities in
                // CSV_MappedEntities plus an 'All' row with id 0.
                Entity_All = ODB.DB_Get_Entity_All(EntityName, strENTMAP_EnableBackwardCompatibility, CSV_MappedEntities);
                if (Entity_All.Rows.Count > 0)
                {
                    return Entity_All.ToList<PelroRio.DataContracts.LoginMappingContract.DCDB_Get_Entity_All>().ToArray();
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }
        #endregion
        #region PelroRio_InsertUpdate_Entity_Login_Map
        /// <summary>
        /// I_AppMode selects either an insert of the first array element or an update of each
        /// element; any other mode yields false.
        /// </summary>
        public bool InsertUpdate_Entity_Login_Map(PelroRio.DataContracts.EntityMaster.AppMode 
                                I_AppMode, string CurrentHostIPAddress, string UserID, PelroRio.DataContracts.LoginMappingContract.Entity_Login_Map[] I_udtEntity_Login_Map)
        {
            try
            {
                return ODB.DB_InsertUpdate_Entity_Login_Map(I_AppMode, CurrentHostIPAddress, UserID, I_udtEntity_Login_Map);
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }
        #endregion
        #region PelroRio_Delete_Entity_Login_Map
        
        public bool Delete_Entity_Login_Map(
                                string CurrentHostIPAddress, string UserID, string I_EntityMemberMap_Id)
        {
            try
            {
                // I_EntityMemberMap_Id is a comma-separated list of map ids, and the provider
                // audits and deletes each one in its own transaction.
                return ODB.DB_Delete_Entity_Login_Map(CurrentHostIPAddress, UserID, I_EntityMemberMap_Id);
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }
        #endregion
    }
}
