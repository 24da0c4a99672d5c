/*
 * Defines a record for one FIX message awaiting processing, and an in-memory first-in, first-out
 * queue of such records that logs each insert through its own logger.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Timers;


using QuickFix;
using PelroRio.NDLib.Core.Com;


namespace PelroRio.Services.FIX
{
    /// <summary>
    /// Holds a message's id and type together with its XML payloads. No defaults are set, so unset
    /// members stay 0 or null.
    /// </summary>
    public class MessageQueueStructs
    {
        public int ID { get; set; }
        public string UpdateXML { get; set; }
        public string FixMessageID { get; set; }
        public string FixMessageType { get; set; }
        public string ScheduleXML { get; set; }
        public string ExecType { get; set; }
    }
    
    public class QueueMultithreading
    {
        public Queue<MessageQueueStructs> execReportqueue;
        Logger oLogger;
        public QueueMultithreading() {
            oLogger = Helper.GlobalInternalStaticMethods.InitializeLogger("QueueMultithreading", "SYSTEM");
            
            execReportqueue = new Queue<MessageQueueStructs>();
            
        }
        public bool insertFixMessageInQueue(MessageQueueStructs messageQueueStructs)
        {
            try
            {
                {
                    execReportqueue.Enqueue(messageQueueStructs);
                    oLogger.LogDebugMessage("Message enqueued successfully " + messageQueueStructs.FixMessageID);
                    return true;
                }
            }
            catch (Exception ex)
            {
                oLogger.LogDebugMessage("Exception in insertFixMessageInQueue for " + messageQueueStructs.FixMessageID + " " + ex.Message.ToString());
                return false;
            }
        }
       }
}
