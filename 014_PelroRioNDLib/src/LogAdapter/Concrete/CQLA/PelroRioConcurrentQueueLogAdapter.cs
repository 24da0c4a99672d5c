/*
 * Singleton log adapter that buffers messages in one static in-memory concurrent queue and hands
 * them to a BWClass. The BWClass writes them to backup files and then appends them to their log
 * files on background workers. Messages reach the queue through LogMessage, and the queue is
 * handed over when it reaches the configured count or when the BWClass timer raises its flush
 * event. GetInstance must run before the LogFileSizeController setter, because GetInstance creates
 * the BWClass that the setter writes to.
 */
using System;
using PelroRio.NDLib.LogAdapter.Interfaces;
using PelroRio.NDLib.LogAdapter.Concrete.CQLManager;
using PelroRio.NDLib.LogAdapter.DTO;
using System.IO;
using PelroRio.NDLib.LFSC.Interfaces;



namespace PelroRio.NDLib.LogAdapter.Concrete.CQLA
{
    internal class PelroRioConcurrentQueueLogAdapter : IPelroRioLogAdapter
    {
        /// <summary>
        /// Static and shared by every caller of the singleton; the background worker drains it, so
        /// its count shrinks while messages are still being added.
        /// </summary>
        private static System.Collections.Concurrent.ConcurrentQueue<LogData> mainQueue;
        private static BWClass BWController;
        private static PelroRioConcurrentQueueLogAdapter _instance=null;
        private readonly string AdapterIdentifier;
        private int ActiveQueueMessageCountLimit;
        private ILogFileSizeController logFileSizeController;
        

    #region CONSTRUCTOR

        /// <summary>
        /// Creates the queue before the instance, so the queue exists before any instance method
        /// can use it.
        /// </summary>
        static PelroRioConcurrentQueueLogAdapter()
        {
            mainQueue = new System.Collections.Concurrent.ConcurrentQueue<LogData>();
            _instance = new PelroRioConcurrentQueueLogAdapter();
        }

        private PelroRioConcurrentQueueLogAdapter()
        {
            AdapterIdentifier = Math.Abs(Guid.NewGuid().GetHashCode()).ToString();          
        }

    #endregion

        /// <summary>
        /// Returns the one instance made by the static constructor. Each call updates its count
        /// limit, builds a new BWClass and hooks this instance's flush handler to that BWClass's
        /// timer event.
        /// </summary>
        internal static PelroRioConcurrentQueueLogAdapter GetInstance (int ActiveQueueMessageCountLimit, string SerializedQueueStorage, int AutoFlushInterval, int MaximumMessagesSerializedToSingleFile, string AdapterLogPath,
                                                                    long MaximumLimitOfAdapterErrorsPerDay)
        {
            try
            {
                if (_instance != null)
                {
                    _instance.ActiveQueueMessageCountLimit = ActiveQueueMessageCountLimit;
                    // Queue backup files go to a PELRORIO_CQLOG_BKP folder in the temp path unless
                    // SerializedQueueStorage names an existing directory.
                    BWController = new BWClass(_instance.MapToPhysicalPath(SerializedQueueStorage, "PELRORIO_CQLOG_BKP"), AutoFlushInterval,MaximumMessagesSerializedToSingleFile,AdapterLogPath, MaximumLimitOfAdapterErrorsPerDay);
                    BWController.OnQueueFlushIntervalElapsed += new BWClass.FlushQueue(_instance.BWController_OnQueueFlushIntervalReached);
                }
                return _instance;
            }
            catch (Exception)
            {
                throw;
            }
        }

        private void BWController_OnQueueFlushIntervalReached()
        {
            try
            {
                // The timer fires on a fixed interval, so this also flushes queues that never
                // reach the count limit; an empty queue is skipped.
                if (mainQueue.Count > 0)
                {
                    BWController.InvokeINQMonitorBackGroundWorker(mainQueue);
                }
            }
            catch (Exception e)
            {
                BWController.LogCQLAdapterMessages(e.ToString(), "FCQLA_QFlushIntervalReached_Error");
            }
        }
        /// <summary>
        /// Returns SerializedQueueStorage as given when it is an existing directory. Any other
        /// value, including the USERSTEMPFOLDER keyword, resolves to InnerDirectoryName under the
        /// user's temp path. The directory is created if missing.
        /// </summary>
        private string MapToPhysicalPath(string SerializedQueueStorage, string InnerDirectoryName)
        {
            string Directory=string.Empty;
            try
            {
                if (InnerDirectoryName == null || InnerDirectoryName.Trim() == string.Empty)
                {
                    InnerDirectoryName = "PELRORIO_CQLOG";
                }

                if (System.IO.Directory.Exists(SerializedQueueStorage))
                {
                    Directory = SerializedQueueStorage;
                }
                else
                { 
                string _SerializedQueueStorage=string.Empty;

                _SerializedQueueStorage = SerializedQueueStorage.Trim().ToUpper();
                if (   _SerializedQueueStorage == "[USERSTEMPFOLDER]" 
                    || _SerializedQueueStorage == "USERSTEMPFOLDER")
                {                    
                    Directory = Path.Combine(Path.GetTempPath(), InnerDirectoryName + @"\");
                }
                else
                {
                    Directory =Path.Combine(Path.GetTempPath(),InnerDirectoryName + @"\");
                }                
                }

                if (!System.IO.Directory.Exists(Directory))
                {
                    System.IO.Directory.CreateDirectory(Directory);
                }

                return Directory;
            }
            catch (Exception e)
            {
                throw e;
            }
            
        }

        public void LogMessage(LogData data)
        {
            // Every exception here is discarded, so a logging call does not throw to its caller.
            try
            {                               
                mainQueue.Enqueue(data);
                // With a limit of 1000, the 1000th queued message starts the monitor worker. If
                // the worker is busy, messages keep piling up until a later call or the timer
                // finds it idle.
                if (mainQueue.Count >= ActiveQueueMessageCountLimit)
                {
                    BWController.InvokeINQMonitorBackGroundWorker(mainQueue);
                }
            }
            catch (Exception )
            {
            }
        }

        #region IPelroRioLogAdapter Members

        public ILogFileSizeController LogFileSizeController
        {
            get
            {
                return logFileSizeController;
            }
            set
            {
                logFileSizeController = value;
                // Passes the controller on to the BWClass, whose log processor applies it after
                // each queued write.
                BWController.LogFileSizeController = logFileSizeController;
            }
        }

        #endregion
    }
}
