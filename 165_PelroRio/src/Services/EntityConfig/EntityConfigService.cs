using PelroRio.DataContracts.EntityConfig;
using PelroRio.DataContracts.EntityMaster;
using PelroRio.DataContracts.LoginMappingContract;
using PelroRio.NDLib.Core.ExtendedMethods;
using PelroRio.Services.EntityConfig.DB_Provider;
using PelroRio.SVCLib.Core.LSS;
using System;

namespace PelroRio.Services.EntityConfig
{
    /// <summary>
    /// Service Want to be exposed to the end user or client or external environment
    /// 
    ///  Notes: inherit your service contract for describe your service implementaion and 
    ///  access the underlined database provider for access the data from the database
    ///  
    /// </summary>
    public class EntityConfigService : IEntityConfig
    {
        /// <summary>
        /// Define the local instance of the provider library which invoked by this library and 
        /// called as a service by the provider library
        /// </summary>
        private DB_Provider.EntityConfig ObjDB;

        /// <summary>
        /// Construct this class and instantiate  database provider library instance
        /// </summary>
        public EntityConfigService()
        {
            this.ObjDB = new DB_Provider.EntityConfig();
        }


        ///<summary>
        ///Delete the Set of Entity Config entries
        ///</summary>
        ///<param name="I_Entity_Id">comma separated Entity ids</param>
        ///<param name="I_Setting_Id">comma separated Setting ids</param>
        ///<returns>Returns the status of the delete</returns>
        public bool DB_Delete_Entity_Config_Data(string I_Entity_Id, string I_Setting_Id, string User_ID, string IP_Address)
        {
            try
            {
                bool result = this.ObjDB.DB_Delete_Entity_Config_Data(I_Entity_Id, I_Setting_Id, User_ID, IP_Address);
                PELRORIO_ENTITY_CONFIG.Instance().LoadConfigs();
                return result;
            }
            catch (Exception exp)
            {
                throw new Exception(exp.GetBaseException().Message);
            }
        }


        ///<summary>
        //Get the Entity Config Data
        ///</summary> 
        /// <param name="I_Entity_Id">string parameter containing Entity id</param>
        /// <param name="I_Criteria">string parameter containing Criteria</param>
        public Entity_Config_Data[] DB_Get_Entity_Config_Data(string I_Entity_Id, string I_Criteria, string CSV_MappedEntities, string EntityName)
        {
            try
            {
                System.Data.DataTable dt = null;
                dt = this.ObjDB.DB_Get_Entity_Config_Data(I_Entity_Id, I_Criteria, CSV_MappedEntities, EntityName);
                return dt.ToList<Entity_Config_Data>().ToArray();
            }
            catch (Exception exp)
            {
                throw new Exception(exp.GetBaseException().Message);
            }
        }

        ///<summary>
        //Check Duplicate Entries
        ///</summary>
        /// <param name="I_Entity_Id">string parameter containing Entity id</param>
        /// <param name="I_Setting_Id">string parameter containing Setting id</param>
        public bool DB_Check_Duplicate(string I_Entity_Id, string I_Setting_Id)
        {
            try
            {
                return this.ObjDB.DB_Check_Duplicate(I_Entity_Id, I_Setting_Id);
            }
            catch (Exception exp)
            {
                throw new Exception(exp.GetBaseException().Message);
            }
        }

        ///<summary>
        //Get Combo Collection
        ///</summary>
        public DCDB_Get_Entity_All[] DB_Get_Entity(string EntityName, string CSV_MappedEntities)
        {
            try
            {
                System.Data.DataTable dt = null;
                dt = this.ObjDB.DB_Get_Entity(EntityName, CSV_MappedEntities);
                return dt.ToList<DCDB_Get_Entity_All>().ToArray();
            }
            catch (Exception exp)
            {
                throw new Exception(exp.GetBaseException().Message);
            }
        }

        /// <summary>
        /// Fetch the Entity Configuration Settings data
        /// </summary>
        public ConfigSetting_Data[] DB_Get_Entity_Config_Settings_Data(string I_strSearch, string I_strLevel)
        {
            try
            {
                System.Data.DataTable dt = null;
                dt = this.ObjDB.DB_Get_Entity_Config_Settings_Data(I_strSearch, I_strLevel);
                return dt.ToList<ConfigSetting_Data>().ToArray();
            }
            catch (Exception exp)
            {
                throw new Exception(exp.GetBaseException().Message);
            }
        }


        /// <summary>
        /// Insert or update the structure entity usign app conditions  into database
        /// </summary>
        public bool DB_InsertUpdate_Entity_Config(AppMode I_AppMode, Entity_Config[] I_udtEntity_Config, string UserID, string IP_Address)
        {
            try
            {
                bool result = this.ObjDB.DB_InsertUpdate_Entity_Config(I_AppMode, I_udtEntity_Config, UserID, IP_Address);
                PELRORIO_ENTITY_CONFIG.Instance().LoadConfigs();
                return result;
            }
            catch (Exception exp)
            {
                throw new Exception(exp.GetBaseException().Message);
            }
        }

    }
}
