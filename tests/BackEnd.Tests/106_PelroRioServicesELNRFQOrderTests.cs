/*
 * Tests the order-side operations of the 106 service part as the host runs them. Each test seeds
 * the shared fixture's fake tables, procedure results and settings through _b.Rows and
 * _b.Settings, then calls one or more operations by JSON POST or SOAP. It then checks the answer
 * body and, in most tests, the fixture's log of SQL statements with their parameters. A table
 * seeded again in the middle of a test replaces the earlier rows, and several tests use this to
 * change a procedure's result between two calls. The last three tests also check FIX messages
 * taken in by the FIX tests' acceptor, and a file uploaded to the test SFTP server. They find
 * these by ids built from the per-run Run value.
 */
using System;
using System.IO;
using Xunit;

namespace BackEnd.Tests
{
    /// <summary>106_PelroRioServicesELNRFQ: order placing, entity and cross-border mapping, share look-ups, as the host hosts them.</summary>
    [Collection("BackEnd")]
    public class ELNRFQOrderTests
    {
        /// <summary>
        /// Service part passed with a service name to _b.Address to build each endpoint URL. The
        /// ELNRFQ, ELNRFQCommonFunctions and ELNRFQResponse endpoints all sit under this part.
        /// </summary>
        private const string Part = "106_PelroRioServicesELNRFQ";
        /// <summary>
        /// Namespace declaration bound to the prefix a. It goes on the outer parameter element of a
        /// SOAP body so that the a:-prefixed data-contract members inside, such as the cross-border
        /// rows, resolve to the ELNRFQ contract namespace.
        /// </summary>
        private const string Dc = "xmlns:a=\"http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ\"";
        /// <summary>
        /// Fixture shared by every class in the BackEnd collection. It holds the fake rows, the
        /// settings and the SQL log that these tests seed and read.
        /// </summary>
        private readonly BackEndFixture _b;

        public ELNRFQOrderTests(BackEndFixture b)
        {
            _b = b;
        }

        [Fact]
        public void EntityMember_InsertsOnlyAnAbsentMappingAndDeleteKeepsTheLoginsOwnEntity()
        {
            // Maps member RM77 to entity 7. The asserted SQL shows the INSERT wrapped in IF NOT
            // EXISTS, so a mapping already present is not inserted a second time.
            var (status, inserted) = _b.PostJson(_b.Address(Part, "ELNRFQ") + "/InsertEntityMember", "{\"M_id\":\"RM77\",\"E_id\":\"7\"}");
            // The delete passes the comma list 7,9 as one value, which the logged statement splits
            // with Tolist(@E_Id,',') rather than sending one parameter per entity.
            var (_, deleted) = _b.PostJson(_b.Address(Part, "ELNRFQ") + "/DeleteEntityMember", "{\"L_id\":\"RM78\",\"E_id\":\"7,9\"}");

            // The body is the failure message, so a failing call reports the service's own error
            // text instead of just the status code.
            Assert.True(200 == (int)status, inserted);
            Assert.Contains(">true</boolean>", inserted);
            Assert.Contains(">true</boolean>", deleted);
            // The SQL log is read once into a local, and every later check matches against that
            // snapshot.
            string sql = _b.SqlOutput;
            Assert.Contains("IF NOT EXISTS (SELECT * FROM", sql);
            Assert.Contains("Member_Type) VALUES", sql);
            // The log writes each statement's parameters as @name=value pairs after it, separated
            // by spaces, and these Contains checks depend on that layout and order.
            Assert.Contains("@E_Id=7 @M_Id=RM77", sql);
            Assert.Contains("Tolist(@E_Id,',')", sql);
            Assert.Contains("@E_Id=7,9 @M_Id=RM78", sql);
        }

        [Fact]
        public void insertCrossBorderUserMapping_UpdatesFlaggedURowsAndInsertsIRows_AndDelete_CBUMDeletesById()
        {
            string row(string id, string day, string flag) => "<a:RestrictOrderCaptureData_DTO><a:CBUM_Active_YN>Y</a:CBUM_Active_YN><a:CBUM_Booking_Centre>SG</a:CBUM_Booking_Centre>"
                + "<a:CBUM_Day>" + day + "</a:CBUM_Day><a:CBUM_End_Time>18:00</a:CBUM_End_Time><a:CBUM_ID>" + id + "</a:CBUM_ID><a:CBUM_Start_Time>09:00</a:CBUM_Start_Time>"
                + "<a:CBUM_User_Group>RM</a:CBUM_User_Group><a:IUFlag>" + flag + "</a:IUFlag></a:RestrictOrderCaptureData_DTO>";

            var (status, body) = _b.Soap(_b.Address(Part, "ELNRFQCommonFunctions"), "IELNRFQCommonFunctions", "insertCrossBorderUserMapping",
                "<struct_detail " + Dc + ">" + row("41", "Monday", "U") + row("0", "Friday", "I") + "</struct_detail>");
            // Delete_CBUM takes only the id. The last assertion matches its DELETE with @Id=41.
            var (_, deleted) = _b.Soap(_b.Address(Part, "ELNRFQCommonFunctions"), "IELNRFQCommonFunctions", "Delete_CBUM", "<id>41</id>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("<insertCrossBorderUserMappingResult>true</insertCrossBorderUserMappingResult>", body);
            Assert.True(deleted.Contains("<Delete_CBUMResult>true</Delete_CBUMResult>"), deleted);
            string sql = _b.SqlOutput;
            Assert.Contains("Where CBUM_ID=@CBUM_ID", sql);
            Assert.Contains("@CBUM_ID=41 @CBUM_Booking_Centre=SG @CBUM_Day=Monday", sql);
            Assert.Contains("INSERT INTO", sql);
            Assert.Contains("@CBUM_Day=Friday", sql);
            Assert.Contains("CrossBorderUserMapping Where CBUM_ID = @Id @Id=41", sql);
        }

        [Fact]
        public void Fill_DataGridCrossBorderUserMapping_FiltersByEveryBookingCentreOfTheUserAndPagesByTen()
        {
            // Two booking centres are mapped for the user's group. The expected filter ORs one
            // numbered parameter per centre in row order, so SG becomes @BookingCentre0 and HK
            // becomes @BookingCentre1.
            _b.Rows("User_Group_Booking_Center_Mapping", "BookingCenterName,BookingCenterCode,Entity_id", "Singapore,SG,7", "Hong Kong,HK,7");
            _b.Rows("CrossBorderUserMapping", "CBUM_ID,CBUM_Booking_Centre,CBUM_Day", "41,SG,Monday");

            // Asks for page 2 with ten rows a page. The expected bounds are RowNum > 10*(2-1) = 10
            // and RowNum <= 10*2 = 20, so the page holds rows 11 to 20.
            var (status, body) = _b.Soap(_b.Address(Part, "ELNRFQCommonFunctions"), "IELNRFQCommonFunctions", "Fill_DataGridCrossBorderUserMapping",
                "<loginId>GRP:1001</loginId><pageNo>2</pageNo>");

            Assert.True(200 == (int)status, body);
            // The grid comes back as DataSet XML inside a string result, so its tags arrive
            // entity-escaped in the SOAP body.
            Assert.Contains("&lt;CBUM_Day&gt;Monday&lt;/CBUM_Day&gt;", body);
            string sql = _b.SqlOutput;
            Assert.Contains("CBUM_Booking_Centre = @BookingCentre0 OR CBUM_Booking_Centre = @BookingCentre1", sql);
            Assert.Contains("@BookingCentre0=SG @BookingCentre1=HK", sql);
            Assert.Contains("RowNum > 10 * (2-1) AND RowNum <= 10 * (2)", sql);
        }

        [Fact]
        public void SetPoolPrice_UpdatesThePoolsNewPrice()
        {
            // Only the pool id column is seeded. The update under test needs the pool to exist and
            // nothing more.
            _b.Rows("ELN_Order_Pool", "EOP_OrderPoolId", "12");

            // Each JSON member fills one parameter of the logged UPDATE: pool id, new price, the
            // user who priced it and the new RFQ id, all as given.
            var (status, body) = _b.PostJson(_b.Address(Part, "ELNRFQ") + "/SetPoolPrice",
                "{\"strPoolId\":\"12\",\"strNewPrice\":\"99.1\",\"strPriceBy\":\"dealer1\",\"strNewRFQId\":\"R12\"}");

            Assert.True(200 == (int)status, body);
            Assert.Contains(">true</boolean>", body);
            Assert.Contains("SET EOP_NewPrice =  @NewPrice", _b.SqlOutput);
            Assert.Contains("@Pool_ID=12 @NewPrice=99.1 @NewPrice_By=dealer1 @NewRFQId=R12", _b.SqlOutput);
        }

        [Fact]
        public void Get_orderPlaced_with_Margin_Price_Yield2_RoundsTheQuantityAndAnswersTheProceduresMessage()
        {
            // The operation answers the procedure's ReturnMsg column, so seeding a message shows
            // that it is passed through as the string result.
            _b.Rows("usp_Update_Order_Request_Details_YN_With_Margin_Price_Yield", "ReturnMsg", "Limit exceeded");

            // The quantity 1500000.00 must reach the procedure as the whole number 1500000. The
            // pool id 0, the redirect id 5 and the user are sent unchanged.
            var (status, body) = _b.PostJson(_b.Address(Part, "ELNRFQ") + "/Get_orderPlaced_with_Margin_Price_Yield2",
                "{\"orderQuantity\":\"1500000.00\",\"strOrderType\":\"Limit\",\"ER_QuoteRequestId\":\"Q81\",\"sPoolID\":\"0\",\"sRedirectOrderID\":\"5\",\"sUser\":\"rm1\"}");

            Assert.True(200 == (int)status, body);
            Assert.Contains(">Limit exceeded</string>", body);
            Assert.Contains("@OrderQty=1500000 @ER_QuoteRequestId=Q81 @OrderType=Limit", _b.SqlOutput);
            Assert.Contains("@PoolID=0 @RedirectedOrderId=5 @User=rm1", _b.SqlOutput);
        }

        [Fact]
        public void get_ELN_ClientYield_AnnualisesTheDiscountOverTheDays()
        {
            // AssetDef supplies the short-term year basis 365 for SGD; the :float suffix types the
            // column. The logged look-up filters by asset type, market and currency.
            _b.Rows("AssetDef", "YearBasisShortTerm:float,TypeAsset,TypeMarket,ActivationFlag:int,Code", "365,FX,FX,1,SGD");

            // A price of 98 leaves a discount of 2 on 98. Over the 364 days between the two dates
            // on a 365 basis, 2/98*365/364*100 ≈ 2.046, which matches the expected 2.05.
            var (status, body) = _b.PostJson(_b.Address(Part, "ELNRFQ") + "/get_ELN_ClientYield",
                "{\"dblClientPrice\":\"98\",\"cashCurrency\":\"SGD\",\"EP_SettlmentDate\":\"2026-03-02\",\"EP_MaturityDate\":\"2027-03-01\"}");
            // A client price of 0 is expected to answer 0.0 and not fail, with the same dates and
            // currency as the first call.
            var (_, free) = _b.PostJson(_b.Address(Part, "ELNRFQ") + "/get_ELN_ClientYield",
                "{\"dblClientPrice\":\"0\",\"cashCurrency\":\"SGD\",\"EP_SettlmentDate\":\"2026-03-02\",\"EP_MaturityDate\":\"2027-03-01\"}");

            Assert.True(200 == (int)status, body);
            Assert.Contains(">2.05</string>", body);
            Assert.Contains(">0.0</string>", free);
            Assert.Contains("@strTypeAsset=FX @strTypeMarket=FX @strCurrency=SGD", _b.SqlOutput);
        }

        [Fact]
        public void GetSharesInfo_MakesAComboItemOfEachShare()
        {
            // One share row. The operation turns each row into a combo item, using LongName as the
            // Text and Code as the Value.
            _b.Rows("usp_Get_Share_List_ByFilter", "LongName,Code", "HSBC Holdings,0005.HK");

            // The context is a list of Key/Value pairs read by key. The Text entry is the search
            // text and reaches the procedure as @SearchShare. The remaining keys filter by
            // exchange, market type and product.
            var (status, body) = _b.PostJson(_b.Address(Part, "ELNRFQ") + "/GetSharesInfo",
                "{\"context\":[{\"Key\":\"Text\",\"Value\":\"HSB\"},{\"Key\":\"sExchange\",\"Value\":\"HKEX\"},{\"Key\":\"iMarketype\",\"Value\":\"EQ\"},"
                + "{\"Key\":\"iShareVAl\",\"Value\":\"\"},{\"Key\":\"ProductForShare\",\"Value\":\"ELN\"},{\"Key\":\"EntityName\",\"Value\":\"SG\"}]}");

            Assert.True(200 == (int)status, body);
            Assert.Contains("\"Text\":\"HSBC Holdings\"", body);
            Assert.Contains("\"Value\":\"0005.HK\"", body);
            Assert.Contains("@SearchShare=HSB", _b.SqlOutput);
        }

        [Fact]
        public void GetMaturityDateForEQO_AnswersTheProceduresMaturityDate()
        {
            // The procedure's Maturity_Date is answered as a string, with its format unchanged.
            _b.Rows("usp_PelroRio_EQO_ManualMatDate_Calculation", "Maturity_Date", "09-Jun-2026");

            // All eight arguments go to the maturity procedure. The expiry date is checked in the
            // log as the one that drives the result.
            var (status, body) = _b.PostJson(_b.Address(Part, "ELNRFQ") + "/GetMaturityDateForEQO",
                "{\"EntityID\":\"7\",\"Deposit_Currency\":\"HKD\",\"QuantoCcy\":\"USD\",\"BankLocalCcy\":\"SGD\",\"Trade_Date\":\"02-Mar-2026\",\"Settlement_Days\":\"2\",\"Expiry_date\":\"05-Jun-2026\",\"Exchange\":\"HKEX\"}");

            Assert.True(200 == (int)status, body);
            Assert.Contains(">09-Jun-2026</string>", body);
            Assert.Contains("@Expiry_Date=05-Jun-2026", _b.SqlOutput);
        }

        [Fact]
        public void GetTranchNumber_NamesTheTrancheOnlyForAGenericNumber()
        {
            // A non-zero generic id is the condition for naming a tranche.
            _b.Rows("UCP_GetGenericNumber", "GenericID", "57");
            // The naming procedure answers TM-57, and that is the string returned to the first
            // call.
            _b.Rows("usp_EQC_GenerateAndUpdateTailorMadeTrancheNameForRFQ", "TrancheName", "TM-57");
            var (status, named) = _b.PostJson(_b.Address(Part, "ELNRFQ") + "/GetTranchNumber", "{\"RFQID\":\"R57\",\"LoginID\":\"rm57\",\"PoolYN\":\"N\"}");
            // Seeding again with 0 replaces the earlier row. The second call then finds no generic
            // number, must not call the naming procedure, and so leaves no @RFQID=R58 in the log.
            _b.Rows("UCP_GetGenericNumber", "GenericID", "0");
            var (_, none) = _b.PostJson(_b.Address(Part, "ELNRFQ") + "/GetTranchNumber", "{\"RFQID\":\"R58\",\"LoginID\":\"rm58\",\"PoolYN\":\"N\"}");

            Assert.True(200 == (int)status, named);
            Assert.Contains(">TM-57</string>", named);
            Assert.DoesNotContain("TM-57", none);
            string sql = _b.SqlOutput;
            Assert.Contains("@CreatedBy=rm57 @PoolYesNo=N @GenericID=57 @RFQID=R57", sql);
            Assert.DoesNotContain("@RFQID=R58", sql);
        }

        [Fact]
        public void GetShareRelatedDetails_Exchange_json_new_GivesBlankFiguresToASharesWithoutStockData()
        {
            // Two shares are listed for the exchange, but only the first has stock data. The
            // second is looked up by its code and must still appear in the answer, with blank
            // figures.
            _b.Rows("usp_Get_Share_List", "Code", "0005.HK", "0700.HK");
            _b.Rows("TRDS_Stock_Data", "Code,Last60DayHistVolatility_Curr:float,Last1YearHigh_value:float,Last1YearLow_Value:float", "0005.HK,21.5,80.1,55.2");

            // The body is a bare JSON string, used as the operation's single parameter, the
            // exchange. The share list is requested with market type EQ.
            var (status, body) = _b.PostJson(_b.Address(Part, "ELNRFQ") + "/GetShareRelatedDetails_Exchange_json_new", "\"HKEX\"");

            Assert.True(200 == (int)status, body);
            Assert.Contains("55.2</Last1YearLow_Value>", body);
            Assert.Contains("0700.HK</Code>", body);
            Assert.Contains("@MarketType=EQ @exchange=HKEX", _b.SqlOutput);
            Assert.Contains("where Code = @Code @Code=0700.HK", _b.SqlOutput);
        }

        [Fact]
        public void Get_RMListWithBook_FollowingLRCNarrowsToTheLoginElseToTheEntity()
        {
            // The LRC table holds the login rm1 and the RM name answered for it.
            _b.Rows("LRC_List_RM_From_Login", "LoginID,Rel_Manager_Name,Host", "rm1,RM One,RM One");

            // With FollowLRC_YN set to Y, the query narrows to the login's own RMs through
            // LRM.LoginID = @strLoginName, with the entity and book sent alongside.
            var (status, body) = _b.PostJson(_b.Address(Part, "ELNRFQ") + "/Get_RMListWithBook",
                "{\"strEntityId\":\"7\",\"strLoginName\":\"rm1\",\"strDeptNameYN\":\"\",\"strBookName\":\"Retail\",\"FollowLRC_YN\":\"Y\"}");
            // With FollowLRC_YN set to N and department names asked for, the query selects
            // DISTINCT RM names and filters by LRM.RM_Entity_Id instead of the login.
            var (_, other) = _b.PostJson(_b.Address(Part, "ELNRFQ") + "/Get_RMListWithBook",
                "{\"strEntityId\":\"8\",\"strLoginName\":\"rm2\",\"strDeptNameYN\":\"Y\",\"strBookName\":\"Private\",\"FollowLRC_YN\":\"N\"}");

            Assert.True(200 == (int)status, body);
            Assert.Contains("RM One</Rel_Manager_Name>", body);
            Assert.True(other.Contains("Rel_Manager_Name"), other);
            string sql = _b.SqlOutput;
            Assert.Contains("AND LRM.LoginID =@strLoginName", sql);
            Assert.Contains("@strLoginName=rm1 @strEntityId=7 @varBookName=Retail", sql);
            Assert.Contains("Select DISTINCT LRM.Rel_Manager_Name", sql);
            Assert.Contains("AND LRM.RM_Entity_Id =  @strEntityId", sql);
        }

        // Not following the LRC, a Retail book's RMs too are those of the entity, active ones: the book conditions are one group before the entity filter.
        [Fact]
        public void Get_RMListWithBook_TheEntityFilterHoldsForARetailBookToo()
        {
            var (status, body) = _b.PostJson(_b.Address(Part, "ELNRFQ") + "/Get_RMListWithBook",
                "{\"strEntityId\":\"7\",\"strLoginName\":\"rm1\",\"strDeptNameYN\":\"N\",\"strBookName\":\"Retail\",\"FollowLRC_YN\":\"N\"}");

            Assert.True(200 == (int)status, body);
            // The regex depends on the exact spacing of the generated SQL, including the double
            // spaces after = and <>. Changing that whitespace in the query breaks this test even
            // when the logic is unchanged.
            Assert.Matches(@"WHERE \(\(@varBookName =  'Retail'.*\s*OR  \(@varBookName <>  'Retail' and COALESCE\( LRM.cpty_BookName,''\) <>  'Retail'\)\) AND LRM.RM_Entity_Id =  @strEntityId", _b.SqlOutput);
        }
            [Fact]
        public void Get_LoginName_SearchesCrossBorderLoginsOrTheRFQHosts()
        {
            // A LOGIN row for the cross-border search path.
            _b.Rows("LOGIN", "ER_Host,L_Id", "Alice Tan,rm1");
            // An ELN_RFQ host row for entity 7, used by the host search path.
            _b.Rows("ELN_RFQ", "ER_HOST,ER_Entity_ID", "Bob Lee,7");

            // With strCBCheck set to Y, the search runs over the entity's logins, and the text is
            // wrapped in % for a LIKE match, so Ali becomes %Ali%.
            var (status, cross) = _b.PostJson(_b.Address(Part, "ELNRFQ") + "/Get_LoginName", "{\"strSearch\":\"Ali\",\"strEntityID\":\"7\",\"strCBCheck\":\"Y\"}");
            // With strCBCheck set to N and entity 0, the query reads the product-list setting and
            // searches the RFQ hosts, where the seeded host is expected.
            var (_, hosts) = _b.PostJson(_b.Address(Part, "ELNRFQ") + "/Get_LoginName", "{\"strSearch\":\"Bo\",\"strEntityID\":\"0\",\"strCBCheck\":\"N\"}");

            Assert.True(200 == (int)status, cross);
            Assert.True(hosts.Contains("Bob Lee"), hosts);
            string sql = _b.SqlOutput;
            Assert.Contains("WHERE Customer_Entity_Id = @strEntityID", sql);
            Assert.Contains("@strEntityID=7 @strSearch=%Ali%", sql);
            Assert.Contains("WHERE Setting_Name = 'HKELI_LoginSearchProductList'", sql);
            Assert.Contains("@strSearch=%Bo%", sql);
        }

        [Fact]
        public void GetCustomerNameFromID_AnswersOnlyAnUnambiguousCustomer()
        {
            // Id 12 matches one row. Id 13 matches two rows, so the second look-up must answer
            // neither name.
            _b.Rows("CustomerDetails", "CustomerName,customerID:int", "Acme Ltd,12", "Twin A,13", "Twin B,13");

            var (status, one) = _b.PostJson(_b.Address(Part, "ELNRFQ") + "/GetCustomerNameFromID", "\"12\"");
            var (_, two) = _b.PostJson(_b.Address(Part, "ELNRFQ") + "/GetCustomerNameFromID", "\"13\"");

            Assert.True(200 == (int)status, one);
            Assert.Contains(">Acme Ltd</string>", one);
            Assert.DoesNotContain("Twin", two);
            Assert.Contains("@CustID=13", _b.SqlOutput);
        }
            [Fact]
        public void Get_NoOfDaysAccrual_CurrencyHolidaysDropTheExchange()
        {
            // The config value CURRENCY makes holidays follow the currency. The exchange is then
            // left out of the accrual procedure's parameters, as the DoesNotContain check shows.
            _b.Rows("fn_Get_Config_Value", "Value", "CURRENCY");
            _b.Rows("Usp_get_AccDecNoOfDaysAccrual", "NoOfDays", "91");

            // The tenor type is sent as 77, but the assertions expect @TenorType=M in the accrual
            // call. The holiday setting EQC_AccDecHolidayCcyExchange is read for entity 7.
            var (status, body) = _b.Soap(_b.Address(Part, "ELNRFQCommonFunctions"), "IELNRFQCommonFunctions", "Get_NoOfDaysAccrual",
                "<strExchange>HKEX</strExchange><Tenor>3</Tenor><strTenorType>77</strTenorType><strBase_Ccy>USD</strBase_Ccy><strEntityID>7</strEntityID><strSettleFrequency>M</strSettleFrequency>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("<Get_NoOfDaysAccrualResult>91</Get_NoOfDaysAccrualResult>", body);
            string sql = _b.SqlOutput;
            Assert.Contains("@settingName=EQC_AccDecHolidayCcyExchange @entityID=7", sql);
            Assert.Contains("@Tenor=3 @TenorType=M", sql);
            Assert.Contains("@Base_Ccy=USD @SettleFrequency=M", sql);
            Assert.DoesNotContain("@Exchange=HKEX @Tenor", sql);
        }

        [Fact]
        public void GetQuoteEmailDetails_ReadsTheDocgenFunctionOfTheMode()
        {
            // The mode trds2 selects the docgen function getTRDSDocgenEmailDetails2, which is
            // called as a table function with the RFQ id.
            _b.Rows("getTRDSDocgenEmailDetails2", "RICCode,Description", "0005.HK,HSBC Holdings");

            var (status, body) = _b.PostJson(_b.Address(Part, "ELNRFQ") + "/GetQuoteEmailDetails", "{\"sRFQID\":\"R31\",\"sMode\":\"trds2\"}");

            Assert.True(200 == (int)status, body);
            Assert.Contains("HSBC Holdings</Description>", body);
            Assert.Contains("[getTRDSDocgenEmailDetails2](@RFQID)", _b.SqlOutput);
            Assert.Contains("@RFQID=R31", _b.SqlOutput);
        }
            // Family: the operations that answer the first cell of a procedure's first row, else "" (Get_EmailOf_Login_User, ValidateRFQPrice, ...).
        [Fact]
        public void Get_EmailOf_Login_User_AnswersTheFirstCellOrNothing()
        {
            // One row is seeded, so the first call gets the first cell of the procedure's first
            // row.
            _b.Rows("USP_GET_EMAILOF_LOGIN_USER", "EmailID", "rm1@bank.test");
            var (status, body) = _b.PostJson(_b.Address(Part, "ELNRFQ") + "/Get_EmailOf_Login_User", "\"rm1\"");
            // Seeding only the header leaves the procedure with no rows. The second call must then
            // answer nothing, while its login is still logged.
            _b.Rows("USP_GET_EMAILOF_LOGIN_USER", "EmailID");
            var (_, none) = _b.PostJson(_b.Address(Part, "ELNRFQ") + "/Get_EmailOf_Login_User", "\"rm2\"");

            Assert.True(200 == (int)status, body);
            Assert.Contains(">rm1@bank.test</string>", body);
            Assert.DoesNotContain("@bank.test", none);
            Assert.Contains("USP_GET_EMAILOF_LOGIN_USER @strLoginName=rm2", _b.SqlOutput);
        }

        // The Avaloq jobs send over 121's FIX services, whose sessions are read once a process: they use the session and
        // acceptor that 121's tests set up (PPEQ), and what that acceptor received.
        private static readonly string Run = (DateTime.UtcNow.Ticks / 10000000 % 100000000).ToString();

        [Fact]
        public void SendAvaLoqRequest_StoresTheRequestAndSendsItsSuitabilityCheck_SkippedGroupsOnlyStoreIt()
        {
            // The instance is discarded, so only what its constructor does with _b has any effect
            // here.
            new PelroRioServicesFIXTests(_b);
            // Each settings row gives a name, a value, an entity id and a further field. The skip
            // list for entity 7 holds staff.
            _b.Settings("PerformSuitabilityUsingFIXTOFIX,Y,0,N", "EQC_UserGroupsToSkipSuitability,staff,7,", "EQC_SendSuitabilityRequestYN,Y,7,N");
            _b.Rows("usp_Get_EQC_Pending_Suitability_Request_Details_WithRFQId", "DownStream_PP_ID,ER_Entity_ID", "PPEQ,7");
            // Ids suffixed with Run keep these RFQs apart from messages the shared acceptor took
            // in during other tests or earlier runs.
            string skip = "AS" + Run, send = "AV" + Run;

            // GroupID Staff matches the lower-case skip entry staff. The request is stored but no
            // suitability message is sent, and the call still answers true.
            var (_, skipped) = _b.PostJson(_b.Address(Part, "ELNRFQ") + "/SendAvaLoqRequest", "{\"RfqID\":\"" + skip + "\",\"NoteMasterID\":\"N1\",\"HomeEntityID\":7,\"UserID\":\"u1\",\"GroupID\":\"Staff\"}");
            var (status, body) = _b.PostJson(_b.Address(Part, "ELNRFQ") + "/SendAvaLoqRequest", "{\"RfqID\":\"" + send + "\",\"NoteMasterID\":\"N2\",\"HomeEntityID\":7,\"UserID\":\"u2\",\"GroupID\":\"rm\"}");

            Assert.True(200 == (int)status, body);
            Assert.Contains(">true</boolean>", body);
            Assert.Contains(">true</boolean>", skipped);
            // In FIX, 35 is the MsgType tag and 131 is QuoteReqID. The sent request's message must
            // be of type AJ, a quote response.
            Assert.Contains("35=AJ|", PelroRioServicesFIXTests.Sent("131=" + send + "|"));
            // Called with a second argument of 0, Sent must find no message for the skipped RFQ.
            Assert.Null(PelroRioServicesFIXTests.Sent("131=" + skip + "|", 0));
            Assert.Contains("usp_Insert_Suitability_Request @RfqID=" + skip + " @NoteMasterID=N1 @UserID=u1", _b.SqlOutput);
            Assert.Contains("usp_Insert_Suitability_Request @RfqID=" + send + " @NoteMasterID=N2 @UserID=u2", _b.SqlOutput);
        }

        [Fact]
        public void PerformReprice_AcknowledgesTheStillValidQuoteAndRequestsTheNewRFQsPrice()
        {
            new PelroRioServicesFIXTests(_b);
            // Run is below 10^8, so the modulo by 9*10^8 leaves it unchanged, and the repriced id
            // is 100000000 + Run. For example, Run 12345678 gives 112345678, a nine-digit number
            // that fits the int column seeded next.
            string old = "RP" + Run, repriced = (100000000 + long.Parse(Run) % 900000000).ToString();
            _b.Settings("PerformSuitabilityUsingFIXTOFIX,Y,0,N", "EQC_SendAvaloqRequestYN,Y,7,N", "PerformEQCUsingFIXTOFIX,Y,0,N");
            _b.Rows("fn_Get_Config_Value", "Value", "NO");
            _b.Rows("usp_Insert_RFQ_For_Reprice", "RepricedRFQID:int", repriced);
            // The old quote is reported as still valid for provider PPEQ. The old RFQ is therefore
            // acknowledged, and the new RFQ's price is requested over the same session.
            _b.Rows("usp_GET_New_RFQID_Details", "OldQuoteValidity,PP_ID,Product,NewRFQID", "QuoteValid,PPEQ,ELN," + repriced);
            _b.Rows("usp_Get_EntityID_from_RFQID", "EntityID:bigint", "7");
            _b.Rows("usp_Get_EQC_Pending_Suitability_Request_Details_WithRFQId", "DownStream_PP_ID,ER_Entity_ID", "PPEQ,7");
            // Both FIX data procedures return the new RFQ's row, so the price request finds it
            // whichever one it reads.
            foreach (string proc in new[] { "usp_Get_ELN_RFQ_Data_fixtofix", "usp_Get_All_Pending_RFQ_To_XML_fixtofix" })
                _b.Rows(proc, "ER_QuoteRequestId,ER_PP_ID,ER_Entity_ID,ER_Type", repriced + ",PPEQ,7,ELN");

            var (status, body) = _b.PostJson(_b.Address(Part, "ELNRFQ") + "/PerformReprice", "{\"RfqID\":\"" + old + "\",\"noteMasterID\":\"N7\",\"createdBy\":\"rm7\"}");

            Assert.True(200 == (int)status, body);
            Assert.Contains(">true</boolean>", body);
            // 35=8 is an execution report, here for the old RFQ. 35=R is a quote request, here for
            // the repriced one.
            Assert.Contains("35=8|", PelroRioServicesFIXTests.Sent("131=" + old + "|"));
            Assert.Contains("35=R|", PelroRioServicesFIXTests.Sent("131=" + repriced + "|"));
            Assert.Contains("usp_Insert_RFQ_For_Reprice @RFQID=" + old + " @NoteMasterID=N7", _b.SqlOutput);
            Assert.Contains("@NewRFQ_ID=" + repriced + " @OldRFQ_ID=" + old, _b.SqlOutput);
        }

        [Fact]
        public void SendRestateDetailsToAvaloq_UploadsTheTermSheetAcknowledgesAndMovesTheQueue_AMismatchOnlyMovesIt()
        {
            new PelroRioServicesFIXTests(_b);
            // The term sheet is a local temp file. The upload is expected to land in the SFTP
            // server's folder under the file name that the filename procedure returns.
            string rfq = "RS" + Run, mismatched = "RM" + Run, file = Path.GetTempFileName(), remote = Path.Combine(SftpServer.Folder, "TS_" + rfq);
            File.WriteAllText(file, "term sheet " + rfq);
            // Term-sheet upload is enabled for entity 7 and allowed for payoff RC. The payoff
            // procedure answers rc, so the allowed-payoff check is expected to pass despite the
            // case difference.
            _b.Settings("Perform_Avaloq_Termsheet_Upload,Y,7,N", "EQC_AllowedPayoffsForAvaloqTermsheetSFTP,RC,7,", "PerformSuitabilityUsingFIXTOFIX,Y,0,N", "EQC_SendAvaloqRequestYN,Y,7,N");
            _b.Rows("CheckScheduleMismatch_Wrapper", "Result", "MATCH");
            _b.Rows("usp_Get_EntityID_from_RFQID", "EntityID:bigint", "7");
            _b.Rows("USP_Perform_SFTP_YN", "PerformSFTP:bit", "1");
            _b.Rows("usp_Get_Payoff_From_RFQID", "Payoff", "rc");
            _b.Rows("usp_Get_Avaloq_SFTP_FileLocation", "FileLocation", file);
            _b.Rows("usp_Get_Avaloq_SFTP_FileName", "Filename", "TS_" + rfq);
            // Common_Data points the upload at the test SFTP server: host, user, password and
            // host-key fingerprint. The key path and passphrase are quoted empty fields.
            _b.Rows("Common_Data", "Data_Type,Data_Value", "EQC_Avaloq_SFTP_HostName," + SftpServer.Host, "EQC_Avaloq_SFTP_Username," + SftpServer.User,
                "EQC_Avaloq_SFTP_Password," + SftpServer.Password, "EQC_Avaloq_SFTP_SshPrivateKeyPath,\"\"", "EQC_Avaloq_SFTP_PrivateKeyPassphrase,\"\"",
                "EQC_Avaloq_SFTP_SshHostKeyFingerprint," + SftpServer.Fingerprint());
            _b.Rows("Config_Settings", "Setting_Name,Default_Value", "Set_Avaloq_SFTP_Password,YES");
            _b.Rows("usp_Get_EQC_Pending_Suitability_Request_Details_WithRFQId", "DownStream_PP_ID,ER_Entity_ID", "PPEQ,7");

            var (status, body) = _b.PostJson(_b.Address(Part, "ELNRFQ") + "/SendRestateDetailsToAvaloq", "\"" + rfq + "\"");
            // The MISMATCH result replaces MATCH before the second call. That call must answer
            // false and push the restate queue without updating the execution status.
            _b.Rows("CheckScheduleMismatch_Wrapper", "Result", "MISMATCH");
            var (_, mismatch) = _b.PostJson(_b.Address(Part, "ELNRFQ") + "/SendRestateDetailsToAvaloq", "\"" + mismatched + "\"");

            Assert.True(200 == (int)status, body);
            Assert.Contains(">true</boolean>", body);
            Assert.Equal("term sheet " + rfq, File.ReadAllText(remote));
            Assert.Contains("35=8|", PelroRioServicesFIXTests.Sent("131=" + rfq + "|"));
            Assert.Contains(">false</boolean>", mismatch);
            string sql = _b.SqlOutput;
            Assert.Contains("usp_Update_Avaloq_Execution_Status @RFQ_ID=" + rfq + " @MessageType=RESTATE", sql);
            Assert.Contains("USP_PUSH_NEXT_Wrapper_RestateMessage @RFQID=" + rfq, sql);
            Assert.Contains("USP_PUSH_NEXT_Wrapper_RestateMessage @RFQID=" + mismatched, sql);
            Assert.DoesNotContain("@RFQ_ID=" + mismatched + " @MessageType", sql);
            // The files are deleted only after every assertion has passed; a failure leaves them
            // in place.
            File.Delete(file);
            File.Delete(remote);
        }
    }
}
