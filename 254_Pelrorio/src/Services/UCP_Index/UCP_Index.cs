/*
 * Reads index data, fixing dates and index history for a note, saves and deletes history entries,
 * reads and updates a default rate, and imports fixing values from an uploaded spreadsheet. Every
 * data method forwards its arguments to one DB_UCP_Index held in oDB. Each one either returns the
 * provider's flag or string as it is, or converts the provider's result to a contract array with
 * the ToList extension. The import follows the same flow as the holiday import in UCP_Holiday,
 * with the same temp folder setting, name check, provider setting and Sheet1 query, but it maps
 * the fixing columns and produces DC_UCP_IndHis rows.
 */
using System;
using PelroRio.DB_Provider.UCP_Index;
using System.Data;
using PelroRio.NDLib.Core.ExtendedMethods;
using PelroRio.Services.UCP_Index;
using System.Data.OleDb;
using PelroRio.SVCLib.Core.Util;
using PelroRio.SVCLib.Core.LSS;

namespace PelroRio.Services.UCP_Index
{
    /// <summary>
    /// Service facade over DB_UCP_Index. Unlike the other UCP services, most methods here rethrow
    /// the caught exception as it is instead of wrapping it in PelroRioServiceException.
    /// </summary>
    public class UCP_Index : IUCP_Index
    {
        private DB_UCP_Index oDB { set; get; }

        public UCP_Index()
        {
            oDB = new DB_UCP_Index();
        }

        #region"UCP_Index function"

        /// <summary>
        /// Despite its name, this is the service method; it delegates to the oDB method of the same
        /// name.
        /// </summary>
        public PelroRio.DataContracts.UCP_Index.DC_UCP_Index[] DB_GetIndex(string noteMasterId)
        {
            DataTable l_objTab;
            l_objTab = new DataTable();
            try
            {
                return oDB.DB_GetIndex(noteMasterId).ToList<PelroRio.DataContracts.UCP_Index.DC_UCP_Index>().ToArray();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// The history array and UserID go to the provider in a single call, and no per-row checks
        /// happen here.
        /// </summary>
        public Boolean DB_Save_Index_History_Details(PelroRio.DataContracts.UCP_Index.DC_UCP_IndexHistory[] I_objIndexHistory, string UserID)
        {
            try
            {
                return oDB.DB_Save_Index_History_Details(I_objIndexHistory, UserID);
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        public Boolean DB_Delete_Index_History_Details(String I_IH_ID)
        {

            DataTable l_objTab = new DataTable();

            try
            {
                return oDB.DB_Delete_Index_History_Details(I_IH_ID);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// The rate travels as text in both directions. It is read back as a string here and
        /// written as the string fixRate in DB_Update_DefaultRate, and this class never parses it
        /// as a number.
        /// </summary>
        public string DB_get_DefaultRate(string IM_ID)
        {
            try
            {
                return oDB.DB_get_DefaultRate(IM_ID);
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        public Boolean DB_Update_DefaultRate(string IM_ID, string fixRate)
        {
            try
            {
                return oDB.DB_Update_DefaultRate(IM_ID, fixRate);
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// DB_get_Date and DB_get_DateHistory take the same UCP_Index_DateRequest but return
        /// different contracts: DC_UCP_Date and DC_UCP_IndHis.
        /// </summary>
        public PelroRio.DataContracts.UCP_Index.DC_UCP_Date[] DB_get_Date(PelroRio.DataContracts.UCP_Index.UCP_Index_DateRequest oReq)
        {
            DataTable dt = new DataTable();
            try
            {
                return oDB.DB_get_Date(oReq).ToList<PelroRio.DataContracts.UCP_Index.DC_UCP_Date>().ToArray();
            }
            catch (System.Exception e)
            {
                throw e;
            }
        }
        public PelroRio.DataContracts.UCP_Index.DC_UCP_IndHis[] DB_get_DateHistory(PelroRio.DataContracts.UCP_Index.UCP_Index_DateRequest oReq)
        {
            var l_objTab = new DataTable();
            try
            {
                return oDB.DB_get_DateHistory(oReq).ToList<PelroRio.DataContracts.UCP_Index.DC_UCP_IndHis>().ToArray();
            }
            catch (Exception e)
            {
                throw e;
            }
        }
        #endregion



        /// <summary>
        /// The parameter order here is FileData, ientity, name, unlike the holiday import, which
        /// takes the entity first.
        /// </summary>
        public PelroRio.DataContracts.UCP_Index.DC_UCP_IndHis[] GenerateFilesFromByte(byte[] FileData, long ientity, string name)
        {
            try
            {
                string strDocGenTempPath = string.Empty;
                string msConnectionString = string.Empty;
                DataTable dt = new DataTable();
                string strOLEDBVersion = "";
                strDocGenTempPath = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("DOCGEN_TEMP_PATH", ientity, "");
                if (strDocGenTempPath == string.Empty)
                {
                    strDocGenTempPath = "C:\\temp";
                }
                // A name that resolves outside the temp folder throws ArgumentException before any
                // bytes are written.
                string strFilePath = GetUploadFilePath(strDocGenTempPath, name);
                System.IO.File.WriteAllBytes(strFilePath, FileData);
                strOLEDBVersion = PELRORIO_INI_READER.Instance().Read("MicrosoftComponents", "OLEDBVersion", "");
                if (strOLEDBVersion == "")
                {
                    throw new Exception("Error : OLEDB Version mentioned in INIXML file is not matched with that installed in machine");
                }
                msConnectionString = "Provider=" + strOLEDBVersion + ";Data Source=\"" + strFilePath.Replace("\"", "\"\"") + "\";Extended Properties=Excel 8.0;";
                OleDbDataAdapter cmdExcel = new OleDbDataAdapter("SELECT * FROM [Sheet1$]", msConnectionString);
                cmdExcel.TableMappings.Add("Table", "ExcelTest");

                // Fill reads every row of Sheet1 into dt. The renames below depend on the sheet
                // having the headers FixingDate, FixingValue and IH_ID.
                cmdExcel.Fill(dt);
                // If the sheet lacks a header, the name indexer returns null, so setting
                // ColumnName throws a NullReferenceException, which the catch rethrows.
                dt.Columns["FixingDate"].ColumnName = "FIXING_DATE";
                dt.Columns["FixingValue"].ColumnName = "IH_Fixing_Value";
                // After this rename, dt has no column named IH_ID; its values sit under
                // IH_Updated_At.
                dt.Columns["IH_ID"].ColumnName = "IH_Updated_At";
                return dt.ToList<PelroRio.DataContracts.UCP_Index.DC_UCP_IndHis>().ToArray();
            }

            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// Works the same way as UCP_Holiday.GetUploadFilePath: the full path must start with the
        /// temp folder plus one separator, compared case-insensitively.
        /// </summary>
        private static string GetUploadFilePath(string baseDir, string name)
        {
            string lBase = System.IO.Path.GetFullPath(baseDir).TrimEnd('\\', '/') + System.IO.Path.DirectorySeparatorChar;
            string lPath = System.IO.Path.GetFullPath(baseDir + "\\" + name + ".xlsx");
            if (!lPath.StartsWith(lBase, StringComparison.OrdinalIgnoreCase))
            {
                throw new ArgumentException("Invalid file name", "name");
            }
            return lPath;
        }

    }
}
