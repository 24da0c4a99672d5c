/*
 * Caches configuration rows from a database view in one shared instance and answers setting
 * lookups from that cache. A lookup first looks for a row matching both the setting name and the
 * entity id and returns its SOLVEDVALUE. If there is none, it takes any row with that setting name
 * and returns its DEFAULT_VALUE, and after that it can read an INI section. The cache is filled on
 * the first lookup and can be refilled through LoadConfigs. Creating the instance, reading rows
 * and refilling all take one static lock.
 */
using System;
using System.Linq;
using System.Text;
using System.Data;

using PelroRio.SVCLib.Core.DB;
using PelroRio.SVCLib.Core.Util;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using PelroRio.NDLib.Core.Com;
using PelroRio.SVCLib.My;
namespace PelroRio.SVCLib.Core.LSS
{
    public class PELRORIO_ENTITY_CONFIG
    {
        /// <summary>
        /// Set once by Instance() and then returned to every caller.
        /// </summary>
        static PELRORIO_ENTITY_CONFIG _instance;
        /// <summary>
        /// Becomes true only after a fill completes, so a failed load leaves it false and the next
        /// lookup tries again.
        /// </summary>
        static bool _bDataLoaded = false;
        /// <summary>
        /// Chooses the column GetValueBy reads: SOLVEDVALUE for Entity, DEFAULT_VALUE for System.
        /// </summary>
        enum ConfigType
        {
            Entity,
            System
        }
        /// <summary>
        /// Typed dataset whose vu_PelroRio_Configs table holds every cached row from the view.
        /// </summary>
        dsConfig odsConfig = null;

        PELRORIO_ENTITY_CONFIG()
        {
            odsConfig = null;
            odsConfig = new dsConfig();
            _bDataLoaded = false;
        }

        /// <summary>
        /// Runs a DataTable.Select filter under the shared lock and reads only the first matching
        /// row. If nothing matches, it returns an empty string with bSuccess false. Any error is
        /// wrapped in a new exception.
        /// </summary>
        private string GetValueBy(string sFilterString, ConfigType eCfgType, ref bool bSuccess)
        {
            dsConfig.vu_PelroRio_ConfigsRow[] _rows1 = null;
            string sReturnValue = "";
            try
            {
                bSuccess = false;
                lock (SyncLockRefillObject)
                {
                    _rows1 = (dsConfig.vu_PelroRio_ConfigsRow[])odsConfig.vu_PelroRio_Configs.Select(sFilterString);
                    if (!Information.IsNothing(_rows1) && _rows1.Length > 0)
                    {
                        if ( eCfgType == ConfigType.Entity )
                        {
                            // When several rows match, only the first row Select returns is used.
                            sReturnValue = _rows1[0].SOLVEDVALUE;
                            bSuccess = true;
                        }
                        else if ( eCfgType == ConfigType.System )
                        {
                            sReturnValue = _rows1[0].DEFAULT_VALUE;
                            bSuccess = true;
                        }
                    }
                }
                // Trimming happens after the lock is released, so every result, including the
                // empty one, comes back without surrounding spaces.
                return sReturnValue.Trim();
            }
            catch (Exception ex)
            {
                throw new Exception("PELRORIO Configuration Manager Error.", ex);
            }
            finally
            {
                _rows1 = null;
            }
        }

        private void FillConfigsIf()        {

            // The check sits inside the lock so two first callers cannot both load; LoadConfigs
            // takes the same lock again, which works because C# locks are re-entrant for the
            // owning thread.
            lock (SyncLockRefillObject)
            {
                if (!_bDataLoaded)
                {
                    LoadConfigs();
                }
            }
        }
        
        /// <summary>
        /// Lazily creates the single shared instance on first call; the check and the assignment
        /// are made under a lock.
        /// </summary>
        public static PELRORIO_ENTITY_CONFIG Instance()
        {
            //CREATE INSTANCE
            lock (SyncLockRefillObject)
            {
                if (Information.IsNothing(_instance))
                {
                    _instance = new PELRORIO_ENTITY_CONFIG();
                }
            }
            return _instance;
        }
        
        /// <summary>
        /// Throws for an empty ConfigName. Single quotes in the name are doubled so the name stays
        /// inside the filter literal: for ConfigName "Max'Rows" and EntityID 5 the first filter is
        /// "Setting_Name='Max''Rows' AND Entity_Id= 5".
        /// </summary>
        public string GetConfigValue(string ConfigName, long EntityID, string INISectionName = "")
        {
            if (Operators.CompareString(ConfigName, "", false) <= 0)
            {

                throw new Exception("A non empty string is expected as [ConfigName]!.",null);
            }
            string returnValue = "";
            string sFilterString = "";
            string resultValue = "";
            bool bSuccessValue = false;
            try
            {
                // The request is logged before the cache is filled or searched, so names are
                // recorded even when the lookup later fails.
                RecordConfigurationIf(ConfigName, EntityID);

                FillConfigsIf();
                sFilterString = "Setting_Name='" + ConfigName.Replace("'", "''") + "' AND Entity_Id= " + Conversions.ToString(EntityID);
                resultValue = GetValueBy(sFilterString, ConfigType.Entity, ref bSuccessValue);
                if (!bSuccessValue)
                {
                    // Second pass drops the entity condition and takes the system default from any
                    // row with this name.
                    sFilterString = "Setting_Name='" + ConfigName.Replace("'", "''") + "' ";
                    resultValue = GetValueBy(sFilterString, ConfigType.System, ref bSuccessValue);
                }
                // The INI file is consulted only when both database passes miss and a section name
                // was given; a missing INI key yields an empty string.
                if (!bSuccessValue && Operators.CompareString(INISectionName, "", false) > 0)
                {
                    resultValue = PELRORIO_INI_READER.Instance().Read(INISectionName, ConfigName, "");
                }
            }
            catch ( Exception ex)
            {
                throw ex;
            }
            returnValue = resultValue;
            return returnValue;
        }

        /// <summary>
        /// Appends one line per requested setting, in the form C|name|entity|time|assembly|, but
        /// only when the Backend/RecordConfigurationSettings INI value starts with "Y" (default
        /// "N"). Any error is swallowed so that logging can never break a lookup.
        /// </summary>
        private void RecordConfigurationIf(string ConfigName, long EntityID)
        {
            string szOfileNameWithPath = "";
            PELRORIO_INI_READER obINIReader = PELRORIO_INI_READER.Instance();
            System.Text.StringBuilder obFileData = null;
            String strSepString = "|";
            try
            {
                if  ( !( obINIReader.Read("Backend","RecordConfigurationSettings","N").Trim().StartsWith("Y")))
                    {
                        return;        
                    }

                String _szAssemblyName = System.Reflection.Assembly.GetEntryAssembly().GetName().Name;
                szOfileNameWithPath = obINIReader.Read("ReadFilePathName", "DirectoryPathOfConfigLog", "");
                if (Operators.CompareString(szOfileNameWithPath, "", false) <= 0)
                {
                    szOfileNameWithPath = MyProject.Computer.FileSystem.SpecialDirectories.Temp;
                }
                // Gives one file per process per day. For directory C:\Logs, assembly App and
                // process 1234, the name is C:\Logs\App_ConfigList_yyyyMMdd_1234.log, where
                // yyyyMMdd is replaced by the current date.
                szOfileNameWithPath = szOfileNameWithPath + "\\" + _szAssemblyName + "_ConfigList" + "_" + DateAndTime.Now.ToString("yyyyMMdd") + "_" +   Conversions.ToString(System.Diagnostics.Process.GetCurrentProcess().Id) + ".log";
                obFileData = new System.Text.StringBuilder();
                {
                    obFileData.Append("C").Append(strSepString);
                    obFileData.Append(ConfigName).Append(strSepString);
                    obFileData.Append(EntityID).Append(strSepString); 
                    obFileData.Append(Core_Date.PelroRioCurrentDateTime()).Append(strSepString); 
                    obFileData.Append(_szAssemblyName).Append(strSepString);
                    obFileData.AppendLine();
                }
                // The final argument true appends to the file instead of overwriting it.
                Microsoft.VisualBasic.FileIO.FileSystem.WriteAllText(szOfileNameWithPath, obFileData.ToString(), true);
                return;
            }
            catch (Exception existingException)
            {
                ProjectData.SetProjectError(existingException);
                Exception exception = existingException;
                ProjectData.ClearProjectError();
            }
            finally
            {
                obFileData = null;

            }
        }
        

        /// <summary>
        /// Returns true when the trimmed, upper-cased value starts with "Y", so "y", " Yes" and "Y"
        /// all count. Any exception, such as an empty name or a failed load, gives false.
        /// </summary>
        public bool GetBoolConfigValue(string ConfigName, long EntityID, string INISectionName = "")
        {
            bool returnValue = false;

            try
            {
                returnValue =  GetConfigValue(ConfigName, EntityID, INISectionName).Trim().ToUpper().StartsWith("Y");
            }
            catch (Exception existingException)
            {

                returnValue = false;
                ProjectData.ClearProjectError();
            }

            return returnValue;
        }
        

        /// <summary>
        /// Returns the table's DefaultView filtered to one entity. The same view object is handed
        /// to every caller, so a later call changes the filter earlier callers see.
        /// </summary>
        public DataView ConfigData(long EntityID)
        {
            try
            {
                FillConfigsIf();
                odsConfig.vu_PelroRio_Configs.DefaultView.RowFilter = "";
                DataView _View = odsConfig.vu_PelroRio_Configs.DefaultView;
                _View.RowFilter = "Entity_Id= " + Conversions.ToString(EntityID);
                return _View;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
            }
        }
        




        /// <summary>
        /// Static lock shared by Instance, the fill check, row lookups and LoadConfigs.
        /// </summary>
        static object SyncLockRefillObject = new object();
        
        /// <summary>
        /// Public so callers can force a refresh; it replaces every cached row. A failure is
        /// rethrown with the innermost error message appended.
        /// </summary>
        public void LoadConfigs()
        {
            string strSql = "";
            try
            {
                strSql = " SELECT SETTING_NAME, SOLVEDVALUE, ENTITY_ID, DEFAULT_VALUE " + 
                           " FROM VU_PELRORIO_CONFIGS " + DB_Com_Methods.WNLC();
                // The lock makes Clear and Fill run as one step so two threads reloading together
                // do not interleave rows; lookups take the same lock, so they never see a half-filled table.
                lock (SyncLockRefillObject)
                {
                    // The flag is cleared before Clear so that if FillDataSet throws, the flag
                    // stays false and the next lookup reloads.
                    _bDataLoaded = false;
                    odsConfig.vu_PelroRio_Configs.Clear();  


                    PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName).FillDataSet(odsConfig, strSql, "vu_PelroRio_Configs");
                    _bDataLoaded = true;
                }
            }

            catch (Exception existingException)
            {
                ProjectData.SetProjectError(existingException);
                Exception ex = existingException;
                throw new Exception("PELRORIO Configuration manager error. Loading configuration data failed!.\r\n" + ex.GetBaseException().Message, ex);
            }
            finally
            {
            }
        }
    }
}
