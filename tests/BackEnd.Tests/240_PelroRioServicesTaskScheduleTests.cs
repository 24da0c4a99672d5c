/*
 * Drives the task schedule service over SOAP against rows staged in the BackEnd fixture and checks
 * both the answer and the SQL it logged. Call hands the status back unchecked, so each test
 * asserts its own status and the empty-list case can expect a 500 fault. Task and Tasks build the
 * job lists the writers take, each job a Fill_TaskScheduleDTO under the prefix a that Dto binds.
 * FillTaskSchedule queries Task_Schedule only when a sysobjects row names it as a user table.
 */
using Xunit;

namespace BackEnd.Tests
{
    /// <summary>240_PelroRioServicesTaskSchedule: the task schedule service, as the host hosts it.</summary>
    [Collection("BackEnd")]
    [ClearRowsAfterTest]
    public class TaskScheduleTests
    {
        private const string Dto = "http://PelroRio/DataContracts/GetColumns/";
        /// <summary>
        /// The column order of the staged job row in the list tests.
        /// </summary>
        private const string Cols = "Sr_No,Task_Id,Task_Name,Source_Exe_Path,Start_Time,End_Time,Weekmask,Frequency_Seconds,Maximum_Instances,Force_Restart_YN,Force_Kill_YN,EOD_Kill_YN,Command_Line_Parameters,Target_Exe_Path,Created_By,Created_At";
        private readonly BackEndFixture _b;

        public TaskScheduleTests(BackEndFixture b)
        {
            _b = b;
        }

        /// <summary>
        /// Unlike the other service tests, this one returns the status together with the body.
        /// </summary>
        private (System.Net.HttpStatusCode, string) Call(string operation, string body)
        {
            return _b.Soap(_b.Address("240_PelroRioServicesTaskSchedule", "PelroRioTaskSchedule"), "IPelroRioTaskSchedule", operation, body);
        }

        /// <summary>
        /// One job whose fields are all fixed except its id and week mask. Created_At is sent
        /// empty.
        /// </summary>
        private static string Task(string id, string weekMask)
        {
            return "<a:Fill_TaskScheduleDTO><a:Sr_No>1</a:Sr_No><a:click>false</a:click><a:Task_Id>" + id + "</a:Task_Id><a:Task_Name>EOD</a:Task_Name>"
                + "<a:Source_Exe_Path>C:\\eod.exe</a:Source_Exe_Path><a:Start_Time>08:00</a:Start_Time><a:End_Time>18:00</a:End_Time><a:WeekMask>" + weekMask + "</a:WeekMask>"
                + "<a:Frequency_Seconds>60</a:Frequency_Seconds><a:Maximum_Instances>2</a:Maximum_Instances><a:Force_Restart_YN>Y</a:Force_Restart_YN><a:Force_Kill_YN>N</a:Force_Kill_YN>"
                + "<a:EOD_Kill_YN>Y</a:EOD_Kill_YN><a:Target_Exe_Path>D:\\run.exe</a:Target_Exe_Path><a:Command_Line_Parameters>-q</a:Command_Line_Parameters>"
                + "<a:Created_By>ops</a:Created_By><a:Created_At></a:Created_At></a:Fill_TaskScheduleDTO>";
        }

        /// <summary>
        /// Wraps the jobs in the named array element. With no jobs it gives an empty list.
        /// </summary>
        private static string Tasks(string name, params string[] tasks)
        {
            return "<" + name + " xmlns:a=\"" + Dto + "\">" + string.Concat(tasks) + "</" + name + ">";
        }

        [Fact]
        public void FillTaskSchedule_ListsTheJobsOfTheTable()
        {
            _b.Rows("sysobjects", "name,xtype", "Task_Schedule,U");
            _b.Rows("Task_Schedule", Cols, "1,4,EOD,C:\\eod.exe,08:00,18:00,YYYYYNN,60,2,Y,N,Y,-q,D:\\run.exe,ops,2026-01-02");

            var (status, body) = Call("FillTaskSchedule", "");

            Assert.True(200 == (int)status, body);
            Assert.Contains("Task_Id>4<", body);
            Assert.Contains("WeekMask>YYYYYNN<", body);
            Assert.Contains("Command_Line_Parameters>-q<", body);
            // The command line and target path are read from Task_Misc1 and Task_Misc2 under the
            // contract's names.
            Assert.Contains("Task_Misc1 as [Command_Line_Parameters], Task_Misc2 as [Target_Exe_Path]", _b.SqlOutput);
        }

        [Fact]
        public void FillTaskSchedule_IsEmptyWithoutTheTable()
        {
            // There is no sysobjects row, so the staged job must not be read and no query of the
            // table is sent.
            _b.Rows("Task_Schedule", Cols, "1,4,EOD,,,,,,,,,,,,,");

            var (status, body) = Call("FillTaskSchedule", "");

            Assert.True(200 == (int)status, body);
            Assert.DoesNotContain("Task_Id>", body);
            Assert.DoesNotContain("from Task_Schedule", _b.SqlOutput);
        }

        [Fact]
        public void DB_Chk_Task_Name_Exists_GivesTheJobsOfThatName()
        {
            _b.Rows("sysobjects", "name,xtype", "Task_Schedule,U");
            _b.Rows("Task_Schedule", "Task_Name,Task_Id", "EOD,4", "SOD,5");

            var (status, body) = Call("DB_Chk_Task_Name_Exists", "<strTaskName>SOD</strTaskName>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("Task_Id>5<", body);
            Assert.DoesNotContain("Task_Id>4<", body);
        }

        [Fact]
        public void InserTaskSchedule_InsertsANewJobWithItsWeekMaskPadded()
        {
            // Task_Id is not an identity column, so it goes into the insert's column list.
            _b.Rows("COLUMNPROPERTY", "IsIdentity:int", "0");

            var (status, body) = Call("InserTaskSchedule", Tasks("arrayobj", Task("7", "YY")) + "<DBFlag>I</DBFlag>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("InserTaskScheduleResult>true<", body);
            string sql = _b.SqlOutput;
            Assert.Contains("insert into Task_Schedule", sql);
            Assert.Contains("Task_Id,Task_Name", sql);
            // The two-day mask YY is padded with N to seven days: YYNNNNN.
            Assert.Contains("@Weekmask=YYNNNNN", sql);
            Assert.Contains("@Target_Exe_Path=D:\\run.exe @Command_Line_Parameters=-q", sql);
        }

        [Fact]
        public void InserTaskSchedule_UpdatesAJobThatStands()
        {
            // DBFlag U with a standing job 7 must update it in place, not insert.
            _b.Rows("Task_Schedule", "Task_Id", "7");

            var (status, body) = Call("InserTaskSchedule", Tasks("arrayobj", Task("7", "YYYYY")) + "<DBFlag>U</DBFlag>");

            Assert.True(200 == (int)status, body);
            string sql = _b.SqlOutput;
            Assert.DoesNotContain("insert into", sql);
            Assert.Contains("..Task_Schedule WITH(ROWLOCK) Set", sql);
            // Worked: YYYYY is padded to YYYYYNN.
            Assert.Contains("@Weekmask=YYYYYNN", sql);
        }

        [Fact]
        public void DeleteTaskSchedule_DeletesEachIdOfTheList()
        {
            var (status, body) = Call("DeleteTaskSchedule", "<ITaskId>3,4</ITaskId>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("DeleteTaskScheduleResult>true<", body);
            // The whole id list goes to the procedure as one parameter.
            Assert.Contains("@delTaskID=3,4", _b.SqlOutput);
        }

        [Fact]
        public void UpdateTaskSchedule_AppliesTheFirstJob()
        {
            // Two jobs are sent, and only the first, id 9, may be written.
            var (status, body) = Call("UpdateTaskSchedule", Tasks("arrayobj", Task("9", "YYYYYYY"), Task("10", "N")));

            Assert.True(200 == (int)status, body);
            Assert.Contains("UpdateTaskScheduleResult>true<", body);
            string sql = _b.SqlOutput;
            // Created_At is set from the server time parameter, not from the empty value sent.
            Assert.Contains("Created_At=@dttmSrvr", sql);
            Assert.Contains("@Weekmask=YYYYYYY", sql);
            Assert.Contains("@Task_Id=9", sql);
            Assert.DoesNotContain("@Task_Id=10", sql);
        }

        [Fact]
        public void UpdateTaskSchedule_WithNoJobIsAFault()
        {
            // An empty list must answer with a 500 fault.
            var (status, body) = Call("UpdateTaskSchedule", Tasks("arrayobj"));

            Assert.Equal(500, (int)status);
            Assert.Contains("Fault", body);
        }

        [Fact]
        public void CheckDuplicate_TellsWhetherTheNameIsTaken()
        {
            _b.Rows("Task_Schedule", "Task_Name,Task_Id", "EOD,4");

            var (_, taken) = Call("CheckDuplicate", "<strTaskName>EOD</strTaskName><Id>5</Id>");
            var (_, free) = Call("CheckDuplicate", "<strTaskName>SOD</strTaskName><Id>5</Id>");

            Assert.Contains("CheckDuplicateResult>true<", taken);
            Assert.Contains("CheckDuplicateResult>false<", free);
            // The job's own Id is excluded, so a name is taken only when another job uses it.
            Assert.Contains("AND Task_Id NOT IN (@ID)", _b.SqlOutput);
        }
    }
}
