/*
 * Reads and writes holiday setup rows in the NOP_Holiday_Setup table of the common database, and
 * reads that table's audit log for a report. Each method gets an accessor from the factory, builds
 * its SQL text with the table name prefixed by the common database name, binds values as string
 * parameters, and returns either a DataTable or the bool from ExecuteSQL. Rows come in three
 * kinds, told apart by the Holiday column ('Date', 'Day of Week', 'Weekend'), and each kind has
 * its own lookup. A checker mode narrows those lookups to rows that are neither verified nor
 * rejected. The priority and duplicate checks only read and return a bool; the insert and update
 * methods write without running those checks themselves.
 */
using PelroRio.SVCLib.Core.DB;
using System;
using System.Data;
using System.Linq;
using System.Text;

namespace PelroRio.Services.NOP_Holiday_Setup.DBProvider
{
    /// <summary>
    /// Every member is internal, so this type is reached only from within the same assembly. Each
    /// method builds its SQL from scratch, so no call relies on an earlier call having run.
    /// </summary>
    class DB_NOP_Holiday_Setup
    {
        /// <summary>
        /// Query buffer used by most methods. It is replaced at the start of each call, and two
        /// methods set it to null in their finally blocks.
        /// </summary>
        private StringBuilder strSQL;
        /// <summary>
        /// Query buffer for the 'Day of Week' lookup. getHoliday also resets it but never reads it.
        /// </summary>
        private StringBuilder strSQL1;
        /// <summary>
        /// Query buffer for the 'Weekend' lookup only.
        /// </summary>
        private StringBuilder strSQL2;

        /// <summary>
        /// Query buffer for the duplicate check on rows whose Holiday is not 'Date'.
        /// </summary>
        private StringBuilder strSQL3;

        /// <summary>
        /// Accessor for the common database. Every method assigns it again before use, so a null
        /// left by an earlier finally block does no harm.
        /// </summary>
        private IFINIQDBAccess oDBAccessor;

        /// <summary>
        /// Returns every row of the setup table, with the highest priority first. Unlike the
        /// filtered lookups, it hands back an empty DataTable rather than null when the table has
        /// no rows.
        /// </summary>
        internal DataTable DB_get_NOP_Holiday_Setup_allrecords()
        {
            try
            {
                strSQL = new StringBuilder();
                oDBAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                // CONVERT style 100 on a TIME value renders the start and end times as 12-hour
                // text with an AM/PM suffix. A caller therefore gets strings back in those two
                // columns, not time values.
                strSQL.AppendLine("select Holiday_ID, Holiday,Holiday_Priority, NOP_Start_Date, CONVERT(varchar(15),CAST(NOP_Start_Time AS TIME),100)  As NOP_Start_Time, NOP_Start_TimeZone,NOP_End_Date, CONVERT(varchar(15),CAST(NOP_End_Time AS TIME),100)  As NOP_End_Time, NOP_End_TimeZone, Type,NOP_End_Day,Active, Updated_At, Updated_By,Verify_YN,Verified_At,Verified_By,Rejected_YN,Rejected_At,Rejected_By from ");
                // The first AppendLine ends in "from " plus a newline, so the table name on this
                // line completes the FROM clause.
                strSQL.AppendLine(PELRORIO_DBN.Instance().CommonDBName + "..NOP_Holiday_Setup order by Holiday_Priority desc");
                return oDBAccessor.GetDataTable(strSQL.ToString());
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Returns a one-row, one-column table holding the highest Holiday_Priority. On an empty
        /// table, MAX still yields one row whose value is DBNull, so callers must test for DBNull
        /// rather than for zero rows.
        /// </summary>
        internal DataTable DB_get_max_holiday_priority()
        {
            try
            {
                strSQL = new StringBuilder();
                oDBAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                // The column has no alias, so callers must read it by index, not by name.
                strSQL.AppendLine("select MAX(holiday_priority) from ");
                strSQL.AppendLine(PELRORIO_DBN.Instance().CommonDBName + "..NOP_Holiday_Setup ");
                return oDBAccessor.GetDataTable(strSQL.ToString());
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Looks up 'Day of Week' rows whose Type equals startday and whose NOP_End_Day equals
        /// endday. It returns null rather than an empty table when nothing matches.
        /// </summary>
        internal DataTable DB_get_NOP_Holiday_Setup_weekday(String startday, String endday, String strMode)
        {
            DataTable dt = new DataTable();
            oDBAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            try
            {
                // The two day names are bound as parameters, so they reach the WHERE clause as
                // values and never become part of the SQL text.
                IDbDataParameter[] parm = new IDbDataParameter[2];
                parm[0] = oDBAccessor.GetINParameter("@startday", startday, System.Data.DbType.String);
                parm[1] = oDBAccessor.GetINParameter("@endday", endday, System.Data.DbType.String);
                strSQL1 = new StringBuilder();
                oDBAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                strSQL1.AppendLine("select Holiday_ID, Holiday,Holiday_Priority, NOP_Start_Date, CONVERT(varchar(15),CAST(NOP_Start_Time AS TIME),100)  As NOP_Start_Time, NOP_Start_TimeZone,NOP_End_Date, CONVERT(varchar(15),CAST(NOP_End_Time AS TIME),100)  As NOP_End_Time, NOP_End_TimeZone, Type,NOP_End_Day,Active, Updated_At, Updated_By,Verify_YN,Verified_At,Verified_By,Rejected_YN,Rejected_At,Rejected_By from ");
                // strMode is upper-cased before the comparison, so "checker" and "Checker" both
                // select checker mode. A null strMode throws a NullReferenceException here.
                if (strMode.ToUpper() == "CHECKER")
                {
                    // In checker mode a row counts as pending when Verify_YN and Rejected_YN are
                    // each 'N' or NULL. A row with Verify_YN = 'Y', for example, is left out.
                    strSQL1.AppendLine(PELRORIO_DBN.Instance().CommonDBName + "..NOP_Holiday_Setup where Holiday = 'Day of Week' and Type = @startday and NOP_End_day = @endday AND (Verify_YN = 'N' OR Verify_YN is null)  and (Rejected_YN ='N'  OR Rejected_YN is null) order by Holiday_Priority desc");
                }
                else
                {
                    // Any other mode returns matching rows whatever their verify or reject state.
                    strSQL1.AppendLine(PELRORIO_DBN.Instance().CommonDBName + "..NOP_Holiday_Setup where Holiday = 'Day of Week' and Type = @startday and NOP_End_day = @endday  order by Holiday_Priority desc");
                }

                dt = oDBAccessor.GetDataTable(strSQL1.ToString(), parm);
                // Callers must check for null, because an empty result is turned into null here.
                if (dt.Rows.Count != 0)
                {
                    return dt;
                }
                else
                    return null;
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Same lookup as the weekday method, but for 'Weekend' rows. Its parameter names differ so
        /// they match their own placeholders, and it also returns null when nothing matches.
        /// </summary>
        internal DataTable DB_get_NOP_Holiday_Setup_weekend(String startdayweekend, String enddayweekend, String strMode)
        {
            DataTable dt = new DataTable();
            oDBAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            try
            {
                IDbDataParameter[] parm = new IDbDataParameter[2];
                parm[0] = oDBAccessor.GetINParameter("@startdayweekend", startdayweekend, System.Data.DbType.String);
                parm[1] = oDBAccessor.GetINParameter("@enddayweekend", enddayweekend, System.Data.DbType.String);
                strSQL2 = new StringBuilder();
                oDBAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                strSQL2.AppendLine("select Holiday_ID, Holiday,Holiday_Priority, NOP_Start_Date, CONVERT(varchar(15),CAST(NOP_Start_Time AS TIME),100)  As NOP_Start_Time, NOP_Start_TimeZone,NOP_End_Date, CONVERT(varchar(15),CAST(NOP_End_Time AS TIME),100)  As NOP_End_Time, NOP_End_TimeZone, Type,NOP_End_Day,Active, Updated_At, Updated_By,Verify_YN,Verified_At,Verified_By,Rejected_YN,Rejected_At,Rejected_By from ");
                // As in the weekday lookup, the comparison ignores case, and a null strMode
                // throws.
                if (strMode.ToUpper() == "CHECKER")
                {
                    // The pending-only filter is identical to the one in the weekday lookup, so
                    // the three kind-specific lookups agree on which rows count as pending.
                    strSQL2.AppendLine(PELRORIO_DBN.Instance().CommonDBName + "..NOP_Holiday_Setup where Holiday = 'Weekend' and Type = @startdayweekend and NOP_End_day = @enddayweekend AND (Verify_YN = 'N' OR Verify_YN is null)  and (Rejected_YN ='N'  OR Rejected_YN is null) order by Holiday_Priority desc");
                }
                else
                {
                    strSQL2.AppendLine(PELRORIO_DBN.Instance().CommonDBName + "..NOP_Holiday_Setup where Holiday = 'Weekend' and Type = @startdayweekend and NOP_End_day = @enddayweekend  order by Holiday_Priority desc");
                }

                dt = oDBAccessor.GetDataTable(strSQL2.ToString(), parm);
                if (dt.Rows.Count != 0)
                {
                    return dt;
                }
                else
                    return null;
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Looks up 'Date' rows that lie entirely inside the window from fromdate to enddate. It
        /// returns null when nothing matches.
        /// </summary>
        internal DataTable DB_get_NOP_Holiday_Setup(String fromdate, String enddate, String strMode)
        {
            DataTable dt = new DataTable();
            oDBAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            try
            {
                IDbDataParameter[] parm = new IDbDataParameter[2];
                // Both dates are bound as strings, so the database converts them to compare with
                // the date columns. Their text format must be one the server can parse.
                parm[0] = oDBAccessor.GetINParameter("@fromdate", fromdate, System.Data.DbType.String);
                parm[1] = oDBAccessor.GetINParameter("@enddate", enddate, System.Data.DbType.String);
                strSQL = new StringBuilder();
                oDBAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                strSQL.AppendLine("select Holiday_ID, Holiday,Holiday_Priority, NOP_Start_Date, CONVERT(varchar(15),CAST(NOP_Start_Time AS TIME),100)  As NOP_Start_Time, NOP_Start_TimeZone,NOP_End_Date, CONVERT(varchar(15),CAST(NOP_End_Time AS TIME),100)  As NOP_End_Time, NOP_End_TimeZone, Type,NOP_End_Day,Active, Updated_At, Updated_By,Verify_YN,Verified_At,Verified_By,Rejected_YN,Rejected_At,Rejected_By from ");
                // A null strMode throws here, before any query runs.
                if (strMode.ToUpper() == "CHECKER")
                {
                    // A row must start on or after fromdate and end on or before enddate. For a
                    // window of the 1st to the 10th, a row running from the 5th to the 12th is
                    // excluded because its end falls outside the window.
                    strSQL.AppendLine(PELRORIO_DBN.Instance().CommonDBName + "..NOP_Holiday_Setup  where Holiday = 'Date'  and NOP_Start_Date >= @fromdate  and  NOP_End_Date <= @enddate AND (Verify_YN = 'N' OR Verify_YN is null)  and (Rejected_YN ='N'  OR Rejected_YN is null) order by Holiday_Priority desc");
                }
                else
                {
                    strSQL.AppendLine(PELRORIO_DBN.Instance().CommonDBName + "..NOP_Holiday_Setup  where Holiday = 'Date' and NOP_Start_Date >= @fromdate  and  NOP_End_Date <= @enddate order by Holiday_Priority desc");
                }

                // The finally block below runs after this value has been computed, so clearing the
                // fields there does not affect the table that is returned.
                dt = oDBAccessor.GetDataTable(strSQL.ToString(), parm);
                if (dt.Rows.Count != 0)
                {
                    return dt;
                }
                else
                    return null;
            }
            catch (Exception replaceExn3)
            {
                throw (replaceExn3);
            }
            finally
            {
                // The shared buffer and accessor are cleared after each call. Every other method
                // creates its own before use, so this has no effect on them.
                strSQL = null;
                oDBAccessor = null;
            }
        }

        /// <summary>
        /// Returns true when the given priority is already held by an active row ('Yes').
        /// holiday_id "0", the default, means no existing row is being edited. Only priority and
        /// holiday_id reach the SQL; the other arguments are not used in any query.
        /// </summary>
        internal bool getHoliday(string priority, string Holiday, string NOP_Start_Date, string NOP_Start_Time, string NOP_Start_TimeZone, string NOP_End_Date, string NOP_End_Time, string NOP_End_TimeZone, string Type, string NOP_End_Day, string holiday_id = "0")
        {
            try
            {
                DataTable dt = new DataTable();
                strSQL = new StringBuilder();
                strSQL1 = new StringBuilder();
                oDBAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                IDbDataParameter[] parm = new IDbDataParameter[2];
                parm[0] = oDBAccessor.GetINParameter("@holiday_id", holiday_id, System.Data.DbType.String);
                parm[1] = oDBAccessor.GetINParameter("@priority", priority, System.Data.DbType.String);
                // Edit path. A holiday_id other than "0" is treated as the key of an existing row.
                if (holiday_id != "0")
                {
                    // If the row being edited is active and already has this priority, the method
                    // answers false at once, even if other active rows share the same priority.
                    strSQL.AppendLine("Select Holiday_ID from " + PELRORIO_DBN.Instance().CommonDBName + "..NOP_Holiday_Setup where Holiday_Priority = @priority and Holiday_Id= @holiday_id AND Active = 'Yes' ");
                    dt = oDBAccessor.GetDataTable(strSQL.ToString(), parm);
                    // One or more matching rows means the edited row keeps its own priority, so
                    // this is not reported as a clash.
                    if (dt.Rows.Count > 0)
                    {
                        return false;
                    }
                    else
                    {
                        // A fresh parameter array is built for the second query, so it does not
                        // reuse the one bound to the first query.
                        IDbDataParameter[] parm1 = new IDbDataParameter[2];
                        parm1[0] = oDBAccessor.GetINParameter("@holiday_id", holiday_id, System.Data.DbType.String);
                        parm1[1] = oDBAccessor.GetINParameter("@priority", priority, System.Data.DbType.String);
                        strSQL.Clear();
                        // Here the edited row does not hold this priority, so any active row that
                        // does, other than the edited row, makes the result true.
                        strSQL.AppendLine("Select Holiday_ID from " + PELRORIO_DBN.Instance().CommonDBName + "..NOP_Holiday_Setup where Holiday_Priority = @priority AND Active = 'Yes'  ");
                        dt = oDBAccessor.GetDataTable(strSQL.ToString(), parm1);
                        if (dt.Rows.Count > 0)
                        {
                            return true;
                        }
                        else
                        {
                            return false;
                        }
                    }
                }
                else
                {
                    // New-row path. Any active row with this priority counts as a clash. For
                    // example, priority "5" returns true if some active row already has priority
                    // 5.
                    strSQL.AppendLine("Select Holiday_Priority from " + PELRORIO_DBN.Instance().CommonDBName + "..NOP_Holiday_Setup where Holiday_Priority = @priority  AND Active = 'Yes' ");
                    dt = oDBAccessor.GetDataTable(strSQL.ToString(), parm);
                    if (dt.Rows.Count > 0)
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
            }
            catch (Exception Excn)
            {
                throw (Excn);
            }
        }

        /// <summary>
        /// Returns true when an active-state row exactly matching the given values already exists.
        /// Which columns are compared depends on the Holiday kind. holiday_id is not used in either
        /// query.
        /// </summary>
        internal bool getrecord(string priority, string Holiday, string NOP_Start_Date, string NOP_Start_Time, string NOP_Start_TimeZone, string NOP_End_Date, string NOP_End_Time, string NOP_End_TimeZone, string Type, string NOP_End_Day, string holiday_id, string Active)
        {
            try
            {
                DataTable dt = new DataTable();
                oDBAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                strSQL = new StringBuilder();
                strSQL3 = new StringBuilder();

                IDbDataParameter[] parm = new IDbDataParameter[21];

                parm = new IDbDataParameter[11];
                parm[0] = oDBAccessor.GetINParameter("@Holiday", Holiday, System.Data.DbType.String);
                parm[1] = oDBAccessor.GetINParameter("@NOP_Start_Date", NOP_Start_Date, System.Data.DbType.String);
                parm[2] = oDBAccessor.GetINParameter("@NOP_Start_Time", NOP_Start_Time, System.Data.DbType.String);
                parm[3] = oDBAccessor.GetINParameter("@NOP_Start_TimeZone", NOP_Start_TimeZone, System.Data.DbType.String);
                parm[4] = oDBAccessor.GetINParameter("@NOP_End_Date", NOP_End_Date, System.Data.DbType.String);
                parm[5] = oDBAccessor.GetINParameter("@NOP_End_Time", NOP_End_Time, System.Data.DbType.String);
                parm[6] = oDBAccessor.GetINParameter("@NOP_End_TimeZone", NOP_End_TimeZone, System.Data.DbType.String);
                parm[7] = oDBAccessor.GetINParameter("@Type", Type, System.Data.DbType.String);
                parm[8] = oDBAccessor.GetINParameter("@NOP_End_Day", NOP_End_Day, System.Data.DbType.String);
                parm[9] = oDBAccessor.GetINParameter("@Active", Active, System.Data.DbType.String);
                parm[10] = oDBAccessor.GetINParameter("@priority", priority, System.Data.DbType.String);
                // Only the exact string "Date" takes this branch. Any other value, including 'Day
                // of Week' and 'Weekend', uses the branch below.
                if (Holiday == "Date")
                {
                    // For 'Date' rows, the comparison covers kind, priority, start and end date,
                    // time, time zone, and the Active value. Type and NOP_End_Day are not
                    // compared.
                    strSQL.AppendLine("Select Holiday_ID from " + PELRORIO_DBN.Instance().CommonDBName + "..NOP_Holiday_Setup where  Holiday =  @Holiday and Holiday_Priority = @priority");
                    strSQL.AppendLine("AND NOP_Start_Date = @NOP_Start_Date ");
                    strSQL.AppendLine("AND NOP_Start_Time= @NOP_Start_Time");
                    strSQL.AppendLine("AND NOP_Start_TimeZone = @NOP_Start_TimeZone");
                    strSQL.AppendLine("AND NOP_End_Date = @NOP_End_Date");
                    strSQL.AppendLine("AND NOP_End_Time = @NOP_End_Time");
                    strSQL.AppendLine("AND NOP_End_TimeZone = @NOP_End_TimeZone");
                    strSQL.AppendLine("AND Active = @Active");
                    dt = oDBAccessor.GetDataTable(strSQL.ToString(), parm);
                    if (dt.Rows.Count > 0)
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    // For day-based rows, the comparison covers kind, priority, times, time zones,
                    // Type, NOP_End_Day and Active, and ignores both dates. Two weekday rows with
                    // different dates but the same days and times therefore count as duplicates.
                    strSQL3.AppendLine("Select Holiday_ID from " + PELRORIO_DBN.Instance().CommonDBName + "..NOP_Holiday_Setup where  Holiday =  @Holiday and Holiday_Priority = @priority");
                    strSQL3.AppendLine("AND NOP_Start_Time= @NOP_Start_Time");
                    strSQL3.AppendLine("AND NOP_Start_TimeZone = @NOP_Start_TimeZone");
                    strSQL3.AppendLine("AND NOP_End_Time = @NOP_End_Time");
                    strSQL3.AppendLine("AND NOP_End_TimeZone = @NOP_End_TimeZone");
                    strSQL3.AppendLine("AND Type = @Type");
                    strSQL3.AppendLine("AND NOP_End_Day = @NOP_End_Day");
                    strSQL3.AppendLine("AND Active = @Active");
                    dt = oDBAccessor.GetDataTable(strSQL3.ToString(), parm);
                    if (dt.Rows.Count > 0)
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
            }
            catch (Exception Excn)
            {
                throw (Excn);
            }
        }

        /// <summary>
        /// Inserts one setup row from the given strings and returns the bool from ExecuteSQL. It
        /// does not check for priority clashes or duplicates.
        /// </summary>
        internal bool Insert_Data(string Holiday_Priority, string Holiday, string NOP_Start_Date, string NOP_Start_Date_Local , string NOP_Start_Time , string NOP_Start_Time_Local, string NOP_Start_TimeZone, string NOP_End_Date, string NOP_End_Date_Local, string NOP_End_Time, string NOP_End_Time_Local, string NOP_End_TimeZone, string Type, string NOP_End_Day, string Active, string EntityID, string UserID, string Verify_YN, string Verified_At, string Verified_By, string Rejected_YN, string Rejected_At, string Rejected_By)
        {
            try
            {
                strSQL = new StringBuilder();
                oDBAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                IDbDataParameter[] parm = new IDbDataParameter[23];
                parm[0] = oDBAccessor.GetINParameter("@Holiday_Priority", Holiday_Priority, System.Data.DbType.String);
                parm[1] = oDBAccessor.GetINParameter("@Holiday", Holiday, System.Data.DbType.String);
                parm[2] = oDBAccessor.GetINParameter("@NOP_Start_Date", NOP_Start_Date, System.Data.DbType.String);
                parm[3] = oDBAccessor.GetINParameter("@NOP_Start_Date_Local", NOP_Start_Date_Local, System.Data.DbType.String);
                parm[4] = oDBAccessor.GetINParameter("@NOP_Start_Time", NOP_Start_Time, System.Data.DbType.String);
                parm[5] = oDBAccessor.GetINParameter("@NOP_Start_Time_Local", NOP_Start_Time_Local, System.Data.DbType.String);
                parm[6] = oDBAccessor.GetINParameter("@NOP_Start_TimeZone", NOP_Start_TimeZone, System.Data.DbType.String);
                parm[7] = oDBAccessor.GetINParameter("@NOP_End_Date", NOP_End_Date, System.Data.DbType.String);
                parm[8] = oDBAccessor.GetINParameter("@NOP_End_Date_Local", NOP_End_Date_Local, System.Data.DbType.String);
                parm[9] = oDBAccessor.GetINParameter("@NOP_End_Time", NOP_End_Time, System.Data.DbType.String);
                parm[10] = oDBAccessor.GetINParameter("@NOP_End_Time_Local", NOP_End_Time_Local, System.Data.DbType.String);
                parm[11] = oDBAccessor.GetINParameter("@NOP_End_TimeZone", NOP_End_TimeZone, System.Data.DbType.String);
                parm[12] = oDBAccessor.GetINParameter("@Type", Type, System.Data.DbType.String);
                parm[13] = oDBAccessor.GetINParameter("@NOP_End_Day", NOP_End_Day, System.Data.DbType.String);
                parm[14] = oDBAccessor.GetINParameter("@Active", Active, System.Data.DbType.String);
                parm[15] = oDBAccessor.GetINParameter("@EntityID", EntityID, System.Data.DbType.String);
                parm[16] = oDBAccessor.GetINParameter("@UserID", UserID, System.Data.DbType.String);

                parm[17] = oDBAccessor.GetINParameter("@Verify_YN", Verify_YN, System.Data.DbType.String);
                parm[18] = oDBAccessor.GetINParameter("@Verified_At", Verified_At, System.Data.DbType.String);
                parm[19] = oDBAccessor.GetINParameter("@Verified_By", Verified_By, System.Data.DbType.String);

                parm[20] = oDBAccessor.GetINParameter("@Rejected_YN", Rejected_YN, System.Data.DbType.String);
                parm[21] = oDBAccessor.GetINParameter("@Rejected_At", Rejected_At, System.Data.DbType.String);
                parm[22] = oDBAccessor.GetINParameter("@Rejected_By", Rejected_By, System.Data.DbType.String);

                // The UserID value is stored in Created_by, and EntityID is stored in Entity_ID.
                // No Updated_* column is set on insert.
                strSQL.Append("insert into " + PELRORIO_DBN.Instance().CommonDBName + "..NOP_Holiday_Setup (Holiday_Priority,Holiday,NOP_Start_Date,NOP_Start_Date_Local,NOP_Start_Time,NOP_Start_Time_Local,NOP_Start_TimeZone,NOP_End_Date,NOP_End_Date_Local,NOP_End_Time,NOP_End_Time_Local,NOP_End_TimeZone, Type, NOP_End_Day,Active,Entity_ID,Created_by,created_at,Verify_YN,Verified_At,Verified_By,Rejected_YN,Rejected_At,Rejected_By) ");
                // created_at comes from the database's getdate(), so the row records the server's
                // clock, not the caller's.
                strSQL.Append(" values(@Holiday_Priority,@Holiday,@NOP_Start_Date,@NOP_Start_Date_Local,@NOP_Start_Time,@NOP_Start_Time_Local,@NOP_Start_TimeZone,@NOP_End_Date,@NOP_End_Date_Local,@NOP_End_Time,@NOP_End_Time_Local,@NOP_End_TimeZone,@Type,@NOP_End_Day,@Active,@EntityID,@UserID,getdate(),@Verify_YN,@Verified_At,@Verified_By,@Rejected_YN,@Rejected_At,@Rejected_By)");
                // A false result from ExecuteSQL is passed back unchanged. Exceptions from the
                // accessor propagate to the caller.
                if (oDBAccessor.ExecuteSQL(strSQL.ToString(), parm))
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception Excn)
            {
                throw (Excn);
            }
        }

        /// <summary>
        /// Overwrites every editable column of the row matched by Holiday_ID, including the verify
        /// and reject state. Callers must therefore pass the current values of any field they mean
        /// to keep. It returns the bool from ExecuteSQL.
        /// </summary>
        internal bool Update_Data(string Holiday_ID, string Holiday, string Holiday_Priority, string NOP_Start_Date, string NOP_Start_Date_Local, string NOP_Start_Time, string NOP_Start_Time_Local, string NOP_Start_TimeZone, string NOP_End_Date, string NOP_End_Date_Local, string NOP_End_Time, string NOP_End_Time_Local, string NOP_End_TimeZone, string Type, string NOP_End_Day, string Active, string EntityID, string UserID, string Verify_YN, string Verified_At, string Verified_By, string Rejected_YN, string Rejected_At, string Rejected_By)
        {
            try
            {
                oDBAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                // The parameter array is filled in the same order as the arguments. Holiday_ID
                // comes first, and it is used only in the WHERE clause.
                IDbDataParameter[] parm = new IDbDataParameter[24];
                parm[0] = oDBAccessor.GetINParameter("@Holiday_ID", Holiday_ID, System.Data.DbType.String);

                parm[1] = oDBAccessor.GetINParameter("@Holiday", Holiday, System.Data.DbType.String);
                parm[2] = oDBAccessor.GetINParameter("@Holiday_Priority", Holiday_Priority, System.Data.DbType.String);
                parm[3] = oDBAccessor.GetINParameter("@NOP_Start_Date", NOP_Start_Date, System.Data.DbType.String);
                parm[4] = oDBAccessor.GetINParameter("@NOP_Start_Date_Local", NOP_Start_Date_Local, System.Data.DbType.String);
                parm[5] = oDBAccessor.GetINParameter("@NOP_Start_Time", NOP_Start_Time, System.Data.DbType.String);
                parm[6] = oDBAccessor.GetINParameter("@NOP_Start_Time_Local", NOP_Start_Time_Local, System.Data.DbType.String);
                parm[7] = oDBAccessor.GetINParameter("@NOP_Start_TimeZone", NOP_Start_TimeZone, System.Data.DbType.String);
                parm[8] = oDBAccessor.GetINParameter("@NOP_End_Date", NOP_End_Date, System.Data.DbType.String);
                parm[9] = oDBAccessor.GetINParameter("@NOP_End_Date_Local", NOP_End_Date_Local, System.Data.DbType.String);
                parm[10] = oDBAccessor.GetINParameter("@NOP_End_Time", NOP_End_Time, System.Data.DbType.String);
                parm[11] = oDBAccessor.GetINParameter("@NOP_End_Time_Local", NOP_End_Time_Local, System.Data.DbType.String);
                parm[12] = oDBAccessor.GetINParameter("@NOP_End_TimeZone", NOP_End_TimeZone, System.Data.DbType.String);
                parm[13] = oDBAccessor.GetINParameter("@Type", Type, System.Data.DbType.String);
                parm[14] = oDBAccessor.GetINParameter("@NOP_End_Day", NOP_End_Day, System.Data.DbType.String);
                parm[15] = oDBAccessor.GetINParameter("@Active", Active, System.Data.DbType.String);
                parm[16] = oDBAccessor.GetINParameter("@EntityID", EntityID, System.Data.DbType.String);
                parm[17] = oDBAccessor.GetINParameter("@UserID", UserID, System.Data.DbType.String);

                parm[18] = oDBAccessor.GetINParameter("@Verify_YN", Verify_YN, System.Data.DbType.String);
                parm[19] = oDBAccessor.GetINParameter("@Verified_At", Verified_At, System.Data.DbType.String);
                parm[20] = oDBAccessor.GetINParameter("@Verified_By", Verified_By, System.Data.DbType.String);

                parm[21] = oDBAccessor.GetINParameter("@Rejected_YN", Rejected_YN, System.Data.DbType.String);
                parm[22] = oDBAccessor.GetINParameter("@Rejected_At", Rejected_At, System.Data.DbType.String);
                parm[23] = oDBAccessor.GetINParameter("@Rejected_By", Rejected_By, System.Data.DbType.String);
                strSQL = new StringBuilder();
                strSQL.Append("Update " + PELRORIO_DBN.Instance().CommonDBName + "..NOP_Holiday_Setup ");
                strSQL.Append("set ");
                strSQL.Append("Holiday = @Holiday ");
                strSQL.Append(", Holiday_Priority = @Holiday_Priority ");
                strSQL.Append(", NOP_Start_Date = @NOP_Start_Date ");
                strSQL.Append(", NOP_Start_Date_Local = @NOP_Start_Date_Local ");
                strSQL.Append(", NOP_Start_Time = @NOP_Start_Time");
                strSQL.Append(", NOP_Start_Time_Local = @NOP_Start_Time_Local");
                strSQL.Append(", NOP_Start_TimeZone = @NOP_Start_TimeZone ");
                strSQL.Append(", NOP_End_Date = @NOP_End_Date ");
                strSQL.Append(", NOP_End_Date_Local = @NOP_End_Date_Local ");
                strSQL.Append(", NOP_End_Time = @NOP_End_Time");
                strSQL.Append(", NOP_End_Time_Local = @NOP_End_Time_Local");
                strSQL.Append(", NOP_End_TimeZone = @NOP_End_TimeZone ");
                strSQL.Append(", Type = @Type");
                strSQL.Append(", NOP_End_Day = @NOP_End_Day");
                strSQL.Append(", Active = @Active ");
                strSQL.Append(", Entity_ID = @EntityID ");
                strSQL.Append(", Updated_By = @UserID ");
                strSQL.Append(", Updated_At = getdate()");
                strSQL.Append(", Verify_YN = @Verify_YN");
                strSQL.Append(", Rejected_YN = @Rejected_YN");

                // An empty Verified_At writes NULL directly instead of binding the empty string,
                // so a cleared verification leaves no blank date behind. The parameter is still
                // bound but is then unused.
                if (Verified_At != "")
                {
                    strSQL.Append(", Verified_At = @Verified_At");
                }
                else
                {
                    strSQL.Append(", Verified_At = null");
                }
                strSQL.Append(", Verified_By = @Verified_By ");

                // Rejected_At is handled the same way: an empty string writes NULL to the column.
                if (Rejected_At != "")
                {
                    strSQL.Append(", Rejected_At = @Rejected_At");
                }
                else
                {
                    strSQL.Append(", Rejected_At = null");
                }
                strSQL.Append(", Rejected_By = @Rejected_By ");

                // Only the row whose Holiday_ID matches is changed. An ID that matches no row
                // updates nothing.
                strSQL.Append(" where ");
                strSQL.Append("Holiday_ID = @Holiday_ID");

                if (oDBAccessor.ExecuteSQL(strSQL.ToString(), parm))
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception Excn)
            {
                throw (Excn);
            }
        }
        /// <summary>
        /// Sets only Verify_YN, Verified_At and Verified_By on the row with this Holiday_ID, and
        /// leaves every other column, including the reject state, unchanged.
        /// </summary>
        internal bool DB_verify_Data(string Holiday_ID, string Verify_YN, string Verified_At, string Verified_By)
        {
            try
            {
                oDBAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                IDbDataParameter[] parm = new IDbDataParameter[5];
                parm[0] = oDBAccessor.GetINParameter("@Holiday_ID", Holiday_ID, System.Data.DbType.String);

                parm[1] = oDBAccessor.GetINParameter("@Verify_YN", Verify_YN, System.Data.DbType.String);
                parm[2] = oDBAccessor.GetINParameter("@Verified_At", Verified_At, System.Data.DbType.String);
                parm[3] = oDBAccessor.GetINParameter("@Verified_By", Verified_By, System.Data.DbType.String);


                strSQL = new StringBuilder();
                strSQL.Append("Update " + PELRORIO_DBN.Instance().CommonDBName + "..NOP_Holiday_Setup ");
                strSQL.Append("set ");
                // These values are taken as given. Unlike Update_Data, an empty Verified_At is
                // bound as an empty string, not turned into NULL.
                strSQL.Append("Verify_YN = @Verify_YN ");
                strSQL.Append(",Verified_At = @Verified_At ");
                strSQL.Append(",Verified_By = @Verified_By ");
                strSQL.Append(" where ");
                strSQL.Append("Holiday_ID = @Holiday_ID");

                if (oDBAccessor.ExecuteSQL(strSQL.ToString(), parm))
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception Excn)
            {
                throw (Excn);
            }
        }

        /// <summary>
        /// Sets only the three reject columns on the row with this Holiday_ID, mirroring
        /// DB_verify_Data. The verify columns are left as they are.
        /// </summary>
        internal bool DB_Reject_Data(string Holiday_ID, string Rejected_YN, string Rejected_At, string Rejected_By)
        {
            try
            {
                oDBAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                IDbDataParameter[] parm = new IDbDataParameter[5];
                parm[0] = oDBAccessor.GetINParameter("@Holiday_ID", Holiday_ID, System.Data.DbType.String);

                parm[1] = oDBAccessor.GetINParameter("@Rejected_YN", Rejected_YN, System.Data.DbType.String);
                parm[2] = oDBAccessor.GetINParameter("@Rejected_At", Rejected_At, System.Data.DbType.String);
                parm[3] = oDBAccessor.GetINParameter("@Rejected_By", Rejected_By, System.Data.DbType.String);
                

                strSQL = new StringBuilder();
                strSQL.Append("Update " + PELRORIO_DBN.Instance().CommonDBName + "..NOP_Holiday_Setup ");
                strSQL.Append("set ");
                // An empty Rejected_At is bound as an empty string here, not written as NULL as in
                // Update_Data.
                strSQL.Append("Rejected_YN = @Rejected_YN ");
                strSQL.Append(",Rejected_At = @Rejected_At ");
                strSQL.Append(",Rejected_By = @Rejected_By ");

                strSQL.Append(" where ");
                strSQL.Append("Holiday_ID = @Holiday_ID");

                if (oDBAccessor.ExecuteSQL(strSQL.ToString(), parm))
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception Excn)
            {
                throw (Excn);
            }
        }
        /// <summary>
        /// Builds an audit report from NOP_Holiday_Setup_log for one entity. It can filter by the
        /// user who made the change, by a date range, and by which kinds of change to include. It
        /// returns null when no rows match.
        /// </summary>
        internal DataTable DB_NOP_Holiday_Setup_Rpt(long I_lngEntity, string I_strLogin, string I_From_Date, string I_To_Date, bool I_blnDateFlag, bool I_blnInsertFlag, bool I_blnDeleteFlag, bool I_blnUpdateOldFlag, bool I_blnUpdateNewFlag)
        {
            string strSQL = null;
            string strTemp = null;
            string strEntity = null;
            string strInsertFlag = null;
            string strUpdateFlag = null;
            string strDeleteFlag = null;
            string strRInsertFlag = null;
            string strRUpdateFlag = null;
            string strRDeleteFlag = null;
            string strOldFlag = null;
            string strNewFlag = null;
            string strROldFlag = null;
            string strRNewFlag = null;
            DataTable dtbl_Data_Detail = null;
            IDbDataParameter[] parm = new IDbDataParameter[14];
            try
            {
                oDBAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                if (oDBAccessor == null)
                {
                    oDBAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                // The login "All" drops the user filter. Any other value, including an empty
                // string, filters on AuditActionBy equal to that value.
                if (I_strLogin == "All")
                {
                    strEntity = "";
                }
                else
                {
                    strEntity = " AND  AuditActionBy = @I_strLogin";
                }
                // IUDType is concatenated with Old_New_Flag, so each log row yields a two-letter
                // code. 'IN' is an insert's new image, 'DO' a delete's old image, and 'UO' and
                // 'UN' the two images of an update.
                strTemp = " AND IUDType + Old_New_Flag in  (' ', ";

                if (I_blnInsertFlag)
                {
                    strTemp += "'IN',";
                }
                if (I_blnDeleteFlag)
                {
                    strTemp += "'DO',";
                }
                if (I_blnUpdateOldFlag)
                {
                    strTemp += "'UO',";
                }
                if (I_blnUpdateNewFlag)
                {
                    strTemp += "'UN',";
                }
                // The list is bracketed by ' ' entries, so the trailing comma always has a value
                // after it. With the insert and update-new flags set, the list reads (' ',
                // 'IN','UN', ' '). With no flags set, it holds only ' ' and matches no code.
                strTemp += " ' ') ";

                // These letters are the codes stored in IUDType. They are bound as parameters to
                // the CASE below rather than written into the SQL.
                strInsertFlag = "I";
                strUpdateFlag = "U";
                strDeleteFlag = "D";

                strRInsertFlag = "Insert";
                strRUpdateFlag = "Update";
                strRDeleteFlag = "Delete";

                strOldFlag = "O";
                strNewFlag = "N";

                strROldFlag = "Old";
                strRNewFlag = "New";
                strSQL = "";
                strSQL += "SELECT AuditID,SequenceId ,IUDType,Holiday_ID,Holiday_Priority,Holiday, NOP_Start_Time, NOP_Start_TimeZone,NOP_End_Day, NOP_End_Time,NOP_End_TimeZone,Type ,Active,\tUpdated_By\t,Entity_ID\t,Verify_YN,\t Verified_By,Rejected_YN,Rejected_By,Created_By,";

                strSQL += " Action = CASE iudtype";
                strSQL += " WHEN @strInsertFlag THEN @strRInsertFlag ";
                strSQL += " WHEN @strUpdateFlag  THEN @strRUpdateFlag ";
                strSQL += " WHEN @strDeleteFlag  THEN @strRDeleteFlag  END, ";
                strSQL += " AuditIp,";
                // The report column keeps the name Old_New_Flag but shows Old or New instead of O
                // or N.
                strSQL += " Old_New_Flag = CASE old_new_flag ";
                strSQL += " WHEN @strOldFlag THEN @strROldFlag";
                strSQL += " WHEN @strNewFlag  THEN @strRNewFlag END, ";

                // The timestamp becomes text. The date part comes from style 13 with spaces
                // replaced by hyphens, the time part is cut from the style 109 text, and the last
                // two characters of that text supply the AM/PM suffix.
                strSQL += "  Created_At= Replace(CONVERT(Varchar(11) ,Created_At,13),' ', '-') + ' ' +   Left(Right(CONVERT(nVarchar ,Created_At,109),14),8) +' '+ Right(Right(CONVERT(nVarchar ,Created_At,109),8),2),";
                // Style 106 gives a day, month-name and year date. Replacing spaces with hyphens
                // joins the three parts with dashes.
                strSQL += " NOP_Start_Date= Replace(CONVERT(VARCHAR(11),NOP_Start_Date,106), ' ','-'),";
                strSQL += " NOP_End_Date= Replace(CONVERT(VARCHAR(11),NOP_End_Date,106), ' ','-'),";
                strSQL += " Updated_At= Replace(CONVERT(Varchar(11) ,Updated_At,13),' ', '-') + ' ' +   Left(Right(CONVERT(nVarchar ,Updated_At,109),14),8) +' '+ Right(Right(CONVERT(nVarchar ,Updated_At,109),8),2),";
                strSQL += " Verified_At= Replace(CONVERT(Varchar(11) ,Verified_At,13),' ', '-') + ' ' +   Left(Right(CONVERT(nVarchar ,Verified_At,109),14),8) +' '+ Right(Right(CONVERT(nVarchar ,Verified_At,109),8),2),";
                strSQL += " Rejected_At= Replace(CONVERT(Varchar(11) ,Rejected_At,13),' ', '-') + ' ' +   Left(Right(CONVERT(nVarchar ,Rejected_At,109),14),8) +' '+ Right(Right(CONVERT(nVarchar ,Rejected_At,109),8),2),";
                strSQL += " AuditActionAt = Replace(CONVERT(Varchar(11) ,AuditActionAt,13),' ', '-') + ' ' +   Left(Right(CONVERT(nVarchar ,AuditActionAt,109),14),8) +' '+ Right(Right(CONVERT(nVarchar ,AuditActionAt,109),8),2),";
                strSQL += " AuditActionBy";

                // The value returned by DB_Com_Methods.WNLC() is placed directly after the table
                // name, before the WHERE clause.
                strSQL = strSQL + " FROM " + PELRORIO_DBN.Instance().CommonDBName + "..NOP_Holiday_Setup_log " + DB_Com_Methods.WNLC();

                strSQL += " WHERE Entity_ID = @I_lngEntity";
                // When I_blnDateFlag is false, both dates are still bound but the query has no
                // date condition.
                if (I_blnDateFlag)
                {
                    strSQL += " AND";
                    // The first 11 characters of the action time's text form drop the time of day,
                    // and BETWEEN includes both ends. A range from the 1st to the 10th therefore
                    // keeps actions made at any hour on the 10th.
                    strSQL += " CONVERT(SMALLDATETIME,LEFT(AuditActionAt,11)) BETWEEN CONVERT(smalldatetime,@I_From_Date ,106) AND CONVERT(smalldatetime,@I_To_Date ,106)";
                }

                // The change-kind list and the optional user filter are appended after the date
                // condition, in that order, and before the ORDER BY.
                strSQL += strTemp;
                strSQL += strEntity;
                strSQL += " ORDER BY AuditActionAt,SequenceId,AuditId,Old_New_Flag desc  ";

                // All fourteen parameters are bound on every call, including those for filters
                // that were left out of the SQL.
                parm[0] = oDBAccessor.GetINParameter("@strInsertFlag", strInsertFlag.ToString(), System.Data.DbType.String);
                parm[1] = oDBAccessor.GetINParameter("@strUpdateFlag", strUpdateFlag.ToString(), System.Data.DbType.String);
                parm[2] = oDBAccessor.GetINParameter("@strDeleteFlag", strDeleteFlag.ToString(), System.Data.DbType.String);

                parm[3] = oDBAccessor.GetINParameter("@strRInsertFlag", strRInsertFlag.ToString(), System.Data.DbType.String);
                parm[4] = oDBAccessor.GetINParameter("@strRUpdateFlag", strRUpdateFlag.ToString(), System.Data.DbType.String);
                parm[5] = oDBAccessor.GetINParameter("@strRDeleteFlag", strRDeleteFlag.ToString(), System.Data.DbType.String);

                parm[6] = oDBAccessor.GetINParameter("@strOldFlag", strOldFlag.ToString(), System.Data.DbType.String);
                parm[7] = oDBAccessor.GetINParameter("@strNewFlag", strNewFlag.ToString(), System.Data.DbType.String);
                parm[8] = oDBAccessor.GetINParameter("@strROldFlag", strROldFlag.ToString(), System.Data.DbType.String);
                parm[9] = oDBAccessor.GetINParameter("@strRNewFlag", strRNewFlag.ToString(), System.Data.DbType.String);

                parm[10] = oDBAccessor.GetINParameter("@I_From_Date", I_From_Date.ToString(), System.Data.DbType.String);
                parm[11] = oDBAccessor.GetINParameter("@I_To_Date", I_To_Date.ToString(), System.Data.DbType.String);
                parm[12] = oDBAccessor.GetINParameter("@I_strLogin", I_strLogin.ToString(), System.Data.DbType.String);
                // The entity number is bound as a string, so the database converts it when
                // comparing with Entity_ID.
                parm[13] = oDBAccessor.GetINParameter("@I_lngEntity", I_lngEntity.ToString(), System.Data.DbType.String);
                dtbl_Data_Detail = oDBAccessor.GetDataTable(strSQL, parm);
                // An empty result becomes null, so callers must check for null before reading
                // rows.
                if (dtbl_Data_Detail.Rows.Count != 0)
                {
                    return dtbl_Data_Detail;
                }

                else
                    return null;
            }
            catch (Exception replaceExn7)
            {
                // Callers receive a plain Exception. Its message is the method name followed
                // directly by the original message, with no separator, and only that message text
                // is kept from the original exception.
                throw new Exception("Exception During DB_NOP_Holiday_Setup_Rpt" + replaceExn7.Message);
            }
            finally
            {
                strSQL = null;
                strTemp = null;
                strEntity = null;
                strInsertFlag = null;
                strUpdateFlag = null;
                strDeleteFlag = null;
                strRInsertFlag = null;
                strRUpdateFlag = null;
                strRDeleteFlag = null;
                strOldFlag = null;
                strNewFlag = null;
                strROldFlag = null;
                strRNewFlag = null;
            }
        }
        /// <summary>
        /// Returns all pending rows of the three known kinds together, highest priority first. A
        /// row is pending when neither verified nor rejected, by the same test as checker mode. It
        /// returns null when there are none.
        /// </summary>
        internal DataTable DB_GetAllHolidayTypes()
        {
            DataTable dt = new DataTable();
            oDBAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            try
            {
                strSQL = new StringBuilder();
                oDBAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                strSQL.AppendLine("select Holiday_ID, Holiday,Holiday_Priority, NOP_Start_Date, CONVERT(varchar(15),CAST(NOP_Start_Time AS TIME),100)  As NOP_Start_Time, NOP_Start_TimeZone,NOP_End_Date, CONVERT(varchar(15),CAST(NOP_End_Time AS TIME),100)  As NOP_End_Time, NOP_End_TimeZone, Type,NOP_End_Day,Active, Updated_At, Updated_By,Verify_YN,Verified_At,Verified_By,Rejected_YN,Rejected_At,Rejected_By from ");
                // Rows whose Holiday is not one of the three listed kinds are never returned, even
                // if they are pending.
                strSQL.AppendLine(PELRORIO_DBN.Instance().CommonDBName + "..NOP_Holiday_Setup  where Holiday in ('Date','Day of Week','Weekend')  AND (Verify_YN = 'N' OR Verify_YN is null)  and (Rejected_YN ='N'  OR Rejected_YN is null) order by Holiday_Priority desc");

                dt = oDBAccessor.GetDataTable(strSQL.ToString());
                // As in the other filtered lookups, no rows gives null rather than an empty table.
                if (dt.Rows.Count != 0)
                {
                    return dt;
                }
                else
                    return null;
            }
            catch (Exception replaceExn3)
            {
                throw (replaceExn3);
            }
            finally
            {
                // The shared buffer and accessor are cleared after the call, as in the 'Date'
                // lookup. The next method creates its own again before using them.
                strSQL = null;
                oDBAccessor = null;
            }
        }
    }
}
