/*
 * Reads holiday calendars by currency, lists currencies, inserts and deletes holiday entries, and
 * imports holiday rows from an uploaded spreadsheet. The data calls go through one DB_UCP_Holidays
 * created per service instance and convert the provider's result with the ToList extension. The
 * import writes the uploaded bytes to a temp folder chosen per entity, reads the sheet named
 * Sheet1 through OLE DB, renames the header columns and converts the rows to HolidayCalendar
 * contracts, without making any provider call.
 */
using System;
using System.Data;
using PelroRio.DataContracts.UCP_Holiday;
using PelroRio.DB_Provider.UCP_Holiday;
using PelroRio.Services.UCP_Holiday;
using PelroRio.NDLib.Core.ExtendedMethods;
using System.Data.OleDb;
using PelroRio.SVCLib.Core.Util;
using PelroRio.SVCLib.Core.LSS;

namespace PelroRio.Services.UCP_Holiday
{
    /// <summary>
    /// Service facade over DB_UCP_Holidays; data calls wrap failures in PelroRioServiceException,
    /// while the spreadsheet import rethrows them as they are.
    /// </summary>
    public class UCP_Holiday : IUCP_Holiday
    {
        private DB_UCP_Holidays oDB { set; get; }
        public UCP_Holiday()
        {
            oDB = new DB_UCP_Holidays();
        }

        #region IUCP_Holiday Members

        public PelroRio.DataContracts.UCP_Holiday.HolidayCalendar[] GetHolidayRecords(string strCurremcy)
        {
            DataTable lDT_Tab;
            try
            {
                lDT_Tab = new DataTable();
                return oDB.DB_GetRecords(strCurremcy).ToList<PelroRio.DataContracts.UCP_Holiday.HolidayCalendar>().ToArray();
            }
            catch (Exception ex)
            {
                throw new SVCLib.Core.Com.PelroRioServiceException(ex);
            }
        }

        public PelroRio.DataContracts.UCP_Holiday.Currency[] GetCurrency()
        {
            var lDT_Tab = new DataTable();
            try
            {
                return oDB.DB_GetCurrency().ToList<PelroRio.DataContracts.UCP_Holiday.Currency>().ToArray();
            }
            catch (Exception ex)
            {
                throw new SVCLib.Core.Com.PelroRioServiceException(ex);
            }
        }

        public Boolean Insert_HolidaysDetail(PelroRio.DataContracts.UCP_Holiday.HolidaysList[] struct_holiday)
        {
            try
            {
                return oDB.DB_Insert_HolidaysDetail(struct_holiday);
            }
            catch (Exception ex)
            {
                throw new SVCLib.Core.Com.PelroRioServiceException(ex);
            }
        }

        public Boolean Delete_HolidaysDetail(PelroRio.DataContracts.UCP_Holiday.HolidaysList[] struct_Holiday)
        {
            try
            {
                return oDB.DB_Delete_HolidaysDetail(struct_Holiday);
            }
            catch (Exception ex)
            {
                throw new SVCLib.Core.Com.PelroRioServiceException(ex);
            }
        }


        #endregion

        /// <summary>
        /// The steps run in a fixed order: resolve the folder, validate the file name, write the
        /// bytes, then open them. The OLE DB provider reads the workbook from disk, so the file
        /// must be in place before Fill.
        /// </summary>
        public PelroRio.DataContracts.UCP_Holiday.HolidayCalendar[] GenerateFilesFromByteHolidays(long ientity, byte[] FileData, string name)
        {
            try
            {
                string strDocGenTempPath = string.Empty;
                string msConnectionString = string.Empty;
                DataTable dt = new DataTable();
                string strOLEDBVersion = "";
                // An empty setting for this entity falls back to C:\temp. That folder must exist
                // on the host, or WriteAllBytes throws and the import fails.
                strDocGenTempPath = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("DOCGEN_TEMP_PATH", ientity, "");
                if (strDocGenTempPath == string.Empty)
                {
                    strDocGenTempPath = "C:\\temp";
                }
                string strFilePath = GetUploadFilePath(strDocGenTempPath, name);
                System.IO.File.WriteAllBytes(strFilePath, FileData);
                strOLEDBVersion = PELRORIO_INI_READER.Instance().Read("MicrosoftComponents", "OLEDBVersion", "");
                if (strOLEDBVersion == "")
                {
                    throw new Exception("Error : OLEDB Version mentioned in INIXML file is not matched with that installed in machine");
                }
                // Doubling any double quote keeps the whole path inside the quoted Data Source
                // value. The provider name comes from the INI setting checked just above.
                msConnectionString = "Provider=" + strOLEDBVersion + ";Data Source=\"" + strFilePath.Replace("\"", "\"\"") + "\";Extended Properties=Excel 8.0;";
                OleDbDataAdapter cmdExcel = new OleDbDataAdapter("SELECT * FROM [Sheet1$]", msConnectionString);
                cmdExcel.TableMappings.Add("Table", "ExcelTest");

                cmdExcel.Fill(dt);
                dt.Columns["ID"].ColumnName = "ID";
                dt.Columns["Currency"].ColumnName = "HolidayCurrency";
                dt.Columns["Holiday Date"].ColumnName = "HolidayDate";
                dt.Columns["Holiday Name"].ColumnName = "HolidayName";
                dt.Columns["Holiday Type"].ColumnName = "HolidayType";
                return dt.ToList<PelroRio.DataContracts.UCP_Holiday.HolidayCalendar>().ToArray();
            }

            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// Builds baseDir\name.xlsx and rejects it unless it resolves inside baseDir. The base gets
        /// exactly one trailing separator, so a sibling folder cannot pass the prefix test. For
        /// example, with baseDir C:\temp, the name rates gives C:\temp\rates.xlsx and is accepted,
        /// while ..\temp2\a resolves to C:\temp2\a.xlsx, which does not start with C:\temp\, so the
        /// method throws ArgumentException.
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
