/*
 * Exposes entity master, miscellaneous entity and tax-mapping data operations by forwarding each
 * call to one of three data-access objects and returning their results. The list reads get a
 * DataTable from ODB and map its rows to contract arrays with ToList. The miscellaneous and
 * tax-mapping calls create a fresh DBM or DBETM for each call and return whatever that object
 * gives back. The methods from DB_Get_Rateset through DB_Activate_Deactivate report failures as a
 * FaultException carrying only the innermost exception's message. The methods from DB_Entity_Name
 * onward, including the two duplicate checks that use ODB, wrap the whole exception in
 * PelroRioServiceException.
 */
using System;
using System.ServiceModel;
using System.Data;
using PelroRio.DataContracts;
using PelroRio.DataContracts.EntityMasterMainContract;
using PelroRio.DataContracts.EntityMaster;
using PelroRio.Services.EntityMaster.DB_Provider;
using PelroRio.NDLib.Core.ExtendedMethods;
using PelroRio.DataContracts.EntityMapping.FX;
using PelroRio.SVCLib.Core.Com;
using PelroRio.Service.DB_Provider.ENTMST;

namespace PelroRio.Services.EntityMaster
{
    public class PelroRio_EntityMaster : IPelroRio_EntityMaster
    {
        /// <summary>
        /// Created once in the constructor and reused by every ODB-based method for the lifetime of
        /// this service instance.
        /// </summary>
        PelroRio_DB_EntityMaster ODB;
		/// <summary>
		/// Reassigned with a new instance at the start of each miscellaneous-entity method, so
		/// nothing from an earlier call is carried over.
		/// </summary>
		PelroRio_DB_Entity_Misc DBM;
        /// <summary>
        /// Reassigned with a new instance at the start of each tax-mapping method, in the same way
        /// as DBM.
        /// </summary>
        clsDBEntity_TaxMapping DBETM;

        public PelroRio_EntityMaster()
        {
            ODB = new PelroRio_DB_EntityMaster();
        }

        /// <summary>
        /// Returns null rather than an empty array when the table has no rows, so callers must test
        /// for null. A null table from ODB makes the Rows access throw, and that error is reported
        /// through the catch below.
        /// </summary>
        public DCDB_Get_Rateset[] DB_Get_Rateset()
        {
            try
            {
                DataTable objDatatable = null;
                objDatatable = ODB.DB_Get_Rateset();
                if (objDatatable.Rows.Count > 0)
                {
                    return objDatatable.ToList<DCDB_Get_Rateset>().ToArray();
                }
                else
                {
                    return null;
                }
            }
            catch (Exception esql)
            {
                // GetBaseException follows the InnerException chain to the innermost exception, so
                // a database error wrapped by the data layer reaches the client with its own
                // message. The exception type and stack trace are not carried into the fault.
                throw new FaultException(esql.GetBaseException().Message);
            }
        }

        /// <summary>
        /// Same pattern as DB_Get_Rateset: rows are mapped to DCDB_Get_VolSet, and an empty table
        /// yields null.
        /// </summary>
        public DCDB_Get_VolSet[] DB_Get_Volset()
        {
            try
            {
                DataTable objDatatable = null;
                objDatatable = ODB.DB_Get_Volset();
                if (objDatatable.Rows.Count > 0)
                {
                    return objDatatable.ToList<DCDB_Get_VolSet>().ToArray();
                }
                else
                {
                    return null;
                }
            }
            catch (Exception esql)
            {
                throw new FaultException(esql.GetBaseException().Message);
            }
        }

        /// <summary>
        /// Same pattern as DB_Get_Rateset: rows are mapped to DCDB_Get_CCY, and an empty table
        /// yields null.
        /// </summary>
        public DCDB_Get_CCY[] DB_Get_CCY()
        {
            try
            {
                DataTable objDatatable = null;
                objDatatable = ODB.DB_Get_CCY();
                if (objDatatable.Rows.Count > 0)
                {
                    return objDatatable.ToList<DCDB_Get_CCY>().ToArray();
                }
                else
                {
                    return null;
                }
            }
            catch (Exception esql)
            {
                throw new FaultException(esql.GetBaseException().Message);
            }
        }

        /// <summary>
        /// Same pattern as DB_Get_Rateset: rows are mapped to DCDB_Get_Parent_Entity, and an empty
        /// table yields null.
        /// </summary>
        public DCDB_Get_Parent_Entity[] DB_Get_Parent_Entity()
        {
            try
            {
                DataTable objDatatable = null;
                objDatatable = ODB.DB_Get_Parent_Entity();
                if (objDatatable.Rows.Count > 0)
                {
                    return objDatatable.ToList<DCDB_Get_Parent_Entity>().ToArray();
                }
                else
                {
                    return null;
                }
            }
            catch (Exception esql)
            {
                throw new FaultException(esql.GetBaseException().Message);
            }
        }

        /// <summary>
        /// Both branches run the same ToList conversion, so unlike the other reads this returns an
        /// empty array, not null, when nothing matches. I_Code and I_Name are passed to the data
        /// layer unchanged.
        /// </summary>
        public DCDB_Get_Entity_Master_Data[] DB_Get_Entity_Master_Data(string I_Code, string I_Name)
        {
            try
            {
                DataTable objDatatable = null;
                objDatatable = ODB.DB_Get_Entity_Master_Data(I_Code, I_Name);
                if (objDatatable.Rows.Count > 0)
                {
                    return objDatatable.ToList<DCDB_Get_Entity_Master_Data>().ToArray();
                }
                else
                {
                    return objDatatable.ToList<DCDB_Get_Entity_Master_Data>().ToArray(); ;
                }
            }
            catch (Exception esql)
            {
                throw new FaultException(esql.GetBaseException().Message);
            }
        }

        /// <summary>
        /// Forwards the application mode, host address, user and the whole Entity_Master array in
        /// one call, and returns the data layer's success flag unchanged.
        /// </summary>
        public bool DB_InsertUpdate_Entity_Master(AppMode I_AppMode, string CurrentHostIPAddress, string UserID, PelroRio.DataContracts.EntityMasterMainContract.Entity_Master[] I_udtEntity_Master)
        {
            try
            {
                bool blnInsertUpdate_Entity_Masters = ODB.DB_InsertUpdate_Entity_Master(I_AppMode, CurrentHostIPAddress, UserID, I_udtEntity_Master);
                return blnInsertUpdate_Entity_Masters;
            }
            catch (Exception esql)
            {
                throw new FaultException(esql.GetBaseException().Message);
            }
        }

        /// <summary>
        /// Passes the operation name, entity id, host address and user straight through and returns
        /// the data layer's boolean.
        /// </summary>
        public bool Get_Audit_Trail_Entity_Master(string I_strOperation, string I_Entity_Id,
            string CurrentHostIPAddress, string UserID)
        {
            try
            {
                return ODB.Get_Audit_Trail_Entity_Master(I_strOperation, I_Entity_Id, CurrentHostIPAddress, UserID);
            }
            catch (Exception esql)
            {
                throw new FaultException(esql.GetBaseException().Message);
            }
        }

        /// <summary>
        /// The host address and user ID go to the data layer together with the entity id, and its
        /// boolean result is returned as is.
        /// </summary>
        public bool DB_Delete_Entity_Master_Data(string CurrentHostIPAddress, string UserID, string I_Entity_Id)
        {
            try
            {
                bool blnDelete_Entity_Master_Datas = ODB.DB_Delete_Entity_Master_Data(CurrentHostIPAddress, UserID, I_Entity_Id);
                return blnDelete_Entity_Master_Datas;
            }
            catch (Exception esql)
            {
                throw new FaultException(esql.GetBaseException().Message);
            }
        }

        /// <summary>
        /// I_ActiveDeactivate is forwarded as a string without validation here, so the data layer
        /// decides which values it accepts.
        /// </summary>
        public bool DB_Activate_Deactivate(string I_Entity_Id, string I_ActiveDeactivate, string UserID, string CurrentHostIPAddress)
        {
            try
            {

                bool blnActivate_Deactivates = ODB.DB_Activate_Deactivate(I_Entity_Id, I_ActiveDeactivate, UserID, CurrentHostIPAddress);
                return blnActivate_Deactivates;
            }
            catch (Exception esql)
            {
                throw new FaultException(esql.GetBaseException().Message);
            }
        }

        /// <summary>
        /// The whole exception is wrapped in PelroRioServiceException, not just its innermost
        /// message as in the FaultException methods above.
        /// </summary>
        public EntityMisc[] DB_Entity_Name()
        {
            try
            {
                DBM = new PelroRio_DB_Entity_Misc();
                return DBM.DBGetEntityName();
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// Returns the array built by DBGetBookData for the given entity and object type without
        /// any null or empty check.
        /// </summary>
        public EntityMisc[] DB_BookandEntityData(string I_EntityId, string I_ObjectType)
        {
            try
            {
                DBM = new PelroRio_DB_Entity_Misc();
                return DBM.DBGetBookData(I_EntityId, I_ObjectType);
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// Removes member mappings for one entity and member type through a new DBM, returning its
        /// boolean.
        /// </summary>
        public bool DeleteEntityMemberMap(string strMemeberType, string entityId)
        {
            try
            {
                DBM = new PelroRio_DB_Entity_Misc();
                return DBM.DBDeleteEntityMemberMap(strMemeberType, entityId);
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// Passes the full EntityMisc array and object type to DBInserData in a single call and
        /// returns its boolean.
        /// </summary>
        public bool InserEntityMisc(EntityMisc[] arrayobj, string strObjectType)
        {
            try
            {
                DBM = new PelroRio_DB_Entity_Misc();
                return DBM.DBInserData(arrayobj, strObjectType);
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// Tax mapping rows for an entity and tax type come straight from DBETM.DBGetETMData, with
        /// no conversion in this layer.
        /// </summary>
        public Entity_TaxMappingContract[] DB_EntityTaxData(string I_EntityId, string I_TaxType)
        {
            try
            {
                DBETM = new clsDBEntity_TaxMapping();
                return DBETM.DBGetETMData(I_EntityId, I_TaxType);
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// Currency codes for the entity are fetched through a new DBETM and returned unchanged.
        /// </summary>
        public EntityTaxMappingData[] DB_CcyCode(string I_EntityId)
        {
            try
            {
                DBETM = new clsDBEntity_TaxMapping();
                return DBETM.DBGetCcyCode(I_EntityId);
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }

        }

        /// <summary>
        /// Underlying types for the entity are fetched through a new DBETM and returned unchanged.
        /// </summary>
        public EntityTaxMappingData[] DB_GetUnderlineType(string I_EntityId)
        {
            try
            {
                DBETM = new clsDBEntity_TaxMapping();
                return DBETM.DBGetUnderlineType(I_EntityId);
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// DBFlag is passed through unchanged to DBInserUpdateEntTaxMap, so the data layer chooses
        /// the operation from its value.
        /// </summary>
        public bool InserUpdateTaxMapping(Entity_TaxMappingContract[] arrayobj, string DBFlag)
        {
            try
            {
                DBETM = new clsDBEntity_TaxMapping();
                return DBETM.DBInserUpdateEntTaxMap(arrayobj, DBFlag);
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// Deletes by tax id alone through a new DBETM and returns its boolean.
        /// </summary>
        public bool DeleteTaxMappingdata(string ITaxId)
        {
            try
            {
                DBETM = new clsDBEntity_TaxMapping();
                return DBETM.DBDeleteTaxMappingData(ITaxId);
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// Uses the shared ODB like the first group of methods, but reports errors through
        /// PelroRioServiceException rather than FaultException.
        /// </summary>
        public bool CheckDuplicateEntityMaster(string entityCode, string entityName)
        {
            try
            {
                return ODB.DBCheckDuplicateEntityMaster(entityCode, entityName);
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// Entity name, tax type, flag and both integer ids are forwarded unchanged, and the data
        /// layer's answer is returned; errors are wrapped in PelroRioServiceException.
        /// </summary>
        public bool CheckDuplicateTaxDefination(string Entity_Name, string Tax_type, string Flag, int EntityID, int TaxID)
        {
            try
            {
                return ODB.DBCheckDuplicateTaxDefination(Entity_Name, Tax_type, Flag, EntityID, TaxID);
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }
    }
}
