/*
 * Drives the bond maintenance service end to end through the shared BackEnd fixture. Each test
 * seeds table rows or settings, calls one or more operations over HTTP, then checks the answer's
 * XML element values and the SQL the service logged. Url builds an operation address, and Post
 * sends a JSON body and fails the test on any status but OK. V pulls element texts out of an
 * answer, and Last picks the most recent logged statement with a given opening. The fixture and
 * its SQL log may already hold earlier calls, so tests read the last matching statement. Tests
 * that change settings put them back at their end.
 */
using System.IO;
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;
using Xunit;

namespace BackEnd.Tests
{
    /// <summary>
    /// 034_PelroRioServicesBonds: the bond maintenance service (PelroRio_Bond_Maintenance), as the host hosts it: a webHttp
    /// endpoint (its contract has one web operation, a JSON GET); every other operation is a POST of a wrapped JSON body
    /// answering XML.
    /// </summary>
    [Collection("BackEnd")]
    public class BondMaintenanceTests
    {
        /// <summary>
        /// Collection fixture that xUnit injects for the "BackEnd" collection. Every test class in
        /// that collection gets the same instance, so settings and the SQL log it holds are seen by
        /// later tests.
        /// </summary>
        private readonly BackEndFixture _b;

        public BondMaintenanceTests(BackEndFixture b)
        {
            _b = b;
        }

        /// <summary>
        /// Joins the fixture's base address for this project and service with the operation name;
        /// for example, Url("Get_Issuer") ends in "/Get_Issuer". Both the GET test and the POST
        /// tests address operations this way.
        /// </summary>
        private string Url(string operation)
        {
            return _b.Address("034_PelroRioServicesBonds", "PelroRio_Bond_Maintenance") + "/" + operation;
        }

        /// <summary>
        /// Sends json and returns the answer body. When json is omitted it is an empty object,
        /// which suits operations with no arguments. The body is passed as the assertion message,
        /// so a failing status shows the service's error text. Calls that expect a failure use
        /// _b.PostJson directly instead.
        /// </summary>
        private string Post(string operation, string json = "{}")
        {
            var (status, body) = _b.PostJson(Url(operation), json);
            Assert.True(status == HttpStatusCode.OK, body);
            return body;
        }

        /// <summary>The values of an answer's elements of that name.</summary>
        private static string[] V(string answer, string name)
        {
            // Matches an opening tag of exactly that name, with or without attributes, and
            // captures the text up to the next '<'. A longer name does not match: "Credit_Rating"
            // skips "<Credit_Rating1>". Self-closing elements give nothing, and an element holding
            // child elements gives an empty string. The match is case-sensitive.
            return Regex.Matches(answer, "<" + name + "( [^>]*)?>([^<]*)<").Cast<Match>().Select(m => m.Groups[2].Value).ToArray();
        }

        private string Last(string sqlStart)
        {
            return _b.SqlOutput.Split('\n').Last(l => l.StartsWith(sqlStart));
        }

        [Fact]
        public void Get_Bond_Browser_Data_JSON_FiltersTheProposalsOverAGet()
        {
            // Coupon_Rate is typed decimal, so the JSON answer carries it as the number 5.25,
            // which the first assertion checks unquoted.
            _b.Rows("Temp_Bond_Proposal_bonds", "Note_master_ID,ISIN,Issuer_Name,Template_Name,Coupon_Rate:decimal", "N1,XS001,Acme,Callable Bond,5.25");

            // The JSON operation is a GET, so its arguments go in the query string, and WebClient
            // throws on a non-success status. Coupon 5 to 6 keeps the 5.25 row. Currency US and
            // command id N1 add the filters checked below, and the empty values add none.
            string body = new WebClient().DownloadString(Url("Get_Bond_Browser_Data_JSON")
                + "?Searchby=&I_Coupon_to=6&I_Coupon_From=5&I_Date_From=&I_Date_to=&I_Ccy=US&I_other=Currency&I_ISIN_Name=&I_Product_Name=&product_type=&strCommandId=N1");

            Assert.Contains("\"Coupon_Rate\":5.25,", body);
            Assert.Contains("\"Issuer_Name\":\"Acme\"", body);
            // The Top 10 query gets the coupon range, the currency LIKE and the note-id filter,
            // all bound as parameters rather than spliced into the text.
            string sql = Last("SQL select Top 10");
            Assert.Contains("And ( Coupon_Rate >= @CouponFrom  and Coupon_Rate <= @CouponTo)  And denomination_Ccy Like '%' + @I_Ccy + '%'   And Note_master_ID = @strCommandId", sql);
            Assert.Contains("@CouponFrom=5 @CouponTo=6 @strCommandId=N1 @I_Ccy=US", sql);
        }

        /// <summary>
        /// Builds the JSON body the paged browser operations take. Every filter field is present
        /// and empty unless given, with entity 3, page 2 and 20 rows a page fixed. ccy is the
        /// search text, other chooses which column it is matched against, sort names the ordering
        /// column, and publish fills I_PublishtoSales. Callers of the count operation strip the
        /// paging fields with a Replace that finds its text only when sort is empty.
        /// </summary>
        private static string Browse(string ccy, string other, string sort, string bidFrom, string bidTo, string publish)
        {
            return "{\"Searchby\":\"\",\"I_Coupon_to\":\"\",\"I_Coupon_From\":\"\",\"I_Date_From\":\"\",\"I_Date_to\":\"\",\"I_Ccy\":\"" + ccy + "\",\"I_other\":\"" + other
                + "\",\"I_ISIN_Name\":\"\",\"I_Product_Name\":\"\",\"product_type\":\"\",\"strCommandId\":\"\",\"strEntityID\":3,\"PageNo\":2,\"RowsPerPage\":20,\"sortingStr\":\"" + sort
                + "\",\"I_BidPrice_From\":\"" + bidFrom + "\",\"I_BidPrice_to\":\"" + bidTo + "\",\"I_AskPrice_From\":\"\",\"I_AskPrice_to\":\"\",\"I_BidYield_From\":\"\",\"I_BidYield_to\":\"\","
                + "\"I_AskYield_From\":\"\",\"I_AskYield_to\":\"\",\"I_Tenor_From\":\"\",\"I_Tenor_to\":\"\",\"I_LTV1_From\":\"\",\"I_LTV1_to\":\"\",\"I_PublishtoSales\":\"" + publish
                + "\",\"I_prrfilter\":\"\",\"I_Coupontype\":\"\",\"I_CouponFrequency\":\"\",\"I_Ytmfrom\":\"\",\"I_Ytmto\":\"\"}";
        }

        [Fact]
        public void Get_Bond_Browser_Data_PagesTheFilteredBonds()
        {
            // Settings() with no entries leaves the maker/checker flag unset, which the final
            // DoesNotContain on ApproveYN relies on.
            _b.Settings();
            _b.Rows("VW_Bond_Browser", "Note_master_ID,ISIN,Issuer_Name,Bid_Price:decimal", "N2,XS002,Beta,99.5");

            // Bid price 99 to 100 keeps the seeded 99.5 row. "currency" matches the search text
            // against denomination_Ccy, and publish "Y" adds the C_YN_Order_Input filter.
            string body = Post("Get_Bond_Browser_Data", Browse("EUR", "currency", "Maturity_Date", "99", "100", "Y"));

            Assert.Equal(new[] { "N2" }, V(body, "Note_master_ID"));
            Assert.Equal(new[] { "99.5" }, V(body, "Bid_Price"));
            string sql = Last("SQL select Bond_Contingent_Condition");
            Assert.Contains("And ( Bid_Price >= @BidPriceFrom  and Bid_Price <= @BidPriceTo)  And ( C_YN_Order_Input = @PublishtoSales)  And denomination_Ccy Like '%' + @I_Ccy + '%'", sql);
            // Page 2 of 20 rows means OFFSET (2 - 1) * 20 skips the first 20 rows and FETCH NEXT
            // takes 20. A sort on Maturity_Date is ordered as a date.
            Assert.Contains("ORDER BY Convert(date,Maturity_Date)  asc    OFFSET(( @PageNo - 1) *  @RowsPerPage) ROWS FETCH NEXT @RowsPerPage ROWS ONLY", sql);
            Assert.Contains("@EntityID=3 @PageNo=2 @RowsPerPage=20 @BidPriceFrom=99 @BidPriceTo=100 @PublishtoSales=Y @I_Ccy=EUR", sql);
            Assert.DoesNotContain("ApproveYN", sql);
        }

        /// <summary>With the entity's maker/checker on, only approved bonds are browsed; another sort column is ordered by as a column (quoted, it was a
        /// constant that SQL Server refuses).</summary>
        [Fact]
        public void Get_Bond_Browser_Data_ListsOnlyApprovedBondsUnderMakerChecker()
        {
            // Turns on entity 3's maker/checker setting. The Settings() call at the end puts it
            // back, so later tests sharing the fixture browse without it.
            _b.Settings("EnableBondMaintenance_MakerChecker,Y,3,N");

            // Every filter is empty, so only the approval filter and the ISIN sort shape the
            // query, and no currency parameter is bound.
            Post("Get_Bond_Browser_Data", Browse("", "", "ISIN", "", "", ""));

            string sql = Last("SQL select Bond_Contingent_Condition");
            Assert.Contains("And ( isnull(ApproveYN,'Y') = 'Y')", sql);
            // The sort column is wrapped in brackets, so it is read as a column name.
            Assert.Contains("ORDER BY [ISIN]  asc", sql);
            Assert.DoesNotContain("@I_Ccy", sql);
            _b.Settings();
        }

        /// <summary>A filter that queries early (an ISIN; ALL, here six times for no rows) gives each early query its own parameters: the final query
        /// was refused the ones an earlier command held.</summary>
        [Fact]
        public void BrowserReads_WithFiltersThatQueryEarly_AnswerTheFinalQuery()
        {
            _b.Settings();
            _b.Rows("VW_Bond_Browser", "Note_master_ID,ISIN", "N2,XS002");

            // The ISIN text "XS00" makes the browse run an ISIN query before the final paged one.
            // The final query must still bind its own @ISIN_Name and answer N2.
            string body = Post("Get_Bond_Browser_Data", Browse("", "", "", "", "", "").Replace("\"I_ISIN_Name\":\"\"", "\"I_ISIN_Name\":\"XS00\""));
            // Search type ALL with a currency no row matches sends the JSON read through several
            // Top 10 queries before its final one.
            new WebClient().DownloadString(Url("Get_Bond_Browser_Data_JSON")
                + "?Searchby=&I_Coupon_to=&I_Coupon_From=&I_Date_From=&I_Date_to=&I_Ccy=ZZ&I_other=ALL&I_ISIN_Name=&I_Product_Name=&product_type=&strCommandId=");

            Assert.Equal(new[] { "N2" }, V(body, "Note_master_ID"));
            Assert.Contains("And ISIN Like   '%' + @ISIN_Name + '%'", Last("SQL select Bond_Contingent_Condition"));
            Assert.Contains("ROWS ONLY @EntityID=3 @PageNo=2 @RowsPerPage=20 @ISIN_Name=XS00", Last("SQL select Bond_Contingent_Condition"));
            // Counts every line of the SQL log that opens with the Top 10 query.
            Assert.Equal(7, _b.SqlOutput.Split('\n').Count(l => l.StartsWith("SQL select Top 10")));
            // The last Top 10 query closes the ALL search's bracket with the Fixing_frequency
            // test, then sorts by Note_Master_Id descending.
            Assert.Contains("OR Fixing_frequency Like '%' + @I_Ccy + '%'  )   ORDER BY Note_Master_Id  desc", Last("SQL select Top 10"));
        }

        /// <summary>A search of ALL whose text no product name matches keeps its fallbacks (the ISIN or'd, not and'ed) in one bracket, under the
        /// base filters, whose empty issuer is '' (the fallbacks' OR passed by maturity and every filter).</summary>
        [Fact]
        public void BrowserReads_SearchingAll_KeepTheFallbacksInOneBracket()
        {
            _b.Settings();
            // The view is seeded with columns but no rows, so the ALL search matches no product
            // name and keeps its fallback conditions.
            _b.Rows("VW_Bond_Browser", "Note_master_ID,ISIN");

            Post("Get_Bond_Browser_Data", Browse("XS9", "ALL", "", "", "", ""));
            // The count operation takes the same body without the paging and sort fields. Because
            // Browse was given an empty sort here, the Replace finds its text.
            Post("Get_Bond_Browser_Data_Filter_Total_Count", Browse("XS9", "ALL", "", "", "", "").Replace("\"PageNo\":2,\"RowsPerPage\":20,\"sortingStr\":\"\",", ""));

            // Checks the paged query and the count query alike. The count query's log line opens
            // with the date conversion call.
            foreach (string sql in new[] { Last("SQL select Bond_Contingent_Condition"), Last("SQL select PelroRioCommon.dbo.ConvertDateToEntitySpecificDate") })
            {
                Assert.Contains("(Issuer_Name <> '' and Issuer_Name is not null)", sql);
                // The pattern accepts @Ccy or @I_Ccy, because the two operations name the search
                // parameter differently, and it allows any run of spaces. ORDER BY must follow the
                // closing bracket, so every fallback sits inside it.
                Assert.Matches(@"And  \( Product_Name Like '%' \+ @(I_)?Ccy \+ '%' +OR ISIN Like .* OR Fixing_frequency Like '%' \+ @(I_)?Ccy \+ '%' +\) +ORDER BY", sql);
            }
        }

        // Get_Issuer, Get_Guarantor, Get_TraderPortfolio, Get_SalesPortfolio, Get_Country and Get_CountryCode each read one
        // master table (active rows) and return its rows.
        [Fact]
        public void LookUps_ReturnTheActiveRowsOfTheirMasters()
        {
            // Each master gets one row. The active-row and PM_Type filters are checked in the
            // logged SQL below, not through the rows.
            _b.Rows("Issuer_Master", "Issuer_Id:int,Issuer_code,Issuer_Name", "4,ACM,Acme Corp");
            _b.Rows("Guarantor_Master", "Guarantor_Name", "STATE");
            _b.Rows("Portfolio_Master", "PM_Name", "Book A");
            _b.Rows("Country_Master", "Country_Code,Country_Name", "SG,Singapore");

            Assert.Equal(new[] { "Acme Corp" }, V(Post("Get_Issuer"), "Issuer_Name"));
            Assert.Equal(new[] { "STATE" }, V(Post("Get_Guarantor"), "Guarantor_Name"));
            Assert.Equal(new[] { "Book A" }, V(Post("Get_TraderPortfolio"), "PM_Name"));
            // Trader and sales portfolios read the same table and differ only in the PM_Type value
            // of their WHERE clause.
            Assert.Equal(new[] { "Book A" }, V(Post("Get_SalesPortfolio"), "PM_Name"));
            Assert.Equal(new[] { "Singapore" }, V(Post("Get_Country"), "Country_Name"));
            // A single-argument operation takes a bare JSON string as its body; the name is bound
            // as @Country_Name.
            Assert.Equal(new[] { "SG" }, V(Post("Get_CountryCode", "\"Singapore\""), "Country_Code"));
            string sql = _b.SqlOutput;
            Assert.Contains("..Issuer_Master  WITH (NOLOCK)   where Active_YN ='Y' order by Issuer_code", sql);
            Assert.Contains("..Portfolio_Master  WITH (NOLOCK)   where PM_Type='TRADER'", sql);
            Assert.Contains("..Portfolio_Master  WITH (NOLOCK)   where PM_Type='SALES'", sql);
            Assert.Contains("@Country_Name=Singapore", sql);
        }

        [Fact]
        public void Update_GuarantorRating_SetsTheThreeRatingsOfTheGuarantor()
        {
            // credit_Rating2 is sent as null and appears in the log with no value, so the third
            // rating is still bound.
            string body = Post("Update_GuarantorRating", "{\"guarantor_Name\":\"ACME\",\"credit_Rating\":\"AA\",\"credit_Rating1\":\"A+\",\"credit_Rating2\":null}");

            Assert.Contains(">true<", body);
            // All three rating columns are set in one statement keyed by the guarantor name.
            Assert.Contains("set Credit_Rating = @credit_Rating,Credit_Rating1 = @credit_Rating1 , Credit_Rating2 = @credit_Rating2 where Guarantor_Name = @guarantor_Name @credit_Rating=AA @credit_Rating1=A+ @credit_Rating2= @guarantor_Name=ACME", _b.SqlOutput);
        }

        /// <summary>
        /// Seeds the note's template (12), the largest rule id (41) and an identity RM_Id column,
        /// then saves one rule for note N7 with a single schedule row. ruleEvent picks the payment
        /// formula. The template id 9 in the body is not the one saved, as the assertions show.
        /// </summary>
        private string InsertRule(string ruleEvent)
        {
            _b.Rows("Note_Master", "Template_ID", "12");
            _b.Rows("Rule_Master", "MAXVAL:int", "41");
            _b.Rows("COLUMNPROPERTY", "IsIdentity:int", "1");
            return Post("Insert_Rule_Master_Data", "{\"I_strTemplate_ID\":\"9\",\"I_strDescription\":\"d\",\"I_strRuleLevel\":\"NOTE\",\"I_strUser\":\"ops\",\"I_strNote_Master_ID\":\"N7\","
                + "\"I_strEvent\":\"" + ruleEvent + "\",\"I_strFrequency\":\"2\",\"I_startDate\":\"15-Jan-2024\",\"I_EndDate\":\"15-Jul-2025\",\"I_OffDays\":\"0\",\"objRule_Schedule_Data\":"
                + "[{\"RS_Misc2\":\"5\",\"RS_Misc3\":\"2\",\"Period_Start_Date\":\"\\/Date(1705276800000)\\/\",\"Period_End_Date\":\"\\/Date(1721001600000)\\/\",\"coupon_type\":\"FIXED\"}]}");
        }

        /// <summary>
        /// The rule takes the note's template, the next rule id as its sequence, and pays the nominal at maturity; its schedule rows
        /// go to the rule last written. (GetNextValue and GetMaxValue cleared the caller's statement and accessor, so the save failed; an identity
        /// RM_Id got a value and @RS_Misc3 was bound over by @coupon_type.)
        /// </summary>
        [Fact]
        public void Insert_Rule_Master_Data_SavesTheRuleAndItsScheduleRows()
        {
            // The event is given in lower case with spaces around it and still selects the
            // maturity formula.
            Assert.Contains(">true<", InsertRule(" maturity "));

            string rule = Last("SQL Insert into PelroRioCommon..Rule_Master");
            // The sequence is the largest rule id plus one: 41 + 1 = 42. The action 'Pay' follows
            // it.
            Assert.Matches(@"Values\(\s*@I_strTemplate_ID,42,'Pay',", rule);
            // @I_strTemplate_ID is bound to the note's template 12, not the 9 the body sent.
            Assert.Contains("@I_strTemplate_ID=12 ", rule);
            Assert.Contains("@RM_Formula=NOMINAL_AMT @RM_Otherwise_Text=NOMINAL_AMT", rule);
            // The schedule row is tied to @NextRM_ID 41, the rule last written, and its dates are
            // logged in dd-MMM-yyyy form. RS_Misc3 and coupon_type each keep their own values.
            Assert.Contains("@NextRM_ID=41 @Period_End_Date=15-Jul-2024 @Period_Start_Date=15-Jan-2024 @RS_Misc2=5 @RS_Misc3=2 @coupon_type=FIXED", Last("SQL Insert into   PelroRioCommon..Rule_Schedule"));
        }

        [Fact]
        public void Insert_Rule_Master_Data_PaysACouponForOtherEvents()
        {
            // An event other than maturity pays a coupon:
            // NOMINAL_AMT*DCF_LL*NM.Interest_Rate*0.01, where 0.01 scales the rate from percent.
            InsertRule("COUPON");

            Assert.Contains("@RM_Formula=NOMINAL_AMT*DCF_LL*NM.Interest_Rate*0.01 @RM_Otherwise_Text='''C:'' + ND.Note_CCY", Last("SQL Insert into PelroRioCommon..Rule_Master"));
        }

        [Fact]
        public void Bonds_Get_Next_Last_CouponDate_AnswersTheProcedureOutputsAsDates()
        {
            // The procedure's result row is seeded under its O_ output columns. The 1900-01-01
            // values and the empty last call price are outside the fields checked below.
            _b.Rows("USP_GET_Bond_Schedule_Dates_New", "O_Last_Coupon_Date:datetime,O_Next_Coupon_Date:datetime,O_Last_Call_Date:datetime,O_Next_Call_Date:datetime,O_Next_Par_Date:datetime,"
                + "O_Last_Call_Price,O_Next_Call_Price,O_ExDiv_Date:datetime,record_date:datetime,O_Status", "2024-01-15,2024-07-15,1900-01-01,2025-01-15,1900-01-01,,101.5,2024-07-08,2024-07-01,Y");

            string body = Post("Bonds_Get_Next_Last_CouponDate", "{\"settlmentDate\":\"15-Apr-2024\",\"Note_master_Id\":\"N7\"}");

            // Each named element must occur exactly once (Single), and each date output comes back
            // as dd-MMM-yyyy text. The answer drops the O_ prefix except on O_Status.
            Assert.Equal("15-Jan-2024|15-Jul-2024|15-Jan-2025|101.5|08-Jul-2024|01-Jul-2024|Y", string.Join("|", new[] { "Last_Coupon_Date", "Next_Coupon_Date", "Next_Call_Date",
                "Next_Call_Price", "ExDiv_Date", "record_date", "O_Status" }.Select(n => V(body, n).Single())));
            // The settlement date and the note id are passed to the procedure as parameters.
            Assert.Contains("EXEC USP_GET_Bond_Schedule_Dates_New @Note_ID=N7 @Settlement_Date=15-Apr-2024", _b.SqlOutput);
        }

        [Fact]
        public void Insert_dataforMakerChecker_SendsTheBondForApprovalAsInsertOrUpdate()
        {
            // ProductSaveMode "insert" sends the bond as IUDType I, and the answer is the note id.
            string insert = Post("Insert_dataforMakerChecker", "{\"ProductSaveMode\":\"insert\",\"Note_master_Id\":\"N7\",\"StrXML\":\"<x/>\",\"objTemplateData\":null,\"LoginID\":\"maker\"}");
            // AMEND is sent as IUDType U; the assertion below finds it by note N8.
            Post("Insert_dataforMakerChecker", "{\"ProductSaveMode\":\"AMEND\",\"Note_master_Id\":\"N8\",\"StrXML\":\"<y/>\",\"objTemplateData\":null,\"LoginID\":\"maker\"}");

            Assert.Equal(new[] { "N7" }, V(insert, "string"));
            string sql = _b.SqlOutput;
            Assert.Contains("EXEC USP_InsertBondMaintenanceForApprove @xmlNote_Order_Details=<x/> @LoginID=maker @NoteMasterID=N7 @IUDType=I", sql);
            Assert.Contains("@NoteMasterID=N8 @IUDType=U", sql);
        }

        /// <summary>An unknown bond's failure is logged and answered as PelroRioServiceException (the loggers were never made: a NullReferenceException).</summary>
        [Fact]
        public void CheckMakerChecker_IsTrueOnlyForTheMakerAndFailsForAnUnknownBond()
        {
            // The stored maker is Maker1, and login MAKER1 still gets true, so the comparison
            // ignores case.
            _b.Rows("note_master", "Note_master_id,MakerForApproval", "N7,Maker1");
            const string log = "/tmp/PelroRioLogs/PelroRioServiceException.log";
            // Takes the log's current length so only what this test's calls append is read back. A
            // missing file counts as length 0.
            long logged = File.Exists(log) ? new FileInfo(log).Length : 0;

            Assert.Contains(">true<", Post("CheckMakerChecker", "{\"LoginID\":\"MAKER1\",\"NoteMasterID\":\"N7\"}"));
            Assert.Contains(">false<", Post("CheckMakerChecker", "{\"LoginID\":\"checker\",\"NoteMasterID\":\"N7\"}"));
            // N9 has no note_master row, so the service answers 500. PostJson is called directly
            // because Post would fail the test on that status.
            Assert.Equal(HttpStatusCode.InternalServerError, _b.PostJson(Url("CheckMakerChecker"), "{\"LoginID\":\"checker\",\"NoteMasterID\":\"N9\"}").Status);

            // Reads only the text appended since the length was taken.
            string written = File.ReadAllText(log).Substring((int)logged);
            // The appended text carries the DataTable error for the empty result and the
            // data-layer method it came from.
            Assert.Contains("There is no row at position 0.", written);
            Assert.Contains("DB_PelroRio_Bond_Maintenance.DB_CheckMakerChecker", written);
        }

        /// <summary>An update audits the bond's old values before its template row is changed, saves it by procedure, then audits the new ones.</summary>
        [Fact]
        public void Insert_Bond_Data_Use_StorPrc_UpdatesTheTemplateRowAndSavesTheBond()
        {
            // These fields are the ones the assertions depend on; every other string member is
            // sent empty.
            var given = new System.Collections.Generic.Dictionary<string, string> { ["PRODUCTSUBTYPE"] = "BND", ["ISINCode"] = "XS001", ["Primary_Market_YN"] = "N",
                ["EntityID"] = "3", ["CPN_FREQ"] = "2", ["PAR_AMT"] = "100" };
            // Every text member is sent (the template update reads each one), every date a real one.
            string data = string.Join(",", typeof(PelroRio.Services.Bonds.DataContract.PelroRio_Bonds_Insert_Update_Template_Data).GetProperties()
                .Where(p => p.PropertyType == typeof(string) || p.PropertyType == typeof(System.DateTime))
                .Select(p => "\"" + p.Name + "\":\"" + (p.PropertyType == typeof(string) ? (given.TryGetValue(p.Name, out string v) ? v : "") : "\\/Date(1705276800000)\\/") + "\""));
            _b.Settings();

            // UPDATE mode for note 42 with the full template object; the answer echoes the note
            // id.
            string body = Post("Insert_Bond_Data_Use_StorPrc", "{\"ProductSaveMode\":\"UPDATE\",\"Note_master_Id\":\"42\",\"StrXML\":\"<x/>\",\"objTemplateData\":{" + data + "},\"LoginID\":\"ops\"}");

            Assert.Equal(new[] { "42" }, V(body, "string"));
            string sql = _b.SqlOutput;
            // Finds the audit of old values (flag O) and requires it to sit before the BND
            // template update. If either statement is missing, IndexOf gives -1 and the range
            // check fails.
            int old = sql.IndexOf("EXEC USP_BondMaintenance_AuditTrail @NoteMasterID=42 @LoginID=ops @OldNewValue=O");
            Assert.InRange(old, 0, sql.IndexOf("Update PelroRioCommon.finiqapp.[BND]"));
            Assert.Contains("@ISINCode=XS001", sql);
            // The save procedure gets the mode, the XML and two database names; its output
            // parameters are logged as NULL.
            Assert.Contains("EXEC USP_Bond_MultiProduct_Save @Product_Save_Mode=UPDATE @xmlNote_Order_Details=<x/> @DCDdbName=PelroRioDCD @RatesDBName=PelroRioRates @Template_Sr_No=0 @Note_Master_ID=NULL @O_errOut=NULL", sql);
            // The new values are audited with flag N.
            Assert.Contains("EXEC USP_BondMaintenance_AuditTrail @NoteMasterID=42 @LoginID=ops @OldNewValue=N", sql);
        }

        /// <summary>A rejected amendment puts the bond back to approved; a rejected new bond (pending insert) only loses its pending rows.</summary>
        [Fact]
        public void Reject_dataformakerchecker_ReapprovesOnlyAnAmendedBond()
        {
            // N7 has a pending insert row (IUDType I, not approved); N8 has none.
            _b.Rows("BondMaintenanceMakerChecker", "note_master_id,IUDType,ApprovedYN", "N7,I,N");

            Assert.Contains(">true<", Post("Reject_dataformakerchecker", "\"N7\""));
            Assert.Contains(">true<", Post("Reject_dataformakerchecker", "\"N8\""));

            string sql = _b.SqlOutput;
            // N7, a pending new bond, must not be set back to approved. Only its unapproved rows
            // are deleted.
            Assert.DoesNotContain("set ApproveYN = 'Y' where Note_master_id  = @NoteMasterID @NoteMasterID=N7", sql);
            // N8 has no pending insert, so it is set back to ApproveYN 'Y'.
            Assert.Contains("set ApproveYN = 'Y' where Note_master_id  = @NoteMasterID @NoteMasterID=N8", sql);
            Assert.Contains("delete from  BondMaintenanceMakerChecker    where Note_master_id  = @NoteMasterID and ApprovedYN = 'N' @NoteMasterID=N7", sql);
        }

        /// <summary>Without an identity column the criterion's ID is the next one (GetNextValue left the statement and accessor cleared).</summary>
        [Fact]
        public void PelroRio_Criteria_Online_Offline_Data_InsertsTheCriterionWithTheNextId()
        {
            // IsIdentity 0 means the ID column has no identity, so the service computes the ID.
            // The largest ID 6 plus one gives 7, written as a literal in the VALUES list.
            _b.Rows("COLUMNPROPERTY", "IsIdentity:int", "0");
            _b.Rows("PelroRio_Criteria_Online_Offline", "MAXVAL:int", "6");

            string body = Post("PelroRio_Criteria_Online_Offline_Data", "{\"FCO_Currency\":\"USD\",\"FCO_Issuer\":\"Acme\",\"FCO_BondType\":\"CORP\",\"FCO_Status\":\"OFFLINE\",\"FCO_UpdatedBy\":\"ops\"}");

            Assert.Contains(">true<", body);
            string insert = Last("SQL Insert into   PelroRioCommon..PelroRio_Criteria_Online_Offline");
            Assert.Contains("(   ID,   FCO_Currency,", insert);
            Assert.Contains("Values (  7, @FCO_Currency", insert);
            Assert.Contains("@FCO_Currency=USD", insert);
            Assert.Contains("SELECt MAx(ID) from PelroRioCommon..PelroRio_Criteria_Online_Offline", _b.SqlOutput);
        }

        /// <summary>MakeOffline saves the criterion and takes its bonds offline by the id it got; Delete_Bond_OnOff_Activate puts them back online.</summary>
        [Fact]
        public void MakeOffline_TakesTheNewCriterionsBondsOfflineAndDeleteBringsThemBack()
        {
            // With an identity ID, the service reads back the id the insert got (9 here) and
            // passes it to the offline procedure.
            _b.Rows("COLUMNPROPERTY", "IsIdentity:int", "1");
            _b.Rows("PelroRio_Criteria_Online_Offline", "ID:int", "9");

            Assert.Contains(">true<", Post("MakeOffline", "{\"objOnlineOffline\":{\"FCO_Currency\":\"USD\",\"FCO_Status\":\"OFFLINE\"},\"Template\":\"BND\"}"));
            // The delete is given that same id as a bare string and runs the procedure with status
            // ONLINE.
            Assert.Contains(">true<", Post("Delete_Bond_OnOff_Activate", "\"9\""));

            string sql = _b.SqlOutput;
            Assert.Contains("EXEC Update_Bonds_Online_Offline @OffID=9 @status=OFFLINE", sql);
            Assert.Contains("EXEC Update_Bonds_Online_Offline @OffID=9 @status=ONLINE", sql);
        }

        // DeactivateAllActiveInactiveBonds, ActivateAllActiveInactiveBonds, Verify_Prod, Update_Yield_Status, DB_Delete_bonds and
        // Delete_FCO each send one statement with their arguments and answer true.
        [Fact]
        public void StatusWrites_SendTheirStatementWithTheArguments()
        {
            // Each call answers true. The assertions below check the statement text and bound
            // values each one logged.
            Assert.Contains(">true<", Post("DeactivateAllActiveInactiveBonds", "\"BND\""));
            Assert.Contains(">true<", Post("ActivateAllActiveInactiveBonds", "\"GOV\""));
            Assert.Contains(">true<", Post("Verify_Prod", "{\"Note_Master_id\":\"N7\",\"Uname\":\"u\",\"LaunchDate\":\"01-Mar-2026\",\"launchby\":\"boss\",\"Verified_At\":\"02-Mar-2026\"}"));
            Assert.Contains(">true<", Post("Update_Yield_Status", "{\"I_strNoteMasterID\":\"N7\",\"I_strUpdateFlag\":\"N\"}"));
            // Template_Name contains ']'. In the logged DELETE it is doubled inside the brackets
            // ([BND]]x]), so the name stays one bracketed identifier.
            Assert.Contains(">true<", Post("DB_Delete_bonds", "{\"Template_Name\":\"BND]x\",\"Template_Sr_No\":\"3\",\"Note_master_id\":\"N8\"}"));
            // Delete_FCO takes no arguments, so the default empty object is posted.
            Assert.Contains(">true<", Post("Delete_FCO"));

            string sql = _b.SqlOutput;
            // Deactivating sets Active_YN_Flag 'N' on FI bonds whose status is Active or Inactive.
            Assert.Contains("set Active_YN_Flag = 'N'   where type = 'FI' and Bond_Status in ('Active','Inactive')", sql);
            Assert.Contains("where Template_Code = @strTemplateCode ) @strTemplateCode=GOV", sql);
            // Verify_Prod writes the launch date, launcher and verification time, and launchby
            // fills both Launched_by and Verified_By.
            Assert.Contains("SET Verify_YN_Flag='Y' , Launch_Date=@LaunchDate , Launched_by=@launchby ,Verified_At=@Verified_At ,Verified_By=@launchby where Note_Master_id=@Note_Master_id @Note_Master_id=N7", sql);
            Assert.Contains("NOTE_MTM_Price  WITH (ROWLOCK) set Yield_Calc='N'  Where NMP_Note_Master_ID=@I_strNoteMasterID @I_strNoteMasterID=N7", sql);
            Assert.Contains("DELETE  FROM PelroRioCommon.FinIQAPP.[BND]]x]  WITH (NOLOCK)  where SR_NO=@Note_master_id", sql);
            Assert.Contains("Delete FROM PelroRioCommon..PelroRio_Criteria_Online_Offline WITH (ROWLOCK)", sql);
        }

        [Fact]
        public void GetBondOfflineDetails_PagesTheCriteriaAndCountsThem()
        {
            _b.Rows("PelroRio_Criteria_Online_Offline", "ID:int,FCO_Currency,FCO_Status", "3,USD,OFFLINE", "4,EUR,ONLINE");

            // With pageno 2 and rowsperpage 10, OFFSET (2 - 1) * 10 skips 10 rows; both values are
            // bound as parameters.
            string body = Post("GetBondOfflineDetails", "{\"rowsperpage\":\"10\",\"pageno\":\"2\"}");

            Assert.Equal(new[] { "USD", "EUR" }, V(body, "FCO_Currency"));
            Assert.Contains("OFFSET(( @pageno -1) * @rowsperpage ) ROWS  FETCH NEXT  @rowsperpage  ROWS ONLY @pageno=2 @rowsperpage=10", _b.SqlOutput);
            // The count answers a single long element holding the number of criteria rows, 2 here.
            Assert.Equal(new[] { "2" }, V(Post("GetBondMapDetail_Count"), "long"));
        }

        /// <summary>"note:Y:entity" reads the document generation database's tracking rows, the latest only where the entity says so.</summary>
        [Fact]
        public void Get_Uploaded_Bond_Data_ReadsTheLatestDocumentWhereTheEntitySaysSo()
        {
            // Entity 3's ELI_ShowLatestUploadedDocument is on, which makes the read take only the
            // newest document: TOP 1 by DGT_ID descending.
            _b.Settings("ELI_ShowLatestUploadedDocument,Y,3,N");
            _b.Rows("DocGen_Tracking", "DGT_ID:int,Note_Ref_ID,Document_Output_Path", "15,N7,/docs/a.pdf");

            // The argument packs the note id, a flag and the entity id, separated by colons. Only
            // the note id is bound, as @strBondId.
            string body = Post("Get_Uploaded_Bond_Data", "\"N7:Y:3\"");

            Assert.Equal(new[] { "/docs/a.pdf" }, V(body, "Document_Output_Path"));
            string sql = Last("SQL Select");
            Assert.Contains("TOP 1", sql);
            Assert.Contains("PelroRioDocGen..DocGen_Tracking", sql);
            Assert.Contains("ORDER BY DGT_ID desc", sql);
            Assert.Contains("@strBondId=N7", sql);
            _b.Settings();
        }

        [Fact]
        public void Get_Template_ID_AnswersTheTemplateOfTheCode()
        {
            // Template code BND is bound as @Instrutype, and the answer is the id as a string
            // element.
            _b.Rows("Template_Master", "id:int", "12");

            Assert.Equal(new[] { "12" }, V(Post("Get_Template_ID", "\"BND\""), "string"));
            Assert.Contains("where Template_Code=@Instrutype @Instrutype=BND", _b.SqlOutput);
        }

        // Get_ISIN_Validation, Get_SchemeCode, Get_TemplateNames, Get_Guarantor_Rating, Get_IssuerCountry, Get_CountryMaster,
        // Get_GuarantorRating (1, 2), Get_CreditRating_Addon, Get_Curve_Code, Get_Custodian, Get_ProductGroup_Name, Get_Product_Rating,
        // DB_Get_Frequency, Get_Underlying_Asset, fill_YieldCurve, fillFloatingRateIndex and Get_Field_Visibility each read one table
        // (or a join led by it) and answer its rows.
        [Fact]
        public void MoreLookUps_ReturnTheRowsOfTheirTables()
        {
            // One row per table backs each read. The arguments below reach the SQL as parameters,
            // and some are trimmed first.
            _b.Rows("Note_Master", "ISIN", "XS001");
            _b.Rows("Scheme_Codes", "Scheme_Alias,Scheme_Code,Template_Id:bigint,Template_Name", "BND,S1,12,Callable Bond");
            _b.Rows("Guarantor_Master", "Guarantor_Id:bigint,Guarantor_Name,Credit_Rating,Credit_Rating1,Credit_Rating2", "5,STATE,AA,A+,BBB");
            _b.Rows("Country_Master", "Country_Code,Country_Name", "SG,Singapore");
            _b.Rows("Issuer_Master", "Issuer_Id,Credit_Rating,credit_Rating1,credit_Rating2", "4,AAA,AA,A");
            _b.Rows("Additional_Yield_Curve", "AYCCurrency", "USD");
            _b.Rows("Custodian_Master", "CM_ID:bigint,CM_custodian_Name", "2,Clearstream");
            _b.Rows("Product_Group_Master", "PGM_Product_Group_Code,PGM_Product_Group_Name,PGM_Product_Group_Rating", "G1,Core,3");
            _b.Rows("Frequency_Master", "FM_Id,FM_Code", "1,ANNUAL");
            _b.Rows("AssetDef", "LongName,Code", "US Dollar,USD");
            _b.Rows("Curve_Index_Mapping", "Curve_Name,Index_Name", "SOFR,SOFR3M");
            _b.Rows("UDF_META_DATA", "Field_Display_Name,Field_Visible_YN,Field_Name,template_Id", "Coupon,Y,CPN,12");

            Assert.Equal(new[] { "XS001" }, V(Post("Get_ISIN_Validation", "\"XS001\""), "ISIN"));
            Assert.Equal(new[] { "BND" }, V(Post("Get_SchemeCode"), "Scheme_Alias"));
            Assert.Equal(new[] { "12" }, V(Post("Get_TemplateNames", "\"BND\""), "Template_Id"));
            // The name is sent with spaces around it and bound as STATE, so the value is trimmed.
            Assert.Equal(new[] { "A+" }, V(Post("Get_Guarantor_Rating", "\" STATE \""), "Credit_Rating1"));
            Assert.Equal(new[] { "Singapore" }, V(Post("Get_IssuerCountry"), "Country_Name"));
            // "SG " is bound as SG.
            Assert.Equal(new[] { "Singapore" }, V(Post("Get_CountryMaster", "\"SG \""), "Country_Name"));
            Assert.Equal(new[] { "AA" }, V(Post("Get_GuarantorRating"), "Credit_Rating"));
            Assert.Equal(new[] { "A+" }, V(Post("Get_GuarantorRating1"), "Credit_Rating1"));
            Assert.Equal(new[] { "BBB" }, V(Post("Get_GuarantorRating2"), "Credit_Rating2"));
            // Issuer id 4 is bound as @issuer, and the read keeps only active issuers.
            Assert.Equal(new[] { "AA" }, V(Post("Get_CreditRating_Addon", "\"4\""), "credit_Rating1"));
            Assert.Equal(new[] { "USD" }, V(Post("Get_Curve_Code"), "AYCCurrency"));
            Assert.Equal(new[] { "Clearstream" }, V(Post("Get_Custodian"), "CM_custodian_Name"));
            Assert.Equal(new[] { "G1" }, V(Post("Get_ProductGroup_Name", "\"3\""), "PGM_Product_Group_Code"));
            Assert.Equal(new[] { "3" }, V(Post("Get_Product_Rating", "\"Core\""), "PGM_Product_Group_Rating"));
            Assert.Equal(new[] { "ANNUAL" }, V(Post("DB_Get_Frequency"), "FM_Code"));
            // The asset list reads active FX assets ordered by code.
            Assert.Equal(new[] { "US Dollar" }, V(Post("Get_Underlying_Asset"), "LongName"));
            Assert.Equal(new[] { "SOFR" }, V(Post("fill_YieldCurve"), "Curve_Name"));
            Assert.Equal(new[] { "SOFR3M" }, V(Post("fillFloatingRateIndex", "\"SOFR\""), "Index_Name"));
            Assert.Equal(new[] { "CPN" }, V(Post("Get_Field_Visibility", "\"12\""), "Field_Name"));
            string sql = _b.SqlOutput;
            Assert.Contains("where ISIN = @ISIN @ISIN=XS001", sql);
            Assert.Contains("where SC.Misc2=PC.Product_Id and PC.Product_Name like '%BOND%' AND SC.Active_YN = 'Y'", sql);
            Assert.Contains("And SC.Scheme_Alias=@SchemeCode", sql);
            Assert.Contains("@guarantor_Name=STATE", sql);
            Assert.Contains("@Country_Code=SG", sql);
            Assert.Contains("where Issuer_Id = @issuer", sql);
            Assert.Contains("And Active_YN ='Y' @issuer=4", sql);
            Assert.Contains("and PGM_Product_Group_Name = @GroupName @GroupName=Core", sql);
            Assert.Contains("WHERE ActivationFlag = 1 and TypeAsset='FX' order by Code asc", sql);
            Assert.Contains("where Curve_Name=@strYieldCurve @strYieldCurve=SOFR", sql);
            Assert.Contains("where template_Id=@template_ID @template_ID=12", sql);
        }

        // Get_Rating, Get_AgencyCode, Get_Rating_Rank, Get_CommonData_Type, Get_CommonData_TypeActiveYN, Get_Issuer_Id and Get_Event.
        [Fact]
        public void RatingAndCommonDataLookUps_ReturnTheirRows()
        {
            _b.Rows("Bond_Rating_Master", "Rating_Code,Rating_Id:int,Rating_Rank:int,Agency_Code", "AA,7,2,SP");
            _b.Rows("common_data", "Data_Value,Data_Value_UpperCase,Data_Type", "Retail,RETAIL,CUST");
            _b.Rows("Issuer_Master", "Issuer_Id,Issuer_Name", "4,Acme");
            _b.Rows("Get_Event_Master", "Event_Code,Event_Name", "CPN,Coupon");

            Assert.Equal(new[] { "7" }, V(Post("Get_Rating", "\"SP\""), "Rating_Id"));
            Assert.Equal(new[] { "SP" }, V(Post("Get_AgencyCode"), "Agency_Code"));
            // Get_Rating_Rank takes both codes in one object and filters on both.
            Assert.Equal(new[] { "2" }, V(Post("Get_Rating_Rank", "{\"Rating_Code\":\"AA\",\"Agency_Code\":\"SP\"}"), "Rating_Rank"));
            Assert.Equal(new[] { "RETAIL" }, V(Post("Get_CommonData_Type", "\"CUST\""), "Data_Value_UpperCase"));
            Assert.Equal(new[] { "Retail" }, V(Post("Get_CommonData_TypeActiveYN", "\"CUST\""), "Data_Value"));
            Assert.Equal(new[] { "4" }, V(Post("Get_Issuer_Id", "\"Acme\""), "Issuer_Id"));
            // Events come from a table-valued function rather than a table.
            Assert.Equal(new[] { "Coupon" }, V(Post("Get_Event"), "Event_Name"));
            string sql = _b.SqlOutput;
            Assert.Contains("where Agency_Code = @Agency_Code order by Rating_Rank @Agency_Code=SP", sql);
            Assert.Contains("Rating_Code = @Rating_Code and Agency_Code = @Agency_Code @Rating_Code=AA @Agency_Code=SP", sql);
            Assert.Contains("where ActiveYN = 'Y' AND Data_Type  = @Data_Type", sql);
            Assert.Contains("where  Issuer_Name = @Issuer_Name @Issuer_Name=Acme", sql);
            Assert.Contains("select * from dbo.Get_Event_Master()", sql);
        }

        // Get_Rule_Master_Details, Get_Rule_Master, DB_Get_Rule_Schedule_Details and Get_Schedule_Details read a note's open rules and
        // their schedule rows.
        [Fact]
        public void RuleReads_ReturnTheNotesOpenRulesAndTheirScheduleRows()
        {
            _b.Rows("Rule_Master", "rm_id:bigint,EventName,Description,RM_Active_YN,RM_Note_Master_ID", "3,COUPON,Pay,Y,N7");
            _b.Rows("Rule_Schedule", "RS_Id:bigint,Event,RowNum,coupon_Type,RS_Remarks", "8,COUPON,1,FIXED,r");

            // Rules are read for note N7 and ordered by rule id.
            string details = Post("Get_Rule_Master_Details", "\"N7\"");
            Assert.Equal(new[] { "COUPON" }, V(details, "EventName"));
            Assert.Equal(new[] { "Pay" }, V(details, "Description"));
            Assert.Equal(new[] { "3" }, V(Post("Get_Rule_Master", "\"N7\""), "rm_id"));
            string schedule = Post("DB_Get_Rule_Schedule_Details", "\"N7\"");
            // The answer spells the element RS_id, so V's case-sensitive match needs that casing.
            Assert.Equal(new[] { "8" }, V(schedule, "RS_id"));
            Assert.Equal(new[] { "COUPON" }, V(schedule, "Event"));
            // Schedule details take the note id and a nested rule object.
            Assert.Equal(new[] { "FIXED" }, V(Post("Get_Schedule_Details", "{\"Note_Master_Id\":\"N7\",\"objRuleMaster\":{\"rm_id\":\"3\"}}"), "coupon_Type"));
            string sql = _b.SqlOutput;
            Assert.Contains("And RM_Note_Master_ID =@note_master_id  order by RM_Id @note_master_id=N7", sql);
            // Get_Rule_Master runs the same query text but binds the note under @Note_Master_Id.
            Assert.Contains("And RM_Note_Master_ID =@note_master_id  order by RM_Id @Note_Master_Id=N7", sql);
            Assert.Contains("order by RM.RM_Id,RM.RM_Action_Class,RS.RS_Accrual_StartDate @note_master_id=N7", sql);
            Assert.Contains("order by RM.RM_Id,RM.RM_Action_Class @Note_Master_Id=N7", sql);
        }

        /// <summary>Schedule rows go to the rule last written, whatever RM_ID says; DB_Delete_Data removes a rule with its schedule.</summary>
        [Fact]
        public void RuleScheduleWrites_AddRowsToTheLatestRuleAndDeleteARuleWithItsRows()
        {
            _b.Rows("COLUMNPROPERTY", "IsIdentity:int", "1");
            _b.Rows("Rule_Master", "MAXVAL:int", "41");

            // RM_ID 3 is sent, yet the schedule row is logged with @NextRM_ID 41, the largest rule
            // id seeded.
            Assert.Contains(">true<", Post("Insert_Rule_Schedule_Data", "{\"RM_ID\":\"3\",\"RM_Active_YN\":\"Y\",\"objRule_Schedule_Data\":[{\"RS_Misc2\":\"5\",\"RS_Misc3\":\"2\","
                + "\"Period_Start_Date\":\"\\/Date(1705276800000)\\/\",\"Period_End_Date\":\"\\/Date(1721001600000)\\/\",\"coupon_type\":\"FIXED\"}]}"));
            Assert.Contains(">true<", Post("DB_Delete_Data", "\"3\""));

            Assert.Contains("@NextRM_ID=41 @Period_End_Date=15-Jul-2024 @Period_Start_Date=15-Jan-2024", Last("SQL Insert into   PelroRioCommon..Rule_Schedule"));
            // Both deletes go in one batch with a single @RM_id: the rule by RM_ID and its
            // schedule rows by RS_RM_Id.
            Assert.Contains("DELETE FROM PelroRioCommon..Rule_Master  WITH(ROWLOCK)  WHERE RM_ID = @RM_id DELETE FROM PelroRioCommon..Rule_Schedule  WITH(ROWLOCK)  WHERE RS_RM_Id = @RM_id @RM_id=3", _b.SqlOutput);
        }

        /// <summary>News are read for the note; a save inserts a new item (and notifies) or changes the item of an id that exists, active as 1/0.</summary>
        [Fact]
        public void News_AreReadForTheNoteAndSavedAsNewOrChanged()
        {
            _b.Rows("News_Ticker_Bonds", "News_ID:int,News_Code,News_ActiveYN,News_Note_Master_id", "5,N-1,Y,N7");

            Assert.Equal(new[] { "N-1" }, V(Post("DB_GET_News_Details", "{\"I_Note_Master_id\":\"N7\",\"entity_id\":\"3\"}"), "News_Code"));
            // An empty I_News_id inserts a new item, with active flag Y stored as 1.
            Assert.Contains(">true<", Post("DB_Insert_News_Details", "{\"I_code\":\"N-2\",\"I_active_yn\":\"Y\",\"I_News_id\":\"\",\"I_user_id\":\"ops\",\"I_note_master_id\":\"N7\"}"));
            // Id 5 is given, so this save updates that item, with active flag N stored as 0.
            Assert.Contains(">true<", Post("DB_Insert_News_Details", "{\"I_code\":\"N-1\",\"I_active_yn\":\"N\",\"I_News_id\":\"5\",\"I_user_id\":\"ops\",\"I_note_master_id\":\"N7\"}"));

            string sql = _b.SqlOutput;
            Assert.Contains("where News_Note_Master_id=@News_Note_Master_id ORDER  BY News_Code @entity_id=3 @News_Note_Master_id=N7", sql);
            Assert.Contains("@News_Publish_By,@News_Note_Master_id) @News_Code=N-2", Last("SQL Insert into PelroRioCommon..News_Ticker_Bonds"));
            Assert.Contains("@News_ActiveYN=1", Last("SQL Insert into PelroRioCommon..News_Ticker_Bonds"));
            string update = Last("SQL Update PelroRioCommon..News_Ticker_Bonds");
            Assert.Contains("where News_ID=@News_ID", update);
            Assert.Contains("@News_ActiveYN=0", update);
            // The email notification procedure is called with the note as deal reference and the
            // saving user.
            Assert.Contains("EXEC usp_Insert_Email_Notifications_News @ENS_Deal_Ref=N7 @ENS_Action_Done_by=ops", sql);
        }

        /// <summary>An upload keeps the file as a tracking row and an image row of the tracking id just written; Get_File reads it back;
        /// Delete_Uploaded_PDS_Info removes both.</summary>
        [Fact]
        public void UploadedDocuments_AreStoredReadBackAndDeleted()
        {
            _b.Rows("DocGen_Tracking", "DGT_ID:int,Note_Ref_ID,Document_Output_Path", "15,N7,/docs/a.pdf");
            _b.Rows("DocGen_Tracking_Image", "DGT_ID:int,Note_Ref_ID,Document_Output_Path,DGI_Image:varbinary,DOC_Type", "15,N7,/docs/a.pdf,255044,pdf");

            // The file goes as a JSON byte array, and its name, note, template, extension and
            // chk_flag are logged with the tracking insert.
            Assert.Contains(">true<", Post("Bond_Upload_PDS", "{\"FileName\":\"/docs/a.pdf\",\"Note_Master_Id\":\"N7\",\"TemplateCode\":\"BND\",\"type\":\"F\",\"ext\":\".pdf\",\"file\":[37,80],\"chk_flag\":\"Y\"}"));
            // Get_File takes the note id and a flag joined by a colon, plus the tracking id.
            string file = Post("Get_File", "{\"Note_Ref_Id\":\"N7:Y\",\"Dgt_id\":\"15\"}");
            Assert.Contains(">true<", Post("Delete_Uploaded_PDS_Info", "{\"Note_Ref_id\":\"N7\",\"Dgt_id\":\"15\"}"));

            // The data-contract serializer writes byte[] members as base64 text, so the image
            // element holds a base64 string.
            Assert.Equal(new[] { "JVBE" }, V(file, "DGI_Image"));
            Assert.Equal(new[] { "pdf" }, V(file, "DOC_Type"));
            string sql = _b.SqlOutput;
            Assert.Contains("@chk_flag,'WorkFlowBlotter') @fileName=/docs/a.pdf @Note_Master_Id=N7 @TemplateCode=BND @ext=.pdf @chk_flag=Y", sql);
            // The image row is keyed by tracking id 15, and the extension is stored without its
            // dot.
            Assert.Contains("Values(@strDGTID,@Data,@ext) @strDGTID=15 @ext=pdf @Data=", sql);
            Assert.Contains("Where DTI.DGT_ID  IN (@P15,@P)  AND DTI.DGT_ID = DT.DGT_ID", sql);
            // The delete is scoped to both the note and the tracking id.
            Assert.Contains("where Note_Ref_ID=@Note_Ref_Id and DGT_ID =@Dgt_id @Note_Ref_Id=N7 @Dgt_id=15", sql);
        }

        // Get_Bonds_Checkerdata and GetCheckerdataMapping answer their procedures' rows; Get_Bonds_Checkerdata_Count counts the pending approvals.
        [Fact]
        public void CheckerReads_AnswerThePendingBondsTheirChangesAndTheirCount()
        {
            _b.Rows("USP_GetBondMaintanenceDataForApprove", "Note_Master_Id,ISIN", "N7,XS001");
            _b.Rows("USP_BondMaintenanceMakerChecker_Mapping", "Note_master_id,Field,OldVal,NewVal", "N7,Coupon,5,5.5");
            // One unapproved and one approved row give a pending count of 1.
            _b.Rows("BondMaintenanceMakerChecker", "note_master_id,ApprovedYN", "N7,N", "N8,Y");

            Assert.Equal(new[] { "XS001" }, V(Post("Get_Bonds_Checkerdata", "{\"strCommandId\":\"N7\",\"EntityID\":3,\"login\":\"checker\"}"), "ISIN"));
            Assert.Equal(new[] { "5.5" }, V(Post("GetCheckerdataMapping", "\"N7\""), "NewVal"));
            Assert.Equal(new[] { "1" }, V(Post("Get_Bonds_Checkerdata_Count"), "TotalCount"));
            string sql = _b.SqlOutput;
            Assert.Contains("EXEC USP_GetBondMaintanenceDataForApprove @NoteMasterID=N7", sql);
            Assert.Contains("EXEC USP_BondMaintenanceMakerChecker_Mapping @NoteMasterID=N7", sql);
        }

        /// <summary>The unfiltered count, one bond's details, and the filtered rows whose number sizes the pager (an issuer search runs at once).</summary>
        [Fact]
        public void BrowserCounts_AndDetails_ReadTheBrowserView()
        {
            // Two rows make the unfiltered count 2. The filtered read answers both, with one
            // Last_Updated_At each.
            _b.Rows("VW_Bond_Browser", "Note_master_ID,ISIN,Last_Updated_At:datetime", "N2,XS002,2024-03-01", "N3,XS003,2024-03-02");

            Assert.Equal(new[] { "2" }, V(Post("Get_Bond_Browser_Data_Count"), "TotalCount"));
            Assert.Equal(new[] { "XS002" }, V(Post("Get_VW_Bond_Browser_Data_Details", "\"N2\""), "ISIN"));
            // Search type Issuer matches the search text against Issuer_Name, and the bid bounds
            // are converted to float in SQL.
            string body = Post("Get_Bond_Browser_Data_Filter_Total_Count", Browse("Acme", "Issuer", "", "99", "100", "Y").Replace("\"PageNo\":2,\"RowsPerPage\":20,\"sortingStr\":\"\",", ""));

            Assert.Equal(2, V(body, "Last_Updated_At").Length);
            string sql = Last("SQL select PelroRioCommon.dbo.ConvertDateToEntitySpecificDate");
            Assert.Contains("And ( Bid_Price >=CONVERT(float,@BidPrice_From)  and Bid_Price <=CONVERT(float,@BidPrice_to))  And ( C_YN_Order_Input =@PublishtoSales)  And Issuer_Name Like '%' + @Ccy + '%'", sql);
            // With no sort column, the rows are ordered by Note_Master_Id descending.
            Assert.Contains("ORDER BY Note_Master_Id  desc @EntityID=3 @BidPrice_From=99 @BidPrice_to=100 @PublishtoSales=Y @Ccy=Acme", sql);
            Assert.Contains("where Note_Master_Id = @Note_Master_Id @Note_Master_Id=N2", _b.SqlOutput);
        }

        // Get_Template_Sr_No, Get_Template_Data, Get_TemplateCode, DB_Get_Issuer_ID, Get_Note_Template_Default_Data and
        // DB_Get_IPO_Order_Of_Note_ID.
        [Fact]
        public void TemplateAndNoteReads_AnswerTheirValues()
        {
            // With id 41 seeded for the BND read, the next serial number answered is 42.
            _b.Rows("BND", "id:int,Sr_No:int,TICKERCODE", "41,3,ACME 5 30");
            _b.Rows("Template_Master", "Template_Code,Template_Id", "BND,12");
            _b.Rows("Issuer_Master", "id:int,Issuer_Code", "9,ACM");
            _b.Rows("Note_Template_Default", "NTD_Minimum_Investment_Amount:decimal", "1000");
            _b.Rows("Note_Order_RM", "RO_ID,Note_mastre_ID", "R1,N7");

            Assert.Equal(new[] { "42" }, V(Post("Get_Template_Sr_No", "\"BND\""), "string"));
            // Template data for BND is read by serial number, here 3 taken from Note_master_ID.
            Assert.Equal(new[] { "ACME 5 30" }, V(Post("Get_Template_Data", "{\"template_Id\":\"12\",\"TemplateName\":\"BND\",\"Note_master_ID\":\"3\"}"), "TICKERCODE"));
            Assert.Equal(new[] { "BND" }, V(Post("Get_TemplateCode", "\"12\""), "string"));
            Assert.Equal(new[] { "9" }, V(Post("DB_Get_Issuer_ID", "\"ACM\""), "string"));
            Assert.Equal(new[] { "1000" }, V(Post("Get_Note_Template_Default_Data"), "NTD_Minimum_Investment_Amount"));
            // The IPO order read keeps the note's active primary orders, and the answer element is
            // spelled RO_Id.
            Assert.Equal(new[] { "R1" }, V(Post("DB_Get_IPO_Order_Of_Note_ID", "\"N7\""), "RO_Id"));
            string sql = _b.SqlOutput;
            Assert.Contains("select ISNULL(MAX(Sr_No),0) as id from  PelroRioCommon.PelrorioApp. [BND]", sql);
            Assert.Contains("where Sr_No = @Template_SrNo @Template_SrNo=3", sql);
            Assert.Contains("where Template_Id = @strTemplateID @strTemplateID=12", sql);
            Assert.Contains("where Issuer_Code=@IssuerName @IssuerName=ACM", sql);
            Assert.Contains("and TM.Template_Code='Bond_Fix'", sql);
            Assert.Contains("and Active_YNFlag='Y' and Order_Type='Primary' @Note_mastre_ID=N7", sql);
        }
    }
}
