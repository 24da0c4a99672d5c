/*
 * Exercises the MarketSpreadEngine SOAP service of the 161_PelroRioServicesMarketServicesSp host
 * over HTTP, one operation per call. Each test checks three things: the HTTP status, fragments of
 * the response body, and fragments of the SQL text that the service sent. Every test goes through
 * Call, which resolves the endpoint address and posts the operation's parameter elements under the
 * IMarketSpreadEngine contract. Tests that need data first give rows to named tables through the
 * fixture's Rows, so those calls must come before the Call that reads them. Theory methods cover
 * whole families of operations from InlineData cases, while Fact methods trace one operation's
 * branch, such as insert versus update or a gate on sysobjects. The namespace strings and the
 * builders CrossFlags, CrossTail, VolTable and VolGrid supply the shared request fragments.
 */
using System.Linq;
using Xunit;

namespace BackEnd.Tests
{
    /// <summary>161_PelroRioServicesMarketServicesSp: the market spread engine service (MarketSpreadEngine), as the host hosts it.</summary>
    [Collection("BackEnd")]
    public class MarketServicesSpTests
    {
        /// <summary>
        /// Binds the prefix a to the SpreadEngine data contract namespace. It is spliced inside an
        /// opening tag, as in "&lt;SpecialSwapSetup " + Se + "&gt;", so the a: child elements are
        /// read as members of that contract; elements under another namespace are not read as its
        /// members.
        /// </summary>
        private const string Se = "xmlns:a=\"http://schemas.datacontract.org/2004/07/PelroRio.Services.MarketServices.SpreadEngine.DataContract\"";
        /// <summary>
        /// The same pattern for the MarketServices data contract namespace, used by the holiday,
        /// cross, spot bid/ask and volatility requests. VerifySpecialRates and the rate set money
        /// tests write their own namespace declarations inline, because their contracts use other
        /// namespace URIs.
        /// </summary>
        private const string Mdc = "xmlns:a=\"http://schemas.datacontract.org/2004/07/PelroRio.Services.MarketServices.DataContract\"";
        /// <summary>
        /// Holds the fixture passed to the constructor. Every row given, every call and every SQL
        /// check in this class goes through it, so the SQL text each assertion reads is what the
        /// service sent through this fixture.
        /// </summary>
        private readonly BackEndFixture _b;

        /// <summary>
        /// xUnit creates a new instance of this class for each test and passes in the shared
        /// fixture of the "BackEnd" collection. Tests in one collection do not run in parallel, so
        /// no other test of the collection touches the fixture's rows or SQL output while a test
        /// runs.
        /// </summary>
        public MarketServicesSpTests(BackEndFixture b)
        {
            _b = b;
        }

        /// <summary>
        /// Sends one operation of the IMarketSpreadEngine contract and returns the HTTP status with
        /// the raw response text. The body holds only the operation's parameter elements, e.g.
        /// "&lt;StrCurrency&gt;EURUSD&lt;/StrCurrency&gt;", and is empty for operations that take
        /// nothing. Callers check the response by substring, looking for fragments such as
        /// "DecimalRate&gt;4&lt;" that match an element whatever namespace prefix it carries.
        /// </summary>
        private (System.Net.HttpStatusCode Status, string Body) Call(string operation, string body)
        {
            // The endpoint address is looked up by the host key and the service name. The contract
            // name and the operation are then passed along with the body, so one helper can reach
            // every operation of the service.
            return _b.Soap(_b.Address("161_PelroRioServicesMarketServicesSp", "MarketSpreadEngine"), "IMarketSpreadEngine", operation, body);
        }

        // The special swap points upload is written into the entity's DOCGEN_TEMP_PATH folder, then the import stops: no OLE DB
        // provider is named here (nor can Mono read a workbook through one).
        [Fact]
        public void GenerateFilesFromByteSpecialSwap_WritesTheUploadThenStopsWithoutAnOleDbProvider()
        {
            // The upload gets its own folder under the fixture's data folder.
            // Directory.CreateDirectory does nothing when the folder already exists, so the test
            // can run again over a folder left by an earlier run.
            string folder = System.IO.Path.Combine(_b.DataFolder, "upload161");
            System.IO.Directory.CreateDirectory(folder);
            // The setting is given as one comma-separated record: the key DOCGEN_TEMP_PATH, the
            // folder as its value, then 31. The 31 is the same entity number the request passes as
            // ientity, so the service looks up the folder for that entity.
            _b.Settings("DOCGEN_TEMP_PATH," + folder + ",31,");

            // FileData is base64 text: "AQID" encodes the three bytes 1, 2, 3 that the file check
            // expects. The name "swap" comes back as the file name swap.xls in the configured
            // folder.
            var (status, _) = Call("GenerateFilesFromByteSpecialSwap", "<ientity>31</ientity><FileData>AQID</FileData><name>swap</name>");

            // The status alone does not show where the call stopped. The file check that follows
            // proves the bytes were written before the fault.
            Assert.Equal(500, (int)status);
            // File.ReadAllBytes throws when the file is absent, so this check also fails if the
            // upload was never written to the folder from the setting.
            Assert.Equal(new byte[] { 1, 2, 3 }, System.IO.File.ReadAllBytes(System.IO.Path.Combine(folder, "swap.xls")));
        }

        /// <summary>
        /// Family: the look-ups that take no argument and map the rows of one query (those whose empty answer is a list):
        /// each sends its query, through its own data layer or 001's, to the database the SQL names.
        /// </summary>
        [Theory]
        [InlineData("GetAssetDeatils", "PelroRioDefinition..AssetDef with(Nolock) ORDER")]
        [InlineData("GetNoteExchange_AssetDef", "PelroRioCommon..Note_Exchange with(nolock) ORDER")]
        [InlineData("DB_EquityClassMaster", "PelroRioCommon..[Equity_Class_Master] WITH (NOLO")]
        [InlineData("GetAssetGroupDetails_PairCrosses", "PelroRioCommon..Common_Data with(Nolock)  WHERE")]
        [InlineData("GetRateSetCodeDetails_SpotRate", "PelroRioCommon..FX_RateSet_Master  WITH(NOLOCK)")]
        [InlineData("GetSwapCodeDetails_SwapPoint", "PelroRioRates..RatesSwapPoints  WITH(NOLOCK) whe")]
        [InlineData("GetEntity_CalenderFunctions", "PelroRioCommon..Entity_Master EM with(NOLOCK) wh")]
        [InlineData("FillCurrencyCombo_CalenderFunctions", "PelroRioDefinition..AssetDef  WITH (NOLOCK)  Whe")]
        [InlineData("FillCurrencyCombo_HolidayDef", "PelroRioDefinition..AssetDef  WITH (NOLOCK)  Whe")]
        [InlineData("FillHolidayCombo_PairHoliday", "PelroRioDefinition..crossdef WITH (NOLOCK) where")]
        [InlineData("FillCCY_ANYControl", "PelroRioDefinition..AssetDef  WITH (NOLOCK)  WHE")]
        [InlineData("FillANY_CCYControl", "PelroRioDefinition..AssetDef  WITH (NOLOCK)  WHE")]
        [InlineData("FillCurrencyPairControl", "PelroRioDefinition..CrossDef  WITH (NOLOCK)  WHE")]
        [InlineData("GetCurrencyPairs", "PelroRioDefinition..CrossDef  WITH (NOLOCK)  ORD")]
        [InlineData("Get_ChecksystemdefineCcy", "PelroRioCommon..VU_PELRORIO_CONFIGS WITH (NOLOCK")]
        [InlineData("Read_HolidayData", "PelroRioDefinition..HolidayCalendar  WITH (NOLOC")]
        [InlineData("SelectIDHolidayCalender", "PelroRioDefinition..HolidayCalendar WITH(NOLOCK)")]
        [InlineData("SelectID_HolidayCalende_ImportDataFromExcel", "PelroRioDefinition..HolidayCalendar WITH(NOLOCK)")]
        [InlineData("Delete_HolidayCalender", "PelroRioDefinition..HolidayCalendar WITH(ROWLOCK")]
        [InlineData("DB_Get_FX_Rateset_Master_Common_Data", "PelroRioCommon..Common_Data  WITH (NOLOCK)  WHER")]
        [InlineData("DB_Get_Currency", "PelroRioDefinition..AssetDef  WITH (NOLOCK)  Whe")]
        [InlineData("DB_Get_FX_Rateset_Master", "PelroRioCommon..FX_RateSet_Master  WITH (NOLOCK)")]
        [InlineData("DB_Get_Customer_Segment", "PelroRioCommon..Common_Data  WITH (NOLOCK)  WHER")]
        [InlineData("DB_Get_TransactionType", "PelroRioCommon..Common_Data  WITH (NOLOCK)  WHER")]
        [InlineData("Get_Rate_Type", "PelroRioCommon..Common_Data  WITH (NOLOCK)  WHER")]
        [InlineData("DB_Get_TRDS_Code", "PelroRioCommon..Common_Data  WITH (NOLOCK)  WHER")]
        [InlineData("Get_TransactionType", "PelroRioCommon..Common_Data WITH (NOLOCK) WHERE")]
        [InlineData("Get_CCY_Common_Data_EROMKT", "PelroRioDefinition..CrossDef WITH (NOLOCK) where")]
        [InlineData("Get_CCY_Common_Data", "PelroRioDefinition..AssetDef WITH (NOLOCK)")]
        [InlineData("Get_Purpose_Code_Data", "PelroRioCommon..template_master TM WITH (NOLOCK)")]
        [InlineData("IXVITO_Regulatory_Consol_Type_Get_Type_Details", "PelroRioCommon..Regulatory_Consol_Type  WITH (NO")]
        [InlineData("DB_Get_Source", "PelroRioRates..RatesVolatilitySmile  WITH (NOLOC")]
        [InlineData("GetCrossDefData", "PelroRioDefinition..CrossDef WITH(NOLOCK)")]
        [InlineData("Get_PriceProviderUSD", "PelroRioCommon..Price_Provider  WITH (NOLOCK)")]
        [InlineData("Get_NUSD_CrossDefData", "PelroRioDefinition..CrossDef WITH(NOLOCK)")]
        [InlineData("FillMaturityMaster", "PelroRioCommon..Common_Data with(nolock) Where D")]
        [InlineData("FillStrikeMaster", "PelroRioCommon..Common_Data with(nolock) Where D")]
        [InlineData("GetEntity", "PelroRioCommon..Entity_Master EM with(NOLOCK)  W")]
        [InlineData("DB_GetQuotedDays_OptionSpread", "PelroRioCommon..Common_Data   WITH (NOLOCK)   WH")]
        [InlineData("DB_GetQuotedDays_SalesSpread", "PelroRioCommon..Common_Data   WITH (NOLOCK)   WH")]
        [InlineData("BRT_DB_AssetDefCcy", "PelroRioDefinition..AssetDef WITH(NOLOCK) WHERE")]
        [InlineData("BRT_DB_RateSet_RatesMoneyCcy", "PelroRioRates..RatesYieldCurve with(NOLOCK)  ORD")]
        [InlineData("BRT_DB_CcyCodeCount", "PelroRioDefinition..AssetDef AD with(NOLOCK) LEF")]
        [InlineData("DB_Get_CCyCount", "PelroRioDefinition..AssetDef AD with(nolock)  WH")]
        [InlineData("GetCCyCount", "select distinct count(Code) as Code from AssetDef ")]
        [InlineData("FillCurrency_HolidayDef", "PelroRioDefinition..AssetDef  WITH (NOLOCK)  Whe")]
        [InlineData("FillExchange_HolidayDef", "PelroRioDefinition..AssetDef  WITH (NOLOCK)  Whe")]
        [InlineData("DB_Get_QuotedDays", "PelroRioCommon..Common_Data with (nolock)   wher")]
        [InlineData("getMarketType", "PelroRioCommon..Common_Data  where Data_Type = '")]
        [InlineData("getAssetType", "PelroRioCommon..Common_Data  where Data_Type = '")]
        [InlineData("GetQuotedAgainst", "@TableName=assetdef")]
        [InlineData("GetIndustrySector", "@TableName=Common_Data")]
        [InlineData("GetSubSector", "@TableName=Common_Data")]
        [InlineData("GetCity", "@TableName=Common_Data")]
        [InlineData("GetSectorFieldData", "@TableName=Common_Data")]
        [InlineData("GetCountry", "@TableName=country_Master")]
        [InlineData("GetStockTypeFieldData", "@TableName=Common_Data")]
        [InlineData("GetAssetDeatils_EQC", "PelroRioDefinition..AssetDef with(Nolock) ORDER")]
        [InlineData("GetCrossDeatils", "PelroRioDefinition..CrossDef WITH (NOLOCK)  WHER")]
        [InlineData("GetSpecialSwapSetupDetail", "PelroRioRates..SpecialDateSwapPoints WITH (NOLOC")]
        [InlineData("GetSpecialRates", "PelroRioRates..RatesBoardRates  WITH (NOLOCK)")]
        [InlineData("GetSpotRatesTHBDetails_SpotRate", "PelroRioRates..RatesBoardRates RSR")]
        [InlineData("GetSpotRatesDetails_SpotRate", "LTRIM(STR(convert(float,RSR.LastRate)")]
        [InlineData("GetSpotRatesDetails_SpotRate_Fund", "LTRIM(STR(convert(float,RSBA.LastRate)")]
        [InlineData("GetHistoricalRatesViewerDetails_SpotRate", "PelroRioRates..VW_SpotBidAskRate_Historical")]
        [InlineData("GetSpotRatesCrossDetails_SpotRate", "Bid_Calculation_Divide_Multiply")]
        [InlineData("DB_Rates_Yeild_Curve_Rpt", "SELECT main.RYH_AuditId")]
        [InlineData("DB_Rates_Spot_Bid_Ask_Rpt", "main.CurrencyPairMnemonic Pair_Code")]
        [InlineData("DB_GETCcyPairSpreads_Commodity", "AD.Misc1 = 'Metal'")]
        [InlineData("Get_RegulatoryLimit", "PelroRioCommon..FX_Regulatory_Limit_History WITH")]
        [InlineData("Get_RegulatoryLimit_Log", "PelroRioCommon..FX_Regulatory_Limit_History_Log WITH")]
        [InlineData("ExceptionRuleForOffMarketControl", "SELECT * FROM PelroRioDCD..Off_market_exception_rule  WITH")]
        [InlineData("ExceptionRuleForOffMarketControl_Audit_Trail", "FROM PelroRioDCD..Off_market_exception_rule_Log  WITH")]
        [InlineData("DB_Get_CrossDef_CcyPair_Id", "SELECT Id as Code FROM PelroRioDefinition..CrossDef")]
        [InlineData("GetHolidayDefAuditTrailInfo_CalenderFunctions", "Holiday_Pair = '%%% - %%%'")]
        public void Lookups_SendTheirQuery(string operation, string sql)
        {
            // Each operation in this family is called with no parameter elements at all. With no
            // rows given, the mapped answer is an empty list, so only the status and the SQL are
            // checked.
            var (status, body) = Call(operation, "");

            // Assert.True carries the response body as its message, so a failing status prints the
            // fault text the service returned rather than only "expected True".
            Assert.True(200 == (int)status, body);
            // The expected fragments are copied from the query text, spacing and case included:
            // "AssetDef  WITH (NOLOCK)  Whe" has doubled spaces, and many fragments stop mid-word.
            // Editing the whitespace of a query therefore breaks the match. The @TableName cases,
            // such as GetQuotedAgainst, match a bound parameter value instead of query text.
            Assert.Contains(sql, _b.SqlOutput);
        }

        [Fact]
        public void GetSpecialRates_MapsTheRatesBoardRows()
        {
            // Rows takes a table name, a comma-separated column list and one string per row; a
            // ":type" suffix such as float, int or datetime marks a column's type. Here
            // RatesBoardRates gets one EURUSD row with bid 0.0002, ask 0.0004, bid spread 0.0005,
            // id 7 and an update time.
            _b.Rows("RatesBoardRates", "CurrencyPairMnemonic,RBR_Bid:float,RBR_Ask:float,RBR_Bid_2:float,RBR_Ask_2:float,RBR_Bid_Spread:float,RBR_Id:int,RBR_Updated_At:datetime",
                "EURUSD,0.0002,0.0004,0.0003,0.0001,0.0005,7,2026-01-02 10:00:00");

            // The operation takes no arguments and maps the board rate rows onto its answer, one
            // DTO per row.
            var (_, body) = Call("GetSpecialRates", "");

            Assert.Contains("CurrencyPairMnemonic>EURUSD<", body);
            Assert.Contains("RBR_Bid_Spread>0.0005<", body);
            Assert.Contains("RBR_Id>7<", body);
            // The datetime column must come back in XML form, 2026-01-02T10:00:00. The given
            // "2026-01-02 10:00:00" therefore has to reach the response as a date value, not as
            // text.
            Assert.Contains("RBR_Updated_At>2026-01-02T10:00:00<", body);
        }

        [Fact]
        public void VerifySpecialRates_WritesEachPairsLegs()
        {
            // The namespace here is MarketData.SpreadEngine, not the MarketServices one held in
            // Se. The DTO's elements are in alphabetical order (CurrencyPairMnemonic, RBR_Ask,
            // RBR_Bid, RBR_Updated_By), which is the order DataContractSerializer reads by
            // default; elements out of that order may be skipped.
            var (_, body) = Call("VerifySpecialRates", "<specialrates xmlns:a=\"http://schemas.datacontract.org/2004/07/PelroRio.Services.MarketData.SpreadEngine.DataContract\">"
                + "<a:SpecialRatesDTO><a:CurrencyPairMnemonic>EURUSD</a:CurrencyPairMnemonic><a:RBR_Ask>0.0004</a:RBR_Ask><a:RBR_Bid>0.0002</a:RBR_Bid>"
                + "<a:RBR_Updated_By>ops</a:RBR_Updated_By></a:SpecialRatesDTO></specialrates>");

            // The operation answers a boolean. The fragment ">true<" matches its result element
            // whatever that element is named.
            Assert.Contains(">true<", body);
            Assert.Contains("update PelroRioRates..RatesBoardRates", _b.SqlOutput);
            // The values must appear in this order, bid before ask, even though the request lists
            // RBR_Ask before RBR_Bid. This shows the statement's own order, not the request's,
            // decides how the parameters are written out.
            Assert.Contains("@CurrencyPairMnemonic=EURUSD @RBR_Bid=0.0002 @RBR_Ask=0.0004", _b.SqlOutput);
        }

        [Fact]
        public void DecimalRatePlaces_AndCrossDetails_MapTheCrossDefRows()
        {
            // One CrossDef row serves both calls: EURUSD with DecimalRate 4 and PointShift 2. The
            // first call reads the decimal places for a given pair, and the second lists the
            // crosses, which must carry the PointShift.
            _b.Rows("CrossDef", "Code,DecimalRate:int,PointShift", "EURUSD,4,2");

            // StrCurrency is passed through to the query as @StrCurrency; the answer must carry
            // the row's DecimalRate 4.
            var (_, places) = Call("DB_GetDacimalRatePlacesSwapSpecialRate", "<StrCurrency>EURUSD</StrCurrency>");
            var (_, crosses) = Call("GetCrossDeatils", "");

            Assert.Contains("@StrCurrency=EURUSD", _b.SqlOutput);
            Assert.Contains("DecimalRate>4<", places);
            Assert.Contains("PointShift>2<", crosses);
        }

        /// <summary>A pair and date that SpecialDateSwapPoints lacks is inserted unverified; one that it holds is updated.</summary>
        [Fact]
        public void SpecialSwapSetup_InsertsANewDateAndUpdatesAKnownOne()
        {
            // The swap setup row's elements follow alphabetical order (Ask_Points, Bid_Points,
            // Ccy_Pair, SwapPointDate). SpecialDateSwapPoints has no EURUSD row for 2026-03-31
            // yet, so the first call takes the insert branch.
            string row = "<SpecialSwapSetup " + Se + "><a:Ask_Points>12</a:Ask_Points><a:Bid_Points>10</a:Bid_Points><a:Ccy_Pair>EURUSD</a:Ccy_Pair>"
                + "<a:SwapPointDate>2026-03-31</a:SwapPointDate></SpecialSwapSetup>";

            var (_, inserted) = Call("Insert_UpdateSpecialSwapSetupDetail", row);
            Assert.Contains(">true<", inserted);
            Assert.Contains("insert into PelroRioRates..SpecialDateSwapPoints", _b.SqlOutput);

            // Giving the table the same pair and date before the second, identical call is what
            // turns it into an update. The row needs only Ccy_Pair and SwapPointDate, the two
            // values the request identifies the setup by.
            _b.Rows("SpecialDateSwapPoints", "Ccy_Pair,SwapPointDate", "EURUSD,2026-03-31");
            var (_, updated) = Call("Insert_UpdateSpecialSwapSetupDetail", row);
            Assert.Contains(">true<", updated);
            // SqlOutput now holds the statements of both calls. The check therefore looks for the
            // update text itself, rather than for the absence of a second insert.
            Assert.Contains("update PelroRioRates..SpecialDateSwapPoints set Bid_Points = @Bid_Points", _b.SqlOutput);
        }

        [Fact]
        public void Segments_PairsStreamingTimeAndSave()
        {
            // Each trailing string is one row, so the map table gets two rows, EURUSD and USDJPY.
            // The pairs look-up must answer the second one as well, not just the first.
            _b.Rows("Segment_Currency_pair_map", "CCy_pair", "EURUSD", "USDJPY");
            _b.Rows("SegmentSettings_RFQ", "Streaming_Time", "30");

            // An empty I_LoginGroup takes the path without the group's pair limit. The limited
            // path, with G1, is traced in its own test further down.
            var (_, pairs) = Call("GetCcyPairsMappedToSegment", "<I_LoginGroup></I_LoginGroup><I_Segment>GOLD</I_Segment><I_LoginId>u1</I_LoginId>");
            var (_, time) = Call("GetSegmentsStreamingTime", "<CustomerSegment>GOLD</CustomerSegment><I_EntityId>1</I_EntityId>");
            // CcyPairs is a comma list with a leading empty entry: ",EURUSD,USDJPY" splits into
            // "", "EURUSD" and "USDJPY". The expected @Ccy0=EURUSD @Ccy1=USDJPY shows that the
            // empty entry gets no parameter and that numbering starts at the first pair.
            var (_, saved) = Call("SaveCcyPairs", "<CcyPairs>,EURUSD,USDJPY</CcyPairs><LoginId>u1</LoginId><CustomerSegment>GOLD</CustomerSegment>");

            Assert.Contains("CCy_pair>USDJPY<", pairs);
            Assert.Contains("Streaming_Time>30<", time);
            Assert.Contains(">true<", saved);
            // The save sends a delete on the user segment pair map as well as the pair parameters.
            // Only the presence of each is checked here, not their order.
            Assert.Contains("DELETE from PelroRioCommon..User_Segment_Currency_Pair_Map", _b.SqlOutput);
            Assert.Contains("@Ccy0=EURUSD @Ccy1=USDJPY", _b.SqlOutput);
        }

        [Theory]
        [InlineData("GetBidAskSpreadForIndicativeSpreadGroup", "USP_GetIndicativeSpreadGroupBidAskSpread")]
        [InlineData("DB_GetBidAskSpreadForTraderSpreadGroup", "USP_GetTraderSpreadGroupBidAskSpread")]
        public void BidAskSpreads_CallTheirGroupsProcedure(string operation, string procedure)
        {
            // The rows are given under the procedure's name, so the EXEC of that procedure answers
            // them: Bid_Spread 0.5 and Ask_Spread 0.7. The answer must carry the ask spread.
            _b.Rows(procedure, "Bid_Spread,Ask_Spread", "0.5,0.7");

            var (_, body) = Call(operation, "<CustomerSegment>GOLD</CustomerSegment><I_EntityId>1</I_EntityId><CcyId>EURUSD</CcyId>");

            Assert.Contains("Ask_Spread>0.7<", body);
            // The procedure's parameters are bound as @EntityId, @Segment and @CcyPair, taken from
            // I_EntityId, CustomerSegment and CcyId. The names differ from the request's elements,
            // so renaming either side breaks this match.
            Assert.Contains("EXEC " + procedure + " @EntityId=1 @Segment=GOLD @CcyPair=EURUSD", _b.SqlOutput);
        }

        [Fact]
        public void ChkDuplicate_TrueWhenAnotherRateSetHasTheName()
        {
            // One rate set, id 5, already carries the name Gold.
            _b.Rows("FX_RateSet_Master", "FXRateSet_Id,FXRateSet_Name", "5,Gold");

            var (_, body) = Call("ChkDuplicate", "<RateSetName>Gold</RateSetName><Rate_ID>9</Rate_ID>");

            Assert.Contains(">true<", body);
            // The check excludes the rate set being edited: Rate_ID 9 is bound as @Other in
            // "FXRateSet_Id <> @Other", the name goes to @Min, and @Max is sent as NULL. Under
            // that condition the row with id 5 counts as another set named Gold, so the answer is
            // true.
            Assert.Contains("FXRateSet_Name = @Min AND FXRateSet_Id <> @Other @Min=Gold @Max=NULL @Other=9", _b.SqlOutput);
        }
        /// <summary>Family: the special swap point status writes, each passing its arguments to one statement of SpecialDateSwapPoints.</summary>
        [Theory]
        [InlineData("DeleteSpecialSwapSetupDetail", "<CurrencyPair>EURUSD</CurrencyPair><SwapPointDate>2026-03-31</SwapPointDate>", "@Ccy_Pair=EURUSD @SwapPointDate=2026-03-31")]
        [InlineData("VerifySpecialSwapSetupDetail", "<Verfied_At>d</Verfied_At><Verfied_By>chk</Verfied_By><Verified_YN>Y</Verified_YN><SDSP_ID>9</SDSP_ID>", "@Verified_YN=Y @Verfied_At=d @Verfied_By=chk @SDSP_ID=9")]
        [InlineData("RejectSpecialSwapSetupDetail", "<Rejected_At>d</Rejected_At><Rejected_By>chk</Rejected_By><Rejected_YN>Y</Rejected_YN><SDSP_ID>9</SDSP_ID><DeleteFlag>N</DeleteFlag>", "@Rejected_YN=Y @Rejected_At=d @Rejected_By=chk @Deleted_YN=N @SDSP_ID=9")]
        [InlineData("DeleteYNSpecialSwapSetupDetail", "<Deleted_YN>Y</Deleted_YN><SDSP_ID>9</SDSP_ID><UpdatedAt>d</UpdatedAt><UpdatedBy>ops</UpdatedBy>", "@Deleted_YN=Y @Updated_At=d @Updated_By=ops @SDSP_ID=9")]
        public void SpecialSwapStatusWrites_SendTheirArguments(string operation, string body, string parameters)
        {
            // The operation and its parameter elements come from each case. The statement's
            // parameter names differ from the request's: CurrencyPair is bound as @Ccy_Pair,
            // DeleteFlag as @Deleted_YN, and UpdatedAt as @Updated_At.
            var (_, answer) = Call(operation, body);

            Assert.Contains(">true<", answer);
            Assert.Contains("PelroRioRates..SpecialDateSwapPoints", _b.SqlOutput);
            // Each expected string lists the bound values in the statement's order. Reordering a
            // statement's parameters breaks the match even if every value stays right.
            Assert.Contains(parameters, _b.SqlOutput);
        }

        /// <summary>With a login group the pairs are limited to the group's count (Channel_User_Division).</summary>
        [Fact]
        public void GetCcyPairsMappedToSegment_LimitsToTheLoginGroupsCount()
        {
            // Channel_User_Division gives the login group a maximum pair count of 2.
            _b.Rows("Channel_User_Division", "CUD_Max_Pair_Count:int", "2");

            // The non-empty login group G1 switches to the limited path. The answer is not
            // checked, only the SQL.
            Call("GetCcyPairsMappedToSegment", "<I_LoginGroup>G1</I_LoginGroup><I_Segment>GOLD</I_Segment><I_LoginId>u1</I_LoginId>");

            Assert.Contains("@I_LoginGroup=G1", _b.SqlOutput);
            // The count read from Channel_User_Division is written into the query text as TOP (2),
            // not bound as a parameter; a count of 5 would read TOP (5).
            Assert.Contains("SELECT TOP (2) Currency_code", _b.SqlOutput);
        }

        [Fact]
        public void FillPairDaysHoliday_ReadsThroughTheCalendarDataLayer()
        {
            // One pair holiday row for EURUSD of type OTHER, dated 3 April 2026, inside the range
            // the call asks for.
            _b.Rows("PairHolidayVolatility", "Holiday_Pair,Holiday_Type,Holiday_Date:datetime", "EURUSD,OTHER,2026-04-03 00:00:00");

            // The range runs from 1 to 30 April, given as yyyy-MM-dd, and the pair and type match
            // the row's. The answer must therefore carry the row, through the calendar data
            // layer's read.
            var (_, body) = Call("FillPairDaysHoliday_CalenderFunctions",
                "<strStartDate>2026-04-01</strStartDate><strEndDate>2026-04-30</strEndDate><strccy>EURUSD</strccy><strHolidayType>OTHER</strHolidayType>");

            Assert.Contains("Holiday_Pair>EURUSD<", body);
        }

        /// <summary>The entity id (a number in this contract, text in the data layer) filters the rate set money rows in multi-entity mode.</summary>
        [Fact]
        public void GetCcyPair_Spreads_FiltersByTheEntity()
        {
            // AssetDef gets one EUR row with a float MoneyYield of 1.25, which the answer must
            // carry back.
            _b.Rows("AssetDef", "Currency,MoneyYield:float", "EUR,1.25");

            // The multi-entity flag is Y with entity 3, soft maturity mode is off, and the loan
            // rate flag is NO. This case covers only the multi-entity Y branch.
            var (_, body) = Call("GetCcyPair_Spreads", "<blnSoft_Maturity_MODE>false</blnSoft_Maturity_MODE><g_EnableMultiEntity>Y</g_EnableMultiEntity>"
                + "<I_vntROS_Entity_ID>3</I_vntROS_Entity_ID><strCmdLoanRate_IS_Clicked>NO</strCmdLoanRate_IS_Clicked>");

            Assert.Contains("MoneyYield>1.25<", body);
            Assert.Contains("Rateset_RatesMoney RM", _b.SqlOutput);
            // The entity filter is checked through its bound value. The query itself is checked by
            // the Rateset_RatesMoney alias it joins on.
            Assert.Contains("@I_vntROS_Entity_ID=3", _b.SqlOutput);
        }

        /// <summary>
        /// Family: the look-ups and checks that pass their arguments to one query and map its rows (or answer whether it found one):
        /// DB_Read_CrossDef_CcyPair_Data, GetSwapCcyPairSpreadsDetails_SwapPoint, ReadAllCurrencyHoliday_CalenderFunctions, ReadAllPairCurrency_CalenderFunctions, FillHolidayCalendarAuditTrailGrid_CalenderFunctions, FillDaysHoliday_CalenderFunctions, GetReadCurrencyDefinition_CalenderFunctions, DB_ReadCurrencyDefinition, Get_ReadDefinitionData, Read_HolidayDataPaging, DB_SelectID_HolidayCalender, DB_GetCcyTableOnDate, DB_Get_Entity_Logins, DB_Get_FX_Rateset_Master_Data, GetRateSetData, GetRateSetID, IXVITO_Regulatory_Customer_Limit_Get_Limit_Details, GetVolsWithSmile, DB_FillCurrencyCombo, DB_Read_NUSD_AllOptionCutLoc, Read_FixingRate_Data1_NUSD, GetHolidayCcyPairs, DB_CrossDefCcy, DB_SalesSpreadCrossDefCcy, DB_GETCcyPairSpreads, DB_GETCcyPair_Spreads_DuringImport, DB_Get_Entity_Rate_Details, GetEntityRateDetails, DB_GetQuoted_Days, GetQuotedDays_MoneySpread, GetAssetDefCcy, GetQuotedDaysN, DB_Get_MissingCurrencyFrom_AssetDef, Get_Vol_Underlying_Filter, GetVolatility, GetLeftRightPair, GetSpotRatesCrossDetails_SpotRate_Fund, DB_Get_AssetDef_CcyPair_Id, DB_getBloombergandISINCode, GetRatesetRatesMoneyCcyDetails_YieldCurve, GetQuotedDaysDetails_YieldCurve, FillCurrency_CalenderFunctions, Get_PricingComponent_Code_Data, Get_Vol_Exchange, GetAssetCrossPrioOrderDetails_PairCrosses_Checker, getCurrencyPairId, DB_GetFXRate, DB_Get_FXRate_USD, IsValueExistDefinitionDBName, IsValueExistRatesDBName, IsValueExistForAliasRatesDBName, IsValueExistForAliasDCDDBName, IsValueExistForAliasDefinitionDBName, GetIsColumnExists_AssetDef, CheckIsPairExistInChecker, CheckIsPairExistInMaker, Get_FX_Rateset_Master_Min_Max, Chk_Dubli_Min_Max, GetAllAssetDeatils_AssetDef, GetAssetDeatilsWithFilter_AssetDef, GetAllAssetDeatils_AssetDef_EQC, GetAssetDeatilsWithFilter_AssetDef_EQC, Get_CrossDef_Details, Get_AssetDef_Details, GetAssetIDMnemonic_PairCrosses, DB_GetCCyCount, DB_GetSimpleCrossRate, CheckForDuplicateRecord_EQC, DB_AssetCcy, DB_Check_Column_Exists, CrossDef_Check_Column_Exists, GetIsColumnExists_FixSptRateUSD, DB_GetDacimalRatePlacesSwap, DB_GetDacimalRatePlacesYield, GetAssetCrossPrioOrderDetails_PairCrosses, GetAssetCrossPrioOrderDetails_PairCrosses_Maker, GetDateLookUpAuditTrail_CalenderFunctions, GetCcyPairSpreadsDetails_YieldCurve, DB_GetYieldCurveCcyPairSpreadsDetails, GetCcyPairSpreadsDetailsViewData_YieldCurve, GetRatesViewerDetails_SpotRate, GetAllAssetCrossPrioOrderDetails_PairCrosses, GetAllAssetCrossPrioOrderDetails_PairCrosses_EQC, DB_GetAllAssetCrossPrioOrderDetails_EQCChecker, GetUpdateDayCountCcyPairSpreadsDetails_SwapPoint, IsValueExistPairHolidayDBName (the product of the two legs' rates).
        /// Each is given a row of the table its SQL names, and must send its arguments and answer the row's value (or true).
        /// </summary>
        [Theory]
        [InlineData("DB_Read_CrossDef_CcyPair_Data", "<I_strPair>EURUSD</I_strPair>", "CrossDef", "Code,Asset1,Asset2,DecimalRate:int", "EURUSD,EUR,USD,4", "@I_strPair=EURUSD", "Asset2>USD<")]
        [InlineData("GetSwapCcyPairSpreadsDetails_SwapPoint", "<strMM_LIBOR></strMM_LIBOR><strSwapCode>SW1</strSwapCode>", "RatesSwapPoints", "YCCurrency,Rate_Bid:float,Rate_Ask:float,RSP_TenorCode,RSP_TenorDays:int", "EURUSD,1.5,2.5,1M,30", "@strSwapCode=SW1", "Rate_Ask>2.5<")]
        [InlineData("ReadAllCurrencyHoliday_CalenderFunctions", "<month>4</month><year>2026</year>", "HolidayCalendar", "HolidayCcy,Day:int,Month:int,Holiday", "EUR,3,4,GoodFriday", "HolidayCcy @month=4 @year=2026", "Holiday>GoodFriday<")]
        [InlineData("ReadAllPairCurrency_CalenderFunctions", "<month>4</month><year>2026</year>", "CrossDef", "Day:int,Description", "3,EURUSD(Val=Y)", "ORDER BY DAY(Holiday_Date) @month=4 @year=2026", "Description>EURUSD(Val=Y)<")]
        [InlineData("FillHolidayCalendarAuditTrailGrid_CalenderFunctions", "<I_strFromDate>01-Apr-2026</I_strFromDate><I_strToDate>30-Apr-2026</I_strToDate><I_strCurrency>EUR</I_strCurrency>", "HolidayCalendar_Log", "HolidayCal_ID:int,AuditID:int,HolidayCcy,HolidayName,IUDType", "5,9,EUR,Easter,Insert", "@I_strCurrency=EUR", "IUDType>Insert<")]
        [InlineData("FillDaysHoliday_CalenderFunctions", "<strStartDate>2026-04-01T00:00:00</strStartDate><strEndDate>2026-04-30T00:00:00</strEndDate><strccy>EUR</strccy><strHolidayType>CCY</strHolidayType>", "HolidayCalendar", "HolidayDate:datetime,Misc", "2026-04-03 00:00:00,Easter", "@strccy=EUR @strHolidayType=CCY", "Misc>Easter<")]
        [InlineData("GetReadCurrencyDefinition_CalenderFunctions", "<I_strFromDate>01-Apr-2026</I_strFromDate><I_strToDate>30-Apr-2026</I_strToDate><Ccy_Pair>EURUSD</Ccy_Pair>", "PairHolidayVolatility", "ID:int,Holiday_Pair,Holiday_Date:datetime,Holiday_Type,Daily_Volatility", "3,EURUSD,2026-04-03 00:00:00,VOL,0.5", "PairHolidayVolatility  WITH (NOLOCK)", "Daily_Volatility>0.5<")]
        [InlineData("DB_ReadCurrencyDefinition", "<I_strFromDate>01-Apr-2026</I_strFromDate><I_strToDate>30-Apr-2026</I_strToDate><Ccy_Pair>EURUSD</Ccy_Pair>", "PairHolidayVolatility", "ID:int,Holiday_Pair,Holiday_Date:datetime,Holiday_Type,Daily_Volatility", "3,EURUSD,2026-04-03 00:00:00,VOL,0.5", "@Ccy_Pair=EURUSD", "Holiday_Type>VOL<")]
        [InlineData("Get_ReadDefinitionData", "<Holidaytype>CCY</Holidaytype><I_strFromDate>01-Apr-2026</I_strFromDate><I_strToDate>30-Apr-2026</I_strToDate><I_strCcy>EUR</I_strCcy>", "HolidayCalendar", "ID:int,HolidayCcy,HolidayDate:datetime,HolidayName,HolidayType,Misc", "7,EUR,2026-04-03 00:00:00,Easter,CCY,m", "@Holidaytype=CCY @I_strFromDate=01-Apr-2026", "HolidayName>Easter<")]
        [InlineData("Read_HolidayDataPaging", "<RowsPerPage>10</RowsPerPage><PageNumber>2</PageNumber>", "HolidayCalendar", "Value:int,HolidayCcy,HolidayDate:datetime,HolidayName,Misc,HolidayType,RowCount:int", "7,EUR,2026-04-03 00:00:00,Easter,m,CCY,11", "OFFSET((2- 1) * 10) ROWS FETCH NEXT 10 ROWS", "RowCount>11<")]
        [InlineData("DB_SelectID_HolidayCalender", "<holidayCcy>EUR</holidayCcy><holidayDate>03-Apr-2026</holidayDate>", "HolidayCalendar", "ID:int,HolidayCcy", "7,EUR", "@holidayCcy=EUR @holidayDate=03-Apr-2026", "ID>7<")]
        [InlineData("DB_GetCcyTableOnDate", "<checkDate>03-Apr-2026</checkDate>", "HolidayCalendar", "Code", "EUR", "@checkDate=03-Apr-2026", "Code>EUR<")]
        [InlineData("DB_Get_Entity_Logins", "<I_EntityId>3</I_EntityId>", "Entity_Member_Map", "Value", "u1", "@I_EntityId=3", "Value>u1<")]
        [InlineData("DB_Get_FX_Rateset_Master_Data", "<I_str1>a</I_str1><I_str2>b</I_str2><RSID>5</RSID>", "FX_RateSet_Master", "FXRateSet_Id:int,FXRateSet_Name,Min_Amount,Max_Amount", "5,Gold,100,200", "WHERE FXRateSet_Id = @RSID", "Max_Amount>200<")]
        [InlineData("GetRateSetData", "<strTranType>TTS</strTranType>", "FX_RateSet_Master", "Value:int,Code", "5,Gold", "@TTS_or_Fwd=TTS", "Code>Gold<")]
        [InlineData("GetRateSetID", "<FXRateSet_Name>Gold</FXRateSet_Name>", "FX_RateSet_Master", "Value:int,Code", "5,Gold", "@FXRateSet_Name=Gold", "GetRateSetIDResult>5<")]
        [InlineData("IXVITO_Regulatory_Customer_Limit_Get_Limit_Details", "<blnIsLog>false</blnIsLog>", "Regulatory_Customer_Limit", "Limit_ID:int,Limit_CCY", "6,USD", "Regulatory_Customer_Limit  WITH (NOLOCK)", "Limit_CCY>USD<")]
        [InlineData("GetVolsWithSmile", "<pair>EURUSD</pair>", "RatesVolatilitySmile", "Pair,Fixing_Code,Fixing_days:int,Puts10d:float,Puts25d:float,ATM:float,Calls25d:float,Calls10d:float", "EURUSD,1M,30,1.1,1.2,1.3,1.4,1.5", "@pair=EURUSD", "Calls10d>1.5<")]
        [InlineData("DB_FillCurrencyCombo", "<strAssetType>FX</strAssetType>", "CrossDef", "Value:int,Code", "3,EURUSD", "'RateSave' = 'RateSave'", "Code>EURUSD<")]
        [InlineData("DB_Read_NUSD_AllOptionCutLoc", "<I_EventType>FIX</I_EventType>", "Option_Cut", "Code", "TKY", "@I_EventType=FIX", "Code>TKY<")]
        [InlineData("Read_FixingRate_Data1_NUSD", "<I_strAsset_Type>FX</I_strAsset_Type>", "RatesFixingSpotRates", "Code,DecimalRate:int,CurrencySpotRate:float,CurrencyDate,CurrencyTime", "EURJPY,2,160.5,03-Apr-2026,10:00", "@I_strAsset_Type=FX", "CurrencySpotRate>160.5<")]
        [InlineData("GetHolidayCcyPairs", "<_HolidayCacheDays>30</_HolidayCacheDays><_HolidayRangeFrom>2026-04-01T00:00:00</_HolidayRangeFrom>", "HolidayCalendar", "HolidayCcy,HolidayDate:datetime", "EUR,2026-04-03 00:00:00", "Between REPLACE(convert(NVARCHAR, '01-Apr-2026', 106), ' ', '-')   AND REPLACE(convert(NVARCHAR, '01-May-2026'", "HolidayCcy>EUR<")]
        [InlineData("DB_CrossDefCcy", "<I_ROS_Entity_ID>3</I_ROS_Entity_ID>", "crossdef", "ID:int,Code", "4,EURUSD", "rateset_optionspread  WITH (NOLOCK)   WHERE ROS_Entity_ID= @I_ROS_Entity_ID", "Code>EURUSD<")]
        [InlineData("DB_SalesSpreadCrossDefCcy", "<I_ROS_Entity_ID>3</I_ROS_Entity_ID>", "crossdef", "ID:int,Code", "4,EURUSD", "Rateset_Salesspread  WITH (NOLOCK)   WHERE RSS_Entity_ID=@I_ROS_Entity_ID", "Code>EURUSD<")]
        [InlineData("DB_GETCcyPairSpreads", "<blnMultiEntityFlag>false</blnMultiEntityFlag><blnSoft_Maturity_MODE>false</blnSoft_Maturity_MODE><strYieldcurvetenorcodereference>x</strYieldcurvetenorcodereference>", "AssetDef", "ID:int,Currency,YCTenorCode,TenorDays:int,Interbank_MMRate:float,UpdatedBy", "1,EUR,1M,30,2.5,ops", "AD.Misc1 <> 'Metal'", "Interbank_MMRate>2.5<")]
        [InlineData("DB_GETCcyPair_Spreads_DuringImport", "<blnSoft_Maturity_MODE>false</blnSoft_Maturity_MODE><strCurrency>EUR</strCurrency>", "AssetDef", "Currency", "EUR", "@strCurrency=EUR", "Currency>EUR<")]
        [InlineData("DB_Get_Entity_Rate_Details", "<EntityID>3</EntityID><strLoginId>u</strLoginId>", "rateset_master", "rateset_name,rateset_id:int", "Gold,5", "@EntityID=3", "rateset_name>Gold<")]
        [InlineData("GetEntityRateDetails", "<strEntityID>3</strEntityID><strLoginId>u</strLoginId>", "rateset_master", "rateset_name,rateset_id:int", "Gold,5", "@EntityID=3", "RateSet_Name>Gold<")]
        [InlineData("DB_GetQuoted_Days", "<condition>true</condition>", "Common_Data", "Data_Value", "30", "Data_Type = 'Quoted_Days'   ORDER BY", "Data_Value>30<")]
        [InlineData("GetQuotedDays_MoneySpread", "<blnSoft_Maturity_MODE>false</blnSoft_Maturity_MODE>", "Common_Data", "Data_Value", "30", "Data_Type = 'Quoted_Days'   ORDER BY", "Data_Value>30<")]
        [InlineData("GetAssetDefCcy", "<I_RMY_Entity_ID>3</I_RMY_Entity_ID>", "AssetDef", "ID:int,Code", "1,EUR", "RMY_Entity_ID= @I_RMY_Entity_ID) AND activationflag=1", "Code>EUR<")]
        [InlineData("GetQuotedDaysN", "<I_RMY_Entity_ID>3</I_RMY_Entity_ID>", "Common_Data", "Data_Value", "30", "MoneyMaturity FROM PelroRioRates..Rateset_RatesMoney", "Data_Value>30<")]
        [InlineData("DB_Get_MissingCurrencyFrom_AssetDef", "<RMY_Entity_ID>3</RMY_Entity_ID>", "AssetDef", "ID:int,Code", "1,EUR", "@RMY_Entity_ID=3", "ID>1<")]
        [InlineData("Get_Vol_Underlying_Filter", "<strExchange>HKEX</strExchange>", "AssetDef", "code", "0005.HK", "@strExchange=HKEX", "Code>0005.HK<")]
        [InlineData("GetVolatility", "<strCode>0005.HK</strCode><strExchange>HKEX</strExchange>", "Equity_Volatility_Surface", "EVS_ID:int,EVS_Ticker,EVS_Strike:float,EVS_Volatility_Ask:float", "2,0005.HK,100,0.25", "@strCode=0005.HK", "EVS_Volatility_Ask>0.25<")]
        [InlineData("GetLeftRightPair", "<code>EURJPY</code>", "CrossDef", "Assetorder,Asset1,Asset2", "STANDARD,EUR,JPY", "@Code=EURJPY", "Asset2>JPY<")]
        [InlineData("GetSpotRatesCrossDetails_SpotRate_Fund", "<I_SearchString></I_SearchString>", "note_exchange", "paircode,CloseRate:float,OpenRate:float", "ABC - HKD,10.5,10", "Custodian_Name = 'fund house'", "CloseRate>10.5<")]
        [InlineData("DB_Get_AssetDef_CcyPair_Id", "<strAssetDef>EUR</strAssetDef>", "AssetDef", "value:int", "11", "@strAssetDef=EUR", "Value>11<")]
        [InlineData("DB_getBloombergandISINCode", "<Id>5</Id>", "AssetDef", "value,code", "BBG1,ISIN1", "@Id=5", "Code>ISIN1<")]
        [InlineData("GetRatesetRatesMoneyCcyDetails_YieldCurve", "", "RatesYieldCurve", "Code", "EUR", "YCCurrency as Code FROM PelroRioRates..RatesYieldCurve", "Code>EUR<")]
        [InlineData("GetQuotedDaysDetails_YieldCurve", "<blnSoft_Maturity_MODE>false</blnSoft_Maturity_MODE>", "Common_Data", "Value", "30", "UPPER(DATA_VALUE)<>'SPOT'", "Value>30<")]
        [InlineData("FillCurrency_CalenderFunctions", "", "AssetDef", "Code,Value:int", "EUR,1", "(TypeMarket ='FX' AND TypeAsset ='FX') ORDER BY Code", "Code>EUR<")]
        [InlineData("Get_PricingComponent_Code_Data", "", "Common_data", "Value", "SPOT", "Data_Type='Pricing Component'", "Value>SPOT<")]
        [InlineData("Get_Vol_Exchange", "", "note_exchange", "Code", "HKEX", "Exchange_name as Code  FROM PelroRioCommon..note_exchange", "Code>HKEX<")]
        [InlineData("GetAssetCrossPrioOrderDetails_PairCrosses_Checker", "", "CrossDef_Checker", "ID:int,Code,DisplayPriority:int", "5,EURUSD,1", "CrossDef_Checker WITH (NOLOCK) ORDER BY DisplayPriority", "Code>EURUSD<")]
        [InlineData("getCurrencyPairId", "<IPair>EURUSD</IPair>", "CrossDef", "Id:int", "9", "@IPair=EURUSD", "getCurrencyPairIdResult>9<")]
        [InlineData("DB_GetFXRate", "<strCcy1>EUR</strCcy1><strCcy2>USD</strCcy2>", "RatesSpotRates", "CurrencySpotRate:float", "1.1", "DepositCurrency= @strCcy1 and AlternateCurrency= @strCcy2", "DB_GetFXRateResult>1.1<")]
        [InlineData("DB_Get_FXRate_USD", "<strCcy1>EUR</strCcy1><strCcy2>USD</strCcy2>", "RatesSpotRates", "CurrencySpotRate:float", "1.1", "DepositCurrency=@strCcy1 AND AlternateCurrency=@strCcy2", "DB_Get_FXRate_USDResult>1.1<")]
        [InlineData("IsValueExistDefinitionDBName", "<I_strDBName>x</I_strDBName><I_strTableName>AssetDef</I_strTableName><I_strFieldName>Code</I_strFieldName><I_strFieldValue>EUR</I_strFieldValue><I_strWhereCond></I_strWhereCond>", "AssetDef", "Code", "EUR", "SELECT Code FROM PelroRioDefinition..AssetDef", ">true<")]
        [InlineData("IsValueExistRatesDBName", "<I_strDBName>x</I_strDBName><I_strTableName>RatesSpotRates</I_strTableName><I_strFieldName>Code</I_strFieldName><I_strFieldValue>EUR</I_strFieldValue><I_strWhereCond></I_strWhereCond>", "RatesSpotRates", "Code", "EUR", "SELECT   Code   FROM PelroRioRates..RatesSpotRates WITH", ">true<")]
        [InlineData("IsValueExistDefinitionDBName", "<I_strDBName>x</I_strDBName><I_strTableName>AssetDef</I_strTableName><I_strFieldName>Code</I_strFieldName><I_strFieldValue></I_strFieldValue><I_strWhereCond>Code = 'EUR'</I_strWhereCond>", "AssetDef", "Code", "EUR", "WHERE Code = 'EUR'", ">true<")]
        [InlineData("IsValueExistRatesDBName", "<I_strDBName>x</I_strDBName><I_strTableName>RatesSpotRates</I_strTableName><I_strFieldName>Code</I_strFieldName><I_strFieldValue></I_strFieldValue><I_strWhereCond>Code = 'EUR'</I_strWhereCond>", "RatesSpotRates", "Code", "EUR", "WHERE Code = 'EUR'", ">true<")]
        [InlineData("IsValueExistForAliasRatesDBName", "<I_strDBName>x</I_strDBName><I_strTableName>RatesSpotRates</I_strTableName><I_strFieldName>Code</I_strFieldName><I_strFieldValue>EUR</I_strFieldValue><I_strFieldIdValue>5</I_strFieldIdValue>", "RatesSpotRates", "Code", "EUR", "@I_strFieldValue=EUR @I_strFieldIdValue=5", ">true<")]
        [InlineData("IsValueExistForAliasDCDDBName", "<I_strDBName>x</I_strDBName><I_strTableName>Assets</I_strTableName><I_strFieldName>Code</I_strFieldName><I_strFieldValue>EUR</I_strFieldValue><I_strFieldIdValue>5</I_strFieldIdValue>", "Assets", "Code", "EUR", "SELECT  Code FROM PelroRioDCD..Assets", ">true<")]
        [InlineData("IsValueExistForAliasDefinitionDBName", "<I_strDBName>x</I_strDBName><I_strTableName>AssetDef</I_strTableName><I_strFieldName>Code</I_strFieldName><I_strFieldValue>EUR</I_strFieldValue><I_strFieldIdValue>5</I_strFieldIdValue>", "AssetDef", "Code", "EUR", "SELECT   Code   FROM PelroRioDefinition..AssetDef  WITH", ">true<")]
        [InlineData("GetIsColumnExists_AssetDef", "<strTblName>AssetDef</strTblName><strFieldName>Misc9</strFieldName>", "SysColumns", "COLUMN_NAME", "Misc9", "@strTblName=AssetDef @strFieldName=Misc9", ">true<")]
        [InlineData("CheckIsPairExistInChecker", "<strPair>EURUSD</strPair>", "CrossDef_Checker", "code", "EURUSD", "CrossDef_Checker   WITH (NOLOCK)  WHERE Code = @I_strpair", ">true<")]
        [InlineData("CheckIsPairExistInMaker", "<strPair>EURUSD</strPair>", "CrossDef", "code", "EURUSD", "CrossDef   WITH (NOLOCK)  WHERE Code = @I_strpair", ">true<")]
        [InlineData("Get_FX_Rateset_Master_Min_Max", "<I_strMin>100</I_strMin><I_strMax>200</I_strMax><I_CustSegType>GOLD</I_CustSegType>", "FX_RateSet_Master", "Cnt:int", "1", "@Min=100 @Max=200 @Other=GOLD", ">true<")]
        [InlineData("Chk_Dubli_Min_Max", "<I_strMin>100</I_strMin><I_strMax>200</I_strMax><I_RatesetID>5</I_RatesetID>", "FX_RateSet_Master", "Cnt:int", "1", "@Min=100 @Max=200 @Other=5", ">true<")]
        [InlineData("GetAllAssetDeatils_AssetDef", "<_strFXBOS_ShowAdditional_Fields_For_EQ_AssetType>N</_strFXBOS_ShowAdditional_Fields_For_EQ_AssetType><ShowExtraFieldforChineasesupport>N</ShowExtraFieldforChineasesupport><strUseNDFField>N</strUseNDFField>", "AssetDef", "ID:int,Code,TypeMarket,TypeAsset", "1,EUR,FX,FX", "From PelroRioDefinition..AssetDef with(Nolock) ORDER BY Code ASC", "TypeMarket>FX<")]
        [InlineData("GetAssetDeatilsWithFilter_AssetDef", "<MarketType>FX</MarketType><AssetType>FX</AssetType><strActiveFlag>1</strActiveFlag><Code>EUR</Code><_strFXBOS_ShowAdditional_Fields_For_EQ_AssetType>N</_strFXBOS_ShowAdditional_Fields_For_EQ_AssetType><ShowExtraFieldforChineasesupport>N</ShowExtraFieldforChineasesupport><strUseNDFField>N</strUseNDFField>", "AssetDef", "ID:int,Code,TypeMarket,TypeAsset", "1,EUR,FX,FX", "@Code=%EUR% @strActiveFlag=1 @MarketType=FX @AssetType=FX", "Code>EUR<")]
        [InlineData("GetAllAssetDeatils_AssetDef_EQC", "<_strFXBOS_ShowAdditional_Fields_For_EQ_AssetType>N</_strFXBOS_ShowAdditional_Fields_For_EQ_AssetType><ShowExtraFieldforChineasesupport>N</ShowExtraFieldforChineasesupport><strUseNDFField>N</strUseNDFField><StrUseMakerCheckerInAssetDef>N</StrUseMakerCheckerInAssetDef><isMakerModeON>N</isMakerModeON><StrViewData>ALL</StrViewData>", "AssetDef", "ID:int,Code,TypeMarket,TypeAsset", "1,EUR,FX,FX", "PelroRioDefinition..AssetDef  WITH (ROWLOCK)   ORDER BY Code ASC", "Code>EUR<")]
        [InlineData("GetAssetDeatilsWithFilter_AssetDef_EQC", "<MarketType>FX</MarketType><AssetType>FX</AssetType><strActiveFlag>1</strActiveFlag><Code>EUR</Code><_strFXBOS_ShowAdditional_Fields_For_EQ_AssetType>N</_strFXBOS_ShowAdditional_Fields_For_EQ_AssetType><ShowExtraFieldforChineasesupport>N</ShowExtraFieldforChineasesupport><strUseNDFField>N</strUseNDFField><StrUseMakerCheckerInAssetDef>N</StrUseMakerCheckerInAssetDef><isMakerModeON>N</isMakerModeON><StrViewData>ALL</StrViewData>", "AssetDef", "ID:int,Code,TypeMarket,TypeAsset", "1,EUR,FX,FX", "ActivationFlag in (1) @Code=%EUR%", "Code>EUR<")]
        [InlineData("Get_CrossDef_Details", "<I_AssetType>FX</I_AssetType><I_ActiveFlag>1</I_ActiveFlag><I_SearchString>EUR</I_SearchString>", "CrossDef", "ID:int,Code", "1,EURUSD", "@I_AssetType=FX @I_ActiveFlag=1 @I_SearchString=EUR", "Code>EURUSD<")]
        [InlineData("Get_AssetDef_Details", "<I_AssetType>FX</I_AssetType><I_ActiveFlag>1</I_ActiveFlag><I_SearchString>EUR</I_SearchString>", "AssetDef", "ID:int,Code", "1,EUR", "QuotationOrder,DecimalAmount", "Code>EUR<")]
        [InlineData("GetAssetIDMnemonic_PairCrosses", "<I_strTableName>AssetDef</I_strTableName>", "AssetDef", "ID:int,Code", "1,EUR", "Id As value, Code As Code FROM  PelroRioDefinition..AssetDef", "Code>EUR<")]
        [InlineData("DB_GetCCyCount", "", "AssetDef", "Code:int", "3", "count(Code) as Code from PelroRioDefinition..AssetDef", "DB_GetCCyCountResult>3<")]
        [InlineData("DB_GetSimpleCrossRate", "<strCcy1>EUR</strCcy1><strCcy2>JPY</strCcy2>", "RatesSpotRates", "ASpotRate:float,BSpotRate:float,CurrencySpotRate:float", "1.1,150,1.1", "A.AlternateCurrency = B.DepositCurrency @strCcy1=EUR @strCcy2=JPY", "DB_GetSimpleCrossRateResult>165<")]
        [InlineData("CheckForDuplicateRecord_EQC", "<Code>EURUSD</Code>", "CrossDef", "Code", "EURUSD", "WHERE CODE = @Code @Code=EURUSD", ">true<")]
        [InlineData("DB_AssetCcy", "<I_RMY_Entity_ID>1</I_RMY_Entity_ID>", "AssetDef", "Code,ActivationFlag:int", "EUR,1", "AssetDef with(Nolock) Where ActivationFlag=1", "Code>EUR<")]
        [InlineData("DB_Check_Column_Exists", "<I_ColumnName>RateInterpolationBasis</I_ColumnName>", "SysColumns", "COLUMN_NAME", "RateInterpolationBasis", "@TableName=AssetDef_Log @ColumnName=RateInterpolationBasis", ">true<")]
        [InlineData("CrossDef_Check_Column_Exists", "<I_ColumnName>Delta_Reference_Ccy</I_ColumnName>", "SysColumns", "COLUMN_NAME", "Delta_Reference_Ccy", "@TableName=CrossDef_Log @ColumnName=Delta_Reference_Ccy", ">true<")]
        [InlineData("GetIsColumnExists_FixSptRateUSD", "<strTblName>RatesFixingSpotRates</strTblName><strFieldName>PP_ID</strFieldName>", "SysColumns", "COLUMN_NAME", "PP_ID", "@strTblName=RatesFixingSpotRates @strFieldName=PP_ID", ">true<")]
        [InlineData("DB_GetDacimalRatePlacesSwap", "<StrCurrency>EURUSD</StrCurrency>", "CrossDef", "Code", "EURUSD", "DecimalRate as Code FROM PelroRioDefinition..CrossDef with(NOLOCK) where Code=@StrCurrency @StrCurrency=EURUSD", "Code>EURUSD<")]
        [InlineData("DB_GetDacimalRatePlacesYield", "<StrCurrency>EUR</StrCurrency>", "AssetDef", "Code", "EUR", "DecimalRate as Code FROM PelroRioDefinition..AssetDef with(NOLOCK) where Code=@StrCurrency @StrCurrency=EUR", "Code>EUR<")]
        [InlineData("GetAssetCrossPrioOrderDetails_PairCrosses", "", "CrossDef", "ID:int,Code,DisplayPriority:int", "4,EURUSD,1", "CrossDef WITH (NOLOCK)   ORDER BY DisplayPriority ASC", "Code>EURUSD<")]
        [InlineData("GetAssetCrossPrioOrderDetails_PairCrosses_Maker", "<strMarketType>FX</strMarketType><strAssettype>FX</strAssettype>", "CrossDef", "ID:int,Code,DisplayPriority:int", "4,EURUSD,1", "Where 1=1  AND TypeMarket =@MarketType AND TypeAsset=@AssetType  ORDER BY DisplayPriority ASC @MarketType=FX @AssetType=FX", "Code>EURUSD<")]
        [InlineData("GetDateLookUpAuditTrail_CalenderFunctions", "<strEntityID>3</strEntityID>", "Date_LookUp_Log", "Entity_Name,Audit_ID,Pair_Code", "Main,9,EURUSD", "DLL_Entity_ID = @strEntityID AND   DLL_Entity_ID= EM.Entity_ID", "Pair_Code>EURUSD<")]
        [InlineData("GetCcyPairSpreadsDetails_YieldCurve", "<strYcType>Yield Curve</strYcType><strViewData>Verified</strViewData><isMakerModeON>false</isMakerModeON>", "RatesYieldCurve", "YCCurrency,RateBid:float,RateAsk:float,Mid:float,YCTenorCode,YCTenorDays:int", "EUR,1.1,1.3,1.2,1M,30", "YCRateBid as [RateBid],YCRateAsk as [RateAsk],YCRateMid as [Mid]", "Mid>1.2<")]
        [InlineData("DB_GetYieldCurveCcyPairSpreadsDetails", "<strYcType>DF</strYcType><strViewData>Unverified</strViewData><isMakerModeON>false</isMakerModeON>", "RatesYieldCurve", "YCCurrency,RateBid:float,RateAsk:float,Mid:float,YCTenorCode,YCTenorDays:int", "EUR,1.1,1.3,1.2,1M,30", "YCDFBid_Maker as [RateBid],YCDFAsk_Maker as [RateAsk],YCDFMid_Maker as [Mid]", "RateAsk>1.3<")]
        [InlineData("GetCcyPairSpreadsDetailsViewData_YieldCurve", "<strviewdata>Verified</strviewdata><blnMultiEntityFlag>false</blnMultiEntityFlag><isMakerModeON>false</isMakerModeON><blnSoft_Maturity_MODE>false</blnSoft_Maturity_MODE>", "AssetDef", "ID:bigint,Currency,YCTenorCode,TenorDays_Verified,Interbank_MMRate", "1,EUR,1M,30,2.5", "RYC.YCTenorDays AS TenorDays_Verified,  RYC.YCRateMid AS Interbank_MMRate", "Interbank_MMRate>2.5<")]
        [InlineData("GetRatesViewerDetails_SpotRate", "<I_SearchString>EUR</I_SearchString><P_strAssetFilterType>FX</P_strAssetFilterType><P_strPairFilterType>USD Pairs</P_strPairFilterType><UseSpotTwoWayQuote>N</UseSpotTwoWayQuote><strEntityID>1</strEntityID>", "VW_FXSpotBidAskRate", "Code,ID:bigint,QuoteType", "EURUSD,4,Direct", "AND VWSBAR.Code LIKE @I_SearchString", "QuoteType>Direct<")]
        [InlineData("GetAllAssetCrossPrioOrderDetails_PairCrosses", "<strCaptureExternalCodeForYearBasis>N</strCaptureExternalCodeForYearBasis><strUseNDFField>N</strUseNDFField><StrSearch>EUR</StrSearch><MarketType>FX</MarketType><AssetType>ALL</AssetType>", "CrossDef", "ID:bigint,Code,LongName", "4,EURUSD,Euro Dollar", "Code LIKE '%' + @StrSearch + '%' AND TypeMarket = @MarketType ORDER BY DisplayPriority ASC", "LongName>Euro Dollar<")]
        [InlineData("GetAllAssetCrossPrioOrderDetails_PairCrosses_EQC", "<strCaptureExternalCodeForYearBasis>N</strCaptureExternalCodeForYearBasis><strUseNDFField>N</strUseNDFField><StrSearch>EUR</StrSearch><MarketType>ALL</MarketType><AssetType>ALL</AssetType><viewType>VERIFIED</viewType>", "CrossDef", "ID:bigint,Code,LongName", "4,EURUSD,Euro Dollar", "Code LIKE '%' + @StrSearch + '%' AND IsVerify = 'Y'", "LongName>Euro Dollar<")]
        [InlineData("DB_GetAllAssetCrossPrioOrderDetails_EQCChecker", "<strCaptureExternalCodeForYearBasis>N</strCaptureExternalCodeForYearBasis><strUseNDFField>N</strUseNDFField><StrSearch>EUR</StrSearch><MarketType>ALL</MarketType><AssetType>ALL</AssetType><viewType>ALL</viewType><strMode>CHECKER</strMode>", "CrossDef_checker", "ID:bigint,Code,LongName", "4,EURUSD,Euro Dollar", "CrossDef_checker WITH (NOLOCK)", "LongName>Euro Dollar<")]
        [InlineData("GetUpdateDayCountCcyPairSpreadsDetails_SwapPoint", "<blnSoft_Maturity_MODE>false</blnSoft_Maturity_MODE>", "RATESSWAPPOINTS", "CURRENCY,TENORDAYS:int,RSP_ID:int", "EURUSD,30,9", "RATESSWAPPOINTS RYC GROUP BY RYC.RSP_Ccy_Pair,RYC.RSP_TENORCODE", "TenorDays>30<")]
        [InlineData("IsValueExistPairHolidayDBName", "<dt xmlns:a=\"http://schemas.datacontract.org/2004/07/PelroRio.Services.MarketServices.DataContract\"><a:DCHolidaySetup><a:HolidayDate>03-Apr-2026</a:HolidayDate><a:HolidayPair>EURUSD</a:HolidayPair><a:HolidayType>VOL</a:HolidayType></a:DCHolidaySetup></dt>", "PairHolidayVolatility", "ID:int,Holiday_Pair", "3,EURUSD", "And Holiday_Pair = @strHolidayHilidayPair", ">true<")]
        public void LookupsWithArguments_SendThemAndMapTheRows(string operation, string body, string table, string columns, string row, string sent, string answer)
        {
            // Each case gives one row to the table its SQL reads, so the answer fragment can only
            // come from that row. For example, DB_GetSimpleCrossRate is given ASpotRate 1.1 and
            // BSpotRate 150 and must answer 165, their product. GetRateSetID must answer 5, the
            // Value of the Gold row.
            _b.Rows(table, columns, row);

            // The parameter elements are sent as written, and several cases show the service
            // reshaping them before binding. Code EUR is bound as @Code=%EUR% for a LIKE.
            // RowsPerPage 10 with PageNumber 2 becomes OFFSET((2- 1) * 10). A cache of 30 days
            // from 2026-04-01 ends the range at 01-May-2026.
            var (status, result) = Call(operation, body);

            // The status is checked first, with the body as the failure message, so a SOAP fault
            // shows its text before any SQL check runs.
            Assert.True(200 == (int)status, result);
            // The sent fragment proves that the arguments reached the statement. In the
            // IsValueExist cases with an empty field value, the given where condition Code = 'EUR'
            // appears in the SQL text as written.
            Assert.Contains(sent, _b.SqlOutput);
            // The answer is matched by element name and value only, and some operations rename
            // columns on the way. GetEntityRateDetails reads rateset_name but answers
            // RateSet_Name, Get_Vol_Underlying_Filter reads code but answers Code, and
            // DB_GetFXRate answers in its own Result element.
            Assert.Contains(answer, result);
        }

        /// <summary>
        /// Family: the look-ups that pass their arguments to one query (their rows are mapped as the family above shows):
        /// DB_AssetDef_Rpt, DB_CrossDef_Rpt, GetRatesetSpreadSetup, DB_Get_RegulatoryLimit, LoadPairHolidayVolatility_CalenderFunctions, LoadPairHolidayVolatility_CalenderFunctionsPaging, GetAllDateLookupDetails_CalenderFunctions, DB_GetQuotedDays, DB_GetQuotedDays_UpdateDayCount, DB_GetQuotedDays_YieldCurve, DB_Check_For_Common_Data, BRT_DB_Get_Missing_QuotedDays, BRT_DB_GetQuotedDays_ALL, DB_Display_History, Get_RatesetNameValue, GetCcyPair_Spreads_Commodity, GetCcyPairSpreads_DuringImport, DB_GetCcyPair_Spreads_optionSpread, DB_GetCcyPair_Spreads_SalesSpread, Read_FixingRateData_NUSD, GetCurrencyCrossRate_NUSD, GetPriceHistory, UpdateRateset_RatesMoneySpreadDetails.
        /// </summary>
        [Theory]
        [InlineData("DB_AssetDef_Rpt", "<I_Type>ALL</I_Type><I_lngEntity>1</I_lngEntity><I_strLogin>u</I_strLogin><I_From_Date>01-Apr-2026</I_From_Date><I_To_Date>30-Apr-2026</I_To_Date><I_blnDateFlag>false</I_blnDateFlag><I_blnInsertFlag>false</I_blnInsertFlag><I_blnDeleteFlag>false</I_blnDeleteFlag><I_blnUpdateOldFlag>false</I_blnUpdateOldFlag><I_blnUpdateNewFlag>false</I_blnUpdateNewFlag>", "SELECT main.ID , main.Code , main.LongName , main.QuotedAgainst")]
        [InlineData("DB_CrossDef_Rpt", "<I_Type>ALL</I_Type><I_lngEntity>1</I_lngEntity><I_strLogin>u</I_strLogin><I_From_Date>01-Apr-2026</I_From_Date><I_To_Date>30-Apr-2026</I_To_Date><I_blnDateFlag>false</I_blnDateFlag><I_blnInsertFlag>false</I_blnInsertFlag><I_blnDeleteFlag>false</I_blnDeleteFlag><I_blnUpdateOldFlag>false</I_blnUpdateOldFlag><I_blnUpdateNewFlag>false</I_blnUpdateNewFlag>", "SELECT main.ID , main.Code , main.LongName , main.Asset1,Asset2")]
        [InlineData("GetRatesetSpreadSetup", "<TransactionType>TT</TransactionType><Status>A</Status><BankLocalCurrency>THB</BankLocalCurrency><StrShowAllCurrencyPair>N</StrShowAllCurrencyPair>", "@FRS_TransactionType=TT @BankLocalCurrency=THB")]
        [InlineData("DB_Get_RegulatoryLimit", "<I_str1>a</I_str1><I_str2>b</I_str2><I_str3>c</I_str3><I_str4>d</I_str4><I_str5>e</I_str5><I_str6>f</I_str6><I_str7>g</I_str7><I_str8>h</I_str8><RSID>5</RSID>", "Regulatory_Limits WITH (NOLOCK) Where Purpose_Code = @I_str1")]
        [InlineData("LoadPairHolidayVolatility_CalenderFunctions", "<strHolidayType>VOL</strHolidayType><strHoliday>EURUSD</strHoliday><blnHolidayDate>false</blnHolidayDate><chkLoadActive>false</chkLoadActive>", "PairHolidayVolatility  WITH (NOLOCK)  WHERE 1=1 ORDER BY")]
        [InlineData("LoadPairHolidayVolatility_CalenderFunctionsPaging", "<strHolidayType>VOL</strHolidayType><strHoliday>EURUSD</strHoliday><blnHolidayDate>false</blnHolidayDate><chkLoadActive>false</chkLoadActive><RowsPerPage>10</RowsPerPage><PageNumber>1</PageNumber>", "OFFSET((1- 1) * 10) ROWS FETCH NEXT 10 ROWS ONLY")]
        [InlineData("GetAllDateLookupDetails_CalenderFunctions", "<int_EntityID>1</int_EntityID><chkTrasactionDate>false</chkTrasactionDate><I_TransFrom_Date>01-Apr-2026</I_TransFrom_Date><I_TransTo_Date>30-Apr-2026</I_TransTo_Date><I_strPubDates>N</I_strPubDates><I_strSort>ASC</I_strSort>", "DL.DL_Entity_ID = @int_EntityID @int_EntityID=1")]
        [InlineData("DB_GetQuotedDays", "<blnSoft_Maturity_MODE>false</blnSoft_Maturity_MODE><strYieldcurvetenorcodereference>R</strYieldcurvetenorcodereference>", "'Quoted_Days'  ORDER BY convert(integer,Data_Value ) @strYieldcurvetenorcodereference=R")]
        [InlineData("DB_GetQuotedDays_UpdateDayCount", "<blnSoft_Maturity_MODE>false</blnSoft_Maturity_MODE><strYieldcurvetenorcodereference>R</strYieldcurvetenorcodereference>", "'Quoted_Days'   ORDER BY convert(integer,Data_Value ) @strYieldcurvetenorcodereference=R")]
        [InlineData("DB_GetQuotedDays_YieldCurve", "<blnSoft_Maturity_MODE>false</blnSoft_Maturity_MODE><strYieldcurvetenorcodereference>R</strYieldcurvetenorcodereference>", "'Quoted_Days'   ORDER BY convert(integer,Data_Value ) @strYieldcurvetenorcodereference=R")]
        [InlineData("DB_Check_For_Common_Data", "<Condition>false</Condition><strYield_Curve_Diff_Common_Data_Value>Y</strYield_Curve_Diff_Common_Data_Value><strYieldcurvetenorcodereference>R</strYieldcurvetenorcodereference>", "Data_Type = 'Quoted_IBRate_Soft_Maturity' @strYieldcurvetenorcodereference=R")]
        [InlineData("BRT_DB_Get_Missing_QuotedDays", "<strYield_Curve_Diff_Common_Data_Value>Y</strYield_Curve_Diff_Common_Data_Value>", "FROM PelroRioCommon..Common_Data WITH(NOLOCK)  WHERE Data_Type = 'Quoted_IBRat")]
        [InlineData("BRT_DB_GetQuotedDays_ALL", "<strYield_Curve_Diff_Common_Data_Value>Y</strYield_Curve_Diff_Common_Data_Value><strYieldcurvetenorcodereference>R</strYieldcurvetenorcodereference>", "End @strYieldcurvetenorcodereference=R")]
        [InlineData("DB_Display_History", "<blnSoft_Maturity_MODE>false</blnSoft_Maturity_MODE><strMaturitTOHistory>1M</strMaturitTOHistory><strCCyTOHistory>EUR</strCCyTOHistory><ServerDate>2026-04-01T00:00:00</ServerDate>", "@strMaturitTOHistory=1M @strCCyTOHistory=EUR")]
        [InlineData("Get_RatesetNameValue", "<strRateSetName>Gold</strRateSetName><strLoginId>u</strLoginId>", "rateset_name=@RateSetName @RateSetName=Gold")]
        [InlineData("GetCcyPair_Spreads_Commodity", "<blnSoft_Maturity_MODE>false</blnSoft_Maturity_MODE><g_EnableMultiEntity>N</g_EnableMultiEntity><I_vntROS_Entity_ID>3</I_vntROS_Entity_ID><strCmdLoanRate_IS_Clicked>NO</strCmdLoanRate_IS_Clicked>", "AD.Misc1 = 'Metal'   ORDER BY AD.Code, RM.UpdatedAt DESC")]
        [InlineData("GetCcyPairSpreads_DuringImport", "<strCurrency>EUR</strCurrency>", "AD.Code IN (@strCurrency) @strCurrency=EUR")]
        [InlineData("DB_GetCcyPair_Spreads_optionSpread", "<EntityID>3</EntityID><strEnableMultiEntity>N</strEnableMultiEntity>", "convert(int,CS.OptionMaturity) @I_vntROS_Entity_ID=3")]
        [InlineData("DB_GetCcyPair_Spreads_SalesSpread", "<EntityID>3</EntityID><strEnableMultiEntity>N</strEnableMultiEntity>", "ORDER BY CD.Code,convert(int,CS.SalesMaturity)")]
        [InlineData("Read_FixingRateData_NUSD", "<I_strAsset_Type>FX</I_strAsset_Type><I_blnUSDBased>false</I_blnUSDBased><I_strPair_Like>EUR</I_strPair_Like><l_PriceProvider>0</l_PriceProvider><strUpdate_CutOff_Time_From_Fixing_Rate_Setup_Screen>N</strUpdate_CutOff_Time_From_Fixing_Rate_Setup_Screen><strAllowMultipleOptionCut>N</strAllowMultipleOptionCut>", "@I_strAsset_Type=FX @I_strPair_Like=%EUR%")]
        [InlineData("GetCurrencyCrossRate_NUSD", "<I_strCrossRatePair>EUR - JPY</I_strCrossRatePair><strAllowMultipleOptionCut>N</strAllowMultipleOptionCut>", "@I_strCcy=%EUR% @I_strCcyCode=EUR")]
        [InlineData("GetPriceHistory", "<I_PairCode>ABC - HKD</I_PairCode>", "WHERE [PairCode] = @I_PairCode ORDER BY [PairCode] ASC ,[UpdatedAt] DESC @I_PairCode=ABC - HKD")]
        [InlineData("UpdateRateset_RatesMoneySpreadDetails", "<ratesDTO xmlns:a=\"http://PelroRio/DataContracts/10/Feb/2016/getrateSetRateMoneyDTO/\"><a:getrateSetRateMoneyDTO><a:CurrencyMnemonic>EUR</a:CurrencyMnemonic><a:MoneySpread>0.25</a:MoneySpread><a:Soft_Maturity>1M</a:Soft_Maturity><a:Spread>SPREAD</a:Spread></a:getrateSetRateMoneyDTO></ratesDTO><strEntity>Main</strEntity><intEntityID>1</intEntityID><UserID>ops</UserID><sMsg></sMsg>", "MoneySpread, MoneyDate, MoneyTime, CurrencyMnemonic) Values( @EntityID ,@MoneyID ,@EntityName ,@strCcyID ,@strSoft_Maturity ,@MoneySpread")]
        public void QueriesWithArguments_SendThem(string operation, string body, string sent)
        {
            // These cases check only the status and the SQL; no rows are given. The sent fragment
            // carries the reshaped arguments: I_strPair_Like EUR is bound as %EUR%, and the cross
            // pair "EUR - JPY" yields both @I_strCcy=%EUR% and @I_strCcyCode=EUR.
            var (status, result) = Call(operation, body);

            // The body is the failure message, so an exception raised while building a query shows
            // its fault text.
            Assert.True(200 == (int)status, result);
            // For UpdateRateset_RatesMoneySpreadDetails the fragment is the insert's column and
            // value list. It checks that the DTO's money spread and soft maturity reach
            // @MoneySpread and @strSoft_Maturity beside the entity parameters.
            Assert.Contains(sent, _b.SqlOutput);
        }

        /// <summary>
        /// Family: the writes that pass their arguments to one statement (or procedure) and answer true:
        /// DB_ActivateDeactivateAssetDef, DB_ActivateDeactivateAssetDef_EQC, DB_InsertUpdate_DCDAssets, DB_Delete_Rate_Record, DB_Delete_FX_Rateset_Master, Delete_Volatility, Update_RejectFlagAssetDef_MIDENO, InsertCrossDef_Verified_Data, InsertCrossDef_Activation_Deactivation, Delete_ExceptionRuleForOffMarketControlData, DB_Delete_RegulatoryData, UpdateHolidayCalender, Delete_HolidayCalender_ImportDataFromExcel, DB_UpdateDayCountNewDetails, Delete_Voleditor, Update_VerifiyFlagAssetDef, DB_Delete_Previous_RatesYieldCurve_Details, ActivateDeactivate_PairCrosses, VerifyRecordsByChecker, RejectRecordsByChecker_EQC_MIDENO, Delete_pair_from_Crossdef_Maker_Record, DB_InsertTenureINRatesSwapPointDetails, DB_Update_RatesSet_OptionSpread_Details, DB_Update_OptionSpread_Details, DB_Update_RatesSet_SalesSpread_Details, DB_Update_SalesSpread_Details, DB_InsertMissingCcyPair_In_Rateset_Optionspread, DB_InsertMissingCcyPair_In_Rateset_Salesspread, DB_InsertTenureIN_RatesYieldCurve, Save_ExceptionRuleOffMktControl, Update_CrossDef_Details, DB_Update_AssetDef_Details;
        /// and, given nothing, those that look for the row's last log entry and then write one: InsertRatesNDFRate_SwapPoint, Holiday_Import_AuditTrail, RatesVolatilitySmile_log_AuditSQL.
        /// </summary>
        [Theory]
        [InlineData("DB_ActivateDeactivateAssetDef", "<intID>5</intID><strADFlag>N</strADFlag><strStanderdPair>EURUSD</strStanderdPair><strReversePair>USDEUR</strReversePair>", "SET MakerActiveYN = @strADFlag", "@strADFlag=N @intID=5")]
        [InlineData("DB_ActivateDeactivateAssetDef_EQC", "<intID>5</intID><strADFlag>N</strADFlag><strStanderdPair>EURUSD</strStanderdPair><strReversePair>USDEUR</strReversePair><strLendingRatioYN_VALBETRO>N</strLendingRatioYN_VALBETRO><StrCode>EUR</StrCode>", "SET MakerActiveYN = @strADFlag", "@strADFlag=N @intID=5")]
        [InlineData("DB_InsertUpdate_DCDAssets", "<I_InsertUpdateType>U</I_InsertUpdateType><I_strCode>EUR</I_strCode><I_strName>Euro</I_strName><I_strAssetType>FX</I_strAssetType>", "UPDATE   PelroRioDCD..Assets", "@I_strName=Euro @I_strAssetType=FX @I_strCode=EUR")]
        [InlineData("DB_Delete_Rate_Record", "<I_strTableName>RatesSpotRates</I_strTableName><I_strFieldName>Id</I_strFieldName><I_strFieldValue>5</I_strFieldValue>", "DELETE FROM PelroRioRates..[RatesSpotRates]", "WHERE [Id]  = @I_strFieldValue")]
        [InlineData("DB_Delete_FX_Rateset_Master", "<I_FXRateset_Id>5</I_FXRateset_Id><strUserID>ops</strUserID><StrCurrentHostIPAddress>ip</StrCurrentHostIPAddress>", "DELETE FROM PelroRioCommon..FX_RateSet_Master", "@FXRateSet_Id=5")]
        [InlineData("Delete_Volatility", "<I_EVS_Id>1,2</I_EVS_Id><strUserID>ops</strUserID><StrCurrentHostIPAddress>ip</StrCurrentHostIPAddress><strExchange>HKEX</strExchange><strCode>0005.HK</strCode><FlagChkYN>N</FlagChkYN>", "Equity_Volatility_Surface Where EVS_ID IN", "@I_EVS_Id=1,2")]
        [InlineData("Update_RejectFlagAssetDef_MIDENO", "<intID>5</intID><Rejected_YN>Y</Rejected_YN><Rejected_At>d</Rejected_At><Rejected_By>chk</Rejected_By>", "Update PelroRioDefinition..AssetDef", "@intID=5 @Rejected_YN=Y @Rejected_At=d @Rejected_By=chk")]
        [InlineData("InsertCrossDef_Verified_Data", "<ID>5</ID><Code>EURUSD</Code><strUserID>chk</strUserID><StrNowDate>2026-04-01T00:00:00</StrNowDate><strMakerActiveYN>Y</strMakerActiveYN>", "INSERT INTO PelroRioDefinition..CrossDef  WITH", ",'Y' ,@UserID  ,@DateTime")]
        [InlineData("InsertCrossDef_Activation_Deactivation", "<ID>5</ID><Code>EURUSD</Code><strUserID>chk</strUserID><StrNowDate>2026-04-01T00:00:00</StrNowDate><ActDeactflag>N</ActDeactflag>", "INSERT INTO PelroRioDefinition..CrossDef_Checker", "OrderPriority   ,'N' ,")]
        [InlineData("Delete_ExceptionRuleForOffMarketControlData", "<I_Id>4</I_Id><UserID>ops</UserID><CurrentHostIPAddress>ip</CurrentHostIPAddress>", "Delete  FROM PelroRioDCD..Off_market_exception_rule", "@UserID=ops @CurrentHostIPAddress=ip @strIntCnt=4")]
        [InlineData("DB_Delete_RegulatoryData", "<I_Limit_Id>6</I_Limit_Id>", "Regulatory_Limits Where Limit_ID IN", "@I_Limit_Id=6")]
        [InlineData("UpdateHolidayCalender", "<Holiday_Name>Easter</Holiday_Name><Holiday_Type>CCY</Holiday_Type><Misc>m</Misc><Holiday_Ccy>EUR</Holiday_Ccy><holiday_date>03-Apr-2026</holiday_date>", "Update PelroRioDefinition..HolidayCalendar", "@Holiday_Name=Easter @Holiday_Type=CCY @Misc=m @Holiday_Ccy=EUR @holiday_date=03-Apr-2026")]
        [InlineData("Delete_HolidayCalender_ImportDataFromExcel", "<ID>7</ID><strHolidayType>CCY</strHolidayType>", "Delete FROM PelroRioDefinition..HolidayCalendar", "@ID=7 @strHolidayType=CCY")]
        [InlineData("DB_UpdateDayCountNewDetails", "<strUserID>ops</strUserID>", "EXEC usp_PelroRio_Day_Count", "@AppUser=ops")]
        [InlineData("Delete_Voleditor", "<strpair>EURUSD</strpair><I_SoftMaturity>1M</I_SoftMaturity><RSVID>3</RSVID>", "INSERT INTO PelroRioRates..RatesVolatilitySmile_log", "@Pair=EURUSD @RSV_ID=3")]
        [InlineData("InsertRatesNDFRate_SwapPoint", "", "SELECT RSP.RSP_ID, RSP.RSP_Ccy_Pair", "Insert into PelroRioRates..RatesSwapPoints")]
        [InlineData("Holiday_Import_AuditTrail", "", "MAX(sequenceID) as 'cnt'  from PelroRioDefinition..HolidayCalendar_Log", "INSERT INTO PelroRioDefinition..HolidayCalendar_Log")]
        [InlineData("RatesVolatilitySmile_log_AuditSQL", "", "SELECT max(RVS_Sequence_Id)", "INSERT INTO PelroRioRates..RatesVolatilitySmile_log")]
        [InlineData("Update_VerifiyFlagAssetDef", "<intID>5</intID><strverifyFlag>Y</strverifyFlag><strUserID>chk</strUserID>", "SET isVerify = @strverifyFlag", "@strverifyFlag=Y @strPending=V @intID=5 @Verified_By=chk")]
        [InlineData("DB_Delete_Previous_RatesYieldCurve_Details", "<strYield_Curve_Diff_Common_Data_Value>Y</strYield_Curve_Diff_Common_Data_Value><blnSoft_Maturity_MODE>false</blnSoft_Maturity_MODE><strYieldcurvetenorcodereference>R</strYieldcurvetenorcodereference>", "WHERE YCCurrency NOT IN", "WHERE Data_Type = 'Quoted_Days' ) @strYieldcurvetenorcodereference=R")]
        [InlineData("ActivateDeactivate_PairCrosses", "<intID>5</intID><strADFlag>N</strADFlag><strTableNAme>CrossDef</strTableNAme>", " Update CrossDef WITH (ROWLOCK)", "@intID=5 @strADFlag=N")]
        [InlineData("VerifyRecordsByChecker", "<VerifyRecord xmlns:a=\"http://schemas.datacontract.org/2004/07/PelroRio.Services.MarketServices.DataContract\"><a:ID>5,6</a:ID><a:IsPending>N</a:IsPending><a:IsVerify>Y</a:IsVerify><a:Verified_By>chk</a:Verified_By></VerifyRecord>", "WHERE ID in (5,6)", "@IsVerify=Y @VerifyBy=chk")]
        [InlineData("RejectRecordsByChecker_EQC_MIDENO", "<RejectRecord xmlns:a=\"http://schemas.datacontract.org/2004/07/PelroRio.Services.MarketServices.DataContract\"><a:ID>5</a:ID><a:Rejected_By>chk</a:Rejected_By><a:Rejected_YN>Y</a:Rejected_YN></RejectRecord>", "SET Rejected_YN= @Rejected_YN", "@Rejected_YN=Y @Rejected_By=chk")]
        [InlineData("Delete_pair_from_Crossdef_Maker_Record", "<IUdt_CrossDef xmlns:a=\"http://schemas.datacontract.org/2004/07/PelroRio.Services.MarketServices.DataContract\"><a:DCPairCrossesReq><a:Code>EURUSD</a:Code><a:ID>5</a:ID></a:DCPairCrossesReq></IUdt_CrossDef>", "crossdef_checker  WITH(ROWLOCK)  WHERE ID  = @ID AND Code = @Code", "@ID=5 @Code=EURUSD")]
        [InlineData("DB_InsertTenureINRatesSwapPointDetails", "<I_RatesSwapPoint xmlns:a=\"http://schemas.datacontract.org/2004/07/PelroRio.Services.MarketServices.DataContract\"><a:RatesSwapPoint><a:CCy>eurusd</a:CCy><a:Maturity>1M</a:Maturity><a:TenureDays>30</a:TenureDays></a:RatesSwapPoint></I_RatesSwapPoint>", "Insert into PelroRioRates..RatesSwapPoints", "@TenureDays=30 @Maturity=1M @CCy=EURUSD")]
        [InlineData("DB_Update_RatesSet_OptionSpread_Details", "<arrayobj xmlns:a=\"http://schemas.datacontract.org/2004/07/PelroRio.Services.MarketServices.DataContract\"><a:Update_RatesSet_OptionSpread_DetailsDTO><a:CurrencyPairMnemonic>EUR - USD</a:CurrencyPairMnemonic><a:OptionMaturity>30</a:OptionMaturity><a:OptionSpread>0.5</a:OptionSpread><a:EntityName>Main</a:EntityName></a:Update_RatesSet_OptionSpread_DetailsDTO></arrayobj><currentDateTime>2026-04-01T10:00:00</currentDateTime>", "INSERT INTO PelroRioRates..RateSet_OptionSpread (", "@OptionMaturity=30 @OptionSpread=0.5")]
        [InlineData("DB_Update_OptionSpread_Details", "<arrayobj xmlns:a=\"http://schemas.datacontract.org/2004/07/PelroRio.Services.MarketServices.DataContract\"><a:Update_RatesSet_OptionSpread_DetailsDTO><a:CurrencyPairMnemonic>EUR - USD</a:CurrencyPairMnemonic><a:OptionMaturity>30</a:OptionMaturity><a:OptionSpread>0.5</a:OptionSpread><a:EntityName>Main</a:EntityName></a:Update_RatesSet_OptionSpread_DetailsDTO></arrayobj><currentDateTime>2026-04-01T10:00:00</currentDateTime>", "INSERT INTO PelroRioRates..RatesOptionSpread (", "@OptionMaturity=30 @OptionSpread=0.5")]
        [InlineData("DB_Update_RatesSet_SalesSpread_Details", "<arrayobj xmlns:a=\"http://schemas.datacontract.org/2004/07/PelroRio.Services.MarketServices.DataContract\"><a:Update_RatesSet_OptionSpread_DetailsDTO><a:CurrencyPairMnemonic>EUR - USD</a:CurrencyPairMnemonic><a:OptionMaturity>30</a:OptionMaturity><a:OptionSpread>0.5</a:OptionSpread><a:EntityName>Main</a:EntityName></a:Update_RatesSet_OptionSpread_DetailsDTO></arrayobj><currentDateTime>2026-04-01T10:00:00</currentDateTime>", "INSERT INTO PelroRioRates..Rateset_Salesspread (", "@EntityName=Main")]
        [InlineData("DB_Update_SalesSpread_Details", "<arrayobj xmlns:a=\"http://schemas.datacontract.org/2004/07/PelroRio.Services.MarketServices.DataContract\"><a:Update_RatesSet_OptionSpread_DetailsDTO><a:CurrencyPairMnemonic>EUR - USD</a:CurrencyPairMnemonic><a:OptionMaturity>30</a:OptionMaturity><a:OptionSpread>0.5</a:OptionSpread><a:EntityName>Main</a:EntityName></a:Update_RatesSet_OptionSpread_DetailsDTO></arrayobj><currentDateTime>2026-04-01T10:00:00</currentDateTime>", "INSERT INTO PelroRioRates..RatesSalesSpread (", "@OptionSpread=0.5")]
        [InlineData("DB_InsertMissingCcyPair_In_Rateset_Optionspread", "<ID>4</ID><CODE>EUR - USD</CODE><CvpEntityText>Main</CvpEntityText><I_ROS_Entity_ID>1</I_ROS_Entity_ID><Data_Value>30</Data_Value><currentDateTime>2026-04-01T10:00:00</currentDateTime>", "INSERT INTO PelroRioRates..RateSet_OptionSpread (", "@I_strEntityName=Main @I_intCcyPairID=4 @I_Data_Value=30")]
        [InlineData("DB_InsertMissingCcyPair_In_Rateset_Salesspread", "<I_intCcyPairID>4</I_intCcyPairID><I_strCcyPair>EUR - USD</I_strCcyPair><I_strEntityName>Main</I_strEntityName><I_intROS_Entity_ID>1</I_intROS_Entity_ID><I_Data_Value>30</I_Data_Value><currentDateTime>2026-04-01T10:00:00</currentDateTime>", "INSERT INTO PelroRioRates..Rateset_Salesspread (", "@I_strEntityName=Main @I_intCcyPairID=4 @I_Data_Value=30")]
        [InlineData("DB_InsertTenureIN_RatesYieldCurve", "<arrayobj xmlns:a=\"http://schemas.datacontract.org/2004/07/PelroRio.Services.MarketServices.DataContract\"><a:dtSaveDTO><a:CCY>EUR</a:CCY><a:Tenor>1M</a:Tenor><a:Days>30</a:Days></a:dtSaveDTO></arrayobj>", "Insert into PelroRioRates..RatesYieldCurve  WITH (ROWLOCK)   (YCTenorDays,  YCTenorCode,  YCCurrency) Values (  @Days, @Tenor, @CCy)", "@CCy=EUR @Tenor=1M @Days=30")]
        [InlineData("Save_ExceptionRuleOffMktControl", "<I_UdtFX_ExceptionruleOffMarketCont xmlns:a=\"http://schemas.datacontract.org/2004/07/PelroRio.Services.MarketServices.DataContract\"><a:DCExceptionRuleOffMktControl><a:Str_Currency_Pair>EURUSD</a:Str_Currency_Pair><a:Str_Pricing_component>SPOT</a:Str_Pricing_component></a:DCExceptionRuleOffMktControl></I_UdtFX_ExceptionruleOffMarketCont><UserID>ops</UserID><CurrentHostIPAddress>ip</CurrentHostIPAddress>", "INSERT INTO PelroRioDCD..Off_market_exception_rule WITH(ROWLOCK)(", "@Str_Pricing_component=SPOT @Str_Customer_Cover=NULL @Str_Currency_Pair=EURUSD")]
        [InlineData("Update_CrossDef_Details", "<strSaveAdditionalFieldInDCDDeals>N</strSaveAdditionalFieldInDCDDeals><I_udtCrossDef xmlns:a=\"http://schemas.datacontract.org/2004/07/PelroRio.Services.MarketServices.DataContract\"><a:DCPairCrossDef><a:Code>EURUSD</a:Code><a:DecimalRate>4</a:DecimalRate><a:ID>4</a:ID></a:DCPairCrossDef></I_udtCrossDef><strSaveAdditionalFieldsInDCDDeals>N</strSaveAdditionalFieldsInDCDDeals><intIndex>0</intIndex>", "UPDATE PelroRioDefinition..CrossDef WITH(ROWLOCK) SET DecimalAmount =@DecimalAmount", "@DecimalRate=4 @PointShift=")]
        [InlineData("DB_Update_AssetDef_Details", "<I_udtAssetDef xmlns:a=\"http://schemas.datacontract.org/2004/07/PelroRio.Services.MarketServices.DataContract\"><a:DCAssetDef_Details><a:Code>EUR</a:Code><a:LongName>Euro</a:LongName></a:DCAssetDef_Details></I_udtAssetDef><I_strIUDTYPE>U</I_strIUDTYPE><Rate_Interpolation_Basis>false</Rate_Interpolation_Basis>", "UPDATE PelroRioDefinition..AssetDef WITH(ROWLOCK) SET DecimalAmount =@DecimalAmount", "@LongName=Euro")]
        public void Writes_SendTheirArguments(string operation, string body, string sql, string parameters)
        {
            // Only the answer's ">true<" and the SQL are checked. The family's last three cases
            // pass an empty body and must still look up the last log entry, then write a new one.
            var (_, answer) = Call(operation, body);

            Assert.Contains(">true<", answer);
            // SqlOutput is read once into a local, so both checks see the same text: the first
            // fragment names the statement, the second its bound values.
            string sent = _b.SqlOutput;
            Assert.Contains(sql, sent);
            // Some values are reshaped before binding. DB_InsertTenureINRatesSwapPointDetails
            // gives CCy as "eurusd" but must bind @CCy=EURUSD. Save_ExceptionRuleOffMktControl
            // sends @Str_Customer_Cover=NULL for a member its DTO leaves out.
            Assert.Contains(parameters, sent);
        }

        /// <summary>
        /// Family: the writes that number their row from the last one the table holds (the pair's log sequence, the history id, the yield curve id):
        /// UpdateCrossDefLog_PairCrosses, UpdateCrossDefLog_PairCrosses_EQC, UpdateCrossDefLog_PairCrosses_EQC_Verify_Reject, DB_InsertIN_MMHistoy, BRT_DB_InsertMissingCcy_In_Rateset_RatesMoney, DB_InsertINTO_RatesYieldCurve, Insert_HolidayCalender.
        /// </summary>
        [Theory]
        [InlineData("UpdateCrossDefLog_PairCrosses", "<ID>5</ID><strIUDType>U</strIUDType><strUserID>ops</strUserID><strCurrentHostIPAddress>ip</strCurrentHostIPAddress><StrNowDate>01-Apr-2026</StrNowDate>", "CrossDef_Log", "Cnt:int", "2", "@strSequenceId=3")]
        [InlineData("UpdateCrossDefLog_PairCrosses_EQC", "<ID>5</ID><strIUDType>U</strIUDType><strUserID>ops</strUserID><strCurrentHostIPAddress>ip</strCurrentHostIPAddress><StrNowDate>2026-04-01T00:00:00</StrNowDate>", "CrossDef_Log", "Cnt:int", "2", "@strSequenceId=3 @strCurrentHostIPAddress=ip @ID=5")]
        [InlineData("UpdateCrossDefLog_PairCrosses_EQC_Verify_Reject", "<ID>5</ID><strIUDType>U</strIUDType><strUserID>ops</strUserID><strCurrentHostIPAddress>ip</strCurrentHostIPAddress><StrNowDate>2026-04-01T00:00:00</StrNowDate><strreject>N</strreject><strverify>Y</strverify>", "CrossDef_Log", "Cnt:int", "2", "@strSequenceId=3")]
        [InlineData("DB_InsertIN_MMHistoy", "<strCCy>EUR</strCCy><strMaturity>1M</strMaturity><strRate>2.5</strRate><currentDateTime>2026-04-01T00:00:00</currentDateTime>", "MM_Rates_History", "MMRH_ID:int", "8", "@strCCy=EUR @strMaturity=1M @strRate=2.5 @MoneyDate=01-Apr-2026 00:00:00 @MMRH_ID=8")]
        [InlineData("BRT_DB_InsertMissingCcy_In_Rateset_RatesMoney", "<CODE>EUR</CODE><Data_Value>30</Data_Value><currentDateTime>2026-04-01T00:00:00</currentDateTime>", "RatesYieldCurve", "SalesId:int", "9", "upper(YCCurrency) = @I_strCcy  AND ID = 9 @I_strCcy=EUR")]
        [InlineData("DB_InsertINTO_RatesYieldCurve", "<strCCy>EUR</strCCy><strMaturity>30</strMaturity><strRate>1,002.5</strRate><strYieldcurvetenorcodereference>R</strYieldcurvetenorcodereference><blnSoft_Maturity_MODE>false</blnSoft_Maturity_MODE><UserID>ops</UserID><CurrentHostIPAddress>ip</CurrentHostIPAddress>", "RatesYieldCurve", "ID:int", "9", "@strRate=1002.5 @UserID=ops @strMaturityparsed=30 @ID=9")]
        [InlineData("Insert_HolidayCalender", "<holidayCcy>EUR</holidayCcy><holidaydate>03-Apr-2026</holidaydate><holidayName>Easter</holidayName><Misc>m</Misc><holidayType>CCY</holidayType><IsIdentitySet>false</IsIdentitySet>", "COLUMNPROPERTY", "IsIdentity:int", "0", "(ID,HolidayCcy,HolidayDate,HolidayName,Misc,HolidayType) Values (0,@holidayCcy, @holidaydate,@holidayName,@Misc,@holidayType) @holidayCcy=EUR @holidaydate=03-Apr-2026 @holidayName=Easter @Misc=m @holidayType=CCY")]
        public void NumberedWrites_TakeTheNextNumber(string operation, string body, string table, string columns, string row, string parameters)
        {
            // The row given is the last number the table holds, and the expected parameters show
            // what the write derives from it. A CrossDef_Log count of 2 yields @strSequenceId=3. A
            // RatesYieldCurve ID of 9 is bound as @ID=9 next to @strRate=1002.5, the rate
            // "1,002.5" with its group separator dropped.
            _b.Rows(table, columns, row);

            var (_, answer) = Call(operation, body);

            // Each write answers true, whichever numbering rule it follows.
            Assert.Contains(">true<", answer);
            // For Insert_HolidayCalender, IsIdentity 0 under COLUMNPROPERTY means the insert names
            // the ID column and writes 0 into it. DB_InsertIN_MMHistoy binds currentDateTime
            // 2026-04-01T00:00:00 as @MoneyDate=01-Apr-2026 00:00:00 with @MMRH_ID=8 from the row
            // given.
            Assert.Contains(parameters, _b.SqlOutput);
        }

        /// <summary>Read_FixingRate_Data, Read_All_OptionCutLoc, IsReciprocalCcyExist and Is_ReciprocalCcyExist read their table only where sysobjects holds it (without it they answer nothing).</summary>
        [Theory]
        [InlineData("Read_FixingRate_Data", "<strAllowMultipleOptionCut>N</strAllowMultipleOptionCut><IO_udtFixingSpotRate></IO_udtFixingSpotRate><I_strAsset_Type>FX</I_strAsset_Type><I_blnUSDBased>true</I_blnUSDBased><I_strPair_Like>EUR</I_strPair_Like><strUpdate_CutOff_Time_From_Fixing_Rate_Setup_Screen>N</strUpdate_CutOff_Time_From_Fixing_Rate_Setup_Screen>", "CrossDef", "AND UPPER(CD.Code) Like '%' + @I_strPair_Like + '%' @I_strAsset_Type=FX @I_strPair_Like=EUR")]
        [InlineData("Read_All_OptionCutLoc", "<I_EventType>FIX</I_EventType>", "Option_Cut", "Active_YN_Flag='Y' ORDER BY Code ASC @I_EventType=FIX")]
        [InlineData("IsReciprocalCcyExist", "<I_strCcyPair>USDEUR</I_strCcyPair>", "CrossDef", "WHERE UPPER(Code) = UPPER(@I_strCcyPair) @I_strCcyPair=USDEUR")]
        [InlineData("Is_ReciprocalCcyExist", "<I_strCcyPair>USDEUR</I_strCcyPair>", "CrossDef", "WHERE UPPER(Code) = UPPER(@I_strCcyPair) @I_strCcyPair=USDEUR")]
        public void TableGatedLookups_QueryTheirTableOnceItStands(string operation, string body, string table, string sent)
        {
            // The first call comes before sysobjects holds any row for the table. Its status is
            // not checked, only that the table's query was not sent.
            Call(operation, body);
            // This check relies on SqlOutput not yet holding that query from an earlier call in
            // the same test.
            Assert.DoesNotContain(sent, _b.SqlOutput);

            // Giving sysobjects a row whose name is the table is what opens the gate. The table
            // itself gets no rows, so only the status and the SQL of the second call are checked.
            _b.Rows("sysobjects", "name", table);
            var (status, result) = Call(operation, body);

            Assert.True(200 == (int)status, result);
            // SqlOutput now holds both calls' statements. The fragment can only come from the
            // second call, since the first was shown not to send it.
            Assert.Contains(sent, _b.SqlOutput);
        }

        /// <summary>The holiday calendar reads (plain and paged) filter between the dates given, written as dd-MMM-yyyy.</summary>
        [Fact]
        public void ReadHolidayCalendar_FiltersBetweenTheGivenDates()
        {
            // One EUR holiday on 3 April 2026, named Easter, within the range both reads ask for.
            _b.Rows("HolidayCalendar", "HolidayCcy,Currency,HolidayType,HolidayDate:datetime,HolidayName,Misc,ID", "EUR,EUR,CCY,2026-04-03 00:00:00,Easter,m,7");
            // The range is given as yyyy-MM-dd, and the reads write it into the SQL as
            // dd-MMM-yyyy, so 2026-04-01 becomes '01-Apr-2026'. The same argument string serves
            // both operations; the paged one also gets RowsPerPage and PageNumber.
            string range = "<strFromdate>2026-04-01</strFromdate><strTodate>2026-04-30</strTodate><strweekend>Exclude</strweekend><blnchkstate>true</blnchkstate><strcurrency>EUR</strcurrency>";

            var (_, plain) = Call("ReadHolidayCalendar_CalenderFunctions", range);
            // Page 2 with 10 rows per page. The single holiday row is still expected in the paged
            // answer.
            var (_, paged) = Call("ReadHolidayCalendar_CalenderFunctionsPeging", range + "<RowsPerPage>10</RowsPerPage><PageNumber>2</PageNumber>");

            Assert.Contains("HolidayName>Easter<", plain);
            Assert.Contains("HolidayName>Easter<", paged);
            string sent = _b.SqlOutput;
            // The dates are written into the statement as literals inside CONVERT with style 106,
            // not bound as parameters.
            Assert.Contains("Between CONVERT(Datetime,CONVERT(nvarchar(11),'01-Apr-2026',106)) AND CONVERT(Datetime,CONVERT(nvarchar(11),'30-Apr-2026',106))", sent);
            // Page 2 of 10 rows skips (2 - 1) * 10 = 10 rows. The expression is written into the
            // SQL unevaluated.
            Assert.Contains("OFFSET((2- 1) * 10) ROWS", sent);
        }

        /// <summary>
        /// DB_Update_YieldCurve's data layer only builds its parameter and answers false; InsertAuditDetails_PairCrosses writes through
        /// the accessor that its caller hands over, which no HTTP caller can, so it answers false too. Neither writes anything.
        /// </summary>
        [Fact]
        public void WritesWithoutAStatement_AnswerFalse()
        {
            // Neither call is given any rows. Each answers false through its own route, without
            // sending a write.
            var (_, yield) = Call("DB_Update_YieldCurve", "<AppUser>ops</AppUser>");
            var (_, audit) = Call("InsertAuditDetails_PairCrosses", "<I_strAuditDBName>PelroRioCommon</I_strAuditDBName><Object1>CrossDef</Object1><Key>EURUSD</Key><strDate>01-Apr-2026</strDate><strTime>10:00</strTime>");

            Assert.Contains(">false<", yield);
            Assert.Contains(">false<", audit);
            // No INSERT INTO text may appear at all. This holds only if SqlOutput carries nothing
            // from other tests' calls.
            Assert.DoesNotContain("INSERT INTO", _b.SqlOutput);
        }

        /// <summary>Save_Volatility hands its rows to one batch as the bulk upload table type, the expiry days and bid in their own columns.</summary>
        [Fact]
        public void Save_Volatility_SendsTheRowsAsTheTableType()
        {
            // One surface row: AD id 5, expiry 30 days, soft maturity 1M, strike 100, ticker
            // 0005.HK, ask 25 and bid 20. The elements are in alphabetical order, as the data
            // contract reads them.
            var (status, body) = Call("Save_Volatility", "<I_Udt_Volatility xmlns:a=\"http://schemas.datacontract.org/2004/07/PelroRio.Services.MarketServices.DataContract\"><a:DCGetVolatility>"
                + "<a:EVS_AD_ID>5</a:EVS_AD_ID><a:EVS_Expiry_Days>30</a:EVS_Expiry_Days><a:EVS_Soft_Maturity>1M</a:EVS_Soft_Maturity><a:EVS_Strike>100</a:EVS_Strike><a:EVS_Ticker>0005.HK</a:EVS_Ticker>"
                + "<a:EVS_Volatility_Ask>25</a:EVS_Volatility_Ask><a:EVS_Volatility_Bid>20</a:EVS_Volatility_Bid></a:DCGetVolatility></I_Udt_Volatility>");

            // The body is the failure message, so a fault while building the table type shows
            // here.
            Assert.True(200 == (int)status, body);
            Assert.Contains("INSERT INTO PelroRioCommon..Equity_Volatility_Surface(", _b.SqlOutput);
            // The table type row is written as its values in column order, starting with NULL,
            // then the AD id 5.
            Assert.Contains("UDT_BulkUploadEquityVolatilitySurface: (NULL, 5, ", _b.SqlOutput);
            // The expected order 30, 100, 25, 20 is expiry days, strike, ask and bid. Swapping two
            // numeric columns when the row is built would break this match without any type error.
            Assert.Contains(", 30, 100, 25, 20, ", _b.SqlOutput);
        }

        /// <summary>GetStaticFieldDataDetails_PairCrosses reads the portfolio list of Common_Data once the table stands.</summary>
        [Fact]
        public void GetStaticFieldDataDetails_ReadsThePortfolioList()
        {
            // Common_Data must stand in sysobjects before this operation reads it, as with the
            // table-gated look-ups.
            _b.Rows("sysobjects", "name", "Common_Data");
            // One portfolio value, BOOK1, which the answer must carry.
            _b.Rows("Common_Data", "Value", "BOOK1");

            var (_, body) = Call("GetStaticFieldDataDetails_PairCrosses", "");

            Assert.Contains("Value>BOOK1<", body);
            // The data type filter names the portfolio-by-pair list. ORDER BY 1 sorts on the first
            // selected column.
            Assert.Contains("where data_Type='OPTPOS_Portfolio_By_Pair_List' ORDER BY 1", _b.SqlOutput);
        }

        /// <summary>
        /// The spot rate and board rate writes insert a pair that their table lacks, split into its two currencies, with its last
        /// rate (ids by identity); the spot rate write adds the pair's bid/ask row too.
        /// </summary>
        [Fact]
        public void SpotRateWrites_InsertAMissingPairWithItsCurrencies()
        {
            // IsIdentity 1 means both writes leave the id columns to the database instead of
            // numbering the rows themselves.
            _b.Rows("COLUMNPROPERTY", "IsIdentity:int", "1");
            // The shared rate argument: pair id 4, "EUR - USD", last rate 1.05 and new rate 1.1,
            // with the elements alphabetical. The spot rate write appends two more arguments of
            // its own; the board rate write takes only this part.
            string rate = "<OA_udfSpotRate xmlns:a=\"http://schemas.datacontract.org/2004/07/PelroRio.Services.MarketServices.DataContract\"><a:DCSpotRatesReq><a:CurrencyPairID>4</a:CurrencyPairID>"
                + "<a:CurrencyPairMnemonic>EUR - USD</a:CurrencyPairMnemonic><a:LastRate>1.05</a:LastRate><a:NewRate>1.1</a:NewRate></a:DCSpotRatesReq></OA_udfSpotRate>"
                + "<intCount>0</intCount><strRatesetName>Gold</strRatesetName><strEntityID>1</strEntityID><strUserID>ops</strUserID>";

            var (_, spot) = Call("InsertUpdateSpotRatesDetails", rate + "<strUseAdditionalColumnsInRealTimeSpotRate>N</strUseAdditionalColumnsInRealTimeSpotRate><StrCurrentHostIPAddress>ip</StrCurrentHostIPAddress>");
            var (_, board) = Call("InsertUpdateSpotRatesTHBDetails_SpotRate", rate);

            Assert.Contains(">true<", spot);
            Assert.Contains(">true<", board);
            string sent = _b.SqlOutput;
            // Neither table has a row for the pair, so both writes insert. The spot write also
            // inserts the bid/ask row.
            Assert.Contains("INSERT INTO PelroRioRates..RatesSpotRates  WITH (ROWLOCK) (CurrencyPairId,CurrencySpotRate", sent);
            Assert.Contains("INSERT INTO PelroRioRates..RatesSpotBidAsk", sent);
            Assert.Contains("INSERT INTO PelroRioRates..RatesBoardRates  WITH (ROWLOCK) (CurrencyPairId,CurrencySpotRate", sent);
            // "Values(4 , 1.1" pairs the pair id with the new rate.
            Assert.Contains("Values(4 , 1.1", sent);
            // The insert text carries the two currencies split from "EUR - USD" at " - ", the pair
            // itself, and the last rate 1.05 as a quoted string literal.
            Assert.Contains("'EUR', 'USD','EUR - USD','1.05'", sent);
        }

        /// <summary>A pair's bid/ask row inserted under the next ID (no identity column) carries the pair's rate.</summary>
        [Fact]
        public void RatesSpotBidAskInsert_WritesTheRateUnderTheNextId()
        {
            // IsIdentity 0 with a Ratesspotbidask MAXVAL of 4 sends the insert down the path that
            // supplies its own ID.
            _b.Rows("COLUMNPROPERTY", "IsIdentity:int", "0");
            _b.Rows("Ratesspotbidask", "MAXVAL:int", "4");

            var (_, body) = Call("DB_InsertUpdate_RatesSpotBidAsk", "<I_InsertUpdateType>I</I_InsertUpdateType><mUdf_CrossDef " + Mdc + "><a:Code>EUR - USD</a:Code><a:RateCurrent>1.1</a:RateCurrent></mUdf_CrossDef>");

            // The operation answers a number, 1 here, not a boolean.
            Assert.Contains("Result>1<", body);
            string sent = _b.SqlOutput;
            // The ID is bound as @lngID and the rate current as SpotBidQuote, with the pair code
            // last.
            Assert.Contains("ID, SpotBidQuote, PairCode) VALUES (@lngID, @RateCurrent, @Code)", sent);
            Assert.Contains("@RateCurrent=1.1", sent);
        }

        /// <summary>The pair helpers split "CCY1 - CCY2" and swap it; ZeroCheck keeps a number and turns zero into 1E-07.</summary>
        [Fact]
        public void PairHelpers_SplitAndSwapThePair_AndZeroCheckAvoidsZero()
        {
            // Each helper splits "EUR - USD" around " - ". The deposit helpers answer the left
            // part, EUR; the alternate helpers answer the right part, USD; and GetSwapCcy puts the
            // right part first, "USD - EUR".
            Assert.Contains(">EUR<", Call("GetDepositCcy", "<I_CcyPair>EUR - USD</I_CcyPair>").Body);
            Assert.Contains(">USD<", Call("GetAlternateCcy", "<I_CcyPair>EUR - USD</I_CcyPair>").Body);
            Assert.Contains(">USD - EUR<", Call("GetSwapCcy", "<I_CurrencyPair>EUR - USD</I_CurrencyPair>").Body);
            Assert.Contains(">USD<", Call("AlternateCcy", "<IPair>EUR - USD</IPair>").Body);
            Assert.Contains(">EUR<", Call("DepositCcy", "<IPair>EUR - USD</IPair>").Body);
            Assert.Contains(">EUR<", Call("Get_NUSD_DepositCcy", "<IPair>EUR - USD</IPair>").Body);
            // A non-zero input comes back unchanged, 2.5.
            Assert.Contains(">2.5<", Call("ZeroCheck", "<dblInput>2.5</dblInput>").Body);
            // Zero comes back as 1E-07, the text form the response gives that small double, so
            // callers can divide by the result.
            Assert.Contains(">1E-07<", Call("ZeroCheck", "<dblInput>0</dblInput>").Body);
        }

        /// <summary>
        /// Both left/right pair builders look the two legs up in CrossDef, each lookup with its own parameters: the USD one answers
        /// the legs and, in a row of their own, the calculation methods; the THB one derives the legs from the pair's code.
        /// </summary>
        [Fact]
        public void CreateLeft_RightPair_FindsBothLegs()
        {
            // Four CrossDef rows, the USD and THB pairs of EUR and GBP. Only GBP - THB is stored
            // Reverse.
            _b.Rows("CrossDef", "Code,AssetOrder", "EUR - USD,Standard", "GBP - USD,Standard", "EUR - THB,Standard", "GBP - THB,Reverse");

            // The USD builder gets the two currencies directly, with an empty ID code and the
            // insert option I.
            var (status, usd) = Call("CreateLeft_RightPair", "<strCcy1>EUR</strCcy1><strCcy2>GBP</strCcy2><strSelOption>I</strSelOption><I_IDCode></I_IDCode><I_AssetOrder>Standard</I_AssetOrder>");
            // The THB builder gets empty currencies and the ID code EURGBP with the update option
            // U, and derives both legs from that code.
            var (_, thb) = Call("CreateLeft_RightPair_IXVITO", "<strCcy1></strCcy1><strCcy2></strCcy2><strSelOption>U</strSelOption><I_IDCode>EURGBP</I_IDCode><I_AssetOrder>Standard</I_AssetOrder>");

            Assert.True(200 == (int)status, usd);
            Assert.Contains("O_LeftUSDPair>EUR - USD<", usd);
            Assert.Contains("O_RightUSDPair>GBP - USD<", usd);
            // With both USD legs stored Standard, the bid method answered is LBDRA. The reverse
            // case in the next test answers LBMRB instead.
            Assert.Contains("O_BidCalMethod>LBDRA<", usd);
            Assert.Contains("EUR - THB", thb);
            // The right leg comes back THB first, in line with the Reverse order stored for GBP -
            // THB.
            Assert.Contains("THB - GBP", thb);
        }

        /// <summary>A first currency whose USD pair is stored in reverse order gives a left leg of USD first, and the mixed legs' methods.</summary>
        [Fact]
        public void CreateLeft_RightPair_PutsUSDFirstInALeftLegStoredReverse()
        {
            // Only the left leg's row changes from the previous test: EUR - USD is now stored
            // Reverse, while GBP - USD stays Standard.
            _b.Rows("CrossDef", "Code,AssetOrder", "EUR - USD,Reverse", "GBP - USD,Standard");

            var (status, body) = Call("CreateLeft_RightPair", "<strCcy1>EUR</strCcy1><strCcy2>GBP</strCcy2><strSelOption>I</strSelOption><I_IDCode></I_IDCode><I_AssetOrder>Standard</I_AssetOrder>");

            Assert.True(200 == (int)status, body);
            // The left leg is answered as USD - EUR, the reverse of the stored code.
            Assert.Contains("O_LeftUSDPair>USD - EUR<", body);
            // With one leg reversed and one standard, the bid method changes from LBDRA to LBMRB.
            Assert.Contains("O_BidCalMethod>LBMRB<", body);
        }

        /// <summary>The holiday deletes log the rows first (the calendar's log insert, the pair holiday's audit copy), then delete them.</summary>
        [Fact]
        public void HolidayDeletes_LogThenDelete()
        {
            // IsIdentity 1 lets the calendar log insert leave its id to the database.
            _b.Rows("COLUMNPROPERTY", "IsIdentity:int", "1");
            // The calendar log row answers the count query (cnt 2) and the max query (MAXVAL 7).
            // The log row is then written with sequence '3', the count plus one.
            _b.Rows("HolidayCalendar_Log", "cnt:int,MAXVAL:int", "2,7");
            // The pair holiday row lists every column, most of them empty, with id 8 and pair
            // EURUSD. Its pair must reach the audit copy as @Holiday_Pair.
            _b.Rows("PairHolidayVolatility", "ID,Holiday_Type,Holiday_Day,Holiday_Date,Selection_Priority,Definition_Type,Negate_YN,Holiday_Pair,Reverse_YN,Reverse_Pair,"
                + "Holiday_Volatility_YN,Value_Holiday_YN,Fixing_Holiday_YN,Daily_Volatility,Updated_By,Updated_At,Active_YN,Misc1,Misc2,Misc3", "8,OTHER,,,,,,EURUSD,,,,,,,,,,,,");

            // Global_Server_Date is written into the log values as a literal with milliseconds,
            // '2026-04-01 10:00:00.000'. The IP address is bound as a parameter.
            var (status, calendar) = Call("DB_DeleteHolidayCalendar", "<Global_Server_Date>2026-04-01 10:00:00</Global_Server_Date><userID>ops</userID>"
                + "<CurrentHostIPAddress>127.0.0.1</CurrentHostIPAddress><calendarIDs>31</calendarIDs><EntityID>1</EntityID>");
            var (_, pair) = Call("DB_DeletePairHolidaySetup", "<strCurrentHostIPAddress>ip</strCurrentHostIPAddress><strUserID>ops</strUserID><EntityID>1</EntityID><PairHolId>8</PairHolId>");

            Assert.True(200 == (int)status, calendar);
            Assert.Contains(">true<", calendar);
            Assert.Contains(">true<", pair);
            string sql = _b.SqlOutput;
            // The expected log row carries 'O' and the sequence '3' after the IP parameter, with
            // five empty literals between the date and the IP.
            Assert.Contains("@userID, '2026-04-01 10:00:00.000' ,'','','','','',  @CurrentHostIPAddress,'O','3'", sql);
            // calendarIDs 31 is bound as one parameter inside IN (...).
            Assert.Contains("where id IN (@calendarIDs) @calendarIDs=31", sql);
            Assert.Contains("@Holiday_Pair=EURUSD", sql);
            // In Assert.Matches the ".*" does not cross a line break, so @PairHolId=8 must follow
            // the delete on the same output line.
            Assert.Matches("Where Id = @PairHolId .*@PairHolId=8", sql);
        }

        /// <summary>
        /// A weekday volatility save for a date whose pair holiday row stands finds that row (its pair and date as parameters) and
        /// updates it, logging its old and new image with the row's id and the next sequence, instead of inserting a second row.
        /// </summary>
        [Fact]
        public void InsertOrUpdateRecordCcyPair_UpdatesTheStandingRowOfTheDay()
        {
            // Log count 2 and MAXVAL 7; the expected sequence 3 is the count plus one.
            _b.Rows("PairHolidayVolatility_Log", "cnt:int,MAXVAL:int", "2,7");
            // The standing row: id 8, type VOL, Friday 2026-04-03, pair EURUSD, active, with daily
            // volatility 0.2.
            _b.Rows("PairHolidayVolatility", "ID,Holiday_Type,Holiday_Day,Holiday_Date,Selection_Priority,Definition_Type,Negate_YN,Holiday_Pair,Reverse_YN,Reverse_Pair,"
                + "Holiday_Volatility_YN,Value_Holiday_YN,Fixing_Holiday_YN,Daily_Volatility,Active_YN", "8,VOL,Friday,2026-04-03,100,ANY - ANY,N,EURUSD,N,,Y,Y,Y,0.2,Y");

            // The DTO carries the weekday Friday and holds 0.5 in its HolidayType element. Start
            // and end are both 3 April, so the range covers only the day of the standing row.
            var (status, body) = Call("GetInsertOrUpdateRecordCcyPair", "<array " + Mdc + "><a:DC_InsertOrUpdateRecordCcyPair><a:HolidayType>0.5</a:HolidayType><a:Weekday>Friday</a:Weekday></a:DC_InsertOrUpdateRecordCcyPair></array>"
                + "<strStartDate>2026-04-03T00:00:00</strStartDate><strEndDate>2026-04-03T00:00:00</strEndDate><UserID>ops</UserID><CurrentHostIPAddress>ip</CurrentHostIPAddress>"
                + "<EntityID>1</EntityID><strHolidayType>VOL</strHolidayType><StrCurrencyPair>EURUSD</StrCurrencyPair><StrNowDate>2026-04-01 10:00:00</StrNowDate>");

            Assert.True(200 == (int)status, body);
            Assert.Contains(">true<", body);
            string sql = _b.SqlOutput;
            Assert.Contains("Daily_Volatility = @strDailyVolatility", sql);
            // The insert's column list must not appear: a second row for the same pair and day
            // would sit beside the standing one.
            Assert.DoesNotContain("Definition_Type) VALUES (", sql);
            // The old and new log images carry the standing row's id 8.
            Assert.Contains("@strID=8", sql);
            // The sequence is numbered from the log count 2, giving 3.
            Assert.Contains("@strSequenceId=3", sql);
        }

        /// <summary>A new holiday whose currency already has one on that date is refused: the answer says so and no insert is logged.</summary>
        [Fact]
        public void UpdateInsertHolidayDef_RefusesADuplicateDateWithoutLoggingIt()
        {
            // A standing EUR holiday on 2026-12-25 with id 31.
            _b.Rows("HolidayCalendar", "ID:int,HolidayCcy,HolidayDate", "31,EUR,2026-12-25");

            // The new holiday has an empty ID, the same currency and date, and one selected
            // checkbox row. The DCHoliday elements are not alphabetical here.
            var (status, body) = Call("UpdateInsertHolidayDef_CalenderFunctions", "<EntityID>1</EntityID><UserID>ops</UserID><CurrentHostIPAddress>x</CurrentHostIPAddress>"
                + "<globalServerDate>2026-04-01 10:00:00</globalServerDate><grdHolidayDef " + Mdc + "><a:DCHoliday><a:Currency>EUR</a:Currency><a:HolidayDate>2026-12-25</a:HolidayDate>"
                + "<a:HolidayName>Xmas</a:HolidayName><a:ID></a:ID><a:Misc>m</a:Misc><a:HolidayType>OTHER</a:HolidayType></a:DCHoliday></grdHolidayDef>"
                + "<dtCheckBox " + Mdc + "><a:DCCheckBox><a:SelectedCheckbox>true</a:SelectedCheckbox></a:DCCheckBox></dtCheckBox>");

            Assert.True(200 == (int)status, body);
            // The refusal comes back as ReturnMSG "Dubli" with success false over a 200 status.
            // Callers must read the body, not the status, to see it.
            Assert.Contains("ReturnMSG>Dubli<", body);
            Assert.Contains("success>false<", body);
            // No log write may be sent for the refused row.
            Assert.DoesNotContain("HolidayCalendar_Log", _b.SqlOutput);
        }

        [Fact]
        public void UpdateIndexTableTHB_SetsTheFixingAndTodaysHistory()
        {
            // Index master 12, and history row 40 that points at it through IH_IM_ID.
            _b.Rows("Index_Master", "IM_ID:int", "12");
            _b.Rows("Index_History", "IH_ID:int,IH_IM_ID:int", "40,12");

            // The share name is sent padded with spaces, " THB ", and the close rate as text,
            // 35.5.
            var (status, body) = Call("DB_UpdateIndexTableTHBDetails", "<strShareName> THB </strShareName><strCloseRate>35.5</strCloseRate><strUserName>ops</strUserName>");

            Assert.True(200 == (int)status, body);
            Assert.Contains(">true<", body);
            // The close rate and user are bound together with the history id 40, reached through
            // the master id 12. A history row for another master would not match.
            Assert.Contains("where IH_ID = @IH_ID @strCloseRate=35.5 @strUserName=ops @IH_ID=40", _b.SqlOutput);
        }

        /// <summary>
        /// The rate set money writes insert a currency and maturity that Rateset_RatesMoney lacks: the missing currency as a
        /// placeholder row, the maturity BR with the currency's AssetDef id.
        /// </summary>
        [Fact]
        public void RatesetMoneyWrites_InsertTheMissingRow()
        {
            // AssetDef maps EUR to id 11, which the maturity save must bind as @strCcyID.
            _b.Rows("AssetDef", "ID:int,Code", "11,EUR");

            // The missing-currency write gets its own currency id, 4, with entity Main, data value
            // 30, and the board rate audit trail off.
            var (status, missing) = Call("InsertMissingCcyInRatesetRatesMoney", "<I_strCcy>EUR</I_strCcy><I_strEntityName>Main</I_strEntityName><I_intRMY_Entity_ID>1</I_intRMY_Entity_ID>"
                + "<I_Data_Value>30</I_Data_Value><I_intCcyID>4</I_intCcyID><UserID>ops</UserID><strBoardRateAuditTrail>N</strBoardRateAuditTrail>");
            // The maturity save takes a rate set money DTO with maturity 30 and soft maturity 1M
            // for EUR.
            var (_, maturity) = Call("SaveYieldSpred_MaturityBR", "<ratesDTO xmlns:a=\"http://PelroRio/DataContracts/10/Feb/2016/getrateSetRateMoneyDTO/\"><a:getrateSetRateMoneyDTO>"
                + "<a:CurrencyMnemonic>EUR</a:CurrencyMnemonic><a:MoneyMaturity>30</a:MoneyMaturity><a:Soft_Maturity>1M</a:Soft_Maturity></a:getrateSetRateMoneyDTO></ratesDTO>"
                + "<strEntity>Main</strEntity><intEntityID>1</intEntityID>");

            Assert.True(200 == (int)status, missing);
            // Both operations answer a message containing "Succeed" rather than a boolean.
            Assert.Contains("Succeed", missing);
            Assert.Contains("Succeed", maturity);
            string sql = _b.SqlOutput;
            // The missing-currency insert binds the id it was given, 4. The maturity save binds
            // 11, which it looks up from AssetDef.
            Assert.Contains("@I_strEntityName=Main @I_intCcyID=4 @I_Data_Value=30", sql);
            Assert.Contains("@EntityName=Main @strCcyID=11 @strMoneyMaturity=30 @strSoft_Maturity=1M @strccy=EUR", sql);
        }

        /// <summary>The yield curve writes insert a currency and tenor that RatesYieldCurve lacks (the NDF rate write into the maker columns).</summary>
        [Fact]
        public void YieldCurveWrites_InsertTheMissingTenor()
        {
            // IsIdentity 1 for both yield curve writes.
            _b.Rows("COLUMNPROPERTY", "IsIdentity:int", "1");

            // The currency is given in lower case, "eur", with tenor 1M of 30 days and maker mode
            // off.
            var (status, tenure) = Call("InsertTenureINRates_YieldCurve", "<strCCy>eur</strCCy><strMaturity>1M</strMaturity><strTenureDays>30</strTenureDays><isMakerModeON>false</isMakerModeON>");
            // strMid carries a group separator, "1,002.5", and maker mode is on, so the NDF write
            // goes to the maker columns.
            var (_, ndf) = Call("InsertRatesNDFRate_YieldCurve", "<strCCy>EUR</strCCy><strMaturity>1M</strMaturity><strRate>2.5</strRate><strMid>1,002.5</strMid><strBidSpot>1.5</strBidSpot>"
                + "<strAskSpot>3.5</strAskSpot><strBidAskFwd></strBidAskFwd><I_Id></I_Id><I_Pair></I_Pair><StrTenorCode>1M</StrTenorCode><strYieldCurveCode>Yield Curve</strYieldCurveCode>"
                + "<strTenorDays>30</strTenorDays><isMakerModeON>true</isMakerModeON><strYCchecker_YN>N</strYCchecker_YN><StrUserID>ops</StrUserID><strCurrentHostIPAddress>ip</strCurrentHostIPAddress>");

            Assert.True(200 == (int)status, tenure);
            Assert.Contains(">true<", tenure);
            Assert.Contains(">true<", ndf);
            string sql = _b.SqlOutput;
            // The tenor insert binds the currency in upper case, EUR, even though it was given as
            // eur.
            Assert.Contains("Values (@strTenureDays,@strMaturity,@strCCy) @strCCy=EUR @strMaturity=1M @strTenureDays=30", sql);
            // The NDF write first looks up the currency and tenor, matching on upper-case
            // YCCurrency.
            Assert.Contains("UPPER(YCCurrency) =@strCCy AND  YCTenorCode = @strMaturity @strCCy=EUR @strMaturity=1M", sql);
            Assert.Contains("@strBidSpot_wr , @strAskSpot_wr ,@strMid_wr ,@strTenorDays_wr )", sql);
            // The mid is bound as given, "1,002.5", comma included. This differs from
            // DB_InsertINTO_RatesYieldCurve, which drops the separator.
            Assert.Contains("@strMid_wr=1,002.5", sql);
        }

        /// <summary>
        /// The collateral spot rate write inserts a pair that RatesSpotRates lacks (its id taken when the column is no identity) and
        /// updates one it holds, with its bid/ask row, then sets the collateral security's mid price.
        /// </summary>
        [Theory]
        [InlineData(false, "INSERT INTO PelroRioRates..RatesBoardRates")]
        [InlineData(true, "' WHERE CurrencyPairMnemonic LIKE @CurrencyPairMnemonic @CurrencyPairMnemonic=EUR - USD")]
        public void InsertUpdateSpotRatesDetails_Collateral_WritesThePairAndTheSecurity(bool known, string sent)
        {
            // IsIdentity 0 in both cases, so any insert supplies its own id.
            _b.Rows("COLUMNPROPERTY", "IsIdentity:int", "0");
            // When known is true, the pair stands in RatesSpotRates (id 3) and in RatesSpotBidAsk
            // (id 5), which switches the write to its update branch.
            if (known)
            {
                _b.Rows("RatesSpotRates", "SpotRateId:int,CurrencyPairMnemonic", "3,EUR - USD");
                _b.Rows("RatesSpotBidAsk", "Id:int,PairCode", "5,EUR - USD");
            }

            var (status, body) = Call("InsertUpdateSpotRatesDetails_Collateral", "<OA_udfSpotRate xmlns:a=\"http://schemas.datacontract.org/2004/07/PelroRio.Services.MarketServices.DataContract\"><a:DCSpotRatesReq>"
                + "<a:CurrencyPairID>4</a:CurrencyPairID><a:CurrencyPairMnemonic>EUR - USD</a:CurrencyPairMnemonic><a:LastRate>1.05</a:LastRate><a:NewRate>1.1</a:NewRate></a:DCSpotRatesReq></OA_udfSpotRate>"
                + "<intCount>0</intCount><strRatesetName>Gold</strRatesetName><strEntityID>1</strEntityID><strUserID>ops</strUserID>"
                + "<strUseAdditionalColumnsInRealTimeSpotRate>N</strUseAdditionalColumnsInRealTimeSpotRate><StrCurrentHostIPAddress>ip</StrCurrentHostIPAddress>");

            Assert.True(200 == (int)status, body);
            Assert.Contains(">true<", body);
            string sql = _b.SqlOutput;
            // The false case expects a board rate insert; the true case expects the update's where
            // clause, which matches the pair mnemonic with LIKE.
            Assert.Contains(sent, sql);
            // The security code is the pair's left currency, EUR. The mid price is the new rate,
            // 1.1, written as a quoted literal in both branches.
            Assert.Contains("SET Mid_Price1= '1.1'  WHERE SCS_Code =@CcyPair @CcyPair=EUR", sql);
        }

        /// <summary>DB_Delete_DateLookUp logs the date look-up row, then deletes it matched on its values (not on the audit's parameters).</summary>
        [Fact]
        public void DeleteDateLookUp_LogsThenDeletesTheRow()
        {
            _b.Rows("COLUMNPROPERTY", "IsIdentity:int", "1");
            // One date look-up row: id 6, EURUSD, type CCY, tenor 1M, transaction date 01-Apr-2026
            // and value days 2. The elements are alphabetical, with empty dates left blank.
            string row = "<a:DC_InsetUpdateDateLookup><a:Active_YN>Y</a:Active_YN><a:DL_ID>6</a:DL_ID><a:Deposit_Date></a:Deposit_Date><a:Entity_ID>1</a:Entity_ID>"
                + "<a:Fixing_Date></a:Fixing_Date><a:Maturity_Date></a:Maturity_Date><a:Misc2></a:Misc2><a:Negate_YN>N</a:Negate_YN><a:Pair_Code>EURUSD</a:Pair_Code>"
                + "<a:Pair_Type>CCY</a:Pair_Type><a:Reverse_Pair></a:Reverse_Pair><a:Reverse_YN>N</a:Reverse_YN><a:Spot_Date></a:Spot_Date><a:Tenor_Code>1M</a:Tenor_Code>"
                + "<a:Transaction_Date>01-Apr-2026</a:Transaction_Date><a:Transaction_Day></a:Transaction_Day><a:Updated_At>2026-04-01 10:00:00</a:Updated_At><a:Updated_By>ops</a:Updated_By>"
                + "<a:Value_Days>2</a:Value_Days></a:DC_InsetUpdateDateLookup>";

            // The IP address comes before the row, and the row is wrapped in its own namespace
            // declaration.
            var (status, body) = Call("DB_Delete_DateLookUp", "<CurrentHostIPAddress>ip</CurrentHostIPAddress><row xmlns:a=\"http://schemas.datacontract.org/2004/07/PelroRio.Services.MarketServices.DataContract\">" + row + "</row>");

            Assert.True(200 == (int)status, body);
            Assert.Contains(">true<", body);
            string sql = _b.SqlOutput;
            // The log insert into Date_LookUp_Log must be sent; only its presence is checked here.
            Assert.Contains("INSERT INTO PelroRioCommon..Date_LookUp_Log", sql);
            // The delete matches on the row's columns: Pair_Type CCY, Pair_Code EURUSD,
            // Transaction_Date, Tenor_Code 1M, entity 1, and Value_Days 2, bound as @strMisc1.
            Assert.Contains("Maturity_Date = convert(date,@strMaturityDate) @strPairType=CCY @strPairCode=EURUSD @strTransactionDate=01-Apr-2026 @strTenorCode=1M @strMisc1=2 @strEntityID=1", sql);
        }

        /// <summary>The fund spot rate write updates a pair that RatesSpotRates holds and inserts its bid/ask row when RatesSpotBidAsk lacks it.</summary>
        [Fact]
        public void InsertUpdateSpotRatesDetails_Fund_UpdatesThePairAndAddsItsBidAsk()
        {
            _b.Rows("COLUMNPROPERTY", "IsIdentity:int", "1");
            // ABC - HKD stands in RatesSpotRates with id 3 but has no RatesSpotBidAsk row, so the
            // write updates one table and inserts into the other.
            _b.Rows("RatesSpotRates", "SpotRateId:int,CurrencyPairMnemonic", "3,ABC - HKD");

            var (status, body) = Call("InsertUpdateSpotRatesDetails_Fund", "<OA_udfSpotRate xmlns:a=\"http://schemas.datacontract.org/2004/07/PelroRio.Services.MarketServices.DataContract\"><a:DCSpotRatesReq>"
                + "<a:CurrencyPairID>4</a:CurrencyPairID><a:CurrencyPairMnemonic>ABC - HKD</a:CurrencyPairMnemonic><a:LastRate>10</a:LastRate><a:NewRate>10.5</a:NewRate></a:DCSpotRatesReq></OA_udfSpotRate>"
                + "<intCount>0</intCount><strRatesetName>Gold</strRatesetName><strEntityID>1</strEntityID><strUserID>ops</strUserID>"
                + "<strUseAdditionalColumnsInRealTimeSpotRate>N</strUseAdditionalColumnsInRealTimeSpotRate><StrCurrentHostIPAddress>ip</StrCurrentHostIPAddress>");

            Assert.True(200 == (int)status, body);
            Assert.Contains(">true<", body);
            // The standing pair is updated, not inserted a second time.
            Assert.Contains("UPDATE PelroRioRates..RatesSpotRates", _b.SqlOutput);
            // The missing bid/ask row is inserted alongside the update.
            Assert.Contains("INSERT INTO PelroRioRates..RatesSpotBidAsk", _b.SqlOutput);
        }

        /// <summary>The cross saves' setting flags (all N) before the save type, and their arguments after the cross.</summary>
        private const string CrossFlags = "<strShowCutOffTimeOnCrodssDef>N</strShowCutOffTimeOnCrodssDef><strFXBOS_ShowAdditional_Fields_For_EQ_AssetType>N</strFXBOS_ShowAdditional_Fields_For_EQ_AssetType>"
            + "<strCaptureExternalOptionPositionSystemStaticField1>N</strCaptureExternalOptionPositionSystemStaticField1><strCaptureExternalCodeForYearBasis>N</strCaptureExternalCodeForYearBasis>"
            + "<strUsePairLevelDeltaHedgeSpotSpread>N</strUsePairLevelDeltaHedgeSpotSpread>";
        /// <summary>
        /// Appended after the cross element: a cross definition id of 0 and two N flags, the spot
        /// two-way quote and the NDF field.
        /// </summary>
        private const string CrossTail = "<lngCDId>0</lngCDId><UseSpotTwoWayQuote>N</UseSpotTwoWayQuote><strUseNDFField>N</strUseNDFField>";

        /// <summary>
        /// The checker-side cross saves: a new pair (ID 0) goes into CrossDef_Checker under the next checker id with CrossDef's
        /// max(ID) + 1 (the stand-in answers that query with the CrossDef row); the EQC checker's update rewrites the pending row of
        /// the ID and Code, clearing its verification stamps.
        /// </summary>
        [Fact]
        public void PairCrossesCheckerSaves_InsertANewPairAndUpdateThePendingRow()
        {
            // CrossDef's row answers the max(ID) query with 42, and the insert expects 42 itself
            // as its second value.
            _b.Rows("CrossDef", "ID:int", "42");
            _b.Rows("COLUMNPROPERTY", "IsIdentity:int", "0");
            // IsIdentity 0 with the checker table's MAXVAL 7 gives the new checker row @lngID=8.
            _b.Rows("CrossDef_Checker", "MAXVAL:int", "7");

            var (status, inserted) = Call("InsertUpdate_PairCrosses_Checker", CrossFlags + "<I_InsertUpdateType>I</I_InsertUpdateType><IUdt_CrossDef " + Mdc + ">"
                + "<a:Code>EURUSD</a:Code><a:ID>0</a:ID><a:LongName>Euro Dollar</a:LongName><a:TypeAsset>FX</a:TypeAsset><a:TypeMarket>FX</a:TypeMarket></IUdt_CrossDef>" + CrossTail);
            // The EQC checker update targets checker row 7, flagged U.
            var (_, updated) = Call("InsertUpdate_PairCrosses_EQC_Checker", CrossFlags + "<I_InsertUpdateType>U</I_InsertUpdateType><IUdt_CrossDef " + Mdc + ">"
                + "<a:Code>EURUSD</a:Code><a:ID>7</a:ID><a:IUDFlag>U</a:IUDFlag><a:TypeAsset>FX</a:TypeAsset><a:TypeMarket>FX</a:TypeMarket></IUdt_CrossDef>" + CrossTail);

            Assert.True(200 == (int)status, inserted);
            Assert.Contains(">true<", inserted);
            Assert.Contains(">true<", updated);
            string sql = _b.SqlOutput;
            // Single throws unless exactly one output line holds the checker insert. A second
            // insert for the same save therefore fails here as well.
            string insert = sql.Split('\n').Single(l => l.Contains("INSERT INTO PelroRioDefinition..CrossDef_Checker"));
            Assert.Contains("VALUES ( @lngID ,42 , @Code", insert);
            Assert.Contains("@lngID=8", insert);
            Assert.Contains("@Code=EURUSD @LongName=Euro Dollar", insert);
            string update = sql.Split('\n').Single(l => l.Contains("UPDATE PelroRioDefinition..CrossDef_Checker"));
            // The verification stamp is cleared to an empty literal.
            Assert.Contains("Verified_At = ''", update);
            Assert.Contains("@IUDFlag=U", update);
            // The pending row is matched by both its ID 7 and its Code EURUSD.
            Assert.Contains("@ID=7 @Code=EURUSD", update);
        }

        /// <summary>The four cross saves bind a name with an apostrophe as given (no doubled quote stored).</summary>
        [Fact]
        public void PairCrossesSaves_BindAnApostropheAsGiven()
        {
            // CrossDef is given ID 42 as in the checker test; all four calls send update type U
            // for row 7.
            _b.Rows("CrossDef", "ID:int", "42");

            // LongName carries apostrophes, Euro 'Dollar'. Each save must bind it as a parameter
            // value, with nothing doubled.
            string cross = "<I_InsertUpdateType>U</I_InsertUpdateType><IUdt_CrossDef " + Mdc + "><a:Code>EURUSD</a:Code><a:ID>7</a:ID><a:LongName>Euro 'Dollar'</a:LongName>"
                + "<a:TypeAsset>FX</a:TypeAsset><a:TypeMarket>FX</a:TypeMarket></IUdt_CrossDef>" + CrossTail;

            // The same request goes to all four saves in turn. Each must answer true, and the
            // failure message names the operation that did not.
            foreach (string operation in new[] { "InsertUpdate_PairCrosses", "InsertUpdate_PairCrosses_EQC", "InsertUpdate_PairCrosses_Checker", "InsertUpdate_PairCrosses_EQC_Checker" })
            {
                var (_, body) = Call(operation, CrossFlags + cross);
                Assert.True(body.Contains(">true<"), operation + ": " + body);
            }

            // The filter matches both CrossDef and CrossDef_Checker updates, since one name begins
            // with the other. Four saves must therefore give exactly four such lines.
            string[] updates = _b.SqlOutput.Split('\n').Where(l => l.Contains("UPDATE PelroRioDefinition..CrossDef")).ToArray();
            Assert.Equal(4, updates.Length);
            // Every update line must bind the name with single apostrophes, as given.
            Assert.All(updates, u => Assert.Contains("@LongName=Euro 'Dollar'", u));
        }

        /// <summary>Verifying a batch writes each maker row into CrossDef, verified, its pending activation (MakerActiveYN) as the flag.</summary>
        [Fact]
        public void PairCrossesVerify_WritesEachRowVerified()
        {
            // Two maker rows, both with ActivationFlag 1: EURUSD (id 5) with MakerActiveYN N, and
            // USDJPY (id 6) with no MakerActiveYN.
            var (status, body) = Call("InsertUpdate_PairCrosses_Verify", CrossFlags + "<I_InsertUpdateType>U</I_InsertUpdateType><IUdt_CrossDef " + Mdc + ">"
                + "<a:DCPairCrossesReq><a:ActivationFlag>1</a:ActivationFlag><a:Code>EURUSD</a:Code><a:ID>5</a:ID><a:MakerActiveYN>N</a:MakerActiveYN></a:DCPairCrossesReq>"
                + "<a:DCPairCrossesReq><a:ActivationFlag>1</a:ActivationFlag><a:Code>USDJPY</a:Code><a:ID>6</a:ID></a:DCPairCrossesReq></IUdt_CrossDef>" + CrossTail);

            Assert.True(200 == (int)status, body);
            Assert.Contains(">true<", body);
            string[] updates = _b.SqlOutput.Split('\n').Where(l => l.Contains("UPDATE PelroRioDefinition..CrossDef")).ToArray();
            // One update per maker row, two in all.
            Assert.Equal(2, updates.Length);
            // The updates appear in the order of the rows in the request.
            Assert.Contains("@ID=5 @Code=EURUSD", updates[0]);
            // EURUSD's pending N replaces its ActivationFlag 1, giving @ActivationFlag=0.
            Assert.Contains("@ActivationFlag=0 @IsVerify=Y", updates[0]);
            Assert.Contains("@ID=6 @Code=USDJPY", updates[1]);
            // USDJPY has no MakerActiveYN, so its ActivationFlag 1 is kept.
            Assert.Contains("@ActivationFlag=1 @IsVerify=Y", updates[1]);
        }

        /// <summary>The volatility editor's table argument: one Pair column, its row added (a new grid) or none (edits only).</summary>
        private static string VolTable(bool added)
        {
            // Builds a DataSet diffgram: an inline schema with the data table V and one string
            // column Pair, then the diffgram body. With added true, the body holds one row,
            // EURUSD, marked hasChanges="inserted"; otherwise the table is empty.
            return "<I_Dt><xs:schema id=\"S\" xmlns:xs=\"http://www.w3.org/2001/XMLSchema\" xmlns:msdata=\"urn:schemas-microsoft-com:xml-msdata\"><xs:element name=\"S\" msdata:IsDataSet=\"true\" msdata:MainDataTable=\"V\">"
                + "<xs:complexType><xs:choice maxOccurs=\"unbounded\"><xs:element name=\"V\"><xs:complexType><xs:sequence><xs:element name=\"Pair\" type=\"xs:string\" minOccurs=\"0\"/>"
                + "</xs:sequence></xs:complexType></xs:element></xs:choice></xs:complexType></xs:element></xs:schema><diffgr:diffgram xmlns:diffgr=\"urn:schemas-microsoft-com:xml-diffgram-v1\" xmlns:msdata=\"urn:schemas-microsoft-com:xml-msdata\"><S xmlns=\"\">"
                + (added ? "<V diffgr:id=\"V1\" msdata:rowOrder=\"0\" diffgr:hasChanges=\"inserted\"><Pair>EURUSD</Pair></V>" : "") + "</S></diffgr:diffgram></I_Dt>";
        }

        /// <summary>The editor's grid: one smile row of ID 3 and the soft maturity given.</summary>
        private static string VolGrid(string softMaturity)
        {
            // One DCGetVolsWithSmile row with ATM 9.5, ID 3, maturity 30 and the given soft
            // maturity; the other smile columns are left out.
            return "<I_datagrid " + Mdc + "><a:DCGetVolsWithSmile><a:ATM>9.5</a:ATM><a:ID>3</a:ID><a:Maturity>30</a:Maturity><a:SoftMaturity>" + softMaturity + "</a:SoftMaturity></a:DCGetVolsWithSmile></I_datagrid>";
        }

        /// <summary>
        /// A smile row of a known ID is updated between its old and new audit entries, stamped with the business date's time;
        /// InsertVolsWithSmile takes that path when its table has no added row.
        /// </summary>
        [Fact]
        public void VolEditorUpdates_UpdateTheSmileRowBetweenItsAuditEntries()
        {
            // The GETDATE row answers the time read for the stamp, 10:00 on 1 April 2026.
            _b.Rows("GETDATE", "D:datetime", "2026-04-01 10:00:00");
            // The smile row the grid's ID 3 refers to: 1M for EURUSD.
            _b.Rows("RatesVolatilitySmile", "ID:int,SoftMaturity,Pair", "3,1M,EURUSD");
            // Log count 4 and MAXVAL 20 number the audit entries.
            _b.Rows("RatesVolatilitySmile_log", "Cnt:int,MAXVAL:int", "4,20");

            // An empty strAddEdit and a table with no added rows. TimeStampBy BusinessDate takes
            // the stamp from the GETDATE row.
            var (status, updated) = Call("DB_Update_Voleditor", "<strpair>EURUSD</strpair><StrTodate>01-Apr-2026</StrTodate><strAddEdit></strAddEdit>" + VolTable(false)
                + "<StrVolUseBidAskPremiumSpread>N</StrVolUseBidAskPremiumSpread>" + VolGrid("1M") + "<TimeStampBy>BusinessDate</TimeStampBy><strUserID>ops</strUserID>"
                + "<strCurrentHostIPAddress>ip</strCurrentHostIPAddress><Global_Server_Date>2026-04-01</Global_Server_Date><StrEntityID>1</StrEntityID><AppMode>VOLALL</AppMode>"
                + "<strSaveDefaultValueInBidAskSpread>N</strSaveDefaultValueInBidAskSpread>");
            // InsertVolsWithSmile gets the same pieces plus StrGlobal_Server_Date, with the date
            // under Todate instead of StrTodate.
            var (_, batch) = Call("InsertVolsWithSmile", "<strpair>EURUSD</strpair><Todate>01-Apr-2026</Todate><strAddEdit></strAddEdit>" + VolTable(false)
                + "<StrVolUseBidAskPremiumSpread>N</StrVolUseBidAskPremiumSpread>" + VolGrid("1M") + "<TimeStampBy>BusinessDate</TimeStampBy><StrGlobal_Server_Date>2026-04-01</StrGlobal_Server_Date>"
                + "<AppMode>VOLALL</AppMode><strUserID>ops</strUserID><strCurrentHostIPAddress>ip</strCurrentHostIPAddress><strEntityID>1</strEntityID><Global_Server_Date>2026-04-01</Global_Server_Date>"
                + "<strSaveDefaultValueInBidAskSpread>N</strSaveDefaultValueInBidAskSpread>");

            Assert.True(200 == (int)status, updated);
            Assert.Contains("DB_Update_VoleditorResult>true<", updated);
            Assert.Contains("InsertVolsWithSmileResult>true<", batch);
            // The batch echoes its strAddEdit as Update, the path chosen because the table has no
            // added row.
            Assert.Contains("strAddEdit>Update<", batch);
            string sql = _b.SqlOutput;
            // The stamps are literals in "dd-MMM-yyyy hh:mm:ss tt" form. The first carries a
            // trailing space inside its quotes and the second does not.
            Assert.Contains("LastVolUpdated_At = '01-Apr-2026 10:00:00 AM ', Published_At = '01-Apr-2026 10:00:00 AM'", sql);
            // The row is matched by pair and ID 3. Smile columns absent from the grid, such as
            // s10dC and s25dC, are bound empty; only ATM carries a value, 9.5.
            Assert.Contains("where Pair=@Pair and ID=3 @Pair=EURUSD @SoftMaturity=1M @Maturity=30 @s10dC= @s25dC= @ATM=9.5", sql);
            // The old image entry, 'U', 'O', must come before the update statement, and a new
            // image entry, 'U', 'N', must be sent as well.
            Assert.True(sql.IndexOf("'U', 'O'") < sql.IndexOf("update PelroRioRates..RatesVolatilitySmile") && sql.Contains("'U', 'N'"), sql);
            // The writes run inside a transaction that ends in a commit.
            Assert.Contains("COMMIT TRANSACTION", sql);
        }

        /// <summary>
        /// DB_Insert_Voleditor answers 2 for a soft maturity that the pair already has, and inserts a new one stamped with the business
        /// date's time, then reads its id back for the audit; InsertVolsWithSmile takes that path when its table has an added row.
        /// </summary>
        [Fact]
        public void VolEditorInserts_InsertANewSoftMaturityOnly()
        {
            _b.Rows("GETDATE", "D:datetime", "2026-04-01 10:00:00");
            // The pair already has a 1M smile row with ID 3.
            _b.Rows("RatesVolatilitySmile", "ID:int,SoftMaturity,Pair", "3,1M,EURUSD");
            // Builds the request for one soft maturity, with an added row in the table.
            string Args(string softMaturity) => "<strpair>EURUSD</strpair><Todate>01-Apr-2026</Todate><strAddEdit></strAddEdit>" + VolTable(true)
                + "<StrVolUseBidAskPremiumSpread>N</StrVolUseBidAskPremiumSpread>" + VolGrid(softMaturity) + "<TimeStampBy>BusinessDate</TimeStampBy><AppMode>VOLALL</AppMode>"
                + "<strUserID>ops</strUserID><strCurrentHostIPAddress>ip</strCurrentHostIPAddress><strEntityID>1</strEntityID><Global_Server_Date>2026-04-01</Global_Server_Date>"
                + "<strSaveDefaultValueInBidAskSpread>N</strSaveDefaultValueInBidAskSpread>";

            // 1M already exists for EURUSD, so the insert answers 2 and writes nothing.
            var (status, known) = Call("DB_Insert_Voleditor", Args("1M"));
            // 3M is new, so this call inserts it. Its answer is not checked; the SQL is checked
            // below.
            Call("DB_Insert_Voleditor", Args("3M"));
            // The batch call also needs StrGlobal_Server_Date, which is spliced in just before
            // AppMode.
            var (_, batch) = Call("InsertVolsWithSmile", Args("3M").Replace("<AppMode>", "<StrGlobal_Server_Date>2026-04-01</StrGlobal_Server_Date><AppMode>"));

            Assert.True(200 == (int)status, known);
            Assert.Contains("DB_Insert_VoleditorResult>2<", known);
            // With an added row in the table, the batch echoes ADD.
            Assert.Contains("strAddEdit>ADD<", batch);
            string sql = _b.SqlOutput;
            // Both stamps of the new row are literals built from the GETDATE row.
            Assert.Contains("'01-Apr-2026 10:00:00 AM','01-Apr-2026 10:00:00 AM',@Published_By,@Misc1", sql);
            Assert.Contains("@Pair=EURUSD @SoftMaturity=3M @Maturity=30", sql);
            // No insert with 1M may be sent, which confirms that the first call wrote nothing.
            Assert.DoesNotContain("@SoftMaturity=1M @Maturity", sql);
            // After the insert, the new row's id is read back by pair and soft maturity 3M for the
            // audit entry.
            Assert.Contains("select Distinct ID,softmaturity,pair from PelroRioRates..RatesVolatilitySmile  WITH (NOLOCK)  where pair=@strpair  and softmaturity=@SoftMaturity @strpair=EURUSD @SoftMaturity=3M =>", sql);
        }
    }
}
