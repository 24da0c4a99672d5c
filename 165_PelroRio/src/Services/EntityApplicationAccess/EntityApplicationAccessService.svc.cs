/*
 * Exposes entity application access data as a WCF service by delegating each operation to the
 * DB_Entity_Application_Access instance created with the service object. Read operations turn the
 * returned DataTable into typed arrays through the ToList extension. Insert, update and delete
 * pass their arguments straight through and return the boolean that the database class gives back.
 */
using PelroRio.DataContracts.EntityApplicationAccess;
using PelroRio.NDLib.Core.ExtendedMethods;
using PelroRio.Services.EntityApplicationAccess.DB_Provider;
using System;
using System.ServiceModel;

namespace PelroRio.Services.EntityApplicationAccess
{
    public class EntityApplicationAccessService : IEntityApplicationAccess
    {

        private DB_Entity_Application_Access oDB;

        public EntityApplicationAccessService()
        {
            oDB = new DB_Entity_Application_Access();
        }

        /// <summary>
        /// Get the required  entity data
        /// </summary>
        /// <param name="entityName"></param>
        /// <param name="mappedEntities"></param>
        /// <returns></returns>
        public Entity_Data[] Entity_Data(string entityName, string mappedEntities)
        {
            System.Data.DataTable odtDakData = new System.Data.DataTable("dtEntity");

            try
            {
                odtDakData = oDB.Entity_Data(entityName, mappedEntities);

                // ToList maps the table's rows onto Entity_Data objects. The empty table created
                // above is replaced by the returned one before it is used.
                return odtDakData.ToList<Entity_Data>().ToArray();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Get entity application access data
        /// </summary>
        /// <param name="I_Entity_Id"></param>
        /// <param name="I_strSearch"></param>
        /// <returns></returns>
        public Application_Access[] DB_Get_Entity_Application_Access_Data(long I_Entity_Id, string I_strSearch)
        {
            System.Data.DataTable odtDakData = new System.Data.DataTable("dtEntity");

            try
            {
                odtDakData = oDB.DB_Get_Entity_Application_Access_Data(I_Entity_Id, I_strSearch);

                return odtDakData.ToList<Application_Access>().ToArray();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Get Application Register Data
        /// </summary>
        /// <param name="appId"></param>
        /// <returns></returns>
        public Applications[] Registeration_Data(string appId)
        {
            System.Data.DataTable odtDakData = new System.Data.DataTable("dtEntity");

            try
            {
                odtDakData = oDB.Registeration(appId);

                return odtDakData.ToList<Applications>().ToArray();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }


        /// <summary>
        /// This is implemented explicitly, so it is reachable only through the
        /// IEntityApplicationAccess interface. Any failure reaches the client as a FaultException
        /// carrying only the innermost exception's message.
        /// </summary>
        bool IEntityApplicationAccess.DB_InsertUpdate_Entity_Application_Access(AppMode I_AppMode, Application_Access[] I_udtEntity_Application_Access)
        {
            try
            {
                return oDB.DB_InsertUpdate_Entity_Application_Access(I_AppMode, I_udtEntity_Application_Access);
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// I_EAA_Id is passed on unchanged as a string, and errors are converted to a
        /// FaultException in the same way as in the insert and update operation.
        /// </summary>
        bool IEntityApplicationAccess.DB_Delete_Entity_Application_Access_Data(string I_EAA_Id)
        {
            try
            {
                return oDB.DB_Delete_Entity_Application_Access_Data(I_EAA_Id);
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }
   
    }


}
