/*
 * Decides whether a login may sign in at a given moment, using a logon-hours string read once from
 * the database. LogonPermitterBase loads that string in its constructor. Its CanLoginNow method
 * and its string overload both feed into the abstract CanLoginAt(DateTime). The string is split on
 * '~' into one segment per weekday, Sunday first, with an optional eighth segment holding a date
 * range. LogonTimeProcessor checks the hour flags for the login's weekday. LogonDateProcessor
 * checks the date range and can AND its answer with another permitter that it wraps.
 */
using System;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using PelroRio.SVCLib.Core.DB;
using PelroRio.NDLib.Core.Com;

namespace PelroRio.BO.LSSLIB
{
    internal class LogonDateProcessor : LogonPermitterBase
    {
        /// <summary>
        /// Optional inner check. When it is null, only the date range decides the result.
        /// </summary>
        private LogonPermitterBase LogonPermitter;
        /// <summary>
        /// The wrapped permitter was built by its own base constructor, so each object in the chain
        /// runs its own database query for the bitmap.
        /// </summary>
        internal LogonDateProcessor(LogonPermitterBase LogonPermitter, String PelroRioLoginID, String PelroRioGroupID) :
            base(PelroRioLoginID, PelroRioGroupID)
        {
            this.LogonPermitter = LogonPermitter;
        }

        internal LogonDateProcessor(String PelroRioLoginID, String PelroRioGroupID) :
            base(PelroRioLoginID, PelroRioGroupID)
        {

        }

        internal override bool CanLoginAt(DateTime LoginTime)
        {
            DateTime FromDate = default(DateTime), ToDate = default(DateTime);
            bool Result = true;
            try
            {
                // If the range cannot be read, login is denied without comparing dates.
                if(!this.GetDateRangeInformation(ref FromDate,ref ToDate))
                {
                    Result = false;
                }
                else if (DateTime.Compare(LoginTime.Date,FromDate) < 0
                    ||DateTime.Compare(LoginTime.Date,ToDate) >0)
                    {
                    Result = false;
                }
                
                // Because of the && short-circuit, the inner permitter is consulted only when the
                // date check passed. A date outside the range returns false without evaluating any
                // hour flags.
                if (this.LogonPermitter != null)
                {
                        return Result && this.LogonPermitter.CanLoginAt(LoginTime);
                    }
                        else
                    {

                    return Result;
                    }
                
                
            }
            catch(Exception expr)
            {
                // SetProjectError records the exception for Visual Basic's Err object. The bare
                // throw then rethrows it with its original stack trace.
                ProjectData.SetProjectError(expr);
                Exception ex = expr;
                throw;
            }
        }
        /// <summary>
        /// Returns true with FromDate and ToDate filled in. Returns false when an eighth segment
        /// exists but is not in the form [from]:[to], or when either part fails to parse.
        /// </summary>
        private bool GetDateRangeInformation(ref DateTime FromDate,ref DateTime ToDate)
        {
            string[] splitarray;
            String DateRange = String.Empty;
            try
            {
                splitarray = this.WeeklyLogonHoursBitmap.Split(new char[]{'~'});
                if(!Information.IsNothing(splitarray))
                {
                    // With no eighth slot the range is absent, and GetDateRangeInformation returns
                    // the widest range, so CanLoginAt does not restrict by date.
                    if (splitarray.Length > 7)
                    {
                        DateRange = splitarray[7];
                        // A segment that does not start with '[' falls through to return false, so
                        // login is denied.
                        if(DateRange.StartsWith("["))
                        {
                            splitarray = null;
                            splitarray = DateRange.Split(':');
                            if(!Information.IsNothing(splitarray))
                            {
                                if(splitarray.Length >1)
                                {
                                    // Brackets are stripped from each part before parsing, and
                                    // anything after a second ':' is ignored. Neither part may
                                    // contain a colon of its own.
                                    return (DateTime.TryParse(splitarray[0].Replace("[","").Replace("]",""),out FromDate) && DateTime.TryParse(splitarray[1].Replace("[","").Replace("]",""),out ToDate));
                                }
                            }
                        }

                    }
                    else
                    {
                        FromDate = DateTime.MinValue;
                        ToDate = DateTime.MaxValue;
                        return true;
                    }
                }
                return false;
            }
            catch(Exception expr)
            {
                ProjectData.SetProjectError(expr);
                Exception ex = expr;
                throw;
            }
            finally
            {
                splitarray = null;
            }
        }
    }
    /// <summary>
    /// Base for the permission checks. It owns the bitmap string that every subclass reads.
    /// </summary>
    internal abstract class LogonPermitterBase
    {
        /// <summary>
        /// Holds the whole '~'-separated string for this login. It is filled at construction and
        /// never re-read.
        /// </summary>
        protected String WeeklyLogonHoursBitmap;
        internal abstract bool CanLoginAt(DateTime LoginTime);
        internal LogonPermitterBase(String PelroRioLoginID, String PelroRioGroupID)
        {
            this.WeeklyLogonHoursBitmap = String.Empty;
            // Runs the database query during construction, so creating any permitter hits the
            // database.
            this.WeeklyLogonHoursBitmap = this.LogonHoursBitmap(PelroRioLoginID,PelroRioGroupID);
        }

        internal bool CanLoginNow()
        {
            try
            {
                return this.CanLoginAt(DateAndTime.Now);
            }
            catch(Exception expr)
            {
                ProjectData.SetProjectError(expr);
                Exception ex = expr;
                throw;
            }
        }

        internal bool CanLoginAt(String LoginTime)
        {
            try
            {
                DateTime Dttm;
                if(DateTime.TryParse(LoginTime,out Dttm))
                {
                    return this.CanLoginAt(Dttm);
                }

                // Text that cannot be parsed raises an ArgumentException instead of returning
                // false.
                throw new ArgumentException("Login time argument provided is invalid!");
            }
            catch(Exception expr)
            {
                ProjectData.SetProjectError(expr);
                Exception ex = expr;
                throw;
            }
        }
        private String LogonHoursBitmap(String LoginID, String GroupID)
        {
            String LogonHours = String.Empty;
            try
            {
                
                // The login's own bitmap takes priority. The group row's U_LOGONHOURSBITMAP is
                // used only when L_LOGONHOURSBITMAP is NULL. Both IDs are embedded through
                // Core_String.QuotedString.
                String SQLStr = " SELECT CASE WHEN (L_LOGONHOURSBITMAP IS NULL) THEN " +
                                    " (SELECT U_LOGONHOURSBITMAP FROM USERS WITH(NOLOCK) WHERE U_ID=" + Core_String.QuotedString(GroupID) + ") " +
                                    " ELSE L_LOGONHOURSBITMAP End LOGONHOURS FROM LOGIN WITH(NOLOCK) WHERE L_ID=" + Core_String.QuotedString(LoginID);
                LogonHours = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName).ExecuteStringScalar(SQLStr, "");
            }
            catch(Exception expr)
            {
                ProjectData.SetProjectError(expr);
                Exception ex = expr;
                throw;
            }
            return LogonHours;
        }
        /// <summary>
        /// Returns the segment whose index equals the numeric DayOfWeek, from Sunday 0 to Saturday
        /// 6. For example, a Wednesday login gets segment 3. If the string has too few segments for
        /// that index, it returns an empty string.
        /// </summary>
        protected String CurrentLogonHourBitmap(DateTime LoginTime)
        {
            if (Operators.CompareString(this.WeeklyLogonHoursBitmap, "", false) < 0)
            {
                return "";
            }
            try
            {
                String[] LogonArray = this.WeeklyLogonHoursBitmap.Split(new char[]{'~'});
                int num = checked(LogonArray.Length - 1);
                int i = 0;
                while (i <= num)
                {
                    // Walking the loop is the same as indexing directly by the day number, but it
                    // stays within the array bounds.
                    if ((int)LoginTime.DayOfWeek == i)
                    {
                        return LogonArray[i];
                    }
                    checked
                    {
                        i++;
                    }
                }
            }
            catch(Exception expr)
            {
                ProjectData.SetProjectError(expr);
                Exception ex = expr;
                throw;
            }
            return "";
        }
    }



    internal class LogonTimeProcessor : LogonPermitterBase
    {
        internal LogonTimeProcessor(String PelroRioLoginID, String PelroRioGroupID):base(PelroRioLoginID,PelroRioGroupID)
        {
            
        }

        /// <summary>
        /// Denies login when there is no segment for the weekday or the segment begins with N.
        /// Otherwise it allows login only when the hour's flag is '1'.
        /// </summary>
        internal override bool CanLoginAt(DateTime LoginTime)
        {
            try
            {
                String CurrentLogonHour = CurrentLogonHourBitmap(LoginTime);
                if (Operators.CompareString(CurrentLogonHour, "", false) <= 0)
                {
                    return false;
                }
                // A segment starting with N, after trimming and in any case, denies the whole day.
                if (CurrentLogonHour.Trim().ToUpper().StartsWith("N"))
                {
                    return false;
                }
                bool Result = false;
                // Only the text after the first '|' is read, with one flag character per hour of
                // the day.
                String timesplit = CurrentLogonHour.Split(new char[]{'|'})[1];
                checked
                {
                    int num = timesplit.ToCharArray().Length - 1;
                    int i = 0;
                    while (i <= num)
                    {
                        // The loop stops at the index equal to LoginTime.Hour. At 09:40, for
                        // example, index 9 decides. A flag string shorter than Hour+1 characters
                        // falls through to false.
                        if (TimeSpan.FromHours((double)i).Equals(TimeSpan.FromHours((double)LoginTime.Hour)))
                        {
                            Result = (Operators.CompareString(new string(timesplit.ToCharArray(i, 1)), "1", false) == 0);
                            return Result;
                        }
                        i++;
                    }
                }
            }
            catch(Exception expr)
            {
                ProjectData.SetProjectError(expr);
                Exception ex = expr;
                throw;
            }
            return (false);
        }
    }



}
