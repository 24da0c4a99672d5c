using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using System.Data;

using PelroRio.NDLib.Core.Com;
using PelroRio.NDLib.Core.ExtendedMethods;
using PelroRio.Services.V47.CcyPairMapping;
using Dc = PelroRio.Services.CcyPairMapping.V47.DataContracts;
using DbClass = PelroRio.Services.CcyPairMapping.V47.DatabaseClass;
using Dcv = PelroRio.DataContracts.CVP;
using System.IO;
using PelroRio.SVCLib.Core.Util;

namespace PelroRio.Services.CcyPairMapping.V47
{
    public class CcyPairMapping : ICcyPairMapping
    {
        #region Private Variable Initialization
        DbClass.DBCcyPairMapping oDBRateSetMapping;
        Logger oLogger = null;
        #endregion

        #region Constructor
        public CcyPairMapping()
        {

        }

        public CcyPairMapping(string LoginID)
        {
            // The parameterless constructor skips this, so oLogger stays null and every data call
            // passes that null logger to DBCcyPairMapping.
            oLogger = InitializeLogger("CcyPairMapping", LoginID);
        }
        #endregion

        #region Public member functions

        /// <summary>
        /// Initialize_Logger() is a generic wrapper function, which is used to instantiate the logger object of NDLib and 
        /// provide all the value from INI File. In case the INI file is not found, all the value will be defaulted to a 
        /// configuration value
        /// </summary>
        /// <param name="SystemName"> System Name is the name of the logger. This will be provided by Service Developer</param>
        /// <param name="LoginID">Login ID is the ID of the user</param>
        internal Logger InitializeLogger(string SystemName, string LoginID = "Auto")
        {
            Logger oLogger = null;
            try
            {
                // All three settings come from the LOG section and default to an empty string.
                // Path.GetDirectoryName keeps only the folder part of ServiceLogPath.
                oLogger = new Logger(LoginID, SystemName, "", Path.GetDirectoryName(PELRORIO_INI_READER.Instance().Read("LOG", "ServiceLogPath", "")), false, PELRORIO_INI_READER.Instance().Read("LOG", "LogLevel", ""), PELRORIO_INI_READER.Instance().Read("LOG", "WriteLogFileFormat", ""));
                // The match is exact and case-sensitive, so only "YES" or "Y" turns on size
                // control. A value such as "yes" leaves log growth uncontrolled.
                if (PELRORIO_INI_READER.Instance().Read("LOG", "ControlLogFileGrowth", "NO") == "YES" || PELRORIO_INI_READER.Instance().Read("LOG", "ControlLogFileGrowth", "NO") == "Y")
                {
                    // The limit is in kilobytes and defaults to 1024 when the key is missing. A
                    // non-numeric value makes Convert.ToInt32 throw, which moves to the fallback
                    // logger below.
                    oLogger.SetLogSizeControlParams(true, Convert.ToInt32(PELRORIO_INI_READER.Instance().Read("LOG", "MaximumSizeAllowedForLogFileInKiloBytes", "1024")));
                }
                return oLogger;
            }
            catch (Exception)
            {
                // The fallback logger ignores the configured level and format and uses DEBUG and
                // INTERNAL. Nothing catches errors thrown here, so they leave InitializeLogger.
                oLogger = new Logger(LoginID, SystemName, "", Path.GetDirectoryName(PELRORIO_INI_READER.Instance().Read("LOG", "ServiceLogPath", "")), false, "DEBUG", "INTERNAL");
                if (PELRORIO_INI_READER.Instance().Read("LOG", "ControlLogFileGrowth", "NO") == "YES" || PELRORIO_INI_READER.Instance().Read("LOG", "ControlLogFileGrowth", "NO") == "Y")
                {
                    // A non-numeric size setting, which forced the fallback, gives 1024 here.
                    int maxSizeKb;
                    oLogger.SetLogSizeControlParams(true, int.TryParse(PELRORIO_INI_READER.Instance().Read("LOG", "MaximumSizeAllowedForLogFileInKiloBytes", "1024"), out maxSizeKb) ? maxSizeKb : 1024);
                }
                return oLogger;
            }
        }

        ///  <summary>Fill entity field in the list box</summary>
        ///  <returns>Array of entity records</returns>
        public Dc.DCFillEntity[] FillEntity()
        {
            try
            {
                // Each call builds a new data-access object with this instance's logger. Nothing
                // is shared between calls apart from the field.
                oDBRateSetMapping = new DbClass.DBCcyPairMapping(this.oLogger);
                DataTable tblTmp = new DataTable("FillEntityTable");
                return oDBRateSetMapping.DBFillEntity().ToList<Dc.DCFillEntity>().ToArray();
            }
            catch (Exception e)
            {
                throw e;
            }
        }
        public Dcv.CVPair[] Get_TransactionType()
        {
            try
            {
                oDBRateSetMapping = new DbClass.DBCcyPairMapping(this.oLogger);
                DataTable Table = new DataTable("FillTransactionType");
                Table = oDBRateSetMapping.DB_Get_TransactionType();

                // An empty result returns null, not an empty array, so callers must check for null
                // before using the result.
                if (Table.Rows.Count > 0)
                    return Table.ToList<Dcv.CVPair>().ToArray();
                else
                    return null;
            }
            catch (Exception e)
            {
                // Only this method turns errors into a FaultException. Its text is the innermost
                // exception's message. The other methods rethrow the exception they caught.
                throw new FaultException(e.GetBaseException().Message);
            }
        }
        public bool CheckDuplicateRecord_Transaction_Mapping(string entityID, string dealType, string groupCode, string FXCPM_Id)
        {
            try
            {
                oDBRateSetMapping = new DbClass.DBCcyPairMapping(this.oLogger);
                if (oDBRateSetMapping.DBCheckDuplicateRecord_Transaction_Mapping(entityID, dealType, groupCode, FXCPM_Id))
                    return true;
                return false;
            }
            catch (Exception e)
            {
                throw e;
            }
        }
        /// <summary>GetCcyGroupDetails fetch all the CcyGroup details like Group id, Group code,name and related data 
        /// element from database
        /// </summary>  
        /// <returns>List of currency group details</returns>
        public Dc.DCCcyGroupDetails[] DB_Get_CcyGroupDetails()
        {
            try
            {
                oDBRateSetMapping = new DbClass.DBCcyPairMapping(this.oLogger);
                DataTable dt = new DataTable("CcyGroupDetails");
                return oDBRateSetMapping.Get_CcyGroupDetails().ToList<Dc.DCCcyGroupDetails>().ToArray();
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>Save_CcyGroupDetails checks the newly added Group Code or name is already exists or not and 
        /// then update or add new entry in database
        /// <para>Params</para>
        /// <param name="GroupCode">Group code of the each group</param>
        /// <param name="GroupName">Group name of the each group</param>
        /// <param name="User">User name</param>
        /// <param name="blnAdd">Entry of the new Details</param>
        /// <param name="blnExists">Back end checking that the entry already exists or not</param>
        /// <returns>If the data is updated or added, method returns true otherwise false.</returns> 
        public bool DB_Save_CcyGroupDetails(string GroupCode, string GroupName, string User, bool blnAdd, ref bool blnExists)
        {
            try
            {
                oDBRateSetMapping = new DbClass.DBCcyPairMapping(this.oLogger);
                // blnAdd is a by-value parameter here. Any change the data layer makes to it
                // through ref stays local and never reaches the caller. blnExists is the only flag
                // the caller gets back.
                if (oDBRateSetMapping.Save_CcyGroupDetails(GroupCode, GroupName, User, ref blnAdd, ref blnExists))
                    return true;
                return false;
            }
            catch (Exception e)
            {
                throw e;
            }
        }
        /// <summary>Delete_CcyGroupDetails, deleting the selected group code details</summary>   
        /// <returns>If the data is deleted, method returns true, otherwise false</returns>
        public bool DB_Delete_CcyGroupDetails(string sGroupId)
        {
            try
            {
                oDBRateSetMapping = new DbClass.DBCcyPairMapping(this.oLogger);
                if (oDBRateSetMapping.Delete_CcyGroupDetails(sGroupId))
                    return true;
                return false;
            }
            catch (Exception e)
            {
                throw e;
            }

        }

        /// <summary> Check Group Mapping matches in the transaction tables or not</summary>
        /// <returns>Mapping records that use the group</returns>
        public Dc.DCCheckGroupMapping[] DB_CheckGroupMapping(string GroupId)
        {
            try
            {
                oDBRateSetMapping = new DbClass.DBCcyPairMapping(this.oLogger);
                DataTable dt = new DataTable("GroupDetails");
                return oDBRateSetMapping.CheckGroupMapping(GroupId).ToList<Dc.DCCheckGroupMapping>().ToArray();
            }
            catch (Exception e)
            {
                throw e;
            }
        }
        /// <summary>Filling the populated data into the grid</summary>
        /// <param name="entityID">entityID is used to fill the data grid on the basis of entity id</param>
        /// <param name="dealType">dealType is used to fill the data grid on the basis of deal type</param>
        /// <returns>Array of transaction type mapping records</returns>
        public Dc.DCCcyTranTypeMapping[] DB_GetTranTypeMappingData(string entityID, string dealType)
        {
            try
            {
                oDBRateSetMapping = new DbClass.DBCcyPairMapping(this.oLogger);
                DataTable dt = new DataTable("TemplateMappingData");
                return oDBRateSetMapping.DBGetTranTypeMappingData(entityID, dealType).ToList<Dc.DCCcyTranTypeMapping>().ToArray();
            }
            catch (Exception e)
            {
                throw e;
            }
        }
        ///  <summary>Fill Group name in the general data grid </summary>
        ///  <returns>Array of group IDs and names</returns>
        public Dc.DCFillGroupName[] GetGroupName()
        {
            try
            {
                oDBRateSetMapping = new DbClass.DBCcyPairMapping(this.oLogger);
                DataTable dt = new DataTable("GroupNames");
                return oDBRateSetMapping.DBGetGroupName().ToList<Dc.DCFillGroupName>().ToArray();
            }
            catch (Exception e)
            {
                throw e;
            }
        }
           
        ///  <summary>Get max id for auto increament</summary>
        ///  <returns>Max id number</returns>
        public int GetMaxFXCPM_Id()
        {
            // This method has no try block, so data-layer exceptions reach the caller directly.
            oDBRateSetMapping = new DbClass.DBCcyPairMapping(this.oLogger);
            return oDBRateSetMapping.DBGetMaxFXCPM_Id();
        }

        /// <summary>Update N flag in the TRAN_MAPP Table</summary>
        ///  <returns>True if data is updated otherwise false</returns>
        public bool UpdateDefaultYNFlag(string FXCPM_Deal_Type, string FXCPM_Entity_ID, string FXCPM_Id)
        {

            try
            {
                oDBRateSetMapping = new DbClass.DBCcyPairMapping(this.oLogger);
                // The data-layer result is returned unchanged. True means the update reported
                // success for this deal type, entity and mapping id.
                if (oDBRateSetMapping.DBUpdateDefaultYNFlag(FXCPM_Deal_Type, FXCPM_Entity_ID, FXCPM_Id) == true)
                    return true;
                else
                    return false;
            }
            catch (Exception e)
            {
                throw e;
            }
        }   
        /// <summary>Insert Data in the TRAN_MAPP Table</summary>
        /// <returns>True if data is inserted otherwise false</returns>        
        public bool Insert_CCYPair_TranMapping(int FXCPM_Entity_ID, string FXCPM_Deal_Type, int FXCPM_FCPG_Template_ID, string FXCPM_ActiveYN, string FXCPM_DefaultYN, string FXCPM_CreatedAt, string User)
        {
            try
            {
                oDBRateSetMapping = new DbClass.DBCcyPairMapping(this.oLogger);
                // Created-at is passed as a string exactly as received. No parsing or validation
                // happens at this layer.
                if (oDBRateSetMapping.DBInsert_CCYPair_Tran_Mapping(FXCPM_Entity_ID, FXCPM_Deal_Type, FXCPM_FCPG_Template_ID, FXCPM_ActiveYN, FXCPM_DefaultYN, FXCPM_CreatedAt, User))
                    return true;
                else
                    return false;
            }
            catch (Exception e)
            {
                throw e;
            }
        }  

        /// <summary>Update Data in the TRAN_MAPP Table</summary>
        ///  <returns>True if data is Save successfully otherwise false</returns>
        public bool Update_CCYPair_Tran_Mapping(int FXCPM_Id, string FXCPM_Deal_Type, int FXCPM_FCPG_Group_ID, string FXCPM_ActiveYN, string FXCPM_DefaultYN, string FXCPM_UpdatedAt, string FXCPM_UpdatedBy, string FXCPM_Entity_ID)
        {
            try
            {
                oDBRateSetMapping = new DbClass.DBCcyPairMapping(this.oLogger);
                // Updated-at is passed as a string exactly as received. This layer does not check
                // that the entity ID string is numeric.
                if (oDBRateSetMapping.DBUpdate_CCYPair_Tran_Mapping(FXCPM_Id, FXCPM_Deal_Type, FXCPM_FCPG_Group_ID, FXCPM_ActiveYN, FXCPM_DefaultYN, FXCPM_UpdatedAt, FXCPM_UpdatedBy, FXCPM_Entity_ID))
                    return true;
                else
                    return false;
            }
            catch (Exception e)
            {
                throw e;
            }
        }
        /// <summary>Delete_Record: Method is used to delete the existing data from the database</summary>
        /// <returns>True if data is deleted in the TRAN_MAPP Table otherwise false</returns>
        public bool DeleteRecord_Transaction_Mapping(int FXCPM_Id)
        {
            try
            {
                oDBRateSetMapping = new DbClass.DBCcyPairMapping(this.oLogger);
                // The outcome depends only on the data layer's return value. This layer does not
                // check whether the id exists first.
                if (oDBRateSetMapping.DBDeleteRecord_Transaction_Mapping(FXCPM_Id))
                    return true;
                return false;
            }
            catch (Exception err)
            {
                throw err;
            }
        }
        #endregion
    }
}
