/*
 * Runs the background side of the queued logger. A timer asks the owner to flush, a monitor worker
 * drains the shared in-memory queue into binary backup files, and a processor worker reads those
 * files, appends each message to its target log file and deletes the file. Control flows from
 * flushTimer_Elapsed or the owner's count check into InvokeINQMonitorBackGroundWorker, then from
 * the monitor's DoWork into InvokeLogProcessorIf. It also flows from the processor's completion
 * back into InvokeLogProcessorIf, so processing repeats while .bin files remain. Both workers are
 * static, so every instance shares them and their backup folder. Errors go to per-day adapter log
 * files, with a cap on lines.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Text;
using System.Collections.Concurrent;
using PelroRio.NDLib.LogAdapter.DTO;
using System.IO;
using System.Threading;
using PelroRio.NDLib.LFSC.Interfaces;
using System.Runtime.Serialization;

namespace PelroRio.NDLib.LogAdapter.Concrete.CQLManager
{
    internal class BWClass : System.ComponentModel.Component
    {
        internal delegate void FlushQueue();
        /// <summary>
        /// Raised from the timer thread on every tick; the adapter subscribes to it to hand over
        /// its queue.
        /// </summary>
        internal event FlushQueue OnQueueFlushIntervalElapsed;

        /// <summary>
        /// Written first in every backup file and checked first on reading; a file starting with
        /// anything else is rejected as an unknown format.
        /// </summary>
        private const string QueueFileHeader = "CQLOG_QUEUE_V1";

        private System.Timers.Timer flushTimer;
        private int RecordLimitInSerializedFile;
        private string LogPathOfAdapter;
        /// <summary>
        /// Starts at 1 and is shared by every message source of this instance. It is reset to 1
        /// whenever the day's log file for the source being written does not yet exist.
        /// </summary>
        private int ErrorCounter = 1;
        private long MaximumAdapterErrorsPerDay;
        
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Static fields. Each constructor call sets their backup folder and adds its own DoWork
        /// handlers, so the handlers of every constructed BWClass are attached to the same two
        /// workers.
        /// </summary>
        private static LoggerBackgroundWorker lbgwINQMonitor=new LoggerBackgroundWorker();
        private static LoggerBackgroundWorker lbgwLogProcessor=new LoggerBackgroundWorker();



        #region CONSTRUCTORS

            private BWClass(System.ComponentModel.IContainer container)
            {
                container.Add(this);
                InitializeComponent();
            }

            /// <summary>
            /// FlushTimeInterval is in milliseconds, as System.Timers.Timer expects.
            /// </summary>
            internal BWClass (string QueueBackupDirectory,double FlushTimeInterval, int RecordLimitInBinarySerializedFile,string PathOfLogFileAdapter, 
                              long MaximumLimitOfAdapterErrorsPerDay)
            {                
                try
                {
                    InitializeComponent();
                    RecordLimitInSerializedFile = RecordLimitInBinarySerializedFile;
                    LogPathOfAdapter = PathOfLogFileAdapter;
                    MaximumAdapterErrorsPerDay = MaximumLimitOfAdapterErrorsPerDay;
                    // Both workers point at the same folder: the monitor writes .bin files there
                    // and the processor reads them back.
                    lbgwINQMonitor.FullyQualifiedDirectoryPathForQueueBackup = QueueBackupDirectory;
                    lbgwLogProcessor.FullyQualifiedDirectoryPathForQueueBackup = QueueBackupDirectory;
                    lbgwINQMonitor.DoWork += new DoWorkEventHandler(lbgwINQMonitor_DoWork);
                    lbgwLogProcessor.DoWork += new DoWorkEventHandler(lbgwLogProcessor_DoWork);
                    // Only the processor has a completion handler; it rescans the folder so files
                    // written during a run are picked up.
                    lbgwLogProcessor.RunWorkerCompleted += new RunWorkerCompletedEventHandler(lbgwLogProcessor_RunWorkerCompleted);
                    flushTimer = new System.Timers.Timer(FlushTimeInterval);
                    flushTimer.Elapsed += new System.Timers.ElapsedEventHandler(flushTimer_Elapsed);
                    if (FlushTimeInterval > 0)
                    {
                        flushTimer.Start();
                    }
                }
                catch (Exception e)
                {
                    throw e;
                }
            }
        #endregion


        #region METHODS

            internal void InvokeINQMonitorBackGroundWorker(ConcurrentQueue<LogData> mainQueue)
            {
                try
                {
                    // A run already in progress is neither interrupted nor queued; the call is
                    // ignored and the messages stay in the queue for the next trigger.
                    if (!lbgwINQMonitor.IsBusy)
                    {
                        lbgwINQMonitor.RunWorkerAsync(mainQueue);
                    }
                }
                catch (Exception e)
                {
                    throw e;
                }
            }

            private void InvokeLogProcessorBackGroundWorker (FileInfo[] files)
            {
                try
                {
                    if (!lbgwLogProcessor.IsBusy)
                    {
                        lbgwLogProcessor.RunWorkerAsync(files);
                    }
                }
                catch (Exception e)
                {
                    throw e;
                }
            }
            /// <summary>
            /// Starts the processor only when the top level of the folder holds at least one .bin
            /// file, the extension SerializeQueue gives its files.
            /// </summary>
            private void InvokeLogProcessorIf(string FullyQualifiedDirectoryPathForQueueBackup)
            {
                try
                {
                    DirectoryInfo di = new DirectoryInfo(FullyQualifiedDirectoryPathForQueueBackup);
                    FileInfo[] files = di.GetFiles("*.bin", SearchOption.TopDirectoryOnly);
                    if (files.Length > 0)
                    {
                        this.InvokeLogProcessorBackGroundWorker(files);
                    }
                    
                }
                catch (Exception )
                {
                    throw;
                }
            }

            /// <summary>
            /// Writes one backup file per call, named FNQLOG_ plus a new GUID so each call gets its
            /// own file; a null or empty queue writes nothing.
            /// </summary>
            private void SerializeQueue(ConcurrentQueue<LogData> backupQueue)
            {
                try
                {

                    if (backupQueue == null)
                    {
                        return;
                    }
                    if (backupQueue.Count <= 0)
                    {
                        return;
                    }

                    string LogPath = lbgwINQMonitor.FullyQualifiedDirectoryPathForQueueBackup;

                    string FilePrefix = "FNQLOG_";
                    var guid = System.Guid.NewGuid();
                    // Only the StreamWriter's underlying stream is used and closed; the bytes come
                    // from the BinaryWriter in WriteQueue, not from the StreamWriter.
                    using (Stream fStream = new StreamWriter(Path.Combine(LogPath, FilePrefix + guid.ToString() + ".bin"), false, System.Text.Encoding.UTF8).BaseStream)
                    {
                        WriteQueue(fStream, backupQueue);
                    }
                    backupQueue = null;

                }
                catch (Exception)
                {
                    throw;
                }
            }

            /// <summary>
            /// Layout: the header string, an Int32 item count, then per item a presence flag. When
            /// the flag is true, four nullable strings follow in the order message, logger
            /// identifier, log path, sequence. ToArray takes a snapshot, so the count written
            /// matches the items written.
            /// </summary>
            private static void WriteQueue(Stream stream, ConcurrentQueue<LogData> queue)
            {
                LogData[] items = queue.ToArray();
                // leaveOpen is true, so the stream stays owned by the caller's using block.
                using (BinaryWriter writer = new BinaryWriter(stream, System.Text.Encoding.UTF8, true))
                {
                    writer.Write(QueueFileHeader);
                    writer.Write(items.Length);
                    foreach (LogData item in items)
                    {
                        writer.Write(item != null);
                        if (item == null)
                        {
                            continue;
                        }
                        WriteNullableString(writer, item.LogMessage);
                        WriteNullableString(writer, item.LoggerIdentifier);
                        WriteNullableString(writer, item.FullyQualifiedLogFilePath);
                        WriteNullableString(writer, item.MessageSequence);
                    }
                }
            }

            /// <summary>
            /// Mirrors WriteQueue field for field. A wrong header or a negative count throws
            /// SerializationException, and any other read error, such as a file ending early, is
            /// rewrapped as one, so the processor's deserialization catch handles every unreadable
            /// file the same way.
            /// </summary>
            private static ConcurrentQueue<LogData> ReadQueue(Stream stream)
            {
                try
                {
                    using (BinaryReader reader = new BinaryReader(stream, System.Text.Encoding.UTF8, true))
                    {
                        if (reader.ReadString() != QueueFileHeader)
                        {
                            throw new SerializationException("Unknown queue file format.");
                        }
                        int count = reader.ReadInt32();
                        if (count < 0)
                        {
                            throw new SerializationException("Invalid queue file.");
                        }
                        ConcurrentQueue<LogData> queue = new ConcurrentQueue<LogData>();
                        for (int index = 0; index < count; index++)
                        {
                            // A false flag marks a null entry written by WriteQueue, and it is
                            // restored as null.
                            if (!reader.ReadBoolean())
                            {
                                queue.Enqueue(null);
                                continue;
                            }
                            LogData ld = new LogData();
                            ld.LogMessage = ReadNullableString(reader);
                            ld.LoggerIdentifier = ReadNullableString(reader);
                            ld.FullyQualifiedLogFilePath = ReadNullableString(reader);
                            ld.MessageSequence = ReadNullableString(reader);
                            queue.Enqueue(ld);
                        }
                        return queue;
                    }
                }
                catch (Exception ex) when (!(ex is SerializationException))
                {
                    throw new SerializationException("Invalid queue file.", ex);
                }
            }

            /// <summary>
            /// Each string is preceded by a bool so null and empty strings stay distinct;
            /// BinaryWriter writes the string itself with a length prefix.
            /// </summary>
            private static void WriteNullableString(BinaryWriter writer, string value)
            {
                writer.Write(value != null);
                if (value != null)
                {
                    writer.Write(value);
                }
            }

            private static string ReadNullableString(BinaryReader reader)
            {
                return reader.ReadBoolean() ? reader.ReadString() : null;
            }

        #endregion

        #region EVENT METHODS
            /// <summary>
            /// Runs on a thread-pool thread each interval; exceptions from the handler are logged
            /// under FlushTimer_Elapsed_Error instead of escaping the timer.
            /// </summary>
            private void flushTimer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
            {
                try
                {
                    if (OnQueueFlushIntervalElapsed != null)
                    {
                        OnQueueFlushIntervalElapsed();
                    }
                    
                }
                catch (Exception er)
                {
                    LogCQLAdapterMessages(er.ToString(), "FlushTimer_Elapsed_Error");
                }
            }

            private void lbgwINQMonitor_DoWork(object sender, DoWorkEventArgs e)
            {
                try
                {
                    // Arguments other than a ConcurrentQueue<LogData> cancel the run without
                    // touching the folder.
                    if (e.Argument == null)
                    {
                        e.Cancel = true;
                        return;
                    }

                    if (e.Argument.GetType() !=typeof(ConcurrentQueue<LogData>))
                    {
                        e.Cancel = true;
                        return;
                    }

                    ConcurrentQueue<LogData> mainQueue = (ConcurrentQueue<LogData>)e.Argument;
                    // Count is read once; messages enqueued after this point stay in the queue for
                    // the next run.
                    int Count=mainQueue.Count();

                    if (Count > 0)
                    {
                        ConcurrentQueue<LogData> backupQueue;
                        LogData logEntity=null;
                        // Splits large queues into full chunks only. With 12,500 messages and a
                        // limit of 5000, two files of 5000 are written and the remaining 2500 stay
                        // queued for a later run. A count at or under the limit goes to a single
                        // file.
                        if (Count > RecordLimitInSerializedFile)
                        {
                            for (int chunks = 0; chunks < (Count / RecordLimitInSerializedFile); chunks++)
                            {
                                backupQueue = new ConcurrentQueue<LogData>();
                                for (int index = 0; index < RecordLimitInSerializedFile; index++)
                                {
                                    // A failed TryDequeue is skipped, so a file can hold fewer
                                    // entries than the loop count.
                                    if (mainQueue.TryDequeue(out logEntity))
                                    {
                                        backupQueue.Enqueue(logEntity);
                                    }                                    
                                }
                                SerializeQueue(backupQueue);
                            }
                        }
                        else
                        {
                            backupQueue = new ConcurrentQueue<LogData>();
                            for (int index = 0; index < Count; index++)
                            {
                                if (mainQueue.TryDequeue(out logEntity))
                                {
                                    backupQueue.Enqueue(logEntity);
                                }
                            }
                            SerializeQueue(backupQueue);
                        }
                    }
                    // Starts the processor even when nothing was serialized, so files left from
                    // earlier runs are still handled.
                    InvokeLogProcessorIf(lbgwINQMonitor.FullyQualifiedDirectoryPathForQueueBackup);                  
                }
            catch(Exception ee)
            {
                    LogCQLAdapterMessages(ee.ToString(), "INQMonitor_DoWork_Error");
            }
            }


            /// <summary>
            /// Processes each unlocked .bin file oldest first: it reads the file, orders its
            /// entries, appends each message to its log file, and deletes the file once every entry
            /// has been tried. FQFileName tracks the current file so the deserialization catch can
            /// delete it.
            /// </summary>
            private void lbgwLogProcessor_DoWork(object sender, DoWorkEventArgs e)
            {
                string FQFileName = "";
                try
                {
                    if (e.Argument == null)
                    {
                        e.Cancel = true;                        
                        return;
                    }

                    if (e.Argument.GetType() != typeof(FileInfo[]))
                    {
                        e.Cancel = true;
                        return;
                    }

                    FileInfo[] files = (FileInfo[])e.Argument;

                    if (files.Length == 0)
                    {
                        e.Cancel = true;
                        return;
                    }

                    // Ordering by LastWriteTime writes older backups first, keeping the order in
                    // which the queue was flushed.
                    foreach (FileInfo fi in files.OrderBy(f=>f.LastWriteTime).ToList())
                    {

                        // Files another handle still holds are skipped and left for a later scan.
                        if (CheckIfFileInUse(fi.FullName))
                        {
                            FQFileName = fi.FullName;
                            System.IO.Stream oStream;
                            ConcurrentQueue<LogData> mainQueue;
                            using (oStream = new StreamReader(FQFileName, System.Text.Encoding.UTF8).BaseStream)
                            {
                                mainQueue = new ConcurrentQueue<LogData>();
                                mainQueue = ReadQueue(oStream);
                                oStream.Close();
                            }                            
                            if (mainQueue == null)
                            {
                                if (File.Exists(FQFileName))
                                {
                                    File.Delete(FQFileName);
                                }
                                continue;
                            }

                            List<LogData> listproc = new List<LogData>();
                            listproc = mainQueue.ToList();
                            int sequence = 0;
                            foreach (LogData ld in listproc)
                            {
                                // The sequence is the logger identifier followed by the index,
                                // padded to the digit count of the entry total: with 150 entries
                                // and identifier A, entries become A000 through A149.
                                ld.MessageSequence = ld.LoggerIdentifier + sequence.ToString().PadLeft((listproc.Count()).ToString().Length, '0');
                                sequence++;
                            }

                            // Sorting by that string groups entries by logger identifier, and the
                            // padding keeps file order inside each group, since 010 sorts after
                            // 009 as text.
                            ConcurrentQueue<LogData> procQueue = new ConcurrentQueue<LogData>(listproc.OrderBy(u => u.MessageSequence).ToList());


                            LogData logExec = null;
                            // Each entry is peeked, written, then removed in finally, so every
                            // entry is tried once and a failed write does not stop the rest.
                            while (procQueue.TryPeek(out logExec))
                            {
                                
                                try
                                {
                                    if (Directory.Exists(Path.GetDirectoryName(logExec.FullyQualifiedLogFilePath)))
                                    {
                                        try
                                        {
                                            File.AppendAllText(logExec.FullyQualifiedLogFilePath, logExec.LogMessage);
                                        }
                                        catch (Exception exFileWrite)
                                        {
                                            LogCQLAdapterMessages(exFileWrite.ToString() + " :: Log message = " + logExec.LogMessage,
                                                                      "LogProcessor_DoWork_Error");
                                        }
                                        string ArchivedFQLogFileName = string.Empty;
                                        // The size check runs after the append, so the message
                                        // that crosses the limit ends up in the archived file and
                                        // the fresh file starts with the continued-from line.
                                        if (LogFileSizeController != null && LogFileSizeController.LogGrowthShouldBeControlled)
                                        {
                                            if (LogFileSizeController.ControlLogFileSize(logExec.FullyQualifiedLogFilePath, ref ArchivedFQLogFileName))
                                            {
                                            File.AppendAllText(logExec.FullyQualifiedLogFilePath,"... continued from " + ArchivedFQLogFileName + "\r\n" );
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // When the target folder is missing, the message is kept
                                        // only in the adapter's own error log.
                                        this.LogCQLAdapterMessages("Log path not found::" + logExec.FullyQualifiedLogFilePath + ":: Message<<" + logExec.LogMessage + ">>",
                                         "LogProcessor_DoWork_Error");
                                    }
                                }
                                catch (System.ArgumentException argEx)
                                {
                                    if (logExec != null)
                                    {
                                        LogCQLAdapterMessages(argEx.ToString() + " :: Log message (#errCD-1) = " + logExec.LogMessage,
                                            "LogProcessor_DoWork_Error");
                                    }
                                    else
                                    {
                                        LogCQLAdapterMessages(argEx.ToString() + " :: (#errCD-1) The log message will be removed from the Queue and will not be written in the intended the log file",
                                            "LogProcessor_DoWork_Error");
                                    }
                                }
                                catch (System.IO.PathTooLongException pathLongEx)
                                {
                                    if (logExec != null)
                                    {
                                        LogCQLAdapterMessages(pathLongEx.ToString() + " :: Log message (#errCD-2) = " + logExec.LogMessage,
                                            "LogProcessor_DoWork_Error");
                                    }
                                    else
                                    {
                                        LogCQLAdapterMessages(pathLongEx.ToString() + " :: (#errCD-2) The log message will be removed from the Queue and will not be written in the intended the log file",
                                            "LogProcessor_DoWork_Error");
                                    }
                                }
                                catch (Exception genExequeConv)
                                {
                                    if (logExec != null)
                                    {
                                        LogCQLAdapterMessages(genExequeConv.ToString() + " :: Log message (#errCD-3) = " + logExec.LogMessage,
                                        "LogProcessor_DoWork_Error");
                                    }
                                    else
                                    {
                                        LogCQLAdapterMessages(genExequeConv.ToString() + " :: (#errCD-3) The log message will be removed from the Queue and will not be written in the intended the log file",
                                            "LogProcessor_DoWork_Error");
                                    }
                                }
                                finally
                                {
                                    if (procQueue.TryDequeue(out logExec))
                                    {
                                        logExec = null;
                                    }
                                }
                            }
                            mainQueue = null;

                            // The backup file is deleted whether or not each entry was written;
                            // failures are recorded only in the adapter log.
                            if (File.Exists(FQFileName))
                            {
                                File.Delete(FQFileName);
                            }
                        }
                    }
                }
                catch (System.Runtime.Serialization.SerializationException serden)
                {
                    try
                    {
                        // A file that cannot be read as a queue is deleted so it is not retried on
                        // every scan. This catch is outside the file loop, so the remaining files
                        // wait for the rescan started by the completion handler.
                        if (FQFileName != null && FQFileName.Length > 0 && File.Exists(FQFileName))
                        {
                            File.Delete(FQFileName);
                        }
                        
                        if (FQFileName != null)
                        {
                            LogCQLAdapterMessages("Error occurred while deserializing the file [" + FQFileName + "]",
                            "LogProcessor_DoWork_Error");
                        }
                        
                        LogCQLAdapterMessages(serden.ToString(),"LogProcessor_DoWork_Error");
                    }
                    catch (Exception) { }
                   
                }
                catch (Exception ex)
                {
                    LogCQLAdapterMessages(ex.ToString(), "LogProcessor_DoWork_Error");
                }
            }
            private void lbgwLogProcessor_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
            {
                try
                {
                    // Runs after every processor run, including cancelled or failed ones, and
                    // starts a new run when .bin files are still present.
                    InvokeLogProcessorIf(lbgwLogProcessor.FullyQualifiedDirectoryPathForQueueBackup);
                }
                catch (Exception ee)
                {
                    LogCQLAdapterMessages(ee.ToString(), "LogProcessor_RunWorkerCompleted_Error");
                }
                
            }
        #endregion

            internal ILogFileSizeController LogFileSizeController { set; get; }
        #region HELPER METHODS
            /// <summary>
            /// Returns true when the file can be opened for reading with FileShare.None, which
            /// means no other handle has it open; only then does the caller process it.
            /// </summary>
            private bool CheckIfFileInUse(string path)
            {
                FileStream fs=null;

                try
                {
                    FileInfo fi=new FileInfo(path);
                    fs =  fi.Open(FileMode.Open,FileAccess.Read,FileShare.None);
                    return true;
                }
                catch (Exception)
                {
                    return false;
                }
                finally
                {
                    if (fs != null)
                    {
                        fs.Close();                       
                    }
                }
            }
            
            internal void LogCQLAdapterMessages (string MessageText, string MessageSourceIdentifier)
            {
                // Every exception is discarded, so writing an error message raises nothing further
                // in the worker.
                try
                {
                    // The path is built by plain concatenation, so LogPathOfAdapter must end with
                    // a directory separator to name a folder. The file name is the day as
                    // ddMMyyyy, an underscore, the source identifier and .log.
                    string FQFileName = LogPathOfAdapter + DateTime.Now.ToString("ddMMyyyy_") + MessageSourceIdentifier + ".log";
                    if (!File.Exists(FQFileName))
                    {
                        ErrorCounter = 1;
                    }

                    // With the factory's default cap of 128, the counter starts at 1 and each
                    // write increments it. After the 128th write it is 129, so further messages
                    // are dropped until some source's file for the day is missing again.
                    if (ErrorCounter > MaximumAdapterErrorsPerDay)
                    {
                        return;
                    }

                    ErrorCounter++;
                    using (StreamWriter sw = File.AppendText(FQFileName))
                    {
                        sw.WriteLine("[" + DateTime.Now.ToString("dd-MMM-yyyy HH:mm:ss:fff") + "] : " + MessageText);
                        sw.Close();
                    }
                }
                catch (Exception ) { }     
            }
        #endregion

            protected override void Dispose(bool disposing)
            {
                if (disposing && (components != null))
                {
                    components.Dispose();
                }
                // The timer is stopped and disposed so it no longer raises
                // OnQueueFlushIntervalElapsed after disposal.
                if (disposing && (flushTimer != null))
                {
                    flushTimer.Stop();
                    flushTimer.Dispose();
                }
                base.Dispose(disposing);
            }

            private void InitializeComponent()
            {
            }

    }
}
