/*
 * Exposes entity-to-language mapping operations as a service by passing each call to one database
 * provider object created in the constructor. Read methods turn the returned DataTable into an
 * array of data contracts through the ToList extension. They return null rather than an empty
 * array when no rows come back. Every method turns any exception into a FaultException that
 * carries only the innermost exception's message.
 */
using System;
using System.ServiceModel;
using PelroRio.Services.EntityLanguageMapping.DB_Provider;
using PelroRio.DataContracts;
using static PelroRio.NDLib.Core.ExtendedMethods.DataExtendedMethods;
namespace PelroRio.Services.EntityLanguageMapping
{
    public class PelroRio_EntityLanguageMapping : IPelroRio_EntityLanguageMapping
    {
        /// <summary>
        /// Provider shared by all calls on this service instance; it is created once in the
        /// constructor and never replaced.
        /// </summary>
        private PelroRio.Services.EntityLanguageMapping.DB_Provider.PelroRio_DB_EntityLanguageMapping ODB;
        public PelroRio_EntityLanguageMapping()
        {
            ODB = new PelroRio.Services.EntityLanguageMapping.DB_Provider.PelroRio_DB_EntityLanguageMapping();
        }

        #region DB_Get_EntityLanguageMap_Data
        /// <summary>
        /// The zero defaults for I_Entity_Id and I_Language_Id go to the provider unchanged; what
        /// zero selects is decided there.
        /// </summary>
        public PelroRio.DataContracts.EntityLanguageMapping.DCDB_Get_EntityLanguageMap_Data[] DB_Get_EntityLanguageMap_Data(string EntityName, string I_Language, string UserID, bool flagActive, int I_Entity_Id = 0, int I_Language_Id = 0)
        {
            try
            {
                System.Data.DataTable Entity_Data = null;
                Entity_Data = ODB.DB_Get_EntityLanguageMap_Data(EntityName, I_Language, UserID, flagActive, I_Entity_Id, I_Language_Id);
                if (Entity_Data.Rows.Count > 0)
                {
                    return Entity_Data.ToList<PelroRio.DataContracts.EntityLanguageMapping.DCDB_Get_EntityLanguageMap_Data>().ToArray();
                }
                else
                {
                    // Callers must treat null, not an empty array, as meaning no rows.
                    return null;
                }
            }
            catch (Exception ex)
            {
                // GetBaseException follows InnerException down to the innermost exception, so the
                // client sees the root cause's message rather than wrapper text; the stack trace
                // is not sent.
                throw new FaultException(ex.GetBaseException().Message);
            }
        }
        #endregion
        #region DB_Get_Language_Data
        public PelroRio.DataContracts.EntityLanguageMapping.DCDB_Get_Language_Data[] DB_Get_Language_Data()
        {
            try
            {
                System.Data.DataTable Login_Data = null;
                Login_Data = ODB.DB_Get_Language_Data();
                if (Login_Data.Rows.Count > 0)
                {
                    return Login_Data.ToList<PelroRio.DataContracts.EntityLanguageMapping.DCDB_Get_Language_Data>().ToArray();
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
        #region DB_InsertUpdate_Entity_Language_Map
        public bool DB_InsertUpdate_Entity_Language_Map(PelroRio.DataContracts.EntityMaster.AppMode
                               I_AppMode, string UserID, string IP, PelroRio.DataContracts.EntityLanguageMapping.Entity_Language_Map[] I_udtEntity_Language_Map)
        {
            try
            {
                // The mode, user, IP and whole array go to the provider unchanged, and the
                // provider's boolean becomes the service result.
                return ODB.DB_InsertUpdate_Entity_Language_Map(I_AppMode, UserID,IP, I_udtEntity_Language_Map);
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }
        #endregion
        #region DB_Delete_EntityLanguageMap_Data
        public bool DB_Delete_EntityLanguageMap_Data(string I_Entity_Id, string I_Language_Id,string UserID,string IP)
        {
            try
            {
                return ODB.DB_Delete_EntityLanguageMap_Data(I_Entity_Id, I_Language_Id, UserID, IP);
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }
        #endregion
    }
}
