/*
 * Serves document-generation lookup data over WCF: it reads and edits common-data rows, lists
 * their data types and reads the docgen configuration settings. The constructor sets up a logger
 * from the LOG section of the INI reader. Each operation writes begin and end markers through that
 * logger around one call on a new Database bound to it, and that Database does the SQL work. Row
 * sets come back as DataTables and are turned into arrays of the data contract classes declared
 * here. Failures from Database are rethrown to the caller.
 */
using PelroRio.NDLib.Core.Com;
using PelroRio.NDLib.Core.ExtendedMethods;
using PelroRio.SVCLib.Core.Util;
using System;
using System.Diagnostics;
using System.IO;
using System.Runtime.Serialization;
using System.ServiceModel;

namespace PelroRio.Services.DocGen.CommonServices
{
    /// <summary>
    /// Every operation returns either an array of contract objects or the Boolean from the matching
    /// Database write call.
    /// </summary>
    [ServiceContract()]
    interface ICommonServices
    {

        [OperationContract]
        DC_DocGenCommonData[] GetDocGenCommonData();

        [OperationContract]
        Boolean AddDocGenCommonData(DC_DocGenCommonData docGenCommonData);

        [OperationContract]
        Boolean UpdateDocGenCommonData(DC_DocGenCommonData docGenCommonData);

        [OperationContract]
        DC_DocGenDataTypes[] GetDocGenDataTypes();

        [OperationContract]
        Boolean DeleteDocGenCommonData(DC_DocGenCommonData docGenCommonData);

        [OperationContract]
        DC_ConfigData[] GetConfigData();

    }

    /// <summary>
    /// One COMMON_DATA row as sent over the wire. The Name values set the serialized element names,
    /// which differ from the property names: Data_Type goes out as dataType. IsRequired makes the
    /// serializer reject incoming messages that leave out any member.
    /// </summary>
    [DataContract(Name = "DC_DocGenCommonData")]
    public class DC_DocGenCommonData
    {
        [DataMember(Order = 1, IsRequired = true, Name = "dataType")]
        public String Data_Type
        {
            get;
            set;
        }

        [DataMember(Order = 2, IsRequired = true, Name = "dataValue")]
        public String Data_Value
        {
            get;
            set;
        }

        [DataMember(Order = 3, IsRequired = true, Name = "cdID")]
        public String CD_ID
        {
            get;
            set;
        }

        /// <summary>
        /// When non-empty, this narrows an update to the row with this COMMONDATA_ID.
        /// </summary>
        [DataMember(Order = 4, IsRequired = true, Name = "CommonDataID")]
        public String CommonData_ID
        {
            get;
            set;
        }

        /// <summary>
        /// In deletes, zero means the ENTITY_ID filter is left out.
        /// </summary>
        [DataMember(Order = 5, IsRequired = true, Name = "entityId")]
        public int entity_id
        {
            get;
            set;
        }

        [DataMember(Order = 6, IsRequired = true, Name = "entityName")]
        public string entity_name
        {
            get;
            set;
        }

        /// <summary>
        /// On insert, only a non-null, non-empty value adds the DATA_VALUE_OLD column.
        /// </summary>
        [DataMember(Order = 7, IsRequired = true, Name = "dataValueOld")]
        public string data_value_old
        {
            get;
            set;
        }
    }

    /// <summary>
    /// One docgen row of Config_Settings. Every member has Order 1, so the serializer falls back to
    /// ordering the members alphabetically by name.
    /// </summary>
    [DataContract(Name = "DC_ConfigData")]
    public class DC_ConfigData
    {
        [DataMember(Order = 1, IsRequired = true, Name = "Setting_Id")]
        public int Setting_Id
        {
            get;
            set;
        }

        [DataMember(Order = 1, IsRequired = true, Name = "Setting_Name")]
        public String Setting_Name
        {
            get;
            set;
        }

        [DataMember(Order = 1, IsRequired = true, Name = "Default_Value")]
        public String Default_Value
        {
            get;
            set;
        }

        [DataMember(Order = 1, IsRequired = true, Name = "Setting_Level")]
        public String Setting_Level
        {
            get;
            set;
        }

        [DataMember(Order = 1, IsRequired = true, Name = "Created_By")]
        public String Created_By
        {
            get;
            set;
        }

        [DataMember(Order = 1, IsRequired = true, Name = "Created_At")]
        public DateTime Created_At
        {
            get;
            set;
        }
    }

    [DataContract(Name = "DC_DocGenDataTypes")]
    public class DC_DocGenDataTypes
    {
        [DataMember(Order = 1, IsRequired = true, Name = "dataType")]
        public String Data_Type
        {
            get;
            set;
        }

    }

    public class CommonServices : ICommonServices
    {
        /// <summary>
        /// Set in InitializeLogger. The operations below each build their own Database bound to
        /// oLogger instead of reading this field.
        /// </summary>
        Database ObjDbOperation;
        /// <summary>
        /// Every operation uses this for its begin and end markers without a null check. It stays
        /// null only if both logger attempts in InitializeLogger fail.
        /// </summary>
        Logger oLogger;


        /// <summary>
        /// The assignment stores the same logger that InitializeLogger has already put into
        /// oLogger.
        /// </summary>
        CommonServices()
        {
            oLogger = InitializeLogger();
        }

        /// <summary>
        /// Builds the logger only while oLogger is null. The first attempt takes the level and file
        /// format from the INI LOG section. If that throws, a second attempt keeps the same
        /// directory but forces DEBUG and INTERNAL. If that also throws, both exceptions go to the
        /// Windows event log and oLogger stays null. Path.GetDirectoryName keeps only the folder of
        /// ServiceLogPath, so logs\service.log yields logs.
        /// </summary>
        private Logger InitializeLogger()
        {
            if (oLogger == null)
            {
                try
                {
                    oLogger = new Logger("", "CommonServices", "", Path.GetDirectoryName
                        (PELRORIO_INI_READER.Instance().Read("LOG", "ServiceLogPath", "")),
                        true, PELRORIO_INI_READER.Instance().Read("LOG", "LogLevel", ""), PELRORIO_INI_READER.Instance().Read("LOG", "WriteLogFileFormat", ""));
                }
                catch (Exception exInner)
                {
                    try
                    {
                        oLogger = new Logger("", "CommonServices", "", Path.GetDirectoryName
                        (PELRORIO_INI_READER.Instance().Read("LOG", "ServiceLogPath", "")),
                        true, "DEBUG", "INTERNAL");
                    }
                    catch (Exception e)
                    {
                        EventLog.WriteEntry("PelroRio.Services.DocGen.CommonServices", "Inner Exception:"
                            + exInner.ToString() + "." + Environment.NewLine + " Exception :" + e.ToString(),
                            EventLogEntryType.Error);
                    }
                }
            }

            // This runs even when logger creation failed, so the Database can end up holding a
            // null logger.
            if (ObjDbOperation == null)
            {
                ObjDbOperation = new Database(oLogger);
            }
            return oLogger;
        }

        #region Common_Data
        /// <summary>
        /// The imported ToList extension turns the DataTable from Database into typed contract
        /// objects, which are then copied into the array the contract returns.
        /// </summary>
        public DC_DocGenCommonData[] GetDocGenCommonData()
        {
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                Database ObjDbOperation1 = new Database(oLogger);
                return ObjDbOperation1.GetDocGenCommonData().ToList<DC_DocGenCommonData>().ToArray();
            }
            catch (Exception ex)
            {
                // Rethrows the same object. Database has already logged the original and replaced
                // it with a plain Exception that holds only the message.
                throw ex;
            }
            finally
            {
                // This sits in finally so the end marker is written whether the call returns or
                // throws.
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        public Boolean AddDocGenCommonData(DC_DocGenCommonData docGenCommonData)
        {
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                Database ObjDbOperation1 = new Database(oLogger);
                return ObjDbOperation1.InsertDocGenCommonData(docGenCommonData);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        public Boolean UpdateDocGenCommonData(DC_DocGenCommonData docGenCommonData)
        {
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                Database ObjDbOperation1 = new Database(oLogger);
                return ObjDbOperation1.UpdateDocGenCommonData(docGenCommonData);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// Deletes by data type and value. With entity_id 0 the match covers every entity.
        /// </summary>
        public Boolean DeleteDocGenCommonData(DC_DocGenCommonData docGenCommonData)
        {
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                Database ObjDbOperation1 = new Database(oLogger);
                return ObjDbOperation1.DeleteDocGenCommonData(docGenCommonData);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }
        }
        #endregion

        #region Data_Types
        /// <summary>
        /// Yields one entry for each distinct docgen data type that has at least one row.
        /// </summary>
        public DC_DocGenDataTypes[] GetDocGenDataTypes()
        {
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                Database ObjDbOperation1 = new Database(oLogger);
                return ObjDbOperation1.GetDocGenDataTypes().ToList<DC_DocGenDataTypes>().ToArray();
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }
        }
        #endregion


        #region Config_Data
        public DC_ConfigData[] GetConfigData()
        {
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                Database ObjDbOperation1 = new Database(oLogger);
                return ObjDbOperation1.GetConfigData().ToList<DC_ConfigData>().ToArray();
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }
        }
        #endregion


    }
}
