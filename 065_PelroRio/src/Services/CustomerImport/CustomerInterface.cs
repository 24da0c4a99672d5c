/*
 * Imports customer and account records from a file in a configured folder and sends them to the
 * database layer in batches. Insert_Update_CustInterface drives the main path. It fetches the
 * integration template settings and builds a logger from them, then registers the run. ReadFile
 * parses the fixed-length file, and ImportCustomer validates the body rows in one database call,
 * splits the passing rows into chunks and sends each chunk to Create_Update_Customer. Archive_File
 * then moves the source file into the archive folder. Import_Update_CSVFiles is a second path that
 * reads a comma-separated file, passes it to the margin update call and archives it. The logger,
 * the database helper and the liveness flags are shared state set at the start of a run, so the
 * logger must exist before any helper logs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.ServiceModel;
using PelroRio.NDLib.Core.Com;
using System.Globalization;
using PelroRio.SVCLib.Core.DB;
using PelroRio.SVCLib.Core.Util;
using System.IO;
using Microsoft.VisualBasic.FileIO;
using PelroRio.DataContracts.SystemMonitor;
using PelroRio.Services.SystemMonitor;
using PelroRio.Services.CustomerInterface;
using PelroRio.DataContracts.CustomerInterface;
using PelroRio.DataContracts.INTMap;
using PelroRio.DataContracts.Enums;
using PelroRio.DataContracts.Static.CustomerProfile;
using PelroRio.DataContracts.Static.CustomerAccount;
namespace PelroRio.Services.CustomerImport
{
    /// <summary>
    /// Service implementation behind ICustomerInterface. Insert_Update_CustInterface always builds
    /// a fresh logger through InitializeLog. Import_Update_CSVFiles uses InitializeLogger, which
    /// builds one only when none exists yet, so a second CSV run on the same instance keeps the
    /// first run's logger and login id.
    /// </summary>
    public class CustomerInterface : ICustomerInterface
    {
        #region Member Area

        // Customer Service Member Area
        private Logger oLogger;

        /// <summary>
        /// Used to register the start of a run and to record its end with a JobStatus;
        /// Insert_Update_CustInterface ends every run it starts through this object, in the normal
        /// path or in its catch block.
        /// </summary>
        CustomerService oCustomerService;
        /// <summary>
        /// Database helper for validation, customer creation, schema and lookup reads. Its Logger
        /// property is pointed at the current run's logger before any database work, so
        /// database-side messages land in the same log file.
        /// </summary>
        private DB_Customer_Import oDB;

        /// <summary>
        /// Reported by ICustomerInterface.IsAlive. It starts as true when the instance is
        /// constructed, is set true when Insert_Update_CustInterface begins and is cleared in its
        /// finally block, so it reads false after any such run has finished.
        /// </summary>
        public bool IsAlive = true;

        #endregion
        #region Constructor Area

        // Customer Service Constructor Area
        public CustomerInterface()
        {
            if (this.oCustomerService == null)
            {
                this.oCustomerService = new CustomerService();
            }

            // Creates the database helper; its Logger is attached later, once a run has built the
            // logger.
            this.InitializeDBClassObject();
        }

        /// <summary>
        /// Creates the database helper only when the field is still empty, so calling it again
        /// keeps the existing instance and whatever Logger was assigned to it.
        /// </summary>
        private void InitializeDBClassObject()
        {
            if (this.oDB == null)
            {
                this.oDB = new DB_Customer_Import();
            }
        }

        #endregion
        #region ICustomerInterface Method Definition Area 

        /// <summary>
        /// Method used to Insert and/or Update CustomerInterface
        /// </summary>
        /// <param name="oFileReadingParameter"></param>
        public void Insert_Update_CustInterface(FileReadingParameter oFileReadingParameter)
        {    
            // Receives the parsed file; only its "Body" table is passed on to the import.
            DataSet Dt = null;
            // Decides the job status when an exception reaches the catch block. It becomes true
            // only after the file has been read, and ImportCustomer sets it back to false before
            // rethrowing its own failures. So a failure while reading or importing gives
            // Unsuccessful, and a failure after a finished import, such as during archiving, still
            // gives Successful.
            bool ServiceEndResult = false;
            // Filled by ReadFile through ref with the bare name of the matched file, without its
            // folder; Archive_File later joins it with the import folder to locate the file it
            // moves.
            string FileName = string.Empty;

            try
            {                

                IsAlive = true;
                IsCustInterfaceAlive = true;

                // Looks up the template settings by template, event, product and entity. ReadFile
                // and Archive_File repeat the same lookup, and each call creates a new service
                // client.
                PelroRioCommunicationTemplateDetailDTO oINTMAPSetting = GetINTMAPSetting(oFileReadingParameter.TemplateName, oFileReadingParameter.EventName, oFileReadingParameter.ProductName, oFileReadingParameter.EntityID);

                // Must run before any logging: it replaces oLogger with one whose folder and level
                // come from these template settings. The calling mode argument is passed as an
                // empty string.
                InitializeLog(oINTMAPSetting, oFileReadingParameter.LoginID, "", oFileReadingParameter.EntityName);

                // Attaches the new logger to the database helper; doing this before
                // RegisterServiceStart keeps all later database messages in this run's log.
                this.oDB.Logger = this.oLogger;

                oLogger.LogDebugMessage("Start of function RegisterServiceStart.");
                // Registers the run before the file is touched. If this call or anything after it
                // throws, the catch block below closes the run with RegisterServiceEnd.
                oCustomerService.RegisterServiceStart(oFileReadingParameter.LoginID, oFileReadingParameter.EntityID);
                oLogger.LogDebugMessage("End of function RegisterServiceStart.");

                oLogger.LogDebugMessage("Start of function ReadFile function");
                // May throw when the template, the import folder or the matching file is missing.
                // In that case ServiceEndResult is still false, and the catch reports the job as
                // Unsuccessful.
                Dt = ReadFile(oFileReadingParameter, ref oLogger, ref FileName);
                oLogger.LogDebugMessage("End of function ReadFile function");
                // Marks that the file was read. Example trace: if ImportCustomer then throws, it
                // first sets this flag back to false, so the catch reports Unsuccessful; if only
                // archiving throws, the flag stays true and the job is reported Successful.
                ServiceEndResult = true;
               
                oLogger.LogDebugMessage("Start of function ImportCustomer");
                // The flag is passed by ref. ImportCustomer may return early when no record passes
                // validation; that is not an exception, so the run continues to archiving.
                ImportCustomer(Dt.Tables["Body"], oFileReadingParameter.EntityID, oFileReadingParameter.LoginID, oFileReadingParameter.TemplateName, ref ServiceEndResult);
                oLogger.LogDebugMessage("End of function ImportCustomer");

                oLogger.LogDebugMessage("Start of function RegisterServiceEnd.");

                oLogger.LogDebugMessage("Start of function for Archiving file.");

                // Archive_File either returns true or throws, so the status lines inside this
                // block run only when the file was moved to the archive folder.
                if (Archive_File(oFileReadingParameter.TemplateName, oFileReadingParameter.EventName, oFileReadingParameter.ProductName, oFileReadingParameter.EntityID, FileName))
                {
                    oLogger.LogDebugMessage("End of function for Archiving file.");

                    // Both branches record the job as Successful; the second one only adds error
                    // lines that point readers to the service log.
                    if (ServiceEndResult)
                    {
                        oCustomerService.RegisterServiceEnd(JobStatus.Successful);
                        oLogger.LogDebugMessage("Service ended successfully");
                    }
                    else
                    {
                        oCustomerService.RegisterServiceEnd(JobStatus.Successful);
                        oLogger.LogErrorMessage("Service ended successfully with some errors on customer records");
                        oLogger.LogErrorMessage("For more details refer service log files.");
                    }

                    oLogger.LogDebugMessage("End of function RegisterServiceEnd.");
                }

            }
            catch (Exception ex)
            {
                // Same decision as in the try block, but reached by an exception. A true flag
                // means the import itself had finished, so the job is still recorded as Successful
                // and the exception is only logged.
                if (ServiceEndResult)
                {
                    oCustomerService.RegisterServiceEnd(JobStatus.Successful);
                    oLogger.LogDebugMessage("Service ended successfully");
                }
                else
                {
                    oCustomerService.RegisterServiceEnd(JobStatus.Unsuccessful);
                    oLogger.LogErrorMessage("Service ended unsuccessfully.");
                    oLogger.LogErrorMessage("For more details refer service log files.");
                }


                // GetBaseException gives the innermost exception's message for a short line; the
                // next line logs the full text, which includes the stack trace.
                oLogger.LogErrorMessage("Exception : " + ex.GetBaseException().Message);
                oLogger.LogErrorMessage("Exception details : " + ex.ToString());
                IsAlive = false;
                IsCustInterfaceAlive = false;                
            }
            finally
            {
                // Runs after both the normal and the failing path, so both liveness flags read
                // false once any run has ended.
                IsAlive = false;
                IsCustInterfaceAlive = false; 
            }

        }

        /// <summary>
        /// Moves the imported file from the import folder into the archive folder under a
        /// timestamped name. It returns true on success and throws on any problem, including an
        /// empty archive path. The settings are fetched again here rather than passed in from
        /// ReadFile.
        /// </summary>
        private bool Archive_File(string TemplateName, string EventName, string ProductName, long EntityID, string FileName)
        {
            PelroRioHardDriveTemplateDetailsDTO oFTPINTMAP = null;
            string TmpFile = string.Empty;            
            string FullPath = string.Empty;
            

            try
            {
                PelroRioCommunicationTemplateDetailDTO oINTMAPSetting = GetINTMAPSetting(TemplateName, EventName, ProductName, EntityID);

                // Exact runtime type comparison, so only settings whose type is exactly the
                // hard-drive template type are cast and used here.
                if (oINTMAPSetting.GetType() == typeof(PelroRioHardDriveTemplateDetailsDTO))
                {
                    oFTPINTMAP = (PelroRioHardDriveTemplateDetailsDTO)Convert.ChangeType(oINTMAPSetting, typeof(PelroRioHardDriveTemplateDetailsDTO));
                }                

                // An empty archive path makes the method throw instead of moving the file, and the
                // caller's catch then decides the job status.
                if (oFTPINTMAP.HD_ImportArchiveFilePath != "")
                {
                    // Creates the archive folder when it is missing; Directory.CreateDirectory
                    // also creates any missing parent folders.
                    if (!System.IO.Directory.Exists(oFTPINTMAP.HD_ImportArchiveFilePath))
                    {
                        oLogger.LogInformationMessage("Archive path does not exist. Creating arhive path.");
                        System.IO.Directory.CreateDirectory(oFTPINTMAP.HD_ImportArchiveFilePath);
                        
                    }

                    // The configured extension is compared case-insensitively with ".CSV"; any
                    // other extension, including ".txt" in any case, gives an archived name ending
                    // in ".txt".
                    if (oINTMAPSetting.OutPutFileExtension.ToUpper() == ".CSV")
                    {
                        // Name is archive folder + LocalFileName + timestamp + extension. The "hh"
                        // specifier is the 12-hour clock without an AM/PM marker. For example,
                        // LocalFileName "CUST" at 2:07:09 PM gets the time part "020709" after the
                        // date digits.
                        FullPath = oFTPINTMAP.HD_ImportArchiveFilePath + "\\" + oINTMAPSetting.LocalFileName + System.DateTime.Now.ToString("yyyyMMddhhmmss") + ".CSV";
                    }
                    else
                    {
                        FullPath = oFTPINTMAP.HD_ImportArchiveFilePath + "\\" + oINTMAPSetting.LocalFileName + System.DateTime.Now.ToString("yyyyMMddhhmmss") + ".txt";
                    }
                    // The source path is the import folder plus the name ReadFile found. File.Move
                    // throws if the target already exists, and the exception travels up to the
                    // caller's catch.
                    System.IO.File.Move(oFTPINTMAP.HD_ImportFilePath + "\\" + FileName, FullPath);
                    TmpFile = FullPath;
                }
                else
                {
                    throw new Exception("Archive path not defined. File will not be archived.");
                }

                return true;

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Locates the day's file in the import folder, keeps an untouched copy in the archive
        /// folder and strips every pipe character from the import file in place. It then parses the
        /// file with the fixed-length schema from the template document. Because the import file
        /// itself is rewritten, the file that Archive_File moves later has no pipes, while the
        /// "_ARCHIVE_" copy keeps the original text.
        /// </summary>
        private DataSet ReadFile(FileReadingParameter oFileReadingParameter, ref Logger oLogger, ref string FileName)
        {
            NDLib.IO.File.FixedLengthFile oFixedLengthFile;
            NDLib.IO.File.FixedLength.Structure.FileSchema oFileSchema;
            PelroRioHardDriveTemplateDetailsDTO oFTPINTMAP = null;
            // This value is HardDrive on every path through the method, so the file-location block
            // below runs for any settings type.
            ExportChannelType oMethod = ExportChannelType.HardDrive;

            string TmpFile = string.Empty;
            string Dest = string.Empty;

            try
            {

                oMethod = ExportChannelType.HardDrive;
                // The fixed-length reader is bound to the entity id; its schema is built from the
                // template document below.
                oFixedLengthFile = new NDLib.IO.File.FixedLengthFile(oFileReadingParameter.EntityID);
                oFileSchema = new NDLib.IO.File.FixedLength.Structure.FileSchema();

                PelroRioCommunicationTemplateDetailDTO oINTMAPSetting = GetINTMAPSetting(oFileReadingParameter.TemplateName, oFileReadingParameter.EventName, oFileReadingParameter.ProductName, oFileReadingParameter.EntityID);

                if (oINTMAPSetting.GetType() == typeof(PelroRioHardDriveTemplateDetailsDTO))
                {
                    oMethod = ExportChannelType.HardDrive;
                    oFTPINTMAP = (PelroRioHardDriveTemplateDetailsDTO)Convert.ChangeType(oINTMAPSetting, typeof(PelroRioHardDriveTemplateDetailsDTO));                   
                }

                // The template document is read as text and turned into the record layout. This
                // happens before the data file is located, so a missing or unreadable template
                // fails the run before the import folder is searched.
                oFileSchema = oFixedLengthFile.GetFileSchema(System.IO.File.ReadAllText(oINTMAPSetting.TemplateDocumentPath));

                if (oMethod == ExportChannelType.HardDrive)
                {
                    string TargetFile = null;

                    // The local file name is the prefix of the search pattern, so an empty value
                    // would match unrelated files; it is rejected here.
                    if (string.IsNullOrEmpty(oFTPINTMAP.LocalFileName))
                    {
                        throw new Exception("Local FileName not defined.");
                    }

                    // The import folder must already exist; unlike the archive folder, it is not
                    // created here.
                    if (!System.IO.Directory.Exists(oFTPINTMAP.HD_ImportFilePath))
                    {
                        throw new Exception("ImportFilePath not defined. ");
                    }

                    // Passes "ddMMyyyy" as the date format. For a CSV extension the search pattern
                    // becomes LocalFileName + "_" + date in that format + "*.CSV". For a TXT
                    // extension the date is not part of the pattern, so any file starting with the
                    // local name matches.
                    TargetFile = TakeFileFromFolder(oFTPINTMAP.LocalFileName, oFTPINTMAP.OutPutFileExtension, oFileReadingParameter.GlobalserverDate, ref oINTMAPSetting, "ddMMyyyy");                    

                    // TakeFileFromFolder returns null when nothing matches; the message shows the
                    // expected name built with the same date format.
                    if (TargetFile == null)
                    {
                        throw new Exception("File with local file name: " + oFTPINTMAP.LocalFileName + "_" + oFileReadingParameter.GlobalserverDate.ToString("ddMMyyyy") + " with extension: " + oFTPINTMAP.OutPutFileExtension + " does not exist at import file path location " + oFTPINTMAP.HD_ImportFilePath + " .");
                    }

                    // Only the bare name goes back to the caller for Archive_File; the next line
                    // rebuilds the full path for reading.
                    FileName = TargetFile;
                    TmpFile = oFTPINTMAP.HD_ImportFilePath + "\\" + TargetFile;
                }

                // Uses the class field, not the ref parameter of the same name; both refer to the
                // logger the caller created.
                oFixedLengthFile.LogIt = this.oLogger;

                // Backup name is archive folder + LocalFileName + "_ARCHIVE_" + 12-hour timestamp
                // + ".txt", whatever the real extension of the file.
                string SourceFile = oFTPINTMAP.HD_ImportArchiveFilePath + "\\" + oFTPINTMAP.LocalFileName + "_ARCHIVE_" + System.DateTime.Now.ToString("yyyyMMddhhmmss") + ".txt";

                // Creates the archive folder if needed; this does nothing when it already exists.
                System.IO.Directory.CreateDirectory(oFTPINTMAP.HD_ImportArchiveFilePath);
	            // Copies with overwrite, so a second run within the same second replaces the
	            // earlier backup instead of failing.
	            System.IO.File.Copy(TmpFile, SourceFile, true);

                // Removes every "|" in the whole file, including any inside field values, before
                // parsing. The fixed-length reader therefore sees the text without them, and the
                // positions in the schema must match this stripped text.
                System.IO.File.WriteAllText(TmpFile, System.IO.File.ReadAllText(TmpFile).Replace("|",""));

                // Parses the stripped file with the schema. The caller reads the "Body" table;
                // Header and Footer below expect "Header" and "Footer" tables in such a DataSet.
                return oFixedLengthFile.ReadFile(oFileSchema, TmpFile);
               
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Fetches the template settings for one template, event, product and entity. The service
        /// takes the entity id as an int, so Convert.ToInt32 throws OverflowException for an id
        /// outside the int range. The argument order of GetTemplateInfo differs from this method's:
        /// template, entity, product, event.
        /// </summary>
        private PelroRioCommunicationTemplateDetailDTO GetINTMAPSetting(string TemplateCode, string EventCode, string ProductCode, long EntityId)
        {

            try
            {
                INTMAP.FinIQINTMAPService IntmapService = new INTMAP.FinIQINTMAPService();
                PelroRioCommunicationTemplateDetailDTO oINTMAPSetting = IntmapService.GetTemplateInfo(TemplateCode, Convert.ToInt32(EntityId), ProductCode, EventCode);
                return oINTMAPSetting;
            }
            catch (Exception)
            {
                throw;
            }
        }
        /// <summary>
        /// Picks the file to import by the configured extension. An extension containing "TXT"
        /// searches for LocalFile*.txt, and one containing "CSV" searches with the date in the
        /// name. The check ignores case and looks for the text anywhere, so ".txt" and "TXT" both
        /// qualify. The method returns the first name found, or null when the search finds nothing.
        /// </summary>
        private string TakeFileFromFolder(string LocalFile, string OutputExtension, DateTime ServerDate, ref PelroRioCommunicationTemplateDetailDTO oINTMAPSetting, string DateFormat = "yyyyMMdd")
        {
            try
            {
                FileInfo[] file = null;

                if (OutputExtension.ToUpper().Contains("TXT"))
                {
                    file = GetTXTFiles(LocalFile, ".txt", ServerDate, DateFormat, ref oINTMAPSetting);
                }
              
                else if (OutputExtension.ToUpper().Contains("CSV"))
                {
                    file = GetCSVFiles(LocalFile, OutputExtension.ToUpper(), ServerDate, DateFormat, ref oINTMAPSetting);
                }              
                
                // When the extension contains neither TXT nor CSV, file is still null here and
                // reading Length throws; the catch below turns that into a plain Exception.
                if (file.Length == 0)
                {
                    return null;
                }
                // Takes the first entry in the order GetFiles returns, which the platform does not
                // guarantee, so with several matching files the choice between them is not fixed.
                return file[0].Name;
            }
            catch (Exception ex)
            {
                // Rewraps any failure as a new Exception carrying only the innermost message; the
                // original exception type and stack trace are not kept.
                throw new Exception(ex.GetBaseException().Message.ToString());
            }
        }
        /// <summary>
        /// Lists the .txt files in the import folder whose names start with LocalFile. The date and
        /// format arguments are not used in the pattern: "CUST" gives "CUST*.txt", which matches
        /// both "CUST.txt" and "CUST_anything.txt". The settings must be the hard-drive type or the
        /// cast throws InvalidCastException.
        /// </summary>
        private FileInfo[] GetTXTFiles(string LocalFile, string OutputExtension, DateTime ServerDate, string DateFormat, ref PelroRioCommunicationTemplateDetailDTO oINTMAPSetting)
        {
            try
            {
                if (System.IO.Directory.Exists(((PelroRioHardDriveTemplateDetailsDTO)oINTMAPSetting).HD_ImportFilePath))
                {
                    System.IO.DirectoryInfo d = new System.IO.DirectoryInfo(((PelroRioHardDriveTemplateDetailsDTO)oINTMAPSetting).HD_ImportFilePath);

                    if (!string.IsNullOrEmpty(LocalFile))
                    {
                        return d.GetFiles(LocalFile + "*.txt");
                    }
                    else
                        throw new Exception("Please define Local filename in INTMAP setting.");
                }
                else
                {
                    throw new Exception("Reading Textfile Directory path " + ((PelroRioHardDriveTemplateDetailsDTO)oINTMAPSetting).HD_ImportFilePath + " does not exist.");
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Lists the CSV files for one day. The pattern is LocalFile + "_" + ServerDate in
        /// DateFormat + "*.CSV": with LocalFile "MM" and format "yyyyMMdd" it becomes
        /// "MM_&lt;yyyyMMdd&gt;*.CSV", so files for other days are not matched.
        /// </summary>
        private FileInfo[] GetCSVFiles(string LocalFile, string OutputExtension, DateTime ServerDate, string DateFormat, ref PelroRioCommunicationTemplateDetailDTO oINTMAPSetting)
        {
            try
            {
                if (System.IO.Directory.Exists(((PelroRioHardDriveTemplateDetailsDTO)oINTMAPSetting).HD_ImportFilePath))
                {
                    System.IO.DirectoryInfo d = new System.IO.DirectoryInfo(((PelroRioHardDriveTemplateDetailsDTO)oINTMAPSetting).HD_ImportFilePath);

                    if (!string.IsNullOrEmpty(LocalFile))
                    {
                        return d.GetFiles(LocalFile + "_" + ServerDate.ToString(DateFormat) + "*.CSV");
                    }
                    else
                        throw new Exception("Please define Local filename in INTMAP setting.");
                }
                else
                {
                    throw new Exception("Reading Textfile Directory path " + ((PelroRioHardDriveTemplateDetailsDTO)oINTMAPSetting).HD_ImportFilePath + " does not exist.");
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Builds the logger for the CSV path only when none exists yet. The folder is the
        /// directory part of the INI ServiceLogPath, and growth control is on only for the exact
        /// values "YES" or "Y". If anything throws, for example a non-numeric size that makes
        /// Convert.ToInt32 fail, a fallback logger with level DEBUG and format INTERNAL replaces
        /// the partly configured one.
        /// </summary>
        internal void InitializeLogger(string LoginId = "")
        {
            if (oLogger == null)
            {
                try
                {
                    oLogger = new Logger(LoginId, "CustomerService", "", Path.GetDirectoryName(PELRORIO_INI_READER.Instance().Read("LOG", "ServiceLogPath", "")), true, PELRORIO_INI_READER.Instance().Read("LOG", "LogLevel", ""), PELRORIO_INI_READER.Instance().Read("LOG", "WriteLogFileFormat", ""));
                    // The INI value is compared case-sensitively here, so "yes" leaves growth
                    // control off; InitializeLog accepts any value starting with Y after trimming
                    // and upper-casing.
                    if (PELRORIO_INI_READER.Instance().Read("LOG", "ControlLogFileGrowth", "NO") == "YES" || PELRORIO_INI_READER.Instance().Read("LOG", "ControlLogFileGrowth", "NO") == "Y")
                    {
                        oLogger.SetLogSizeControlParams(true, Convert.ToInt32(PELRORIO_INI_READER.Instance().Read("LOG", "MaximumSizeAllowedForLogFileInKiloBytes", "1024")));
                    }
                }
                catch (Exception)
                {
                    oLogger = new Logger("", "CustomerService", "", Path.GetDirectoryName(PELRORIO_INI_READER.Instance().Read("LOG", "ServiceLogPath", "")), true, "DEBUG", "INTERNAL");
                }

            }
        }
        /// <summary>
        /// Always replaces oLogger. The log folder is the template's LogFilePath when that folder
        /// exists, otherwise the directory of the INI ServiceLogPath. The level is then overridden
        /// by the template's EnableDebugLog flag, so the INI LogLevel given to the constructor does
        /// not decide the final level.
        /// </summary>
        private void InitializeLog(PelroRioCommunicationTemplateDetailDTO oFTPINTMAP, string UserID, string p_strCallingMode, string EntityName)
        {
            string filename_error;

            if (FileSystem.DirectoryExists(oFTPINTMAP.LogFilePath))
            {
                filename_error = oFTPINTMAP.LogFilePath;
            }
            else
            {
                filename_error = Path.GetDirectoryName(PELRORIO_INI_READER.Instance().Read("LOG", "ServiceLogPath", ""));
            }

            oLogger = new Logger(UserID, "Customer", EntityName, filename_error, false, PELRORIO_INI_READER.Instance().Read("LOG", "LogLevel", ""), PELRORIO_INI_READER.Instance().Read("LOG", "WriteLogFileFormat", ""));
            // Trims and upper-cases before testing the first letter, so "y", " Yes" and "YES" all
            // turn growth control on.
            var blnControlLogFileGrowth = PELRORIO_INI_READER.Instance().Read("Log", "ControlLogFileGrowth", "").Trim().ToUpper().StartsWith("Y");
            int iLogFileMaxKiloBytes;
            // A missing or non-numeric size falls back to 1024 kilobytes instead of throwing.
            if (!int.TryParse(PELRORIO_INI_READER.Instance().Read("Log", "MaximumSizeAllowedForLogFileInKiloBytes", ""), out iLogFileMaxKiloBytes))
            {
                iLogFileMaxKiloBytes = 1024;
            }
            oLogger.SetLogSizeControlParams(blnControlLogFileGrowth, iLogFileMaxKiloBytes);

            // Debug level when the template asks for it, otherwise Info; this replaces whatever
            // level the constructor took from the INI file.
            if (oFTPINTMAP.EnableDebugLog)
            {
                oLogger.SystemDefinedLogLevel = NDLib.Core.Com.Core_Log.LogType.Debug_Log;
            }
            else
            {
                oLogger.SystemDefinedLogLevel = NDLib.Core.Com.Core_Log.LogType.Info_Log;
            }
        }

        /// <summary>
        /// Turns a list of objects into a table with one column per public instance property and
        /// one row per item. Columns are created without a type, so they take the default string
        /// type. An empty list gives a table with columns and no rows; the bulk validators use this
        /// to join lookup lists with the file rows.
        /// </summary>
        private DataTable ToDataTable<T>(List<T> items)
        {
            DataTable dataTable = new DataTable(typeof(T).Name);

            //Get all the properties
            System.Reflection.PropertyInfo[] Props = typeof(T).GetProperties(System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance);

            foreach (System.Reflection.PropertyInfo prop in Props)
            {
                //Setting column names as Property names
                dataTable.Columns.Add(prop.Name);
            }
            foreach (T item in items)
            {
                var values = new object[Props.Length];
                for (int i = 0; i < Props.Length; i++)
                {
                    //inserting property values to datatable rows
                    values[i] = Props[i].GetValue(item, null);
                }
                dataTable.Rows.Add(values);
            }

            return dataTable;
        }

        /// <summary>
        /// Checks one file row against lookup data loaded in advance and throws at the first
        /// failing check with a message naming the bad value. The checks run in this order: RM name
        /// and code, customer id type, account relationship code, currency, account type and
        /// segment. The lookup arguments are passed by ref but are only read.
        /// </summary>
        private void Validate_Mapped_Fields_Recods(DataRow dr, long EntityID, ref DataTable RM_DataTable, ref List<Customer_Id_Doc_Type> oCustomer_Id_Doc_Type, ref DataTable CustomerType_dataTable, ref List<CustomerTypes> oCustomerTypesList, ref List<DCGetAssetDeatils> oDCGetAssestDetails, ref List<AttachAccountDetails> oAttachAccountDetails, ref DataTable Common_CustomerSegment, ref DataTable CUstomerSegment, string USEDocTypeCOnfig)
        {

            try
            {
                // RM checks apply only to primary rows ("P", any case) with at least one holder;
                // any other relationship code skips them with a debug line.
                if (dr["Account_Relationship_code"].ToString().ToUpper() == "P" && Convert.ToInt64(dr["No_Of_Holders"]) >= 1)
                {
                    // Single quotes are doubled because the value is placed inside a quoted
                    // DataTable.Select literal; "O'Neil" becomes 'O''Neil' in the filter.
                    if (RM_DataTable.Select(" DealerName  = '" + dr["RM_Name"].ToString().Replace("'", "''") + "' ").Length == 0)
                    {
                        throw new Exception("RM Name " + dr["RM_Name"].ToString() + " does not exist in System.");
                    }

                    if ( RM_DataTable.Select(" Misc5  = '" + dr["RM_Code"].ToString().Replace("'", "''") + "' ").Length == 0 )
                    {
                        throw new Exception("RM Code " + dr["RM_Code"].ToString() + " does not exist in System.");
                    }
                    
                }
                else
                {
                    oLogger.LogDebugMessage("Validation for RM Code and RM Name skipped on Joint Customer Account.");                    
                }

                // New validation for Customer ID type

                if (USEDocTypeCOnfig.ToUpper() == "ENTITY")
                {
                    if (!(oCustomer_Id_Doc_Type.Exists(e => e.Id_Doc_Type == dr["Customer_ID_type"].ToString())))
                    {
                        throw new Exception("Customer_ID_type : " + dr["Customer_ID_type"].ToString() + " does not exist in our system in Identity_Document_Types table.");
                    }
                }
                else
                {

                    if (CustomerType_dataTable.Select( " Misc1 =  "+ dr["Customer_ID_type"].ToString() ).Length == 0)
                    {
                        throw new Exception("Customer_ID_Type : " + dr["Customer_ID_type"].ToString() + " does not contain in common data with Data_type value as cin_prefix . ");
                    }

                }

                //Acc RH Codes

                string Account_relationship_Code = string.Empty;
                // Any code other than "P" is treated as joint and must match a customer type whose
                // Member_Id upper-cases to "JOINT"; "P" must match one whose Member_Id upper-cases
                // to "P".
                if (dr["Account_Relationship_code"].ToString().ToUpper() == "P")
                {
                    Account_relationship_Code = "P";
                }
                else
                {
                    Account_relationship_Code = "JOINT";
                }

                if (!(oCustomerTypesList.Exists(e => e.Member_Id.ToUpper() == Account_relationship_Code)))
                {
                    throw new Exception(" Account relationship Code " + dr["Account_Relationship_code"].ToString().ToUpper() + " is not mapped/exist in our System. ");
                }


                //Acc currency
                if (!(oDCGetAssestDetails.Exists(e => e.Code == dr["Account_currency"].ToString())))
                {
                    throw new Exception(" Account Currency " + dr["Account_currency"].ToString() + " is not mapped/exist in our System. ");
                }

                //Acc type
                string AccountType = string.Empty;
                // The file codes CUR and SAV (any case) become the names used in the account type
                // list, "Current" and "Saving"; any other code fails here before the list is
                // consulted.
                if (dr["Account_type"].ToString().ToUpper() == "CUR")
                {
                    AccountType = "Current";
                }
                else if (dr["Account_type"].ToString().ToUpper() == "SAV")
                {
                    AccountType = "Saving";
                }
                else
                {
                    throw new Exception("Invalid Account Type " + dr["Account_type"].ToString().ToUpper() + " , Expected Value is either CUR or SAV . ");
                }

                if (!(oAttachAccountDetails.Exists(e => e.AC_Type_Code == AccountType)))
                {
                    throw new Exception("Account Type " + AccountType + " does not Exist in System. ");
                }

                //Cust Segment
                if (Common_CustomerSegment.Select("Data_Value = '" + dr["Segment"].ToString().Trim().Replace("'", "''") + "'").Length == 0)
                {
                    throw new Exception("Customer Segment " + dr["Segment"].ToString().Trim() + " does not exist in common data.");
                }

                if (CUstomerSegment.Select("Group_Code = '" + dr["Segment"].ToString().Trim().Replace("'", "''") + "'").Length == 0)
                {
                    throw new Exception("Customer Segment " + dr["Segment"].ToString().Trim() + " does not exist in customer group setup.");
                }

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }


        #region Linq For DataTable

        /// <summary>
        /// Keeps the rows of dt1 whose Field1 value, as an upper-cased string, equals the
        /// upper-cased Field2 value of at least one dt2 row; for example "sav" matches "SAV". The
        /// result is a new table with dt1's schema. CopyToDataTable throws
        /// InvalidOperationException when no row matches, so a file in which no row passes makes
        /// the calling validator throw.
        /// </summary>
        private DataTable getLinq(DataTable dt1, DataTable dt2, string Field1, string Field2)
        {
            return (from dt1row in dt1.AsEnumerable()
                    join dt2row in dt2.AsEnumerable() on dt1row[Field1].ToString().ToUpper() equals dt2row[Field2].ToString().ToUpper() into g
                    where g.Count() > 0
                    select dt1row).CopyToDataTable();
        }
        #endregion

        /// <summary>
        /// Runs eight set-based filters in a fixed order, each taking the failing rows out of
        /// dtBody through ref. A later filter sees only the rows that passed the earlier ones, so a
        /// row with several problems is logged once, under the first check it fails.
        /// </summary>
        private void Validate_of_Records_in_bulk(ref DataTable dtBody, DataTable RM_DataTable, List<Customer_Id_Doc_Type> oCustomer_Id_Doc_Type, DataTable CustomerType_dataTable, List<CustomerTypes> oCustomerTypesList, List<DCGetAssetDeatils> oDCGetAssestDetails, List<AttachAccountDetails> oAttachAccountDetails, DataTable Common_CustomerSegment, DataTable CUstomerSegment, string USEDocTypeCOnfig)
        {
            try
            {
                oLogger.LogDebugMessage("Start of function for validation of RM Name in bulk");
                Validate_Fields_In_Bulk_ForRMName(ref dtBody, RM_DataTable);
                oLogger.LogDebugMessage("End of function for validation of RM Name in bulk");

                oLogger.LogDebugMessage("Start of function for validation of RM Code in bulk");
                Validate_Fields_In_Bulk_ForRMCode(ref dtBody, RM_DataTable);
                oLogger.LogDebugMessage("End of function for validation of RM Code in bulk");

                oLogger.LogDebugMessage("Start of function for validation of Customer Type in bulk");
                VAlidate_Fields_In_Bulk_ForCustomer_Type(ref dtBody, USEDocTypeCOnfig, oCustomer_Id_Doc_Type, CustomerType_dataTable);
                oLogger.LogDebugMessage("Start of function for validation of Customer Type in bulk");

                oLogger.LogDebugMessage("Start of function for validation of Account_RelationShip_Code in bulk");
                Validate_Fields_In_Bulk_For_Account_RelationShip_Code(ref dtBody, oCustomerTypesList);
                oLogger.LogDebugMessage("End of function for validation of Account_RelationShip_Code in bulk");

                oLogger.LogDebugMessage("Start of function for validation of AccountType in bulk");
                Validate_Fields_In_BUlk_For_AccountType(ref dtBody, oAttachAccountDetails);
                oLogger.LogDebugMessage("End of function for validation of AccountType in bulk");

                oLogger.LogDebugMessage("Start of function for validation of AccountCurrency in bulk");
                Validate_Fields_In_Bulk_For_AccountCurrency(ref dtBody, oDCGetAssestDetails);
                oLogger.LogDebugMessage("End of function for validation of AccountCurrency in bulk");

                oLogger.LogDebugMessage("Start of function for validation of CommonData_Segment in bulk");
                Validate_Fields_In_Bulk_For_CommonData_Segment(ref dtBody, Common_CustomerSegment);
                oLogger.LogDebugMessage("End of function for validation of CommonData_Segment in bulk");

                oLogger.LogDebugMessage("Start of function for validation of Customer_Segment in bulk");
                Validate_Fields_In_Bulk_For_Customer_Segment(ref dtBody, CUstomerSegment);
                oLogger.LogDebugMessage("End of function for validation of Customer_Segment in bulk");

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Removes rows whose Segment has no matching Group_Code in the customer group setup and
        /// logs each one with its CIF. The removal uses Except with DataRowComparer.Default, which
        /// compares all column values and returns distinct rows, so identical duplicate rows in
        /// dtBody end up as one row. If every row fails, CopyToDataTable on the empty result
        /// throws.
        /// </summary>
        private void Validate_Fields_In_Bulk_For_Customer_Segment(ref DataTable dtBody, DataTable CUstomerSegment)
        {
            DataTable finalvalidatedt = null;

            try
            {
                DataTable validatedt = getLinq(dtBody, CUstomerSegment, "Segment", "Group_Code");
                if (validatedt != null && validatedt.Rows.Count > 0)
                {
                    finalvalidatedt = validatedt.Copy();
                }

                // Rows present in dtBody but absent from the matched set, compared by value across
                // all columns, are the failures.
                var result = dtBody.AsEnumerable().Except(finalvalidatedt.AsEnumerable()
                               , DataRowComparer.Default);

                if (result != null && result.Count() != 0)
                {
                    foreach (DataRow dr in result.CopyToDataTable().Rows)
                    {
                        oLogger.LogErrorMessage("Segment  " + dr["Segment"].ToString() + " does not exist in System, for CIF No " + dr["CIF"].ToString() + " .");
                    }

                    // Rebuilds dtBody from the rows not in the failure set. Because Except yields
                    // distinct rows, two identical body rows come out as one.
                    dtBody = (from t in dtBody.AsEnumerable()
                              select t).Except(from t in result.AsEnumerable()
                                               select t, DataRowComparer.Default).CopyToDataTable();

                    dtBody.AcceptChanges();
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Same filter as the customer segment check, against the Data_Value column of the common
        /// segment data; rows whose segment is missing there are logged and removed.
        /// </summary>
        private void Validate_Fields_In_Bulk_For_CommonData_Segment(ref DataTable dtBody, DataTable Common_CustomerSegment)
        {
            DataTable finalvalidatedt = null;

            try
            {
                finalvalidatedt = getLinq(dtBody, Common_CustomerSegment, "Segment", "Data_Value");

                var result = dtBody.AsEnumerable().Except(finalvalidatedt.AsEnumerable()
                               , DataRowComparer.Default);

                if (result != null && result.Count() != 0)
                {
                    foreach (DataRow dr in result.CopyToDataTable().Rows)
                    {
                        oLogger.LogErrorMessage("Segment  " + dr["Segment"].ToString() + " does not contain in common data with Data_type value as segment, for CIF No " + dr["CIF"].ToString() + " .");
                    }

                    dtBody = (from t in dtBody.AsEnumerable()
                              select t).Except(from t in result.AsEnumerable()
                                               select t, DataRowComparer.Default).CopyToDataTable();

                    dtBody.AcceptChanges();
                }

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Converts the asset list to a table and keeps rows whose Account_Currency matches a Code,
        /// ignoring case in the join. DataTable column lookup by name falls back to a
        /// case-insensitive match, so the column is found whether the file names it
        /// Account_Currency or Account_currency.
        /// </summary>
        private void Validate_Fields_In_Bulk_For_AccountCurrency(ref DataTable dtBody, List<DCGetAssetDeatils> oDCGetAssestDetails)
        {
            DataTable finalvalidatedt = null;

            try
            {
                DataTable DCGetassetdetailsdt = null;
                DCGetassetdetailsdt = ToDataTable(oDCGetAssestDetails);

                finalvalidatedt = getLinq(dtBody, DCGetassetdetailsdt, "Account_Currency", "Code");

                var result = dtBody.AsEnumerable().Except(finalvalidatedt.AsEnumerable()
                               , DataRowComparer.Default);

                if (result != null && result.Count() != 0)
                {
                    foreach (DataRow dr in result.CopyToDataTable().Rows)
                    {
                        oLogger.LogErrorMessage("Account Currency  " + dr["Account_Currency"].ToString() + " is not mapped/exist in our System. , for CIF No " + dr["CIF"].ToString() + " .");
                    }

                    dtBody = (from t in dtBody.AsEnumerable()
                              select t).Except(from t in result.AsEnumerable()
                                               select t, DataRowComparer.Default).CopyToDataTable();

                    dtBody.AcceptChanges();
                }

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Keeps rows whose Account_type matches a supported account type. The lookup's names are
        /// rewritten to the file's codes first: "Current" (any case) becomes CUR and "Saving"
        /// becomes SAV. Types with other names keep them and match only a file code spelled the
        /// same way.
        /// </summary>
        private void Validate_Fields_In_BUlk_For_AccountType(ref DataTable dtBody, List<AttachAccountDetails> oAttachAccountDetails)
        {
            DataTable finalvalidatedt = null;

            try
            {
                DataTable attachAccountDetailsdt = null;
                attachAccountDetailsdt = ToDataTable(oAttachAccountDetails);

                foreach (DataRow dr in attachAccountDetailsdt.Rows)
                {
                    // The rewrite changes only the temporary table built by ToDataTable, not the
                    // list passed in.
                    if (dr["AC_TYpe_Code"].ToString().ToUpper() == "CURRENT")
                    {
                        dr.SetField<string>("AC_TYpe_Code", "CUR");
                    }
                    else if (dr["AC_TYpe_Code"].ToString().ToUpper() == "SAVING")
                    {
                        dr.SetField<string>("AC_TYpe_Code", "SAV");
                    }
                }

                finalvalidatedt = getLinq(dtBody, attachAccountDetailsdt, "Account_type", "AC_TYpe_Code");

                var result = dtBody.AsEnumerable().Except(finalvalidatedt.AsEnumerable()
                               , DataRowComparer.Default);

                if (result != null && result.Count() != 0)
                {
                    foreach (DataRow dr in result.CopyToDataTable().Rows)
                    {
                        oLogger.LogErrorMessage("Account Type  " + dr["Account_type"].ToString() + " is not mapped/exist in our System. , for CIF No " + dr["CIF"].ToString() + " .");
                    }

                    dtBody = (from t in dtBody.AsEnumerable()
                              select t).Except(from t in result.AsEnumerable()
                                               select t, DataRowComparer.Default).CopyToDataTable();

                    dtBody.AcceptChanges();
                }

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Keeps rows whose Account_Relationship_code matches a customer type Member_Id, after a
        /// Member_Id of "JOINT" is rewritten to "PS". Example: Member_Ids {P, Joint} become {P,
        /// PS}, so file codes "p" and "PS" pass and "J" is logged and removed.
        /// </summary>
        private void Validate_Fields_In_Bulk_For_Account_RelationShip_Code(ref DataTable dtBody, List<CustomerTypes> oCustomerTypesList)
        {
            DataTable finalvalidatedt = null;

            try
            {

                DataTable CustomerTypesdt = null;
                CustomerTypesdt = ToDataTable(oCustomerTypesList);

                foreach (DataRow dr in CustomerTypesdt.Rows)
                {
                    if (dr["Member_Id"].ToString().ToUpper() == "JOINT")
                    {
                        dr.SetField<string>("Member_Id", "PS");
                    }
                }

                finalvalidatedt = getLinq(dtBody, CustomerTypesdt, "Account_Relationship_code", "Member_Id");

                var result = dtBody.AsEnumerable().Except(finalvalidatedt.AsEnumerable()
                               , DataRowComparer.Default);

                if (result != null && result.Count() != 0)
                {
                    foreach (DataRow dr in result.CopyToDataTable().Rows)
                    {
                        oLogger.LogErrorMessage("Account_Relationship_code  " + dr["Account_Relationship_code"].ToString() + " is not mapped/exist in our System. , for CIF No " + dr["CIF"].ToString() + " .");
                    }

                    dtBody = (from t in dtBody.AsEnumerable()
                              select t).Except(from t in result.AsEnumerable()
                                               select t, DataRowComparer.Default).CopyToDataTable();

                    dtBody.AcceptChanges();
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Filters rows by customer id type. In ENTITY mode the value must match an identity
        /// document type's Id_Doc_Type. In any other mode it must match the DisplayMember column of
        /// the cin_prefix common data, a different column from the Misc1 used by the per-row check.
        /// </summary>
        private void VAlidate_Fields_In_Bulk_ForCustomer_Type(ref DataTable dtBody, string USEDocTypeCOnfig, List<Customer_Id_Doc_Type> oCustomer_Id_Doc_Type, DataTable CustomerType_dataTable)
        {
            DataTable finalvalidatedt = null;

            try
            {

                if (USEDocTypeCOnfig.ToUpper() == "ENTITY")
                {
                    DataTable oCustomer_Id_Doc_Typedt = null;
                    oCustomer_Id_Doc_Typedt = ToDataTable(oCustomer_Id_Doc_Type);

                    finalvalidatedt = getLinq(dtBody, oCustomer_Id_Doc_Typedt, "Customer_ID_type", "Id_Doc_Type");

                    var result = dtBody.AsEnumerable().Except(finalvalidatedt.AsEnumerable()
                                   , DataRowComparer.Default);

                    if (result != null && result.Count() != 0)
                    {
                        foreach (DataRow dr in result.CopyToDataTable().Rows)
                        {
                            oLogger.LogErrorMessage("Customer_ID_type  " + dr["Customer_ID_type"].ToString() + " does not exist in our system in Identity_Document_Types table, for CIF No " + dr["CIF"].ToString() + " .");
                        }

                        dtBody = (from t in dtBody.AsEnumerable()
                                  select t).Except(from t in result.AsEnumerable()
                                                   select t, DataRowComparer.Default).CopyToDataTable();

                        dtBody.AcceptChanges();
                    }
                }
                else
                {
                    DataTable validatedt = getLinq(dtBody, CustomerType_dataTable, "Customer_ID_type", "DisplayMember");
                    if (validatedt != null && validatedt.Rows.Count > 0)
                    {
                        finalvalidatedt = validatedt.Copy();

                    }
                    else
                    {
                        throw new Exception("Check setup for Customer_ID_type in common data .");
                    }


                    var result = dtBody.AsEnumerable().Except(finalvalidatedt.AsEnumerable()
                                   , DataRowComparer.Default);

                    if (result != null && result.Count() != 0)
                    {
                        foreach (DataRow dr in result.CopyToDataTable().Rows)
                        {
                            oLogger.LogErrorMessage("Customer_ID_type  " + dr["Customer_ID_type"].ToString() + " does not contain in common data with Data_type value as cin_prefix, for CIF No " + dr["CIF"].ToString() + " .");
                        }

                        dtBody = (from t in dtBody.AsEnumerable()
                                  select t).Except(from t in result.AsEnumerable()
                                                   select t, DataRowComparer.Default).CopyToDataTable();

                        dtBody.AcceptChanges();
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Keeps rows whose RM_Name matches a DealerName in the RM table, ignoring case. Unlike the
        /// per-row check, this applies to joint rows as well.
        /// </summary>
        private void Validate_Fields_In_Bulk_ForRMName(ref DataTable dtBody, DataTable RM_DataTable)
        {
            DataTable finalvalidatedt = null;

            try
            {
                finalvalidatedt = getLinq(dtBody, RM_DataTable, "RM_Name", "DealerName");

                var result = dtBody.AsEnumerable().Except(finalvalidatedt.AsEnumerable()
                               , DataRowComparer.Default);

                if (result != null && result.Count() != 0)
                {
                    foreach (DataRow dr in result.CopyToDataTable().Rows)
                    {
                        oLogger.LogErrorMessage("RM Name  " + dr["RM_Name"].ToString() + " does not exist/mapped in System for CIF No " + dr["CIF"].ToString() + " . ");
                    }

                    dtBody = (from t in dtBody.AsEnumerable()
                              select t).Except(from t in result.AsEnumerable()
                                               select t, DataRowComparer.Default).CopyToDataTable();

                    dtBody.AcceptChanges();
                }

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Keeps rows whose RM_Code matches the Misc5 column of the same RM table, ignoring case.
        /// </summary>
        private void Validate_Fields_In_Bulk_ForRMCode(ref DataTable dtBody, DataTable RM_CodeDataTable)
        {
            DataTable finalvalidatedt = null;

            try
            {
                finalvalidatedt = getLinq(dtBody, RM_CodeDataTable, "RM_Code", "Misc5");

                var result = dtBody.AsEnumerable().Except(finalvalidatedt.AsEnumerable()
                               , DataRowComparer.Default);

                if (result != null && result.Count() != 0)
                {
                    foreach (DataRow dr in result.CopyToDataTable().Rows)
                    {
                        oLogger.LogErrorMessage("RM Code  " + dr["RM_Code"].ToString() + " does not exist/mapped in System for CIF No " + dr["CIF"].ToString() + " .");
                    }

                    dtBody = (from t in dtBody.AsEnumerable()
                              select t).Except(from t in result.AsEnumerable()
                                               select t, DataRowComparer.Default).CopyToDataTable();

                    dtBody.AcceptChanges();

                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }


        /// <summary>
        /// Prepares the body for the database-side check and returns the validation result. For the
        /// PROFILE_UPLOAD template, five date columns are reformatted first. Two columns, Remark1
        /// and Sr_No, are then added, and a copy of the body goes to Validate_Customer. The result
        /// is null when the body has no rows.
        /// </summary>
        private DataTable ValidateImportFile_Once(ref DataTable dtBody, long EntityID, string Template)
        {
            DataTable dtValidation = null;
            try
            {
                if (dtBody.Rows.Count > 0)
                {
                   
                    if (Template == "PROFILE_UPLOAD")
                    {
                        for (int i = 0; i < dtBody.Rows.Count; i++)
                        {
                            try
                            {
                                // Parses dd-MM-yyyy with the invariant culture and writes it back
                                // as dd-MMM-yyyy, so a numeric month becomes its three-letter
                                // English abbreviation. The five columns are converted in order,
                                // and the first one that fails to parse stops the sequence for
                                // that row.
                                dtBody.Rows[i]["Date_of_Birth"] = DateTime.ParseExact(dtBody.Rows[i]["Date_of_Birth"].ToString(), "dd-MM-yyyy", CultureInfo.InvariantCulture).ToString("dd-MMM-yyyy", CultureInfo.InvariantCulture);
                                dtBody.Rows[i]["Reg_Date"] = DateTime.ParseExact(dtBody.Rows[i]["Reg_Date"].ToString(), "dd-MM-yyyy", CultureInfo.InvariantCulture).ToString("dd-MMM-yyyy", CultureInfo.InvariantCulture);
                                dtBody.Rows[i]["Last_KYC_Done_ON"] = DateTime.ParseExact(dtBody.Rows[i]["Last_KYC_Done_ON"].ToString(), "dd-MM-yyyy", CultureInfo.InvariantCulture).ToString("dd-MMM-yyyy", CultureInfo.InvariantCulture);
                                dtBody.Rows[i]["Next_KYC_Due_ON"] = DateTime.ParseExact(dtBody.Rows[i]["Next_KYC_Due_ON"].ToString(), "dd-MM-yyyy", CultureInfo.InvariantCulture).ToString("dd-MMM-yyyy", CultureInfo.InvariantCulture);
                                dtBody.Rows[i]["Last_CPRA_Update"] = DateTime.ParseExact(dtBody.Rows[i]["Last_CPRA_Update"].ToString(), "dd-MM-yyyy", CultureInfo.InvariantCulture).ToString("dd-MMM-yyyy", CultureInfo.InvariantCulture);
                            }
                            catch
                            {
                                // Runs once per row after the first parse failure. Columns
                                // converted before the failure keep their new form; a value that
                                // is "00000000" or blank is cleared to null; any other unparsable
                                // value and the columns not yet reached stay as they were.
                                // Example: a valid birth date and a blank Reg_Date give a
                                // converted birth date, a null Reg_Date and three untouched KYC
                                // and CPRA columns.
                                if (dtBody.Rows[i]["Date_of_Birth"].ToString().Equals("00000000") || dtBody.Rows[i]["Date_of_Birth"].ToString().Trim().Equals(""))
                                    dtBody.Rows[i]["Date_of_Birth"] = null;

                                if (dtBody.Rows[i]["Reg_Date"].ToString().Equals("00000000") || dtBody.Rows[i]["Reg_Date"].ToString().Trim().Equals(""))
                                    dtBody.Rows[i]["Reg_Date"] = null;

                                if (dtBody.Rows[i]["Last_KYC_Done_ON"].ToString().Equals("00000000") || dtBody.Rows[i]["Last_KYC_Done_ON"].ToString().Trim().Equals(""))
                                    dtBody.Rows[i]["Last_KYC_Done_ON"] = null;

                                if (dtBody.Rows[i]["Next_KYC_Due_ON"].ToString().Equals("00000000") || dtBody.Rows[i]["Next_KYC_Due_ON"].ToString().Trim().Equals(""))
                                    dtBody.Rows[i]["Next_KYC_Due_ON"] = null;

                                if (dtBody.Rows[i]["Last_CPRA_Update"].ToString().Equals("00000000") || dtBody.Rows[i]["Last_CPRA_Update"].ToString().Trim().Equals(""))
                                    dtBody.Rows[i]["Last_CPRA_Update"] = null;
                            }
                            

                        }
                    }
                    // Remark1 is the column ImportCustomer reads to split valid from invalid rows,
                    // so the database check is expected to fill it for rejected rows; both new
                    // columns start empty.
                    dtBody.Columns.Add("Remark1");
                    dtBody.Columns.Add("Sr_No");                   
                    dtBody.AcceptChanges();

                   

                    DataTable dtValid; 
                    if (Template=="PROFILE_UPLOAD")
                    {
                        dtValid = oDB.DB_GetUDTSchema(DBN.CommonDBName, "UDT_ProfileImportTable");
                    }
                    else if (Template == "ACCOUNT_UPLOAD")
                    {
                        dtValid = oDB.DB_GetUDTSchema(DBN.CommonDBName, "UDT_AccountImportTable");
                    }

                   

                    dtValid = dtBody.Copy();
                    dtValid.AcceptChanges();

                    oLogger.LogDebugMessage("Start of function Validate_Customer");
                    oLogger.LogDebugMessage("dtValidation count is " + dtValid.Rows.Count.ToString());

                    // The database check receives the copied body with the entity and template.
                    // The returned table must carry Remark1 and the columns that
                    // Invalidated_records_logs reads, such as CIF and Account_number.
                    dtValidation = oDB.Validate_Customer(dtValid, EntityID, Template);

                    oLogger.LogDebugMessage("End of function Validate_Customer");

                }

                return dtValidation;

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Writes one numbered block per rejected row, numbered from 1, with its CIF, relationship
        /// code, account number and holder count. The database remark goes out as an error line
        /// that includes the CIF.
        /// </summary>
        private void Invalidated_records_logs(DataTable Invalidateddt)
        {
            try
            {
                oLogger.LogDebugMessage("-------------Start of Invalidated records details------------------- ");

                int Recordnumber = 1;
                foreach (DataRow dr in Invalidateddt.Rows)
                {
                    oLogger.LogDebugMessage("*******************************START********************************************");
                    oLogger.LogInformationMessage(" Record Number : " + Recordnumber.ToString());
                    oLogger.LogInformationMessage("CIF: " + dr["CIF"].ToString().Trim());
                    oLogger.LogInformationMessage("Relationship code: " + dr["Account_Relationship_code"].ToString().Trim() + ".");
                    oLogger.LogInformationMessage("Account Number: " + dr["Account_number"].ToString().Trim() + ".");
                    oLogger.LogInformationMessage("No Of Account Holders: " + dr["No_Of_Holders"].ToString().Trim() + ".");
                    oLogger.LogErrorMessage(dr["Remark1"].ToString() + " , for CIF No : " + dr["CIF"].ToString().Trim() + " . ");
                    Recordnumber += 1;
                    oLogger.LogDebugMessage("*******************************END********************************************");
                }

                oLogger.LogDebugMessage("-------------End of Invalidated records details  ------------------- ");
            }
            catch (Exception ex)
            {
                
                throw ex;
            }
        }

        /// <summary>
        /// Validates the rows in one database call, logs the rejected rows and splits the accepted
        /// ones into chunks. Each chunk goes to Create_Update_Customer on its own, so a failing
        /// chunk is logged and counted as failed while later chunks still run. A summary of totals
        /// closes the import. Any failure outside the chunk loop sets ServiceEndResult to false and
        /// rethrows to the caller.
        /// </summary>
        private void ImportCustomer(DataTable dtBody, long EntityID, string LoginID, string Template, ref bool ServiceEndResult)
        {
            DataTable dtValidation = null;
            DataTable FinalValid = null;
            DataTable FinalInvalid = null;
            int BatchSize;
            string USEDocTypeCOnfig;
            long InvalidCounterNo = 0;

            List<DataTable> dtCustomerDatachunkList = null;
            int DatatableNumber = 1;
            long TotalNumberofRecordsInImportFile = 0;
            long SucceedRecord = 0;
            long FailedRecord = 0;

            try
            {
                

                // Chunk size comes from the entity setting ChunkDataTableSize, or 500 when it is
                // not an integer. The value is parsed again with Convert.ToInt16, so a value that
                // fits an int but is above 32767 throws OverflowException, which fails the whole
                // import through the outer catch.
                if (int.TryParse(SVCLib.Core.LSS.PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("ChunkDataTableSize", EntityID, "").ToString(), out BatchSize))
                {
                    BatchSize = Convert.ToInt16(SVCLib.Core.LSS.PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("ChunkDataTableSize", EntityID, "").ToString()  );
                    oLogger.LogDebugMessage("Count of chunksize is " + BatchSize.ToString());
                }
                else
                {
                    BatchSize = 500;
                }



                USEDocTypeCOnfig = SVCLib.Core.LSS.PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("USEDOCUMENTTYPES", EntityID, "");

                oLogger.LogDebugMessage("USEDOCTYPE COnfig is" + USEDocTypeCOnfig);


                oLogger.LogDebugMessage("dtBody.Rows.Count is" + dtBody.Rows.Count.ToString());

                // An empty body is an error, not a no-op: the exception reaches the outer catch,
                // which marks the run as failed.
                if (dtBody.Rows.Count > 0)
                {

                    // Counted before any validation, so the closing summary's total includes
                    // rejected rows.
                    TotalNumberofRecordsInImportFile = dtBody.Rows.Count;

                    dtValidation = ValidateImportFile_Once(ref dtBody, EntityID, Template);

                    oLogger.LogDebugMessage("dtBody.Rows.Count is" + dtValidation.Rows.Count.ToString());
                    if (dtValidation.Rows.Count > 0)
                    {
                        oLogger.LogDebugMessage("\n");
                        oLogger.LogDebugMessage("------------------Before Processing , Records details are as follow :-------------------");
                        oLogger.LogDebugMessage("Total number of records in Import file is : " + TotalNumberofRecordsInImportFile.ToString());

                        // ISNULL(Remark1,'') treats a DBNull remark as empty, so a row is rejected
                        // exactly when the database wrote a non-empty remark.
                        if (dtValidation.Select(" ISNULL(Remark1,'') <> ''  ").Length != 0)
                        {
                            FinalInvalid = dtValidation.Select(" ISNULL(Remark1,'') <> ''  ").CopyToDataTable();
                            oLogger.LogDebugMessage("Total number of Invalid records are " + FinalInvalid.Rows.Count.ToString());
                            oLogger.LogDebugMessage("\n");
                            oLogger.LogDebugMessage("\n");

                            
                            oLogger.LogDebugMessage("Start of function for writing Invalid records logs ");
                            Invalidated_records_logs(FinalInvalid);
                            oLogger.LogDebugMessage("End of function for writing Invalid records logs ");

                            // Kept apart from the chunk counts and added to them in the closing
                            // summary.
                            InvalidCounterNo = FinalInvalid.Rows.Count;

                        }
                        else
                        {
                            oLogger.LogDebugMessage("No InValid record exist in Customer Import File ");
                            oLogger.LogDebugMessage("\n");
                        }

                        oLogger.LogDebugMessage("Count of finalvalidatedt is" + dtValidation.Select(" ISNULL(Remark1,'') = ''  ").Length.ToString());
                        // With no accepted rows the method returns here without the closing
                        // summary and without touching the database further; the caller still
                        // archives the file and reports success.
                        if (dtValidation.Select(" ISNULL(Remark1,'') = ''  ").Length != 0)
                        {
                            FinalValid = dtValidation.Select(" ISNULL(Remark1,'') = ''  ").CopyToDataTable();
                            oLogger.LogDebugMessage("Total Number of Valid records are : " + FinalValid.Rows.Count.ToString());
                            FinalValid = FinalValid.DefaultView.ToTable();

                            // Example: 1,200 accepted rows with a chunk size of 500 give three
                            // chunks of 500, 500 and 200 rows.
                            dtCustomerDatachunkList = SplitTable(FinalValid, BatchSize);
                            oLogger.LogDebugMessage("Total number of chunks " + dtCustomerDatachunkList.Count.ToString());
                        }
                        else
                        {
                            oLogger.LogDebugMessage("Total Number of Valid records are : 0");
                            return;
                        }

                    }
                }
                else
                {
                    throw new Exception("Customer Import file does not contain any data.");
                }


                oLogger.LogDebugMessage("Start of function delete_AH_Update_Log for deleting records ");
                // Runs once per import, before the first chunk is written, not once per chunk.
                oDB.delete_AH_Update_Log();
                oLogger.LogDebugMessage("End of function delete_AH_Update_Log for deleting records");

                oLogger.LogDebugMessage("Calling  function DB_CountryCode");
                string CountryCode = oDB.DB_Country_Code(EntityID);
                oLogger.LogDebugMessage("DB_Country_code returned " + CountryCode);



                DataTable dtAccountHolder = null;
                dtAccountHolder = oDB.DB_GetUDTSchema(DBN.CommonDBName, "UDT_Account_Holder");

                oLogger.LogDebugMessage("End of function DB_GetUDTSchema");

                oLogger.LogDebugMessage("Ended");

                oLogger.LogDebugMessage("Count of dtAccountHolder udt is" + dtAccountHolder.Rows.Count.ToString());
                oLogger.LogDebugMessage("Before for loop");

                // Each chunk has its own try block, so an exception in one chunk is logged by the
                // inner catch and the loop moves on to the next chunk.
                foreach (DataTable dtCustomerDatachunk in dtCustomerDatachunkList)
                {
                    oLogger.LogDebugMessage("Inside for loop of dtCustomerDatachunk");

                    try
                    {
                        int TotalnumberofrecordsinChunkDataTable = 0;

                        TotalnumberofrecordsinChunkDataTable = dtCustomerDatachunk.Rows.Count;

                        long Recordsucceedinchuck = 0;
                        long Recordfailedinchuck = 0;

                        DataTable  dtFinalDataTable1 = new DataTable();
                        oLogger.LogDebugMessage("Start of function Create_Update_Customer ");

                        if (dtCustomerDatachunk.Rows.Count > 0)
                        {
                            try
                            {
                                dtFinalDataTable1 = oDB.Create_Update_Customer(dtCustomerDatachunk, LoginID, EntityID.ToString(), Template);
                            }
                            catch (Exception e2)                            
                            {
                                Recordsucceedinchuck = 0;
                                Recordfailedinchuck = TotalnumberofrecordsinChunkDataTable;

                                oLogger.LogInformationMessage("");
                                oLogger.LogInformationMessage("----------------------------------------Chunk Datatable Summary--------------------------------------------");
                                oLogger.LogInformationMessage("Chunk Datatable Number is :  " + DatatableNumber.ToString());
                                oLogger.LogInformationMessage("Total Number of record in Chunk Datatable is : " + TotalnumberofrecordsinChunkDataTable.ToString());
                                oLogger.LogInformationMessage("Number of record succeed in Chunk Table is :" + Recordsucceedinchuck.ToString());
                                oLogger.LogInformationMessage("Number of record failed in Chunk table is  : " + Recordfailedinchuck.ToString());
                                oLogger.LogInformationMessage("----------------------------------------End of Chunk Datatable Summary--------------------------------------------");
                                oLogger.LogInformationMessage("");

                                DatatableNumber += 1;

                                SucceedRecord = SucceedRecord + Recordsucceedinchuck;
                                FailedRecord = FailedRecord + Recordfailedinchuck;



                                throw e2;

                            }
                        }
                        else
                        {
                            oLogger.LogErrorMessage("Chunk datatable Cannot be empty.");
                        }

                        oLogger.LogDebugMessage("End of function Create_Update_Customer ");

                        if (dtFinalDataTable1 != null && dtFinalDataTable1.Rows.Count > 0)
                        {
                            foreach (DataRow dr in dtFinalDataTable1.Rows)
                            {
                                // Rows flagged SL_FLAG "N" are only logged one by one, with their
                                // SR_NO and message; they are not counted. The counts below come
                                // only from rows flagged "Y".
                                if (dr["Status"].ToString().ToUpper() == "FAILED" && dr["SL_FLAG"].ToString().ToUpper() == "N")
                            
                                {

                                    oLogger.LogInformationMessage(" Record Number in Chunk DataTable is : " + dr["SR_NO"].ToString());
                                    oLogger.LogErrorMessage(dr["Logmessage"].ToString());
                                }
                                else if (dr["Status"].ToString().ToUpper() == "PASSED" && dr["SL_FLAG"].ToString().ToUpper() == "N")
                                {
                                    oLogger.LogInformationMessage("Record Number in Chunk DataTable is : " + dr["SR_NO"].ToString());
                                    oLogger.LogInformationMessage(dr["Logmessage"].ToString());
                                }

                                

                            }

                            // DataTable.Select ignores case by default because a table's
                            // CaseSensitive property starts as false. Example: a chunk that
                            // returns three PASSED rows and one FAILED row flagged Y, plus some
                            // rows flagged N, is counted as 3 succeeded and 1 failed.
                            Recordfailedinchuck = dtFinalDataTable1.Select("Status = 'FAILED' AND SL_Flag ='Y' ").Length;
                            Recordsucceedinchuck = dtFinalDataTable1.Select("Status ='PASSED' AND SL_Flag ='Y' ").Length ;

                        }
                        
                        oLogger.LogInformationMessage("");
                        oLogger.LogInformationMessage("----------------------------------------Chunk Datatable Summary--------------------------------------------");
                        oLogger.LogInformationMessage("Chunk Datatable Number is :  " + DatatableNumber.ToString());
                        oLogger.LogInformationMessage("Total Number of record in Chunk Datatable is : " + TotalnumberofrecordsinChunkDataTable.ToString());
                        oLogger.LogInformationMessage("Number of record succeed in Chunk Table is :" + Recordsucceedinchuck.ToString());
                        oLogger.LogInformationMessage("Number of record failed in Chunk table is  : " + Recordfailedinchuck.ToString());
                        oLogger.LogInformationMessage("----------------------------------------End of Chunk Datatable Summary--------------------------------------------");
                        oLogger.LogInformationMessage("");



                        DatatableNumber += 1;

                        SucceedRecord = SucceedRecord + Recordsucceedinchuck;
                        FailedRecord = FailedRecord + Recordfailedinchuck;
                    }
                    catch (Exception ex)
                    {
                        oLogger.LogErrorMessage("Error details " + ex.ToString());
                        oLogger.LogErrorMessage("Stack Trace :" + ex.StackTrace.ToString());
                    }
                }


                oLogger.LogInformationMessage("------------------------  START of Summary of Customer Interface  ------------------------------------------- ");
                oLogger.LogInformationMessage("Total Records: " + TotalNumberofRecordsInImportFile.ToString());
                oLogger.LogInformationMessage("Records successful: " + SucceedRecord.ToString());
                // Failed records are chunk failures plus rows the database check rejected.
                // Example: a file of 1,000 rows with 40 rejected gives 960 accepted rows in two
                // chunks. If chunk one reports 495 passed and 5 failed and chunk two (460 rows)
                // throws, the summary shows 495 successful and 5 + 460 + 40 = 505 failed.
                oLogger.LogInformationMessage("Records failed: " + (FailedRecord + InvalidCounterNo).ToString());
                oLogger.LogInformationMessage("------------------------  END of Summary of Customer Interface  ------------------------------------------- ");

            }
            catch (Exception ex)
            {

                oLogger.LogErrorMessage("Error details : " + ex.ToString());
                
                // Clearing the caller's flag before rethrowing makes Insert_Update_CustInterface
                // record the run as Unsuccessful.
                ServiceEndResult = false;
                throw ex;
            }


        }

        /// <summary>
        /// Checks one customer id type value on its own, reading the USEDOCUMENTTYPES setting and
        /// the lookup data again on every call. In ENTITY mode the value must equal an identity
        /// document type; otherwise it must match Misc1 in the cin_prefix common data. The method
        /// throws with a descriptive message when no match is found.
        /// </summary>
        private void Validate_Customer_ID_Type_Field(string Customer_ID_Type, int EntityID)
        {
            try
            {
                String USEDocTypeCOnfig = new PelroRio.Services.Configuration.PelroRioConfigurationProviderService().GetTextValue("USEDOCUMENTTYPES", EntityID);

                if (USEDocTypeCOnfig.ToUpper() == "ENTITY")
                {
                    Customer_Id_Doc_Type[] oRes = new PelroRio.Services.Static.CustomerProfile.CustomerProfile().DB_Get_Customer_Id_Doc_Type(EntityID.ToString());

                    List<Customer_Id_Doc_Type> oCustomer_Id_Doc_Type = oRes.ToList();

                    if (oCustomer_Id_Doc_Type.Exists(e => e.Id_Doc_Type == (Customer_ID_Type)))
                    {

                        Customer_Id_Doc_Type oCinOCustomer_Id_Doc_Type = oCustomer_Id_Doc_Type.Find(DocID => DocID.Id_Doc_Type == (Customer_ID_Type));
                    }
                    else
                    {
                        throw new Exception("Customer_ID_type : " + Customer_ID_Type + " does not exist in our system in Identity_Document_Types table.");
                    }
                }
                else
                {
                    DataTable CustomerType_dataTable = new DataTable();

                    CustomerType_dataTable = oDB.DB_GetCommonData("cin_prefix");


                    if (CustomerType_dataTable.Rows.Count > 0 && CustomerType_dataTable != null)
                    {


                        // The value is inserted into the Select filter without quotes, so
                        // DataTable expression rules, not string comparison, decide how it is
                        // read.
                        if (CustomerType_dataTable.Select(" Misc1 = " + (Customer_ID_Type)).Length == 0)
                        {
                            throw new Exception("Customer_ID_Type : " + Customer_ID_Type + " does not contain in common data with Data_type value as cin_prefix . ");
                        }
                    }
                    else
                    {
                        throw new Exception("Customer_ID_type is not defined in Common data Table with Data_type value as cin_prefix .");
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Returns the Misc1 value of the identity document type matching the given code when
        /// USEDOCUMENTTYPES is ENTITY. In any other mode it only validates against the cin_prefix
        /// common data and returns an empty string. PrepareAccountHolderUDT stores the result as
        /// AH_Type_1, so that column is empty outside ENTITY mode.
        /// </summary>
        private string Get_Customer_ID_Type_Field_Individual(string Customer_ID_Type, int EntityID)
        {
            string CustomerIDType = string.Empty;
            try
            {
                String USEDocTypeCOnfig = new PelroRio.Services.Configuration.PelroRioConfigurationProviderService().GetTextValue("USEDOCUMENTTYPES", EntityID);

                if (USEDocTypeCOnfig.ToUpper() == "ENTITY")
                {
                    Customer_Id_Doc_Type[] oRes = new PelroRio.Services.Static.CustomerProfile.CustomerProfile().DB_Get_Customer_Id_Doc_Type(EntityID.ToString());

                    List<Customer_Id_Doc_Type> oCustomer_Id_Doc_Type = oRes.ToList();

                    if (oCustomer_Id_Doc_Type.Exists(e => e.Id_Doc_Type == (Customer_ID_Type)))
                    {

                        Customer_Id_Doc_Type oCinOCustomer_Id_Doc_Type = oCustomer_Id_Doc_Type.Find(DocID => DocID.Id_Doc_Type == (Customer_ID_Type));
                        CustomerIDType = oCinOCustomer_Id_Doc_Type.Misc1;
                    }
                    else
                    {
                        throw new Exception("Customer_ID_type : " + Customer_ID_Type + " does not exist in our system in Identity_Document_Types table.");
                    }
                }
                else
                {
                    DataTable CustomerType_dataTable = new DataTable();

                    CustomerType_dataTable = oDB.DB_GetCommonData("cin_prefix");


                    if (CustomerType_dataTable.Rows.Count > 0 && CustomerType_dataTable != null)
                    {


                        if (CustomerType_dataTable.Select(" Misc1 = " + (Customer_ID_Type)).Length == 0)
                        {
                            throw new Exception("Customer_ID_Type : " + Customer_ID_Type + " does not contain in common data with Data_type value as cin_prefix . ");
                        }
                    }
                    else
                    {
                        throw new Exception("Customer_ID_type is not defined in Common data Table with Data_type value as cin_prefix .");
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return CustomerIDType;
        }

        /// <summary>
        /// Loads the whole RM table for the entity in one query; the bulk and per-row checks look
        /// up DealerName for RM names and Misc5 for RM codes in it.
        /// </summary>
        private DataTable Validate_RMName_Field(long EntityID)
        {
            try
            {
                return oDB.DB_RM_Name_Code_Exist(EntityID);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Database check for one row. Only primary rows with at least one holder are checked. When
        /// the code and name pair is not found, a second query on the name alone decides the
        /// message: a known name gives "code does not exist with name", an unknown name gives "code
        /// and name do not exist".
        /// </summary>
        private void Validate_RMName_Field(DataRow dr, long entityID)
        {
            try
            {
                

                if (dr["Account_Relationship_code"].ToString().ToUpper() == "P" && Convert.ToInt64(dr["No_Of_Holders"]) >= 1)
                {
                    if (!oDB.DB_RM_Name_Code_Exist(dr["RM_Code"].ToString(), dr["RM_Name"].ToString(), entityID))
                    {
                        if (oDB.DB_RM_Name_Exist(dr["RM_Name"].ToString(), entityID))
                        {
                            throw new Exception(" RM Code " + dr["RM_Code"].ToString() + " does not exist with RM Name " + dr["RM_Name"].ToString() + " in System. ");
                        }
                        else
                        {
                            throw new Exception("RM Code " + dr["RM_Code"].ToString() + " and RM Name " + dr["RM_Name"].ToString() + " does not exist in System.");
                        }                     
                    }
                }
                else
                {
                    oLogger.LogDebugMessage("Validation for RM Code and RM Name skipped on Joint Customer Account.");
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Checks an RM name against one of two lists chosen by entity settings. With
        /// EnablePrimaryRMGroupMapping set to Y (any case) it uses the RM group names, fetched with
        /// the login id when LRCBasedDealerComboInAccountSetup is true. Otherwise it uses all
        /// dealer names. The match on DealerName is exact and case-sensitive, and a null list
        /// throws the same "not mapped" error as a missing name.
        /// </summary>
        private void Validate_RMName_Field(string RM_NAme, int entityID, string LoginID)
        {
            try
            {

                PelroRio.Services.Configuration.PelroRioConfigurationProviderService PelroRioConfigService = new PelroRio.Services.Configuration.PelroRioConfigurationProviderService();

                if (PelroRioConfigService.GetTextValue("EnablePrimaryRMGroupMapping", entityID).ToUpper() == "Y")
                {
                    Static.CustomerAccount.ICustomerAccount oICustomerAccount = new Static.CustomerAccount.CustomerAccount();
                    DC_Get_RM_Group_RMNames[] BankAdminProd;

                    if (PelroRioConfigService.GetBoolValue("LRCBasedDealerComboInAccountSetup", entityID))
                    {
                        BankAdminProd = oICustomerAccount.Get_RM_Group_RMNames_LRC(Convert.ToInt64(entityID), LoginID);
                    }
                    else
                    {
                        BankAdminProd = oICustomerAccount.Get_RM_Group_RMNames(Convert.ToInt64(entityID));
                    }


                    if (BankAdminProd != null)
                    {
                        if (!(BankAdminProd.ToList().Exists(e => e.DealerName == RM_NAme)))
                        {
                            throw new Exception(" RM Name " + RM_NAme + " is not mapped/exist in our System. ");
                        }
                    }
                    else
                    {
                        throw new Exception(" RM Name " + RM_NAme + " is not mapped/exist in our System. ");
                    }
                }
                else
                {
                    PelroRio.DataContracts.PelroRio_Dealer_DataContract.Dealer_Names_Parameter[] dealernames = new Services.PelroRio_Dealer.PelroRio_Dealer().Read_All_DealerNames("", Convert.ToInt64(entityID));
                    if (dealernames != null)
                    {
                        if (!(dealernames.ToList().Exists(e => e.DealerName == RM_NAme)))
                        {
                            throw new Exception(" RM Name " + RM_NAme + " is not mapped/exist in our System. ");
                        }
                    }
                    else
                    {
                        throw new Exception(" RM Name " + RM_NAme + " is not mapped/exist in our System. ");
                    }

                }

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Returns the asset definitions as a list, or null when the source returns none; the
        /// per-row and bulk currency checks look up their Code values.
        /// </summary>
        private List<DCGetAssetDeatils> Validate_GetAssetDeatils_Once()
        {
            try
            {
                Static.CustomerAccount.ICustomerAccount oICustomerAccount = new Static.CustomerAccount.CustomerAccount();

                DCGetAssetDeatils[] oDCGetAssestDetails = oICustomerAccount.GetAssetDeatils();

                if (oDCGetAssestDetails != null)
                {
                    return oDCGetAssestDetails.ToList();
                }
                return null;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Checks one currency code against the asset definitions, fetched again on each call. The
        /// match is exact, and a null definition list throws a separate message.
        /// </summary>
        private void Validate_GetAssetDeatils(string Asset)
        {
            try
            {
                Static.CustomerAccount.ICustomerAccount oICustomerAccount = new Static.CustomerAccount.CustomerAccount();

                DCGetAssetDeatils[] oDCGetAssestDetails = oICustomerAccount.GetAssetDeatils();

                if (oDCGetAssestDetails != null)
                {
                    
                    if (!(oDCGetAssestDetails.ToList().Exists(e =>  e.Code == Asset)))
                    {
                        throw new Exception(" Account Currency " + Asset + " is not mapped/exist in our System. ");
                    }
                }
                else
                {
                    throw new Exception(" Asset Def does not exist in our System. ");
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Checks one relationship code, mapping "P" (any case) to "p" and anything else to "Joint"
        /// and comparing upper-cased with each Member_Id. When the customer type list is null or
        /// empty, nothing is checked and no exception is thrown.
        /// </summary>
        private void Validate_AccountRelCode(string EntityID, string Account_relationship_Code, long No_Of_holders)
        {
            try
            {
                if (Account_relationship_Code.ToUpper() == "P")
                {
                    Account_relationship_Code = "p";
                }
                else
                {
                    Account_relationship_Code = "Joint";
                }

                Static.CustomerAccount.ICustomerAccount oICustomerAccount = new Static.CustomerAccount.CustomerAccount();

                CustomerTypes[] oCustomerTypes = oICustomerAccount.DB_Read_Customer_Types(EntityID, true, "");

                if (oCustomerTypes != null && oCustomerTypes.Length != 0)
                {
                    if (!(oCustomerTypes.ToList().Exists(e => e.Member_Id.ToUpper() == Account_relationship_Code.ToUpper())))
                    {
                        throw new Exception(" Account relationship Code " + Account_relationship_Code + " is not mapped/exist in our System. ");
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Loads the supported account types for the visibility pattern as a list, or null when
        /// none come back; Validate_Mapped_Fields_Once passes "%" as the pattern.
        /// </summary>
        private List<AttachAccountDetails> Validate_SSIAccountType_Once(string VisibilityPattern, long EntityID)
        {
            try
            {
                Static.CustomerAccount.CustomerAccount Cust_Account_SSI = new Static.CustomerAccount.CustomerAccount();

                AttachAccountDetails[] Get_Supported_SSI_Account_Types_ret = null;

                Get_Supported_SSI_Account_Types_ret = ((Static.CustomerAccount.ICustomerAccount)Cust_Account_SSI).Get_ACType_By_Visibility_Bitmap(VisibilityPattern, EntityID, "", true);

                if (Get_Supported_SSI_Account_Types_ret != null)
                {
                    return Get_Supported_SSI_Account_Types_ret.ToList();
                }
                return null;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Checks one account type code. CUR and SAV (any case) become "Current" and "Saving", and
        /// any other code throws before the lookup. The mapped name must then equal an AC_Type_Code
        /// exactly.
        /// </summary>
        private void Validate_SSIAccountType(string VisibilityPattern, string AccountType, long EntityID)
        {
            try
            {

                if (AccountType.ToUpper() == "CUR")
                {
                    AccountType = "Current";
                }
                else if (AccountType.ToUpper() == "SAV")
                {
                    AccountType = "Saving";
                }
                else
                {
                    throw new Exception("Invalid Account Type " + AccountType + " , Expected Value is either CUR or SAV . ");
                }

                Static.CustomerAccount.CustomerAccount Cust_Account_SSI = new Static.CustomerAccount.CustomerAccount();

                AttachAccountDetails[] Get_Supported_SSI_Account_Types_ret = null;

                Get_Supported_SSI_Account_Types_ret = ((Static.CustomerAccount.ICustomerAccount)Cust_Account_SSI).Get_ACType_By_Visibility_Bitmap(VisibilityPattern, EntityID, "", true);

                if (Get_Supported_SSI_Account_Types_ret != null)
                {
                    if (!(Get_Supported_SSI_Account_Types_ret.ToList().Exists(e => e.AC_Type_Code == AccountType)))
                    {
                        throw new Exception("Account Type " + AccountType + " does not Exist in System. ");
                    }
                }
                else
                {
                    throw new Exception("Account Type  " + AccountType + " does not exist in System.");
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Builds a one-row table in the UDT_CustomerDetails schema for one file row. Name and CIF
        /// are mandatory and raise a FaultException when blank. The address fields are filled with
        /// the placeholder "Default". Nationality and Get_Account_Status run their own lookups and
        /// throw on unknown values, which aborts the row.
        /// </summary>
        private DataTable PrepareCustomerDetailsUDT(DataRow dr, long EntityID)
        {

            DataTable dtCustomerDetails = null;

            DataRow drCustomer = null;

            try
            {
                dtCustomerDetails = oDB.DB_GetUDTSchema(DBN.CommonDBName, "UDT_CustomerDetails");

                drCustomer = dtCustomerDetails.NewRow();

                if (string.IsNullOrEmpty(dr["Customer_Name"].ToString().Trim()))
                {
                    throw new FaultException("Customer Name is mandatory field and can not be blank.");
                }
                drCustomer["CustomerName"] = dr["Customer_Name"].ToString().Trim();


                drCustomer["PrintName"] = dr["Customer_Name"].ToString().Trim();

                if (!string.IsNullOrEmpty(dr["CIF"].ToString().Trim()))
                {
                    drCustomer["CDM_External_Id_1"] = dr["CIF"].ToString().Trim();
                }
                else
                {
                    throw new FaultException("CIF is mandatory field and can not be blank.");
                }

                if (!string.IsNullOrEmpty(dr["RM_Name"].ToString().Trim()))
                {                    
                    drCustomer["RelManager"] = dr["RM_Name"].ToString().Trim();
                }

                if (!string.IsNullOrEmpty(dr["RM_Code"].ToString().Trim()))
                {                    
                    drCustomer["RM_Code"] = dr["RM_Code"].ToString().Trim();                   
                }


                drCustomer["Customer_Entity_Id"] = EntityID;

                // "Joint" only when the code is P and there is more than one holder; every other
                // combination is stored as "p". Convert.ToUInt64 throws for a negative or
                // non-numeric holder count.
                if ( dr["Account_Relationship_code"].ToString().Trim().ToUpper() == "P" && Convert.ToUInt64(dr["NO_Of_holders"]) > 1 )
                {
                    drCustomer["CustomerType"] = "Joint";
                }                
                else
                {
                    drCustomer["CustomerType"] = "p";
                }

                drCustomer["No_Of_Holders"] = Convert.ToInt64(dr["No_Of_Holders"]);
                drCustomer["ExternalKey"] = dr["Customer_ID_type"].ToString().Trim();

                drCustomer["ExternalId"] = dr["Customer_ID"].ToString().Trim();

                drCustomer["Country"] = Nationality(EntityID);

                // Account_Status must be a number from 0 to 9; for example "7" becomes "FROZEN".
                // Non-numeric text makes Convert.ToInt16 throw.
                drCustomer["CustomerCategory"] = Get_Account_Status(Convert.ToInt16(dr["Account_Status"]));

                //single Joint account case

                if (dr["Account_Relationship_code"].ToString().Trim().ToUpper() == "P" && Convert.ToUInt64(dr["NO_Of_holders"]) == 1)
                {
                    if (dr["Joint_account_signing_mandate"].ToString().ToUpper() == "SIGN SINGLY" || dr["Joint_account_signing_mandate"].ToString().ToUpper() == "EITHER ONE TO SIGN" || dr["Joint_account_signing_mandate"].ToString().ToUpper() == "ANYONE TO SIGN")
                    {
                        drCustomer["CustomerCategory"] = Get_Account_Status(1);
                    }
                    else
                    {
                        drCustomer["CustomerCategory"] = Get_Account_Status(9);
                    }

                }

                drCustomer["Address"] = "Default";
                drCustomer["Building"] = "Default";
                drCustomer["City"] = "Default";
                drCustomer["State"] = "Default";
                drCustomer["Street"] = "Default";
                drCustomer["ZipCode"] = "Default";
                drCustomer["Account_Relationship_code"] = dr["Account_Relationship_code"].ToString().Trim().ToUpper();

                dtCustomerDetails.Rows.Clear(); ;
                dtCustomerDetails.Rows.Add(drCustomer);
            }
            catch (Exception ex)
            {
                throw ex;
            }

            finally
            {
                drCustomer = null;
            }

            return dtCustomerDetails;
        }

        /// <summary>
        /// Fills the caller's account holder table with one row built from a file row and returns
        /// that same table object. Rows.Clear runs before the add, so any row left from a previous
        /// call is removed and the table holds only this row. AH_Type_1 comes from
        /// Get_Customer_ID_Type_Field_Individual, which reads configuration and lookup data for
        /// each row.
        /// </summary>
        private DataTable PrepareAccountHolderUDT(DataRow dr, long EntityID, string COuntryCOde, DataTable dtAccountHolder)
        {
            DataRow drAccountHolder = null;

            try
            {
                drAccountHolder = dtAccountHolder.NewRow();

                if (string.IsNullOrEmpty(dr["Customer_Name"].ToString().Trim()))
                {
                    throw new FaultException("Customer Name is mandatory field and can not be blank.");
                }
                drAccountHolder["AH_Name"] = dr["Customer_Name"].ToString().Trim();

                if (string.IsNullOrEmpty(dr["Customer_Name"].ToString().Trim()))
                {
                    throw new FaultException("Customer Name is mandatory field and can not be blank.");
                }
                drAccountHolder["AH_Name"] = dr["Customer_Name"].ToString().Trim();
                drAccountHolder["AH_CIF_No"] = dr["CIF"].ToString().Trim();

                drAccountHolder["AH_Entity_Id"] = EntityID;


                drAccountHolder["AH_Type_1"] = Get_Customer_ID_Type_Field_Individual(dr["Customer_ID_type"].ToString().Trim(), (int)EntityID);


                drAccountHolder["AH_Doc_ID"] = dr["Customer_ID"].ToString().Trim();

                drAccountHolder["AH_Doc_Type"] = dr["Customer_ID_type"].ToString().Trim();
                drAccountHolder["AH_Customer_Segment"] = dr["Segment"].ToString().Trim();
                drAccountHolder["AccountName"] = dr["Account_name"].ToString().Trim();

                // Only CUR and SAV (any case) set a settlement account type; any other code leaves
                // the column unset.
                if (dr["Account_type"].ToString().Trim().ToUpper() == "CUR")
                {
                    drAccountHolder["Settlement_AccountType"] = "Current";
                }
                else if (dr["Account_type"].ToString().Trim().ToUpper() == "SAV")
                {
                    drAccountHolder["Settlement_AccountType"] = "Saving";
                }

                drAccountHolder["Settlement_Account"] = dr["Account_number"].ToString().Trim();

                drAccountHolder["Settlement_Account_Currency"] = dr["Account_currency"].ToString().Trim();

                drAccountHolder["AH_Country_Nationality"] = COuntryCOde;

                drAccountHolder["AH_Address_1"] = "Default";
                drAccountHolder["AH_Address_2"] = "Default";
                drAccountHolder["AH_Address_4"] = "Default";
                drAccountHolder["AH_City"] = "Default";
                drAccountHolder["AH_State"] = "Default";

                if (string.IsNullOrEmpty(dr["Customer_Name"].ToString().Trim()))
                {
                    throw new FaultException("Customer Name is mandatory field and can not be blank.");
                }

                drAccountHolder["CustomerName"] = dr["Customer_Name"].ToString().Trim();
                drAccountHolder["PrintName"] = dr["Customer_Name"].ToString().Trim();

                if (!string.IsNullOrEmpty(dr["CIF"].ToString().Trim()))
                {
                    drAccountHolder["CDM_External_Id_1"] = dr["CIF"].ToString().Trim();
                }
                else
                {
                    throw new FaultException("CIF is mandatory field and can not be blank.");
                }

                if (!string.IsNullOrEmpty(dr["RM_Name"].ToString().Trim()))
                {

                    drAccountHolder["RelManager"] = dr["RM_Name"].ToString().Trim();
                }

                if (!string.IsNullOrEmpty(dr["RM_Code"].ToString().Trim()))
                {
                    drAccountHolder["RM_Code"] = dr["RM_Code"].ToString().Trim();
                }

                drAccountHolder["Customer_Entity_Id"] = EntityID;

                if ( dr["Account_Relationship_code"].ToString().Trim().ToUpper() == "P" && Convert.ToUInt64(dr["NO_Of_holders"]) > 1 )
                {
                    drAccountHolder["CustomerType"] = "Joint";
                }                
                else
                {
                    drAccountHolder["CustomerType"] = "p";
                }

                

                drAccountHolder["No_Of_Holders"] = Convert.ToInt64(dr["No_Of_Holders"]);
                drAccountHolder["ExternalKey"] = dr["Customer_ID_type"].ToString().Trim();

                drAccountHolder["ExternalId"] = dr["Customer_ID"].ToString().Trim();

                drAccountHolder["Country"] = COuntryCOde;

                // Unlike PrepareCustomerDetailsUDT, the mandate text here sets a Y/N flag for
                // every row, whatever the holder count or relationship code.
                if (dr["Joint_account_signing_mandate"].ToString().ToUpper() == "SIGN SINGLY" || dr["Joint_account_signing_mandate"].ToString().ToUpper() == "EITHER ONE TO SIGN" || dr["Joint_account_signing_mandate"].ToString().ToUpper() == "ANYONE TO SIGN")
                {
                    drAccountHolder["signing_mandate"] = "Y";
                }
                else
                {
                    drAccountHolder["signing_mandate"] = "N";
                }
                
                // The category follows Account_Status directly; there is no single-holder override
                // in this builder.
                drAccountHolder["CustomerCategory"] = Get_Account_Status(Convert.ToInt16(dr["Account_Status"]));

                drAccountHolder["Address"] = "Default";
                drAccountHolder["Building"] = "Default";
                drAccountHolder["City"] = "Default";
                drAccountHolder["State"] = "Default";
                drAccountHolder["Street"] = "Default";
                drAccountHolder["ZipCode"] = "Default";
                drAccountHolder["Account_Relationship_code"] = dr["Account_Relationship_code"].ToString().Trim().ToUpper();

                // Clearing before the add keeps exactly one row in the shared table.
                dtAccountHolder.Rows.Clear(); ;
                dtAccountHolder.Rows.Add(drAccountHolder);




            }
            catch (Exception ex)
            {
                throw ex;
            }

            finally
            {
                drAccountHolder = null;
            }
            return dtAccountHolder;
        }

        /// <summary>
        /// Return Value of true means account exist
        /// Return Value of false means account does not exist
        /// </summary>
        /// <param name="AccountNumber"></param>
        /// <param name="Currency"></param>
        private bool SSI_AccountExist(string AccountNumber, string Currency)
        {
            try
            {
                if (oDB.DB_SSI_AccountExist(AccountNumber, Currency))
                {
                    return true;
                }
                return false;

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Throws when the database already holds this document id for the entity, mode and CIF;
        /// returns quietly otherwise.
        /// </summary>
        private void Is_CustomerID_Exist(string AH_Doc_ID, long EntityID, IsAccountMode oMode, string CIFNo)
        {

            try
            {
                if (oDB.DB_AH_DocID_Exist(AH_Doc_ID, EntityID, oMode, CIFNo))
                {
                    throw new Exception("Customer ID " + AH_Doc_ID + " already Exist in System.");
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Accepts the file only when the first "Header" row's Header_Date equals today's local
        /// date in ddMMyyyy form. It uses the machine clock, not the server date passed with the
        /// run parameters. The method returns true or throws, never false.
        /// </summary>
        public Boolean Header(DataSet ds)
        {
            DataTable HeaderDT = null;

            try
            {
                DataTable Dt = new DataTable();

                HeaderDT = ds.Tables["Header"];

                string strHeaderDate = string.Empty;
                strHeaderDate = HeaderDT.Rows[0]["Header_Date"].ToString();

                int LenDerChk = strHeaderDate.Length;

                // A 7-character value is taken as a day without its leading zero and gets one, so
                // dMMyyyy becomes ddMMyyyy. Shorter values are rejected; longer ones are compared
                // using their first 8 characters only.
                if (LenDerChk == 7)
                {
                    strHeaderDate = strHeaderDate.Insert(0, "0");
                }
                if (LenDerChk < 7)
                {
                    throw new Exception(" Invalid date  " + strHeaderDate + " , Expected date in header section is : " + System.DateTime.Now.ToString("ddMMyyyy"));
                }

                string strHeaderDate1 = strHeaderDate.Substring(0, 2);
                string strHeaderDate2 = strHeaderDate.Substring(2, 2);
                string strHeaderDate3 = strHeaderDate.Substring(4, 4);

                string strCurrentServerDate = System.DateTime.Now.ToString("dd");
                string strCurrentServerDate1 = System.DateTime.Now.ToString("MM");
                string strCurrentServerDate2 = System.DateTime.Now.ToString("yyyy");


                if (strHeaderDate1 == strCurrentServerDate && strHeaderDate2 == strCurrentServerDate1 && strHeaderDate3 == strCurrentServerDate2)
                {
                    return true;
                }
                else
                {
                    throw new Exception(" Invalid date  " + strHeaderDate + " , Expected date is : " + System.DateTime.Now.ToString("ddMMyyyy"));
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Accepts the file only when the first "Footer" row's Record_Count equals the number of
        /// "Body" rows. Example: a footer of "0150" parses to 150 and passes with 150 body rows. A
        /// non-numeric count throws, and any mismatch throws with both numbers in the message.
        /// </summary>
        public Boolean Footer(DataSet ds)
        {
            try
            {
                DataTable Dt = new DataTable();

                DataTable FooterDT = null;

                FooterDT = ds.Tables["Footer"];

                string strFooterRecordNumber = string.Empty;
                strFooterRecordNumber = FooterDT.Rows[0]["Record_Count"].ToString();

                long result;
                long strFooterRecordCount;

                if (long.TryParse(strFooterRecordNumber, out result))
                {
                    strFooterRecordCount = Convert.ToInt64(strFooterRecordNumber);
                }
                else
                {
                    throw new Exception("Invalid data Type " + strFooterRecordNumber);
                }

                long strCustomerImportFileDataRowCountInstrFooterRecordCount = ds.Tables["Body"].Rows.Count;

                strCustomerImportFileDataRowCountInstrFooterRecordCount.ToString();

                if (strCustomerImportFileDataRowCountInstrFooterRecordCount == strFooterRecordCount)
                {
                    return true;
                }
                else
                {
                    throw new Exception("The number of record in footer is " + strFooterRecordCount + " , Expected record as per customer import file is " + strCustomerImportFileDataRowCountInstrFooterRecordCount);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        private void Validate_JointAccountData()
        {
        }

        /// <summary>
        /// Checks one segment in two steps: it must exist in the common segment data, then in the
        /// customer group setup for the entity. Each step has its own error message, and an empty
        /// value throws first.
        /// </summary>
        private Boolean Validate_CustomerSegment(string CustomerSegment, long EntityID)
        {
            try
            {
                if (String.IsNullOrEmpty(CustomerSegment))
                {
                    throw new Exception("Cutomer Segment field cannot be Empty.");
                }

                if (oDB.DB_Customer_Segment_Exist(CustomerSegment))
                {
                    if (oDB.GetCustomerSegmentData(CustomerSegment, EntityID))
                    {
                        return true;
                    }
                    else
                    {
                        throw new Exception("Customer Segment " + CustomerSegment + " does not exist in customer group setup.");
                    }
                }
                else
                {
                    throw new Exception("Customer Segment " + CustomerSegment + " does not exist in common data.");
                }

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Loads every lookup used by the per-row and bulk validators in one pass and hands them
        /// back through ref parameters: RM table, identity document types, cin_prefix common data,
        /// customer types, currencies, account types for pattern "%", common segments and segment
        /// groups. It also replaces the shared database helper with a new instance before the
        /// queries.
        /// </summary>
        private void Validate_Mapped_Fields_Once(long EntityID, ref DataTable RM_DataTable, ref List<Customer_Id_Doc_Type> oCustomer_Id_Doc_Type, ref DataTable CustomerType_dataTable, ref List<CustomerTypes> oCustomerTypesList, ref List<DCGetAssetDeatils> oDCGetAssestDetails, ref List<AttachAccountDetails> oAttachAccountDetails, ref DataTable CommonCustomerSegment, ref DataTable CustomerSegment)
        {
            String USEDocTypeCOnfig = string.Empty;

            try
            {

                oDB = new DB_Customer_Import();

                RM_DataTable = Validate_RMName_Field(EntityID);

                USEDocTypeCOnfig = new PelroRio.Services.Configuration.PelroRioConfigurationProviderService().GetTextValue("USEDOCUMENTTYPES", (int)EntityID);

                oCustomer_Id_Doc_Type = Validate_Customer_ID_Type_Field_List((int)EntityID);

                CustomerType_dataTable = Validate_Customer_Id_Type_Field_DataTable((int)EntityID);

                oCustomerTypesList = Validate_AccountRelCode_Once(EntityID.ToString());

                oDCGetAssestDetails = Validate_GetAssetDeatils_Once();

                oAttachAccountDetails = Validate_SSIAccountType_Once("%", EntityID);

                CommonCustomerSegment = oDB.DB_Customer_Segment_Exist_DataTable();

                CustomerSegment = oDB.GetCustomerSegmentData(EntityID);

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Returns the cin_prefix common data rows used for the non-ENTITY customer id type checks.
        /// </summary>
        private DataTable Validate_Customer_Id_Type_Field_DataTable(int EntityID)
        {
            try
            {
                DataTable CustomerType_dataTable = new DataTable();
                return oDB.DB_GetCommonData("cin_prefix");

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Loads the customer types for the entity; ToList throws ArgumentNullException if the
        /// source returns null.
        /// </summary>
        private List<CustomerTypes> Validate_AccountRelCode_Once(string EntityID)
        {
            try
            {
                Static.CustomerAccount.ICustomerAccount oICustomerAccount = new Static.CustomerAccount.CustomerAccount();

                CustomerTypes[] oCustomerTypes = oICustomerAccount.DB_Read_Customer_Types(EntityID, true, "");

                return oCustomerTypes.ToList();

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Loads the identity document types for the entity whatever the USEDOCUMENTTYPES setting
        /// is.
        /// </summary>
        private List<Customer_Id_Doc_Type> Validate_Customer_ID_Type_Field_List(int EntityID)
        {
            try
            {
                String USEDocTypeCOnfig = new PelroRio.Services.Configuration.PelroRioConfigurationProviderService().GetTextValue("USEDOCUMENTTYPES", EntityID);

                Customer_Id_Doc_Type[] oRes = new PelroRio.Services.Static.CustomerProfile.CustomerProfile().DB_Get_Customer_Id_Doc_Type(EntityID.ToString());

                return oRes.ToList();

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        private void Validate_Mapped_Fields(DataRow dr, long EntityID, string LoginID, CustomerInfo oMode)
        {
        }

        /// <summary>
        /// Maps an account status code from 0 to 9 to its category name; for example 4 gives "NEW
        /// TODAY". Any other number throws with the offending value in the message.
        /// </summary>
        private String Get_Account_Status(int number)
        {
            try
            {
                switch (number)
                {
                    case 0:
                        {
                            return "WRITE OFF";

                        }
                    case 1:
                        {
                            return "ACTIVE";

                        }
                    case 2:
                        {
                            return "CLOSED";

                        }

                    case 3:
                        {
                            return "MATURED";

                        }
                    case 4:
                        {
                            return "NEW TODAY";

                        }
                    case 5:
                        {
                            return "DO NOT CLOSE";

                        }
                    case 6:
                        {
                            return "NO DEBIT";

                        }
                    case 7:
                        {
                            return "FROZEN";

                        }
                    case 8:
                        {
                            return "UNVERIFIED";

                        }
                    case 9:
                        {
                            return "DORMANT";

                        }
                    default:
                        {
                            throw new Exception("Account Status code must be between 0 to 9 , Invalid Account code is " + number);
                        }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Rejects a row at the first mandatory field that is empty after trimming, so a
        /// whitespace-only value counts as blank. The checks run in order: CIF, RM_Name,
        /// Customer_ID_type, Segment, Account_Relationship_code, Account_number.
        /// </summary>
        private void Validate_Fields(DataRow dr)
        {
            try
            {
                if (string.IsNullOrEmpty(dr["CIF"].ToString().Trim()))
                {
                    throw new Exception("CIF field is mandatory fiels , it cannot be blank.");
                }

                if (string.IsNullOrEmpty(dr["RM_Name"].ToString().Trim()))
                {
                    throw new Exception("RM_Name field is mandatory fiels , it cannot be blank.");
                }               

                if (string.IsNullOrEmpty(dr["Customer_ID_type"].ToString().Trim()))
                {
                    throw new Exception("Customer_ID_type field is mandatory fiels , it cannot be blank.");
                }

                if (string.IsNullOrEmpty(dr["Segment"].ToString().Trim()))
                {
                    throw new Exception("Segment field is mandatory fiels , it cannot be blank.");
                }

                if (string.IsNullOrEmpty(dr["Account_Relationship_code"].ToString().Trim()))
                {
                    throw new Exception("Account_Relationship_code field is mandatory fiels , it cannot be blank.");
                }

                if (string.IsNullOrEmpty(dr["Account_number"].ToString().Trim()))
                {
                    throw new Exception("Account_number field is mandatory fiels , it cannot be blank.");
                }

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Returns the entity's country code from the entity master after checking it against the
        /// list of known country names. An empty code, a code missing from the list or a null list
        /// each throw a different message. The code is read from the database twice and the list
        /// once on every call.
        /// </summary>
        private string Nationality(long EntityID)
        {
            try
            {
                string CountryCode = string.Empty;
                Static.CustomerProfile.CustomerProfile oICustomerProfile = new Static.CustomerProfile.CustomerProfile();


                if (String.IsNullOrEmpty(oDB.DB_Country_Code(EntityID)))
                {
                    throw new Exception("No Country Code for EntityID " + EntityID + " in Entity Master.");
                }
                CountryCode = oDB.DB_Country_Code(EntityID);

                DC_CountryNames[] oCountryCode = oICustomerProfile.DB_Get_Country_Names();

                if (oCountryCode != null)
                {
                    if (oCountryCode.ToList().Exists(e => e.Country_Code == CountryCode))
                    {
                        return CountryCode;
                    }
                    else
                    {
                        throw new Exception(" Country Code " + CountryCode + " is not mapped/exist in our System. ");
                    }
                }
                else
                {
                    throw new Exception("Country Code does not Exist.");
                }



            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Splits a table into chunks of at most batchSize rows, each with the source schema and
        /// named ChunkDataTable1, ChunkDataTable2 and so on. Example: 1,200 rows with size 500 give
        /// chunks of 500, 500 and 200. An empty source returns an empty list. A size of 0 or below
        /// never equals the running count, so all rows end up in one chunk, flushed at the last
        /// row.
        /// </summary>
        static List<DataTable> SplitTable(DataTable mainTable, int batchSize)
        {
            List<DataTable> tables = new List<DataTable>();

            int currentBatchSize = 0;
            int Count = 1;
            int currentRow = 0;

            // Clone copies the columns and constraints without any rows.
            DataTable table = mainTable.Clone();
            table.TableName = "ChunkDataTable" + Count;
            table.Clear();

            //Getting all rows from original table to copy into table
            foreach (DataRow row in mainTable.Rows)
            {
                currentRow++;
                DataRow newRow = table.NewRow();
                // Copying ItemArray moves the values into a row owned by the chunk table; a row
                // that belongs to one table cannot be added to another.
                newRow.ItemArray = row.ItemArray;
                table.Rows.Add(newRow);
                currentBatchSize++;

                //Add table into table list and change table according to batch size
                if (currentBatchSize == batchSize | currentRow == mainTable.Rows.Count)
                {
                    tables.Add(table);
                    Count++;
                    table = mainTable.Clone();
                    table.TableName = "ChunkDataTable" + Count;
                    table.Clear();
                    currentBatchSize = 0;
                }
            }
            return tables;
        }

        #endregion
        #region Methods From CustomerInterfaceServiceProvider

        /// <summary>
        /// Margin flag update from a comma-separated file. The steps are: register the run, read
        /// the file, send the rows to Update_margin_man with the entity id, log each returned row,
        /// then archive the file. Any exception is rethrown to the caller, so the file stays in the
        /// import folder when the read or update fails.
        /// </summary>
        public void Import_Update_CSVFiles(FileReadingParameter oFileReadingParameter)
        {

            try
            {
                InitializeLogger(oFileReadingParameter.LoginID);
                this.oDB.Logger = this.oLogger;

                oLogger.LogDebugMessage("Start of function RegisterServiceStart.");
                oCustomerService.RegisterMarginManService(oFileReadingParameter.LoginID, oFileReadingParameter.EntityID);
                oLogger.LogDebugMessage("End of function RegisterServiceStart.");

                oLogger.LogDebugMessage("Start of function ReadFile function");
                string FileName = string.Empty;

                DataTable dt = new DataTable();
                // FileName comes back through ref so Archive_File can find the same file.
                dt = importSCVFile(oFileReadingParameter, ref  FileName);

                // With no data rows the update is skipped with a warning, but the file is still
                // archived.
                if (dt != null && dt.Rows.Count > 0)
                {

                    oLogger.LogDebugMessage("Start of function Update_margin_man");
                    DataTable dtLogdetails = oDB.Update_margin_man(dt, oFileReadingParameter.EntityID);
                    oLogger.LogDebugMessage("End of function Update_margin_man");


                    oLogger.LogDebugMessage("Start of function Write_Logdetails");
                    Write_Logdetails(ref dtLogdetails);

                    oLogger.LogDebugMessage("End of function Write_Logdetails");
                }
                else
                {
                    oLogger.LogWarningMessage("Record does not exist for updating margin man flags.");
                }

                oLogger.LogDebugMessage("Start of function Archival of File");
                Archive_File(oFileReadingParameter.TemplateName, oFileReadingParameter.EventName, oFileReadingParameter.ProductName, oFileReadingParameter.EntityID, FileName);
                oLogger.LogDebugMessage("End of function Archival of File");




            }
            catch (Exception ex)
            {
                throw ex;
            }

        }

        /// <summary>
        /// Finds the day's CSV file with the "yyyyMMdd" date format and loads it as a table. Two
        /// columns are added: Created_By, left empty, and EntityID, a computed column.
        /// </summary>
        private DataTable importSCVFile(FileReadingParameter oFileReadingParameter, ref string FileName)
        {
            PelroRioCommunicationTemplateDetailDTO oINTMAPSetting;
            ExportChannelType oMethod;
            PelroRioHardDriveTemplateDetailsDTO oFTPINTMAP = null;

            string TmpFile = string.Empty;

            try
            {

                oMethod = ExportChannelType.HardDrive;

                oINTMAPSetting = GetINTMAPSetting(oFileReadingParameter.TemplateName, oFileReadingParameter.EventName, oFileReadingParameter.ProductName, oFileReadingParameter.EntityID);

                if (oINTMAPSetting.GetType() == typeof(PelroRioHardDriveTemplateDetailsDTO))
                {
                    oMethod = ExportChannelType.HardDrive;
                    oFTPINTMAP = (PelroRioHardDriveTemplateDetailsDTO)Convert.ChangeType(oINTMAPSetting, typeof(PelroRioHardDriveTemplateDetailsDTO));
                }

                if (oMethod == ExportChannelType.HardDrive)
                {
                    string TargetFile = null;

                    if (string.IsNullOrEmpty(oFTPINTMAP.LocalFileName))
                    {
                        throw new Exception("Local FileName not defined.");
                    }

                    if (!System.IO.Directory.Exists(oFTPINTMAP.HD_ImportFilePath))
                    {
                        throw new Exception("ImportFilePath not defined. ");
                    }

                    // Uses "yyyyMMdd" here, while ReadFile passes "ddMMyyyy", so the two paths
                    // expect different date orders in file names.
                    TargetFile = TakeFileFromFolder(oFTPINTMAP.LocalFileName, oFTPINTMAP.OutPutFileExtension, oFileReadingParameter.GlobalserverDate, ref oINTMAPSetting, "yyyyMMdd");

                    if (TargetFile == null)
                    {
                        throw new Exception("File with local file name: " + oFTPINTMAP.LocalFileName + "_" + oFileReadingParameter.GlobalserverDate.ToString("yyyyMMdd") + " with extension: " + oFTPINTMAP.OutPutFileExtension + " does not exist at import file path location " + oFTPINTMAP.HD_ImportFilePath + " .");
                    }

                    FileName = TargetFile;
                    TmpFile = oFTPINTMAP.HD_ImportFilePath + "\\" + TargetFile;

                }


                DataTable oFileData = ConvertCSVtoDataTable(TmpFile);

                oFileData.Columns.Add("Created_By");
                oFileData.Columns.Add("EntityID");
                // Setting Expression makes EntityID a read-only computed column; the entity id
                // text is the expression, so an entity of 12 gives the value 12 in every row.
                oFileData.Columns["EntityID"].Expression = oFileReadingParameter.EntityID.ToString();


                oFileData.AcceptChanges();


                return oFileData;





            }
            catch (Exception ex)
            {
                throw ex;
            }

        }

        /// <summary>
        /// Reads a comma-separated file into a string table, using the first line as column names.
        /// Lines are split on every comma with no quote handling, so a quoted value containing a
        /// comma becomes two fields. A line with fewer fields than headers throws
        /// IndexOutOfRangeException, and extra fields are ignored. An empty file throws, because
        /// ReadLine returns null. Duplicate header names make Columns.Add throw.
        /// </summary>
        private DataTable ConvertCSVtoDataTable(string TemplateDocumentPath)
        {
            DataTable oDataTable = null;

            oDataTable = new DataTable();

            try
            {
                using (StreamReader sr = new StreamReader(TemplateDocumentPath))
                {
                    string[] headers = sr.ReadLine().Split(',');
                    DataRow dr = oDataTable.NewRow();

                    for (int i = 0; i < headers.Length; i++)
                    {
                        oDataTable.Columns.Add(headers[i]);
                    }

                    while (!sr.EndOfStream)
                    {
                        string[] rows = sr.ReadLine().Split(',');
                        DataRow dr1 = oDataTable.NewRow();
                        for (int i = 0; i < headers.Length; i++)
                        {
                            dr1[i] = rows[i];
                        }
                        oDataTable.Rows.Add(dr1);
                    }
                }
                return oDataTable;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Logs each row's Remark1, as information when Validate_Success is exactly "Y" and as an
        /// error otherwise.
        /// </summary>
        private void Write_Logdetails(ref DataTable DtLogdetails)
        {
            try
            {
                oLogger.LogInformationMessage("----------------Log Details Information Start------------------------------------ ");

                foreach (DataRow dr in DtLogdetails.Rows)
                {
                    if (dr["Validate_Success"].ToString() == "Y")
                    {
                        oLogger.LogInformationMessage(dr["Remark1"].ToString());
                    }
                    else
                    {
                        oLogger.LogErrorMessage(dr["Remark1"].ToString());
                    }


                }

                oLogger.LogInformationMessage("----------------Log Details Information End-------------------------------------- ");
            }
            catch (Exception ex)
            {

                throw ex;
            }
        }



        #endregion

        #region ICustomerInterface Impl Area

        /// <summary>
        /// Explicit interface implementation that reports the instance field of the same name.
        /// </summary>
        Boolean ICustomerInterface.IsAlive()
        {
            return IsAlive;
        }

        /// <summary>
        /// Reports the static flag, so every instance in the process shares the value and a run on
        /// one instance changes what another reports.
        /// </summary>
        Boolean ICustomerInterface.IsInsertUpdateCustInterfaceAlive()
        {
            return IsCustInterfaceAlive;
        }

        /// <summary>
        /// Static and initialised to true, so before any import has finished the interface reports
        /// the importer as alive.
        /// </summary>
        private static Boolean IsCustInterfaceAlive = true;

        #endregion

    }
}
