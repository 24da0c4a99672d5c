/*
 * Exposes holiday calendar operations as a service: lookups of holiday types, exchanges,
 * currencies or assets and option cuts; saving, deleting and querying holiday records; importing
 * holidays from an uploaded Excel file or from prepared lists; and the swap day-count run. The
 * constructor builds a logger from INI settings and a DB_HolidayCalenderSetup that uses it. Most
 * public methods pass their arguments to that object, turn tabular results into DTO arrays and
 * wrap failures in PelroRioServiceException. Many methods clear objHolidayCalender in finally, and
 * only the constructor creates it, so an instance serves one such call.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.IO;
using System.Data.OleDb;
using System.ServiceModel;
using System.ServiceModel.Web;
using System.Diagnostics;

using PelroRio.NDLib.Core.ExtendedMethods;
using PelroRio.NDLib.Core.Com;

using PelroRio.SVCLib.Core.LSS;
using PelroRio.SVCLib.Core.Com;
using PelroRio.SVCLib.Core.Util;

using PelroRio.Services.HolidayCalenderSetup.DataContract;
using PelroRio.Services.HolidayCalenderSetup.DB_Provider;
using PelroRio.Services.SystemMonitor;
using PelroRio.DataContracts.SystemMonitor;

namespace PelroRio.Services.HolidayCalenderSetup
{
    public class HolidayCalender : IHolidayCalender
    {
        /// <summary>
        /// Database layer that does the real work; created only in InitializeClassObject and set to
        /// null by the finally block of most service methods, so on an instance that has already
        /// served one of those methods a later call reaches a null reference, which that method's
        /// catch wraps.
        /// </summary>
        DB_HolidayCalenderSetup objHolidayCalender;

        private Logger oLogger;
        /// <summary>
        /// These three are set by RegisterServiceStart and read again by RegisterServiceEnd, so the
        /// completion report reuses the same service object and the same request with its job code,
        /// login and entity.
        /// </summary>
        private SystemMonitorService oSystemMonitorService;
        private SystemMonitorResuestDTO oMonitorRequest;
        private SystemMonitorResponseDTO oMonitorResponse;

        public HolidayCalender()
        {
            // Runs once per instance; it is the only place the logger and the database object are
            // created.
            InitializeClassObject();
        }

        private void InitializeClassObject()
        {
            if (oLogger == null)
            {
                try
                {
                    // The log folder is the directory part of the configured ServiceLogPath; level
                    // and file format also come from the LOG section of the INI file.
                    oLogger = new Logger("", "Holiday Import Batch", "", Path.GetDirectoryName(PELRORIO_INI_READER.Instance().Read("LOG", "ServiceLogPath", "")), false, PELRORIO_INI_READER.Instance().Read("LOG", "LogLevel", ""), PELRORIO_INI_READER.Instance().Read("LOG", "WriteLogFileFormat", ""));
                    // Growth control is switched on only for the exact values "YES" or "Y"; the
                    // size limit defaults to 1024 KB when the key is absent.
                    if (PELRORIO_INI_READER.Instance().Read("LOG", "ControlLogFileGrowth", "NO") == "YES" || PELRORIO_INI_READER.Instance().Read("LOG", "ControlLogFileGrowth", "NO") == "Y")
                        oLogger.SetLogSizeControlParams(true, Convert.ToInt32(PELRORIO_INI_READER.Instance().Read("LOG", "MaximumSizeAllowedForLogFileInKiloBytes", "1024")));
                }
                catch (Exception)
                {
                    // Reached when any INI read or the Convert.ToInt32 above throws, for example a
                    // non-numeric size limit; the logger is rebuilt with DEBUG level and INTERNAL
                    // format, and any growth control set on the first logger is lost with it.
                    oLogger = new Logger("", "Holiday Import Batch", "", Path.GetDirectoryName(PELRORIO_INI_READER.Instance().Read("LOG", "ServiceLogPath", "")), false, "DEBUG", "INTERNAL");
                }
            }
            if (objHolidayCalender == null)
            {
                // The database layer shares this instance's logger, so its messages go to the same
                // log file.
                objHolidayCalender = new DB_HolidayCalenderSetup(oLogger);
            }
        }

        /// <summary>
        /// Same shape as most methods below: log entry, forward to the database layer, map the rows
        /// to DTOs through the ToList extension, copy them into an array, and rethrow any failure
        /// as PelroRioServiceException.
        /// </summary>
        public HolidayType_DTO[] GetHolidayType()
        {
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                return objHolidayCalender.DB_GetHolidayType().ToList<HolidayType_DTO>().ToArray();
            }
            catch (Exception e)
            {
                throw (new PelroRioServiceException(e));
            }
            finally
            {
                // Clears the database object before the end-of-method debug line; the logger
                // itself is kept.
                objHolidayCalender = null; oLogger.WriteMethodEndDebugSymbol();
            }
        }
        public HolidayExchange_DTO[] GetExchange()
        {
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                return objHolidayCalender.DB_GetExchange().ToList<HolidayExchange_DTO>().ToArray();
            }
            catch (Exception e)
            {
                throw (new PelroRioServiceException(e));
            }
            finally
            {
                objHolidayCalender = null; oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// Currencies and assets are returned with the same DTO type used for holiday types.
        /// </summary>
        public HolidayType_DTO[] GetCurrencyOrAsset()
        {
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                return objHolidayCalender.DB_GetCurrencyOrAsset().ToList<HolidayType_DTO>().ToArray();
            }
            catch (Exception e)
            {
                throw (new PelroRioServiceException(e));
            }
            finally
            {
                objHolidayCalender = null; oLogger.WriteMethodEndDebugSymbol();
            }
        }

        public OptionCut_DTO[] GetOptionCut()
        {
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                return objHolidayCalender.DB_GetOptionCut().ToList<OptionCut_DTO>().ToArray();
            }
            catch (Exception e)
            {
                throw (new PelroRioServiceException(e));
            }
            finally
            {
                objHolidayCalender = null; oLogger.WriteMethodEndDebugSymbol();
            }
        }

        public bool SaveHolidayCalender(long idd, string[] holccy, string holtype, string[] holdate, string holname, string misc, string IUorD, string strCCYAllOrNot, string AppUser, string I_StrIPAddress)
        {
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                // The boolean comes straight from DB_SaveHolidayCalender; this method adds only
                // logging and exception wrapping around it.
                return objHolidayCalender.DB_SaveHolidayCalender(idd, holccy, holtype, holdate, holname, misc, IUorD, strCCYAllOrNot, AppUser, I_StrIPAddress);
            }
            catch (Exception e)
            {
                throw (new PelroRioServiceException(e));
            }
            finally
            {
                objHolidayCalender = null; oLogger.WriteMethodEndDebugSymbol();
            }
        }

        public HolidayCalender_Records_DTO[] GetHolidayCalender_Records(string strCCY, string strType, string strFromDate, string strToDate, string strHolName, string strEvent)
        {
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                return objHolidayCalender.DB_GetHolidayCalender_Records(strCCY, strType, strFromDate, strToDate, strHolName, strEvent).ToList<HolidayCalender_Records_DTO>().ToArray();
            }
            catch (Exception e)
            {
                throw (new PelroRioServiceException(e));
            }
            finally
            {
                objHolidayCalender = null; oLogger.WriteMethodEndDebugSymbol();
            }
        }

        public HolidayCalender_Records_API_DTO[] GetHolidayCalender_Records_API(string strCCY, string strType, string strFromDate, string strToDate, string strHolName, string strEvent )
        {
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                // Runs the same database query as GetHolidayCalender_Records and differs only in
                // mapping the rows to the API DTO type.
                return objHolidayCalender.DB_GetHolidayCalender_Records(strCCY, strType, strFromDate, strToDate, strHolName, strEvent).ToList<HolidayCalender_Records_API_DTO>().ToArray();
            }
            catch (Exception e)
            {
                throw (new PelroRioServiceException(e));
            }
            finally
            {
                objHolidayCalender = null; oLogger.WriteMethodEndDebugSymbol();
            }
        }

        public HolidayCalender_Records_DTO[] GetCurrencyHolidayCalenderDetails(string strCCY, string strType, string strFromDate, string strToDate)
        {
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                return objHolidayCalender.DB_GetCurrencyHolidayCalenderDetails(strCCY, strType, strFromDate, strToDate).ToList<HolidayCalender_Records_DTO>().ToArray();
            }
            catch (Exception e)
            {
                throw (new PelroRioServiceException(e));
            }
            finally
            {
                objHolidayCalender = null; oLogger.WriteMethodEndDebugSymbol();
            }
        }

        public bool DeleteRecords(string strid, string AppUserName, string I_StrIPAddress)
        {
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                // The record id arrives as a string and, together with the user name and IP
                // address, is passed on as given.
                return objHolidayCalender.DB_DeleteRecords(strid, AppUserName, I_StrIPAddress);
            }
            catch (Exception e)
            {
                throw (new PelroRioServiceException(e));
            }
            finally
            {
                objHolidayCalender = null; oLogger.WriteMethodEndDebugSymbol();
            }
        }

        public bool ImportPartialDataFromExcel(string AppUser, UDTSchema_DTO[] ds)
        {
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                // Takes rows that are already parsed; GenerateFilesFromByte produces the same row
                // type from an Excel upload and ends in this same database call.
                return objHolidayCalender.DB_ImportPartialDataFromExcel(AppUser, ds);
            }
            catch (Exception e)
            {
                throw (new PelroRioServiceException(e));
            }
            finally
            {
                objHolidayCalender = null; oLogger.WriteMethodEndDebugSymbol();
            }
        }
        /// <summary>
        /// Writes the uploaded workbook to disk, reads its first sheet through OLE DB and imports
        /// the rows under LoginID. Unlike the wrappers around it, it writes no begin or end debug
        /// lines, leaves objHolidayCalender in place and rethrows exceptions without wrapping them
        /// in PelroRioServiceException.
        /// </summary>
        public bool GenerateFilesFromByte(byte[] FileData, long ientity, String name, String LoginID)
        {
            try
            {
                String Location = String.Empty;
                String connectionString = String.Empty;

                System.Data.DataTable dt = new System.Data.DataTable();
                // Grab the bytes and write out the file
                // if file path is blank or is not configured in setup hr of finance entity then default it to C:/temp
                string providerName = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("DOCGEN_TEMP_PATH", ientity, "");
                Location = providerName;
                if (Location == String.Empty)
                {
                    // An empty entity setting falls back to C:\temp; that folder is used as given.
                    Location = @"C:\temp";
                }

                // Example: with Location "C:\temp" and name "Jan", the workbook is written to
                // C:\temp\Jan.xlsx, replacing any existing file of that name.
                string filePath = GetPathInsideFolder(Location, name + ".xlsx");

                File.WriteAllBytes(filePath, FileData);

                string OLEDBVersion = PELRORIO_INI_READER.Instance().Read("MicrosoftComponents", "OLEDBVersion", "");

                providerName = OLEDBVersion;

                if (providerName == "")
                {
                    // An empty OLEDBVersion setting stops the import after the file has already
                    // been written to disk.
                    throw new Exception("Error : OLEDB Version mentioned in INIXML file is not matched with that installed in machine");
                }

                OleDbConnectionStringBuilder csBuilder = new OleDbConnectionStringBuilder();
                csBuilder.Provider = providerName;
                csBuilder.DataSource = filePath;
                // "Excel 12.0" makes the OLE DB provider read the file as an .xlsx workbook.
                csBuilder["Extended Properties"] = "Excel 12.0";
                connectionString = csBuilder.ConnectionString;

                // Only the sheet named Sheet1 is read, and its first row supplies the column
                // names.
                string sheet = "SELECT * FROM [Sheet1$]";

                OleDbDataAdapter da = new OleDbDataAdapter(sheet, connectionString);
                da.TableMappings.Add("Table", "ExcelTest");
                da.Fill(dt);

                // Each assignment looks up a column by its expected header; if the sheet has no
                // such column the lookup returns null and setting ColumnName throws, so the import
                // stops before any rows reach the database.
                dt.Columns["Currency"].ColumnName = "Currency";
                dt.Columns["HolidayDate"].ColumnName = "HolidayDate";
                dt.Columns["HolidayName"].ColumnName = "HolidayName";
                dt.Columns["HolidayType"].ColumnName = "HolidayType";
                dt.Columns["ID"].ColumnName = "ID";
                dt.Columns["Event"].ColumnName = "Event";

                return objHolidayCalender.DB_ImportPartialDataFromExcel(LoginID, dt.ToList<UDTSchema_DTO>().ToArray());
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Resolves fileName inside folder and refuses any result that lands outside it.
        /// </summary>
        private static string GetPathInsideFolder(string folder, string fileName)
        {
            string basePath = Path.GetFullPath(folder);
            // The trailing separator keeps the prefix test exact: without it, folder C:\temp would
            // also accept a path under C:\temp2.
            if (!basePath.EndsWith(Path.DirectorySeparatorChar.ToString()))
                basePath += Path.DirectorySeparatorChar;
            string fullPath = Path.GetFullPath(Path.Combine(basePath, fileName));
            // Example: folder C:\temp with fileName "..\x.xlsx" resolves to C:\x.xlsx, which does
            // not start with C:\temp\, so an ArgumentException naming the caller's "name"
            // parameter is thrown.
            if (!fullPath.StartsWith(basePath, StringComparison.OrdinalIgnoreCase))
                throw new ArgumentException("Invalid file name.", "name");
            return fullPath;
        }
        public bool SaveImportData(HolidayCalendarImport_All[] list ,string Updated_By, DateTime Updated_At)
        {
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                // The Updated_By and Updated_At values are supplied by the caller and passed
                // through unchanged.
                return objHolidayCalender.DB_SaveImportData(list, Updated_By, Updated_At);
            }
            catch (Exception e)
            {
                throw (new PelroRioServiceException(e));
            }
            finally
            {
                objHolidayCalender = null; oLogger.WriteMethodEndDebugSymbol();
            }
        }
        public bool SaveImportDataForWeb(UDTSchema_WebDTO[] list, string Updated_By, DateTime Updated_At)
        {
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                return objHolidayCalender.DB_SaveImportDataForWeb(list, Updated_By, Updated_At);
            }
            catch (Exception e)
            {
                throw (new PelroRioServiceException(e));
            }
            finally
            {
                objHolidayCalender = null; oLogger.WriteMethodEndDebugSymbol();
            }
        }
        /// <summary>
        /// Unlike most wrappers, this one logs the error text before wrapping it and does not clear
        /// objHolidayCalender.
        /// </summary>
        public DC_HolidayCalendarCurrency[] getCurrencyListHolidayCalendarDate(DateTime strDate, string user)
        {
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                return objHolidayCalender.DB_GetCurrencyListHolidayCalendarDate(strDate).ToList<DC_HolidayCalendarCurrency>().ToArray();

            }
            catch (Exception e)
            {
                oLogger.LogErrorMessage("Error in function 'getCurrencyListHolidayCalendarDate' " + e.ToString());
                throw (new PelroRioServiceException(e));
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// Registers the job with the system monitor, runs the day-count calculation in the
        /// database and reports the outcome. The configuration names passed in are logged and
        /// handed to DB_CalculateSwapDays as they are.
        /// </summary>
        public void CalculateSwapDays(string UserID, string ConfigCalculateSwapPointsFromIR, string ConfigDayCountComandTimeout, long EntityID, string ExternalJobCode)
        {
            try
            {
                oLogger.LogDebugMessage("Start of function RegisterServiceStart.");
                RegisterServiceStart(UserID, EntityID, ExternalJobCode);
                oLogger.LogDebugMessage("End of function RegisterServiceStart.");
                oLogger.LogDebugMessage("ConfigCalculateSwapPointsFromIR config Name : " + ConfigCalculateSwapPointsFromIR);
                oLogger.LogDebugMessage(" ConfigDayCountComandTimeout Config Name : " + ConfigDayCountComandTimeout);
                oLogger.LogDebugMessage("Start of function DB_CalculateSwapDays.");
                // Timing starts after the start registration, so the logged time covers the
                // database call and the logging around it.
                Stopwatch stopWatch = System.Diagnostics.Stopwatch.StartNew();

                if (objHolidayCalender.DB_CalculateSwapDays(UserID, ConfigCalculateSwapPointsFromIR, ConfigDayCountComandTimeout))
                {
                    oLogger.LogInformationMessage(" Service CalculateSwapDays executed successfully .");
                    oLogger.LogDebugMessage("Start of function RegisterServiceEnd.");
                    RegisterServiceEnd(JobStatus.Successful);
                    oLogger.LogDebugMessage("End of function RegisterServiceEnd.");
                }
                else
                    oLogger.LogErrorMessage("Error while executing Service CalculateSwapDays .");
                oLogger.LogDebugMessage("End of function DB_CalculateSwapDays.");
                stopWatch.Stop();
                Int64 time = stopWatch.ElapsedMilliseconds;
                oLogger.LogDebugMessage("Time require to execute DB_CalculateSwapDays db function in milisecond is : " + time.ToString());
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Exception :" + ex.Message + " Stack Trace " + ex.StackTrace.ToString());
                oLogger.LogDebugMessage("Start of function RegisterServiceEnd.");
                // A failure from the database call or the success path is reported to the monitor
                // as Unsuccessful before being rethrown with disk-file logging.
                RegisterServiceEnd(JobStatus.Unsuccessful);

                oLogger.LogDebugMessage("End of function RegisterServiceEnd.");
                throw (new PelroRioServiceException(ex, LogDestination.DISKFILE));
            }
        }
        #region "File Register"
        /// <summary>
        /// Method is used to register the start time in file register
        /// </summary>
        /// <param name="LoginId"></param>
        /// <param name="EntityId"></param>
        private void RegisterServiceStart(string LoginId, long EntityId,string ExternalJobCode)
        {
            try
            {
                oSystemMonitorService = new SystemMonitorService();

                oMonitorRequest = new SystemMonitorResuestDTO();
                // Callers that pass no external job code are recorded as the interface job; any
                // non-empty code is recorded as the web app job.
                if (string.IsNullOrEmpty(ExternalJobCode))
                    oMonitorRequest.JobCode = "Swap DayCount Interface";
                else
                    oMonitorRequest.JobCode = "Swap DayCount WebApp";

                oMonitorRequest.JobType = "ONLINE"; ;
                oMonitorRequest.LoginId = LoginId;
                oMonitorRequest.EntityId = EntityId;
                oMonitorResponse = oSystemMonitorService.RegisterServiceStart(oMonitorRequest);
                // A refused registration is logged as a warning and the calculation still goes
                // ahead.
                if (!oMonitorResponse.RequestComplete)
                {
                    oLogger.LogWarningMessage(oMonitorResponse.FailureReason);
                }
            }
            catch (Exception ex)
            {
                // Monitor failures are logged and swallowed, so monitoring problems never stop the
                // calculation.
                oLogger.LogErrorMessage("Error while register service start : " + ex.GetBaseException().Message);
            }
        }
        /// <summary>
        /// Method is used to register the end time in file register
        /// Method is used to register the end time in file register
        /// </summary>
        /// <param name="oStatus"></param>
        private void RegisterServiceEnd(JobStatus oStatus)
        {
            try
            {
                // Only the status changes; the job code, login and entity set at start are sent
                // again. If RegisterServiceStart failed before setting the request, the resulting
                // exception is caught and logged below.
                oMonitorRequest.Status = oStatus;
                oMonitorResponse = oSystemMonitorService.RegisterServiceComplete(oMonitorRequest);
                if (!oMonitorResponse.RequestComplete)
                {
                    oLogger.LogWarningMessage(oMonitorResponse.FailureReason);
                }
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error while register service end : " + ex.GetBaseException().Message);
            }
        }
        #endregion ("File Register")

        public HolidayCalender_Records_DTO[] GetHolidayDetails(DC_GetCurrencyHolidayDetails currencyHolidayDetails)
        {
            try
            {
                // Queries the same way as GetCurrencyHolidayCalenderDetails, but takes its filters
                // from a single request object.
                DataTable dtresult = objHolidayCalender.DB_GetCurrencyHolidayCalenderDetails(currencyHolidayDetails.strCCY, currencyHolidayDetails.strType, currencyHolidayDetails.strFromDate, currencyHolidayDetails.strToDate);

                // The row count and every column name are written at error level for each call.
                oLogger.LogErrorMessage("Row" + dtresult.Rows.Count);
                foreach (DataColumn item in dtresult.Columns)
                {
                    oLogger.LogErrorMessage("column" + item.ColumnName);
                }

                return dtresult.ToList<HolidayCalender_Records_DTO>().ToArray();
            }
            catch (Exception e)
            {
                throw (new PelroRioServiceException(e));
            }
            finally
            {
                objHolidayCalender = null; oLogger.WriteMethodEndDebugSymbol();
            }
        }

        public string testex(string ccy, string entityID)
        {
            // Returns the two arguments joined; for example "USD" and "12" give "USD12".
            return ccy + entityID;
        }

        public CustomCal[] GetCustomCalendarCurrencyDropdown()
        {
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                // Rows are mapped into CustomCal objects for the currency drop-down and returned
                // as an array.
                return objHolidayCalender.DB_GetCustomCalendarCurrencyDropdown().ToList<CustomCal>().ToArray();
            }
            catch (Exception e)
            {
                throw (new PelroRioServiceException(e));
            }
            finally
            {
                objHolidayCalender = null; oLogger.WriteMethodEndDebugSymbol();
            }
        }
    }   
}
