/*
 * Drives the market data services over SOAP and checks both their answers and the SQL they send.
 * Each test seeds rows through _b.Rows, which later calls read back in their answers. It then
 * calls operations through Call, or through _b.Soap for the holiday import contract, and asserts
 * on the answer body and on _b.SqlOutput. In SqlOutput each statement is followed by its
 * parameters as @name=value pairs. Rows seeded between two calls only reach the later call, and
 * SqlOutput keeps growing across the calls of one test, so the order of seeding, calling and
 * snapshotting matters. Dcm and the FtpServer helpers build request bodies and the FTP side of the
 * import-path test.
 */
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using PelroRio.SVCLib.Core.Cryptography;
using Xunit;

namespace BackEnd.Tests
{
    /// <summary>001_PelroRioServicesMarketServices: the market data services (Market, MarketHolidayImport), as the host hosts them.</summary>
    [Collection("BackEnd")]
    public class MarketServicesTests
    {
        /// <summary>
        /// The first argument of _b.Address, shared by every call in this class; the holiday import
        /// test pairs it with a second service name instead of Market.
        /// </summary>
        private const string Part = "001_PelroRioServicesMarketServices";
        /// <summary>
        /// Declares the a: prefix used by Dcm and by the hand-built data contract arguments; a
        /// member element written without that prefix would fall outside this namespace and not be
        /// read as a contract member.
        /// </summary>
        private const string Dc = "xmlns:a=\"http://schemas.datacontract.org/2004/07/PelroRio.Services.MarketServices.DataContract\"";
        /// <summary>
        /// Shared through the BackEnd xUnit collection, so the same fixture instance and its state
        /// serve every test class in that collection.
        /// </summary>
        private readonly BackEndFixture _b;

        public MarketServicesTests(BackEndFixture b)
        {
            _b = b;
        }

        /// <summary>
        /// Posts one operation of the IMarket contract to the Market service and returns the HTTP
        /// status with the raw body; body holds the operation's argument elements as XML text, and
        /// an empty string sends the operation with no arguments.
        /// </summary>
        private (System.Net.HttpStatusCode Status, string Body) Call(string operation, string body)
        {
            return _b.Soap(_b.Address(Part, "Market"), "IMarket", operation, body);
        }


        /// <summary>A data contract element of the "a:" namespace (none: its members only) with its members ("Name=value"), given in the serializer's order.</summary>
        private static string Dcm(string type, params string[] members)
        {
            // Opens with <a:type> only when a type is given; with null the members come out bare,
            // for arguments whose own element already stands for the data contract, such as
            // IUdt_AssetDef further down.
            var sb = new System.Text.StringBuilder(type == null ? "" : "<a:" + type + ">");
            foreach (string m in members)
            {
                // Only the first '=' splits name from value, so a value may itself hold '='. A
                // member without '=' makes IndexOf answer -1, and Substring then throws
                // ArgumentOutOfRangeException. "Action=" gives the name Action and an empty value,
                // written as <a:Action></a:Action>.
                string name = m.Substring(0, m.IndexOf('='));
                sb.Append("<a:").Append(name).Append('>').Append(m.Substring(name.Length + 1)).Append("</a:").Append(name).Append('>');
            }
            // Worked example: Dcm("T", "A=1", "B=") gives <a:T><a:A>1</a:A><a:B></a:B></a:T>, and
            // Dcm(null, "A=1") gives just <a:A>1</a:A>.
            return type == null ? sb.ToString() : sb.Append("</a:").Append(type).Append('>').ToString();
        }

        /// <summary>
        /// The look-ups that pass nothing (or their fixed filter) to one query and map its rows: each sends its query
        /// to the database the SQL names and answers.
        /// </summary>
        [Theory]
        [InlineData("GetNoteExchange_AssetDef", "PelroRioCommon..Note_Exchange")]
        [InlineData("GetCurrencyOrAsset", "PelroRioDefinition..assetdef with(nolock)  WHERE  typemarket='FX'")]
        [InlineData("GetGulfCurrencyType", "Data_Type = 'GulfCurrencyType_Class'")]
        [InlineData("DB_EquityClassMaster", "PelroRioCommon..[Equity_Class_Master]")]
        [InlineData("GetAssetGroupDetails_PairCrosses", "Data_Type = 'Asset_Group'")]
        [InlineData("GetRateSetCodeDetails_SpotRate", "PelroRioCommon..FX_RateSet_Master")]
        [InlineData("GetSwapCodeDetails_SwapPoint", "PelroRioRates..RatesSwapPoints")]
        [InlineData("GetEntity_CalenderFunctions", "PelroRioCommon..Entity_Master")]
        [InlineData("FillHolidayCombo_PairHoliday", "PelroRioDefinition..crossdef")]
        [InlineData("Get_ChecksystemdefineCcy", "Setting_NAME = Upper('CheckSystemDefineCurrency')")]
        [InlineData("Read_HolidayData", "PelroRioDefinition..HolidayCalendar")]
        [InlineData("Delete_HolidayCalender", "Delete From  PelroRioDefinition..HolidayCalendar")]
        [InlineData("Get_TransactionType", "Data_Type='FX_TransactionType'")]
        [InlineData("IXVITO_Regulatory_Consol_Type_Get_Type_Details", "PelroRioCommon..Regulatory_Consol_Type")]
        [InlineData("DB_Get_Source", "PelroRioRates..RatesVolatilitySmile")]
        [InlineData("Get_PriceProviderUSD", "PelroRioCommon..Price_Provider")]
        [InlineData("FillStrikeMaster", "Data_Type = 'Publish_Strike'")]
        [InlineData("DB_GetQuotedDays_OptionSpread", "Data_Type = 'Quoted_Days'")]
        [InlineData("BRT_DB_RateSet_RatesMoneyCcy", "PelroRioRates..RatesYieldCurve")]
        [InlineData("FillExchange_HolidayDef", "SettlementMode <> ''")]
        [InlineData("GetCountry", "@TableName=country_Master")]
        [InlineData("GetAssetDeatils_EQC", "PelroRioDefinition..AssetDef with(Nolock) ORDER BY Code")]
        [InlineData("DB_Get_FX_Rateset_Master", "FX_RateSet_Master  WITH (NOLOCK)  WHERE FXActiveYN = 'Y'")]
        [InlineData("DB_Get_Customer_Segment", "@Data_Type=Customer_Segment")]
        [InlineData("DB_Get_TRDS_Code", "@Data_Type=TRDS_Code")]
        [InlineData("GetSector", "Data_Type = 'Asset_Sector_code'")]
        [InlineData("GetBNMPurposeCode", "Data_Type = 'BNM_Purpose_Code'")]
        public void Lookups_SendTheirQuery(string operation, string sql)
        {
            // An empty body calls the operation with no argument elements. For the operations
            // listed with a filter, that filter lives in the service's own SQL, so the expected
            // fragment comes back unchanged without any input.
            var (status, body) = Call(operation, "");

            // The answer body is the assertion's message, so a failing call shows the service's
            // fault text instead of a bare false; the same pattern recurs through the file.
            Assert.True(200 == (int)status, body);
            // Only a fragment is matched, because SqlOutput holds every statement of the call. The
            // double spaces, bracketed names and with(nolock) hints in the expected text must
            // match the service's SQL character for character.
            Assert.Contains(sql, _b.SqlOutput);
        }

        [Fact]
        public void Lookups_MapTheRows()
        {
            // The header lists the columns, some with a type suffix such as :int, and each further
            // string is one row in header order; here Note_Exchange answers one row and AssetDef
            // another.
            _b.Rows("Note_Exchange", "Code", "LSE");
            _b.Rows("AssetDef", "Code,Value:int", "EUR,1");

            var (_, exchanges) = Call("GetNoteExchange_AssetDef", "");
            var (_, currencies) = Call("FillCurrency_CalenderFunctions", "");
            // DB_AssetCcy runs after AssetDef is seeded but before sysobjects and Common_Data are,
            // so only the portfolio look-up below can see the Common_Data row.
            var (_, active) = Call("DB_AssetCcy", "<I_RMY_Entity_ID>1</I_RMY_Entity_ID>");
            // Common_Data is listed in sysobjects as a user table (xtype U) before the portfolio
            // look-up runs, and its one row BOOK1 is what that answer must carry.
            _b.Rows("sysobjects", "name,xtype", "Common_Data,U");
            _b.Rows("Common_Data", "Value", "BOOK1");
            var (_, portfolios) = Call("GetStaticFieldDataDetails_PairCrosses", "");

            Assert.Contains("Code>LSE<", exchanges);
            Assert.Contains("Code>EUR<", currencies);
            Assert.Contains("Code>EUR<", active);
            Assert.Contains("Value>BOOK1<", portfolios);
            // One of the currency look-ups filters on active assets with ActivationFlag=1. The
            // assertion checks the whole output and does not tie the filter to a single operation.
            Assert.Contains("Where ActivationFlag=1", _b.SqlOutput);
        }

        [Fact]
        public void ColumnChecks_TrueWhenTheColumnIsFound()
        {
            // Called before any SysColumns row exists, so the answer is false; the Rows call right
            // after is what turns the same request true on the next line.
            var (_, missing) = Call("DB_Check_Column_Exists", "<I_ColumnName>Delta_Reference_Ccy</I_ColumnName>");
            _b.Rows("SysColumns", "COLUMN_NAME", "Delta_Reference_Ccy");

            var (status, pair) = Call("DB_Check_Column_Exists", "<I_ColumnName>Delta_Reference_Ccy</I_ColumnName>");
            var (_, cross) = Call("CrossDef_Check_Column_Exists", "<I_ColumnName>RateInterpolationBasis</I_ColumnName>");
            // The field name is sent in lower case while the seeded column is mixed case, and the
            // answer is still expected true. The field Other, sent against the same seeded row, is
            // expected false.
            var (_, usd) = Call("GetIsColumnExists_FixSptRateUSD", "<strTblName>CrossDef</strTblName><strFieldName>delta_reference_ccy</strFieldName>");
            var (_, other) = Call("GetIsColumnExists_FixSptRateUSD", "<strTblName>CrossDef</strTblName><strFieldName>Other</strFieldName>");

            Assert.True(200 == (int)status, pair);
            Assert.Contains("DB_Check_Column_ExistsResult>false<", missing);
            Assert.Contains("DB_Check_Column_ExistsResult>true<", pair);
            Assert.Contains("CrossDef_Check_Column_ExistsResult>true<", cross);
            Assert.Contains("GetIsColumnExists_FixSptRateUSDResult>true<", usd);
            Assert.Contains("GetIsColumnExists_FixSptRateUSDResult>false<", other);
            string sql = _b.SqlOutput;
            // Each check names a different log table from the one its operation names:
            // DB_Check_Column_Exists binds CrossDef_Log and CrossDef_Check_Column_Exists binds
            // AssetDef_Log, each as @TableName beside @ColumnName.
            Assert.Contains("@TableName=CrossDef_Log @ColumnName=Delta_Reference_Ccy", sql);
            Assert.Contains("@TableName=AssetDef_Log @ColumnName=RateInterpolationBasis", sql);
            Assert.Contains("@strTblName=CrossDef @strFieldName=Other", sql);
        }

        [Fact]
        public void DecimalPlaces_ReadTheRateDecimalsOfThePairOrCurrency()
        {
            // Both tables answer a single Code column. The SQL aliases DecimalRate as Code, so the
            // seeded 4 and 2 are what the answers carry as Code.
            _b.Rows("CrossDef", "Code", "4");
            _b.Rows("AssetDef", "Code", "2");

            // The swap read goes to CrossDef for a pair and the yield read goes to AssetDef for a
            // currency, each bound by StrCurrency.
            var (status, swap) = Call("DB_GetDacimalRatePlacesSwap", "<StrCurrency>4</StrCurrency>");
            var (_, yield) = Call("GetDecimalRatePlacesYield", "<StrCurrency>2</StrCurrency>");

            Assert.True(200 == (int)status, swap);
            Assert.Contains("Code>4<", swap);
            Assert.Contains("Code>2<", yield);
            string sql = _b.SqlOutput;
            Assert.Contains("SELECT  DecimalRate as Code FROM PelroRioDefinition..CrossDef", sql);
            Assert.Contains("SELECT  DecimalRate as Code FROM PelroRioDefinition..AssetDef", sql);
        }

        [Fact]
        public void PairChecks_TrueWhenTheCrossExists()
        {
            // The CrossDef entry in sysobjects is seeded before any call and stays for all four.
            // Only the CrossDef row is added between the first and second calls, and that is what
            // turns the answer from false to true.
            _b.Rows("sysobjects", "name,xtype", "CrossDef,U");
            var (_, none) = Call("IsReciprocalCcyExist", "<I_strCcyPair>USDEUR</I_strCcyPair>");
            _b.Rows("CrossDef", "Code", "USDEUR");

            var (status, usd) = Call("IsReciprocalCcyExist", "<I_strCcyPair>USDEUR</I_strCcyPair>");
            // The lower-case pair is bound unchanged and matched through UPPER on both sides, as
            // the last assertion shows, so it finds the upper-case seeded row.
            var (_, nonUsd) = Call("Is_ReciprocalCcyExist", "<I_strCcyPair>usdeur</I_strCcyPair>");
            var (_, duplicate) = Call("CheckForDuplicateRecord_EQC", "<Code>USDEUR</Code>");
            // GBPUSD has no CrossDef row, so the duplicate check answers false for it while USDEUR
            // answers true.
            var (_, fresh) = Call("CheckForDuplicateRecord_EQC", "<Code>GBPUSD</Code>");

            Assert.True(200 == (int)status, usd);
            Assert.Contains("IsReciprocalCcyExistResult>false<", none);
            Assert.Contains("IsReciprocalCcyExistResult>true<", usd);
            Assert.Contains("Is_ReciprocalCcyExistResult>true<", nonUsd);
            Assert.Contains("CheckForDuplicateRecord_EQCResult>true<", duplicate);
            Assert.Contains("CheckForDuplicateRecord_EQCResult>false<", fresh);
            Assert.Contains("UPPER(Code) = UPPER(@I_strCcyPair) @I_strCcyPair=usdeur", _b.SqlOutput);
        }

        [Fact]
        public void ActivateDeactivate_SetsTheFlagOfTheAssetAndItsPairsOrOfTheCross()
        {
            // Flags traced across the three calls. D is bound as @ADFlag=0 for the asset and for
            // each of its two pairs. N reaches MakerActiveYN unchanged. A becomes @strADFlag=1 on
            // the _NEW variant.
            var (status, asset) = Call("ActivateDeactivateAssetDef", "<intID>5</intID><strADFlag>D</strADFlag><strStanderdPair>EURUSD</strStanderdPair><strReversePair>USDEUR</strReversePair>");
            var (_, maker) = Call("ActivateDeactivate_PairCrosses", "<intID>6</intID><strADFlag>N</strADFlag><strTableNAme>PelroRioDefinition..CrossDef</strTableNAme>");
            var (_, cross) = Call("ActivateDeactivate_PairCrosses_NEW", "<intID>7</intID><strADFlag>A</strADFlag><strTableNAme>CrossDef</strTableNAme>");

            Assert.True(200 == (int)status, asset);
            Assert.Contains("ActivateDeactivateAssetDefResult>true<", asset);
            Assert.Contains("ActivateDeactivate_PairCrossesResult>true<", maker);
            Assert.Contains("ActivateDeactivate_PairCrosses_NEWResult>true<", cross);
            string sql = _b.SqlOutput;
            // The asset itself is addressed by @ID and its standard and reverse pairs by Code, so
            // three statements carry @ADFlag=0.
            Assert.Contains("@ID=5 @ADFlag=0", sql);
            Assert.Contains("WHERE Code =@StanderdPair @ADFlag=0 @StanderdPair=EURUSD", sql);
            Assert.Contains("WHERE Code =@ReversePair @ADFlag=0 @ReversePair=USDEUR", sql);
            // The table name sent with its database prefix is used as given, and the update also
            // resets IsVerify to 'N'.
            Assert.Contains("SET MakerActiveYN = @strADFlag , IsVerify = 'N' WHERE ID = @intID @intID=6 @strADFlag=N", sql);
            Assert.Contains("SET ActivationFlag = @strADFlag  WHERE ID = @intID @intID=7 @strADFlag=1", sql);
        }

        [Fact]
        public void HolidayDeletes_LogAndDeleteTheCalendarRowsOrDeleteThePairHoliday()
        {
            // One log row with cnt 2 and MAXVAL 7. The calendar delete writes its log row with the
            // literal sequence '3', which is cnt plus one.
            _b.Rows("HolidayCalendar_Log", "cnt:int,MAXVAL:int", "2,7");

            // The server date string is written into the log SQL inline and extended with
            // milliseconds (.000), while user, address and ids stay parameters.
            var (status, calendar) = Call("DB_DeleteHolidayCalendar", "<Global_Server_Date>2026-04-01 10:00:00</Global_Server_Date><userID>ops</userID>"
                + "<CurrentHostIPAddress>127.0.0.1</CurrentHostIPAddress><calendarIDs>31</calendarIDs><EntityID>1</EntityID>");
            var (_, pair) = Call("DB_DeletePairHolidaySetup", "<strCurrentHostIPAddress>x</strCurrentHostIPAddress><strUserID>ops</strUserID><EntityID>1</EntityID><PairHolId>8</PairHolId>");

            Assert.True(200 == (int)status, calendar);
            Assert.Contains("DB_DeleteHolidayCalendarResult>true<", calendar);
            Assert.Contains("DB_DeletePairHolidaySetupResult>true<", pair);
            string sql = _b.SqlOutput;
            Assert.Contains("@userID, '2026-04-01 10:00:00.000' ,'','','','','',  @CurrentHostIPAddress,'O','3'", sql);
            Assert.Contains("@calendarIDs=31 @userID=ops @CurrentHostIPAddress=127.0.0.1", sql);
            // The id list is passed as the single parameter @calendarIDs inside IN (...); here it
            // holds the one id 31.
            Assert.Contains("Delete from PelroRioDefinition..HolidayCalendar  WITH (ROWLOCK) where id IN (@calendarIDs) @calendarIDs=31", sql);
            // The pair holiday delete removes its row from Special_Dates_Trader by @PairHolId,
            // under a row lock hint.
            Assert.Contains("Special_Dates_Trader WITH (ROWLOCK)  Where Id = @PairHolId @PairHolId=8", sql);
        }

        [Fact]
        public void UpdateYieldCurve_AnswersFalseAndSendsNothing()
        {
            // Only AppUser is sent, and the operation answers false.
            var (status, body) = Call("DB_Update_YieldCurve", "<AppUser>ops</AppUser>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("DB_Update_YieldCurveResult>false<", body);
            // SqlOutput is expected empty after the call, which needs it to start empty in each
            // test. Trim drops any whitespace the output carries on its own.
            Assert.Equal("", _b.SqlOutput.Trim());
        }

        [Fact]
        public void DateLookUpAuditTrail_ReadsTheLogOfTheEntity()
        {
            // Two log rows for entities 3 and 4. Asking for entity 3 must keep entity 4's pair
            // GBPUSD out of the answer.
            _b.Rows("Date_LookUp_Log", "DLL_Entity_ID:int,Entity_Name,Pair_Code", "3,MAIN,EURUSD", "4,OTHER,GBPUSD");

            var (status, body) = Call("GetDateLookUpAuditTrail_CalenderFunctions", "<strEntityID>3</strEntityID>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("Pair_Code>EURUSD<", body);
            Assert.DoesNotContain("GBPUSD", body);
        }

        [Fact]
        public void UpdateIndexTableTHB_SetsTheFixingAndUpdatesTodaysHistory()
        {
            // Master row 12 and its history row 40, linked by IH_IM_ID 12. The master id read
            // first is bound as @IM_ID, and the history row found for it as @IH_ID.
            _b.Rows("Index_Master", "IM_ID:int", "12");
            _b.Rows("Index_History", "IH_ID:int,IH_IM_ID:int", "40,12");

            // The share name is sent with spaces around it and is bound trimmed as THB. The FIX_
            // prefix is added inside the SQL, not to the parameter.
            var (status, body) = Call("DB_UpdateIndexTableTHBDetails", "<strShareName> THB </strShareName><strCloseRate>35.5</strCloseRate><strUserName>ops</strUserName>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("DB_UpdateIndexTableTHBDetailsResult>true<", body);
            string sql = _b.SqlOutput;
            Assert.Contains("IM_Index_Code = 'FIX_' + @strShareName @strCloseRate=35.5 @strShareName=THB", sql);
            // A regex is needed because other parameters sit between the WHERE text and
            // @strShareName. Without the Singleline option, .* stays on one line, so both must be
            // in the same statement.
            Assert.Matches("where IM_Index_Code = 'FIX_' \\+ @strShareName .*@strShareName=THB", sql);
            Assert.Contains("@IM_ID=12", sql);
            Assert.Contains("where IH_ID = @IH_ID @strCloseRate=35.5 @strUserName=ops @IH_ID=40", sql);
        }

        [Fact]
        public void YieldCurveSpreads_ReadTheColumnsOfTheCurveTypeAndMode()
        {
            // One yield curve row answers every curve read. AssetDef holds an active EUR (flag 1)
            // and an inactive GBP (flag 0).
            _b.Rows("RatesYieldCurve", "YCCurrency,YCTenorCode,RateBid:decimal", "EUR,1M,1.5");
            _b.Rows("AssetDef", "Currency,TenorDays:int,ActivationFlag:int", "EUR,30,1", "GBP,60,0");

            // Maker mode with Yield Curve reads the _Maker rate columns, plus the plain YCRateBid
            // as RateBidChk. Discount with Unverified view data reads the YCDF columns under the
            // same aliases.
            var (status, maker) = Call("GetCcyPairSpreadsDetails_YieldCurve", "<strYcType>Yield Curve</strYcType><strViewData></strViewData><isMakerModeON>true</isMakerModeON>");
            var (_, unverified) = Call("DB_GetYieldCurveCcyPairSpreadsDetails", "<strYcType>Discount</strYcType><strViewData>Unverified</strViewData><isMakerModeON>false</isMakerModeON>");
            var (_, view) = Call("GetCcyPairSpreadsDetailsViewData_YieldCurve", "<strviewdata>Unverified</strviewdata><blnMultiEntityFlag>false</blnMultiEntityFlag>"
                + "<isMakerModeON>false</isMakerModeON><blnSoft_Maturity_MODE>false</blnSoft_Maturity_MODE>");

            Assert.True(200 == (int)status, maker);
            Assert.Contains("YCCurrency>EUR<", maker);
            Assert.Contains("RateBid>1.5<", unverified);
            Assert.Contains("Currency>EUR<", view);
            // GBP must not appear in the view answer at all, so its inactive AssetDef row is
            // filtered out.
            Assert.DoesNotContain("GBP", view);
            string sql = _b.SqlOutput;
            Assert.Contains("YCRateBid_Maker as [RateBid],YCRateAsk_Maker as [RateAsk],YCRateMid_Maker as [Mid],YCRateBid as [RateBidChk]", sql);
            Assert.Contains("YCDFBid_Maker as [RateBid],YCDFAsk_Maker as [RateAsk],YCDFMid_Maker as [Mid]", sql);
            Assert.Contains("RYC.YCTenorDays_Maker AS TenorDays, RYC.YCRateMid AS Interbank_MMRate", sql);
            Assert.Contains("ORDER BY AD.Code,convert(int,RYC.YCTenorDays)", sql);
        }

        [Fact]
        public void UpdateDayCountSwapPoints_ReadsTheLatestTenorOfEachPair()
        {
            // One swap point row. The answer must carry its tenor code and days, and the SQL joins
            // the rows to a derived table Y through X.RSP_ID = Y.Y_ID.
            _b.Rows("RATESSWAPPOINTS", "Currency,RSP_TenorCode,TenorDays:int,RSP_ID:bigint", "EURUSD,1M,30,4");

            var (status, body) = Call("GetUpdateDayCountCcyPairSpreadsDetails_SwapPoint", "<blnSoft_Maturity_MODE>false</blnSoft_Maturity_MODE>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("RSP_TenorCode>1M<", body);
            Assert.Contains("TenorDays>30<", body);
            Assert.Contains("WHERE X.RSP_ID = Y.Y_ID", _b.SqlOutput);
        }

        [Fact]
        public void InsertTenure_InsertsANewTenorOrSetsTheMakerDaysOfTheRow()
        {
            // This first call runs before any row exists, so the tenor is inserted, and the
            // lower-case eur is bound as EUR. The row seeded right after it (ID 9, tenor 1M) is
            // what the second call finds.
            var (status, inserted) = Call("InsertTenureINRates_YieldCurve", "<strCCy>eur</strCCy><strMaturity>1M</strMaturity><strTenureDays>30</strTenureDays><isMakerModeON>false</isMakerModeON>");
            _b.Rows("RatesYieldCurve", "ID:int,YCTenorCode", "9,1M");
            // With maker mode on and a known tenor, the call updates YCTenorDays_Maker. The found
            // ID 9 is written into the SQL text as AND ID = 9 rather than bound, while 31 days is
            // bound.
            var (_, updated) = Call("InsertTenureINRates_YieldCurve", "<strCCy>eur</strCCy><strMaturity>1M</strMaturity><strTenureDays>31</strTenureDays><isMakerModeON>true</isMakerModeON>");

            Assert.True(200 == (int)status, inserted);
            Assert.Contains("InsertTenureINRates_YieldCurveResult>true<", inserted);
            Assert.Contains("InsertTenureINRates_YieldCurveResult>true<", updated);
            string sql = _b.SqlOutput;
            Assert.Contains("YCCurrency) Values (@strTenureDays,@strMaturity,@strCCy) @strCCy=EUR @strMaturity=1M @strTenureDays=30", sql);
            Assert.Contains("SET YCTenorDays_Maker = @strTenureDays", sql);
            Assert.Contains("AND ID = 9 @strCCy=EUR @strMaturity=1M @strTenureDays=31", sql);
        }

        [Fact]
        public void InsertHolidayCalender_InsertsTheHolidayUnderTheNextId()
        {
            // IsIdentity 0 means the ID column is no identity, so the id comes from the service:
            // MAXVAL 4 is seeded, and the holiday goes in under 4 + 1 = 5.
            _b.Rows("COLUMNPROPERTY", "IsIdentity:int", "0");
            _b.Rows("HolidayCalendar", "MAXVAL:int", "4");

            var (status, body) = Call("Insert_HolidayCalender", "<holidayCcy>EUR</holidayCcy><holidaydate>2026-12-25</holidaydate><holidayName>Xmas</holidayName>"
                + "<Misc>m</Misc><holidayType>OTHER</holidayType><IsIdentitySet>false</IsIdentitySet>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("Insert_HolidayCalenderResult>true<", body);
            // Name and type are written into the statement as quoted literals ('Xmas', 'OTHER'),
            // while currency, date and misc are parameters; the id 5 is inline.
            Assert.Contains("(ID,HolidayCcy,HolidayDate,HolidayName,Misc,HolidayType) Values (5,@holidayCcy, @holidaydate,'Xmas',@Misc,'OTHER') @holidayCcy=EUR @holidaydate=2026-12-25 @Misc=m", _b.SqlOutput);
        }

        [Fact]
        public void IsValueExistPairHoliday_TrueWhenTheSetupIsDefined()
        {
            // One setup for EURUSD, active Y.
            _b.Rows("Special_Dates_Trader", "Holiday_Pair,Active_YN", "EURUSD,Y");
            // Wraps one DCHolidaySetup, with only HolidayPair set, inside the dt argument.
            string Setup(string pair) => "<dt " + Dc + "><a:DCHolidaySetup><a:HolidayPair>" + pair + "</a:HolidayPair></a:DCHolidaySetup></dt>";

            var (status, defined) = Call("IsValueExistPairHolidayDBName", Setup("EURUSD"));
            var (_, other) = Call("IsValueExistPairHolidayDBName", Setup("GBPUSD"));

            Assert.True(200 == (int)status, defined);
            Assert.Contains("IsValueExistPairHolidayDBNameResult>true<", defined);
            Assert.Contains("IsValueExistPairHolidayDBNameResult>false<", other);
            string sql = _b.SqlOutput;
            Assert.Contains("@strHolidayHilidayPair=EURUSD", sql);
            // The value and fixing holiday flags are bound as Y even though the request sets
            // neither.
            Assert.Contains("@strValueHolidayYN=Y @strFixingHolidayYN=Y", sql);
        }

        [Fact]
        public void ReadHolidayCalendar_ReadsTheWeekendsOfTheCurrencyInTheDateRange()
        {
            // Weekend rows of EUR and GBP; asking for EUR must leave GBP out of the answer.
            _b.Rows("HolidayCalendar", "Currency,HolidayCcy,HolidayType,HolidayName", "EUR,EUR,Weekend,Saturday", "GBP,GBP,Weekend,Saturday");
            // Both calls share this range. The paged call appends RowsPerPage and PageNumber after
            // it.
            string range = "<strFromdate>2026-04-01</strFromdate><strTodate>2026-04-30</strTodate><strweekend>Only</strweekend><blnchkstate>true</blnchkstate><strcurrency>EUR</strcurrency>";

            var (status, all) = Call("ReadHolidayCalendar_CalenderFunctions", range);
            var (_, page) = Call("ReadHolidayCalendar_CalenderFunctionsPeging", range + "<RowsPerPage>10</RowsPerPage><PageNumber>2</PageNumber>");

            Assert.True(200 == (int)status, all);
            Assert.Contains("Currency>EUR<", all);
            Assert.DoesNotContain("GBP", all);
            Assert.Contains("Currency>EUR<", page);
            string sql = _b.SqlOutput;
            // The request's ISO dates come back in dd-MMM-yyyy form inside CONVERT(..., 106),
            // written into the SQL as literals.
            Assert.Contains("Between CONVERT(Datetime,CONVERT(nvarchar(11),'01-Apr-2026',106)) AND CONVERT(Datetime,CONVERT(nvarchar(11),'30-Apr-2026',106))", sql);
            // Page 2 of 10 rows: the numbers are written in as OFFSET((2- 1) * 10), which skips 10
            // rows and fetches the next 10.
            Assert.Contains("OFFSET((2- 1) * 10) ROWS  FETCH NEXT 10 ROWS ONLY;", sql);
        }

        [Fact]
        public void AssetCrossPrioOrder_ReadsTheCrossOfTheMarketAssetAndId()
        {
            // Two crosses of different market and asset type. Only the FX cross with ID 3 may
            // appear, and all three filters are bound.
            _b.Rows("CrossDef", "ID:int,Code,TypeMarket,TypeAsset", "3,EURUSD,FX,FX", "4,XAUUSD,CO,CO");

            var (status, body) = Call("GetAssetCrossPrioOrderDetails_PairCrosses", "<MarketType>FX</MarketType><AssetType>FX</AssetType><CPID>3</CPID>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("Code>EURUSD<", body);
            Assert.DoesNotContain("XAUUSD", body);
            Assert.Contains("TypeMarket = @MarketType AND TypeAsset = @AssetType AND ID = @CPID ORDER BY DisplayPriority ASC @MarketType=FX @AssetType=FX @CPID=3", _b.SqlOutput);
        }

        [Fact]
        public void CreateLeftRightPair_DerivesTheLegsAndTheirCalculationMethods()
        {
            // Four crosses with their AssetOrder. The USD legs of EUR and GBP are both Standard,
            // and of the THB legs GBP - THB is Reverse.
            _b.Rows("CrossDef", "Code,AssetOrder", "EUR - USD,Standard", "GBP - USD,Standard", "EUR - THB,Standard", "GBP - THB,Reverse");

            // EUR and GBP with option I: each currency is paired with USD, giving EUR - USD and
            // GBP - USD. With both legs Standard, the bid method is LBDRA and the ask method
            // LADRB.
            var (status, usd) = Call("CreateLeft_RightPair", "<strCcy1>EUR</strCcy1><strCcy2>GBP</strCcy2><strSelOption>I</strSelOption><I_IDCode></I_IDCode><I_AssetOrder>Standard</I_AssetOrder>");
            // The _IXVITO variant takes the pair code EURGBP with option U and derives THB legs.
            // GBP - THB is Reverse, so the right leg is answered as THB - GBP, while the look-up
            // still binds @strCcy2=GBP - THB.
            var (_, thb) = Call("CreateLeft_RightPair_IXVITO", "<strCcy1></strCcy1><strCcy2></strCcy2><strSelOption>U</strSelOption><I_IDCode>EURGBP</I_IDCode><I_AssetOrder>Standard</I_AssetOrder>");

            Assert.True(200 == (int)status, usd);
            Assert.Contains("O_LeftUSDPair>EUR - USD<", usd);
            Assert.Contains("O_RightUSDPair>GBP - USD<", usd);
            Assert.Contains("O_BidCalMethod>LBDRA<", usd);
            Assert.Contains("O_AskCalcMethod>LADRB<", usd);
            Assert.Contains("EUR - THB", thb);
            Assert.Contains("THB - GBP", thb);
            Assert.Matches("WHERE Code = @strCcy2 .*@strCcy2=GBP - THB", _b.SqlOutput);
        }

        [Fact]
        public void InsertTenureSwapPoints_UpdatesAKnownTenorAndInsertsANewOne()
        {
            // Only the 1M tenor of EURUSD exists, so of the two points sent, 1M is updated and 2M
            // is inserted.
            _b.Rows("RatesSwapPoints", "RSP_Ccy_Pair,RSP_TenorCode", "EURUSD,1M");
            string Point(string tenor, string days) => "<a:RatesSwapPoint><a:CCy>eurusd</a:CCy><a:Maturity>" + tenor + "</a:Maturity><a:TenureDays>" + days + "</a:TenureDays></a:RatesSwapPoint>";

            var (status, body) = Call("DB_InsertTenureINRatesSwapPointDetails", "<I_RatesSwapPoint " + Dc + ">" + Point("1M", "30") + Point("2M", "61") + "</I_RatesSwapPoint>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("DB_InsertTenureINRatesSwapPointDetailsResult>true<", body);
            string sql = _b.SqlOutput;
            // The update binds the pair as sent (eurusd) and matches it through UPPER, while the
            // insert on the next line binds it upper-cased as EURUSD.
            Assert.Contains("SET RSP_TenorDays = @TenorDays  WHERE UPPER(RSP_Ccy_Pair) = UPPER(@CCy)  AND  RSP_TenorCode =@Maturity @TenorDays=30 @CCy=eurusd @Maturity=1M", sql);
            Assert.Contains("RSP_Ccy_Pair) Values (@TenorDays,@Maturity,@CCy) @TenorDays=61 @Maturity=2M @CCy=EURUSD", sql);
            // A COMMIT must follow, so both points are written in one transaction.
            Assert.Contains("COMMIT", sql);
        }

        [Fact]
        public void RatesViewer_ReadsTheSpotRatesOfTheFilteredPairs()
        {
            // One view row, whose code and bid rate the answer must carry back.
            _b.Rows("VW_SpotBidAskRate", "Code,ID:bigint,PairBidRate", "EURUSD,1,1.1");

            // The pair filter USD Pairs becomes the literal LIKE '%USD%', the asset type EQ is
            // written into the CrossDef filter, and the search text EUR is bound wrapped as %EUR%.
            var (status, body) = Call("GetRatesViewerDetails_SpotRate", "<I_SearchString>EUR</I_SearchString><P_strAssetFilterType>EQ</P_strAssetFilterType>"
                + "<P_strPairFilterType>USD Pairs</P_strPairFilterType><UseSpotTwoWayQuote>N</UseSpotTwoWayQuote>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("Code>EURUSD<", body);
            Assert.Contains("PairBidRate>1.1<", body);
            string sql = _b.SqlOutput;
            Assert.Contains("and VWSBAR.Code LIKE '%USD%'", sql);
            Assert.Contains("AND CD.TypeMarket='EQ' )", sql);
            Assert.Contains("AND VWSBAR.Code LIKE @I_SearchString", sql);
            Assert.Contains("@I_SearchString=%EUR%", sql);
        }

        /// <summary>
        /// The THB two-way spot rate read binds the rate set once under each name (SQL Server refuses a name declared twice); it and
        /// the USD one end the pair columns' list before the NULL columns that follow (no double comma).
        /// </summary>
        [Fact]
        public void SpotRatesTwoWay_BindEachNameOnceAndListThePairColumnsOnce()
        {
            // Both calls share these flags and differ only in the search string, which marks each
            // call's statement line: the THB call uses THB001 and the USD call USD001.
            string Args(string search) => "<I_SearchString>" + search + "</I_SearchString><P_strAssetFilterType>FX</P_strAssetFilterType><P_strPairFilterType>ALL</P_strPairFilterType>"
                + "<strUseAdditionalColumnsInRealTimeSpotRate>N</strUseAdditionalColumnsInRealTimeSpotRate><strShowSubstactedBidAskOnSpotRate>Y</strShowSubstactedBidAskOnSpotRate>"
                + "<UseSpotTwoWayQuote>Y</UseSpotTwoWayQuote><strrateset>R1</strrateset>";

            var (status, thb) = Call("GetSpotRatesTHBDetails_SpotRate", Args("THB001"));
            var (usdStatus, usd) = Call("GetSpotRatesDetails_SpotRate", Args("USD001"));

            Assert.True(200 == (int)status, thb);
            Assert.True(200 == (int)usdStatus, usd);
            // Splitting on \n with Single assumes each statement and its parameters sit on one
            // line. Single throws if no line, or more than one, carries the search value.
            string[] lines = _b.SqlOutput.Split('\n');
            string thbSql = lines.Single(l => l.Contains("@I_SearchString=%THB001%"));
            Assert.Single(System.Text.RegularExpressions.Regex.Matches(thbSql, "@strrateset="));
            Assert.DoesNotContain("[PAIR_ASK_RATE],", thbSql);
            Assert.DoesNotContain("[PAIR_ASK_RATE],", lines.Single(l => l.Contains("@I_SearchString=%USD001%")));
        }

        /// <summary>The exception rule read opens its WHERE clause when only a later filter is given.</summary>
        [Fact]
        public void ExceptionRuleRead_OpensTheWhereClauseWithoutTheFirstFilter()
        {
            // Only I_str2 has a value; every other filter, RSID included, is sent empty.
            var (status, body) = Call("ExceptionRuleForOffMarketControl", "<I_str1></I_str1><I_str2>CC001</I_str2><I_str3></I_str3><I_str4></I_str4><I_str5></I_str5>"
                + "<I_str6></I_str6><I_str7></I_str7><I_str8></I_str8><I_str9></I_str9><RSID></RSID>");

            Assert.True(200 == (int)status, body);
            // The pattern needs WITH (NOLOCK), then Where 1=1, then And Customer_Cover = @I_str2,
            // with any whitespace between them, on the one line that binds CC001.
            Assert.Matches(@"WITH \(NOLOCK\)\s+Where 1=1\s+And Customer_Cover = @I_str2", _b.SqlOutput.Split('\n').Single(l => l.Contains("@I_str2=CC001")));
        }

        /// <summary>The regulatory limit read (the pre-trade check) opens its WHERE clause when only a later filter is given.</summary>
        [Fact]
        public void RegulatoryLimitRead_OpensTheWhereClauseWithoutTheFirstFilter()
        {
            var (status, body) = Call("DB_Get_RegulatoryLimit", "<I_str1></I_str1><I_str2>CT001</I_str2><I_str3></I_str3><I_str4></I_str4><I_str5></I_str5>"
                + "<I_str6></I_str6><I_str7></I_str7><I_str8></I_str8><RSID></RSID>");

            Assert.True(200 == (int)status, body);
            // This has the same shape as the exception rule read, but with the spaced form Where 1
            // = 1 and Customer_Type as the first filter given.
            Assert.Matches(@"WITH \(NOLOCK\)\s+Where 1 = 1\s+And Customer_Type = @I_str2", _b.SqlOutput.Split('\n').Single(l => l.Contains("@I_str2=CT001")));
        }

        [Fact]
        public void VerifyRecordsByChecker_VerifiesTheCrossesOfTheIdsOnly()
        {
            // Builds the VerifyRecord argument with the ids as one text member. ActivationFlag,
            // IsVerify and Verified_By are what the update binds.
            string Record(string ids) => "<VerifyRecord " + Dc + "><a:ActivationFlag>1</a:ActivationFlag><a:ID>" + ids + "</a:ID><a:IsPending>N</a:IsPending>"
                + "<a:IsVerify>Y</a:IsVerify><a:Verified_By>chk</a:Verified_By></VerifyRecord>";

            var (status, verified) = Call("VerifyRecordsByChecker", Record("4,5"));
            // An id list that is not plain comma-separated numbers is expected to answer false and
            // leave no trace. The last assertion checks that its 1=1 appears nowhere in SqlOutput.
            var (_, refused) = Call("VerifyRecordsByChecker", Record("4) OR (1=1"));

            Assert.True(200 == (int)status, verified);
            Assert.Contains("VerifyRecordsByCheckerResult>true<", verified);
            Assert.Contains("VerifyRecordsByCheckerResult>false<", refused);
            string sql = _b.SqlOutput;
            // The list 4,5 is written into IN (4,5) as text, while the flags and the checker are
            // bound.
            Assert.Contains("WHERE ID in (4,5) @ActivationFlag=1 @IsVerify=Y @VerifyBy=chk", sql);
            Assert.DoesNotContain("1=1", sql);
        }

        [Fact]
        public void InsertIntoRatesYieldCurve_UpdatesTheMidRateOfAKnownTenor()
        {
            // One known 1M row with ID 9, so the call updates rather than inserts.
            _b.Rows("RatesYieldCurve", "ID:int,YCTenorCode", "9,1M");

            // The currency is sent with a trailing space and the rate with a group separator; the
            // service binds EUR and 1234.5.
            var (status, body) = Call("DB_InsertINTO_RatesYieldCurve", "<strCCy>EUR </strCCy><strMaturity>1M</strMaturity><strRate>1,234.5</strRate>"
                + "<strYieldcurvetenorcodereference></strYieldcurvetenorcodereference><blnSoft_Maturity_MODE>false</blnSoft_Maturity_MODE>"
                + "<UserID>ops</UserID><CurrentHostIPAddress>x</CurrentHostIPAddress>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("DB_InsertINTO_RatesYieldCurveResult>true<", body);
            string sql = _b.SqlOutput;
            Assert.Contains("SET YCRateMid = @strRate", sql);
            // @strMaturityparsed repeats 1M, and @ID=9 is the id of the seeded row.
            Assert.Contains("@strCCy=EUR @strMaturity=1M @strRate=1234.5 @UserID=ops @strMaturityparsed=1M @ID=9", sql);
        }

        [Fact]
        public void FillPairDaysHoliday_ReadsThePairHolidaysOfTheDateRange()
        {
            // One pair holiday of type OTHER inside the requested range.
            _b.Rows("PairHolidayVolatility", "Holiday_Pair,Holiday_Type,Holiday_Date:datetime", "EURUSD,OTHER,2026-04-03 00:00:00");

            var (status, body) = Call("FillPairDaysHoliday_CalenderFunctions",
                "<strStartDate>2026-04-01</strStartDate><strEndDate>2026-04-30</strEndDate><strccy>EURUSD</strccy><strHolidayType>OTHER</strHolidayType>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("Holiday_Pair>EURUSD<", body);
            // The start date is bound in dd-MMM-yyyy form, after the pair.
            Assert.Contains("@strccy=EURUSD @strStartDate=01-Apr-2026", _b.SqlOutput);
        }

        [Fact]
        public void DeleteHoliday_DeletesThePairHolidaysOfTheTaskIds()
        {
            // Both task ids are bound as the one text parameter @delTaskID, not as separate
            // values.
            var (status, body) = Call("DeleteHoliday", "<ITaskId>4,5</ITaskId>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("PairHolidayVolatility WITH(ROWLOCK)", _b.SqlOutput);
            Assert.Contains("@delTaskID=4,5", _b.SqlOutput);
        }

        [Fact]
        public void RateSetMaster_ReadsOneRateSetOrAll()
        {
            // Rate set 7, GOLD, with amounts 100 to 500.
            _b.Rows("FX_RateSet_Master", "FXRateSet_Id,FXRateSet_Name,Min_Amount,Max_Amount", "7,GOLD,100,500");

            // With RSID 7 the read filters on FXRateSet_Id. With an empty RSID it reads every rate
            // set, so that answer still carries the 500 maximum.
            var (_, one) = Call("DB_Get_FX_Rateset_Master_Data", "<I_str1></I_str1><I_str2></I_str2><RSID>7</RSID>");
            var (_, all) = Call("DB_Get_FX_Rateset_Master_Data", "<I_str1></I_str1><I_str2></I_str2><RSID></RSID>");

            Assert.Contains("FXRateSet_Name>GOLD<", one);
            Assert.Contains("Max_Amount>500<", all);
            Assert.Contains("WHERE FXRateSet_Id = @RSID ORDER BY FXRateSet_Name @RSID=7", _b.SqlOutput);
        }

        [Fact]
        public void RateSetMaster_RangeChecks_TrueOnlyWhenARateSetMatches()
        {
            // Before any FX_RateSet_Master row exists, the duplicate check answers false.
            var (_, none) = Call("Chk_Dubli_Min_Max", "<I_strMin>100</I_strMin><I_strMax>500</I_strMax><I_RatesetID>7</I_RatesetID>");
            _b.Rows("FX_RateSet_Master", "FXRateSet_Id,CustomerType,Min_Amount,Max_Amount", "8,RETAIL,100,500");
            // Same range as set 8 but asked for id 7. The check skips the caller's own id with
            // FXRateSet_Id <> @Other, so set 8 counts as a duplicate and the answer is true.
            var (_, duplicate) = Call("Chk_Dubli_Min_Max", "<I_strMin>100</I_strMin><I_strMax>500</I_strMax><I_RatesetID>7</I_RatesetID>");
            // 50 to 150 overlaps 100 to 500 for RETAIL, so the range check answers true.
            var (_, overlap) = Call("Get_FX_Rateset_Master_Min_Max", "<I_strMin>50</I_strMin><I_strMax>150</I_strMax><I_CustSegType>RETAIL</I_CustSegType>");

            Assert.Contains("Chk_Dubli_Min_MaxResult>false<", none);
            Assert.Contains("Chk_Dubli_Min_MaxResult>true<", duplicate);
            Assert.Contains("Get_FX_Rateset_Master_Min_MaxResult>true<", overlap);
            Assert.Contains("FXRateSet_Id <> @Other", _b.SqlOutput);
            // @Other is bound to the customer type RETAIL.
            Assert.Contains("@Other=RETAIL", _b.SqlOutput);
        }

        [Fact]
        public void RateSetMaster_SaveInsertsANewRateSetAndUpdatesAnExistingOne_DeleteDeletes()
        {
            // One DCRateSetMaster with FXMIN 10 and FXMAX 900; an empty id marks a new set, and a
            // given id marks an existing one.
            string Set(string id, string name) => "<a:DCRateSetMaster><a:FXMAX>900</a:FXMAX><a:FXMIN>10</a:FXMIN><a:FXRateSet_Id>" + id
                + "</a:FXRateSet_Id><a:FXRateSet_Name>" + name + "</a:FXRateSet_Name></a:DCRateSetMaster>";

            // SILVER without an id is inserted and GOLD with id 9 is updated in the same call.
            // FXMIN and FXMAX become @Min_Amount and @Max_Amount, the user is bound as FXCreatedBy
            // or FXUpdatedBy, and a COMMIT follows.
            var (status, body) = Call("DB_Save_FX_Rateset_Master", "<I_UdtFX_Rateset_Master " + Dc + ">" + Set("", "SILVER") + Set("9", "GOLD")
                + "</I_UdtFX_Rateset_Master><strUserID>ops</strUserID><StrCurrentHostIPAddress>127.0.0.1</StrCurrentHostIPAddress>");
            // The delete is a separate call on rate set 9, bound as @FXRateSet_Id.
            var (_, deleted) = Call("DB_Delete_FX_Rateset_Master", "<I_FXRateset_Id>9</I_FXRateset_Id><strUserID>ops</strUserID><StrCurrentHostIPAddress>x</StrCurrentHostIPAddress>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("DB_Save_FX_Rateset_MasterResult>true<", body);
            string sql = _b.SqlOutput;
            Assert.Contains("INSERT INTO PelroRioCommon..FX_RateSet_Master (FXRateSet_Name,", sql);
            Assert.Contains("@FXRateSet_Name=SILVER", sql);
            Assert.Contains("@Min_Amount=10 @Max_Amount=900", sql);
            Assert.Contains("@FXCreatedBy=ops", sql);
            Assert.Contains("WHERE FXRateSet_Id=@FXRateSet_Id", sql);
            Assert.Contains("@FXUpdatedBy=ops @FXRateSet_Id=9", sql);
            Assert.Contains("COMMIT", sql);
            Assert.Contains("DELETE FROM PelroRioCommon..FX_RateSet_Master WHERE FXRateSet_Id = @FXRateSet_Id @FXRateSet_Id=9", sql);
        }

        [Fact]
        public void MarketHolidayImport_DeletesTheImportedHolidaysByTheProcedure()
        {
            // This operation belongs to a second service and contract, so it goes through _b.Soap
            // directly, with the MarketHolidayImport service under the same Part.
            var (status, body) = _b.Soap(_b.Address(Part, "MarketHolidayImport"), "IMarketHolidayImport", "Delete_HolidayCalender_ImportDataFromExcel_By_SP",
                "<_oDB_SelectIDHolidayCalender " + Dc + "><a:DCSelectIDHolidayCalender><a:ID>31</a:ID></a:DCSelectIDHolidayCalender></_oDB_SelectIDHolidayCalender>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("USP_Insert_Delete_HolidayCalendar", _b.SqlOutput);
            // The id 31 must appear somewhere after the procedure's name, which means in its
            // statement or a later one.
            Assert.Contains("31", _b.SqlOutput.Substring(_b.SqlOutput.IndexOf("USP_Insert_Delete_HolidayCalendar")));
        }
            [Fact]
        public void DateLookUp_InsertsANewRowUnderTheNextIdAndDeletesByEveryField()
        {
            // IsIdentity 0 and MAXVAL 6 prepare the id read. The row sent carries DL_ID 0 for the
            // save and 7 for the delete.
            _b.Rows("COLUMNPROPERTY", "IsIdentity:int", "0");
            _b.Rows("Date_LookUp", "MAXVAL:int", "6");
            // Every member is given, empty ones included, in ordinal alphabetical order (DL_ID
            // before Deposit_Date). Reverse_Pair is empty and Reverse_YN is Y.
            string Row(string id) => Dcm("DC_InsetUpdateDateLookup", "Action=", "Active_YN=Y", "DL_ID=" + id, "Deposit_Date=2026-04-03", "Entity_ID=1",
                "Entity_Name=MAIN", "Fixing_Date=2026-04-01", "Maturity_Date=2026-05-04", "Misc1=", "Misc2=", "Misc3=", "Misc4=", "Misc5=", "Negate_YN=N",
                "Pair_Code=EUR - USD", "Pair_Type=CCY", "Remark=", "Reverse_Pair=", "Reverse_YN=Y", "Selection_Priority=1", "Spot_Date=2026-04-03", "Tenor_Code=1M",
                "Transaction_Date=2026-04-01", "Transaction_Day=Wed", "Updated_At=2026-04-01", "Updated_By=ops", "Value_Days=2");

            var (status, saved) = Call("DB_InsetUpdateDateLookup", "<dgvDataLookUp " + Dc + ">" + Row("0") + "</dgvDataLookUp><CurrentHostIPAddress>127.0.0.1</CurrentHostIPAddress>");
            var (_, deleted) = Call("DB_Delete_DateLookUp", "<CurrentHostIPAddress>127.0.0.1</CurrentHostIPAddress><row " + Dc + ">" + Row("7") + "</row>");

            Assert.True(200 == (int)status, saved);
            Assert.Contains("DB_InsetUpdateDateLookupResult>true<", saved);
            Assert.Contains("DB_Delete_DateLookUpResult>true<", deleted);
            string sql = _b.SqlOutput;
            // The delete binds every field: DL_ID 7 comes out as @DLId=7, and the ISO dates in
            // month/day/year form.
            Assert.Contains("@strEntityID=1 @DLId=7 @strPairType=CCY @strPairCode=EUR - USD @strTransactionDate=04/01/2026", sql);
            // With Reverse_YN Y and no Reverse_Pair, the reverse pair is built by swapping the
            // legs, so EUR - USD gives USD - EUR.
            Assert.Contains("@strReverseYN=Y @strReversePair=USD - EUR @strSpotDate=04/03/2026", sql);
            Assert.Contains("Delete from PelroRioCommon..Date_LookUp", sql);
            // @strMisc1 is bound as 2 while Misc1 is sent empty, and @strEntityID repeats after
            // it.
            Assert.Contains("@strMisc1=2 @strEntityID=1", sql);
        }

        [Fact]
        public void UpdateInsertHolSetup_UpdatesTheSelectedRowsOrInsertsUnderTheNextId()
        {
            // GETDATE is seeded as a one-column table D for the calls that read the server time.
            _b.Rows("GETDATE", "D:datetime", "2026-04-01 10:00:00");
            // One DCHolidaySetup with every member; the ID is 8 for the update and empty for the
            // insert.
            string Setup(string id) => "<dt " + Dc + ">" + Dcm("DCHolidaySetup", "ID=" + id, "HolidayType=Other", "HolidayDate=2026-04-03", "HolidayDay=Fri",
                "SelectionPriority=100", "DefinitionType=D", "NegateYN=N", "HolidayPair=EUR - USD", "ReverseYN=N", "DailyVolatility=2", "ReversePair=USD - EUR",
                "ValueHolidayYN=Y", "FixingHolidayYN=N", "HolidayVolatilityYN=N", "ActiveYN=Y", "Misc1=", "Misc2=", "Misc3=", "Selection=True") + "</dt>";
            // blnCheck_IU false selects the update of the selected rows, and true selects the
            // insert.
            string Head(bool insert) => "<GlobalServerDate>2026-04-01</GlobalServerDate><EntityID>1</EntityID><strUserID>ops</strUserID>"
                + "<strCurrentHostIPAddress>x</strCurrentHostIPAddress><blnCheck_IU>" + (insert ? "true" : "false") + "</blnCheck_IU>";

            var (status, updated) = Call("DB_UpdateInsertHolSetup", Head(false) + Setup("8"));
            var (_, inserted) = Call("DB_UpdateInsertHolSetup", Head(true) + Setup(""));

            Assert.True(200 == (int)status, updated);
            Assert.Contains("DB_UpdateInsertHolSetupResult>true<", updated);
            Assert.Contains("DB_UpdateInsertHolSetupResult>true<", inserted);
            string sql = _b.SqlOutput;
            // DailyVolatility 2 is written into the SQL as Daily_Volatility = 2 rather than bound.
            Assert.Contains("Daily_Volatility = 2", sql);
            // The UPDATE must be one line. Its flags are bound in the order HolidayVolatilityYN,
            // ValueHolidayYN, FixingHolidayYN, and the id 8 is bound as @strId.
            string update = sql.Split('\n').Single(l => l.Contains("UPDATE PelroRioDefinition..Special_Dates_Trader"));
            Assert.Contains("@HolidayVolatilityYN=N @ValueHolidayYN=Y @FixingHolidayYN=N", update);
            Assert.Contains("@strId=8", update);
            Assert.Contains("INSERT INTO PelroRioDefinition..Special_Dates_Trader", sql);
        }

        [Fact]
        public void LoadPairHolidayVolatilityPaging_ReadsThePairHolidaysOfTheDate()
        {
            // One pair holiday row. The request asks for type OTHER at one date, active rows only,
            // page 1 of 10.
            _b.Rows("PairHolidayVolatility", "ID:int,HolidayPair", "3,EUR - USD");

            var (status, body) = Call("LoadPairHolidayVolatility_CalenderFunctionsPaging", "<strHolidayType>OTHER</strHolidayType><strHoliday>2026-04-03</strHoliday>"
                + "<blnHolidayDate>true</blnHolidayDate><chkLoadActive>true</chkLoadActive><RowsPerPage>10</RowsPerPage><PageNumber>1</PageNumber>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("HolidayPair>EUR - USD<", body);
            // The date is written in as dd-MMM-yyyy, the active filter as Active_YN = 'Y', and the
            // type re-cased to 'Other' with no space before AND, all as literal text.
            Assert.Contains("convert(datetime,Holiday_Date) = '03-Apr-2026' AND Active_YN = 'Y'AND Holiday_Type = 'Other'", _b.SqlOutput);
        }

        [Fact]
        public void UpdateAssetDefLog_LogsTheOldImageUnderTheNextSequence()
        {
            // Asset 5, EUR, with its weekday holiday flags: the old image that the log copies.
            _b.Rows("AssetDef", "ID:int,Code,LongName,FixedHolidayMonday,FixedHolidayTuesday,FixedHolidayWednesday,FixedHolidayThursday", "5,EUR,Euro,N,N,N,N");
            // The log answers Cnt 4 and MAXVAL 11 for its sequence and id reads.
            _b.Rows("AssetDef_Log", "Cnt:int,MAXVAL:int", "4,11");

            var (status, body) = Call("DB_Update_AssetDef_Log", "<ID>5</ID><strIUDType>UO</strIUDType><strCurrentHostIPAddress>127.0.0.1</strCurrentHostIPAddress>"
                + "<StrUserID>ops</StrUserID><StrNowDate>2026-04-01 10:00:00</StrNowDate>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("DB_Update_AssetDef_LogResult>true<", body);
            string sql = _b.SqlOutput;
            Assert.Contains("INSERT INTO PelroRioDefinition..AssetDef_Log", sql);
            Assert.Contains("@Code=EUR @LongName=Euro", sql);
            // strIUDType UO is bound as its first letter, U.
            Assert.Contains("@strIUDType=U @StrUserID=ops", sql);
        }
            [Fact]
        public void InsertOrUpdateRecordCcyPair_InsertsTheWeekdaysOfTheRangeForTradersAndSales()
        {
            // The trader table answers MAXVAL 8 and the sales table MAXVAL 3, each with a row of a
            // pair (GBP - USD) other than the one sent.
            _b.Rows("GETDATE", "D:datetime", "2026-04-01 10:00:00");
            _b.Rows("Special_Dates_Trader", "MAXVAL:int,Holiday_Pair", "8,GBP - USD");
            _b.Rows("Special_Dates_Sales", "MAXVAL:int,Holiday_Pair", "3,GBP - USD");
            // Weekday Friday with HolidayType 5. Both operations take the same arguments, and only
            // the range's Friday is written.
            string args = "<array " + Dc + ">" + Dcm("DC_InsertOrUpdateRecordCcyPair", "HolidayType=5", "Weekday=Friday") + "</array>"
                + "<strStartDate>2026-04-02</strStartDate><strEndDate>2026-04-03</strEndDate><UserID>ops</UserID><CurrentHostIPAddress>x</CurrentHostIPAddress>"
                + "<EntityID>1</EntityID><strHolidayType>Weekend</strHolidayType><StrCurrencyPair>EUR - USD</StrCurrencyPair><StrNowDate>2026-04-01 10:00:00</StrNowDate>";

            var (status, trader) = Call("GetInsertOrUpdateRecordCcyPair", args);
            var (_, sales) = Call("GetInsertOrUpdateRecordCcyPair_sales", args);

            Assert.True(200 == (int)status, trader);
            Assert.Contains("GetInsertOrUpdateRecordCcyPairResult>true<", trader);
            Assert.Contains("GetInsertOrUpdateRecordCcyPair_salesResult>true<", sales);
            string sql = _b.SqlOutput;
            Assert.Contains("INSERT INTO PelroRioDefinition..Special_Dates_Trader", sql);
            // The trader id is 8 + 1 = 9 and the Friday is the start date. HolidayType 5 comes
            // back as @strDailyVolatility=5, while strHolidayType stays Weekend.
            Assert.Contains("@strID=9 @strDay=Friday @strStartDate=03-Apr-2026 @strCcyPair=EUR - USD @strHolidayType=Weekend @strDailyVolatility=5", sql);
            Assert.Contains("INSERT INTO PelroRioDefinition..Special_Dates_Sales", sql);
            // The sales id is 3 + 1 = 4, counted from its own table.
            Assert.Contains("@strID=4 @strDay=Friday", sql);
        }

        /// <summary>A range with two matching days writes both in the one transaction and commits it after the last write.</summary>
        [Fact]
        public void InsertOrUpdateRecordCcyPair_CommitsTheWholeRangeAfterItsLastWrite()
        {
            // MAXVAL 8 for the trader table; both ends of the eight-day range fall on the weekday
            // sent.
            _b.Rows("Special_Dates_Trader", "MAXVAL:int,Holiday_Pair", "8,GBP - USD");
            var (status, body) = Call("GetInsertOrUpdateRecordCcyPair", "<array " + Dc + ">" + Dcm("DC_InsertOrUpdateRecordCcyPair", "HolidayType=5", "Weekday=Friday") + "</array>"
                + "<strStartDate>2026-04-03</strStartDate><strEndDate>2026-04-10</strEndDate><UserID>ops</UserID><CurrentHostIPAddress>x</CurrentHostIPAddress>"
                + "<EntityID>1</EntityID><strHolidayType>Weekend</strHolidayType><StrCurrencyPair>EUR - USD</StrCurrencyPair><StrNowDate>2026-04-01 10:00:00</StrNowDate>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("GetInsertOrUpdateRecordCcyPairResult>true<", body);
            // The tempered token ((?!COMMIT TRANSACTION)[\s\S])* lets no COMMIT come between the
            // first Friday's write and the second's. [\s\S]* then needs one COMMIT after the
            // second write.
            Assert.Matches(@"@strStartDate=03-Apr-2026((?!COMMIT TRANSACTION)[\s\S])*@strStartDate=10-Apr-2026[\s\S]*COMMIT TRANSACTION", _b.SqlOutput);
        }

        [Fact]
        public void InsertUpdateHolidayCalander_InsertsTheWeekdaysOfTheRangeAndLogsThem()
        {
            _b.Rows("GETDATE", "D:datetime", "2026-04-01 10:00:00");
            // HolidayCalendar MAXVAL 4, and its log MAXVAL 20 with cnt 2, give the ids traced
            // below.
            _b.Rows("HolidayCalendar", "MAXVAL:int,HolidayCcy", "4,GBP");
            _b.Rows("HolidayCalendar_Log", "MAXVAL:int,cnt:int", "20,2");

            // Weekday Saturday with HolidayType W. The range's ISO dates carry a time, and only
            // the Saturday of the two days is written.
            var (status, body) = Call("GetInsertUpdateHolidayCalander_CalenderFunctions", "<array " + Dc + ">" + Dcm("DCHolidayCalendar", "Weekday=Saturday", "HolidayType=W") + "</array>"
                + "<strStartDate>2026-04-03T00:00:00</strStartDate><strEndDate>2026-04-04T00:00:00</strEndDate><strCCy>EUR</strCCy><strHolidayType>Weekend</strHolidayType>"
                + "<strUserID>ops</strUserID><strCurrentHostIPAddress>x</strCurrentHostIPAddress><lngEntityID>1</lngEntityID>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("GetInsertUpdateHolidayCalander_CalenderFunctionsResult>true<", body);
            string sql = _b.SqlOutput;
            Assert.Contains("INSERT INTO PelroRioDefinition..HolidayCalendar", sql);
            // The array entry's HolidayType W lands in @strMisc, while the request's
            // strHolidayType fills @strHolidayType.
            Assert.Contains("@strCCy=EUR @strWeekday=Saturday @strHolidayType=Weekend @strMisc=W", sql);
            // The audit id is 20 + 1 = 21, the calendar id 4 + 1 = 5, and the sequence cnt 2 + 1 =
            // 3.
            Assert.Contains("@strAuditId=21 @strID=5", sql);
            Assert.Contains("@strSequenceId=3", sql);
        }

        [Fact]
        public void UpdateInsertHolidayDef_LogsTheOldAndNewImageOfTheUpdatedHoliday()
        {
            _b.Rows("GETDATE", "D:datetime", "2026-04-01 10:00:00");
            // The log answers cnt 2, so both images carry the literal sequence '3'.
            _b.Rows("HolidayCalendar_Log", "cnt:int,MAXVAL:int", "2,20");

            // One DCHoliday with id 31 and a selected checkbox row. The answer's field is named
            // success, not the operation's Result element.
            var (status, body) = Call("UpdateInsertHolidayDef_CalenderFunctions", "<EntityID>1</EntityID><UserID>ops</UserID><CurrentHostIPAddress>x</CurrentHostIPAddress>"
                + "<globalServerDate>2026-04-01 10:00:00</globalServerDate><grdHolidayDef " + Dc + ">" + Dcm("DCHoliday", "Currency=EUR", "HolidayDate=2026-12-25",
                "HolidayName=Xmas", "ID=31", "Misc=m", "HolidayType=OTHER") + "</grdHolidayDef><dtCheckBox " + Dc + ">" + Dcm("DCCheckBox", "SelectedCheckbox=true") + "</dtCheckBox>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("success>true<", body);
            string sql = _b.SqlOutput;
            // The old image is copied from the calendar row by id with the flag 'O', and the new
            // image carries 'N'.
            Assert.Contains("'O','3' from PelroRioDefinition..HolidayCalendar  WITH (ROWLOCK)   where ID=@strId) @strId=31", sql);
            // The holiday date is bound as dd-MMM-yyyy, and Misc as @strMemo.
            Assert.Contains("@strId=31 @HolidayCcy=EUR @strHolidayName=Xmas @strHolidayType=OTHER @HolidayDate=25-Dec-2026 @strMemo=m @UserID=ops", sql);
            Assert.Contains("'N','3')", sql);
        }
            [Fact]
        public void CheckForCommonDataDetails_ReadsTheQuotedSoftMaturities()
        {
            // Only the SQL is checked. With the soft maturity flag true, the read includes the
            // Quoted_Soft_Maturity subquery.
            var (_, body) = Call("GetCheckForCommomDataDetails_YieldCurve", "<I_blnCloseDbCon>false</I_blnCloseDbCon><blnSoft_Maturity_MODE>true</blnSoft_Maturity_MODE>");

            Assert.Contains("(SELECT Data_Value as Value FROM PelroRioCommon..Common_Data with(NOLOCK) WHERE Data_Type = 'Quoted_Soft_Maturity' )", _b.SqlOutput);
        }

        [Fact]
        public void InsertRatesNDFRate_InsertsANewTenorWithTheMakerRates()
        {
            // IsIdentity 1, so no MAXVAL is seeded, and with no RatesYieldCurve row the tenor is
            // inserted.
            _b.Rows("COLUMNPROPERTY", "IsIdentity:int", "1");

            var (status, body) = Call("InsertRatesNDFRate_YieldCurve", "<strCCy>EUR</strCCy><strMaturity>1M</strMaturity><strRate>1.2</strRate><strMid>1,001.5</strMid>"
                + "<strBidSpot>1.1</strBidSpot><strAskSpot>1.3</strAskSpot><strBidAskFwd></strBidAskFwd><I_Id></I_Id><I_Pair></I_Pair><StrTenorCode>1M</StrTenorCode>"
                + "<strYieldCurveCode>Yield Curve</strYieldCurveCode><strTenorDays>30</strTenorDays><isMakerModeON>true</isMakerModeON><strYCchecker_YN>N</strYCchecker_YN>"
                + "<StrUserID>ops</StrUserID><strCurrentHostIPAddress>x</strCurrentHostIPAddress>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("InsertRatesNDFRate_YieldCurveResult>true<", body);
            string sql = _b.SqlOutput;
            Assert.Contains("YCRateMid_Maker,YCTenorDays) values(@strCCy + '-' + @strMaturity ,'Y',@strCCy ,@strMaturity , @strBidSpot_wr , @strAskSpot_wr ,@strMid_wr ,@strTenorDays_wr )", sql);
            // The _wr parameters carry the values as sent: the mid keeps its group separator,
            // 1,001.5, unlike DB_InsertINTO_RatesYieldCurve, which binds 1234.5.
            Assert.Contains("@strBidSpot_wr=1.1 @strAskSpot_wr=1.3 @strMid_wr=1,001.5 @strTenorDays_wr=30", sql);
        }

        /// <summary>Updating a known tenor logs its old and new image under the next sequence of its log (the new one under the old one's).</summary>
        [Fact]
        public void InsertRatesNDFRate_LogsTheUpdatedTenorUnderTheNextSequence()
        {
            // Row Id 9 for EUR 1M makes the call an update; its log answers Cnt 7 for that row id.
            _b.Rows("RatesYieldCurve", "Id:int,YCCurrency,YCTenorCode", "9,EUR,1M");
            _b.Rows("RatesYieldCurve_log", "Cnt:int,RYH_RSR_ID:int", "7,9");

            var (status, body) = Call("InsertRatesNDFRate_YieldCurve", "<strCCy>EUR</strCCy><strMaturity>1M</strMaturity><strRate>1.2</strRate><strMid>1.2</strMid>"
                + "<strBidSpot>1.1</strBidSpot><strAskSpot>1.3</strAskSpot><strBidAskFwd></strBidAskFwd><I_Id></I_Id><I_Pair></I_Pair><StrTenorCode>1M</StrTenorCode>"
                + "<strYieldCurveCode>Yield Curve</strYieldCurveCode><strTenorDays>30</strTenorDays><isMakerModeON>true</isMakerModeON><strYCchecker_YN>N</strYCchecker_YN>"
                + "<StrUserID>ops</StrUserID><strCurrentHostIPAddress>10.0.0.1</strCurrentHostIPAddress>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("InsertRatesNDFRate_YieldCurveResult>true<", body);
            string sql = _b.SqlOutput;
            // [^\n]* keeps each match on one INSERT line. The old image (O) is logged under
            // sequence 8, which is cnt 7 plus one, and the new image (N) under 7.
            Assert.Matches(@"INSERT INTO PelroRioRates..RatesYieldCurve_log[^\n]*@strOldNewFlag=O[^\n]*@strSequence_id=8", sql);
            Assert.Matches(@"INSERT INTO PelroRioRates..RatesYieldCurve_log[^\n]*@strOldNewFlag=N[^\n]*@strSequence_id=7", sql);
        }

        /// <summary>A placeholder option spread is inserted for a maturity that the pair and entity lack, and not again for one they have.</summary>
        [Fact]
        public void InsertMissingCcyPairInRatesetOptionspread_InsertsOnlyAMissingMaturity()
        {
            // One option spread of EUR-USD for entity 1 at maturity 30, with MAXVAL 42.
            _b.Rows("RateSet_OptionSpread", "MAXVAL:int,OptionId:int,CurrencyPairMnemonic,ROS_Entity_ID:int,OptionMaturity", "42,41,EUR-USD,1,30");
            string Args(string maturity) => "<ID>3</ID><CODE>EUR-USD</CODE><CvpEntityText>Main</CvpEntityText><I_ROS_Entity_ID>1</I_ROS_Entity_ID><Data_Value>" + maturity
                + "</Data_Value><currentDateTime>2026-04-01T10:00:00</currentDateTime>";

            // Maturity 30 exists, so afterKnown must hold no INSERT. Maturity 60 has no row, so
            // the later SqlOutput, which still holds the first call's SQL, gains the INSERT.
            var (status, known) = Call("DB_InsertMissingCcyPair_In_Rateset_Optionspread", Args("30"));
            string afterKnown = _b.SqlOutput;
            var (_, missing) = Call("DB_InsertMissingCcyPair_In_Rateset_Optionspread", Args("60"));

            Assert.True(200 == (int)status, known);
            Assert.Contains("DB_InsertMissingCcyPair_In_Rateset_OptionspreadResult>true<", known);
            Assert.Contains("DB_InsertMissingCcyPair_In_Rateset_OptionspreadResult>true<", missing);
            Assert.DoesNotContain("INSERT INTO PelroRioRates..RateSet_OptionSpread", afterKnown);
            Assert.Contains("INSERT INTO PelroRioRates..RateSet_OptionSpread", _b.SqlOutput);
        }

        [Fact]
        public void InsertRateSetData_InsertsANewSpreadUnderTheNextIdAndLogsIt()
        {
            // MAXVAL is answered through column M: 4, so the new spread goes in under FRS_ID 5.
            // The seeded pair is GBPUSD, not the EURUSD sent.
            _b.Rows("FX_Rateset_Spread", "M:int,FRS_Pair_Code", "4,GBPUSD");

            var (status, body) = Call("InsertRateSetData", "<INRateSetSpreadData " + Dc + ">" + Dcm("DCInsertRateSetData", "FRS_Bid_Spread=0.5", "FRS_Created_By=ops",
                "FRS_Offer_Spread=0.7", "FRS_Pair_Code=EURUSD", "FRS_Pair_ID=3", "FRS_Rateset_ID=2", "FRS_TransactionType=TT") + "</INRateSetSpreadData>"
                + "<EntityID>1</EntityID><UserID>ops</UserID><UserIP>x</UserIP><isVerified>false</isVerified>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("InsertRateSetDataResult>true<", body);
            string sql = _b.SqlOutput;
            // The existence check binds pair, rate set and transaction type. The insert then binds
            // every field, and a log insert follows.
            Assert.Contains("@FRS_Pair_Code=EURUSD @FRS_Rateset_ID=2 @FRS_TransactionType=TT", sql);
            Assert.Contains("INSERT INTO PelroRioRates..FX_Rateset_Spread", sql);
            Assert.Contains("@FRS_ID=5 @FRS_Entity_ID=1 @FRS_Rateset_ID=2 @FRS_Pair_ID=3 @FRS_Pair_Code=EURUSD @FRS_TransactionType=TT @FRS_Bid_Spread=0.5 @FRS_Offer_Spread=0.7", sql);
            Assert.Contains("INSERT INTO PelroRioRates..FX_Rateset_Spread_Log", sql);
        }

        [Fact]
        public void InsertMissingCcyInRatesetRatesMoney_InsertsTheCurrencyUnderTheNextMoneyId()
        {
            _b.Rows("GETDATE", "D:datetime", "2026-04-01 10:00:00");
            // MoneyID 6 is seeded, so the currency goes in under MoneyID 7.
            _b.Rows("Rateset_RatesMoney", "MoneyID:int", "6");

            var (status, body) = Call("InsertMissingCcyInRatesetRatesMoney", "<I_strCcy>EUR</I_strCcy><I_strEntityName>MAIN</I_strEntityName><I_intRMY_Entity_ID>1</I_intRMY_Entity_ID>"
                + "<I_Data_Value>30</I_Data_Value><I_intCcyID>3</I_intCcyID><UserID>ops</UserID><strBoardRateAuditTrail>N</strBoardRateAuditTrail>");

            Assert.True(200 == (int)status, body);
            // This operation answers the text Succeed rather than a boolean Result element.
            Assert.Contains("Succeed", body);
            string sql = _b.SqlOutput;
            Assert.Contains("INSERT INTO PelroRioRates..Rateset_RatesMoney", sql);
            Assert.Contains("@I_strCcy=EUR @I_intRMY_Entity_ID=1 @MoneyID=7 @I_strEntityName=MAIN @I_intCcyID=3 @I_Data_Value=30", sql);
        }

        [Fact]
        public void InsertMissingCurrencyInRateSetRateMoney_InsertsEachCurrencyAtEachQuotedDay()
        {
            // Each array uses its own data contract namespace and prefix. One currency and two
            // quoted days, 30 and 60, give two inserts, one per maturity.
            var (status, body) = Call("DB_Insert_MissingCurrency_In_RateSet_RateMoney",
                "<arrgetrateSetRateMoney xmlns:g=\"http://PelroRio/DataContracts/10/Feb/2016/getrateSetRateMoneyDTO/\"><g:RMY_Entity_ID>1</g:RMY_Entity_ID><g:RMY_Entity_Name>MAIN</g:RMY_Entity_Name></arrgetrateSetRateMoney>"
                + "<arrAssetDefCcyDTO xmlns:d=\"http://PelroRio/DataContracts/10/Feb/2016/AssetDefCcyDTO/\"><d:AssetDefCcyDTO><d:Code>EUR</d:Code><d:ID>3</d:ID></d:AssetDefCcyDTO></arrAssetDefCcyDTO>"
                + "<arrGetQuotedDaysNDTO xmlns:q=\"http://PelroRio/DataContracts/10/Feb/2016/GetQuotedDaysNDTO/\"><q:GetQuotedDaysNDTO><q:Data_Type>Quoted_Days</q:Data_Type><q:Data_Value>30</q:Data_Value></q:GetQuotedDaysNDTO>"
                + "<q:GetQuotedDaysNDTO><q:Data_Type>Quoted_Days</q:Data_Type><q:Data_Value>60</q:Data_Value></q:GetQuotedDaysNDTO></arrGetQuotedDaysNDTO>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("DB_Insert_MissingCurrency_In_RateSet_RateMoneyResult>true<", body);
            string sql = _b.SqlOutput;
            Assert.Contains("@RMY_Entity_ID=1 @RMY_Entity_Name=MAIN @CurrencyID=3 @MoneyMaturity=30 @CurrencyMnemonic=EUR", sql);
            Assert.Contains("@RMY_Entity_ID=1 @RMY_Entity_Name=MAIN @CurrencyID=3 @MoneyMaturity=60 @CurrencyMnemonic=EUR", sql);
        }

        [Fact]
        public void SaveYieldSpreadMaturityBR_SetsTheLoanRateOfTheKnownMaturity()
        {
            _b.Rows("GETDATE", "D:datetime", "2026-04-01 10:00:00");
            // One EUR row with MoneyID 6, which the update binds as @moneyID.
            _b.Rows("Rateset_RatesMoney", "MoneyID:int,CurrencyMnemonic", "6,EUR");

            // MoneyMaturity 2.5 is written as LoanRate for soft maturity 30.
            var (status, body) = Call("SaveYieldSpred_MaturityBR", "<ratesDTO xmlns:g=\"http://PelroRio/DataContracts/10/Feb/2016/getrateSetRateMoneyDTO/\"><g:getrateSetRateMoneyDTO>"
                + "<g:CurrencyMnemonic>EUR</g:CurrencyMnemonic><g:MoneyMaturity>2.5</g:MoneyMaturity><g:Soft_Maturity>30</g:Soft_Maturity></g:getrateSetRateMoneyDTO></ratesDTO>"
                + "<strEntity>MAIN</strEntity><intEntityID>1</intEntityID>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("Succeed", body);
            string sql = _b.SqlOutput;
            Assert.Contains("Set LoanRate = @strMoneyMaturity", sql);
            Assert.Contains("@strCcy=EUR @strSoft_Maturity=30 @strMoneyMaturity=2.5 @moneyID=6", sql);
        }

        /// <summary>Each maturity sent is written in the one transaction, committed after the last.</summary>
        [Fact]
        public void SaveYieldSpreadMaturityBR_CommitsEveryMaturityAfterTheLastWrite()
        {
            _b.Rows("GETDATE", "D:datetime", "2026-04-01 10:00:00");
            _b.Rows("Rateset_RatesMoney", "MoneyID:int,CurrencyMnemonic", "6,EUR");
            // One DTO per maturity; the currency is always EUR.
            string Dto(string soft, string rate) => "<g:getrateSetRateMoneyDTO><g:CurrencyMnemonic>EUR</g:CurrencyMnemonic><g:MoneyMaturity>" + rate + "</g:MoneyMaturity><g:Soft_Maturity>"
                + soft + "</g:Soft_Maturity></g:getrateSetRateMoneyDTO>";

            var (status, body) = Call("SaveYieldSpred_MaturityBR", "<ratesDTO xmlns:g=\"http://PelroRio/DataContracts/10/Feb/2016/getrateSetRateMoneyDTO/\">" + Dto("30", "2.5") + Dto("60", "2.75")
                + "</ratesDTO><strEntity>MAIN</strEntity><intEntityID>1</intEntityID>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("Succeed", body);
            // No COMMIT may come between BEGIN and the first write, or between the two writes, and
            // one COMMIT must follow the second.
            Assert.Matches(@"BEGIN TRANSACTION((?!COMMIT TRANSACTION)[\s\S])*@strSoft_Maturity=30 @strMoneyMaturity=2.5 @moneyID=6((?!COMMIT TRANSACTION)[\s\S])*@strSoft_Maturity=60 @strMoneyMaturity=2.75 @moneyID=6[\s\S]*COMMIT TRANSACTION", _b.SqlOutput);
        }
            [Fact]
        public void UpdateAssetDefDetails_UpdatesTheAssetOfTheIdAndCode()
        {
            // The members carry no QuotedAgainst, so it is bound empty (@QuotedAgainst= ).
            var (status, body) = Call("UpdateAssetDefDeatis_AssetDef", "<IUdt_AssetDef " + Dc + ">" + Dcm("DCAssetDef_Temp_EQC", "BuddyCurrency=USD", "Code=EUR",
                "DecimalAmount=2", "DecimalRate=4", "GCC=N", "ID=5", "LongName=Euro", "Misc1=LB", "TypeMarket=FX") + "</IUdt_AssetDef>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("UpdateAssetDefDeatis_AssetDefResult>true<", body);
            string sql = _b.SqlOutput;
            Assert.Contains("UPDATE PelroRioDefinition..AssetDef", sql);
            Assert.Contains("WHERE  ID=@ID AND Code=@Code @LongName=Euro @QuotedAgainst= @DecimalAmount=2 @DecimalRate=4", sql);
            Assert.Contains("@ID=5 @Code=EUR", sql);
        }

        [Fact]
        public void InsertUpdateSpotRates_FundAndCollateral_UpdateTheSpotRateAndBidAskOfThePair()
        {
            _b.Rows("GETDATE", "D:datetime", "2026-04-01 10:00:00");
            _b.Rows("COLUMNPROPERTY", "IsIdentity:int", "1");
            // Spot rate row 4 and bid/ask row 9 both belong to EUR - USD, so both calls update.
            _b.Rows("RatesSpotRates", "SpotRateId:int,CurrencyPairMnemonic", "4,EUR - USD");
            _b.Rows("RatesSpotBidAsk", "ID:int,PairCode", "9,EUR - USD");
            // One DCSpotRatesReq with open 1.3, new 1.2, bid 1.15 and ask 1.25.
            string Args() => "<OA_udfSpotRate " + Dc + ">" + Dcm("DCSpotRatesReq", "CurrencyPairMnemonic=EUR - USD", "LastRate=1.1", "NewRate=1.2", "OpenRate=1.3",
                "PervDiff=0.1", "SpotAskQuote=1.25", "SpotBidQuote=1.15") + "</OA_udfSpotRate><intCount>0</intCount><strRatesetName>R</strRatesetName><strEntityID>1</strEntityID>"
                + "<strUserID>ops</strUserID><strUseAdditionalColumnsInRealTimeSpotRate>N</strUseAdditionalColumnsInRealTimeSpotRate><StrCurrentHostIPAddress>x</StrCurrentHostIPAddress>";

            var (status, fund) = Call("InsertUpdateSpotRatesDetails_Fund", Args());
            var (_, collateral) = Call("InsertUpdateSpotRatesDetails_Collateral", Args());

            Assert.True(200 == (int)status, fund);
            Assert.Contains("InsertUpdateSpotRatesDetails_FundResult>true<", fund);
            Assert.Contains("InsertUpdateSpotRatesDetails_CollateralResult>true<", collateral);
            string sql = _b.SqlOutput;
            Assert.Contains("SET CurrencySpotRate = 1.3, CurrencyDate = '01-Apr-2026'", sql);
            // Across the two calls, the SQL writes both 1.3 and 1.2 in as CurrencySpotRate with
            // the seeded GETDATE date, and the bid quote 1.15 into the bid/ask row by pair code.
            Assert.Contains("SET CurrencySpotRate = 1.2, CurrencyDate = '01-Apr-2026'", sql);
            Assert.Contains("Set SpotBidQuote = 1.15", sql);
            Assert.Contains("WHERE PairCode =@CurrencyPairMnemonic", sql);
        }
            [Fact]
        public void UpdateCrossDefDetails_UpdatesTheCrossOfTheIdAndCode()
        {
            // DecimalAmount is not sent, so it is bound as 0.
            var (status, body) = Call("UpdateCrossDefDeatis_CrossDef", "<IUdt_CrossDef " + Dc + ">" + Dcm("DCPairCrossesReq", "AssetOrder=Standard", "Code=EURUSD",
                "DecimalRate=5", "ID=7", "LongName=Euro Dollar") + "</IUdt_CrossDef>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("UpdateCrossDefDeatis_CrossDefResult>true<", body);
            string sql = _b.SqlOutput;
            Assert.Contains("UPDATE PelroRioDefinition..CrossDef", sql);
            Assert.Contains("WHERE  ID=@ID AND Code=@Code @LongName=Euro Dollar @DecimalAmount=0 @DecimalRate=5", sql);
            Assert.Contains("@ID=7 @Code=EURUSD @AssetOrder=Standard", sql);
        }
            [Fact]
        public void ReadUsdNonUsdFixingRates_ReadsTheFixingsOfTheActiveStandardPairsOfTheAssetType()
        {
            // CrossDef is listed as a user table, with one fixing row for EURUSD.
            _b.Rows("sysobjects", "name,xtype", "CrossDef,U");
            _b.Rows("RatesFixingSpotRates", "Code,DecimalRate,CurrencySpotRate", "EURUSD,4,1.1");

            // USD-based with the pair filter usd: the filter is bound wrapped as %usd%, and the
            // asset type as FX.
            var (status, body) = Call("Read_USD_NUSDFixingRate_Data", "<strAllowMultipleOptionCut>N</strAllowMultipleOptionCut><IO_udtFixingSpotRate></IO_udtFixingSpotRate>"
                + "<I_strAsset_Type>FX</I_strAsset_Type><I_blnUSDBased>true</I_blnUSDBased><I_strPair_Like>usd</I_strPair_Like>"
                + "<strUpdate_CutOff_Time_From_Fixing_Rate_Setup_Screen>N</strUpdate_CutOff_Time_From_Fixing_Rate_Setup_Screen><l_PriceProvider>0</l_PriceProvider>"
                + "<I_strOCL></I_strOCL><strShowPriceProvider>N</strShowPriceProvider><p_blnIs_PriceProvider_ID_Exists>false</p_blnIs_PriceProvider_ID_Exists>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("Code>EURUSD<", body);
            Assert.Contains("CurrencySpotRate>1.1<", body);
            string sql = _b.SqlOutput;
            Assert.Contains("Right Outer Join PelroRioDefinition..CrossDef CD", sql);
            Assert.Contains("AND UPPER(CD.TypeAsset) = @I_strAsset_Type  AND UPPER(CD.Code) Like @I_strPair_Like", sql);
            Assert.Contains("@I_strAsset_Type=FX @I_strPair_Like=%usd%", sql);
        }
            [Fact]
        public void SaveFixingSpotRates_UsdAndNonUsd_UpdateTheFixingOfAKnownPair()
        {
            // Fixing_Rates_History is listed, and IsIdentity is 0. CrossDef maps EURUSD to value
            // 3, and the fixing row with SpotRateId 8 makes EURUSD a known pair, so both calls
            // update.
            _b.Rows("sysobjects", "name,xtype", "Fixing_Rates_History,U");
            _b.Rows("COLUMNPROPERTY", "IsIdentity:int", "0");
            _b.Rows("CrossDef", "Value:int,Code", "3,EURUSD");
            _b.Rows("RatesFixingSpotRates", "CurrencyPairMnemonic,SpotRateId:int", "EURUSD,8");
            // Shared by both calls: one DCFixingSpotRate plus the option cut location. Each
            // operation then adds its own flags, named differently (l_PP_ID and l_PP_Id).
            string rate = "<IA_udtFixingSpotRate " + Dc + ">" + Dcm("DCFixingSpotRate", "CurrencyDateTime=2026-04-01 10:00:00", "CurrencyPairMnemonic=EURUSD",
                "CurrencySpotRate=1.1234", "DecimalRate=4") + "</IA_udtFixingSpotRate><I_strOCL>TKY</I_strOCL>";

            var (status, usd) = Call("DB_Save_FSR_Data", rate + "<l_PP_ID>0</l_PP_ID><I_strAllowUserToSaveFixingDate>N</I_strAllowUserToSaveFixingDate>"
                + "<strAllowMultipleOptionCut>N</strAllowMultipleOptionCut><strEnableAuditTrailFunctionalityForRatesImport>N</strEnableAuditTrailFunctionalityForRatesImport>"
                + "<StrUserID>ops</StrUserID><Global_Server_Date>2026-04-01</Global_Server_Date><strUpdate_CutOff_Time_From_Fixing_Rate_Setup_Screen>N</strUpdate_CutOff_Time_From_Fixing_Rate_Setup_Screen>"
                + "<StrCurrentHostIPAddress>x</StrCurrentHostIPAddress><AllowFixingRateUpdateInIndexTables>N</AllowFixingRateUpdateInIndexTables>"
                + "<strShowPriceProvider>N</strShowPriceProvider><p_blnIs_PriceProvider_ID_Exists>false</p_blnIs_PriceProvider_ID_Exists>");
            var (_, nonUsd) = Call("Save_FSRData", rate + "<l_PP_Id>0</l_PP_Id><I_AllowUserToSaveFixingDate>N</I_AllowUserToSaveFixingDate>"
                + "<strAllowMultipleOptionCut>N</strAllowMultipleOptionCut><strEnableAuditTrailFunctionalityForRatesImport>N</strEnableAuditTrailFunctionalityForRatesImport>"
                + "<StrUserID>ops</StrUserID><StrCurrentHostIPAddress>x</StrCurrentHostIPAddress><AllowFixingRateUpdateInIndexTables>N</AllowFixingRateUpdateInIndexTables>"
                + "<strUpdate_CutOff_Time_From_Fixing_Rate_Setup_Screen>N</strUpdate_CutOff_Time_From_Fixing_Rate_Setup_Screen><strBusinessDate>2026-04-01</strBusinessDate>"
                + "<Global_Server_Date>2026-04-01</Global_Server_Date><strShowPriceProvider>N</strShowPriceProvider><p_blnIs_PriceProvider_ID_Exists>false</p_blnIs_PriceProvider_ID_Exists>");

            Assert.True(200 == (int)status, usd);
            Assert.Contains("DB_Save_FSR_DataResult>true<", usd);
            Assert.Contains("Save_FSRDataResult>true<", nonUsd);
            string sql = _b.SqlOutput;
            Assert.Contains("UPDATE PelroRioRates..RatesFixingSpotRates", sql);
            Assert.Contains("@CurrencySpotRate=1.1234", sql);
        }

        [Fact]
        public void SaveFixingSpotRatesNonUsd_InsertsANewPairUnderTheNextSpotRateId()
        {
            _b.Rows("sysobjects", "name,xtype", "Fixing_Rates_History,U");
            _b.Rows("COLUMNPROPERTY", "IsIdentity:int", "0");
            // EUR - GBP has no fixing row (the seeded one is GBP - USD), so it is inserted under
            // MAXVAL 8 + 1 = 9 with the CrossDef value 3.
            _b.Rows("CrossDef", "Value:int,Code", "3,EUR - GBP");
            _b.Rows("RatesFixingSpotRates", "MAXVAL:int,CurrencyPairMnemonic", "8,GBP - USD");

            var (status, body) = Call("Save_FSRData", "<IA_udtFixingSpotRate " + Dc + ">" + Dcm("DCFixingSpotRate", "CurrencyDateTime=2026-04-01 10:00:00",
                "CurrencyPairMnemonic=EUR - GBP", "CurrencySpotRate=0.85", "DecimalRate=4") + "</IA_udtFixingSpotRate><I_strOCL>TKY</I_strOCL><l_PP_Id>0</l_PP_Id>"
                + "<I_AllowUserToSaveFixingDate>N</I_AllowUserToSaveFixingDate><strAllowMultipleOptionCut>N</strAllowMultipleOptionCut>"
                + "<strEnableAuditTrailFunctionalityForRatesImport>N</strEnableAuditTrailFunctionalityForRatesImport><StrUserID>ops</StrUserID><StrCurrentHostIPAddress>x</StrCurrentHostIPAddress>"
                + "<AllowFixingRateUpdateInIndexTables>N</AllowFixingRateUpdateInIndexTables><strUpdate_CutOff_Time_From_Fixing_Rate_Setup_Screen>N</strUpdate_CutOff_Time_From_Fixing_Rate_Setup_Screen>"
                + "<strBusinessDate>2026-04-01</strBusinessDate><Global_Server_Date>2026-04-01</Global_Server_Date><strShowPriceProvider>N</strShowPriceProvider>"
                + "<p_blnIs_PriceProvider_ID_Exists>false</p_blnIs_PriceProvider_ID_Exists>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("Save_FSRDataResult>true<", body);
            Assert.Contains("INSERT INTO PelroRioRates..RatesFixingSpotRates", _b.SqlOutput);
            Assert.Contains("Values(9,3,@CurrencySpotRate", _b.SqlOutput);
        }

        /// <summary>The rates of two known pairs are updated in the one transaction, committed after the last.</summary>
        [Fact]
        public void SaveFixingSpotRatesNonUsd_CommitsTheRatesAfterTheLastWrite()
        {
            _b.Rows("sysobjects", "name,xtype", "Fixing_Rates_History,U");
            _b.Rows("COLUMNPROPERTY", "IsIdentity:int", "0");
            // Both pairs are known, with ids 8 and 9, so both are updated.
            _b.Rows("RatesFixingSpotRates", "CurrencyPairMnemonic,SpotRateId:int", "EURUSD,8", "GBPUSD,9");

            var (status, body) = Call("Save_FSRData", "<IA_udtFixingSpotRate " + Dc + ">" + Dcm("DCFixingSpotRate", "CurrencyDateTime=2026-04-01 10:00:00", "CurrencyPairMnemonic=EURUSD",
                "CurrencySpotRate=1.1234", "DecimalRate=4") + Dcm("DCFixingSpotRate", "CurrencyDateTime=2026-04-01 10:00:00", "CurrencyPairMnemonic=GBPUSD", "CurrencySpotRate=1.2345",
                "DecimalRate=4") + "</IA_udtFixingSpotRate><I_strOCL>TKY</I_strOCL><l_PP_Id>0</l_PP_Id><I_AllowUserToSaveFixingDate>N</I_AllowUserToSaveFixingDate>"
                + "<strAllowMultipleOptionCut>N</strAllowMultipleOptionCut><strEnableAuditTrailFunctionalityForRatesImport>N</strEnableAuditTrailFunctionalityForRatesImport>"
                + "<StrUserID>ops</StrUserID><StrCurrentHostIPAddress>x</StrCurrentHostIPAddress><AllowFixingRateUpdateInIndexTables>N</AllowFixingRateUpdateInIndexTables>"
                + "<strUpdate_CutOff_Time_From_Fixing_Rate_Setup_Screen>N</strUpdate_CutOff_Time_From_Fixing_Rate_Setup_Screen><strBusinessDate>2026-04-01</strBusinessDate>"
                + "<Global_Server_Date>2026-04-01</Global_Server_Date><strShowPriceProvider>N</strShowPriceProvider><p_blnIs_PriceProvider_ID_Exists>false</p_blnIs_PriceProvider_ID_Exists>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("Save_FSRDataResult>true<", body);
            // The [^\n]*\n after the second rate makes the COMMIT come on a later line than the
            // second write.
            Assert.Matches(@"BEGIN TRANSACTION((?!COMMIT TRANSACTION)[\s\S])*@CurrencySpotRate=1.1234((?!COMMIT TRANSACTION)[\s\S])*@CurrencySpotRate=1.2345[^\n]*\n[\s\S]*COMMIT TRANSACTION", _b.SqlOutput);
        }

        [Fact]
        public void ReadFixingRates_MultipleCuts_JoinTheCutRatesAndListPairsWithoutUsd()
        {
            // CrossDef is listed. The multiple cut flag Y and a non-USD basis select the join and
            // filter asserted below.
            _b.Rows("sysobjects", "name,xtype", "CrossDef,U");

            var (status, body) = Call("Read_FixingRate_Data", "<strAllowMultipleOptionCut>Y</strAllowMultipleOptionCut><IO_udtFixingSpotRate></IO_udtFixingSpotRate>"
                + "<I_strAsset_Type>FX</I_strAsset_Type><I_blnUSDBased>false</I_blnUSDBased><I_strPair_Like></I_strPair_Like>"
                + "<strUpdate_CutOff_Time_From_Fixing_Rate_Setup_Screen>N</strUpdate_CutOff_Time_From_Fixing_Rate_Setup_Screen><l_PriceProvider>0</l_PriceProvider>"
                + "<I_strOCL>TKY</I_strOCL><strShowPriceProvider>N</strShowPriceProvider><p_blnIs_PriceProvider_ID_Exists>false</p_blnIs_PriceProvider_ID_Exists>");

            Assert.True(200 == (int)status, body);
            string sql = _b.SqlOutput;
            Assert.Contains("Left join PelroRioRates..Fixing_Rates_By_Cut R ", sql);
            Assert.Contains("AND (UPPER(CD.Asset1) NOT IN ('USD') AND UPPER(CD.Asset2) NOT IN ('USD'))", sql);
        }

        [Fact]
        public void InsertUpdateDcdCurrencyPair_UpdatesOnlyThePairThatStands()
        {
            // USD/SGD exists and MAXVAL is 3. Sent with id 0, the pair is updated by deposit and
            // alternate currency, and the next id 4 is still bound.
            _b.Rows("CurrencyPair", "MAXVAL:int,CurrencyDeposit,CurrencyAlternate", "3,USD,SGD");

            var (status, body) = Call("DB_InsertUpdate_DCD_CurrencyPair", "<strCurrencyPairId>0</strCurrencyPairId><strCurrencyDeposit>USD</strCurrencyDeposit>"
                + "<strCurrencyAlternate>SGD</strCurrencyAlternate><strCurrencyPairActivationFlag>0</strCurrencyPairActivationFlag>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("DB_InsertUpdate_DCD_CurrencyPairResult>true<", body);
            Assert.Contains("WHERE CurrencyDeposit = @strCurrencyDeposit AND CurrencyAlternate = @strCurrencyAlternate @strNextID= 4 @strCurrencyDeposit=USD", _b.SqlOutput);
        }
            [Fact]
        public void InsertUpdateAssetDefDetails_InsertsTheNewAssetWithAndWithoutCollateral()
        {
            // IsIdentity 1, so the asset is inserted without a computed id.
            _b.Rows("COLUMNPROPERTY", "IsIdentity:int", "1");
            // Dcm with null: IUdt_AssetDef is itself the data contract element, so its members
            // follow it directly.
            string asset = "<IUdt_AssetDef " + Dc + ">" + Dcm(null, "BuddyCurrency=USD", "Code=EUR", "DecimalAmount=2", "DecimalRate=4", "Delisted=N", "GCC=N", "LongName=Euro",
                "NDF=N", "RateInterpolationBasis=L", "TypeAsset=FX", "TypeMarket=FX") + "</IUdt_AssetDef>";

            var (status, plain) = Call("InsertUpdateAssetDefDeatis_AssetDef", "<AssetDef_ShowAdditionalFieldsforSI>N</AssetDef_ShowAdditionalFieldsforSI>"
                + "<ShowExtraFieldforChineasesupport>N</ShowExtraFieldforChineasesupport><strUseNDFField>N</strUseNDFField><I_InsertUpdateType>I</I_InsertUpdateType>" + asset + "<userID>ops</userID>");
            // The collateral variant adds a server date and a lending ratio flag, and also writes
            // Coll_Security_Master.
            var (_, collateral) = Call("InsertUpdateAssetDefDetails_Collateral_AssetDef", "<ShowExtraFieldforChineasesupport>N</ShowExtraFieldforChineasesupport>"
                + "<strUseNDFField>N</strUseNDFField><I_InsertUpdateType>I</I_InsertUpdateType>" + asset + "<Global_Server_Date>2026-04-01</Global_Server_Date>"
                + "<userID>ops</userID><strLendingRatioYN_VALBETRO>N</strLendingRatioYN_VALBETRO>");

            Assert.True(200 == (int)status, plain);
            Assert.Contains("InsertUpdateAssetDefDeatis_AssetDefResult>true<", plain);
            Assert.Contains("InsertUpdateAssetDefDetails_Collateral_AssetDefResult>true<", collateral);
            string sql = _b.SqlOutput;
            Assert.Contains("INSERT INTO PelroRioDefinition..AssetDef", sql);
            Assert.Contains("@Code=EUR", sql);
            Assert.Contains("INSERT INTO PelroRioCollateral..Coll_Security_Master", sql);
        }

        /// <summary>A long name and remark with an apostrophe are inserted as given (as the update binds them), with and without collateral.</summary>
        [Fact]
        public void InsertUpdateAssetDefDetails_InsertsAnApostropheOfTheNameAndRemarkAsGiven()
        {
            _b.Rows("COLUMNPROPERTY", "IsIdentity:int", "1");
            string asset = "<IUdt_AssetDef " + Dc + ">" + Dcm(null, "BuddyCurrency=USD", "Code=EUR", "DecimalAmount=2", "DecimalRate=4", "Delisted=N", "GCC=N", "LongName=Bank's Euro",
                "NDF=N", "RateInterpolationBasis=L", "Remark=Don't", "TypeAsset=FX", "TypeMarket=FX") + "</IUdt_AssetDef>";

            var (status, plain) = Call("InsertUpdateAssetDefDeatis_AssetDef", "<AssetDef_ShowAdditionalFieldsforSI>N</AssetDef_ShowAdditionalFieldsforSI>"
                + "<ShowExtraFieldforChineasesupport>N</ShowExtraFieldforChineasesupport><strUseNDFField>N</strUseNDFField><I_InsertUpdateType>I</I_InsertUpdateType>" + asset + "<userID>ops</userID>");
            var (_, collateral) = Call("InsertUpdateAssetDefDetails_Collateral_AssetDef", "<ShowExtraFieldforChineasesupport>N</ShowExtraFieldforChineasesupport>"
                + "<strUseNDFField>N</strUseNDFField><I_InsertUpdateType>I</I_InsertUpdateType>" + asset + "<Global_Server_Date>2026-04-01</Global_Server_Date>"
                + "<userID>ops</userID><strLendingRatioYN_VALBETRO>N</strLendingRatioYN_VALBETRO>");

            Assert.True(200 == (int)status, plain);
            Assert.Contains("InsertUpdateAssetDefDeatis_AssetDefResult>true<", plain);
            Assert.Contains("InsertUpdateAssetDefDetails_Collateral_AssetDefResult>true<", collateral);
            string sql = _b.SqlOutput;
            Assert.Contains("@LongName=Bank's Euro", sql);
            Assert.Contains("@Remark=Don't", sql);
            // Neither value may appear with a doubled apostrophe, which rules out quoting them
            // into the SQL text.
            Assert.DoesNotContain("Bank''s", sql);
            Assert.DoesNotContain("Don''t", sql);
        }

        [Fact]
        public void InsertUpdatePairCrossesEQC_UpdatesTheCrossOfTheIdAndCode()
        {
            // Update type U with lngCDId 7, and the CrossDef member carries ID 7 too; the update
            // matches on ID.
            var (status, body) = Call("InsertUpdate_PairCrosses_EQC", "<strFXBOS_ShowAdditional_Fields_For_EQ_AssetType>N</strFXBOS_ShowAdditional_Fields_For_EQ_AssetType>"
                + "<strCaptureExternalOptionPositionSystemStaticField1>N</strCaptureExternalOptionPositionSystemStaticField1><strShowCutOffTimeOnCrodssDef>N</strShowCutOffTimeOnCrodssDef>"
                + "<strUsePairLevelDeltaHedgeSpotSpread>N</strUsePairLevelDeltaHedgeSpotSpread><strCaptureExternalCodeForYearBasis>N</strCaptureExternalCodeForYearBasis>"
                + "<I_InsertUpdateType>U</I_InsertUpdateType><IUdt_CrossDef " + Dc + ">" + Dcm(null, "Code=EURUSD", "ID=7", "LongName=Euro Dollar", "TypeAsset=FX", "TypeMarket=FX")
                + "</IUdt_CrossDef><lngCDId>7</lngCDId><UseSpotTwoWayQuote>N</UseSpotTwoWayQuote><strUseNDFField>N</strUseNDFField>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("InsertUpdate_PairCrosses_EQCResult>true<", body);
            string sql = _b.SqlOutput;
            Assert.Contains("UPDATE PelroRioDefinition..CrossDef", sql);
            Assert.Contains(" WHERE ID = @ID", sql);
            Assert.Contains("@ID=7 @Code=EURUSD @LongName=Euro Dollar", sql);
        }
            /// <summary>
        /// The workbook imports write the upload into the entity's DOCGEN_TEMP_PATH folder, then stop: no OLE DB provider is named
        /// here (nor can Mono read a workbook through one). A name that leaves the folder is refused before anything is written.
        /// </summary>
        [Theory]
        [InlineData("GenerateFilesFromByteUSD")]
        [InlineData("GenerateFilesFromByteNonUSD")]
        [InlineData("GenerateFilesFromByteHolidayImp")]
        public void GenerateFilesFromByte_WritesTheUploadThenStopsWithoutAnOleDbProvider(string operation)
        {
            // One folder per operation under the fixture's data folder, registered through
            // Settings as DOCGEN_TEMP_PATH for entity 31, the ientity sent.
            string folder = System.IO.Path.Combine(_b.DataFolder, "upload001" + operation);
            System.IO.Directory.CreateDirectory(folder);
            _b.Settings("DOCGEN_TEMP_PATH," + folder + ",31,");

            // Both calls are expected to answer 500; this first one still writes the payload under
            // the name sent with .xlsx added.
            var (status, _) = Call(operation, "<ientity>31</ientity><FileData>AQID</FileData><name>fix</name>");
            var (escaped, _) = Call(operation, "<ientity>31</ientity><FileData>AQID</FileData><name>../escape001</name>");

            Assert.Equal(500, (int)status);
            // The file must hold exactly the three bytes the assertion lists.
            Assert.Equal(new byte[] { 1, 2, 3 }, System.IO.File.ReadAllBytes(System.IO.Path.Combine(folder, "fix.xlsx")));
            Assert.Equal(500, (int)escaped);
            Assert.False(System.IO.File.Exists(System.IO.Path.Combine(_b.DataFolder, "escape001.xlsx")));
        }

        // The INTMAP FTP template's file is fetched from the server into the template's local folder, whose path the answer
        // carries; a file that the server lacks fails the transfer and answers null.
        [Fact]
        public void Get_ImportFilePath_FetchesTheTemplatesFileByFtpAndAnswersItsLocalPath()
        {
            // Put writes the remote file straight into the server's folder on this machine, after
            // a TCP check, and answers its path.
            string local = Path.Combine(_b.DataFolder, "ftp001"), remote = FtpServer.Put("in001", "rates001.csv", "EURUSD,1.1");
            Directory.CreateDirectory(local);
            // The template row names the FTP channel, the server, the encrypted password, the
            // remote folder and file, and the local folder and file.
            _b.Rows("TELVODEX_Template_master", FtpServer.Template("in001", "rates001.csv", local, "import001.csv"));

            var (status, body) = Call("Get_ImportFilePath", FtpServer.ImportFilePathBody(Dc));

            Assert.True(200 == (int)status, body);
            // The answer joins the local folder and file with a backslash, whatever the platform's
            // separator.
            Assert.Contains("strImportFilePath>" + local + "\\import001.csv<", body);
            Assert.Equal("EURUSD,1.1", File.ReadAllText(Path.Combine(local, "import001.csv")));
            Assert.Contains("@TELVODEX_Template_Code=RATES @FTDP_Export_Channel_ID=FTP", _b.SqlOutput);
            File.Delete(remote);
            // With the remote file deleted, the same request answers a nil result.
            Assert.Matches("Get_ImportFilePathResult[^>]* i:nil=\"true\"", Call("Get_ImportFilePath", FtpServer.ImportFilePathBody(Dc)).Body);
        }

        [Fact]
        public void InsertAuditDetailsPairCrosses_WritesTheRowWithAnEmptyIdAndTime()
        {
            // IsIdentity 0 and MAXVAL 6, so the audit row goes in under id 7, written into VALUES.
            // The id and time are sent empty.
            _b.Rows("COLUMNPROPERTY", "IsIdentity:int", "0");
            _b.Rows("AuditInsert", "MAXVAL:int", "6");

            var (status, body) = Call("InsertAuditDetails_PairCrosses", "<I_strAuditDBName>PelroRioCommon</I_strAuditDBName><Object1>CrossDef</Object1><Key>EURUSD</Key>"
                + "<strDate>01-Apr-2026</strDate><strTime>10:00</strTime><SQLStatement>x</SQLStatement><SQLStatement2></SQLStatement2>"
                + "<strP_IntAuditInsertID></strP_IntAuditInsertID><strg_SS_Time></strg_SS_Time><strUserID>ops</strUserID>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("InsertAuditDetails_PairCrossesResult>true<", body);
            Assert.Contains("VALUES (7, @strg_DB_User", _b.SqlOutput);
        }

        [Fact]
        public void InsertUpdateRatesSpotRatePairCrosses_InsertsTheNewPairUnderTheNextSpotRateId()
        {
            // MAXVAL 4, so the new pair gets SpotRateId 5.
            _b.Rows("COLUMNPROPERTY", "IsIdentity:int", "0");
            _b.Rows("RatesSpotRates", "MAXVAL:int", "4");

            var (status, body) = Call("InsertUpdate_RatesSpotRate_PairCrosses", "<I_InsertUpdateType>I</I_InsertUpdateType><mUdf_CrossDef " + Dc + ">"
                + Dcm(null, "Asset1=EUR", "Asset2=USD", "Code=EURUSD", "ID=7", "RateCurrent=1.1") + "</mUdf_CrossDef>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("InsertUpdate_RatesSpotRate_PairCrossesResult>true<", body);
            Assert.Contains("@Code=EURUSD @SpotRateId=5", _b.SqlOutput);
        }

        [Fact]
        public void UpdateRatesSetSalesSpread_InsertsTheEntitysSpreadWhenOnlyAnotherEntityHasThePair()
        {
            // Entity Main is id 1. The sales spread row for EUR - USD at maturity 30 belongs to
            // entity 2, so entity 1 gets an insert.
            _b.Rows("entity_master", "Entity_Id:int,Entity_Name", "1,Main");
            _b.Rows("CrossDef", "ID:int,Code", "4,EUR - USD");
            _b.Rows("Rateset_Salesspread", "SalesId:int,CurrencyPairMnemonic,SalesMaturity,RSS_Entity_ID", "42,EUR - USD,30,2");

            var (status, body) = Call("DB_Update_RatesSet_SalesSpread_Details", "<arrayobj " + Dc + ">" + Dcm("Update_RatesSet_OptionSpread_DetailsDTO",
                "CurrencyPairMnemonic=EUR - USD", "OptionMaturity=30", "OptionSpread=0.5", "EntityName=Main") + "</arrayobj><currentDateTime>2026-04-01T10:00:00</currentDateTime>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("DB_Update_RatesSet_SalesSpread_DetailsResult>true<", body);
            Assert.Contains("INSERT INTO PelroRioRates..Rateset_Salesspread (", _b.SqlOutput);
        }
    }

    /// <summary>The tests' FTP server, started by .ci/ftp: 127.0.0.1:2121, user backendftp, home /tmp/backend-ftp/files.</summary>
    internal static class FtpServer
    {
        /// <summary>
        /// Where the test FTP server listens, with its login. Folder is the server's home on this
        /// machine's disk, which Put writes into directly.
        /// </summary>
        public const string Host = "127.0.0.1", User = "backendftp", Password = "backendftp", Folder = "/tmp/backend-ftp/files";
        public const int Port = 2121;

        /// <summary>Writes the server's file folder/file (the folder below the user's home), answering its path; fails the test when no server answers.</summary>
        public static string Put(string folder, string file, string text)
        {
            try
            {
                // Opening and closing a TCP connection only checks that the server listens.
                // Assert.Fail throws, so nothing is written when no server answers.
                using (new TcpClient(Host, Port)) { }
            }
            catch (SocketException)
            {
                Assert.Fail("No FTP server on 127.0.0.1:2121: start it with `sudo .ci/ftp` (see README).");
            }
            // Writes through the local file system, not over FTP, so the test process needs write
            // access to the server's home.
            string path = Path.Combine(Folder, folder, file);
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllText(path, text);
            return path;
        }

        /// <summary>Makes the folder below the user's home by the server (so the user may write in it), answering its path; fails the test when no server answers.</summary>
        public static string MakeFolder(string folder)
        {
            // MKD through FtpWebRequest creates the folder as the FTP user. Any WebException, not
            // only a refused connection, fails the test.
            var mkd = (FtpWebRequest)WebRequest.Create("ftp://" + Host + ":" + Port + "/" + folder);
            mkd.Method = WebRequestMethods.Ftp.MakeDirectory;
            mkd.Credentials = new NetworkCredential(User, Password);
            try
            {
                mkd.GetResponse().Close();
            }
            catch (WebException e)
            {
                Assert.Fail("No FTP server on 127.0.0.1:2121 (" + e.Message + "): start it with `sudo .ci/ftp` (see README).");
            }
            return Path.Combine(Folder, folder);
        }

        /// <summary>The user's password encrypted with the user name as key, as INTMAP mappings and templates keep it.</summary>
        public static string Cipher()
        {
            // Encrypts Password, with User as the key, under the Other context.
            return new PELRORIO_ED_PROCESSOR(PELRORIO_CRYPARAM_FACTORY.CreateKVPairObject(User, Password, PelroRioCyptoContext.Other)).Get_Encrypted_Val(PelroRioCyptoContext.Other);
        }

        /// <summary>
        /// The header and row of an INTMAP FTP template (the columns that FinIQFTPTemplateDetails reads) fetching the server's
        /// folder/file into localFolder/localFile; the password encrypted with the user name as key, as the jobs decrypt it.
        /// </summary>
        public static string[] Template(string folder, string file, string localFolder, string localFile)
        {
            // Two strings for Rows: the header and one row. Port is joined as its number, and a
            // comma inside any value would shift the columns.
            return new[] { "FTDP_Export_Channel_ID,FTDP_Field1,FTDP_Field2,FTDP_Field3,FTDP_Field4,FTDP_Field5,FTDP_Field6,FTDP_Field7,FTDP_Field8",
                string.Join(",", "FTP", Host, User, Cipher(), Port, folder, file, localFolder, localFile) };
        }

        /// <summary>Get_ImportFilePath's request (as 001 and 225 take it, 225's log path aside): an empty Obj_Global of the data contract namespace dc and the RATES template's keys.</summary>
        public static string ImportFilePathBody(string dc)
        {
            string[] members = { "blnGUIMode", "blnDebugFlag", "strOutPutFilePath", "strTempLogFilePath", "strOutPutFileExtension", "strSourceFilePath",
                "strSourceFileExtension", "strArchiveFilePath", "strTradeDate", "strChkFileExtension", "strImportFilePath" };
            // Each bln member gets false and every other member is empty, for example
            // <a:blnGUIMode>false</a:blnGUIMode><a:strOutPutFilePath></a:strOutPutFilePath>.
            string global = string.Concat(members.Select(m => "<a:" + m + ">" + (m.StartsWith("bln") ? "false" : "") + "</a:" + m + ">"));
            // The keys that select the RATES template: product FX, event IMPORT, entity 1.
            return "<Obj_Global " + dc + ">" + global + "</Obj_Global><ProductName>FX</ProductName><TemplateName>RATES</TemplateName><strEntityID>1</strEntityID><EventName>IMPORT</EventName><LoginID>ops</LoginID>";
        }
    }
}
