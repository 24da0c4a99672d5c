/*
 * Builds the process-wide log adapter from PELRORIO_LOG_CFG.xml in the application base directory.
 * The static constructor reads the file once into a DataSet and creates an adapter. GetLogAdapter
 * returns that cached adapter, building a new one when its type no longer matches the configured
 * Mode. CreateLogger reads settings through GetConfigurationValue, uses defaults for absent values
 * and replaces out-of-range ones before calling GetInstance on the queued adapter.
 */
using System;
using System.Linq;
using PelroRio.NDLib.LogAdapter.Interfaces;
using PelroRio.NDLib.LogAdapter.DTO;
using PelroRio.NDLib.LogAdapter.Concrete.DefLA;
using PelroRio.NDLib.LogAdapter.Concrete.CQLA;
using System.Data;
using System.IO;




namespace PelroRio.NDLib.LogAdapter.Factory
{
    public static class PelroRioLoggerFactory
    {       
        private static IPelroRioLogAdapter LoggerInstance;
        /// <summary>
        /// Read once in the static constructor and reread only if it is null, so edits to the XML
        /// file while the process runs are not picked up.
        /// </summary>
        private static DataSet LogConfigXMLData;

        /// <summary>
        /// If the configuration file is missing, this throws, and every later use of the class
        /// fails with TypeInitializationException.
        /// </summary>
        static PelroRioLoggerFactory()
        {                        
            LogConfigXMLData = ReadLogConfigurations();
            LoggerInstance = CreateLogger();
        }

        public static IPelroRioLogAdapter GetLogAdapter()
        {           
            try
            {
                if (LoggerInstance != null)
                {
                    
                    // Mode is compared after trimming and upper-casing, so cqlog and CQLOG select
                    // the same adapter.
                    string AdapterMode = GetConfigurationValue(LogConfigXMLData, "AdapterConfiguration", "Mode", "DEFAULT").Trim().ToUpper();

                    if (AdapterMode == "CQLOG" && LoggerInstance.GetType() != typeof(PelroRioConcurrentQueueLogAdapter))
                    {                        
                        LoggerInstance = CreateLogger();
                    }

                    if (AdapterMode == "DEFAULT" && LoggerInstance.GetType() != typeof(DefaultLogAdapter))
                    {
                        LoggerInstance=CreateLogger();
                    }
                }
                else
                {
                    // An unrecognised Mode makes CreateLogger return null, so this branch retries
                    // creation on each call and returns null.
                    LoggerInstance = CreateLogger();
                }
                return LoggerInstance;
            }
            catch (Exception e)
            {               
                throw e;
            }
        }
        /// <summary>
        /// Returns the queued adapter's singleton for CQLOG, a new DefaultLogAdapter for DEFAULT,
        /// and null for any other Mode. Mode defaults to DEFAULT when absent.
        /// </summary>
        private static IPelroRioLogAdapter CreateLogger()
        {
            IPelroRioLogAdapter loggerInstance = null;
            try
            {                
                if (LogConfigXMLData == null)
                {
                    LogConfigXMLData = ReadLogConfigurations();
                }

                string AdapterMode = GetConfigurationValue(LogConfigXMLData, "AdapterConfiguration", "Mode", "DEFAULT").Trim().ToUpper();
                switch (AdapterMode)
                {
                    case "CQLOG":
                        {
                            // Convert.ToInt32 throws FormatException on non-numeric text, and the
                            // catch below rethrows it.
                            int ActiveQueueMessageCountLimit = Convert.ToInt32(GetConfigurationValue(LogConfigXMLData, "CQLog", "ActiveQueueMessageCountLimit", "1000"));
                            string SerializedQueueStorage = GetConfigurationValue(LogConfigXMLData, "CQLog", "SerializedQueueStorage", "");
                            
                            int AutoFlushInterval = Convert.ToInt32(GetConfigurationValue(LogConfigXMLData, "CQLog", "AutoFlushInterval", "5000"));
                            // This setting is passed on without any range check.
                            int MaximumMessagesSerializedToSingleFile = Convert.ToInt32(GetConfigurationValue(LogConfigXMLData, "CQLog", "MaximumMessagesSerializedToSingleFile", "5000"));
                            string AdapterLogPath = GetConfigurationValue(LogConfigXMLData, "CQLog", "AdapterLogPath", "");
                            
                            // Out-of-range values are replaced by the upper bound, not the nearest
                            // one: both 50 and 20000 become 10000.
                            if (ActiveQueueMessageCountLimit < 100 || ActiveQueueMessageCountLimit > 10000)
                            {
                                ActiveQueueMessageCountLimit = 10000;
                            }

                            // Same rule in milliseconds: 1000 becomes 60000, and the 5000 default
                            // is kept.
                            if (AutoFlushInterval < 3000 || AutoFlushInterval > 60000)
                            {
                                AutoFlushInterval = 60000;
                            }                            

                            long MaximumLimitOfAdapterErrorsPerDay = 128;
                            // Unparsable text and values outside 32 to 256 both fall back to 128;
                            // 300 becomes 128.
                            if (!long.TryParse(GetConfigurationValue(LogConfigXMLData, "CQLog", "MaximumLimitOfAdapterErrorsPerDay", "128"), out MaximumLimitOfAdapterErrorsPerDay))
                            {
                                MaximumLimitOfAdapterErrorsPerDay = 128;
                            }

                            if (MaximumLimitOfAdapterErrorsPerDay < 32 || MaximumLimitOfAdapterErrorsPerDay > 256)
	                        {
                                MaximumLimitOfAdapterErrorsPerDay = 128;
	                        }                           
                            
                            loggerInstance = PelroRioConcurrentQueueLogAdapter.GetInstance(ActiveQueueMessageCountLimit,
                                                                                 SerializedQueueStorage,
                                                                                 AutoFlushInterval,
                                                                                 MaximumMessagesSerializedToSingleFile,
                                                                                 AdapterLogPath,
                                                                                 MaximumLimitOfAdapterErrorsPerDay);

                            break;
                        }
                    case "DEFAULT":
                        {
                            loggerInstance = new DefaultLogAdapter();
                            break;
                        }
                    default:
                        {
                            break;
                        }
                }
                return loggerInstance;
            }
            catch (Exception e)
            {                
            throw e;
            }
       }

        /// <summary>
        /// Reads the XML with DataSet inference, so each section element becomes a table and each
        /// setting a column. A missing file raises FileNotFoundException with the full path as its
        /// message.
        /// </summary>
        private static DataSet ReadLogConfigurations()
        {
            DataSet dsLogConfigs =null;
            try
            {
                string ModuleRootDirectory = AppDomain.CurrentDomain.BaseDirectory;
                string ConfigurationFileName = "PELRORIO_LOG_CFG.xml";
                string ConfigurationFileFullPath = Path.Combine(ModuleRootDirectory,ConfigurationFileName);                

                dsLogConfigs = new DataSet();

                if ( File.Exists(ConfigurationFileFullPath))
                {

                    dsLogConfigs.ReadXml(ConfigurationFileFullPath);
                }
                else
	            {

                    throw new FileNotFoundException(ConfigurationFileFullPath);
	            }

                return dsLogConfigs;
            }
            catch (Exception e)
            {              
                throw e;
            }
            finally
            {
                if (dsLogConfigs!=null)
                {
                    dsLogConfigs.Dispose();
                 }
            }
        }

        /// <summary>
        /// Returns the value of the setting from the first row of its section, or DefaultValue when
        /// the DataSet, table or column is missing, the table is empty or the value is DBNull. For
        /// example, Mode inside AdapterConfiguration is read from table AdapterConfiguration,
        /// column Mode, row 0, and extra rows are ignored.
        /// </summary>
        private static string GetConfigurationValue (DataSet dsINIXMLData, string SectionName, string SettingName, string DefaultValue)
        {
            DataTable dSection = null;

            string settingValue = string.Empty;
                settingValue = DefaultValue;
            if (dsINIXMLData !=null && dsINIXMLData.Tables.Contains(SectionName))
            {
                dSection = dsINIXMLData.Tables[SectionName];
            }
            
            if (dSection !=null && dSection.Rows.Count>0 && dSection.Columns.Contains(SettingName) && !dSection.Rows[0].IsNull(SettingName))
            {
                settingValue = dSection.Rows[0][SettingName].ToString();
            }
            
            return settingValue;
        }
    }
}
