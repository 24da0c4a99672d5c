/*
 * Serves a holiday and NOP setup screen by moving holiday rows between a DB_NOP_Holiday_Setup
 * provider and DC_NOP_Holiday_Setup contract arrays. Each read method creates a fresh provider,
 * fetches a DataTable and turns its rows into contract objects through the ToList extension.
 * Insert_Update_Data, verify_data and Reject_data first call InitializeLog, which sets up a Logger
 * from INI settings, and then walk a parameter array one row at a time. For each row they call
 * provider checks and writes, and they fold the per-row outcomes into one result. Every public
 * method except get_max_holiday_priority wraps any exception in PelroRioServiceException.
 */
using System;
using System.IO;

using PelroRio.Services.NOP_Holiday_Setup.ServiceContract;
using PelroRio.Services.NOP_Holiday_Setup.DataContract;
using PelroRio.Services.NOP_Holiday_Setup.DBProvider;
using PelroRio.NDLib.Core.ExtendedMethods;

using PelroRio.NDLib.Core.Com;
using PelroRio.SVCLib.Core.Com;
using PelroRio.SVCLib.Core.Util;

namespace PelroRio.Services.NOP_Holiday_Setup.Service
{
    /// <summary>
    /// Service implementation of INOP_Holiday_Setup. It keeps no data between calls beyond the
    /// provider and logger fields, which each call overwrites.
    /// </summary>
    public class NOP_Holiday_Setup : INOP_Holiday_Setup
    {

        /// <summary>
        /// Only InitializeLog assigns this logger, and only the three batch write methods call
        /// InitializeLog, so it stays unset until one of them has run on this instance.
        /// </summary>
        public Logger oLogger;
        private String LogPath;
        private Boolean ControlLogFileGrowth;
        private Int32 MaximumSizeAllowedForLogFileInKiloBytes;
        /// <summary>
        /// Every public method replaces this provider instance before use, so a call never depends
        /// on a provider left by an earlier call; two calls running at once on the same instance
        /// would share and overwrite the field.
        /// </summary>
        PelroRio.Services.NOP_Holiday_Setup.DBProvider.DB_NOP_Holiday_Setup oDB_NOP_Holiday_Setup;


        /// <summary>
        /// Returns every holiday setup row from the provider as contract objects. It gives null,
        /// never an empty array, when the provider returns no table or a table with no rows, so
        /// callers must test for null before reading Length.
        /// </summary>
        public DC_NOP_Holiday_Setup[] get_NOP_Holiday_Setup_allrecords()
        {
            System.Data.DataTable dtTypeNOP_Holiday_Setup = null;
            try
            {

                dtTypeNOP_Holiday_Setup = new System.Data.DataTable();
                oDB_NOP_Holiday_Setup = new PelroRio.Services.NOP_Holiday_Setup.DBProvider.DB_NOP_Holiday_Setup();
                dtTypeNOP_Holiday_Setup = oDB_NOP_Holiday_Setup.DB_get_NOP_Holiday_Setup_allrecords();
                // A null table and an empty table are treated the same: both end in a null result.
                if (dtTypeNOP_Holiday_Setup != null)
                {
                    if (dtTypeNOP_Holiday_Setup.Rows.Count > 0)
                    {
                        // The ToList extension from the imported ExtendedMethods namespace maps
                        // each DataRow onto a new DC_NOP_Holiday_Setup, and the list is then
                        // copied into the array the contract returns.
                        return dtTypeNOP_Holiday_Setup.ToList<DC_NOP_Holiday_Setup>().ToArray();
                    }
                    else
                    {
                        return null;
                    }
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                // Any failure, including one raised inside the provider, reaches the caller
                // wrapped in PelroRioServiceException.
                throw new PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// Returns the first cell of the provider's max-priority query as text. An empty cell comes
        /// back as "0", and a missing table or a table with no rows comes back as "". Callers
        /// therefore see three shapes: a number string, "0", or "".
        /// </summary>
        public String get_max_holiday_priority()
        {
            System.Data.DataTable dtTypeNOP_Holiday_Setup = null;
            try
            {
                dtTypeNOP_Holiday_Setup = new System.Data.DataTable();
                oDB_NOP_Holiday_Setup = new PelroRio.Services.NOP_Holiday_Setup.DBProvider.DB_NOP_Holiday_Setup();
                dtTypeNOP_Holiday_Setup = oDB_NOP_Holiday_Setup.DB_get_max_holiday_priority();
                if (dtTypeNOP_Holiday_Setup != null)
                {
                    if (dtTypeNOP_Holiday_Setup.Rows.Count > 0)
                    {
                        // A database null in the cell turns into "" through ToString, so a table
                        // whose query found no priorities gives "0" here instead of an empty
                        // value. The replacement is written back into the DataTable cell before
                        // the same cell is read again on the next line.
                        if (dtTypeNOP_Holiday_Setup.Rows[0][0].ToString() == "")
                        {
                            dtTypeNOP_Holiday_Setup.Rows[0][0] = "0";
                        }
                        return dtTypeNOP_Holiday_Setup.Rows[0][0].ToString();
                    }
                    else
                    {
                        // No rows gives "" rather than "0", which lets a caller tell an empty
                        // result set apart from a row holding a null value.
                        return "";
                    }
                }
                else
                {
                    return "";
                }
            }
            catch (Exception)
            {
                // Unlike the other methods, this one rethrows the original exception unchanged and
                // does not wrap it in PelroRioServiceException.
                throw;
            }
        }

        /// <summary>
        /// Passes the start day, end day and mode strings unchanged to the provider's weekday query
        /// and maps the rows. As with the other readers, it returns null when there are no rows.
        /// </summary>
        public DC_NOP_Holiday_Setup[] get_NOP_Holiday_Setup_weekday(String startday, String endday,String strMode)
        {
            System.Data.DataTable dtTypeNOP_Holiday_Setup = null;
            try
            {

                dtTypeNOP_Holiday_Setup = new System.Data.DataTable();

                oDB_NOP_Holiday_Setup = new PelroRio.Services.NOP_Holiday_Setup.DBProvider.DB_NOP_Holiday_Setup();
                dtTypeNOP_Holiday_Setup = oDB_NOP_Holiday_Setup.DB_get_NOP_Holiday_Setup_weekday(startday, endday, strMode);
                if (dtTypeNOP_Holiday_Setup != null)
                {
                    if (dtTypeNOP_Holiday_Setup.Rows.Count > 0)
                    {
                        return dtTypeNOP_Holiday_Setup.ToList<DC_NOP_Holiday_Setup>().ToArray();
                    }
                    else
                    {
                        return null;
                    }
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// Same flow as the weekday reader, but it calls the provider's weekend query with the
        /// weekend start and end days and the mode.
        /// </summary>
        public DC_NOP_Holiday_Setup[] get_NOP_Holiday_Setup_weekend(String startdayweekend, String enddayweekend, String strMode)
        {
            System.Data.DataTable dtTypeNOP_Holiday_Setup = null;
            try
            {

                dtTypeNOP_Holiday_Setup = new System.Data.DataTable();

                oDB_NOP_Holiday_Setup = new PelroRio.Services.NOP_Holiday_Setup.DBProvider.DB_NOP_Holiday_Setup();
                dtTypeNOP_Holiday_Setup = oDB_NOP_Holiday_Setup.DB_get_NOP_Holiday_Setup_weekend(startdayweekend, enddayweekend, strMode);
                if (dtTypeNOP_Holiday_Setup != null)
                {
                    if (dtTypeNOP_Holiday_Setup.Rows.Count > 0)
                    {
                        return dtTypeNOP_Holiday_Setup.ToList<DC_NOP_Holiday_Setup>().ToArray();
                    }
                    else
                    {
                        return null;
                    }
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// Fetches setup rows for a date range and mode. The from and end dates go to the provider
        /// as strings exactly as received, so any date format rules belong to the provider and the
        /// caller.
        /// </summary>
        public DC_NOP_Holiday_Setup[] get_NOP_Holiday_Setup(String fromdate, String enddate, String strMode)
        {
            System.Data.DataTable dtTypeNOP_Holiday_Setup = null;
            try
            {
                dtTypeNOP_Holiday_Setup = new System.Data.DataTable();
                oDB_NOP_Holiday_Setup = new PelroRio.Services.NOP_Holiday_Setup.DBProvider.DB_NOP_Holiday_Setup();
                dtTypeNOP_Holiday_Setup = oDB_NOP_Holiday_Setup.DB_get_NOP_Holiday_Setup(fromdate, enddate, strMode);
                if (dtTypeNOP_Holiday_Setup != null)
                {
                    if (dtTypeNOP_Holiday_Setup.Rows.Count > 0)
                    {
                        return dtTypeNOP_Holiday_Setup.ToList<DC_NOP_Holiday_Setup>().ToArray();
                    }
                    else
                    {
                        return null;
                    }
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// Saves a batch of setup rows and returns a status string. "I" or "U" means the last row
        /// was inserted or updated and no row failed, "E" means at least one write failed, and
        /// "Exists" or "Record duplicate" means a pre-check stopped the batch at that row. An empty
        /// array throws on the index 0 read below, and that error is wrapped and rethrown.
        /// </summary>
        public String Insert_Update_Data(DC_NOP_Holiday_Setup_parameter[] oNOPHoliday_Setup_Paramter)
        {
            // Holds the outcome of the latest row only. For example, a batch whose rows do update,
            // insert, update and all succeed ends as "U".
            String strResult = "E";
            // Stays set once any row's write fails, so the final result is "E" even if later rows
            // succeed.
            Boolean blnFailed = false;
            try
            {
                oDB_NOP_Holiday_Setup = new PelroRio.Services.NOP_Holiday_Setup.DBProvider.DB_NOP_Holiday_Setup();

                // The log is opened with the user and entity of the first row only; every later
                // row's debug line goes to that same logger.
                InitializeLog(oNOPHoliday_Setup_Paramter[0].UserID, "Insert_Update_Data", oNOPHoliday_Setup_Paramter[0].EntityID);


                // Rows are handled strictly in array order. An "Exists" or "Record duplicate"
                // return stops the batch at that row, and rows written before it are not rolled
                // back by this method.
                for (Int32 intparam = 0; intparam < oNOPHoliday_Setup_Paramter.Length; intparam++)
                {
                    oLogger.LogDebugMessage("Function : Insert_Update_Data, " +
                   "(Index) : (" + intparam.ToString() + ") : Parameters : " +
                   "[ Holiday_Priority : " + oNOPHoliday_Setup_Paramter[intparam].Holiday_Priority.ToString() + "] , " +
                   "[ Holiday : " + oNOPHoliday_Setup_Paramter[intparam].Holiday.ToString() + "] , " +
                   "[ NOP_Start_Date : " + oNOPHoliday_Setup_Paramter[intparam].NOP_Start_Date.ToString() + "] , " +
                   "[ NOP_Start_Time : " + oNOPHoliday_Setup_Paramter[intparam].NOP_Start_Time.ToString() +
                ", [NOP_Start_Time_Local : "+ oNOPHoliday_Setup_Paramter[intparam].NOP_Start_Time_Local.ToString() + "] , " +
                   "[ NOP_Start_TimeZone :   " + oNOPHoliday_Setup_Paramter[intparam].NOP_Start_TimeZone.ToString() + "] , " +
                   "[ NOP_End_Date :  " + oNOPHoliday_Setup_Paramter[intparam].NOP_End_Date.ToString() + "] , " +
                   "[ NOP_End_Time :  " + oNOPHoliday_Setup_Paramter[intparam].NOP_End_Time.ToString() +
                ", [NOP_End_Time_Local : "+ oNOPHoliday_Setup_Paramter[intparam].NOP_End_Time_Local.ToString() + "] , " +
                   "[ Nop_End_TimeZOne :  " + oNOPHoliday_Setup_Paramter[intparam].NOP_End_TimeZone.ToString() + "] , " +
                   "[ Active : " + oNOPHoliday_Setup_Paramter[intparam].Active.ToString() + "]");

                    // A nonzero Holiday_ID marks an existing row to update; zero marks a new row
                    // to insert. Both paths run the same two provider checks before writing.
                    if (oNOPHoliday_Setup_Paramter[intparam].Holiday_ID !=0)
                    {
                        //update block.

                        if (oDB_NOP_Holiday_Setup.getHoliday(oNOPHoliday_Setup_Paramter[intparam].Holiday_Priority, oNOPHoliday_Setup_Paramter[intparam].Holiday, oNOPHoliday_Setup_Paramter[intparam].NOP_Start_Date.ToString(), oNOPHoliday_Setup_Paramter[intparam].NOP_Start_Time.ToString(), oNOPHoliday_Setup_Paramter[intparam].NOP_Start_TimeZone, oNOPHoliday_Setup_Paramter[intparam].NOP_End_Date.ToString(), oNOPHoliday_Setup_Paramter[intparam].NOP_End_Time.ToString(), oNOPHoliday_Setup_Paramter[intparam].NOP_End_TimeZone, oNOPHoliday_Setup_Paramter[intparam].Type, oNOPHoliday_Setup_Paramter[intparam].NOP_End_Day,oNOPHoliday_Setup_Paramter[intparam].Holiday_ID.ToString()))
                        {
                            return "Exists";
                        }

                        // Second check, run only when getHoliday found no match: getrecord gets
                        // the same values plus the Active flag as text, and a match ends the batch
                        // with "Record duplicate".
                        if (oDB_NOP_Holiday_Setup.getrecord(oNOPHoliday_Setup_Paramter[intparam].Holiday_Priority, oNOPHoliday_Setup_Paramter[intparam].Holiday, oNOPHoliday_Setup_Paramter[intparam].NOP_Start_Date.ToString(), oNOPHoliday_Setup_Paramter[intparam].NOP_Start_Time.ToString(), oNOPHoliday_Setup_Paramter[intparam].NOP_Start_TimeZone, oNOPHoliday_Setup_Paramter[intparam].NOP_End_Date.ToString(), oNOPHoliday_Setup_Paramter[intparam].NOP_End_Time.ToString(), oNOPHoliday_Setup_Paramter[intparam].NOP_End_TimeZone, oNOPHoliday_Setup_Paramter[intparam].Type, oNOPHoliday_Setup_Paramter[intparam].NOP_End_Day,oNOPHoliday_Setup_Paramter[intparam].Holiday_ID.ToString(), oNOPHoliday_Setup_Paramter[intparam].Active.ToString()))
                        {
                            return "Record duplicate";
                        }
                        // Update_Data takes Holiday_ID first and then Holiday before
                        // Holiday_Priority, which is a different order from Insert_Data. It also
                        // takes the local-date and local-time fields and the verify and reject
                        // fields, so any change to either provider signature must keep these
                        // positions matched.
                        if (oDB_NOP_Holiday_Setup.Update_Data(oNOPHoliday_Setup_Paramter[intparam].Holiday_ID.ToString(), oNOPHoliday_Setup_Paramter[intparam].Holiday, oNOPHoliday_Setup_Paramter[intparam].Holiday_Priority, oNOPHoliday_Setup_Paramter[intparam].NOP_Start_Date.ToString(), oNOPHoliday_Setup_Paramter[intparam].NOP_Start_Date_Local.ToString(), oNOPHoliday_Setup_Paramter[intparam].NOP_Start_Time.ToString(),oNOPHoliday_Setup_Paramter[intparam].NOP_Start_Time_Local.ToString(), oNOPHoliday_Setup_Paramter[intparam].NOP_Start_TimeZone, oNOPHoliday_Setup_Paramter[intparam].NOP_End_Date.ToString(),oNOPHoliday_Setup_Paramter[intparam].NOP_End_Date_Local.ToString(), oNOPHoliday_Setup_Paramter[intparam].NOP_End_Time.ToString(), oNOPHoliday_Setup_Paramter[intparam].NOP_End_Time_Local.ToString(), oNOPHoliday_Setup_Paramter[intparam].NOP_End_TimeZone, oNOPHoliday_Setup_Paramter[intparam].Type, oNOPHoliday_Setup_Paramter[intparam].NOP_End_Day, oNOPHoliday_Setup_Paramter[intparam].Active, oNOPHoliday_Setup_Paramter[intparam].EntityID, oNOPHoliday_Setup_Paramter[intparam].UserID, oNOPHoliday_Setup_Paramter[intparam].Verify_YN, oNOPHoliday_Setup_Paramter[intparam].Verified_At.ToString(), oNOPHoliday_Setup_Paramter[intparam].Verified_By.ToString(), oNOPHoliday_Setup_Paramter[intparam].Rejected_YN, oNOPHoliday_Setup_Paramter[intparam].Rejected_At.ToString(), oNOPHoliday_Setup_Paramter[intparam].Rejected_By.ToString()))
                        {
                            strResult = "U";
                        }
                        else
                        {
                            // A failed write does not stop the loop; the later rows are still
                            // checked and written.
                            strResult = "E";
                            blnFailed = true;
                        }
                    }
                    else
                    {
                        // For a new row Holiday_ID is 0, so the checks receive "0" as the ID text.
                        if (oDB_NOP_Holiday_Setup.getHoliday(oNOPHoliday_Setup_Paramter[intparam].Holiday_Priority, oNOPHoliday_Setup_Paramter[intparam].Holiday, oNOPHoliday_Setup_Paramter[intparam].NOP_Start_Date.ToString(), oNOPHoliday_Setup_Paramter[intparam].NOP_Start_Time.ToString(), oNOPHoliday_Setup_Paramter[intparam].NOP_Start_TimeZone, oNOPHoliday_Setup_Paramter[intparam].NOP_End_Date.ToString(), oNOPHoliday_Setup_Paramter[intparam].NOP_End_Time.ToString(), oNOPHoliday_Setup_Paramter[intparam].NOP_End_TimeZone, oNOPHoliday_Setup_Paramter[intparam].Type, oNOPHoliday_Setup_Paramter[intparam].NOP_End_Day, oNOPHoliday_Setup_Paramter[intparam].Holiday_ID.ToString()))
                        {
                            return "Exists";
                        }

                        // The same duplicate check as in the update path, run for the new row
                        // before it is inserted.
                        if (oDB_NOP_Holiday_Setup.getrecord(oNOPHoliday_Setup_Paramter[intparam].Holiday_Priority, oNOPHoliday_Setup_Paramter[intparam].Holiday, oNOPHoliday_Setup_Paramter[intparam].NOP_Start_Date.ToString(), oNOPHoliday_Setup_Paramter[intparam].NOP_Start_Time.ToString(), oNOPHoliday_Setup_Paramter[intparam].NOP_Start_TimeZone, oNOPHoliday_Setup_Paramter[intparam].NOP_End_Date.ToString(), oNOPHoliday_Setup_Paramter[intparam].NOP_End_Time.ToString(), oNOPHoliday_Setup_Paramter[intparam].NOP_End_TimeZone, oNOPHoliday_Setup_Paramter[intparam].Type, oNOPHoliday_Setup_Paramter[intparam].NOP_End_Day, oNOPHoliday_Setup_Paramter[intparam].Holiday_ID.ToString(), oNOPHoliday_Setup_Paramter[intparam].Active.ToString()))
                        {
                            return "Record duplicate";
                        }
                        // Insert_Data takes Holiday_Priority before Holiday and has no ID
                        // argument. Otherwise it gets the same date, time, zone, type, end-day,
                        // active, entity, user, verify and reject values as Update_Data.
                        if (oDB_NOP_Holiday_Setup.Insert_Data(oNOPHoliday_Setup_Paramter[intparam].Holiday_Priority, oNOPHoliday_Setup_Paramter[intparam].Holiday, oNOPHoliday_Setup_Paramter[intparam].NOP_Start_Date.ToString(), oNOPHoliday_Setup_Paramter[intparam].NOP_Start_Date_Local.ToString(), oNOPHoliday_Setup_Paramter[intparam].NOP_Start_Time.ToString(), oNOPHoliday_Setup_Paramter[intparam].NOP_Start_Time_Local.ToString(), oNOPHoliday_Setup_Paramter[intparam].NOP_Start_TimeZone, oNOPHoliday_Setup_Paramter[intparam].NOP_End_Date.ToString(), oNOPHoliday_Setup_Paramter[intparam].NOP_End_Date_Local.ToString(), oNOPHoliday_Setup_Paramter[intparam].NOP_End_Time.ToString(), oNOPHoliday_Setup_Paramter[intparam].NOP_End_Time_Local.ToString(), oNOPHoliday_Setup_Paramter[intparam].NOP_End_TimeZone, oNOPHoliday_Setup_Paramter[intparam].Type, oNOPHoliday_Setup_Paramter[intparam].NOP_End_Day, oNOPHoliday_Setup_Paramter[intparam].Active, oNOPHoliday_Setup_Paramter[intparam].EntityID, oNOPHoliday_Setup_Paramter[intparam].UserID, oNOPHoliday_Setup_Paramter[intparam].Verify_YN, oNOPHoliday_Setup_Paramter[intparam].Verified_At.ToString(), oNOPHoliday_Setup_Paramter[intparam].Verified_By.ToString(), oNOPHoliday_Setup_Paramter[intparam].Rejected_YN, oNOPHoliday_Setup_Paramter[intparam].Rejected_At.ToString(), oNOPHoliday_Setup_Paramter[intparam].Rejected_By.ToString()))
                        {
                            strResult = "I";
                        }
                        else
                        {
                            strResult = "E";
                            blnFailed = true;
                        }
                    }
                }

                // For example, rows that succeed, fail, then succeed leave strResult at "U" or
                // "I", but blnFailed forces the answer to "E".
                return blnFailed ? "E" : strResult;
            }

            catch (Exception ex)
            {
                // Errors from the logger setup, the checks or the writes all reach the caller as
                // PelroRioServiceException.
                throw new PelroRioServiceException(ex);
            }
        }
        /// <summary>
        /// Applies the verify flag, time and user to each row by Holiday_ID. It returns true only
        /// when every row's provider call reports success; a failed row does not stop the remaining
        /// rows.
        /// </summary>
        public bool verify_data(DC_NOP_Holiday_Setup_parameter[] oNOPHoliday_Setup_Paramter)
        {

            try
            {
                oDB_NOP_Holiday_Setup = new PelroRio.Services.NOP_Holiday_Setup.DBProvider.DB_NOP_Holiday_Setup();

                // Like the other batch methods, it logs under the first row's user and entity, so
                // an empty array throws here and the error is wrapped.
                InitializeLog(oNOPHoliday_Setup_Paramter[0].UserID, "VerifyData", oNOPHoliday_Setup_Paramter[0].EntityID);

                Int32 intresult = 0;
                bool blnreturnvalue = false;
                for (Int32 intparam = 0; intparam < oNOPHoliday_Setup_Paramter.Length; intparam++)
                {
                    oLogger.LogDebugMessage("Function : verify_data, " +
                  "(Index) : (" + intparam.ToString() + ") : Parameters : " +
                  "[ Holiday ID : " + oNOPHoliday_Setup_Paramter[intparam].Holiday_ID.ToString() + "] , " +
                  "[ Verify_YN :" + oNOPHoliday_Setup_Paramter[intparam].Verify_YN + "] , " +
                  "[ Verified_at : " + oNOPHoliday_Setup_Paramter[intparam].Verified_At + "] , " +
                  "[ Verified By : " + oNOPHoliday_Setup_Paramter[intparam].Verified_By + "]");
                    // Only the ID, verify flag, verified time and verified user are sent; the
                    // row's other fields are ignored.
                    if (oDB_NOP_Holiday_Setup.DB_verify_Data(oNOPHoliday_Setup_Paramter[intparam].Holiday_ID.ToString(), oNOPHoliday_Setup_Paramter[intparam].Verify_YN, oNOPHoliday_Setup_Paramter[intparam].Verified_At, oNOPHoliday_Setup_Paramter[intparam].Verified_By))
                    {
                        intresult += 1;
                    }
                }

                // For example, three rows with two successes give intresult 2, which is not equal
                // to 3, so the method returns false even though two rows were verified.
                if (intresult == oNOPHoliday_Setup_Paramter.Length)
                {
                    blnreturnvalue = true;
                }
                return blnreturnvalue;
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }

        }
        /// <summary>
        /// Mirror of verify_data for rejection: each row's Holiday_ID, reject flag, reject time and
        /// reject user go to DB_Reject_Data, and the method returns true only if every call
        /// succeeds.
        /// </summary>
        public bool Reject_data(DC_NOP_Holiday_Setup_parameter[] oNOPHoliday_Setup_Paramter)
        {

            try
            {
                oDB_NOP_Holiday_Setup = new PelroRio.Services.NOP_Holiday_Setup.DBProvider.DB_NOP_Holiday_Setup();

                InitializeLog(oNOPHoliday_Setup_Paramter[0].UserID, "RejectData", oNOPHoliday_Setup_Paramter[0].EntityID);

                Int32 intresult = 0;
                bool blnreturnvalue = false;
                for (Int32 intparam = 0; intparam < oNOPHoliday_Setup_Paramter.Length; intparam++)
                {
                    oLogger.LogDebugMessage("Function : Reject_data, " +
                  "(Index) : (" + intparam.ToString() + ") : Parameters : " +
                  "[ Holiday ID : " + oNOPHoliday_Setup_Paramter[intparam].Holiday_ID.ToString() + "] , " +
                  "[ Reject_YN :" + oNOPHoliday_Setup_Paramter[intparam].Rejected_YN + "] , " +
                  "[ Rejected At : " + oNOPHoliday_Setup_Paramter[intparam].Rejected_At + "] , " +
                  "[ Rejected By : " + oNOPHoliday_Setup_Paramter[intparam].Rejected_By + "]");
                    // A false return only leaves that row out of the count; the loop goes on with
                    // the next row.
                    if (oDB_NOP_Holiday_Setup.DB_Reject_Data(oNOPHoliday_Setup_Paramter[intparam].Holiday_ID.ToString(), oNOPHoliday_Setup_Paramter[intparam].Rejected_YN, oNOPHoliday_Setup_Paramter[intparam].Rejected_At, oNOPHoliday_Setup_Paramter[intparam].Rejected_By))
                    {
                        intresult += 1;
                    }
                }

                // All rows must succeed for true; any partial success returns false, and the
                // successful rejections stay as written.
                if (intresult == oNOPHoliday_Setup_Paramter.Length)
                {
                    blnreturnvalue = true;
                }
                return blnreturnvalue;
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }

        }
        /// <summary>
        /// Returns audit log rows for an entity and login over a date range. The five flags are
        /// passed unchanged to the provider, which decides how they filter the date and the insert,
        /// delete and old or new update entries. As with the other readers, it gives null when
        /// there are no rows.
        /// </summary>
        public DC_NOP_Holiday_Setup_Log[] NOP_Holiday_Setup_Rpt(Int64 I_lngEntity, String I_strLogin, String I_From_Date, String I_To_Date, Boolean I_blnDateFlag, Boolean I_blnInsertFlag, Boolean I_blnDeleteFlag, Boolean I_blnUpdateOldFlag, Boolean I_blnUpdateNewFlag)
        {
            System.Data.DataTable dtTypeNOP_Holiday_Setup_Log = null;
            try
            {

                dtTypeNOP_Holiday_Setup_Log = new System.Data.DataTable();
                oDB_NOP_Holiday_Setup = new PelroRio.Services.NOP_Holiday_Setup.DBProvider.DB_NOP_Holiday_Setup();
                dtTypeNOP_Holiday_Setup_Log = oDB_NOP_Holiday_Setup.DB_NOP_Holiday_Setup_Rpt(I_lngEntity, I_strLogin, I_From_Date, I_To_Date, I_blnDateFlag, I_blnInsertFlag, I_blnDeleteFlag, I_blnUpdateOldFlag, I_blnUpdateNewFlag);
                if (dtTypeNOP_Holiday_Setup_Log != null)
                {
                    if (dtTypeNOP_Holiday_Setup_Log.Rows.Count > 0)
                    {
                        return dtTypeNOP_Holiday_Setup_Log.ToList<DC_NOP_Holiday_Setup_Log>().ToArray();
                    }
                    else
                    {
                        return null;
                    }
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }
        /// <summary>
        /// Builds a fresh Logger for the calling user, operation name and entity from the LOG
        /// settings of the INI file, then applies the size limits. Because it replaces oLogger each
        /// time, the logger in use always belongs to the latest batch call on this instance.
        /// </summary>
        private void InitializeLog(String UserID, String p_strCallingMode, String EntityName)
        {
            // GetDirectoryName keeps only the folder part of the configured ServiceLogPath, so a
            // path that ends in a file name still yields its directory.
            LogPath = System.IO.Path.GetDirectoryName(PELRORIO_INI_READER.Instance().Read("LOG", "ServiceLogPath", ""));
            oLogger = new Logger(UserID, "NOP_Holiday_Setup", EntityName, LogPath, false, PELRORIO_INI_READER.Instance().Read("LOG", "LogLevel", ""), PELRORIO_INI_READER.Instance().Read("LOG", "WriteLogFileFormat", ""));

            // Growth control is on when the trimmed, upper-cased setting starts with "Y", so "
            // yes", "Y" and "Yes" all turn it on, while an empty or missing value turns it off.
            ControlLogFileGrowth = PELRORIO_INI_READER.Instance().Read("Log", "ControlLogFileGrowth", "").Trim().ToUpper().StartsWith("Y");
            // A value that does not parse as an integer, such as "" or "2MB", falls back to a
            // limit of 1024 KB.
            if (!(Int32.TryParse(PELRORIO_INI_READER.Instance().Read("Log", "MaximumSizeAllowedForLogFileInKiloBytes", ""), out MaximumSizeAllowedForLogFileInKiloBytes)))
            {
                MaximumSizeAllowedForLogFileInKiloBytes = 1024;
            }
            // The size limits are applied only after both values are settled, including the 1024
            // KB fallback.
            oLogger.SetLogSizeControlParams(ControlLogFileGrowth, MaximumSizeAllowedForLogFileInKiloBytes);
            // The level is set last, after construction and after the size settings.
            oLogger.SystemDefinedLogLevel = Core_Log.LogType.Info_Log;
        }
        /// <summary>
        /// Returns the provider's holiday type rows mapped onto DC_NOP_Holiday_Setup objects. Like
        /// the other readers, it gives null for a missing or empty table and wraps failures in
        /// PelroRioServiceException.
        /// </summary>
        public DC_NOP_Holiday_Setup[] GetAllHolidayTypes()
        {
            System.Data.DataTable dtTypeNOP_Holiday_Setup = null;
            try
            {

                dtTypeNOP_Holiday_Setup = new System.Data.DataTable();
                oDB_NOP_Holiday_Setup = new PelroRio.Services.NOP_Holiday_Setup.DBProvider.DB_NOP_Holiday_Setup();
                dtTypeNOP_Holiday_Setup = oDB_NOP_Holiday_Setup.DB_GetAllHolidayTypes();
                if (dtTypeNOP_Holiday_Setup != null)
                {
                    if (dtTypeNOP_Holiday_Setup.Rows.Count > 0)
                    {
                        return dtTypeNOP_Holiday_Setup.ToList<DC_NOP_Holiday_Setup>().ToArray();
                    }
                    else
                    {
                        return null;
                    }
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

    }
}
