/*
 * Reads and writes rows of the Task_Schedule table in the common database, converting between
 * Fill_TaskScheduleDTO arrays and DataTables. Each database method lazily gets an accessor from
 * PELRORIO_DB_FACTORY into the shared oDBAccess field. DBFill_TaskSchedule, DBInserTaskSchedule,
 * DBDeleteTaskSchedule and CheckDuplicate set that field back to null in their finally blocks, so
 * the next call builds a fresh accessor, while DB_Chk_Task_Name_Exists and DBUpdateTaskSchedule
 * leave it in place. DBInserTaskSchedule picks INSERT or UPDATE per row by probing Task_Id,
 * whereas DBUpdateTaskSchedule updates just the first row. Weekmask values of one to six
 * characters are padded with trailing N's to seven, inline on insert and through ReturnweekMask on
 * both update paths.
 */
using System;
using System.Text;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using PelroRio.SVCLib.Core.DB;
using PelroRio.SVCLib.Core.Com;
using PelroRio.NDLib.Core.Com;
using PelroRio.NDLib.Core.ExtendedMethods;
using Task = System.Threading.Tasks.Task;

namespace PelroRio.Services.TaskSchedule.DB_Provider
{
    /// <summary>
    /// Data access for the Task_Schedule table: list, name lookup, insert-or-update, delete and
    /// duplicate-name check. Each public step wraps any failure in PelroRioServiceException.
    /// </summary>
    internal class clsTaskScheduleDB
    {
        /// <summary>
        /// Shared accessor for the common database, created on first use. Because four methods
        /// clear it when they finish, it does not persist across those calls.
        /// </summary>
        private IFINIQDBAccess oDBAccess = null;


        /// <summary>
        /// Returns the Task_Schedule rows ordered by Task_Id as DTOs, with a computed serial number
        /// and a constant Click flag added to each.
        /// </summary>
        internal Fill_TaskScheduleDTO[] DBFill_TaskSchedule()
        {
            StringBuilder oSQLString = null;
            DataTable oDT = new DataTable("Dummy");
            try
            {
                oSQLString = new StringBuilder();
                // The factory is asked only when no earlier call left an accessor in place. The
                // same check opens each database method here.
                if (oDBAccess == null)
                    oDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                // When the table is absent, no query runs and oDT stays the column-less Dummy
                // table, which is what ToList then receives.
                if (oDBAccess.IsTableExists("Task_Schedule".Trim()))
                {
                    // Sr_No is a running number, computed by a correlated count of the rows whose
                    // Task_Id is at or below the current one. With Task_Ids 3, 7 and 9 the rows
                    // get 1, 2 and 3. It is recomputed on every read, so deleted ids leave no
                    // gaps.
                    oSQLString.Append("SELECT (select count(*) from task_schedule  counter WITH(NOLOCK) where counter.Task_Id <= task_schedule.Task_Id)  as Sr_No,");
                    // Click is a false bit in every row. The aliases here and below rename
                    // Exe_path to Source_Exe_Path, Task_Misc1 to Command_Line_Parameters and
                    // Task_Misc2 to Target_Exe_Path, the names the write methods read back from
                    // the DTO table.
                    oSQLString.Append("cast(0 as bit) as Click, Task_Id, Task_Name as [Task_Name], Exe_path as [Source_Exe_Path],");
                    oSQLString.Append("Start_Time as [Start_Time], End_Time as [End_Time], Weekmask, Frequency_Seconds as [Frequency_Seconds], Maximum_Instances as [Maximum_Instances],");
                    oSQLString.Append("Force_Restart_YN as [Force_Restart_YN], Force_Kill_YN as [Force_Kill_YN],EOD_Kill_YN as [EOD_Kill_YN], Task_Misc1 as [Command_Line_Parameters], Task_Misc2 as [Target_Exe_Path],");
                    oSQLString.Append("Task_Misc3, Task_Misc4, Task_Misc5, Created_By as [Created_By], Created_At as [Created_At]");
                    oSQLString.Append(" from Task_Schedule With (Nolock)");
                    // Ordering by Task_Id makes Sr_No rise from 1 down the result.
                    oSQLString.Append(" order by Task_id");
                    oDT = oDBAccess.GetDataTable(oSQLString.ToString());
                }


                List<Fill_TaskScheduleDTO> Exelst = null;
                // The column names produced by the aliases above are what ToList receives when it
                // builds the DTOs.
                Exelst = oDT.ToList<Fill_TaskScheduleDTO>();
                return Exelst.ToArray();




            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
            finally
            {

                // Clearing oDBAccess here means the next call on this instance asks the factory
                // for a new accessor.
                oDT = null;
                oDBAccess = null;
                oSQLString = null;


            }
        }

        /// <summary>
        /// Finds rows whose Task_Name equals the given name as the database compares strings. Each
        /// returned DTO is filled only from Task_Name and task_id.
        /// </summary>
        internal Fill_TaskScheduleDTO[] DB_Chk_Task_Name_Exists(string strTaskName)
        {


            DataTable oDT = new DataTable("Dummy");
            try
            {

                StringBuilder oSQLString = new StringBuilder();

                if (oDBAccess == null)
                    oDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                if (oDBAccess.IsTableExists("Task_Schedule".Trim()))
                {
                    IDbDataParameter[] oParams = new IDbDataParameter[1];
                    oSQLString.Append("select Task_Name,task_id from Task_Schedule where Task_Name=@Task_Name");
                    // A null name is sent as an empty string. Because the name travels as a
                    // parameter, quotes in it are matched as text rather than read as SQL.
                    oParams[0] = oDBAccess.GetINParameter("@Task_Name", strTaskName ?? string.Empty, DbType.String);
                    oDT = oDBAccess.GetDataTable(oSQLString.ToString(), oParams);
                }


                List<Fill_TaskScheduleDTO> Exelst = null;
                Exelst = oDT.ToList<Fill_TaskScheduleDTO>();
                return Exelst.ToArray();

            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                // Only oDT is cleared, so the accessor stays on the field for later calls.
                oDT = null;

            }
        }

        /// <summary>
        /// Writes each DTO as its own statement: a row whose Task_Id is not found is inserted, and
        /// an existing row is updated. The return value comes only from the last statement run. It
        /// is false when the converted table has no rows, because the loop never executes.
        /// </summary>
        internal bool DBInserTaskSchedule(Fill_TaskScheduleDTO[] arrayobj, string DBFlag)
        {
            StringBuilder oSQLString = null;
            bool IsInsert = false;
            StringBuilder sb_Chk_Query = null;
            DataTable oDT = new DataTable("Dummy");
            DataTable dtTaskSchedule = new DataTable("TaskSchedule");
            try
            {
                oSQLString = new StringBuilder();
                // Convert array object into data table
                dtTaskSchedule = arrayobj.ToDataTable();
                if (oDBAccess == null)
                    oDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                // This array is allocated once and overwritten for every inserted row; the update
                // branch builds its own array per row.
                IDbDataParameter[] oParams = new IDbDataParameter[14];
                foreach (DataRow dr in dtTaskSchedule.Rows)
                {
                    oSQLString.Clear();
                    IDbDataParameter[] oParams_Chk = new IDbDataParameter[1];
                    sb_Chk_Query = new StringBuilder();
                    // Existence is probed by Task_Id alone in the database named by PELRORIO_DBN.
                    // The NOLOCK hint lets the probe read without waiting on other writers' locks.
                    sb_Chk_Query.AppendLine("Select Task_Id from " + PELRORIO_DBN.Instance().CommonDBName + "..Task_Schedule with(NOLOCK) ");
                    sb_Chk_Query.AppendLine("where Task_Id=@Task_Id");
                    oParams_Chk[0] = oDBAccess.GetINParameter("@Task_Id", dr.GetRecordValue("Task_Id").ToString(), DbType.String);
                    DataTable dt_Chk = oDBAccess.GetDataTable(sb_Chk_Query.ToString(), oParams_Chk);
                    // No row with this Task_Id means insert; otherwise the else branch updates the
                    // row.
                    if (dt_Chk.Rows.Count == 0)
                    {
                        oSQLString.AppendLine("insert into Task_Schedule WITH(ROWLOCK) (");
                        oSQLString.AppendLine("");
                        // When Task_Id is not an identity column, the statement must supply it. It
                        // is then listed first and bound to @Task_Id, or to '' when the value is
                        // DBNull. With an identity column, the database assigns the id and the
                        // column is left out of both lists.
                        if (!oDBAccess.IsIdentitySet("Task_Schedule", "Task_Id"))
                        {
                            oSQLString.Append("Task_Id,");


                            oSQLString.Append("Task_Name, Exe_path, Start_Time, End_Time, ");
                            oSQLString.Append("Weekmask, Frequency_Seconds, Maximum_Instances,Force_Restart_YN,Force_Kill_YN,EOD_Kill_YN,Task_Misc2,Task_Misc1,");
                            oSQLString.Append("Created_By,Created_At)");

                            oSQLString.Append("values(");
                            if (!Convert.IsDBNull(dr.GetRecordValue("Task_Id")))
                            {
                                oSQLString.Append("@Task_Id,");
                            }
                            else
                            {
                                oSQLString.Append("'',");
                            }
                        }
                        else
                        {

                            oSQLString.Append("Task_Name, Exe_path, Start_Time, End_Time, ");
                            oSQLString.Append("Weekmask, Frequency_Seconds, Maximum_Instances,Force_Restart_YN,Force_Kill_YN,EOD_Kill_YN,Task_Misc2,Task_Misc1,");
                            oSQLString.Append("Created_By,Created_At)");

                            oSQLString.Append("values(");
                        }




                        // Each nullable field follows one pattern: a non-DBNull value is bound
                        // through its named parameter, and DBNull is written as the literal ''.
                        // This keeps the value list the same length and order as the column list.
                        if (!Convert.IsDBNull(dr.GetRecordValue("Task_Name")))
                        {
                            oSQLString.Append("@Task_Name,");
                        }
                        else
                        {
                            oSQLString.Append("'',");
                        }
                        if (!Convert.IsDBNull(dr.GetRecordValue("Source_Exe_Path")))
                        {
                            oSQLString.Append("@Source_Exe_Path,");
                        }
                        else
                        {
                            oSQLString.Append("'',");
                        }
                        if (!Convert.IsDBNull(dr.GetRecordValue("Start_Time")))
                        {
                            oSQLString.Append("@Start_Time,");
                        }
                        else
                        {
                            oSQLString.Append("'',");
                        }


                        if (!Convert.IsDBNull(dr.GetRecordValue("End_Time")))
                        {
                            oSQLString.Append("@End_Time,");
                        }
                        else
                        {
                            oSQLString.Append("'',");
                        }


                        string strweekmask = string.Empty;
                        int weekmask_len = 0;
                        weekmask_len = Convert.ToString(dr.GetRecordValue("Weekmask")).Length;
                        // A mask of one to six characters gets N's appended through strweekmask,
                        // which is added to the parameter below, to reach seven characters. For
                        // example, the three characters YNY get NNNN and are stored as YNYNNNN.
                        if (!Convert.IsDBNull(dr.GetRecordValue("Weekmask")))
                        {
                            if (Convert.ToString(dr.GetRecordValue("Weekmask")).Length < 7)
                            {
                                switch (Convert.ToString(dr.GetRecordValue("Weekmask")).Length)
                                {
                                    case 0:
                                        // An empty mask leaves strweekmask empty, so an empty
                                        // string is stored.
                                        oSQLString.Append("@Weekmask ,");
                                        break;
                                    case 1:
                                        strweekmask = "NNNNNN";
                                        oSQLString.Append("@Weekmask ,");
                                        break;
                                    case 2:
                                        strweekmask = "NNNNN";
                                        oSQLString.Append("@Weekmask ,");

                                        break;
                                    case 3:
                                        strweekmask = "NNNN";
                                        oSQLString.Append("@Weekmask ,");
                                        break;
                                    case 4:
                                        strweekmask = "NNN";
                                        oSQLString.Append("@Weekmask ,");
                                        break;
                                    case 5:
                                        strweekmask = "NN";
                                        oSQLString.Append("@Weekmask ,");
                                        break;
                                    case 6:
                                        strweekmask = "N";
                                        oSQLString.Append("@Weekmask ,");
                                        break;
                                }

                            }
                            else
                            {

                                // Seven or more characters go in unchanged; longer values are not
                                // cut down here.
                                oSQLString.Append("@Weekmask ,");

                            }
                        }
                        else
                        {
                            oSQLString.Append("'',");
                        }
                        if (!Convert.IsDBNull(dr.GetRecordValue("Frequency_Seconds")))
                        {
                            oSQLString.Append("@Frequency_Seconds,");
                        }
                        else
                        {
                            oSQLString.Append("'',");
                        }
                        if (!Convert.IsDBNull(dr.GetRecordValue("Maximum_Instances")))
                        {
                            oSQLString.Append("@Maximum_Instances,");
                        }
                        else
                        {
                            oSQLString.Append("'',");
                        }
                        if (!Convert.IsDBNull(dr.GetRecordValue("Force_Restart_YN")))
                        {
                            oSQLString.Append("@Force_Restart_YN,");
                        }
                        else
                        {
                            oSQLString.Append("'',");
                        }
                        if (!Convert.IsDBNull(dr.GetRecordValue("Force_Kill_YN")))
                        {
                            oSQLString.Append("@Force_Kill_YN,");
                        }
                        else
                        {
                            oSQLString.Append("'',");
                        }
                        if (!Convert.IsDBNull(dr.GetRecordValue("EOD_Kill_YN")))
                        {
                            oSQLString.Append("@EOD_Kill_YN,");
                        }
                        else
                        {
                            oSQLString.Append("'',");
                        }
                        if (!Convert.IsDBNull(dr.GetRecordValue("Target_Exe_Path")))
                        {
                            oSQLString.Append("@Target_Exe_Path,");
                        }
                        else
                        {
                            oSQLString.Append("'',");
                        }
                        if (!Convert.IsDBNull(dr.GetRecordValue("Command_Line_Parameters")))
                        {
                            oSQLString.Append("@Command_Line_Parameters,");
                        }
                        else
                        {
                            oSQLString.Append("'',");
                        }
                        if (!Convert.IsDBNull(dr.GetRecordValue("Created_By")))
                        {
                            oSQLString.Append("@Created_By,");
                        }
                        else
                        {
                            oSQLString.Append("'',");
                        }
                        // Created_At is not bound as a parameter. The local DateTime.Now,
                        // formatted by Core_Date.PelroRioDateTime, is embedded as a quoted
                        // literal, so that text has to be a form the database can read as a date.
                        DateTime serverdatetime = oDBAccess.GetServerDateTime();
                        if (!Convert.IsDBNull(oDBAccess.GetServerDateTime()))
                        {
                            oSQLString.Append("'" + Core_Date.PelroRioDateTime(DateTime.Now).ToString() + "');");
                        }

                        else
                        {
                            oSQLString.Append("'');");
                        }
                        // Values are bound for every field no matter which placeholders the text
                        // contains, so the same fourteen slots are filled on every row.
                        oParams[0] = oDBAccess.GetINParameter("@Task_Id", dr.GetRecordValue("Task_Id").ToString(), System.Data.DbType.String);
                        oParams[1] = oDBAccess.GetINParameter("@Task_Name", dr.GetRecordValue("Task_Name").ToString(), System.Data.DbType.String);
                        oParams[2] = oDBAccess.GetINParameter("@Source_Exe_Path", dr.GetRecordValue("Source_Exe_Path").ToString(), System.Data.DbType.String);
                        oParams[3] = oDBAccess.GetINParameter("@Start_Time", dr.GetRecordValue("Start_Time").ToString(), System.Data.DbType.String);
                        oParams[4] = oDBAccess.GetINParameter("@End_Time", dr.GetRecordValue("End_Time").ToString(), System.Data.DbType.String);
                        // This repeats the length test above, so the padding is appended exactly
                        // when the switch ran. For DBNull, Convert.ToString gives an empty string,
                        // strweekmask stays empty, and nothing is added.
                        if (Convert.ToString(dr.GetRecordValue("Weekmask")).Length < 7)
                            oParams[5] = oDBAccess.GetINParameter("@Weekmask", dr.GetRecordValue("Weekmask").ToString() + strweekmask, System.Data.DbType.String);
                        else
                            oParams[5] = oDBAccess.GetINParameter("@Weekmask", dr.GetRecordValue("Weekmask").ToString(), System.Data.DbType.String);
                        oParams[6] = oDBAccess.GetINParameter("@Frequency_Seconds", dr.GetRecordValue("Frequency_Seconds").ToString(), System.Data.DbType.String);
                        oParams[7] = oDBAccess.GetINParameter("@Maximum_Instances", dr.GetRecordValue("Maximum_Instances").ToString(), System.Data.DbType.String);
                        oParams[8] = oDBAccess.GetINParameter("@Force_Restart_YN", dr.GetRecordValue("Force_Restart_YN").ToString(), System.Data.DbType.String);
                        oParams[9] = oDBAccess.GetINParameter("@Force_Kill_YN", dr.GetRecordValue("Force_Kill_YN").ToString(), System.Data.DbType.String);
                        oParams[10] = oDBAccess.GetINParameter("@EOD_Kill_YN", dr.GetRecordValue("EOD_Kill_YN").ToString(), System.Data.DbType.String);
                        oParams[11] = oDBAccess.GetINParameter("@Target_Exe_Path", dr.GetRecordValue("Target_Exe_Path").ToString(), System.Data.DbType.String);
                        oParams[12] = oDBAccess.GetINParameter("@Command_Line_Parameters", dr.GetRecordValue("Command_Line_Parameters").ToString(), System.Data.DbType.String);
                        oParams[13] = oDBAccess.GetINParameter("@Created_By", dr.GetRecordValue("Created_By").ToString(), System.Data.DbType.String);


                        // IsInsert is overwritten on every row, so after the loop it reflects only
                        // the last statement.
                        IsInsert = oDBAccess.ExecuteSQL(oSQLString.ToString(), oParams);
                    }
                    else
                    {


                        DateTime dttmSrvr = DateTime.UtcNow;
                        string strdttmSRVR = dttmSrvr.ToString("dd-MMM-yyyy HH:mm:ss");
                        // The update rewrites every editable column, Created_By included, but
                        // leaves Created_At untouched.
                        oSQLString.AppendLine("Update ").Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..Task_Schedule WITH(ROWLOCK) Set");
                        oSQLString.Append("Task_Name = @Task_Name ,");
                        oSQLString.Append("Exe_path = @Source_Exe_Path ,");
                        oSQLString.Append("Start_Time = @Start_Time ,");
                        oSQLString.Append("End_Time= @End_Time ,");
                        oSQLString.Append("Weekmask= @Weekmask ,");
                        oSQLString.Append("Frequency_Seconds = @Frequency_Seconds ,");
                        oSQLString.Append("Maximum_Instances = @Maximum_Instances ,");
                        oSQLString.Append("Force_Restart_YN = @Force_Restart_YN ,");
                        oSQLString.Append("Force_Kill_YN = @Force_Kill_YN ,");
                        oSQLString.Append("Eod_Kill_YN = @EOD_Kill_YN ,");
                        oSQLString.Append("Task_Misc1 = @Command_Line_Parameters ,");
                        oSQLString.Append("Task_Misc2 = @Target_Exe_Path ,");
                        oSQLString.Append("Created_By= @Created_By ");
                        oSQLString.AppendLine("Where Task_Id = @Task_Id");
                        IDbDataParameter[] DBParams = new IDbDataParameter[14];
                        DBParams[0] = oDBAccess.GetINParameter("@Task_Id", dr.GetRecordValue("Task_Id").ToString(), System.Data.DbType.String);
                        DBParams[1] = oDBAccess.GetINParameter("@Task_Name", dr.GetRecordValue("Task_Name").ToString(), System.Data.DbType.String);
                        DBParams[2] = oDBAccess.GetINParameter("@Source_Exe_Path", dr.GetRecordValue("Source_Exe_Path").ToString(), System.Data.DbType.String);
                        DBParams[3] = oDBAccess.GetINParameter("@Start_Time", dr.GetRecordValue("Start_Time").ToString(), System.Data.DbType.String);
                        DBParams[4] = oDBAccess.GetINParameter("@End_Time", dr.GetRecordValue("End_Time").ToString(), System.Data.DbType.String);
                        // ReturnweekMask pads the same way as the inline switch in the insert
                        // branch, so both paths store, for example, YY as YYNNNNN.
                        DBParams[5] = oDBAccess.GetINParameter("@Weekmask", ReturnweekMask(dr.GetRecordValue("Weekmask").ToString()), System.Data.DbType.String);
                        DBParams[6] = oDBAccess.GetINParameter("@Frequency_Seconds", dr.GetRecordValue("Frequency_Seconds").ToString(), System.Data.DbType.String);
                        DBParams[7] = oDBAccess.GetINParameter("@Maximum_Instances", dr.GetRecordValue("Maximum_Instances").ToString(), System.Data.DbType.String);
                        DBParams[8] = oDBAccess.GetINParameter("@Force_Restart_YN", dr.GetRecordValue("Force_Restart_YN").ToString(), System.Data.DbType.String);
                        DBParams[9] = oDBAccess.GetINParameter("@Force_Kill_YN", dr.GetRecordValue("Force_Kill_YN").ToString(), System.Data.DbType.String);
                        DBParams[10] = oDBAccess.GetINParameter("@EOD_Kill_YN", dr.GetRecordValue("EOD_Kill_YN").ToString(), System.Data.DbType.String);
                        DBParams[11] = oDBAccess.GetINParameter("@Target_Exe_Path", dr.GetRecordValue("Target_Exe_Path").ToString(), System.Data.DbType.String);
                        DBParams[12] = oDBAccess.GetINParameter("@Command_Line_Parameters", dr.GetRecordValue("Command_Line_Parameters").ToString(), System.Data.DbType.String);
                        DBParams[13] = oDBAccess.GetINParameter("@Created_By", dr.GetRecordValue("Created_By").ToString(), System.Data.DbType.String);


                        IsInsert = oDBAccess.ExecuteSQL(oSQLString.ToString(), DBParams);
                    }
                }

                if (IsInsert == true)
                {
                    return true;
                }
                return false;
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
            finally
            {

                oDT = null;
                dtTaskSchedule = null;
                oDBAccess = null;
                oSQLString = null;
                sb_Chk_Query = null;
            }
        }

        /// <summary>
        /// Deletes every row whose Task_Id appears in the comma-separated delTaskID; for example,
        /// "4,9" removes Task_Ids 4 and 9. ExecuteSQL's boolean is returned as is.
        /// </summary>
        internal bool DBDeleteTaskSchedule(string delTaskID)
        {
            bool isDelete = false;
            StringBuilder oSQLString = null;
            try
            {
                IDbDataParameter[] DbParams = new IDbDataParameter[1];
                oSQLString = new StringBuilder();
                if (oDBAccess == null)
                    oDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                oSQLString.Append("delete from " + PELRORIO_DBN.Instance().CommonDBName + "..Task_Schedule WITH(ROWLOCK) ");
                // The Split function's database is written into the text, while the target table's
                // database comes from PELRORIO_DBN. Both must be reachable over the same
                // connection. The function's data column supplies one id per comma-separated
                // piece.
                oSQLString.AppendLine(" Where Task_Id in (select data from [PelroRio_Common].[dbo].[Split] (@delTaskID, ',')) ");

                DbParams[0] = oDBAccess.GetINParameter("@delTaskID", delTaskID, System.Data.DbType.String);

                isDelete = oDBAccess.ExecuteSQL(oSQLString.ToString(), DbParams);

                if (isDelete == true)
                {

                    return true;
                }
                else
                    return false;
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
            finally
            {

                oSQLString = null;
                oDBAccess = null;
            }
        }

        /// <summary>
        /// Updates a single row, taken from the first DTO; any further elements are ignored. An
        /// empty array makes Rows[0] throw, and that reaches the caller as
        /// PelroRioServiceException. This method binds SqlClient parameters directly instead of
        /// using GetINParameter.
        /// </summary>
        internal bool DBUpdateTaskSchedule(Fill_TaskScheduleDTO[] arrayobj)
        {

            DataTable oDT = new DataTable("Dummy");
            DataTable dtTaskSchedule = new DataTable("TaskSchedule");
            try
            {

                // For DB Parameters
                IDbDataParameter[] Params = new IDbDataParameter[15];
                bool Result = false;

                StringBuilder oSqlCmd = new StringBuilder();
                //Convert Array object into Data table
                dtTaskSchedule = arrayobj.ToDataTable();
                // Only this first row feeds the parameters below.
                DataRow row = dtTaskSchedule.Rows[0];
                if (oDBAccess == null)
                    oDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                // Unlike the update branch of DBInserTaskSchedule, this update also resets
                // Created_At, using the database server's clock rather than the local one.
                DateTime dttmSrvr = oDBAccess.GetServerDateTime();

                oSqlCmd.AppendLine("Update ").Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..Task_Schedule Set");
                oSqlCmd.Append("Task_Name =@Task_Name,");
                oSqlCmd.Append("Exe_path=@Source_Exe_Path,");
                oSqlCmd.Append("Start_Time=@Start_Time,");
                oSqlCmd.Append("End_Time=@End_Time,");
                oSqlCmd.Append("Weekmask=@Weekmask,");
                oSqlCmd.Append("Frequency_Seconds=@Frequency_Seconds,");
                oSqlCmd.Append("Maximum_Instances=@Maximum_Instances,");
                oSqlCmd.Append("Force_Restart_YN=@Force_Restart_YN,");
                oSqlCmd.Append("Force_Kill_YN=@Force_Kill_YN,");
                oSqlCmd.Append("Eod_Kill_YN=@EOD_Kill_YN,");
                oSqlCmd.Append("Task_Misc1=@Command_Line_Parameters,");
                oSqlCmd.Append("Task_Misc2=@Target_Exe_Path,");
                oSqlCmd.Append("Created_By=@Created_By,");
                oSqlCmd.Append("Created_At=@dttmSrvr ");
                oSqlCmd.Append(" Where Task_Id =@Task_Id");

                // SqlParameter binds by name, so the array order need not match the SET list.
                // Every value except @dttmSrvr is sent as a string.
                Params[0] = new System.Data.SqlClient.SqlParameter("@Task_Name", row.GetRecordValue("Task_Name").ToString());
                Params[1] = new System.Data.SqlClient.SqlParameter("@Source_Exe_Path", row.GetRecordValue("Source_Exe_Path").ToString());
                Params[2] = new System.Data.SqlClient.SqlParameter("@Start_Time", row.GetRecordValue("Start_Time").ToString());
                Params[3] = new System.Data.SqlClient.SqlParameter("@End_Time", row.GetRecordValue("End_Time").ToString());
                Params[4] = new System.Data.SqlClient.SqlParameter("@Weekmask", ReturnweekMask(row.GetRecordValue("Weekmask").ToString()));
                Params[5] = new System.Data.SqlClient.SqlParameter("@Frequency_Seconds", row.GetRecordValue("Frequency_Seconds").ToString());
                Params[6] = new System.Data.SqlClient.SqlParameter("@Maximum_Instances", row.GetRecordValue("Maximum_Instances").ToString());
                Params[7] = new System.Data.SqlClient.SqlParameter("@Force_Restart_YN", row.GetRecordValue("Force_Restart_YN").ToString());
                Params[8] = new System.Data.SqlClient.SqlParameter("@Force_Kill_YN", row.GetRecordValue("Force_Kill_YN").ToString());
                Params[9] = new System.Data.SqlClient.SqlParameter("@EOD_Kill_YN", row.GetRecordValue("EOD_Kill_YN").ToString());
                Params[10] = new System.Data.SqlClient.SqlParameter("@Command_Line_Parameters", row.GetRecordValue("Command_Line_Parameters").ToString());
                Params[11] = new System.Data.SqlClient.SqlParameter("@Target_Exe_Path", row.GetRecordValue("Target_Exe_Path").ToString());
                Params[12] = new System.Data.SqlClient.SqlParameter("@Created_By", row.GetRecordValue("Created_By").ToString());
                Params[13] = new System.Data.SqlClient.SqlParameter("@dttmSrvr", dttmSrvr);
                Params[14] = new System.Data.SqlClient.SqlParameter("@Task_Id", row.GetRecordValue("Task_Id").ToString());

                Result = oDBAccess.ExecuteSQL(oSqlCmd.ToString(), Params);



                if (Result == true)
                {
                    return true;
                }
                return false;
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                oDT = null;
            }

        }
        /// <summary>
        /// Pads a mask of one to six characters with trailing N's to seven; for example, "YY"
        /// becomes "YYNNNNN". An empty string comes back unchanged because no case matches 0, and
        /// seven or more characters go through the else branch untouched.
        /// </summary>
        public string ReturnweekMask(string weekMaskdata)
        {

            string Weekmask = "";
            try
            {

                // A null argument throws and is rewrapped as PelroRioServiceException.
                if (weekMaskdata.Length < 7)
                {
                    switch (weekMaskdata.Length)
                    {
                        case 1:
                            Weekmask = "NNNNNN".ToUpper();

                            break;
                        case 2:
                            Weekmask = "NNNNN".ToUpper();


                            break;
                        case 3:
                            Weekmask = "NNNN".ToUpper();

                            break;
                        case 4:
                            Weekmask = "NNN".ToUpper();
                            break;
                        case 5:
                            Weekmask = "NN".ToUpper();
                            break;
                        case 6:
                            Weekmask = "N".ToUpper();
                            break;
                    }


                    // For lengths 1 to 6 the appended padding is exactly 7 minus the length.
                    return weekMaskdata + Weekmask;
                }
                else
                {
                    return weekMaskdata;
                }


            }

            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }

        }

        /// <summary>
        /// Returns true when some row other than the one whose Task_Id equals ID already has
        /// strTaskName, so an edited task may keep its own name. For a new task, passing an ID that
        /// matches no row makes any row with that name a duplicate. A null strTaskName or ID throws
        /// on ToString and comes back wrapped.
        /// </summary>
        internal bool CheckDuplicate(string strTaskName, string ID)
        {
            DataTable oDT = null;
            StringBuilder oSQLTable = null;
            try
            {
                IDbDataParameter[] oDBParameter = new IDbDataParameter[2];
                oSQLTable = new StringBuilder();
                if (oDBAccess == null)
                    oDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                oSQLTable.AppendLine(" select [Task_Name] from " + PELRORIO_DBN.Instance().CommonDBName + "..[Task_Schedule] ").Append(DB_Com_Methods.WNLC());
                oSQLTable.AppendLine(" Where Task_Name = @strTaskName ");
                // @ID is bound as one string, so NOT IN compares against a single value; a
                // comma-separated list is not split here as it is in DBDeleteTaskSchedule.
                oSQLTable.AppendLine(" AND Task_Id NOT IN (@ID) ");

                oDBParameter[0] = oDBAccess.GetINParameter("@strTaskName", strTaskName.ToString(), System.Data.DbType.String);
                oDBParameter[1] = oDBAccess.GetINParameter("@ID", ID.ToString(), System.Data.DbType.String);
                oDT = oDBAccess.GetDataTable(oSQLTable.ToString(), oDBParameter);

                // Any returned row counts as a duplicate; a null table is treated as none found.
                if (oDT != null && oDT.Rows.Count > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
            finally
            {

                oSQLTable = null;
                oDBAccess = null;
            }

        }



    }
}
