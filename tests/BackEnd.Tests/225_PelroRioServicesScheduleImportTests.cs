/*
 * Exercises the schedule import SOAP service through the shared BackEnd fixture. Each test seeds
 * result rows under a table or procedure name with _b.Rows and calls an IScheduleImport operation
 * through Call. It then checks two things: fragments of the raw SOAP answer, and the SQL text with
 * its bound parameter values in _b.SqlOutput. The bulk tests post data-contract lists whose
 * elements use the a: prefix declared by Dc. The last test also puts a file on the FTP test server
 * and reads the fetched copy back from disk.
 */
using System.IO;
using System.Text.RegularExpressions;
using Xunit;

namespace BackEnd.Tests
{
    /// <summary>225_PelroRioServicesScheduleImport (the bond schedule import service, SOAP), as the host hosts it.</summary>
    [Collection("BackEnd")]
    public class PelroRioServicesScheduleImportTests
    {
        /// <summary>
        /// Service folder name given to _b.Address with the endpoint name ScheduleImport;
        /// HostOpensTheScheduleImport looks for the same address in the host's output.
        /// </summary>
        private const string Part = "225_PelroRioServicesScheduleImport";
        /// <summary>
        /// Declares the a: prefix used by every list element the bulk tests post; without it on the
        /// enclosing parameter element those a: elements would not be well-formed XML.
        /// </summary>
        private const string Dc = "xmlns:a=\"http://schemas.datacontract.org/2004/07/PelroRio.Services.ScheduleImport.DataContract\"";
        private readonly BackEndFixture _b;

        public PelroRioServicesScheduleImportTests(BackEndFixture b)
        {
            _b = b;
        }

        /// <summary>
        /// Posts one IScheduleImport operation with the given inner XML as its body and returns the
        /// raw response text, which the tests match by fragment such as Result&gt;true&lt; instead
        /// of parsing it.
        /// </summary>
        private string Call(string operation, string body)
        {
            var (status, answer) = _b.Soap(_b.Address(Part, "ScheduleImport"), "IScheduleImport", operation, body);
            // SqlOutput is added to the failure message, so a non-200 answer shows the statements
            // logged up to that point next to the fault text.
            Assert.True(200 == (int)status, answer + _b.SqlOutput);
            return answer;
        }

        [Fact]
        public void HostOpensTheScheduleImport()
        {
            Assert.Contains(_b.Address(Part, "ScheduleImport"), _b.HostOutput);
        }

        [Fact]
        public void Get_Product_AnswersTheActiveProductsLikeTheSearchAndNoneAsEmpty()
        {
            // Runs before any Note_Master row is seeded, so an empty search must answer a list
            // with no Product_Name element at all.
            Assert.DoesNotContain("Product_Name", Call("Get_Product", "<I_txtSearch></I_txtSearch>"));

            _b.Rows("Note_Master", "Note_Master_Id:bigint,Product_Name", "77,Bond 2030");
            // The search text is sent padded with spaces, and the next assertion expects it bound
            // trimmed as Bond.
            Assert.Contains("Product_Name>Bond 2030<", Call("Get_Product", "<I_txtSearch> Bond </I_txtSearch>"));
            Assert.Contains("@I_txtSearch=Bond", _b.SqlOutput);
        }

        [Fact]
        public void Get_Product_Details_ForAllScheme_QuotesTheSchemeForTheProcedure()
        {
            // Rows are seeded under the procedure's name, so this answer comes from the stored
            // procedure call rather than a table query.
            _b.Rows("usp_Get_Product_Details_MultiOrderEntry_NEW", "Note_Master_Id:bigint,Product_Name,ISIN", "77,Bond 2030,XS0001");

            Assert.Contains("ISIN>XS0001<", Call("Get_Product_Details_ForAllScheme", "<strSchemeName>GB</strSchemeName><strEntityId>3</strEntityId><I_strLogin>maker</I_strLogin><I_strServerDate>14-Mar-2026</I_strServerDate>"));
            string sql = _b.SqlOutput;
            // The scheme arrives as plain GB but must reach the procedure wrapped in single
            // quotes, while the login travels in the generic @Misc4 argument.
            Assert.Contains("@Filter_NoteType='GB'", sql);
            Assert.Contains("@Misc4=maker", sql);
        }

        [Fact]
        public void Lookups_AnswerTheActiveEventsAndFrequencies()
        {
            // The seeded columns are upper case, but the assertions use the contract's spelling,
            // TEM_LongName and FM_Code.
            _b.Rows("Tranche_Event_Master", "TEM_CODE,TEM_LONGNAME", "CPN,Coupon");
            Assert.Contains("TEM_LongName>Coupon<", Call("Get_Events", ""));
            _b.Rows("Frequency_Master", "FM_CODE", "6M");
            Assert.Contains("FM_Code>6M<", Call("Get_Frequency", ""));
        }

        [Fact]
        public void Get_Rule_Header_Details_FiltersOnEachProductOfTheList()
        {
            _b.Rows("Rule_Master", "ID:bigint,ISIN,Product,Event", "31,XS0001,Bond 2030,COUPON");

            // The product list is one string of quoted ids, '77', '78', and the ISIN is a single
            // space.
            string body = Call("Get_Rule_Header_Details", "<I_strProduct>'77', '78'</I_strProduct><I_strEvent>COUPON</I_strEvent><I_strISIN> </I_strISIN>");

            Assert.Contains("ISIN>XS0001<", body);
            string sql = _b.SqlOutput;
            // Each quoted id becomes its own numbered parameter with the quotes stripped, so '78'
            // is bound as @I_strProduct1=78; the blank ISIN must add no LIKE filter.
            Assert.Contains("NM.Note_Master_Id IN (@I_strProduct0,@I_strProduct1)", sql);
            Assert.Contains("@I_strProduct1=78", sql);
            Assert.DoesNotContain("NM.ISIN LIKE", sql);
        }

        [Fact]
        public void Rule_Details_AnswerTheRulesPendingSchedules()
        {
            _b.Rows("Rule_Schedule", "RS_RM_ID:bigint,Sr_No:bigint,Remark,ISIN", "31,5,first,XS0001");

            Assert.Contains("Remark>first<", Call("Get_Rule_Details", "<I_strRMID>31</I_strRMID>"));
            // The single-rule read binds one id with equality.
            Assert.Contains("AND RS_RM_Id=@I_strRMID", _b.SqlOutput);
            // The bulk read passes the whole comma list as one parameter, which dbo.ParmsToList
            // splits on the comma.
            Assert.Contains("ISIN>XS0001<", Call("Get_Rule_DetailsBulk", "<I_strRMID>31,32</I_strRMID>"));
            Assert.Contains("dbo.ParmsToList(@I_strRMID,',')", _b.SqlOutput);
        }

        [Fact]
        public void ScheduleUpdates_SendTheirValuesByName()
        {
            // The answer is Result>true< and each field is sent as a named parameter; only the
            // schedule date is checked by name here.
            Assert.Contains("Result>true<", Call("Update_Schedule_Import_Details", "<strRS_ID>5</strRS_ID><strscheduledate>14-Sep-2026</strscheduledate><I_strUser>maker</I_strUser>"
                + "<strdependentdate>10-Sep-2026</strdependentdate><strActiveYN>Y</strActiveYN><strRemark>r</strRemark><strCallPrice>101</strCallPrice><strStartDate>14-Mar-2026</strStartDate>"
                + "<strEndDate>14-Sep-2026</strEndDate><strCouponRate>5</strCouponRate><Frequency>6M</Frequency>"));
            Assert.Contains("@strscheduledate=14-Sep-2026", _b.SqlOutput);
            // The second update of the same schedule id uses different element names: RS_ActiveYN,
            // strRemarks and period start and end dates instead of strActiveYN, strRemark and
            // strStartDate or strEndDate.
            Assert.Contains("Result>true<", Call("DB_Update_Schedule_Details", "<strRS_ID>5</strRS_ID><strscheduledate>14-Sep-2026</strscheduledate><I_strUser>maker</I_strUser>"
                + "<strdependentdate>10-Sep-2026</strdependentdate><RS_ActiveYN>N</RS_ActiveYN><strRemarks>r</strRemarks><strPeriodStartdate>14-Mar-2026</strPeriodStartdate><strPeriodEnddate>14-Sep-2026</strPeriodEnddate>"));
            Assert.Contains("@RS_ActiveYN=N", _b.SqlOutput);
        }

        [Fact]
        public void Delete_ScheduleData_DeletesTheSchedule()
        {
            // No rows are seeded, so true comes from the delete itself, and the id is bound as
            // @RS_ID rather than written into the SQL.
            Assert.Contains("Delete_ScheduleDataResult>true<", Call("Delete_ScheduleData", "<ID>5</ID>"));
            Assert.Contains("WHERE RS_ID = @RS_ID", _b.SqlOutput);
            Assert.Contains("@RS_ID=5", _b.SqlOutput);
        }

        [Fact]
        public void Insert_ScheduleData_TakesTheExcludeFlagTwice()
        {
            // str_Exclude is sent once, and the following assertion expects its value under
            // @str_RSLExclude as well.
            Assert.Contains("Insert_ScheduleDataResult>true<", Call("Insert_ScheduleData", "<str_ScheduleDate>14-Sep-2026</str_ScheduleDate><str_DependantDate>10-Sep-2026</str_DependantDate>"
                + "<str_Remark>r</str_Remark><str_Exclude>Y</str_Exclude><str_AccrualStartDate>14-Mar-2026</str_AccrualStartDate><str_AccrualEndDate>14-Sep-2026</str_AccrualEndDate><str_ActiveYN>Y</str_ActiveYN><str_RS_RM_ID>31</str_RS_RM_ID>"));
            Assert.Contains("@str_RSLExclude=Y", _b.SqlOutput);
        }

        [Fact]
        public void Check_Duplicate_Rule_Master_Data_AnswersTheProductsRulesOfTheEvent()
        {
            _b.Rows("Rule_Master", "RM_Id:bigint", "31");

            // The contract's element is spelled strNoreMasterID; the event reaches SQL as
            // @EventName, and the seeded RM_Id 31 is answered back.
            Assert.Contains("RM_Id>31<", Call("Check_Duplicate_Rule_Master_Data", "<strNoreMasterID>77</strNoreMasterID><strEventName>COUPON</strEventName>"));
            Assert.Contains("@EventName=COUPON", _b.SqlOutput);
        }

        [Fact]
        public void Delete_ScheduleData_All_DeletesTheRuleAndItsSchedules()
        {
            // Deletes by rule id: the schedules are filtered on RS_RM_Id bound to @RMID.
            Assert.Contains("Result>true<", Call("Delete_ScheduleData_All", "<strNoreMasterID>77</strNoreMasterID><strEventName>COUPON</strEventName><RMID>31</RMID>"));
            Assert.Contains("WHERE RS_RM_Id =@RMID", _b.SqlOutput);
        }

        [Fact]
        public void Get_Note_Master_Data_AnswersTheBondsDates()
        {
            _b.Rows("Note_Master", "Value_Date:datetime,Note_Issuer_Date_Offset:datetime,Maturity_Date:datetime", "2026-03-14,2026-03-12,2030-03-14");

            // The datetime column comes back in xs:dateTime form with a T00:00:00 time, so the
            // assertion matches that form, not the seeded text.
            Assert.Contains("Maturity_Date>2030-03-14T00:00:00<", Call("Get_Note_Master_Data", "<I_strNoteMasterID>77</I_strNoteMasterID>"));
            Assert.Contains("AND Note_Master_ID =@I_strNoteMasterID", _b.SqlOutput);
        }

        [Fact]
        public void DB_Update_Rule_Master_And_Details_Data_UpdatesTheRuleAndDropsItsSchedules()
        {
            Assert.Contains("Result>true<", Call("DB_Update_Rule_Master_And_Details_Data", "<I_strDescription>Coupon</I_strDescription><I_strUser>maker</I_strUser><I_RM_ID>31</I_RM_ID>"
                + "<I_strEvent>COUPON</I_strEvent><I_strFrequency>6M</I_strFrequency><I_startDate>14-Mar-2026</I_startDate><I_EndDate>14-Mar-2030</I_EndDate><I_OffDays>2</I_OffDays><RM_Active_YN>Y</RM_Active_YN>"));
            // The rule update also deletes the rule's schedules; DELETE FROM and the rule_Schedule
            // clause are checked separately, leaving any table prefix between them open.
            Assert.Contains("DELETE FROM ", _b.SqlOutput);
            Assert.Contains("rule_Schedule WHERE RS_RM_Id = @RM_Id", _b.SqlOutput);
        }

        [Fact]
        public void DB_Get_BondDetails_AnswersTheBondsTerms()
        {
            _b.Rows("Note_Master", "Interest_Rate:decimal,ISIN,PaymentFrequency", "5.25,XS0001,6M");

            string body = Call("DB_Get_BondDetails", "<I_strNoteMasterID>77</I_strNoteMasterID>");

            // The seeded decimal 5.25 must come back with the same digits, and the frequency text
            // unchanged.
            Assert.Contains("Interest_Rate>5.25<", body);
            Assert.Contains("PaymentFrequency>6M<", body);
        }

        [Fact]
        public void SingleValues_AnswerTheFirstRowsValue()
        {
            _b.Rows("Rule_Master", "RM_Id:int", "31");
            // The ISIN is padded and must be bound trimmed; each of the three lookups answers the
            // first row's single value as its Result element.
            Assert.Contains("DB_Get_RM_IDResult>31<", Call("DB_Get_RM_ID", "<ISIN> XS0001 </ISIN>"));
            Assert.Contains("@ISIN=XS0001", _b.SqlOutput);
            _b.Rows("bonds", "REDEMP_CRNCY", "USD");
            Assert.Contains("GetRedem_CcyResult>USD<", Call("GetRedem_Ccy", "<I_strNoteMasterID>77</I_strNoteMasterID>"));
            _b.Rows("note_master", "TSM_Id:int", "8");
            Assert.Contains("Get_TSM_IDResult>8<", Call("Get_TSM_ID", "<I_strNoteMasterID>77</I_strNoteMasterID>"));
        }

        [Fact]
        public void Delete_Product_Schedule_DeletesTheProductsSchedule()
        {
            Assert.Contains("Delete_Product_ScheduleResult>true<", Call("Delete_Product_Schedule", "<I_strNoteMasterID>77</I_strNoteMasterID>"));
            // The product's schedule rows are chosen by PS_NM_Id bound to the note master id.
            Assert.Contains("where PS_NM_Id = @I_strNoteMasterID", _b.SqlOutput);
        }

        [Fact]
        public void UpdateAmtOutstanding_INRBonds_CallsTheProcedure()
        {
            Assert.Contains("UpdateAmtOutstanding_INRBondsResult>true<", Call("UpdateAmtOutstanding_INRBonds", "<RM_ID>31</RM_ID>"));
            // The RM_ID reaches the procedure as a named argument in the executed text.
            Assert.Contains("USP_UpdateAmtOutstanding_INRBonds @RM_ID=31", _b.SqlOutput);
        }

        /// <summary>
        /// One Rule_Details row with its members in alphabetical order, the order a data contract
        /// expects by default; its payment and ex-dividend dates differ, so the bulk save test can
        /// tell which column each lands in.
        /// </summary>
        private const string BulkRow = "<a:Rule_Details><a:Call_Price>101</a:Call_Price><a:Coupon_Rate>4.5</a:Coupon_Rate><a:Coupon_Type>FIXED</a:Coupon_Type><a:End_Date>2026-06-30T00:00:00</a:End_Date><a:Event>COUPON</a:Event><a:ExDiv_Date>2026-06-25T00:00:00</a:ExDiv_Date><a:Frequency>Q</a:Frequency><a:ISIN>XS1</a:ISIN><a:Payment_Date>2026-06-30T00:00:00</a:Payment_Date><a:RS_Coupon_Payment>Y</a:RS_Coupon_Payment><a:RS_Principle_Repayment>N</a:RS_Principle_Repayment><a:Start_Date>2026-03-31T00:00:00</a:Start_Date></a:Rule_Details>";

        // The bulk save: the ISIN's rule of the event found, its schedules dropped and each row inserted under it.
        [Fact]
        public void SaveBulkSchedule_InsertsTheRowsUnderTheIsinsRule()
        {
            // The rule looked up by ISIN and action class answers id 31, the id every inserted
            // schedule row is then bound under.
            _b.Rows("Rule_Master", "RM_Id:int,RM_Action_Class", "31,COUPON");

            Assert.Contains("SaveBulkScheduleResult>true<", Call("SaveBulkSchedule", "<StrUser>ops</StrUser><oRule_Details " + Dc + ">" + BulkRow + "</oRule_Details>"));
            string sql = _b.SqlOutput;
            // The old schedules are deleted through an IN subquery over the rules before the
            // inserts; the action class comes from the row's Event member, because this operation
            // takes no event argument.
            Assert.Contains("WHERE RS_RM_Id IN", sql);
            Assert.Contains("@ISIN=XS1 @RM_Action_Class=COUPON", sql);
            Assert.Contains("@str_RS_RM_ID=31", sql);
            // Call price, coupon rate and frequency go into the generic RS_Misc1, RS_Misc2 and
            // RS_Misc3 columns in that order, followed by the coupon type.
            Assert.Contains("@RS_Misc1=101 @RS_Misc2=4.5 @RS_Misc3=Q @coupon_Type=FIXED", sql);
            // The payment date is the schedule's pre-date and the ex-dividend date its date, as Get_Rule_Details reads them back.
            Assert.Matches(@"RS_Schedule_PreDate, RS_Schedule_Date,.*VALUES\(\s*@str_RS_RM_ID,\s*@str_DependantDate,\s*@str_ScheduleDate,", Regex.Replace(sql, @"\s+", " "));
        }

        // The bulk save of an event: the same under the event given, answering the rules' ids.
        [Fact]
        public void SaveBulkScheduleData_AnswersTheRulesIds()
        {
            _b.Rows("Rule_Master", "RM_Id:int,RM_Action_Class", "31,COUPON");

            // Here the event comes from str_Event, and the rule id found, 31, is the operation's
            // answer.
            Assert.Contains("SaveBulkScheduleDataResult>31<", Call("SaveBulkScheduleData", "<StrUser>ops</StrUser><str_Event>COUPON</str_Event><oRule_Details " + Dc + ">" + BulkRow + "</oRule_Details>"));
            string sql = _b.SqlOutput;
            Assert.Contains("@str_RS_RM_ID=31", sql);
            // The coupon type is followed by the two Y/N flags, principal repayment before coupon
            // payment.
            Assert.Contains("@coupon_Type=FIXED @RS_Principle_Repayment=N @RS_Coupon_Payment=Y", sql);
        }

        // A changed rule master's schedules: one insert a row, under the rule, with its active flag.
        [Fact]
        public void DB_Update_Rule_Schedule_DataforUpdatedRuleMaster_InsertsEachRowUnderTheRule()
        {
            // Seeds the IsIdentity probe with 0, the answer SQL Server's COLUMNPROPERTY gives for
            // a column that is not an identity.
            _b.Rows("COLUMNPROPERTY", "IsIdentity:int", "0");
            // One RuleScheduleData_Req row, its members again in alphabetical order.
            string rows = "<oRuleScheduleData_Req " + Dc + "><a:RuleScheduleData_Req><a:Coupon_Rate>4.5</a:Coupon_Rate><a:Coupon_Type>FIXED</a:Coupon_Type><a:End_Date>2026-06-30T00:00:00</a:End_Date><a:Frequency>Q</a:Frequency><a:Remark>R1</a:Remark><a:Start_Date>2026-03-31T00:00:00</a:Start_Date></a:RuleScheduleData_Req></oRuleScheduleData_Req>";

            Assert.Contains("DB_Update_Rule_Schedule_DataforUpdatedRuleMasterResult>true<", Call("DB_Update_Rule_Schedule_DataforUpdatedRuleMaster", "<I_RM_ID>31</I_RM_ID><RM_Active_YN>N</RM_Active_YN>" + rows));
            string sql = _b.SqlOutput;
            // The insert names Rule_Schedule with a database prefix and an empty schema, hence the
            // two dots.
            Assert.Contains("..Rule_Schedule(", sql);
            Assert.Contains("@I_RM_ID=31", sql);
            Assert.Contains("@RM_Active_YN=N", sql);
            // The rule id and its active flag are bound on the insert along with each row's
            // remark, rate, frequency and coupon type.
            Assert.Contains("@Remark=R1 @Coupon_Rate=4.5 @Frequency=Q @Coupon_Type=FIXED", sql);
        }

        // The INTMAP FTP template (read by 044's INTMAP service and by 288's template details) names the file fetched into its
        // local folder, whose path the answer carries; a file that the server lacks fails the transfer and answers null.
        [Fact]
        public void Get_ImportFilePath_FetchesTheTemplatesFileByFtpAndAnswersItsLocalPath()
        {
            // Puts the file on the FTP test server and keeps its path, so the file can be deleted
            // later for the failure case.
            string local = Path.Combine(_b.DataFolder, "ftp225"), remote = FtpServer.Put("in225", "schedule225.csv", "XS0001,COUPON");
            Directory.CreateDirectory(local);
            // The template row names the remote folder and file, the local folder, and the local
            // name import225.csv that the file is saved under.
            _b.Rows("TELVODEX_Template_master", FtpServer.Template("in225", "schedule225.csv", local, "import225.csv"));
            string request = FtpServer.ImportFilePathBody(Dc) + "<strLogPath>/tmp/PelroRioLogs</strLogPath>";

            // The answered path must be the local folder and local file name joined with a
            // backslash, and the next line checks that the file's content arrived intact.
            Assert.Contains("strImportFilePath>" + local + "\\import225.csv<", Call("Get_ImportFilePath", request));
            Assert.Equal("XS0001,COUPON", File.ReadAllText(Path.Combine(local, "import225.csv")));
            // The template is looked up by the product, template and event codes that the request
            // body carries.
            Assert.Contains("@Product_Code=FX @Template_Code=RATES @Event_Code=IMPORT", _b.SqlOutput);
            File.Delete(remote);
            // Once the remote file is deleted, the same request fails its transfer, and the result
            // element comes back present but nil.
            Assert.Matches("Get_ImportFilePathResult[^>]* i:nil=\"true\"", Call("Get_ImportFilePath", request));
        }
    }
}
