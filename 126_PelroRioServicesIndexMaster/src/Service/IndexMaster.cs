/*
 * Serves index master and index history requests by passing each call to one DB_IndexMaster
 * provider created in the constructor. Results are turned into arrays, and failures are rethrown
 * as WCF FaultExceptions carrying the innermost exception's message. Two import methods take an
 * uploaded workbook as bytes and write it into a per-entity temp directory, or C:\temp when that
 * config value is empty. They then read Sheet1 through OLE DB into a DataTable, rename the
 * expected header columns and convert the rows to import contracts. GetUploadFilePath is shared by
 * both imports and rejects names that resolve outside the chosen directory.
 */
using System;
using System.Linq;
using PelroRio.Services.IndexMaster.DataContract;
using System.Data;
using System.ServiceModel;
using PelroRio.SVCLib.Core.Util;
using PelroRio.NDLib.Core.ExtendedMethods;
using System.Data.OleDb;
using PelroRio.SVCLib.Core.LSS;

namespace PelroRio.Services.IndexMaster.Service
{
    public class IndexMaster : IIndexMaster
    {
        /// <summary>
        /// Data access provider shared by every method of this instance; each service method
        /// reaches the database only through it.
        /// </summary>
        PelroRio.Services.IndexMaster.DB_Provider.DB_IndexMaster ODB = null;
        public IndexMaster()
        {
            ODB = new DB_Provider.DB_IndexMaster();
        }
        public IndexMasterContracts[] GetIndexMasterGridData(string strIndexCode, string strFilter)
        {
            try
            {
                // The provider's sequence is materialised with ToList and then copied into the
                // array that the service contract returns.
                return ODB.DB_Get_IndexMaster_GridData(strIndexCode, strFilter).ToList<IndexMasterContracts>().ToArray();
            }
            catch (Exception ex)
            {
                // GetBaseException follows InnerException to the innermost exception, so a client
                // sees the underlying error's message rather than a wrapper's; the stack trace is
                // not sent.
                throw new FaultException(ex.GetBaseException().Message);
            }
        }
        public IndexMasterContracts[] GetIndexMasterDataForDuplicate(string strIndexCode)
        {
            try
            {
                return ODB.DB_Get_IndexMaster_Data_For_Duplicate(strIndexCode).ToList<IndexMasterContracts>().ToArray();
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }
        public bool DeleteIndexMasterDetails(int strIM_ID)
        {
            try
            {
                // The provider's boolean is returned unchanged, so false means the provider
                // reported no deletion rather than an error; errors arrive as exceptions.
                if (ODB.DB_Delete_IndexMaster_Details(strIM_ID))
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// BlbChkd is handed to the provider untouched; how it changes the save is decided there.
        /// </summary>
        public bool SaveIndexMasterDetails(IndexMasterSaveContracts[] oIndexMasterSaveContracts, bool BlbChkd)
        {
             try
            {
                if (ODB.DB_Save_IndexMaster_Details(oIndexMasterSaveContracts, BlbChkd))
                {
                    return true;
                }
                else
                {
                    return false;
                }

            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        public IndexHistoryDataContracts[] GetIndexHistoryGridData(string strTag, string from_date, string to_date)
        {
            try
            {
                // The dates stay as strings here with no parsing or validation, so their format
                // must suit the provider.
                return ODB.DB_Get_IndexHistory_GridData(strTag, from_date, to_date).ToList<IndexHistoryDataContracts>().ToArray();
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }
        public bool DeleteIndexHistoryDetails(int strIH_ID)
        {
            try
            {
                if (ODB.DB_Delete_IndexHistory_Details(strIH_ID))
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }
        public bool SaveIndexHistoryData(IndexHistorySaveContracts[] oIndexHistorySaveContracts,string EntityID)
        {
            try
            {
                if (ODB.DB_Save_IndexHistory_Data(oIndexHistorySaveContracts, EntityID))
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        public FillChartDataContracts[] GetDataForChart(string IH_IM_ID, string from_date, string to_date)
        {
            try
            {
                // The id arrives as a string, unlike the int ids taken by the delete methods.
                return ODB.DB_Get_Data_For_Chart(IH_IM_ID, from_date, to_date).ToList<FillChartDataContracts>().ToArray();
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }
        public bool UpdateIndexMasterValue(string IM_ID,string User_ID)
        {
            try
            {
                return ODB.DB_Update_IndexMaster_Value(IM_ID,User_ID);
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                ODB = null;
            }
        }
        
/// <summary>
/// The parameter order differs from GenerateFilesFromByteIndHst, which takes the entity id before
/// the file bytes.
/// </summary>
public IndMasterImportContracts[] GenerateFilesFromByte(byte[] FileData, long ientity, string name)
        {
            try
            {

                //Defining connection strings
                string FilePath = string.Empty;
                string connectionString = string.Empty;
                System.Data.DataTable dtty = new System.Data.DataTable();
                string OLEDBVersion = "";

                // The temp directory is looked up per entity, with an empty string as the default,
                // so a missing setting falls back to the fixed path below.
                FilePath = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("DOCGEN_TEMP_PATH", ientity,"");
                if(FilePath == string.Empty)
                {
                    FilePath = @"C:\temp";
                }
                
                string uploadFilePath = GetUploadFilePath(FilePath, name);
                // WriteAllBytes creates or overwrites the file, so an earlier upload with the same
                // name is replaced.
                System.IO.File.WriteAllBytes(uploadFilePath, FileData);
                // The provider name is read only after the file has been written, so an empty INI
                // value leaves the file on disk and stops before any connection is attempted.
                OLEDBVersion = PELRORIO_INI_READER.Instance().Read("MicrosoftComponents", "OLEDBVersion", "");
                if(OLEDBVersion == "")
                {
                    throw new Exception("Error : OLEDB Version mentioned in INIXML file is not matched with that installed in machine");
                }

                // The provider name comes straight from the INI value, so that value must name an
                // OLE DB provider installed on this machine. The Excel 12.0 Xml property matches the
                // .xlsx format, and the first row of the sheet is read as column headers.
                connectionString = new OleDbConnectionStringBuilder { Provider = OLEDBVersion, DataSource = uploadFilePath }.ConnectionString + ";Extended Properties=\"Excel 12.0 Xml\";";
                // The query names the worksheet Sheet1, so a workbook without a sheet of that name
                // fails inside Fill. Fill opens and closes the connection the adapter builds from
                // the string.
                System.Data.OleDb.OleDbDataAdapter oAdaptr = new OleDbDataAdapter("SELECT * FROM [Sheet1$]", connectionString);
                oAdaptr.TableMappings.Add("Table", "ExcelTest");
                oAdaptr.Fill(dtty);
                // The sheet must carry these exact header texts; a missing one makes the Columns
                // indexer return null, and the rename throws a NullReferenceException to the
                // caller.
                dtty.Columns["Index Code"].ColumnName = "IM_Index_Code";
                dtty.Columns["Fixing Date"].ColumnName = "IM_Fixing_Date_Time";
                dtty.Columns["Closing Price"].ColumnName = "IM_Fixing_Current";
                // The renamed columns carry the IM_ names before the table is converted to import
                // contracts.
                return dtty.ToList<IndMasterImportContracts>().ToArray();

            }
            catch (System.Exception ex)
            {
                throw ex;
            }
            finally
            {
                ODB = null;
            }
        }

/// <summary>
/// Follows the same steps as GenerateFilesFromByte, but maps only the date and price columns to
/// history names.
/// </summary>
public IndexHistoryImportContracts[] GenerateFilesFromByteIndHst(long ientity, byte[] FileData,string name)
        {
             try
            {
                //Defining connection strings
                string FilePath = string.Empty;
                string connectionString = string.Empty;
                System.Data.DataTable dtty = new System.Data.DataTable();
                string OLEDBVersion = "";

                FilePath = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("DOCGEN_TEMP_PATH", ientity,"");
                if(FilePath == string.Empty)
                {
                    FilePath = @"C:\temp";
                }
                
                string uploadFilePath = GetUploadFilePath(FilePath, name);
                System.IO.File.WriteAllBytes(uploadFilePath, FileData);
                OLEDBVersion = PELRORIO_INI_READER.Instance().Read("MicrosoftComponents", "OLEDBVersion", "");
                if(OLEDBVersion == "")
                {
                    throw new Exception("Error : OLEDB Version mentioned in INIXML file is not matched with that installed in machine");
                }
                
                connectionString = new OleDbConnectionStringBuilder { Provider = OLEDBVersion, DataSource = uploadFilePath }.ConnectionString + ";Extended Properties=\"Excel 12.0 Xml\";";
                System.Data.OleDb.OleDbDataAdapter oAdaptr = new OleDbDataAdapter("SELECT * FROM [Sheet1$]", connectionString);
                oAdaptr.TableMappings.Add("Table", "ExcelTest");
                oAdaptr.Fill(dtty);
                // Only two headers are needed here; any other column, such as Index Code, keeps
                // its sheet name.
                dtty.Columns["Fixing Date"].ColumnName = "IH_Fixing_Date";
                dtty.Columns["Closing Price"].ColumnName = "IH_Fixing_Value";                
                return dtty.ToList<IndexHistoryImportContracts>().ToArray();

            }
            catch (System.Exception ex)
            {
                throw ex;
            }
            finally
            {
                ODB = null;
            }
        }

        /// <summary>
        /// Builds the target .xlsx path from the directory and the bare name. It throws
        /// ArgumentException when the resolved path is not inside that directory.
        /// </summary>
        private static string GetUploadFilePath(string basePath, string name)
        {
            // The trailing separator stops a sibling directory from matching. With base C:\temp,
            // baseFull is C:\temp\, so C:\temp2\x.xlsx does not pass.
            string baseFull = System.IO.Path.GetFullPath(basePath).TrimEnd('\\', '/') + System.IO.Path.DirectorySeparatorChar;
            // GetFullPath resolves any .. segments before the check. The name report gives
            // C:\temp\report.xlsx and passes, while ..\report gives C:\report.xlsx and is
            // rejected.
            string fullPath = System.IO.Path.GetFullPath(basePath + "\\" + name + ".xlsx");
            // The prefix is compared without regard to case, so C:\TEMP\report.xlsx still counts
            // as inside C:\temp\.
            if (!fullPath.StartsWith(baseFull, StringComparison.OrdinalIgnoreCase))
            {
                throw new ArgumentException("Invalid file name.", "name");
            }
            return fullPath;
        }
    }
}
