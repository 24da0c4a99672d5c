/*
 * Wraps one shared SqlConnection to SQL Server and offers helpers that run text commands, stored
 * procedures, scalar queries, readers, data tables, data sets and bulk copies against it. The
 * connection string is built from the server, database, workstation, timeouts, failover partner
 * and either integrated or SQL authentication, and FINIQDBConnection rebuilds the live connection
 * whenever that string changes. The execution helpers get their command from GetDBCommand, which
 * opens the connection if it is closed and enlists the pending transaction held in oTran;
 * afterwards CloseConnectionIf closes the connection again unless a transaction is pending.
 * BeginTransaction, CommitTransaction and RollBackTransaction manage oTran and report outcomes
 * through one reused PelroRioTransaction object. Statements are traced to a profile log when the
 * INI DEBUG section turns it on, and failing statements with their parameters are written to an
 * error log folder.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections;
using System.Text;
using System.IO;
using System.Diagnostics;
using System.Runtime.InteropServices;

using System.Security;
using System.Security.AccessControl;
using System.Security.Policy;
using System.Security.Principal;

using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

using PelroRio.NDLib.Core.ExtendedMethods;
using PelroRio.SVCLib.Core.Util;

namespace PelroRio.SVCLib.Core.DB
{
    /// <summary>
    /// Core FinIQDBAccess Component.
    ///  FinIQDBAccess component encapsulates the generic functionalities of the
    ///  .Net Sql Client Assembly. FinIQDBAccess component has methods to retrieve
    ///  the data from database using the table, view or stored procedures.
    ///  The contents can be returned as datatable or temporary dataset.
    ///  The component also gives the option to change the connection dynamically
    /// </summary>
    class PELRORIO_SQL_ACCESSOR_BASE : IFINIQDBAccess, ICloneable
    {

        /// <summary>
        /// Table name used for the tables built by GetDataTable and GetDataTableFromStProc, and the
        /// default table name for NewTempDataSet.
        /// </summary>
        private const string CTABLENAME = "DUMMY";
        /// <summary>
        /// Backing field for oDBConn. Assign through the oDBConn property instead, so that the
        /// StateChange handler is moved from the old connection to the new one.
        /// </summary>
        private SqlConnection _oDBConn;
        /// <summary>
        /// The connection string the instance should currently use. FINIQDBConnection compares the
        /// live connection against it with passwords blanked and reassigns the connection when they
        /// differ, so changing this field takes effect on the next FINIQDBConnection call.
        /// </summary>
        private string PELRORIOConnectionString;
        private string _ServerName;
        private string _WorkStation;
        private string _FinIQDBPwd;
        private string _FinIQDBUser;
        private string _CurrentDatabase;
        /// <summary>
        /// Non-null while a transaction is pending. GetDBCommand attaches it to each new command,
        /// CloseConnectionIf(IDbCommand) keeps the connection open while it is set, and
        /// BulkCopyFromDataTable enlists in it. Commit and rollback set it back to null.
        /// </summary>
        private SqlTransaction oTran;
        /// <summary>
        /// Backing delegate for the ConnStateChanged event; oDBConn_StateChange invokes it.
        /// </summary>
        private IFINIQDBAccess.ConnStateChangedEventHandler ConnStateChangedEvent;
        /// <summary>
        /// Single status object created by the constructors. Begin, commit and rollback update it
        /// in place and return it, so a caller holding a reference from an earlier call sees later
        /// state changes too.
        /// </summary>
        private PelroRioTransaction oFTran;
        /// <summary>
        /// Written into the connection string as ConnectTimeout when ConStrFromParams runs, so it
        /// must be set before that call.
        /// </summary>
        private int _nConnectionTimeOut;
        /// <summary>
        /// Applied to every command built by GetDBCommand and to the bulk copy timeout; for both, 0
        /// means wait without limit.
        /// </summary>
        private int _nCommandTimeOut;
        private string _sFailoverPartner;
        /// <summary>
        /// Chooses integrated security when the connection string is rebuilt later, and picks which
        /// constructor Clone calls.
        /// </summary>
        private bool IsWindowsAuthentication;
        private bool bEncryptConnection;
        //SQL PROFILE VARIABLES
        private bool DebugFlagOn;
        /// <summary>
        /// Path of the profile file named in the INI. Only its directory is used, as the folder for
        /// the profile logger.
        /// </summary>
        private string ProfileLogFilePath;
        /// <summary>
        /// Passed to the profile logger's size control together with the maximum below; both are
        /// read from the INI Log section.
        /// </summary>
        private bool ControlLogFileGrowth;
        private int MaximumSizeAllowedForLogFileInKiloBytes;
        //END OF SQL PROFILE VARIABLES
        //START OF SQL PROFILER VARIABLES
        private PelroRio.NDLib.Core.Com.Logger oSQLProfiler;
        //END OF SQL PROFILER VARIABLES
        #region Public Event Members

        public event IFINIQDBAccess.ConnStateChangedEventHandler ConnStateChanged
        {
            add
            {
                // Lock-free subscribe: read the current delegate, combine the new handler with it,
                // then publish with CompareExchange. If another thread changed the field in
                // between, CompareExchange returns that newer value, it differs from comparand,
                // and the loop retries on top of it.
                IFINIQDBAccess.ConnStateChangedEventHandler CompareExchange = ConnStateChangedEvent;
                IFINIQDBAccess.ConnStateChangedEventHandler comparand;
                do
                {
                    comparand = CompareExchange;
                    IFINIQDBAccess.ConnStateChangedEventHandler value2 = (IFINIQDBAccess.ConnStateChangedEventHandler)System.Delegate.Combine(comparand, value);
                    CompareExchange = System.Threading.Interlocked.CompareExchange(ref ConnStateChangedEvent, value2, comparand);
                }
                while ((CompareExchange != comparand));
            }
            remove
            {
                // Same compare-and-swap loop as add, but removes the handler. A handler that was
                // never added leaves the chain unchanged and the loop ends on the first pass.
                IFINIQDBAccess.ConnStateChangedEventHandler CompareExchange = ConnStateChangedEvent;
                IFINIQDBAccess.ConnStateChangedEventHandler comparand;
                do
                {
                    comparand = CompareExchange;
                    IFINIQDBAccess.ConnStateChangedEventHandler value2 = (IFINIQDBAccess.ConnStateChangedEventHandler)System.Delegate.Remove(comparand, value);
                    CompareExchange = System.Threading.Interlocked.CompareExchange(ref ConnStateChangedEvent, value2, comparand);
                }
                while ((CompareExchange != comparand));
            }
        }
        #endregion

        #region Private Properties
        private SqlConnection oDBConn
        {
            get
            {
                return _oDBConn;
            }
            // Synchronized locks on the instance, so two threads assigning the connection cannot
            // interleave the unhook and hook steps and leave a handler on the wrong connection.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                // A fresh delegate is built on each set. Removing it from the old connection still
                // works, because delegates with the same target and method compare equal.
                StateChangeEventHandler StateChangeEventHandler = new StateChangeEventHandler(oDBConn_StateChange);

                SqlConnection oSConn = _oDBConn;
                if (oSConn != null)
                {
                    // Detach from the connection being replaced, so it stops forwarding state
                    // changes to this instance's subscribers.
                    oSConn.StateChange -= StateChangeEventHandler;
                }

                _oDBConn = value;

                oSConn = _oDBConn;
                if (oSConn != null)
                {
                    oSConn.StateChange += StateChangeEventHandler;
                }
            }
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// Reads the profiling switches from the INI file. Example: DEBUG/FLAG "yes" becomes "YES"
        /// through UCase and matches, so DebugFlagOn turns true. Any other text, including empty,
        /// leaves it false.
        /// </summary>
        private void SetSQLProfileParams()
        {
            try
            {
                string debugFlag = PELRORIO_INI_READER.Instance().Read("DEBUG", "FLAG", "");
                if (Strings.UCase(debugFlag) == "ON" | Strings.UCase(debugFlag) == "YES" | Strings.UCase(debugFlag) == "TRUE")
                {
                    DebugFlagOn = true;
                }
                else
                {
                    DebugFlagOn = false;
                }

                if (DebugFlagOn)
                {
                    ProfileLogFilePath = PELRORIO_INI_READER.Instance().Read("DEBUG", "FILENAME", "");
                    // Profiling stays on only when the file named by DEBUG/FILENAME already
                    // exists. Otherwise it is switched off and the method returns before reading
                    // the Log settings, which then keep their default field values of false and 0.
                    if (!Microsoft.VisualBasic.FileIO.FileSystem.FileExists(ProfileLogFilePath))
                    {
                        DebugFlagOn = false; // Old file does not exists. Changing it off
                        return;
                    }
                }

                // A missing or non-boolean value makes TryParse fail, so growth control falls back
                // to on.
                if (!bool.TryParse(PELRORIO_INI_READER.Instance().Read("Log", "ControlLogFileGrowth", ""), out ControlLogFileGrowth))
                {
                    ControlLogFileGrowth = true; // by default, enable log file growth management
                }

                // A missing or non-numeric value gives 1024 KB.
                if (!int.TryParse(PELRORIO_INI_READER.Instance().Read("Log", "MaximumSizeAllowedForLogFileInKiloBytes", ""), out MaximumSizeAllowedForLogFileInKiloBytes))
                {
                    MaximumSizeAllowedForLogFileInKiloBytes = 1024; // 1 MB
                }

            }
            catch (Exception ex)
            {
                // Any failure while reading the INI leaves profiling off with no path, so LogSQL
                // becomes a no-op.
                DebugFlagOn = false;
                ProfileLogFilePath = string.Empty;
            }
        }
        #endregion

        #region Constructor
        ///<summary>
        ///  Constructs PELRORIO_SQL_ACCESSOR_BASE.
        ///</summary>
        //------------------------------------------------------------------------------
        internal PELRORIO_SQL_ACCESSOR_BASE(string ServerName, string WorkStation, string DBName, int CommandTimeout, int ConnectionTimeout, string FailoverPartner, bool EncryptedConnection)
		{

			// Every field is reset first and then filled from the arguments. Timeouts and the
			// encryption flag are set before ConStrFromParams runs, which reads them from the
			// fields.
			PELRORIOConnectionString = "";
			_ServerName = "";
			_WorkStation = "";
			_FinIQDBPwd = "";
			_FinIQDBUser = "";
			_CurrentDatabase = "";
			_nConnectionTimeOut = 0;
			_nCommandTimeOut = 0;
            _sFailoverPartner = string.Empty;
			_ServerName = ServerName;
			_WorkStation = WorkStation;
			_CurrentDatabase = DBName;
			// Integrated security: the user and password fields stay empty and are ignored by
			// ConStrFromParams.
			IsWindowsAuthentication = true;
			_nCommandTimeOut = CommandTimeout;
			_nConnectionTimeOut = ConnectionTimeout;
            bEncryptConnection = EncryptedConnection;
            _sFailoverPartner = FailoverPartner;

            // CompareString against "" is positive only for a non-empty trimmed partner, so a
            // partner of spaces is treated as none and the overload without a partner is used.
            if (Operators.CompareString(_sFailoverPartner.Trim(), "", false) > 0)
                PELRORIOConnectionString = ConStrFromParams(true, DBName, _ServerName, _sFailoverPartner, _FinIQDBUser, _WorkStation, _FinIQDBPwd);
            else
                PELRORIOConnectionString = ConStrFromParams(true, DBName, _ServerName, _FinIQDBUser, _WorkStation, _FinIQDBPwd);
			// The status object starts in state None with no message.
			oFTran = new PelroRioTransaction(PelroRioTransactionState.None, "");

			// Set SQL Profile Properties
			SetSQLProfileParams();
		}

        //------------------------------------------------------------------------------
        ///<summary>
        ///  Constructs PELRORIO_SQL_ACCESSOR_BASE.
        ///</summary>
        //------------------------------------------------------------------------------
        internal PELRORIO_SQL_ACCESSOR_BASE(string DBUser, string DBPassword, string ServerName, string WorkStation, string DBName, int CommandTimeout, int ConnectionTimeout, string FailoverPartner, bool EncryptedConnection)
		{

			// SQL authentication constructor. Unlike the other constructor, it wraps every failure
			// in one "Error initializing" exception that keeps the cause as its inner exception.
			PELRORIOConnectionString = "";
			_ServerName = "";
			_WorkStation = "";
			_FinIQDBPwd = "";
			_FinIQDBUser = "";
			_CurrentDatabase = "";
			_nConnectionTimeOut = 0;
			_nCommandTimeOut = 0;
            _sFailoverPartner = string.Empty;

			try
			{
				_ServerName = ServerName;
				_WorkStation = WorkStation;
				_FinIQDBUser = DBUser;
				_FinIQDBPwd = DBPassword;
				_CurrentDatabase = DBName;
				IsWindowsAuthentication = false;
				_nCommandTimeOut = CommandTimeout;
				_nConnectionTimeOut = ConnectionTimeout;
                _sFailoverPartner = FailoverPartner;
                bEncryptConnection = EncryptedConnection;

				// A non-empty password is required. An empty one throws, and the catch below turns
				// that into the wrapped initialization error.
				if (Operators.CompareString(_FinIQDBPwd, "", false) > 0)
                {

                    if (Operators.CompareString(_sFailoverPartner.Trim(), "", false) > 0)
                        PELRORIOConnectionString = ConStrFromParams(false, DBName, _ServerName, _sFailoverPartner, _FinIQDBUser, _WorkStation, _FinIQDBPwd);
                    else
                        PELRORIOConnectionString = ConStrFromParams(false, DBName, _ServerName, _FinIQDBUser, _WorkStation, _FinIQDBPwd);
				}
				else
				{
					throw new Exception(DBUser + " password is not set!.");
				}
				oFTran = new PelroRioTransaction(PelroRioTransactionState.None, "");

				// Set SQL Profile Properties
				SetSQLProfileParams();

			}
			catch (Exception ex)
			{
				// The cause stays reachable through InnerException, for example the "password is
				// not set" message.
				throw new Exception("Error initializing PelroRio Data Access Component!", ex);
			}

		}
        #endregion

        //ONLY USED TO LOG SQL PROFILE INFORMATION 
        #region Writing to Log File
        private void WriteToLogFile(string LogMessage)
        {
            // Writes one profile entry. The folder is derived from the configured path and must
            // exist; when it does not, the message is dropped without error.
            try
            {
                if (DebugFlagOn)
                {
                    // Path.GetDirectoryName drops the file name. A trailing backslash is added
                    // unless the configured path itself ends with one.
                    string debugFolder = Path.GetDirectoryName(ProfileLogFilePath);
                    if (!ProfileLogFilePath.EndsWith("\\"))
                        debugFolder += @"\";
                    if (!Directory.Exists(debugFolder)) return;

                    // The logger is created on first use and then reused, so later messages go to
                    // the same logger.
                    var oLPFacade = GetLoggerForProfiler();
                    if (oLPFacade != null)
                    {
                        oLPFacade.WriteLog(PelroRio.NDLib.Core.Com.Core_Log.LogType.Debug_Log, LogMessage);
                    }
                }
            }
            catch (Exception ex)
            {
                // funnelled through
            }
        }

        /// <summary>
        /// Lazily builds the profile logger once and caches it in oSQLProfiler. When the configured
        /// directory is missing, the system temp folder is used instead. Size settings are applied
        /// only at creation, so later changes to the fields do not reach an existing logger.
        /// </summary>
        private PelroRio.NDLib.Core.Com.Logger GetLoggerForProfiler()
        {
            if (oSQLProfiler == null)
            {
                string profilerDir = Path.GetDirectoryName(ProfileLogFilePath);
                if (!Directory.Exists(profilerDir))
                    profilerDir = Path.GetTempPath();
                if (!ProfileLogFilePath.EndsWith("\\"))
                    profilerDir += @"\";
                // The log format is read from the INI Log section at creation.
                oSQLProfiler = new PelroRio.NDLib.Core.Com.Logger("SERVICEUSER", "SQLPROFILE", "SVCLIB", profilerDir, "DEBUG", PELRORIO_INI_READER.Instance().Read("Log", "WriteLogFileFormat", ""));
                oSQLProfiler.SetLogSizeControlParams(ControlLogFileGrowth, MaximumSizeAllowedForLogFileInKiloBytes);
            }
            return oSQLProfiler;
        }

        #endregion

        //// ONLY LOG SQL PROFILE INFORMATION 
        #region LogSQL
        private void LogSQL(string sSQL)
        {
            try
            {
                // Checked before any string work, so statements cost nothing extra when profiling
                // is off.
                if (DebugFlagOn == false) return;
                // Line breaks become spaces so a multi-line statement stays on one log line.
                // Example: "SELECT 1\r\nFROM T " becomes "SELECT 1 FROM T".
                WriteToLogFile(sSQL.Trim().Replace("\r\n", " "));
            }
            catch (Exception ex)
            {
                // funnelled through
            }
        }
        #endregion

        //LOG ERROR SQL 
        #region Lograring SQL to error file
        private void LogErrorSQL(string sSQL, Exception SQLException)
        {
            try
            {
                // Error logging is independent of the DEBUG flag and is driven only by the
                // SQLErrorLogFolder entry, which is read on every call.
                string errorsFolderPath = PELRORIO_INI_READER.Instance().Read("DEBUG", "SQLErrorLogFolder", "");

                // string.Compare against "" is zero for an empty string and negative for null, so
                // either one turns error logging off.
                if (string.Compare(errorsFolderPath, "", false) <= 0)
                    return; // Don't log error SQL if ini file path not specified.

                if (!Directory.Exists(errorsFolderPath))
                    Directory.CreateDirectory(errorsFolderPath); // Create the folder if it doesn't exists

                // Message layout: a header line, then the statement wrapped in << >>, then the
                // full exception text including its stack.
                var messageWriter = new System.Text.StringBuilder();
                messageWriter.Append("Error occurred while executing SQL:- ").AppendLine();
                messageWriter.Append("<<").Append(sSQL.Trim()).Append(">> is ").AppendLine();
                messageWriter.Append(SQLException.ToString());

                // A new logger is created for each logged error, using the INI log level and
                // format.
                var errorLogger = new PelroRio.NDLib.Core.Com.Logger("SERVICEUSER", "DAL", "SVCLIB", errorsFolderPath, true, PELRORIO_INI_READER.Instance().Read("Log", "LogLevel", ""), PELRORIO_INI_READER.Instance().Read("Log", "WriteLogFileFormat", ""));
                errorLogger.WriteLog(PelroRio.NDLib.Core.Com.Core_Log.LogType.Error_log, messageWriter.ToString());
            }
            catch (Exception ex)
            {
                // When error logging itself fails, the reason goes to the Windows event log. A
                // failure there is swallowed, so the caller's original exception is what
                // propagates.
                try
                {
                    PelroRio.NDLib.Core.Com.Core_Log.WriteToWindowsEventLog("Error occurred while logging erroneous SQL is " + ex.ToString(), EventLogEntryType.Error);
                }
                catch (Exception ex2)
                {
                }
            }
            finally
            {
            }
        }

        #endregion

        #region Connection Management
        /// <summary>
        ///  Returns the connection string from the given params.
        ///</summary>
        //------------------------------------------------------------------------------
        public string ConStrFromParams(bool bWinAuth, string sDBName, string sServerName, string sFOPServerName, string sUserName, string sWrkStn, string sPWD)
        {
            // SqlConnectionStringBuilder quotes and escapes values, so server names, database
            // names or passwords with special characters still give a valid string.
            var oSQLConstrParams = new SqlConnectionStringBuilder();
            oSQLConstrParams.DataSource = sServerName;
            // With PersistSecurityInfo off, an opened connection no longer reports the password in
            // its ConnectionString. ConstrWithoutPassword blanks passwords on both sides, so this
            // does not look like a change in FINIQDBConnection.
            oSQLConstrParams.PersistSecurityInfo = false;
            oSQLConstrParams.InitialCatalog = sDBName;
            oSQLConstrParams.WorkstationID = sWrkStn;
            // Taken from the instance field rather than a parameter, so every string built by this
            // instance carries the same connect timeout.
            oSQLConstrParams.ConnectTimeout = _nConnectionTimeOut;

            // The failover partner is only written when it has non-space text; otherwise the key
            // is left out.
            if (Operators.CompareString(sFOPServerName.Trim(), "", false) > 0)
                oSQLConstrParams.FailoverPartner = sFOPServerName;

            // Integrated security ignores sUserName and sPWD entirely, so they may be empty.
            if (bWinAuth)
            {
                oSQLConstrParams.IntegratedSecurity = true;
            }
            else
            {
                oSQLConstrParams.UserID = sUserName;
                oSQLConstrParams.Password = sPWD;
            }

            // Encryption also comes from the instance field, matching the value passed to the
            // constructor.
            oSQLConstrParams.Encrypt = bEncryptConnection;

            return oSQLConstrParams.ConnectionString;
        }

        ///<summary>
        ///  Returns the connection string from the given params.
        ///</summary>
        //------------------------------------------------------------------------------
        public string ConStrFromParams(bool bWinAuth, string sDBName, string sServerName, string sUserName, string sWrkStn, string sPWD)
        {
            // Delegates with an empty partner, which the full overload leaves out of the string.
            return ConStrFromParams(bWinAuth, sDBName, sServerName, string.Empty, sUserName, sWrkStn, sPWD);
        }
        #endregion

        #region Retrieving Data
        ///<summary>
        ///  Executes the query and returns the first column of the first row in the result set returned by the query.
        ///</summary>
        //------------------------------------------------------------------------------
        public int ExecuteIntegerScalar(string sSql)
        {
            // Runs the query with no parameters through the parameterized overload.
            return ExecuteIntegerScalar(sSql, null);
        }
        #endregion

        #region Executing Procedures & Queries
        ///<summary>
        ///  Executes the stored procedure using the stored procedure name as string passed as parameter.
        ///</summary>
        //------------------------------------------------------------------------------
        public bool ExecuteSP(string sSPName)
        {
            // Returns true on success and throws on failure, so callers never see false.
            bool ExecuteSP = false;
            LogSQL("Begin ExecuteSP: " + sSPName);

            try
            {
                string sCommandText = sSPName;
                CommandType cmdType = CommandType.StoredProcedure;
                int nAffectedRecs = 0;
                // The affected-row count is read but not returned to the caller.
                ExecuteParameterizedCommand(sCommandText, null, cmdType, ref nAffectedRecs);

                ExecuteSP = true;
            }
            catch (Exception ex)
            {
                // The cause, already written to the error log by ExecuteParameterizedCommand, is
                // kept as the inner exception.
                throw new Exception("Execute Stored Procedure Failed!.", ex);
            }
            finally
            {
                LogSQL("End ExecuteSP: " + sSPName);
            }

            return ExecuteSP;
        }

        ///<summary>
        ///  Executes the SQL query and returns the number of rows affected. If any error occurs,
        ///  the method throws the exception.
        ///</summary>
        //------------------------------------------------------------------------------
        public bool ExecuteSQL(string sCmdTxt)
        {
            // Calls the overload with a row count and drops the count, adding one more wrapping
            // layer on failure.
            bool bSuccess = false;
            try
            {
                string sCommandText = sCmdTxt;
                int nAffectedRecs = 0;

                bSuccess = ExecuteSQL(sCommandText, ref nAffectedRecs);
            }
            catch (Exception ex)
            {
                throw new Exception("Execute SQL Failed!.", ex);
            }

            return bSuccess;
        }

        ///<summary>
        ///  Executes the SQL query and returns the number of rows affected. If any error occurs,
        ///  the method throws the exception.
        ///</summary>
        //------------------------------------------------------------------------------
        public bool ExecuteSQL(string sCmdTxt, ref int nAffectedRecordCount)
        {
            // The begin and end profile lines bracket the statement; the end line is written even
            // when the statement throws.
            bool ExecuteSQL = false;

            LogSQL("Begin ExecuteSQL: " + sCmdTxt);

            try
            {
                // The count is reset first, so a failing statement leaves the caller with 0.
                nAffectedRecordCount = 0;
                ExecuteParameterizedCommand(sCmdTxt, null, CommandType.Text, ref nAffectedRecordCount);
                ExecuteSQL = true;
            }
            catch (Exception ex)
            {
                throw new Exception("Execute SQL Failed!.", ex);
            }
            finally
            {
                LogSQL("End ExecuteSQL: " + sCmdTxt);
            }
            return ExecuteSQL;
        }

        ///<summary>
        ///  Executes the stored procedure and returns boolean based on success.
        ///</summary>
        //------------------------------------------------------------------------------
        public bool ExecuteStoredProc(string sProcName, object[] aParams)
        {
            // Runs a procedure with parameters and ignores result sets and row counts. A null
            // aParams makes the loop throw, and an element that is not an IDataParameter fails the
            // foreach cast; both land in the catch and surface as the wrapped exception.
            bool ExecuteStoredProc = false;
            LogSQL("Begin ExecuteStoredProc: " + sProcName);
            SqlCommand oCMD = null;
            try
            {
                // GetDBCommand opens the shared connection and attaches any pending transaction
                // before the command type is switched to stored procedure.
                oCMD = (SqlCommand)GetDBCommand(sProcName);
                oCMD.CommandType = CommandType.StoredProcedure;

                foreach (IDataParameter oParam in aParams)
                {
                    if (!(oParam is null))
                        oCMD.Parameters.Add(oParam);
                }
                // Success means only that no exception was raised; the rows-affected result is
                // discarded.
                oCMD.ExecuteNonQuery();
                ExecuteStoredProc = true;
            }
            catch (Exception ex)
            {
                // Each element is converted to IDataParameter; elements that are not parameters
                // become null and are skipped in the log text.
                LogErrorSQL(sProcName + ", Parameters:- " + GetParameterStringInCVFormat(aParams == null ? null : Array.ConvertAll(aParams, p => p as IDataParameter)), ex);
                throw new Exception("Executing Stored Procedure with parameters failed!.", ex);
            }
            finally
            {
                // Clears the parameters and, when no transaction is pending, closes the
                // connection, whether or not the call succeeded.
                CloseConnectionIf(oCMD);

                LogSQL("End ExecuteStoredProc: " + sProcName);
                oCMD = null;
            }
            return ExecuteStoredProc;
        }

        /// <summary>
        /// Closes the command's connection when no transaction is pending.
        /// </summary>
        /// <param name="oCMD"></param>
        /// <remarks></remarks>
        private void CloseConnectionIf(IDbCommand oCMD)
        {
            // The command lets go of its parameters, so that the caller may hand them to its next command.
            if (!Information.IsNothing(oCMD))
                oCMD.Parameters.Clear();
            // All four conditions must hold: a command exists, no transaction is pending, the
            // command has a connection, and that connection is not already closed. Inside a
            // transaction the connection stays open so later commands reuse it.
            if (!Information.IsNothing(oCMD) && Information.IsNothing(oTran) && !Information.IsNothing((oCMD.Connection)) && oCMD.Connection.State != ConnectionState.Closed)
            {
                oCMD.Connection.Close();
            }
        }
        /// <summary>
        /// Closes the database connection when a transaction is given.
        /// </summary>
        /// <param name="oDBTran"></param>
        /// <remarks></remarks>
        private void CloseConnectionIf(IDbTransaction oDBTran)
        {
            // Closes the shared connection only when a transaction is passed. Commit and rollback
            // call this before clearing oTran, so with no pending transaction the connection is
            // not closed here.
            if (!Information.IsNothing(oDBTran) && !Information.IsNothing(FINIQDBConnection()) && FINIQDBConnection().State != ConnectionState.Closed)
            {
                FINIQDBConnection().Close();
            }
        }

        ///<summary>
        ///  Executes the query and returns the first column of the first row in the result set returned by the query.
        ///  If no value return, the default is returned.
        ///</summary>
        //------------------------------------------------------------------------------
        public string ExecuteStringScalar(string sSQL, string sDefault)
        {
            // Parameterless form; the full overload maps null, DBNull and empty results to
            // sDefault.
            return ExecuteStringScalar(sSQL, null, sDefault);
        }

        ///<summary>
        ///  Executes the query and returns the first column of the first row in the result set returned by the query.
        ///  If no value return, the default is returned.
        ///</summary>
        //------------------------------------------------------------------------------
        public object ExecuteScalar(string sSQL, string sDefault)
        {
            // Parameterless form; only a missing row becomes sDefault, while a database NULL comes
            // back as DBNull.
            return ExecuteScalar(sSQL, null, sDefault);
        }

        ///<summary>
        ///  Executes the SQL query and fills the dataset passed as parameter with result set from the
        ///  query and the table name is specified by the parameter. If there is any error, it simply
        ///  throws the error back to the upper layer.
        ///</summary>
        //------------------------------------------------------------------------------
        public void FillDataSet(DataSet ds, string sSQL, string sTableName)
        {
            // Parameterless form; the target table must already exist in ds.
            FillDataSet(ds, sSQL, null, sTableName);
        }

        ///<summary>
        ///  Executes the command query and fills the dataset passed as parameter with result set from the
        ///  query and the table name is specified by the parameter. If there is any error, it simply
        ///  throws the error back to the upper layer.
        ///</summary>
        //------------------------------------------------------------------------------
        public void FillDataSet1(DataSet ds, IDbCommand dbCmd, IDataParameter[] aParams, string sTableName)
        {
            // Fills from a command the caller built, so its connection and transaction are
            // whatever the caller set. It does not go through GetDBCommand.
            LogSQL("Begin FillDataSet: " + dbCmd.CommandText);
            SqlDataAdapter da = null;

            try
            {
                da = new SqlDataAdapter();
                da.SelectCommand = (SqlCommand)dbCmd;
                if (!Information.IsNothing(aParams))
                {
                    foreach (IDataParameter aParam in aParams)
                    {
                        // IIf returns aParam or null, so the net effect is that null entries are
                        // skipped and the rest are added to the caller's command.
                        if (!Information.IsNothing((Interaction.IIf(Information.IsNothing(aParam), null, aParam))))
                            da.SelectCommand.Parameters.Add(aParam);
                    }
                }

                // SqlDataAdapter.Fill opens a closed connection and closes it again itself; a
                // connection that was already open is left open.
                da.Fill(ds, sTableName);
            }
            catch (Exception ex)
            {
                LogErrorSQL(dbCmd.CommandText + ", Parameters:- " + GetParameterStringInCVFormat(aParams), ex);
                throw new Exception("FillDataSet Failed!.", ex);
            }

            finally
            {
                // Closes the caller's command connection too when no transaction is pending, and
                // clears its parameters so the same command can be reused with new ones.
                CloseConnectionIf(da.SelectCommand);

                LogSQL("End FillDataSet: " + dbCmd.CommandText);
                da = null;
            }
        }

        /// <summary>
        /// Callers using the IFINIQDBAccess overload with a command and parameters reach
        /// FillDataSet1.
        /// </summary>
        void IFINIQDBAccess.FillDataSet(DataSet ds, IDbCommand dbCmd, IDataParameter[] aParams, string sTableName)
        {
            FillDataSet1(ds, dbCmd, aParams, sTableName);
        }

        ///<summary>
        ///  Executes the command query and fills the dataset passed as parameter with result set from the
        ///  query and the table name is specified by the parameter. If there is any error, it simply
        ///  throws the error back to the upper layer.
        ///</summary>
        //------------------------------------------------------------------------------
        public void FillDataSet2(DataSet ds, IDbCommand dbCmd, string sTableName)
        {
            FillDataSet1(ds, dbCmd, null, sTableName);
        }

        /// <summary>
        /// Callers using the IFINIQDBAccess overload with only a command reach FillDataSet2, which
        /// passes no extra parameters.
        /// </summary>
        void IFINIQDBAccess.FillDataSet(DataSet ds, IDbCommand dbCmd, string sTableName)
        {
            FillDataSet2(ds, dbCmd, sTableName);
        }

        ///<summary>
        ///  Returns the given connection string with the password cleared.
        ///</summary>
        //------------------------------------------------------------------------------
        private string ConstrWithoutPassword(string sConstr)
        {
            // Blanks the password so that two strings differing only in it compare equal. Example:
            // a string with Password=x and the same string after opening, where
            // PersistSecurityInfo has stripped the password, both reduce to the same text.
            var builder = new SqlConnectionStringBuilder();
            builder.ConnectionString = sConstr;
            builder.Password = string.Empty;
            return builder.ConnectionString;
        }

        ///<summary>
        ///  Returns the PELRORIO Database Connection. If there is any error, it simply throws back to the upper layer.
        ///</summary>
        //------------------------------------------------------------------------------
        public IDbConnection FINIQDBConnection()
        {
            // Returns the single shared connection, creating it on first use. It is not opened
            // here; GetDBCommand and BeginTransaction open it as needed.
            if (oDBConn is null)
            {
                oDBConn = new SqlConnection(PELRORIOConnectionString);
            }
            else
            {
                // The comparison is case-sensitive. When the target changed, for example after
                // ChangeDBConnection, the open connection is closed first, because ADO.NET does
                // not allow changing the string of an open connection.
                if (string.Compare(ConstrWithoutPassword((oDBConn.ConnectionString)), ConstrWithoutPassword(PELRORIOConnectionString)) != 0)
                {
                    if (oDBConn.State == ConnectionState.Open)
                    {
                        oDBConn.Close();
                    }

                    oDBConn.ConnectionString = PELRORIOConnectionString;
                }
            }
            return oDBConn;
        }

        ///<summary>
        ///  Changes the db connection.
        ///</summary>
        //------------------------------------------------------------------------------
        public void ChangeDBConnection(string DBName)
        {
            // Switching is allowed only with no pending transaction and a connection that is not
            // in use. IsConnected may itself create the connection. The new string takes effect
            // when FINIQDBConnection next runs.
            if (Information.IsNothing(oTran) && !IsConnected())
            {
                // This rebuild keeps the failover partner set at construction.
                PELRORIOConnectionString = ConStrFromParams(IsWindowsAuthentication, DBName, _ServerName, _sFailoverPartner, _FinIQDBUser, _WorkStation, _FinIQDBPwd);
                _CurrentDatabase = DBName;
            }
            else
            {
                // The message names the database the current connection points to and the one that
                // was requested.
                throw new Exception("Commit the current transaction on (" + oDBConn.Database + ") before changing the Connection to (" + DBName + ")!.");
            }
        }

        ///<summary>
        ///  Executes the SQL query and return the IDataReader. If there is any error, it simply
        ///  throws the error back to the upper layer.
        ///</summary>
        //------------------------------------------------------------------------------
        public IDataReader GetDataReader(string sSQL, CommandBehavior behaviour = CommandBehavior.CloseConnection)
        {
            // With the default CloseConnection behaviour, closing the reader closes the shared
            // connection. The parameterized overload never calls CloseConnectionIf.
            return GetDataReader(sSQL, null, behaviour);
        }

        ///<summary>
        ///  Executes the SQL query and fills the datatable and returns the datatable. If there
        ///  is any error, it simply throws the error back to the upper layer.
        ///</summary>
        //------------------------------------------------------------------------------
        public DataTable GetDataTable(string sSQL)
        {
            // Parameterless form returning a new table named after CTABLENAME.
            return GetDataTable(sSQL, null);
        }

        ///<summary>
        ///  Returns parameters with Datetime value.
        ///</summary>
        //------------------------------------------------------------------------------
        public IDbDataParameter GetDateParameter(string pN, DateTime pV)
        {
            // The date is turned into text through Conversions.ToString and sent with
            // DbType.DateTime, so the client converts it back when the command runs.
            return GetINParameter(pN, Conversions.ToString(pV), DbType.DateTime);
        }

        #endregion

        #region Create Database Commands and Parameters
        ///<summary>
        ///  Returns SqlCommand with given SQL Statement. If there is any error, it simply throws the
        ///  error back to the upper layer.
        ///</summary>
        //------------------------------------------------------------------------------
        public IDbCommand GetDBCommand(string sSQL)
        {
            // Builds every command used by this class. The connection is opened here and left
            // open, so every caller must close it afterwards, as the CloseConnectionIf calls in
            // finally blocks do.
            SqlCommand oCMD;
            try
            {
                oCMD = new SqlCommand(sSQL);
                oCMD.CommandTimeout = _nCommandTimeOut;
                oCMD.Connection = (SqlConnection)FINIQDBConnection();
                if (oCMD.Connection.State == ConnectionState.Closed)
                    oCMD.Connection.Open();

                // SqlClient rejects a command on a connection with a pending transaction unless
                // the command carries that transaction, so it is attached whenever one exists.
                if (!Information.IsNothing(oTran))
                {
                    oCMD.Transaction = oTran;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return oCMD;
        }

        ///<summary>
        ///  Returns parameters with Double value.
        ///</summary>
        //------------------------------------------------------------------------------
        public IDbDataParameter GetDoubleParameter(string pN, double pV)
        {
            // The double is passed as text with DbType.Double set.
            return GetINParameter(pN, Conversions.ToString(pV), DbType.Double);
        }

        ///<summary>
        ///  Returns parameters with Integer value.
        ///</summary>
        //------------------------------------------------------------------------------
        public IDbDataParameter GetIntParameter(string pN, int pV)
        {
            // The integer is passed as text with DbType.Int32 set.
            return GetINParameter(pN, Conversions.ToString(pV), DbType.Int32);
        }

        ///<summary>
        ///  Returns parameters with the value passed as string.
        ///  If there is any error, it simply throws the error back to the upper layer.
        ///</summary>
        //------------------------------------------------------------------------------
        public IDbDataParameter GetINParameter(string pN, string pV, DbType oDBType = DbType.String)
        {
            SqlParameter oParam;
            // Adds the @ prefix when it is missing. Example: "Rate" becomes "@Rate", while "@Rate"
            // is left unchanged.
            if (!pN.Trim().StartsWith("@"))
                pN = "@" + pN;
            // The constructor infers a type from the string value, and the DbType initializer then
            // overrides it with the requested type.
            oParam = new SqlParameter(pN, pV)
            {
                DbType = oDBType
            };
            return oParam;
        }

        /// <summary>
        /// Same as the overload above, with Size set for length-limited types.
        /// </summary>
        public IDbDataParameter GetINParameter(string pN, string pV, int pSZ, DbType oDBType = DbType.String)
        {
            var oParam = (SqlParameter)GetINParameter(pN, pV, oDBType);
            if (oParam != null)
                oParam.Size = pSZ;
            return oParam;
        }

        /// <summary>
        /// Passes a DataTable as the value with a caller-chosen direction, for table-valued
        /// parameters. The @ prefix is added as in GetINParameter.
        /// </summary>
        public IDbDataParameter GetUdtParameter(string pN, DataTable pV, ParameterDirection Direction)
        {
            if (!pN.Trim().StartsWith("@"))
                pN = "@" + pN;
            return new SqlParameter(pN, pV) { Direction = Direction };
        }

        /// <summary>
        /// Shared by GetINObjectParameter. Unlike GetINParameter it keeps the value as an object,
        /// so no text conversion takes place.
        /// </summary>
        private SqlParameter CreateParameter(string pN, object pV, DbType oDBType)
        {
            SqlParameter param = null;
            try
            {
                if (!pN.Trim().StartsWith("@"))
                    pN = "@" + pN;
                param = new SqlParameter();
                param.Direction = ParameterDirection.Input;
                param.DbType = oDBType;
                param.ParameterName = pN;
                param.Value = pV;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return param;
        }

        ///<summary>
        ///  Returns parameters with the value passed as string.
        ///  If there is any error, it simply throws the error back to the upper layer.
        ///</summary>
        //------------------------------------------------------------------------------
        public IDbDataParameter GetINObjectParameter(string pN, object pV, DbType oDBType = DbType.Object)
        {
            // The default DbType.Object can be overridden by the caller.
            return CreateParameter(pN, pV, oDBType);
        }

        /// <summary>
        /// Size is set after creation. It matters for variable-length types and is ignored for
        /// fixed-size ones.
        /// </summary>
        public IDbDataParameter GetINObjectParameter(string pN, object pV, int pSZ, DbType oDBType = DbType.Object)
        {
            var param = CreateParameter(pN, pV, oDBType);
            param.Size = pSZ;
            return param;
        }

        /// <summary>
        /// Builds on GetINParameter with an empty value, then turns it into an output parameter.
        /// Size is required so the server can return variable-length text.
        /// </summary>
        public IDbDataParameter GetOUTParameter(string pN, int pSZ, DbType oDBType = DbType.String)
        {
            var param = (SqlParameter)GetINParameter(pN, "", oDBType);
            param.Direction = ParameterDirection.Output;
            param.Size = pSZ;
            return param;
        }

        ///<summary>
        ///  Use this function when we need to send message to SQL Server.
        ///</summary>
        //------------------------------------------------------------------------------
        public IDbDataParameter MSGParameter(string pN, int nSZ)
        {
            // Unlike the other builders, it does not add an @ prefix, so pN must already carry
            // one. It gives a VarChar output parameter of nSZ characters.
            SqlParameter oParam;
            oParam = new SqlParameter(pN, SqlDbType.VarChar, nSZ);
            oParam.Direction = ParameterDirection.Output;
            return oParam;
        }

        ///<summary>
        ///  Executes SQL and returns the temp dataset.
        ///  If there is any error, it simply throws the error back to the upper layer.
        ///</summary>
        //------------------------------------------------------------------------------
        public DataSet NewTempDataSet(string sSQL, string sTableName = CTABLENAME)
        {
            // The table name defaults to CTABLENAME.
            return NewTempDataSet(sSQL, null, sTableName);
        }
        #endregion

        #region DBServer DateTime
        ///<summary>
        ///  Returns the Latest DateTime of the DB Server.
        ///</summary>
        //------------------------------------------------------------------------------
        public DateTime GetServerDateTime()
        {
            // When the query returns no row, the local time text is used instead.
            // Conversions.ToDate then parses whichever value came back.
            string oSQL = " SELECT GETDATE()";
            return Conversions.ToDate(ExecuteScalar(oSQL, Conversions.ToString(DateAndTime.Now)));
        }
        #endregion

        #region Connection Events
        private void oDBConn_StateChange(object sender, StateChangeEventArgs e)
        {
            // Copied to a local first, so a handler removed between the null check and the call
            // cannot leave a null delegate to invoke.
            IFINIQDBAccess.ConnStateChangedEventHandler evt = this.ConnStateChangedEvent;
            if (!(evt is null))
                evt(e);
        }
        #endregion

        #region Transaction Related
        ///<summary>
        ///  Begins the current transaction.
        ///</summary>
        //------------------------------------------------------------------------------
        public PelroRioTransaction BeginTransaction(OnErrorAction ActionOnError = OnErrorAction.DoNothing)
        {
            // Opens the connection if needed and starts a transaction on it. Results are reported
            // through oFTran rather than by exceptions.
            PelroRioTransaction BeginTransaction;

            // When no connection is available, the call reports state None with a message instead
            // of throwing.
            if (Information.IsNothing(FINIQDBConnection()))
            {
                oFTran.SetStatusMessage("Database connection is not set!.");
                oFTran.SetStatus(PelroRioTransactionState.None);
                BeginTransaction = oFTran;
                return BeginTransaction;
            }

            try
            {
                // The connection opened here stays open for the whole transaction, because
                // CloseConnectionIf skips closing while oTran is set.
                if (FINIQDBConnection().State == ConnectionState.Closed)
                    FINIQDBConnection().Open();
                // Transactions do not nest. A second call reports InTransaction and returns the
                // same status object without starting anything.
                if (!Information.IsNothing(oTran))
                {
                    oFTran.SetStatusMessage("Transaction already begun");
                    oFTran.SetStatus(PelroRioTransactionState.InTransaction);
                    BeginTransaction = oFTran;
                    return BeginTransaction;
                }

                // The transaction is tied to the shared connection, and every later GetDBCommand
                // call attaches it until commit or rollback.
                oTran = (SqlTransaction)FINIQDBConnection().BeginTransaction();
                oFTran.SetStatusMessage("Begin Transaction at: " + Conversions.ToString(DateAndTime.Now));
                oFTran.SetStatus(PelroRioTransactionState.Begin);
                BeginTransaction = oFTran;
            }
            catch (Exception ex)
            {
                oFTran.SetStatus(PelroRioTransactionState.BeginFailed);
                oFTran.SetStatusMessage("Begin Transaction Failed!.\r\n" + ex.ToString());

                // The error action is applied only when a transaction object exists. Failures of
                // that commit or rollback are swallowed, so the status shows the original
                // BeginFailed error.
                if (!Information.IsNothing(oTran))
                {
                    try
                    {
                        switch (ActionOnError)
                        {
                            case OnErrorAction.Commit:
                                {
                                    oTran.Commit();
                                    break;
                                }
                            case OnErrorAction.RollBack:
                                {
                                    oTran.Rollback();
                                    break;
                                }
                            case OnErrorAction.DoNothing:
                                {
                                    break;
                                }
                        }
                    }
                    catch (Exception ex2)
                    {
                    }
                }

                // Cleared in every failure path, so later commands run outside any transaction.
                oTran = null;
                BeginTransaction = oFTran;
            }

            return BeginTransaction;
        }

        ///<summary>
        ///  Commits the current transaction.
        ///</summary>
        //------------------------------------------------------------------------------
        public PelroRioTransaction CommitTransaction(OnErrorAction ActionOnError = OnErrorAction.DoNothing, bool CloseConnection = true)
        {
            // Commits the pending transaction. With none pending, the call reports CommitFailed
            // with "No Transaction to commit." and does not throw.
            try
            {
                if (!Information.IsNothing(oTran))
                {
                    oTran.Commit();
                    oFTran.SetStatus(PelroRioTransactionState.Commited);
                    oFTran.SetStatusMessage("Commit Transaction at: " + Conversions.ToString(DateAndTime.Now));
                }
                else
                {
                    oFTran.SetStatus(PelroRioTransactionState.CommitFailed);
                    oFTran.SetStatusMessage("No Transaction to commit.");
                }
            }
            catch (Exception ex)
            {

                // Only RollBack acts on a failed commit; Commit and DoNothing leave the
                // transaction as it is. Failures of the rollback are swallowed.
                if (!Information.IsNothing(oTran))
                {
                    try
                    {
                        switch (ActionOnError)
                        {
                            case OnErrorAction.RollBack:
                                {
                                    oTran.Rollback();
                                    break;
                                }
                        }
                    }
                    catch (Exception ex2)
                    {
                    }
                }

                oFTran.SetStatus(PelroRioTransactionState.CommitFailed);
                oFTran.SetStatusMessage("Commit transaction failed!.\r\n" + ex.ToString());
                // This return still runs the finally block, so the connection is closed and oTran
                // cleared even on failure.
                return oFTran;
            }
            finally
            {
                // With the default CloseConnection true, the shared connection is closed. Passing
                // false keeps it open for more work after the commit.
                if (CloseConnection)
                    CloseConnectionIf(oTran);
                // Cleared on every path, including a failed commit, so later commands run outside
                // any transaction.
                oTran = null;
            }

            return oFTran;
        }

        ///<summary>
        ///  Rolls Back the transaction, if any error.
        ///</summary>
        //------------------------------------------------------------------------------
        public PelroRioTransaction RollBackTransaction(bool CloseConnection = true)
        {
            // Mirrors CommitTransaction, but a rollback failure is only recorded in the status and
            // never thrown.
            try
            {
                if (!Information.IsNothing(oTran))
                {
                    oTran.Rollback();
                    oFTran.SetStatus(PelroRioTransactionState.RolledBack);
                    oFTran.SetStatusMessage("RollBack Transaction at: " + Conversions.ToString(DateAndTime.Now));
                }
                else
                {
                    oFTran.SetStatus(PelroRioTransactionState.RollBackFailed);
                    oFTran.SetStatusMessage("No Transaction to rollback");
                }
            }
            catch (Exception ex)
            {
                oFTran.SetStatus(PelroRioTransactionState.RollBackFailed);
                oFTran.SetStatusMessage("RollBack transaction failed!.\r\n" + ex.ToString());
            }
            finally
            {
                if (CloseConnection)
                    CloseConnectionIf(oTran);
                oTran = null;
            }

            return oFTran;
        }

        /// <summary>
        /// Lists column names of any object with the given name by joining SysColumns to
        /// SysObjects. The database name is placed directly into the text with two-dot naming,
        /// while the table name is bound as a parameter.
        /// </summary>
        private DataTable ColumnList(string DatabaseName, string TableName)
        {
            LogSQL("Begin GetColumnNames:  Database:=" + DatabaseName + ", Table:= " + TableName);

            try
            {
                // CompareString treats null as empty, so a null or empty database name means the
                // current database.
                if (Operators.CompareString(DatabaseName, "", false) <= 0)
                {
                    DatabaseName = _CurrentDatabase;
                }

                string sCmdTxt;
                sCmdTxt = @"SELECT SC.[NAME] [COLUMN_NAME] FROM " + DatabaseName + "..SysColumns SC WITH (NOLOCK),  " + DatabaseName + "..SysObjects SO WITH (NOLOCK)";
                sCmdTxt += " WHERE SC.[ID] = SO.[ID]";
                sCmdTxt += " AND SO.[NAME] = @TableName";

                // A null table name is sent as an empty string, so the parameter always has a
                // value.
                IDbDataParameter[] aParams = new IDbDataParameter[] { GetINParameter("@TableName", TableName ?? string.Empty, DbType.String) };
                return GetDataTable(sCmdTxt, aParams);
            }
            catch (Exception ex)
            {
                throw new Exception("Error in getting column names for database:= " + DatabaseName + " and table:= " + TableName, ex);
            }
            finally
            {
                LogSQL("End GetColumnNames:  Database:=" + DatabaseName + ", Table:= " + TableName);
            }
        }

        ///<summary>
        ///  Returns an array with list of columns in a table of current database
        ///</summary>
        //------------------------------------------------------------------------------
        public ArrayList GetColumnNames(string TableName)
        {
            // Builds an ArrayList of the raw column values from the current database, skipping
            // DBNull entries.
            DataTable dtColumns = null;
            ArrayList arrColumns = null;
            try
            {
                dtColumns = ColumnList(_CurrentDatabase, TableName);
                if (!Information.IsNothing(dtColumns))
                {
                    arrColumns = new ArrayList();
                    foreach (DataRow oDR in dtColumns.Rows)
                    {
                        if (!(oDR["Column_Name"] is System.DBNull))
                        {
                            arrColumns.Add(oDR["Column_Name"]);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Rethrows whatever ColumnList raised, which already wraps the database error with
                // the database and table names.
                throw ex;
            }
            finally
            {
                dtColumns = null;
            }
            return arrColumns;
        }

        ///<summary>
        ///  Returns an array with list of columns in a table of a given database
        ///</summary>
        //------------------------------------------------------------------------------
        public System.Collections.Generic.List<string> GetColumnNames(string DatabaseName, string TableName)
        {
            // Same as above but returns strings. An empty database name falls back to the current
            // database inside ColumnList.
            DataTable dtColumns = null;
            System.Collections.Generic.List<string> arrColumns = null;
            try
            {
                dtColumns = ColumnList(DatabaseName, TableName);
                arrColumns = new System.Collections.Generic.List<string>();
                foreach (DataRow oDR in dtColumns.Rows)
                {
                    if (!(oDR["Column_Name"] is System.DBNull))
                    {
                        arrColumns.Add(Conversions.ToString(oDR["Column_Name"]));
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                dtColumns = null;
            }
            return arrColumns;
        }

        ///<summary>
        ///  Checks if Identity is set or not on current database
        ///</summary>
        //------------------------------------------------------------------------------
        public bool IsIdentitySet(string DatabaseName, string TableName, string FieldName)
        {
            // Counts columns whose syscolumns status has bit 128 set, the identity flag, for the
            // named table and field. The database name is formatted into both {0} slots. The
            // result is true only when the count is exactly 1.
            bool IsIdentitySet;
            string sSQL;
            IDbDataParameter[] aParams = new IDbDataParameter[2];
            try
            {
                sSQL = @" SELECT COUNT(*) FROM {0}.sys.syscolumns c, {0}.sys.sysobjects o where o.id = c.id and (c.status & 128) = 128 and o.name=@TableName and c.name=@FieldName";
                sSQL = string.Format(sSQL, DatabaseName);

                aParams[0] = GetINParameter("@TableName", TableName, DbType.String);
                aParams[1] = GetINParameter("@FieldName", FieldName, DbType.String);
                IsIdentitySet = ExecuteIntegerScalar(sSQL, aParams) == 1;
            }
            catch (Exception ex)
            {
                // Only the message of the cause is kept; the new exception has no inner exception.
                throw new Exception("IsIdentitySet Exception : " + ex.Message.ToString());
            }
            return IsIdentitySet;
        }

        ///<summary>
        ///  Checks if Identity is set or not on current database
        ///</summary>
        //------------------------------------------------------------------------------
        public bool IsIdentitySet(string TableName, string FieldName)
        {
            LogSQL("Begin IsIdentitySet: " + TableName);
            bool IsIdentitySet;
            string sSQL;
            object oVal;

            try
            {
                // OBJECT_ID resolves the table in the connection's current database.
                // COLUMNPROPERTY returns 1, 0 or NULL, as the comment below explains.
                sSQL = "SELECT COLUMNPROPERTY( OBJECT_ID(@TableName),@FieldName,'IsIdentity')";
                IDbDataParameter[] aParams = new IDbDataParameter[] { GetINParameter("@TableName", TableName ?? string.Empty, DbType.String), GetINParameter("@FieldName", FieldName ?? string.Empty, DbType.String) };
                // The "" default applies only when no row comes back. A database NULL arrives as
                // DBNull and is handled by the check that follows.
                oVal = ExecuteScalar(sSQL, aParams, "");
                if (Information.IsDBNull(oVal))
                {
                    IsIdentitySet = false;
                }
                else
                {
                    // Accoriding to the above SQL Query respective column value 
                    // is "1" if the referenced column is an identity column,
                    // is "0" if the referenced column is not an identity column(not set as identity),
                    // and is NULL if the input is not valid.
                    IsIdentitySet = (Conversions.ToBoolean((!Information.IsNothing(oVal) && Conversions.ToBoolean(Operators.CompareObjectEqual(oVal, 1, false)))));
                }
            }
            catch (Exception ex)
            {
                throw new Exception("IsIdentitySet Exception : " + ex.Message.ToString());
            }
            finally
            {
                oVal = null;
                LogSQL("End IsIdentitySet: " + TableName);
            }
            return IsIdentitySet;
        }

        ///<summary>
        ///  Checks if Particular Table exists in current database
        ///</summary>
        //------------------------------------------------------------------------------
        public bool IsTableExists(string DatabaseName, string TableName)
        {

            // Looks for a user table (xtype 'U') whose name matches without regard to case,
            // because both sides go through UPPER.
            bool IsTableExists;
            DataTable dt;
            try
            {
                if (Operators.CompareString(DatabaseName, "", false) <= 0)
                {
                    DatabaseName = _CurrentDatabase;
                }
                IDbDataParameter[] aParams = new IDbDataParameter[] { GetINParameter("@TableName", TableName ?? string.Empty, DbType.String) };
                dt = GetDataTable("SELECT name FROM " + DatabaseName + "..sysobjects WITH(NOLOCK) WHERE xtype='U' AND UPPER([Name]) = UPPER(@TableName)", aParams);
                IsTableExists = (!Information.IsNothing(dt) && dt.Rows.Count > 0);
            }
            catch (Exception ex)
            {
                IsTableExists = false;
                // The assignment to false is overwritten by the throw; callers see the wrapped
                // exception, not false.
                throw new Exception("ERROR: In IsTableExists() ", ex);
            }
            finally
            {
                dt = null;

            }
            return IsTableExists;
        }

        ///<summary>
        ///  Checks if Particular Table exists in current database
        ///</summary>
        //------------------------------------------------------------------------------
        public bool IsTableExists(string TableName)
        {
            bool bExists;
            try
            {
                // Delegates with the current database; errors are wrapped once more.
                bExists = IsTableExists(_CurrentDatabase, TableName);
            }
            catch (Exception ex)
            {
                bExists = false;
                throw new Exception("ERROR: In IsTableExists() ", ex);
            }
            return bExists;
        }

        ///<summary>
        ///  Checks if database is currently connected
        ///</summary>
        //------------------------------------------------------------------------------
        public bool IsConnected()
        {
            // May create the connection through FINIQDBConnection. Open, Executing and Fetching
            // count as connected; Closed, Connecting and Broken do not.
            var state = FINIQDBConnection().State;
            switch (state)
            {
                case ConnectionState.Open:
                case ConnectionState.Executing:
                case ConnectionState.Fetching:
                    {
                        return true;
                    }

                default:
                    {
                        return false;
                    }
            }
        }
        #endregion

        #region Public Get Methods
        ///<summary>
        ///  Returns the current state of the current transaction. The object has
        ///  state of the transaction. The default value would be
        ///  PelroRioTransactionState.None.
        ///</summary>
        //------------------------------------------------------------------------------
        public PelroRioTransaction TransactionInfo
        {
            get
            {
                // Reports the state left by the last begin, commit or rollback; before any of them
                // it is None.
                return oFTran;
            }
        }
        #endregion

        #region Fill DataTable From Stored Procedure
        ///<summary>
        ///  Fills the passed DataTable with the Resultset sent by the called Stored Procedure.
        ///</summary>
        //------------------------------------------------------------------------------
        public void FillDataTableFromStProc(ref DataTable oDataTable, string sSPName, IDbDataParameter[] aParams = null)
        {
            // CompareString treats null as empty, so a null or empty name is rejected before
            // anything is logged or opened.
            if (Operators.CompareString(sSPName, "", false) <= 0)
            {
                throw new Exception("StoredProcedure name should be a non empty string");
            }

            LogSQL("Begin FillDataTableFromStProc:- " + sSPName);
            SqlDataAdapter da = null;
            try
            {
                da = new SqlDataAdapter();
                // Parameters are attached by GetDBCommand before the command type changes. That
                // order is harmless, because nothing runs until Fill.
                da.SelectCommand = (SqlCommand)GetDBCommand(sSPName, aParams);
                da.SelectCommand.CommandType = CommandType.StoredProcedure;
                // Rows go into the caller's table, and columns are added as needed. The ref
                // parameter is not reassigned, so the caller keeps its own table instance.
                da.Fill(oDataTable);
            }
            catch (Exception ex)
            {
                LogErrorSQL(sSPName + ", Parameters:- " + GetParameterStringInCVFormat(aParams), ex);
                throw new Exception("FillDataTableFromStProc encountered problems!", ex);
            }
            finally
            {
                CloseConnectionIf(da.SelectCommand);

                LogSQL("End FillDataTableFromStProc:- " + sSPName);
                da = null;
            }
        }

        ///<summary>
        ///  Runs the called StoredProcedure and returns the DataTable that has the resultset
        ///  sent by the Stored Procedure
        ///</summary>
        //------------------------------------------------------------------------------
        public DataTable GetDataTableFromStProc(string sSPName, IDbDataParameter[] aParams = null)
        {
            // Like FillDataTableFromStProc, but returns a new table named after CTABLENAME.
            if (Operators.CompareString(sSPName, "", false) <= 0)
            {
                throw new Exception("StoredProcedure name should be a non empty string");
            }

            SqlDataAdapter da = null;
            LogSQL("Begin GetDataTableFromStProc:- " + sSPName);

            DataTable oDataTable;
            try
            {
                da = new SqlDataAdapter();
                da.SelectCommand = (SqlCommand)GetDBCommand(sSPName);
                da.SelectCommand.CommandType = CommandType.StoredProcedure;
                if ((!Information.IsNothing(aParams) && aParams.Length > 0))
                {
                    foreach (IDataParameter dParam in aParams)
                    {
                        if (dParam != null)
                            da.SelectCommand.Parameters.Add(dParam);
                    }
                }
                oDataTable = new DataTable();
                oDataTable.TableName = CTABLENAME;
                // The adapter fills the table through the data set by name.
                // MissingSchemaAction.Add lets it create the columns from the result set.
                var oDummyDataSet = new DataSet("Dummy");  // Dummy DataSet Given Only to Resolve a Bug in ADO.Net
                oDummyDataSet.Tables.Add(oDataTable);
                da.MissingSchemaAction = MissingSchemaAction.Add;
                da.Fill(oDummyDataSet, CTABLENAME);
                // A DataTable can belong to only one DataSet, so it is detached before returning;
                // the caller can then add it to its own data set.
                oDummyDataSet.Tables.Remove(oDataTable);
                oDummyDataSet.Dispose();
            }
            catch (Exception ex)
            {
                LogErrorSQL(sSPName + ", Parameters:- " + GetParameterStringInCVFormat(aParams), ex);
                throw new Exception("FillDataTableFromStProc encountered problems!", ex);
            }
            finally
            {
                CloseConnectionIf(da.SelectCommand);

                LogSQL("End GetDataTableFromStProc:- " + sSPName);
                da = null;
            }

            return oDataTable;
        }
        #endregion

        #region Column Exists
        ///<summary>
        ///  Returns True/False value after checking given column exists / not
        ///</summary>
        //------------------------------------------------------------------------------
        public bool ColumnExists(string DatabaseName, string TableName, string ColumnName)
        {
            // Returns true when the lookup finds the column. Any exception, including a failed
            // connection, is swallowed and reported as false.
            bool ColExists;
            string sCmdTxt;

            try
            {
                if (Operators.CompareString(DatabaseName, "", false) <= 0)
                {
                    DatabaseName = _CurrentDatabase;
                }

                sCmdTxt = @"SELECT SC.[NAME] [COLUMN_NAME] FROM " + DatabaseName + "..SysColumns SC WITH (NOLOCK),  " + DatabaseName + "..SysObjects SO WITH (NOLOCK)";
                sCmdTxt += " WHERE SC.[ID] = SO.[ID]";
                sCmdTxt += " AND SO.[NAME] = @TableName";
                sCmdTxt += " AND SC.[NAME] = @ColumnName";

                IDbDataParameter[] aParams = new IDbDataParameter[] { GetINParameter("@TableName", TableName ?? string.Empty, DbType.String), GetINParameter("@ColumnName", ColumnName ?? string.Empty, DbType.String) };
                // ExecuteStringScalar returns "" when no row matches, so a non-empty column name
                // means the column exists.
                ColExists = Operators.CompareString(ExecuteStringScalar(sCmdTxt, aParams, ""), "", false) > 0;
            }
            catch (Exception ex)
            {
                ColExists = false;
            }
            finally
            {
                sCmdTxt = null;
            }

            return ColExists;
        }

        ///<summary>
        ///  Returns True/False value after checking given column exists / not in current database or not
        ///</summary>
        //------------------------------------------------------------------------------
        public bool ColumnExists(string TableName, string ColumnName)
        {

            bool ColExists;
            try
            {
                // Delegates with the current database; the inner call already returns false on
                // errors.
                ColExists = ColumnExists(_CurrentDatabase, TableName, ColumnName);
            }
            catch (Exception ex)
            {
                ColExists = false;
            }
            return ColExists;
        }
        #endregion

        #region Credentials

        ///<summary>
        ///  Changes the database user credentials
        ///</summary>
        //------------------------------------------------------------------------------
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public void ChangeDBUserCredentials(string DBUserName, string DBUserPassword)
        {
            // Builds a string with the new credentials and the current database, server and
            // partner. Under integrated security, ConStrFromParams ignores the new user and
            // password.
            try
            {
                var sNewConStr = ConStrFromParams(IsWindowsAuthentication, _CurrentDatabase, _ServerName, _sFailoverPartner, DBUserName, _WorkStation, DBUserPassword);

                // A trial open checks the credentials. If it fails, the catch wraps the error and
                // none of the fields are changed.
                var oNewConn = new SqlConnection(sNewConStr);
                oNewConn.Open();
                if (oNewConn.State == ConnectionState.Open)
                    oNewConn.Close();

                //Set the new values for class members.. finally change the database connection
                _FinIQDBUser = DBUserName;
                _FinIQDBPwd = DBUserPassword;
                PELRORIOConnectionString = sNewConStr;
                // The tested connection, now closed, replaces the shared one through the property,
                // which moves the StateChange handler. The previous connection is not closed here.
                oDBConn = oNewConn;

                // Raised only after the fields are updated, so handlers see the new state.
                IFINIQDBAccess.OnDBCredentialsChangedEventHandler evnt = this.OnDBCredentialsChangedEvent;
                if (evnt != null)
                {
                    evnt(DBUserName, DBUserPassword);
                }
            }
            catch (Exception ex)
            {
                throw new Exception("Invalid database access credentials!", ex);
            }
        }

        /// <summary>
        /// Backing delegate for OnDBCredentialsChanged, invoked after a successful credential
        /// change.
        /// </summary>
        private IFINIQDBAccess.OnDBCredentialsChangedEventHandler OnDBCredentialsChangedEvent;

        public event IFINIQDBAccess.OnDBCredentialsChangedEventHandler OnDBCredentialsChanged
        {
            // Same compare-and-swap subscription loop as ConnStateChanged.
            add
            {
                IFINIQDBAccess.OnDBCredentialsChangedEventHandler CompareExchange = OnDBCredentialsChangedEvent;
                IFINIQDBAccess.OnDBCredentialsChangedEventHandler comparand;
                do
                {
                    comparand = CompareExchange;
                    IFINIQDBAccess.OnDBCredentialsChangedEventHandler value2 = (IFINIQDBAccess.OnDBCredentialsChangedEventHandler)System.Delegate.Combine(comparand, value);
                    CompareExchange = System.Threading.Interlocked.CompareExchange(ref OnDBCredentialsChangedEvent, value2, comparand);
                }
                while ((CompareExchange != comparand));
            }
            // Same compare-and-swap removal loop as ConnStateChanged.
            remove
            {
                IFINIQDBAccess.OnDBCredentialsChangedEventHandler CompareExchange = OnDBCredentialsChangedEvent;
                IFINIQDBAccess.OnDBCredentialsChangedEventHandler comparand;
                do
                {
                    comparand = CompareExchange;
                    IFINIQDBAccess.OnDBCredentialsChangedEventHandler value2 = (IFINIQDBAccess.OnDBCredentialsChangedEventHandler)System.Delegate.Remove(comparand, value);
                    CompareExchange = System.Threading.Interlocked.CompareExchange(ref OnDBCredentialsChangedEvent, value2, comparand);
                }
                while ((CompareExchange != comparand));
            }
        }

        #endregion

        #region IFINIQDBAccess Members

        /// <summary>
        /// The scalar is turned into text and parsed. Example: a COUNT of 3 gives "3" and returns
        /// 3, while "2.5" or no row at all makes int.Parse throw, which is logged and wrapped.
        /// </summary>
        public int ExecuteIntegerScalar(string sSQL, IDbDataParameter[] aParams)
        {
            LogSQL("Begin ExecuteIntegerScalar: " + sSQL);
            int ExecuteIntegerScalar;
            SqlCommand oCMD = null;

            try
            {
                oCMD = (SqlCommand)GetDBCommand(sSQL, aParams);
                ExecuteIntegerScalar = int.Parse(Conversions.ToString(oCMD.ExecuteScalar()));

            }
            catch (Exception ex)
            {
                LogErrorSQL(sSQL + ", Parameters:- " + GetParameterStringInCVFormat(aParams), ex);
                throw new Exception("Execute Integer Scalar Failed!.", ex);
            }
            finally
            {
                CloseConnectionIf(oCMD);

                LogSQL("End ExecuteIntegerScalar: " + sSQL);
                oCMD = null;
            }
            return ExecuteIntegerScalar;
        }

        /// <summary>
        /// Only a missing row (null) is replaced by sDefault. A database NULL is returned as
        /// DBNull, because Information.IsNothing is false for it.
        /// </summary>
        public object ExecuteScalar(string sSQL, IDbDataParameter[] aParams, string sDefault)
        {
            LogSQL("Begin ExecuteScalar: " + sSQL);
            object ExecuteScalar;
            SqlCommand oCMD = null;

            try
            {
                oCMD = (SqlCommand)GetDBCommand(sSQL, aParams);
                object objVal = oCMD.ExecuteScalar();
                if (Information.IsNothing(objVal))
                {
                    ExecuteScalar = sDefault;
                }
                else
                {
                    ExecuteScalar = objVal;
                }

            }
            catch (Exception ex)
            {
                LogErrorSQL(sSQL + ", Parameters:- " + GetParameterStringInCVFormat(aParams), ex);
                throw new Exception("Execute Scalar Failed!.", ex);
            }
            finally
            {
                CloseConnectionIf(oCMD);

                LogSQL("End ExecuteScalar: " + sSQL);
                oCMD = null;
            }
            return ExecuteScalar;
        }

        /// <summary>
        /// Drops the row count from the counting overload and adds one more wrapping layer on
        /// failure.
        /// </summary>
        public bool ExecuteSQL(string sCmdTxt, IDbDataParameter[] aParams)
        {
            bool bSuccess = false;
            try
            {
                string sCommandText = sCmdTxt;
                var Params = aParams;
                int nAffectedRecs = 0;

                bSuccess = ExecuteSQL(sCommandText, Params, ref nAffectedRecs);
            }
            catch (Exception ex)
            {
                throw new Exception("Execute SQL Failed!.", ex);
            }

            return bSuccess;
        }

        /// <summary>
        /// The count is reset before running; on failure the caller keeps 0 and the cause stays as
        /// the inner exception.
        /// </summary>
        public bool ExecuteSQL(string sCmdTxt, IDbDataParameter[] aParams, ref int nAffectedRecordCount)
        {
            bool ExecuteSQL = false;

            LogSQL("Begin ExecuteSQL: " + sCmdTxt);

            try
            {
                nAffectedRecordCount = 0;
                ExecuteParameterizedCommand(sCmdTxt, aParams, CommandType.Text, ref nAffectedRecordCount);
                ExecuteSQL = true;
            }
            catch (Exception ex)
            {
                throw new Exception("Execute SQL Failed!.", ex);
            }
            finally
            {
                LogSQL("End ExecuteSQL: " + sCmdTxt);
            }
            return ExecuteSQL;
        }

        /// <summary>
        /// Returns the first column of the first row as text. Example: 42 gives "42". A missing
        /// row, DBNull or an empty string all give sDefault.
        /// </summary>
        public string ExecuteStringScalar(string sSQL, IDbDataParameter[] aParams, string sDefault)
        {
            LogSQL("Begin ExecuteStringScalar: " + sSQL);
            string ExecuteStringScalar;
            SqlCommand oCMD = null;
            object oTemp = null;

            try
            {
                oCMD = (SqlCommand)GetDBCommand(sSQL, aParams);
                oTemp = oCMD.ExecuteScalar();
                if (Information.IsNothing(oTemp) || oTemp is DBNull)
                {
                    ExecuteStringScalar = sDefault;
                }
                else
                {
                    string sTemp = Conversions.ToString(oTemp);
                    // CompareString against "" is at most zero only for an empty string, so
                    // whitespace-only text is returned as it is.
                    if (Operators.CompareString(sTemp, "", false) <= 0)
                    {
                        ExecuteStringScalar = sDefault;
                    }
                    else
                    {
                        ExecuteStringScalar = sTemp;
                    }
                }
            }
            catch (Exception ex)
            {
                LogErrorSQL(sSQL + ", Parameters:- " + GetParameterStringInCVFormat(aParams), ex);
                throw new Exception("Execute String Scalar Failed!.", ex);
            }
            finally
            {
                CloseConnectionIf(oCMD);

                LogSQL("End ExecuteStringScalar: " + sSQL);
                oCMD = null;
            }
            return ExecuteStringScalar;
        }

        /// <summary>
        /// The target table must already be in ds. A missing table throws inside the try, so it is
        /// logged and wrapped, and finally still closes the connection GetDBCommand opened.
        /// </summary>
        public void FillDataSet(DataSet ds, string sSQL, IDbDataParameter[] aParams, string sTableName)
        {
            LogSQL("Begin FillDataSet: " + sSQL);
            SqlDataAdapter da = null;

            try
            {
                da = new SqlDataAdapter();
                da.SelectCommand = (SqlCommand)GetDBCommand(sSQL, aParams);
                if (ds.Tables.IndexOf(sTableName) < 0)
                {
                    throw new Exception("Specified [" + sTableName + "] not found in the dataset");
                }
                da.Fill(ds, sTableName);

            }
            catch (Exception ex)
            {
                LogErrorSQL(sSQL + ", Parameters:- " + GetParameterStringInCVFormat(aParams), ex);
                throw new Exception("FillDataSet Failed!.", ex);
            }

            finally
            {
                CloseConnectionIf(da.SelectCommand);

                LogSQL("End FillDataSet: " + sSQL);
                da = null;
            }
        }

        /// <summary>
        /// No CloseConnectionIf here, because the reader still needs the open connection. The end
        /// log line is written when the reader is returned, before any rows are read.
        /// </summary>
        public IDataReader GetDataReader(string sSQL, IDbDataParameter[] aParams, CommandBehavior behaviour = CommandBehavior.CloseConnection)
        {
            LogSQL("Begin GetDataReader: " + sSQL);

            try
            {
                var dbCmd = (SqlCommand)GetDBCommand(sSQL, aParams);
                return dbCmd.ExecuteReader(behaviour);
            }
            catch (Exception ex)
            {
                LogErrorSQL(sSQL + ", Parameters:- " + GetParameterStringInCVFormat(aParams), ex);
                throw new Exception("Get Data Reader Failed!.", ex);
            }
            finally
            {
                LogSQL("End GetDataReader: " + sSQL);
            }

        }

        /// <summary>
        /// The return inside try still runs finally, so the connection is closed, unless a
        /// transaction is pending, before the caller gets the table.
        /// </summary>
        public DataTable GetDataTable(string sSQL, IDbDataParameter[] aParams)
        {
            LogSQL("Begin GetDataTable: " + sSQL);

            DataTable dt;


            SqlDataAdapter da = null;

            try
            {
                da = new SqlDataAdapter();
                da.SelectCommand = (SqlCommand)GetDBCommand(sSQL, aParams);
                dt = new DataTable(CTABLENAME);
                da.Fill(dt);
                return dt;
            }
            catch (Exception ex)
            {
                LogErrorSQL(sSQL + ", Parameters:- " + GetParameterStringInCVFormat(aParams), ex);
                throw new Exception("GetDataTable Failed!.", ex);
            }
            finally
            {
                CloseConnectionIf(da.SelectCommand);

                LogSQL("End GetDataTable: " + sSQL);
                da = null;
            }
        }

        /// <summary>
        /// The named table is added first so FillDataSet's existence check passes.
        /// </summary>
        public DataSet NewTempDataSet(string sSQL, IDbDataParameter[] aParams, string sTableName = CTABLENAME)
        {
            LogSQL("Begin NewTempDataSet: " + sSQL);

            try
            {
                DataSet ds = new DataSet();
                ds.Tables.Add(sTableName);
                FillDataSet(ds, sSQL, aParams, sTableName);
                return ds;
            }
            catch (Exception ex)
            {
                throw new Exception("New Temp DataSet failed!.", ex);
            }
            finally
            {
                LogSQL("End NewTempDataSet: " + sSQL);
            }

        }

        /// <summary>
        /// A null or empty parameter array leaves the command as GetDBCommand returned it.
        /// </summary>
        public IDbCommand GetDBCommand(string sSQL, IDbDataParameter[] aParams)
        {
            var oCMD = (SqlCommand)GetDBCommand(sSQL);
            if (!Information.IsNothing(aParams) && aParams.Length > 0)
            {
                oCMD = DecorateCommandWithParameters(oCMD, aParams);
            }
            return oCMD;
        }

        /// <summary>
        /// Null entries are skipped. The parameters are added to the command's collection, which
        /// CloseConnectionIf clears afterwards.
        /// </summary>
        private SqlCommand DecorateCommandWithParameters(SqlCommand oCMD, IDbDataParameter[] aParams)
        {
            if (!Information.IsNothing((oCMD)) && !Information.IsNothing(aParams) && aParams.Length > 0)
            {
                foreach (IDataParameter oParam in aParams)
                {
                    if (!(oParam is null))
                        oCMD.Parameters.Add(oParam);
                }
            }
            return oCMD;
        }

        /// <summary>
        /// Shared by ExecuteSP and both ExecuteSQL forms. It logs the failing statement with its
        /// parameters, then rethrows for the callers to wrap. ExecuteNonQuery reports the rows
        /// affected, which callers pass back through the ref count.
        /// </summary>
        private void ExecuteParameterizedCommand(string sCommandText, IDbDataParameter[] aParams, CommandType cmdType, [Optional(), DefaultParameterValue(0)]
ref int nAffectedRecordCount)
        {
            SqlCommand oCMD = null;

            try
            {
                oCMD = (SqlCommand)GetDBCommand(sCommandText, aParams);
                oCMD.CommandType = cmdType;
                nAffectedRecordCount = oCMD.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                LogErrorSQL(sCommandText + ", Parameters:- " + GetParameterStringInCVFormat(aParams), ex);
                throw ex;
            }
            finally
            {
                CloseConnectionIf(oCMD);
                oCMD = null;
            }
        }

        #endregion

        #region SQLBulkCopy related methods

        ///<summary>
        ///  Bulk copies SQL Data with the assistance of SqlBulkCopy from the given DataTable.
        ///</summary>
        //------------------------------------------------------------------------------
        public bool BulkCopyFromDataTable(DataTable DataTable, string DestinationTableName, string[,] ColumnMapping)
        {
            // Copies the rows of DataTable to a server table. It returns true on success and
            // otherwise logs and throws.
            bool BulkCopyFromDataTable;
            SqlBulkCopy oBulkCopy = null;
            LogSQL("Begin BulkCopyFromDataTable: Destination->" + DestinationTableName);
            try
            {
                // Inside a transaction the bulk copy is enlisted in it. Otherwise it opens its own
                // connection from the connection string as its own operation.
                if (Information.IsNothing(oTran))
                    oBulkCopy = new SqlBulkCopy(PELRORIOConnectionString);
                else
                    oBulkCopy = new SqlBulkCopy((SqlConnection)FINIQDBConnection(), SqlBulkCopyOptions.Default, oTran);

                // ColumnMapping is an N-by-2 array: row i maps source column [i,0] to destination
                // column [i,1]. Example: {{"Id","TradeId"},{"","X"}} adds only Id to TradeId. With
                // no mappings, SqlBulkCopy matches columns by position.
                if ((!Information.IsNothing(ColumnMapping)) && ColumnMapping.Length > 0)
                {
                    for (int nIndex = 0, loopTo = ColumnMapping.GetUpperBound(0); nIndex <= loopTo; nIndex++)
                    {
                        if (Operators.CompareString(ColumnMapping[nIndex, 0], "", false) > 0 && Operators.CompareString(ColumnMapping[nIndex, 1], "", false) > 0)
                        {
                            // add a column mapping
                            oBulkCopy.ColumnMappings.Add(ColumnMapping[nIndex, 0], ColumnMapping[nIndex, 1]);

                        }
                    }
                }
                // An empty destination name falls back to the source table's own TableName.
                oBulkCopy.DestinationTableName = Conversions.ToString(Interaction.IIf((Operators.CompareString(DestinationTableName, "", false) <= 0), DataTable.TableName, DestinationTableName));
                // Uses the command timeout; 0 means no limit.
                oBulkCopy.BulkCopyTimeout = _nCommandTimeOut;
                oBulkCopy.WriteToServer(DataTable);
                BulkCopyFromDataTable = true;
            }
            catch (Exception ex)
            {
                LogErrorSQL("SqlBulkCopy: Destination table = [" + DestinationTableName + "]", ex);
                throw new Exception("Error occurred while performing bulk copy.", ex);
            }
            finally
            {
                // Closing the bulk copy closes its own connection, if any. The shared connection
                // is left as it is.
                if (!Information.IsNothing(oBulkCopy))
                    oBulkCopy.Close();
                LogSQL("End BulkCopyFromDataTable: Destination->" + DestinationTableName);
                oBulkCopy = null;
            }
            // Reached only after WriteToServer completes; failures leave by the throw above.
            return BulkCopyFromDataTable;
        }

        #endregion

        #region ICloneable Members

        /// <summary>
        /// Builds a new instance from the same settings. It gets its own connection, no transaction
        /// and a fresh status object, and it re-reads the profile settings from the INI.
        /// Credentials changed through ChangeDBUserCredentials carry over because the fields hold
        /// them.
        /// </summary>
        public object Clone()
        {
            object Clone;
            try
            {
                // The choice between the two constructors rests on the authentication mode of
                // this instance.
                if (IsWindowsAuthentication)
                {
                    object argoCol = new PELRORIO_SQL_ACCESSOR_BASE(_ServerName, _WorkStation, _CurrentDatabase, _nCommandTimeOut, _nConnectionTimeOut, _sFailoverPartner, bEncryptConnection);
                    IsWindowsAuthentication = true;
                    Clone = argoCol;
                }
                else
                {
                    object argoCol1 = new PELRORIO_SQL_ACCESSOR_BASE(_FinIQDBUser, _FinIQDBPwd, _ServerName, _WorkStation, _CurrentDatabase, _nCommandTimeOut, _nConnectionTimeOut, _sFailoverPartner, bEncryptConnection);
                    IsWindowsAuthentication = false;
                    Clone = argoCol1;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return Clone;
        }

        #endregion

        #region Private Functions

        /// <summary>
        /// Serialize all parameters (for logging purpose)
        /// </summary>
        /// <param name="Parameters"></param>
        /// <returns></returns>
        /// <remarks></remarks>
        private string GetParameterStringInCVFormat(IDataParameter[] Parameters)
        {
            // Renders parameters for error logs. Example: @A=1 and @B="x" give "[@A] = [1], [@B] =
            // [x", since each bracket is closed by the next entry's prefix. A null or empty array
            // gives an empty string.
            var sSQLParams = new StringBuilder();
            try
            {
                if (Parameters is null)
                    return string.Empty;
                if (Parameters.Length == 0)
                    return string.Empty;
                string sPrefix = string.Empty;
                // The foreach casts each element to IDbDataParameter. An element that cannot be
                // cast throws, and the catch returns an error note instead of failing the caller's
                // logging.
                foreach (IDbDataParameter oParam in Parameters)
                {
                    if (oParam != null)
                    {
                        sSQLParams.Append(sPrefix);
                        sSQLParams.Append("[").Append(oParam.ParameterName).Append("]").Append(" = [");
                        // A null value writes nothing between the brackets. DBNull goes through
                        // SerializeParameterValue, whose ToString gives an empty string.
                        if (Information.IsNothing(oParam.Value))
                        {
                            sSQLParams.Append(string.Empty);
                        }
                        else
                        {
                            sSQLParams.Append(SerializeParameterValue(oParam.Value));
                        }
                        sPrefix = "], ";
                    }
                }
            }
            catch (Exception ex)
            {
                return "<<Error occurred while enumerating parameters:- " + ex.GetBaseException().Message + ">>";
            }
            return sSQLParams.ToString();
        }

        /// <summary>
        /// Turns a parameter value into loggable text. Tables, views and data sets become XML
        /// through TryGetXML; byte arrays become Base64, for example {1,2,3} gives "AQID"; anything
        /// else uses ToString.
        /// </summary>
        private string SerializeParameterValue(object SQLParameterValue)
        {
            string sParamValue = string.Empty;
            try
            {
                if (SQLParameterValue is null)
                    return string.Empty;
                sParamValue = SQLParameterValue.ToString();
                if (SQLParameterValue is DataTable)
                {
                    sParamValue = (SQLParameterValue as DataTable).TryGetXML();
                }
                else if (SQLParameterValue is DataView && ((DataView)SQLParameterValue).Table != null)
                {
                    sParamValue = ((DataView)SQLParameterValue).Table.TryGetXML();
                }
                else if (SQLParameterValue is DataSet)
                {
                    sParamValue = (SQLParameterValue as DataSet).TryGetXML();
                }
                else if (SQLParameterValue is byte[])
                {
                    sParamValue = Convert.ToBase64String((byte[])SQLParameterValue);
                }
            }
            catch (Exception ex)
            {
                // If a conversion fails, the log falls back to the value's plain ToString text.
                if (SQLParameterValue != null)
                    sParamValue = SQLParameterValue.ToString();
            }
            return sParamValue;
        }

        #endregion

    }
}
