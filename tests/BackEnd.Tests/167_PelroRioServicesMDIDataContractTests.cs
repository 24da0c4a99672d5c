using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

namespace BackEnd.Tests
{
    /// <summary>167_PelroRioServicesMDIDataContract: the MDI monitoring service (MDI), as the host hosts it.</summary>
    [Collection("BackEnd")]
    [ClearRowsAfterTest]
    public class MDITests
    {
        private readonly BackEndFixture _b;

        public MDITests(BackEndFixture b)
        {
            _b = b;
        }

        private (int Status, string Body) Call(string operation, string body)
        {
            var (status, answer) = _b.Soap(_b.Address("167_PelroRioServicesMDIDataContract", "MDI"), "IMDI", operation, body);
            return ((int)status, answer);
        }

        private string Ok(string operation, string body)
        {
            var (status, answer) = Call(operation, body);
            Assert.True(status == 200, operation + ": " + answer);
            return answer;
        }

        // A call that faults; what it wrote to the service faults' log (Mono answers a fault of PelroRioServiceException as an
        // internal one, without its reason: the operation's name).
        private string Fault(string operation, string body)
        {
            const string log = "/tmp/PelroRioLogs/PelroRioServiceException.log";
            long before = File.Exists(log) ? new FileInfo(log).Length : 0;
            var (status, answer) = Call(operation, body);
            Assert.True(status == 500, operation + ": " + answer);
            return File.Exists(log) ? File.ReadAllText(log).Substring((int)before) : "";
        }

        /// <summary>The figures read from SQL Server's catalog and dynamic management views, and the deadlocks of the part's own table.</summary>
        [Theory]
        [InlineData("Check_DBAvailability", "", "databases", "name,state_desc", "Trades,RECOVERING", "state_desc>RECOVERING<", "sys.databases")]
        [InlineData("Check_DBWiseCPUActivity", "", "dm_exec_query_stats", "Database,CPUTimeAsMS:float,CPU_Time_In_Percentage:float", "Trades,1250.5,62.5", "CPU_Time_In_Percentage>62.5<", "sys.dm_exec_plan_attributes")]
        [InlineData("GetData_SlowQueries", "", "dm_exec_requests", "Time,Duration:bigint,USERNAME,SQL_Statement", "2026-03-02 10:15:00,48000,ops,SELECT 1", "USERNAME>ops<", "sys.dm_exec_sql_text(r.sql_handle)")]
        [InlineData("Check_activeSessions", "", "dm_exec_sessions", "User_Name,Login_Id,Login_Time", "jdoe,app_login,2026-03-02 09:00:00", "Login_Id>app_login<", "is_user_process = 1")]
        [InlineData("Check_missingIndexes", "", "dm_db_missing_index_group_stats", "User_Seeks:int,Table_Name,Calculated_Impact_Value:float", "40,Deal_Master,812.25", "Calculated_Impact_Value>812.25<", "sys.dm_db_missing_index_details")]
        [InlineData("LiveWaits", "", "dm_os_waiting_tasks", "Wait_Type,Duration:bigint", "LCK_M_X,3500", "Wait_Type>LCK_M_X<", "GROUP BY wt.wait_type")]
        [InlineData("GetData_Deadlock", "", "Deadlock", "Time,SP_ID:int,Victim,OwnerLockMode", "2026-03-02 10:15:00,57,1,X", "SP_ID>57<", "PelroRioDiagnostics.dbo.Deadlock")]
        [InlineData("Get_DatabaseDetails", "<Action>ALL</Action><Object_Type>U</Object_Type><Table_Name></Table_Name>", "objects", "TableName,ColumnName,ColumnCnt:int,RowCnt:int", "Deal_Master,Deal_Id,12,4000", "RowCnt>4000<", "@Object_Type=U")]
        public void TheFigures_AreTheRowsOfTheViewsAndTables(string operation, string args, string file, string header, string row, string expected, string sql)
        {
            _b.Rows(file, header, row);

            Assert.Contains(expected, Ok(operation, args));
            Assert.Contains(sql, _b.SqlOutput);
        }

        /// <summary>Orphan users and fragmentation are read in each online user database in turn; an offline one is passed over.</summary>
        [Theory]
        [InlineData("Check_OrphanUsers", "database_principals", "DatabaseName,TypeDesc,UserName", "Trades,SQL_USER,old_app", "UserName>old_app<", "[Trades].sys.database_principals")]
        [InlineData("Check_Fragmentation", "dm_db_index_physical_stats", "DatabaseName,TableName,IndexName,Avg_Fragmentation_in_Percentage:int", "Trades,Deal_Master,PK_Deal,78", "Avg_Fragmentation_in_Percentage>78<", "[Trades].sys.indexes")]
        public void PerDatabaseFigures_AreReadInEachOnlineDatabase(string operation, string file, string header, string row, string expected, string sql)
        {
            _b.Rows("databases", "name,state_desc", "Trades,ONLINE", "Archive,OFFLINE");
            _b.Rows(file, header, row);

            Assert.Contains(expected, Ok(operation, ""));
            string output = _b.SqlOutput;
            Assert.Contains(sql, output);
            Assert.Contains("@DatabaseName=Trades", output);
            Assert.DoesNotContain("Archive", output);
        }

        /// <summary>The fragmentation's second list names each database of its rows once (the client's database filter).</summary>
        [Fact]
        public void Check_Fragmentation_ListsEachDatabaseOnce()
        {
            _b.Rows("databases", "name,state_desc", "Trades,ONLINE");
            _b.Rows("dm_db_index_physical_stats", "DatabaseName,TableName,IndexName", "Trades,Deal_Master,PK_Deal", "Trades,Deal_Master,IX_Deal_Date");

            string answer = Ok("Check_Fragmentation", "");

            Assert.Contains("IndexName>IX_Deal_Date<", answer);
            Assert.Single(Regex.Matches(answer, @"<(\w+:)?DBWiseFragmentation>").Cast<Match>());
        }

        /// <summary>The waits of the user sessions, and the distinct durations among them in ascending order.</summary>
        [Fact]
        public void GetData_WaitStatistics_GivesTheWaitsAndTheirDistinctDurations()
        {
            _b.Rows("dm_exec_session_wait_stats", "Time,WaitType,Duration:int,SessionID:int", "2026-03-02 10:15:00,PAGEIOLATCH_SH,900,61",
                "2026-03-02 10:15:00,LCK_M_S,250,62", "2026-03-02 10:16:00,LCK_M_X,900,63");

            string answer = Ok("GetData_WaitStatistics", "");

            Assert.Contains("WaitType>LCK_M_X<", answer);
            string durations = answer.Substring(answer.IndexOf("oDuration_WaitStatistics"), answer.IndexOf("oGetData_WaitStatistics") - answer.IndexOf("oDuration_WaitStatistics"));
            Assert.Equal(new[] { "250", "900" }, Regex.Matches(durations, @"Duration>(\d+)<").Cast<Match>().Select(m => m.Groups[1].Value).ToArray());
            Assert.Contains("sys.dm_exec_session_wait_stats", _b.SqlOutput);
        }

        /// <summary>The filtered reads: the part's own tables' rows between two dates (waits and slow queries of a duration or more), or over a fragmentation threshold.</summary>
        [Theory]
        [InlineData("GetFilteredData_Deadlock", "<from>2026-03-01</from><to>2026-03-03</to>", "Deadlock", "Time,SP_ID:int,WaiterLockMode", "2026-03-02 10:15:00,57,S", "WaiterLockMode>S<", "@To=")]
        [InlineData("GetFilteredData_WaitStatistics", "<from>2026-03-01</from><to>2026-03-03</to><duration>500</duration>", "WaitStatistics", "Time,WaitType,Duration:int", "2026-03-02 10:15:00,LCK_M_X,900", "WaitType>LCK_M_X<", "@Duration=500")]
        [InlineData("GetFilteredData_SlowQueries", "<from>2026-03-01</from><to>2026-03-03</to><duration>30000</duration>", "SlowQueries", "Time,Duration:bigint,SQL_Statement", "2026-03-02 10:15:00,48000,EXEC USP_Book", "SQL_Statement>EXEC USP_Book<", "@Duration=30000")]
        [InlineData("GetFilteredData_Fragmentation", "<FilterFragmentationThreshhold>30</FilterFragmentationThreshhold>", "Fragmentation", "DatabaseName,IndexName,Avg_Fragmentation_in_Percentage:int", "Trades,PK_Deal,78", "IndexName>PK_Deal<", "@Threshold=30")]
        public void FilteredReads_AreThePartsTablesRows(string operation, string args, string table, string header, string row, string expected, string parameter)
        {
            _b.Rows(table, header, row);

            Assert.Contains(expected, Ok(operation, args));
            string sql = _b.SqlOutput;
            Assert.Contains("PelroRioDiagnostics.dbo." + table, sql);
            Assert.Contains(parameter, sql);
        }

        /// <summary>The order and RFQ trends are the rows of the Diagnostics database's procedures, given the product, interval and date as sent.</summary>
        [Theory]
        [InlineData("Get_DBOrder_Trend", "<ProductType>FX</ProductType><TimeInterval>15</TimeInterval><OrderDate>2026-03-02</OrderDate>", "USP_DBOrder_Trend", "Date_Time,DBOrder_Count:int", "DBOrder_Count>42<", "@OrderDate=2026-03-02")]
        [InlineData("Get_RFQ_Trend", "<ProductType>FX</ProductType><TimeInterval>15</TimeInterval><RFQDate>2026-03-02</RFQDate>", "USP_RFQ_Trend", "Date_Time,RFQ_Count:int", "RFQ_Count>42<", "@RFQDate=2026-03-02")]
        public void Trends_AreTheProceduresRows(string operation, string args, string procedure, string header, string expected, string parameter)
        {
            _b.Rows(procedure, header, "2026-03-02 10:15,42");

            Assert.Contains(expected, Ok(operation, args));
            string sql = _b.SqlOutput;
            Assert.Contains(procedure, sql);
            Assert.Contains("@ProductType=FX", sql);
            Assert.Contains(parameter, sql);
        }

        // SummaryReport sends its mail by 168's SummaryReportMail, which reads the summary of the dates as the alt user (with no
        // summary row, nothing to send: its fault).
        [Fact]
        public void SummaryReport_ReadsTheSummaryOfTheDatesBy168()
        {
            Assert.Contains("SummaryReport()", Fault("SummaryReport", "<from>2026-03-01</from><to>2026-03-31</to><recipients>ops@example.com</recipients>"));
            Assert.Contains("USP_ReportSummaryMail @from=2026-03-01 @to=2026-03-31", _b.SqlOutput);
        }

        /// <summary>
        /// A date, duration or threshold that is no such value fails inside the service before any SQL is sent, and comes back
        /// as a fault logged under the operation's name.
        /// </summary>
        [Theory]
        [InlineData("GetFilteredData_Deadlock", "<from>yesterday</from><to>2026-03-03</to>", "Deadlock")]
        [InlineData("GetFilteredData_SlowQueries", "<from>2026-03-01</from><to>2026-03-03</to><duration>long</duration>", "SlowQueries")]
        [InlineData("GetFilteredData_Fragmentation", "<FilterFragmentationThreshhold>high</FilterFragmentationThreshhold>", "Fragmentation")]
        public void BadFilterValues_AreTheOperationsFault(string operation, string args, string table)
        {
            Assert.Contains(operation + "()", Fault(operation, args));
            Assert.DoesNotContain("dbo." + table, _b.SqlOutput);
        }

        // A row whose value does not fit its member fails while the rows are turned into the answer, inside the operation:
        // it too is the operation's fault.
        [Fact]
        public void LiveWaits_FaultsOnARowThatDoesNotFit()
        {
            _b.Rows("dm_os_waiting_tasks", "Wait_Type,Duration", "LCK_M_X,long");

            Assert.Contains("LiveWaits()", Fault("LiveWaits", ""));
        }
    }
}
