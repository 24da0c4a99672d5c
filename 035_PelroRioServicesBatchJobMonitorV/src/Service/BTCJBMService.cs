/*
 * Implements the batch-job monitor: it returns configured batch and log-path rows from the common
 * database, lists running process names, checks whether a named Windows service or process is up,
 * launches a batch file, and stops services or kills processes. A type of "J" selects a Windows
 * service through ServiceController; any other type selects an OS process looked up by name. Each
 * database-backed operation creates a fresh DB_BTCJBM and converts its DataTable to contract
 * objects. Each public operation wraps failures in PelroRioServiceException.
 */
using PelroRio.NDLib.Core.Com;
using PelroRio.NDLib.Core.ExtendedMethods;
using PelroRio.Services.BatchJobMonitor.V47.DataContract;
using PelroRio.Services.BatchJobMonitor.V47.DBProvider;
using PelroRio.Services.BatchJobMonitor.V47.ServiceContract;
using PelroRio.SVCLib.Core.DB;
using PelroRio.SVCLib.Core.Util;
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using System.ServiceProcess;
using System.IO;
using System.Runtime.Serialization.Json;

namespace PelroRio.Services.BatchJobMonitor.V47.Service
{
    public class BTCJBMService : I_BTCJBM
    {

        #region Private Declarations

        /// <summary>
        /// Set once per instance by InitializeLoggerObject; ServiceExists, StartBatch and
        /// serviceIsRunning assume it is non-null.
        /// </summary>
        private Logger oLogger;

        #endregion

        /// <summary>
        /// Initializes the BTCJBM service.
        /// </summary>
        public BTCJBMService()
        {
            this.InitializeLoggerObject();
        }

        /// <summary>
        /// To Initialize the Logger Object
        /// </summary>
        private void InitializeLoggerObject()
        {
            if (oLogger == null)
            {
                try
                {
                    // Settings come from the LOG section of the INI reader. Only the directory
                    // part of ServiceLogPath is passed, so a value such as D:\Logs\Monitor.log
                    // yields D:\Logs.
                    oLogger = new Logger("", "BatchJobMonitor", "", Path.GetDirectoryName(PELRORIO_INI_READER.Instance().Read("LOG", "ServiceLogPath", "")), false, PELRORIO_INI_READER.Instance().Read("LOG", "LogLevel", ""), PELRORIO_INI_READER.Instance().Read("LOG", "WriteLogFileFormat", ""));
                    // Size control turns on only for the exact values YES or Y, so yes or Yes
                    // leave it off. The limit is in kilobytes and defaults to 1024 when the key is
                    // absent.
                    if (PELRORIO_INI_READER.Instance().Read("LOG", "ControlLogFileGrowth", "NO") == "YES" || PELRORIO_INI_READER.Instance().Read("LOG", "ControlLogFileGrowth", "NO") == "Y")
                        this.oLogger.SetLogSizeControlParams(true, Convert.ToInt32(PELRORIO_INI_READER.Instance().Read("LOG", "MaximumSizeAllowedForLogFileInKiloBytes", "1024")));
                }
                catch (Exception)
                {

                    // Any failure above, such as a non-numeric size limit making Convert.ToInt32
                    // throw, falls back to a logger fixed at DEBUG level and INTERNAL format, with
                    // no size control.
                    oLogger = new Logger("", "BatchJobMonitor", "", Path.GetDirectoryName(PELRORIO_INI_READER.Instance().Read("LOG", "ServiceLogPath", "")), false, "DEBUG", "INTERNAL");
                }
            }
        }

        public Dc_FillCashAdjustCommonData[] Get_CommonDataDeatils()
        {
            DataTable dtCommonData = null;
            DB_BTCJBM objGetCommonDataDetails = new DB_BTCJBM();

            try
            {
                dtCommonData = objGetCommonDataDetails.DB_Get_CommonDataDeatils();
                // A null table from the provider becomes a null array rather than an array of
                // contract objects.
                if (dtCommonData != null)
                {
                    return dtCommonData.ToList<Dc_FillCashAdjustCommonData>().ToArray();
                }
                else
                {
                    return null;
                }
            }

            catch (Exception ex)
            {

                // Failures here are logged to both the disk file and the event log, whereas the
                // process and service operations pass no destination.
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex, PelroRio.SVCLib.Core.Com.LogDestination.DISKFILE | PelroRio.SVCLib.Core.Com.LogDestination.EVENTLOG);
            }
        }

        public Dc_FillCashAdjustCommonData[] Get_LogPath_CommonDataDeatils()
        {
            DataTable dtCommonData = null;
            DB_BTCJBM objGetCommonDataDetails = new DB_BTCJBM();

            try
            {
                // This follows the same flow as Get_CommonDataDeatils, but over the log-path rows.
                dtCommonData = objGetCommonDataDetails.DB_Get_LogPath_CommonDataDeatils();
                if (dtCommonData != null)
                {
                    return dtCommonData.ToList<Dc_FillCashAdjustCommonData>().ToArray();
                }
                else
                {
                    return null;
                }
            }

            catch (Exception ex)
            {

                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex, PelroRio.SVCLib.Core.Com.LogDestination.DISKFILE | PelroRio.SVCLib.Core.Com.LogDestination.EVENTLOG);
            }
        }

        /// <summary>
        /// Gets all running processes.
        /// </summary>
        public string[] GetAllRunningProcesses()
        {

            try
            {
                // ProcessName carries no .exe extension. Distinct collapses the many instances of
                // one program, for example several svchost processes, into a single entry.
                List<string> myRunningPro = Process.GetProcesses()
                            .Select(p => p.ProcessName)
                            .Distinct()
                            .ToList();
                // List.Sort uses the default culture-aware string comparer.
                myRunningPro.Sort(); // alphabetical sorting
                return myRunningPro.ToArray();
            }

            catch (Exception ex)
            {
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex);
            }
        }


        /// <summary>
        /// Checks if service exists
        /// </summary>
        public bool ServiceExists(string ServiceName, string ServiceType)
        {

            bool blService = false;
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                oLogger.LogDebugMessage("Service Name: " + ServiceName + " Service Type: " + ServiceType);

                // Service/Process type check.
                if (ServiceType.Equals("J"))
                {
                    // Reached only when ServiceType is exactly J, compared case-sensitively. Any
                    // other value, including j, is treated as a process name. A null ServiceType
                    // throws before this point and is wrapped.
                    ServiceController[] services = ServiceController.GetServices();
                    // Names are matched case-sensitively against ServiceName, which is the
                    // service's short name rather than its display name.
                    if (services.Any(s => s.ServiceName.Equals(ServiceName)))
                    {
                        services = services
                            .Where(s => s.ServiceName.Equals(ServiceName))
                            .ToArray();
                        oLogger.LogDebugMessage(ServiceName + " exists with status: " + services[0].Status.ToString());
                        // Comparing the status text with Running is the same as testing
                        // ServiceControllerStatus.Running, so paused, starting or stopping
                        // services give false.
                        if (services[0].Status.ToString().Equals("Running"))
                        {
                            blService = true;
                        }
                        else
                        {
                            oLogger.LogDebugMessage(ServiceName + " does not exist");
                            blService = false;
                        }
                    }
                    else
                    {
                        blService = false;
                    }
                }
                else
                {
                    // GetProcessesByName expects the name without .exe, and any live instance
                    // counts as present.
                    Process[] pname = Process.GetProcessesByName(ServiceName);
                    if (pname.Length > 0)
                        blService = true;
                    else
                        blService = false;
                }
                oLogger.WriteMethodEndDebugSymbol();
                return blService;

            }
            catch (Exception objException)
            {
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(objException);
            }


        }

        /// <summary>
        /// Stop the service
        /// </summary>
        public void stopService(string ServiceName)
        {
            try
            {
                // Not declared on I_BTCJBM, so it is reachable only through the class itself.
                // Progress is written to the console, not to the logger.
                ServiceController SC = new ServiceController();

                // Set the service to control
                SC.ServiceName = ServiceName;

                // Reading Status for a name that matches no installed service throws
                // InvalidOperationException, which the outer catch wraps.
                Console.WriteLine("The {0} service status is currently set to {1}", ServiceName, SC.Status.ToString());

                if (SC.Status == ServiceControllerStatus.Running)
                {
                    // Stop the service if the current status is running.
                    Console.WriteLine("Stopping the {0} service ...", ServiceName);

                    try
                    {
                        // Stop the service, and wait until its status is "Stopped".
                        SC.Stop();
                        // WaitForStatus without a timeout blocks until the service reports
                        // Stopped, however long that takes.
                        SC.WaitForStatus(ServiceControllerStatus.Stopped);

                        // Display the current service status.
                        Console.WriteLine("The {0} service status is now set to {1}.",
                                           ServiceName, SC.Status.ToString());
                    }
                    catch (InvalidOperationException ex)
                    {
                        Console.WriteLine("Could not stop the {0} service.", ServiceName);
                        Console.WriteLine(ex.Message);
                        // Rethrowing after the console messages lets the outer catch wrap the same
                        // exception.
                        throw;
                    }
                }
                else
                {
                    // A service that is not Running, including one that is paused or still
                    // starting, is left as it is.
                    Console.WriteLine("Cannot stop service {0} because it's already inactive.",
                                      ServiceName);
                }
            }
            catch (Exception objException)
            {
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(objException);
            }
        }

        /// <summary>
        /// Starts the batch.
        /// </summary>
        /// <param name="strBatchLocation">The string batch location.</param>
        /// <param name="strBatchName">Name of the string batch.</param>
        /// <returns></returns>
        public bool StartBatch(string strBatchLocation, string strBatchName)
        {
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                oLogger.LogDebugMessage("Batch location: " + strBatchLocation + "\\" + strBatchName);
                // The path is joined with a single backslash, so D:\Jobs and Run.bat give
                // D:\Jobs\Run.bat.
                System.Diagnostics.Process.Start(strBatchLocation + "\\" + strBatchName);

                // The caller is held for eight seconds after launch, and the launched process is
                // neither awaited nor checked.
                Thread.Sleep(8000);
                oLogger.WriteMethodEndDebugSymbol();
                // True only means Process.Start did not throw; it does not mean the batch finished
                // or succeeded.
                return true;

            }
            catch (Exception objException)
            {
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(objException, PelroRio.SVCLib.Core.Com.LogDestination.DISKFILE | PelroRio.SVCLib.Core.Com.LogDestination.EVENTLOG);
            }
        }

        /// <summary>
        /// Checks if service is running
        /// </summary>
        public bool serviceIsRunning(string ServiceName, string ServiceType)
        {
            try
            {
                // Besides checking, this method acts on what it finds: a running Windows service
                // is asked to stop, and every process with the given name is killed. True reports
                // that something was running and was acted on.
                oLogger.WriteMethodBeginDebugSymbol();

                // Service/Process type check.
                if (ServiceType.Equals("J"))
                {
                    ServiceController[] services = ServiceController.GetServices();
                    oLogger.LogDebugMessage("Service type: " + ServiceType + " Service Name: " + ServiceName);
                    if (services.Any(s => s.ServiceName.Equals(ServiceName)))
                    {
                        services = services
                            .Where(s => s.ServiceName.Equals(ServiceName))
                            .ToArray();
                        oLogger.LogDebugMessage(ServiceName + " exists with status: " + services[0].Status.ToString());
                        if (services[0].Status.ToString().Equals("Running"))
                        {
                            // Stop is requested without waiting, so the service may still be
                            // stopping when true is returned.
                            services[0].Stop();
                            oLogger.WriteMethodEndDebugSymbol();
                            return true;
                        }
                        else
                        {
                            oLogger.WriteMethodEndDebugSymbol();
                            return false;
                        }
                    }
                    else
                    {
                        oLogger.WriteMethodEndDebugSymbol();
                        return false;
                    }

                }
                else
                {
                    Process[] pname = Process.GetProcessesByName(ServiceName);
                    if (pname.Length > 0)
                    {
                        foreach (Process p in pname)
                        {
                            // If one Kill throws, for example because access is denied, the
                            // remaining instances are skipped and the exception is wrapped.
                            p.Kill();
                        }
                        oLogger.WriteMethodEndDebugSymbol();
                        return true;
                    }
                    else
                    {
                        oLogger.WriteMethodEndDebugSymbol();
                        return false;
                    }
                }
            }
            catch (Exception objException)
            {
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(objException);
            }
        }


        /// <summary>
        /// Stops all services.
        /// </summary>
        /// <returns></returns>
        public bool StopAllServices()
        {
            try
            {
                DataTable dtProcessNames = null;
                // Kills every running process whose name matches a configured batch entry. The
                // batch rows are reused, with their Data_value rewritten in memory only.
                DB_BTCJBM objGetCommonDataDetails = new DB_BTCJBM();
                dtProcessNames = objGetCommonDataDetails.DB_Get_CommonDataDeatils();
                if (dtProcessNames != null)
                {
                    List<string> allRunningProcesses = Process.GetProcesses()
                             .Select(p => p.ProcessName)
                             .Distinct()
                             .ToList();
                    allRunningProcesses.Sort(); // alphabetical sorting
                    //since we have .exe in service name we need to remove that 
                    foreach (DataRow row in dtProcessNames.Rows)
                    {
                        // Column 1 is Data_value. The last four characters are dropped and the
                        // rest is uppercased, so Monitor.exe becomes MONITOR. A value shorter than
                        // four characters makes Substring throw, which aborts the whole call.
                        row[1] = row[1].ToString().Substring(0, row[1].ToString().Length - 4).ToUpper();
                    }
                    // Field<string> reads the rewritten, uppercase names.
                    string[] proAllRunnigListToKill = dtProcessNames.AsEnumerable()
                        .Select(row => row.Field<string>("Data_value")) // converting each row from datatable to string
                        .ToArray(); // contains all services to be killed.
                    Process[] ps = Process.GetProcesses();
                    for (int i = 0; i < ps.Length; i++)
                    {
                        // Both sides are uppercase, so the match ignores case, but the names must
                        // otherwise be identical.
                        if (proAllRunnigListToKill.Contains(ps[i].ProcessName.ToUpper()))
                        {
                            ps[i].Kill();
                        }
                    }
                    // True is returned whenever the table was read, even if no process matched.
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception objException)
            {
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(objException);
            }

        }
    }
}
