using System;
using System.IO;
using System.Text;
using System.Diagnostics;
using System.Text.RegularExpressions;
using Core_Log = PelroRio.NDLib.Core.Com.Core_Log;
using Core_Const = PelroRio.NDLib.Core.Com.Core_Const;
using PelroRio.NDLib.Core.SysUtil;

using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System.Reflection;
using PelroRio.NDLib.LogAdapter.Interfaces;
using PelroRio.NDLib.LogAdapter.Factory;
using PelroRio.NDLib.My;

namespace PelroRio.NDLib.Core.Com
{
    public class Logger
    {
        private string sAppMode = string.Empty;
        private string sEntityName = string.Empty;
        private string sLogFileName = string.Empty;
        private string sUserName = string.Empty;
        private Core_Log.LogType eSystemDefinedLogLevel = new Core_Log.LogType();
        private string sLogFileFormat = string.Empty;
        private string sLoggerIdentifier = string.Empty;

        //Thsi instance variable will be used to log the messages into the designated log file
        private IPelroRioLogAdapter _LogAdpater;

        private IPelroRioLogAdapter LogAdpater
        {
            get { return _LogAdpater; }
            set { _LogAdpater = value; }
        }

        public Logger(string UserID, string AppMode, string EntityName, string LogDirectoryPath, string LogLevel, string LogFormat)
            : this(UserID, AppMode, EntityName, LogDirectoryPath, false, LogLevel, LogFormat)
        {
        }

        public Logger(string UserID, string AppMode, string EntityName, string LogDirectoryPath, bool IncludeTimeInLogFileName, string LogLevel, string LogFormat)
        {
            InitializeLogger(UserID, AppMode, EntityName, LogDirectoryPath, IncludeTimeInLogFileName, LogLevel, LogFormat, false, LogApplicationType.NONE);
        }

        public Logger(string UserID, string AppMode, string EntityName, string LogDirectoryPath, bool IncludeTimeInLogFileName, string LogLevel, string LogFormat, bool AppendUIDToFileName)
        {
            InitializeLogger(UserID, AppMode, EntityName, LogDirectoryPath, IncludeTimeInLogFileName, LogLevel, LogFormat, AppendUIDToFileName, LogApplicationType.NONE);
        }

        public Logger(string UserID, string AppMode, string EntityName, string LogDirectoryPath, bool IncludeTimeInLogFileName, string LogLevel, string LogFormat, bool AppendUIDToFileName, LogApplicationType AppType)
        {
            InitializeLogger(UserID, AppMode, EntityName, LogDirectoryPath, IncludeTimeInLogFileName, LogLevel, LogFormat, AppendUIDToFileName, AppType);
        }

        private void InitializeLogger(string UserID, string AppMode, string EntityName, string LogDirectoryPath, bool IncludeTimeInLogFileName, string LogLevel, string LogFormat, bool AppendUIDToFileName, LogApplicationType AppType)
        {
            //Application Mode will be used to differentiate the log file entries across the application modes
            this.sAppMode = AppMode;

            //The entity name simply represents the object being used to call this Logging mechanism
            this.sEntityName = EntityName;

            //Acquire the user name and store it the instance variable
            this.sUserName = UserID;

            try
            {
                //If the LogDirectoryPath is not provided then we cannot proceed further
                if ((LogDirectoryPath != null))
                {
                    //Check whether the LogDirectoryPath has got the ending \ .
                    //If not then get the file log file name appended with \
                    if ((!LogDirectoryPath.Trim().EndsWith("\\") && !LogDirectoryPath.Trim().EndsWith("/")))
                    {
                        LogDirectoryPath += "\\";
                    }
                }
                // A missing or empty directory falls back to the user's application data folder
                // instead of failing. A whitespace-only path has a backslash appended and so goes
                // through the existence check.
                if (string.Compare(LogDirectoryPath, "", false) == 0 || !Microsoft.VisualBasic.FileIO.FileSystem.DirectoryExists(LogDirectoryPath))
                {
                    LogDirectoryPath = MyProject.Computer.FileSystem.SpecialDirectories.CurrentUserApplicationData;
                }

                //Identify the log file names
                this.sLogFileFormat = LogFormat;
                // The file name is fixed once at construction. The logger does not switch to a new
                // date or a new archive name afterwards.
                this.sLogFileName = GetFullyQualifiedLogFileName(LogDirectoryPath, UserID, this.sAppMode, IncludeTimeInLogFileName, AppendUIDToFileName, AppType);

                //Set the current log level
                this.eSystemDefinedLogLevel = ConvertToLogTypeEnum(LogLevel);

                //Finally create an identifier which will be used to uniquely identify the log source for this particular logger instance across multiple instances
                this.sLoggerIdentifier = GetUniqueHashCode();

                // A null adapter is turned into an exception so that a half-built logger is never
                // returned.
                this.LogAdpater = PelroRioLoggerFactory.GetLogAdapter();
                if ((this.LogAdpater == null))
                {
                    throw new InvalidOperationException("Log adapter creation failed!");
                }
            }
            catch (Exception ex)
            {
                // Rethrowing with "throw ex" resets the stack trace to this line.
                throw ex;
            }
        }

        #region Accessors

        public string UserName
        {
            get { return this.sUserName; }
        }

        public string EntityName
        {
            get { return this.sEntityName; }
        }

        public string AppMode
        {
            get { return sAppMode; }
        }

        public Core_Log.LogType SystemDefinedLogLevel
        {
            get { return this.eSystemDefinedLogLevel; }
            set { this.eSystemDefinedLogLevel = value; }
        }

        public string LogFileName
        {
            get { return this.sLogFileName; }
        }

        public string LogFileFormat
        {
            get { return this.sLogFileFormat; }
        }

        public string LoggerIdenitifier
        {
            get { return this.sLoggerIdentifier; }
        }

        #endregion

        #region Methods
        /// <summary>
        /// This method can be used to set the size controller parameters in the log adapter object.
        /// </summary>
        /// <param name="LogGrowthIsControlled"></param>
        /// <param name="FileSizeLimitInKiloBytes"></param>
        /// <remarks></remarks>
        public void SetLogSizeControlParams(bool LogGrowthIsControlled, int FileSizeLimitInKiloBytes)
        {
            try
            {
                // Any failure while assigning the size controller is swallowed, so the adapter
                // keeps its previous controller.
                this.LogAdpater.LogFileSizeController = new LFSC.Concrete.DefaultLogSizeController()
                {
                    LogGrowthShouldBeControlled = LogGrowthIsControlled,
                    FileSizeGrowthLimitInKiloBytes = FileSizeLimitInKiloBytes
                };
            }
            catch(Exception ex)
            {

            }
        }

        public Core_Const.ProcessStatus WriteLog(Core_Log.LogType MessageLogLevel, string LogMessage)
        {
            try
            {
                //The status of the writing process will be stored into this variable.            
                Core_Const.ProcessStatus eLogWriteStatus = Core_Const.ProcessStatus.PS_Successful;

                //If the message level supplied is greater than the system defined level then there is no purpose in 
                //writing the log file.
                if (this.ShouldLog(MessageLogLevel))
                {
                    //Call the generic log writing core component.
                    eLogWriteStatus = Core_Log.Write_Log_To_File(MessageLogLevel,
                                                                 this.AppMode,
                                                                 LogMessage,
                                                                 this.LogFileName,
                                                                 this.EntityName,
                                                                 this.LogFileFormat,
                                                                 this.LoggerIdenitifier,
                                                                 this.LogAdpater);

                }
                //Return the status of the log writing process.
                return eLogWriteStatus;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public Core_Const.ProcessStatus LogInformationMessage(string InfoMessage)
        {
            return WriteLog(Core_Log.LogType.Info_Log, InfoMessage);
        }

        public Core_Const.ProcessStatus LogDebugMessage(string DebugMessage)
        {
            return WriteLog(Core_Log.LogType.Debug_Log, DebugMessage);
        }

        public Core_Const.ProcessStatus LogErrorMessage(string ErrorMessage)
        {
            return WriteLog(Core_Log.LogType.Error_log, ErrorMessage);
        }

        public Core_Const.ProcessStatus LogWarningMessage(string WarningMessage)
        {
            return WriteLog(Core_Log.LogType.Warning_Log, WarningMessage);
        }

        public Core_Const.ProcessStatus LogCriticalMessage(string CriticalMessage)
        {
            return WriteLog(Core_Log.LogType.Critical_log, CriticalMessage);
        }

        private void WriteCurrentMethodDebugSymbol(string MessagePrefix)
        {
            StackTrace stackTrace;
            try
            {
                //If the log level is not set for debug then simply return as the below statements are not required.
                if ((!this.ShouldLog(Core_Log.LogType.Debug_Log)))
                {
                    return;
                }
                stackTrace = new StackTrace();
                // Frame 0 is this method and frame 1 is the WriteMethodBegin or End wrapper, so
                // frame 2 is the caller whose name is wanted. Calling this method from anywhere
                // other than those wrappers would report the wrong method.
                if (stackTrace.FrameCount > 2)
                {
                    this.LogDebugMessage(MessagePrefix + Strings.Space(1) + stackTrace.GetFrame(2).GetMethod().Name);
                }
                stackTrace = null;
            }
            catch (Exception ex)
            {

            }
            finally
            {
                stackTrace = null;
            }
        }

        /// <summary>
        /// This must be called directly from the method being traced, because the logged name is
        /// taken from a fixed stack depth.
        /// </summary>
        public void WriteMethodBeginDebugSymbol()
        {
            try
            {
                WriteCurrentMethodDebugSymbol("Start of method :-");
            }
            catch(Exception ex)
            {

            }
        }

        public void WriteMethodEndDebugSymbol()
        {
            try
            {
                WriteCurrentMethodDebugSymbol("End of method :-");
            }
            catch(Exception ex)
            {

            }
        }

        #endregion

        #region Helper Methods

        /// <summary>
        /// Builds the name as
        /// PelroRio_&lt;app&gt;[_&lt;mode&gt;]_&lt;user&gt;_&lt;pid&gt;_&lt;yyyyMMdd&gt;[_&lt;HHmmssfff&gt;][_&lt;hash&gt;].Log.
        /// For example, app "CLIENT_BILLING", mode "PROD", user "jdoe" and pid 4120 give
        /// "PelroRio_CLIENT_BILLING_PROD_jdoe_4120_20240105.Log".
        /// </summary>
        private string GetFullyQualifiedLogFileName(string LogFolderPath, string UserID, string sApplicationMode, bool bIncludeTimeInFileName, bool bAppendUIDToFileName, LogApplicationType AppType)
        {
            string sClientAppFriendlyName;
            var sOConstPrefix = new StringBuilder();
            //Carrying out some valifations over the parameters obtained
            //Replace the invalid character in file name with empty
            sApplicationMode = Regex.Replace(sApplicationMode ?? string.Empty, "[\\\\/?:*\"><|]+", "_", RegexOptions.Compiled);
            UserID = Regex.Replace(UserID ?? string.Empty, "[\\\\/?:*\"><|]+", "_", RegexOptions.Compiled);


            //Ensure the log directory path is valid enough to save the log file
            LogFolderPath = PelroRio_FileInfo.GetDirectoryPath(LogFolderPath);

            if ((AppType == LogApplicationType.NONE))
            {
                //Determine the application name in DNET from which the public interface flows.
                Assembly asm = Assembly.GetEntryAssembly();
                if ((asm != null))
                {
                    sClientAppFriendlyName = asm.GetName().Name;
                    // Each replace upper-cases first, so the marker strings match whatever the
                    // case of the assembly name. For example, "PelroRio.Billing.V47" becomes
                    // "CLIENT_BILLING".
                    sClientAppFriendlyName = sClientAppFriendlyName.ToUpper().Replace("PELRORIO", "");
                    sClientAppFriendlyName = sClientAppFriendlyName.ToUpper().Replace("DNET", "");
                    sClientAppFriendlyName = sClientAppFriendlyName.ToUpper().Replace("V45", "");
                    sClientAppFriendlyName = sClientAppFriendlyName.ToUpper().Replace("V47", "");
                    sClientAppFriendlyName = sClientAppFriendlyName.ToUpper().Replace(".", "");
                    sClientAppFriendlyName = sClientAppFriendlyName.ToUpper().Replace("_", "");
                    sClientAppFriendlyName = "CLIENT_" + sClientAppFriendlyName;
                }
                else
                {
                    // When there is no entry assembly, the code treats the process as hosted and
                    // labels it "SERVICE".
                    sClientAppFriendlyName = "SERVICE";
                }
            }
            else
            {
                sClientAppFriendlyName = AppType.ToString();
            }

            // Only an empty string compares less than or equal to "", so this check replaces an
            // empty mode with the placeholder.
            if ((Operators.CompareString(sApplicationMode, "", false) <= 0))
            {
                sApplicationMode = "NOAPPMODE";
            }

            if ((Operators.CompareString(UserID, "", false) <= 0))
            {
                UserID = "NOUSER";
            }

            //Construct the log file name.
            var LogFileName = sOConstPrefix;
            LogFileName.Append(LogFolderPath).Append("\\");
            LogFileName.Append("PelroRio");
            LogFileName.Append('_').Append(sClientAppFriendlyName);
            //If the application mode is duplicate of application name then dont include this in the log filename.            
            if (Operators.CompareString(sClientAppFriendlyName.ToUpper(), sApplicationMode.ToUpper(), false) != 0)
            {
                LogFileName.Append('_').Append(sApplicationMode);
            }
            LogFileName.Append('_').Append(UserID);
            // The process id keeps concurrent instances of the same app and user from writing to
            // one file.
            LogFileName.Append('_').Append(System.Diagnostics.Process.GetCurrentProcess().Id.ToString());
            // The date is read when the logger is built, so a long-running logger keeps writing to
            // the file for its start day past midnight.
            LogFileName.Append('_').Append(System.DateTime.Now.ToString("yyyyMMdd"));
            if (bIncludeTimeInFileName)
            {
                LogFileName.Append('_').Append(System.DateTime.Now.ToString("HHmmssfff"));
            }
            if (bAppendUIDToFileName)
            {
                LogFileName.Append('_').Append(GetUniqueHashCode());
            }

            LogFileName.Append(".Log");
            sOConstPrefix = null;

            return LogFileName.ToString();
        }

        private string GetUniqueHashCode()
        {
            // Abs of int.MinValue throws OverflowException. The result is a random number, not a
            // guaranteed unique value.
            return System.Math.Abs(System.Guid.NewGuid().GetHashCode()).ToString();
        }

        /// <summary>
        /// The levels form an ordered chain from Debug up through Info, Warning and Error to
        /// Critical. A message is written only when its level is at or above the configured level.
        /// Any configured value outside the five cases falls through and suppresses every message.
        /// </summary>
        private bool ShouldLog(Core_Log.LogType MessageLogLevel)
        {
            bool ShouldLogThisEntry = false;
            switch (SystemDefinedLogLevel)
            {
                case Core_Log.LogType.Debug_Log:
                    {
                        ShouldLogThisEntry = true;
                        break;
                    }
                case Core_Log.LogType.Info_Log:
                    {
                        // At Info, only Debug is filtered out, so any other level value, including
                        // one not named here, is written.
                        ShouldLogThisEntry = MessageLogLevel == Core_Log.LogType.Debug_Log ? false : true;
                        break;
                    }
                case Core_Log.LogType.Warning_Log:
                    {
                        ShouldLogThisEntry = ((MessageLogLevel != Core_Log.LogType.Info_Log) && (MessageLogLevel != Core_Log.LogType.Debug_Log)) ? true : false;
                        break;
                    }
                case Core_Log.LogType.Error_log:
                    {
                        ShouldLogThisEntry = ((MessageLogLevel == Core_Log.LogType.Critical_log) | (MessageLogLevel == Core_Log.LogType.Error_log)) ? true : false;
                        break;
                    }
                case Core_Log.LogType.Critical_log:
                    {
                        ShouldLogThisEntry = MessageLogLevel == Core_Log.LogType.Critical_log ? true : false;
                        break;
                    }
            }
            return ShouldLogThisEntry;
        }

        /// <summary>
        /// Matching ignores case and surrounding spaces and accepts both the short and the "_LOG"
        /// spelling. Unrecognised text falls back to Debug, which logs everything. A null string
        /// throws at Trim.
        /// </summary>
        private Core_Log.LogType ConvertToLogTypeEnum(string s)
        {
            Core_Log.LogType logType;
            string sLocal = s.Trim().ToUpper();
            switch (sLocal)
            {
                case "CRITICAL":
                case "CRITICAL_LOG":
                    {
                        logType = Core_Log.LogType.Critical_log;
                        break;
                    }
                case "DEBUG":
                case "DEBUG_LOG":
                    {
                        logType = Core_Log.LogType.Debug_Log;
                        break;
                    }
                case "ERROR":
                case "ERROR_LOG":
                    {
                        logType = Core_Log.LogType.Error_log;
                        break;
                    }
                case "INFO":
                case "INFO_LOG":
                    {
                        logType = Core_Log.LogType.Info_Log;
                        break;
                    }
                case "WARNING":
                case "WARNING_LOG":
                    {
                        logType = Core_Log.LogType.Warning_Log;
                        break;
                    }
                default:
                    {
                        logType = Core_Log.LogType.Debug_Log;
                        break;
                    }
            }
            return logType;
        }

        /// <summary>
        /// Renames the log to an archive name in the same folder once it passes the limit, and
        /// returns true only when that rename happened. The ref argument is written only on a true
        /// result, so callers must not read it after a false return.
        /// </summary>
        public static bool ControlLogFileSize(string FullyQualifiedLogFileName,
                                              int MaximumSizeAllowedForLogFileInKiloBytes,
                                              ref string FullyQualifiedArchivedFileName)
        {
            bool bResult;
            //Check the file size of the current log file
            if (!System.IO.File.Exists(FullyQualifiedLogFileName))
            {
                // A missing file is not an error here. The caller simply sees false and the ref
                // argument keeps its incoming value.
                bResult = false;//if the file does not exists then simply return.
            }
            else
            {
                //Create an instance of the current log file
                System.IO.FileInfo fileInfo = new System.IO.FileInfo(FullyQualifiedLogFileName);
                // Sizes are compared in kilobytes as a double, so a 1536-byte file is 1.5 KB and
                // exceeds a 1 KB limit. A limit of zero archives any non-empty file, and a
                // negative limit archives every existing file, even an empty one.
                if ((fileInfo.Length / 1024d) > MaximumSizeAllowedForLogFileInKiloBytes)
                {
                    //Build the new log file name again
                    string sNewFileName = "SEA_" + Strings.Right(new string('0', 17) + DateAndTime.Now.ToString("ddMMyyyyhhmmssfff"), 17) + "_" + fileInfo.Name;
                    object sNewFileNamePath = Path.Combine(fileInfo.DirectoryName, sNewFileName);
                    // MoveTo repoints fileInfo at the archived path, so the attribute set below
                    // applies to the moved file and not to the original log name.
                    fileInfo.MoveTo(Conversions.ToString(sNewFileNamePath));
                    //Set the attribute on the log file so that, it will be back-upped and then deleted by the System Backup
                    fileInfo.Attributes = System.IO.FileAttributes.Archive;
                    FullyQualifiedArchivedFileName = Conversions.ToString(sNewFileNamePath);
                    bResult = true;
                }
                else
                {
                    bResult = false;
                }
            }
            return bResult;
        }
        #endregion

        #region Enum
        public enum LogApplicationType
        {
            NONE = 0,
            WEBAPP,
            SERVICE,
            WINEXE

        }
        #endregion
    }
}
