using System;
using System.Data;
using System.Linq;
using PelroRio.NDLib.Core.ExtendedMethods;
using PelroRio.SVCLib.Core.DB;
namespace PelroRio.Services.MDI.DB_Provider
{
    /// <summary>
    /// Data layer of the MDI service. The database figures are read from SQL Server's catalog and dynamic
    /// management views, with the columns named as the data contracts' members; the captured deadlocks, waits,
    /// slow queries and fragmentation are rows of the part's own tables in the Diagnostics database
    /// (MDI_Tables.sql), and the order and RFQ trends come from its procedures.
    /// </summary>
    internal class DB_MDI
    {
        /// <summary>The Diagnostics database as the alt user, as 168, 169 and 170's monitoring reads open it.</summary>
        private IFINIQDBAccess Accessor()
        {
            return PELRORIO_DB_FACTORY.CreateFactory().PelroRioAlt_Accessor(DBN.DiagnosticsDBName);
        }

        private string Diagnostics(string strName)
        {
            return PELRORIO_DBN.Instance().DiagnosticsDBName + ".dbo." + strName;
        }

        /// <summary>
        /// The rows of the SQL, given the parameters (name, value as sent, type).
        /// </summary>
        private DataTable Read(string strSQL, params (string Name, string Value, DbType Type)[] values)
        {
            IFINIQDBAccess objDbAccessr = Accessor();
            return objDbAccessr.GetDataTable(strSQL, values.Select(v => objDbAccessr.GetINParameter(v.Name, v.Value, v.Type)).ToArray());
        }

        /// <summary>
        /// The SQL run once for each online user database ({0}: its bracketed name, @DatabaseName: its name), the
        /// rows of all joined.
        /// </summary>
        private DataTable ForEachDatabase(string strSQL)
        {
            DataTable dtResult = new DataTable();
            foreach (DataRow drDatabase in Read("SELECT name FROM sys.databases WHERE state_desc = 'ONLINE' AND database_id > 4 ORDER BY name").Rows)
            {
                string strDatabase = drDatabase["name"].ToString();
                dtResult.Merge(Read(string.Format(strSQL, "[" + strDatabase.Replace("]", "]]") + "]"), ("@DatabaseName", strDatabase, DbType.String)));
            }
            return dtResult;
        }

        internal DataTable check_DBAvailability()
        {
            return Read("SELECT name, state_desc FROM sys.databases ORDER BY name");
        }

        /// <summary>
        /// The users of each database whose login is gone (no server principal of their SID).
        /// </summary>
        internal DataTable Check_OrphanUsers()
        {
            return ForEachDatabase("SELECT @DatabaseName AS DatabaseName, dp.type_desc AS TypeDesc, dp.name AS UserName FROM {0}.sys.database_principals dp"
                + " LEFT JOIN sys.server_principals sp ON sp.sid = dp.sid"
                + " WHERE dp.type IN ('S', 'U', 'G') AND dp.authentication_type_desc = 'INSTANCE' AND sp.sid IS NULL ORDER BY dp.name");
        }

        /// <summary>
        /// The CPU time of the cached plans by database, and each database's share of it.
        /// </summary>
        internal DataTable Check_DBWiseCPUActivity()
        {
            return Read("WITH DBCPU AS (SELECT pa.DatabaseID, SUM(qs.total_worker_time) / 1000.0 AS CPUTimeAsMS FROM sys.dm_exec_query_stats qs"
                + " CROSS APPLY (SELECT CONVERT(int, value) AS DatabaseID FROM sys.dm_exec_plan_attributes(qs.plan_handle) WHERE attribute = N'dbid') pa"
                + " GROUP BY pa.DatabaseID)"
                + " SELECT DB_NAME(DatabaseID) AS [Database], CPUTimeAsMS, CPUTimeAsMS * 100.0 / SUM(CPUTimeAsMS) OVER () AS CPU_Time_In_Percentage"
                + " FROM DBCPU WHERE DatabaseID <> 32767 ORDER BY CPUTimeAsMS DESC");
        }

        /// <summary>
        /// The fragmentation of each index of each database, and the databases that hold them.
        /// </summary>
        internal DataContract.GetData_Fragmentation Check_Fragmentation()
        {
            DataContract.Fragmentation[] oFragmentation = ForEachDatabase("SELECT @DatabaseName AS DatabaseName, OBJECT_NAME(ps.object_id, ps.database_id) AS TableName,"
                + " i.name AS IndexName, ps.index_type_desc AS Index_Type_Desc, CONVERT(int, ps.avg_fragmentation_in_percent) AS Avg_Fragmentation_in_Percentage"
                + " FROM sys.dm_db_index_physical_stats(DB_ID(@DatabaseName), NULL, NULL, NULL, 'LIMITED') ps"
                + " JOIN {0}.sys.indexes i ON i.object_id = ps.object_id AND i.index_id = ps.index_id"
                + " WHERE ps.index_id > 0 ORDER BY ps.avg_fragmentation_in_percent DESC").ToList<DataContract.Fragmentation>().ToArray();
            return new DataContract.GetData_Fragmentation
            {
                oFragmentation = oFragmentation,
                oDBWiseFragmentation = oFragmentation.Select(f => f.DatabaseName).Distinct().Select(s => new DataContract.DBWiseFragmentation { DatabaseName = s }).ToArray()
            };
        }

        private const string DeadlockColumns = "SELECT CONVERT(varchar(19), [Time], 120) AS [Time], Query, ObjectName, DatabaseName, SP_ID, ProcessID, Victim, HostName, Status,"
            + " InputBuffer, SPName, OwnerID, WaiterID, OwnerLockMode, WaiterLockMode FROM ";

        internal DataTable GetData_Deadlock()
        {
            return Read(DeadlockColumns + Diagnostics("Deadlock") + " ORDER BY [Time] DESC");
        }

        internal DataTable GetFilteredData_Deadlock(string from, string to)
        {
            return Read(DeadlockColumns + Diagnostics("Deadlock") + " WHERE [Time] BETWEEN @From AND @To ORDER BY [Time] DESC",
                ("@From", from, DbType.DateTime), ("@To", to, DbType.DateTime));
        }

        /// <summary>
        /// The waits of the user sessions (their total and signal wait time by wait type, the resource that a running
        /// request waits on, the session's last statement), and the distinct durations among them.
        /// </summary>
        internal DataContract.WaitStatistics GetData_WaitStatistics()
        {
            DataContract.GetData_WaitStatistics[] oWaits = Read("SELECT CONVERT(varchar(19), s.last_request_start_time, 120) AS [Time], ws.wait_type AS WaitType,"
                + " ws.wait_time_ms AS Duration, ws.signal_wait_time_ms AS SignalDuration, r.wait_resource AS WaitResource, ws.session_id AS SessionID, t.text AS Query"
                + " FROM sys.dm_exec_session_wait_stats ws JOIN sys.dm_exec_sessions s ON s.session_id = ws.session_id"
                + " JOIN sys.dm_exec_connections c ON c.session_id = ws.session_id"
                + " LEFT JOIN sys.dm_exec_requests r ON r.session_id = ws.session_id AND r.wait_type = ws.wait_type"
                + " OUTER APPLY sys.dm_exec_sql_text(c.most_recent_sql_handle) t"
                + " WHERE s.is_user_process = 1 AND ws.session_id <> @@SPID ORDER BY ws.wait_time_ms DESC").ToList<DataContract.GetData_WaitStatistics>().ToArray();
            return new DataContract.WaitStatistics
            {
                oGetData_WaitStatistics = oWaits,
                oDuration_WaitStatistics = oWaits.Select(w => w.Duration).Distinct().OrderBy(d => d).Select(d => new DataContract.Duration_WaitStatistics { Duration = d }).ToArray()
            };
        }

        internal DataTable GetFilteredData_WaitStatistics(string from, string to, string duration)
        {
            return Read("SELECT CONVERT(varchar(19), [Time], 120) AS [Time], WaitType, Duration, SignalDuration, WaitResource, SessionID, Query FROM "
                + Diagnostics("WaitStatistics") + " WHERE [Time] BETWEEN @From AND @To AND Duration >= @Duration ORDER BY [Time] DESC",
                ("@From", from, DbType.DateTime), ("@To", to, DbType.DateTime), ("@Duration", duration, DbType.Int32));
        }

        /// <summary>
        /// The running requests of the other sessions, the longest first.
        /// </summary>
        internal DataTable GetData_SlowQueries()
        {
            return Read("SELECT CONVERT(varchar(19), r.start_time, 120) AS [Time], r.total_elapsed_time AS Duration, r.cpu_time AS CPU_Time,"
                + " r.reads AS Physical_Reads, r.logical_reads AS Logical_Reads, r.writes AS Writes, s.login_name AS USERNAME, DB_NAME(r.database_id) AS DatabaseName,"
                + " t.text AS SQL_Statement FROM sys.dm_exec_requests r JOIN sys.dm_exec_sessions s ON s.session_id = r.session_id"
                + " OUTER APPLY sys.dm_exec_sql_text(r.sql_handle) t WHERE s.is_user_process = 1 AND r.session_id <> @@SPID ORDER BY r.total_elapsed_time DESC");
        }

        internal DataTable GetFilteredData_SlowQueries(string from, string to, string duration)
        {
            return Read("SELECT CONVERT(varchar(19), [Time], 120) AS [Time], Duration, CPU_Time, Physical_Reads, Logical_Reads, Writes, USERNAME, DatabaseName, SQL_Statement FROM "
                + Diagnostics("SlowQueries") + " WHERE [Time] BETWEEN @From AND @To AND Duration >= @Duration ORDER BY [Time] DESC",
                ("@From", from, DbType.DateTime), ("@To", to, DbType.DateTime), ("@Duration", duration, DbType.Int64));
        }

        internal DataTable GetFilteredData_Fragmentation(string FilterFragmentationThreshhold)
        {
            return Read("SELECT DatabaseName, TableName, IndexName, Index_Type_Desc, Avg_Fragmentation_in_Percentage FROM " + Diagnostics("Fragmentation")
                + " WHERE Avg_Fragmentation_in_Percentage >= @Threshold ORDER BY Avg_Fragmentation_in_Percentage DESC", ("@Threshold", FilterFragmentationThreshhold, DbType.Decimal));
        }

        internal DataTable Check_activeSessions()
        {
            return Read("SELECT nt_user_name AS User_Name, login_name AS Login_Id, CONVERT(varchar(19), login_time, 120) AS Login_Time"
                + " FROM sys.dm_exec_sessions WHERE is_user_process = 1 ORDER BY login_time");
        }

        /// <summary>
        /// The missing index suggestions, the one of most impact (cost x impact x uses) first, each with its CREATE INDEX.
        /// </summary>
        internal DataTable Check_missingIndexes()
        {
            return Read("SELECT gs.user_seeks AS User_Seeks, gs.user_scans AS User_Scans, gs.avg_user_impact AS Avg_User_Impact,"
                + " gs.avg_total_user_cost AS Avg_Total_User_cost, DB_NAME(d.database_id) AS Database_Name, OBJECT_SCHEMA_NAME(d.object_id, d.database_id) AS Schema_Name,"
                + " OBJECT_NAME(d.object_id, d.database_id) AS Table_Name,"
                + " 'CREATE INDEX [IX_' + OBJECT_NAME(d.object_id, d.database_id) + '_' + CONVERT(varchar(10), d.index_handle) + '] ON ' + d.statement"
                + " + ' (' + ISNULL(d.equality_columns, '') + CASE WHEN d.equality_columns IS NOT NULL AND d.inequality_columns IS NOT NULL THEN ', ' ELSE '' END"
                + " + ISNULL(d.inequality_columns, '') + ')' + ISNULL(' INCLUDE (' + d.included_columns + ')', '') AS Create_TSQL,"
                + " d.equality_columns AS Equality_Columns, d.inequality_columns AS Inequality_Columns, d.included_columns AS Included_Columns,"
                + " gs.unique_compiles AS Unique_Compiles, CONVERT(varchar(19), gs.last_user_seek, 120) AS Last_User_Seek,"
                + " gs.avg_total_user_cost * gs.avg_user_impact * (gs.user_seeks + gs.user_scans) AS Calculated_Impact_Value"
                + " FROM sys.dm_db_missing_index_group_stats gs JOIN sys.dm_db_missing_index_groups g ON g.index_group_handle = gs.group_handle"
                + " JOIN sys.dm_db_missing_index_details d ON d.index_handle = g.index_handle ORDER BY Calculated_Impact_Value DESC");
        }

        /// <summary>
        /// The rows of the Diagnostics database's trend procedure, given the product, interval and date as sent.
        /// </summary>
        private DataTable Trend(string strProcedure, string ProductType, string TimeInterval, string strDateName, string strDate)
        {
            IFINIQDBAccess objDbAccessr = Accessor();
            IDbDataParameter[] parameters = { objDbAccessr.GetINParameter("@ProductType", ProductType, DbType.String), objDbAccessr.GetINParameter("@TimeInterval", TimeInterval, DbType.String),
                                                objDbAccessr.GetINParameter(strDateName, strDate, DbType.String) };
            return objDbAccessr.GetDataTableFromStProc(Diagnostics(strProcedure), parameters);
        }

        internal DataTable Get_DBOrder_Trend(string ProductType, string TimeInterval, string OrderDate)
        {
            return Trend("USP_DBOrder_Trend", ProductType, TimeInterval, "@OrderDate", OrderDate);
        }

        internal DataTable Get_RFQ_Trend(string ProductType, string TimeInterval, string RFQDate)
        {
            return Trend("USP_RFQ_Trend", ProductType, TimeInterval, "@RFQDate", RFQDate);
        }

        /// <summary>
        /// What the user sessions wait on now, by wait type.
        /// </summary>
        internal DataTable LiveWaits()
        {
            return Read("SELECT wt.wait_type AS Wait_Type, SUM(wt.wait_duration_ms) AS Duration FROM sys.dm_os_waiting_tasks wt"
                + " JOIN sys.dm_exec_sessions s ON s.session_id = wt.session_id WHERE s.is_user_process = 1 GROUP BY wt.wait_type ORDER BY Duration DESC");
        }

        /// <summary>
        /// The columns of the objects of the type (sys.objects' type: U a table, V a view), with each object's number of
        /// columns and rows: of every such object for the Action ALL, else of the object named.
        /// </summary>
        internal DataTable Get_DatabaseDetails(string Action, string Object_Type, string Table_Name)
        {
            return Read("SELECT o.name AS TableName, c.name AS ColumnName, COUNT(*) OVER (PARTITION BY o.object_id) AS ColumnCnt, ISNULL(p.RowCnt, 0) AS RowCnt"
                + " FROM sys.objects o JOIN sys.columns c ON c.object_id = o.object_id"
                + " LEFT JOIN (SELECT object_id, SUM(rows) AS RowCnt FROM sys.partitions WHERE index_id IN (0, 1) GROUP BY object_id) p ON p.object_id = o.object_id"
                + " WHERE o.type = @Object_Type AND (@Action = 'ALL' OR o.name = @Table_Name) ORDER BY o.name, c.column_id",
                ("@Action", Action, DbType.String), ("@Object_Type", Object_Type, DbType.String), ("@Table_Name", Table_Name, DbType.String));
        }

        /// <summary>
        /// The summary report's mail, as 168's MDI_EmailAlerts sends it.
        /// </summary>
        internal bool SummaryReport(string from, string to, string recipients)
        {
            return new MDI_EmailAlerts.DB_Provider.DB_MDI_EmailAlerts().SummaryReportMail(from, to, recipients);
        }
    }
}
