/*
 * Service implementation behind IEventMasterService. Each operation creates a Databse helper and
 * relays its results. InsertNewEvent checks for an existing name and code pair first. UpdateEvents
 * and DeleteEvents issue one statement per array item and fold the outcomes into one bool. The
 * constructor builds a logger from the LOG section of the INI settings, with fallbacks if that
 * fails.
 */
using PelroRio.NDLib.Core.Com;
using PelroRio.NDLib.Core.ExtendedMethods;
using PelroRio.SVCLib.Core.Util;
using System;
using System.Linq;

namespace PelroRio.Services.DocGen.EventMaster
{
    public class EventMasterService : IEventMasterService
    {
        /// <summary>
        /// Built once per instance, in the constructor.
        /// </summary>
        private Logger OLogger;
        private EventMasterService()
        {
            this.OLogger = InitializeLogger("Auto", "System");
        }

        /// <summary>
        /// Initializes the Logger.
        /// </summary>
        /// <param name="EntityName">Entity or Company Name or Financial Year</param>
        /// <param name="LoginId">Login Id</param>
        /// <returns>Logger Instance</returns>
        private Logger InitializeLogger(string EntityName, string LoginId)
        {
            Logger oLog = null;
            try
            {
                oLog = new Logger(LoginId, "EventMaster", EntityName,
                                  System.IO.Path.GetDirectoryName(PELRORIO_INI_READER.Instance().Read("LOG", "ServiceLogPath", "")), true,
                                  PELRORIO_INI_READER.Instance().Read("LOG", "LogLevel", ""),
                                  PELRORIO_INI_READER.Instance().Read("LOG", "WriteLogFileFormat", ""));
            }
            catch (Exception Ex)
            {
                try
                {
                    oLog = new Logger(LoginId, "EventMaster", EntityName,
                                      System.IO.Path.GetDirectoryName(PELRORIO_INI_READER.Instance().Read("LOG", "ServiceLogPath", "")), true,
                                      "DEBUG", "INTERNAL");
                }
                catch (Exception InnerEx)
                {
                    // This runs only when both attempts fail. It writes both exceptions to the
                    // Windows event log, and the method then returns null.
                    System.Diagnostics.EventLog.WriteEntry("PelroRio.Services.DocGen.EventMaster", "Inner Exception:" + Ex.ToString() + "." + Environment.NewLine + " Exception :" + InnerEx.ToString(), System.Diagnostics.EventLogEntryType.Error);
                }
            }
            return oLog;
        }


        /// <summary>
        /// Returns every event sorted by name, with rows mapped to DC_EvetnMasterDetails by the
        /// ToList extension. An empty table yields an empty array.
        /// </summary>
        public DC_EvetnMasterDetails[] GetEventMasterDetails()
        {
            try
            {
                Databse ODB = new Databse();
                var OEventMasterDetails = ODB.DB_GetEventMasterDetails().ToList<DC_EvetnMasterDetails>();
                return OEventMasterDetails.ToArray();
            }
            catch (Exception ex)
            {
                throw ex;                
            }
            finally
            {
            }
        }

        /// <summary>
        /// Returns "EXISTS" when the exact name and code pair is already stored, otherwise the
        /// helper's "SUCCESS" or "FAILED". The check and the insert run as two separate statements.
        /// </summary>
        public string InsertNewEvent(string EventName, string EventCode, string UserID )
        {
            Databse ODB = null;
            try
            {
                ODB = new Databse();
                if (ODB.DB_IsCheckEventExist(EventName,EventCode))
                {
                    return "EXISTS";
                }
                else
                {
                    return ODB.DB_InsertNewEvent(EventName, EventCode, UserID);
                }
            }
            catch (Exception ex)
            {
                throw ex;                
            }
            finally 
            {
                ODB = null;
            }
        }
        /// <summary>
        /// Items are deleted one at a time, and a failure does not stop the loop, so later items
        /// are still deleted. A null array throws, and the exception reaches the caller.
        /// </summary>
        public bool DeleteEvents(DC_UpdateDelete[] DCUpdateDelete)
        {
            string EventId = string.Empty;
            Databse ODB = null;
            bool result = false;
            try
            {
                ODB = new Databse();
                for (int i = 0; i < DCUpdateDelete.Length; i++)
                {
                    // result stays true only while every item so far has succeeded; any failure
                    // makes the return value false, and an empty array returns false.
                    if (ODB.DB_DeleteEvents(Convert.ToString(DCUpdateDelete[i].EventId)))
                    {
                        // Tracing outcomes success, failure, success: i=0 sets true, i=1 sets
                        // false, and i=2 keeps false, so the call returns false.
                        result = (i == 0 || result);
                    }
                    else
                    {
                        result = false;
                    }
                }
                return result;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally 
            { 
                EventId = string.Empty;
                ODB = null;
            }
        }
        
        /// <summary>
        /// Updates each item by its EventId and continues after a failure. Unlike insert, no
        /// existence check is made, so an update can produce a duplicate name and code pair.
        /// </summary>
        public bool UpdateEvents(DC_UpdateDelete[] DCUpdateDelete)
        {
            string eventName = string.Empty;
            Databse ODB = null;
            bool result = false;
            try
            {
                ODB = new Databse();
                for (int i = 0; i < DCUpdateDelete.Length; i++)
                {
                    if (ODB.DB_UpdateEvents(Convert.ToString(DCUpdateDelete[i].EventId), DCUpdateDelete[i].EventName, DCUpdateDelete[i].EventCode))
                    {
                        result = (i == 0 || result);
                    }
                    else
                    {
                        result = false;
                    }
                }
                // As with delete, true is returned only when every item succeeded, and an empty
                // array gives false.
                return result;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                eventName = string.Empty;
                ODB = null;
            }
        }
    }
}
