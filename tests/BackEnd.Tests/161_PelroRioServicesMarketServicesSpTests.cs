using Xunit;

namespace BackEnd.Tests
{
    /// <summary>161_PelroRioServicesMarketServicesSp: the market spread engine service (MarketSpreadEngine), as the host hosts it.</summary>
    [Collection("BackEnd")]
    public class MarketServicesSpTests
    {
        private const string Se = "xmlns:a=\"http://schemas.datacontract.org/2004/07/PelroRio.Services.MarketServices.SpreadEngine.DataContract\"";
        private readonly BackEndFixture _b;

        public MarketServicesSpTests(BackEndFixture b)
        {
            _b = b;
        }

        private (System.Net.HttpStatusCode Status, string Body) Call(string operation, string body)
        {
            return _b.Soap(_b.Address("161_PelroRioServicesMarketServicesSp", "MarketSpreadEngine"), "IMarketSpreadEngine", operation, body);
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
        public void Lookups_SendTheirQuery(string operation, string sql)
        {
            var (status, body) = Call(operation, "");

            Assert.True(200 == (int)status, body);
            Assert.Contains(sql, _b.SqlOutput);
        }

        [Fact]
        public void GetSpecialRates_MapsTheRatesBoardRows()
        {
            _b.Rows("RatesBoardRates", "CurrencyPairMnemonic,RBR_Bid:float,RBR_Ask:float,RBR_Bid_2:float,RBR_Ask_2:float,RBR_Bid_Spread:float,RBR_Id:int,RBR_Updated_At:datetime",
                "EURUSD,0.0002,0.0004,0.0003,0.0001,0.0005,7,2026-01-02 10:00:00");

            var (_, body) = Call("GetSpecialRates", "");

            Assert.Contains("CurrencyPairMnemonic>EURUSD<", body);
            Assert.Contains("RBR_Bid_Spread>0.0005<", body);
            Assert.Contains("RBR_Id>7<", body);
            Assert.Contains("RBR_Updated_At>2026-01-02T10:00:00<", body);
        }

        [Fact]
        public void VerifySpecialRates_WritesEachPairsLegs()
        {
            var (_, body) = Call("VerifySpecialRates", "<specialrates xmlns:a=\"http://schemas.datacontract.org/2004/07/PelroRio.Services.MarketData.SpreadEngine.DataContract\">"
                + "<a:SpecialRatesDTO><a:CurrencyPairMnemonic>EURUSD</a:CurrencyPairMnemonic><a:RBR_Ask>0.0004</a:RBR_Ask><a:RBR_Bid>0.0002</a:RBR_Bid>"
                + "<a:RBR_Updated_By>ops</a:RBR_Updated_By></a:SpecialRatesDTO></specialrates>");

            Assert.Contains(">true<", body);
            Assert.Contains("update PelroRioRates..RatesBoardRates", _b.SqlOutput);
            Assert.Contains("@CurrencyPairMnemonic=EURUSD @RBR_Bid=0.0002 @RBR_Ask=0.0004", _b.SqlOutput);
        }

        [Fact]
        public void DecimalRatePlaces_AndCrossDetails_MapTheCrossDefRows()
        {
            _b.Rows("CrossDef", "Code,DecimalRate:int,PointShift", "EURUSD,4,2");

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
            string row = "<SpecialSwapSetup " + Se + "><a:Ask_Points>12</a:Ask_Points><a:Bid_Points>10</a:Bid_Points><a:Ccy_Pair>EURUSD</a:Ccy_Pair>"
                + "<a:SwapPointDate>2026-03-31</a:SwapPointDate></SpecialSwapSetup>";

            var (_, inserted) = Call("Insert_UpdateSpecialSwapSetupDetail", row);
            Assert.Contains(">true<", inserted);
            Assert.Contains("insert into PelroRioRates..SpecialDateSwapPoints", _b.SqlOutput);

            _b.Rows("SpecialDateSwapPoints", "Ccy_Pair,SwapPointDate", "EURUSD,2026-03-31");
            var (_, updated) = Call("Insert_UpdateSpecialSwapSetupDetail", row);
            Assert.Contains(">true<", updated);
            Assert.Contains("update PelroRioRates..SpecialDateSwapPoints set Bid_Points = @Bid_Points", _b.SqlOutput);
        }

        [Fact]
        public void Segments_PairsStreamingTimeAndSave()
        {
            _b.Rows("Segment_Currency_pair_map", "CCy_pair", "EURUSD", "USDJPY");
            _b.Rows("SegmentSettings_RFQ", "Streaming_Time", "30");

            var (_, pairs) = Call("GetCcyPairsMappedToSegment", "<I_LoginGroup></I_LoginGroup><I_Segment>GOLD</I_Segment><I_LoginId>u1</I_LoginId>");
            var (_, time) = Call("GetSegmentsStreamingTime", "<CustomerSegment>GOLD</CustomerSegment><I_EntityId>1</I_EntityId>");
            var (_, saved) = Call("SaveCcyPairs", "<CcyPairs>,EURUSD,USDJPY</CcyPairs><LoginId>u1</LoginId><CustomerSegment>GOLD</CustomerSegment>");

            Assert.Contains("CCy_pair>USDJPY<", pairs);
            Assert.Contains("Streaming_Time>30<", time);
            Assert.Contains(">true<", saved);
            Assert.Contains("DELETE from PelroRioCommon..User_Segment_Currency_Pair_Map", _b.SqlOutput);
            Assert.Contains("@Ccy0=EURUSD @Ccy1=USDJPY", _b.SqlOutput);
        }

        [Theory]
        [InlineData("GetBidAskSpreadForIndicativeSpreadGroup", "USP_GetIndicativeSpreadGroupBidAskSpread")]
        [InlineData("DB_GetBidAskSpreadForTraderSpreadGroup", "USP_GetTraderSpreadGroupBidAskSpread")]
        public void BidAskSpreads_CallTheirGroupsProcedure(string operation, string procedure)
        {
            _b.Rows(procedure, "Bid_Spread,Ask_Spread", "0.5,0.7");

            var (_, body) = Call(operation, "<CustomerSegment>GOLD</CustomerSegment><I_EntityId>1</I_EntityId><CcyId>EURUSD</CcyId>");

            Assert.Contains("Ask_Spread>0.7<", body);
            Assert.Contains("EXEC " + procedure + " @EntityId=1 @Segment=GOLD @CcyPair=EURUSD", _b.SqlOutput);
        }

        [Fact]
        public void ChkDuplicate_TrueWhenAnotherRateSetHasTheName()
        {
            _b.Rows("FX_RateSet_Master", "FXRateSet_Id,FXRateSet_Name", "5,Gold");

            var (_, body) = Call("ChkDuplicate", "<RateSetName>Gold</RateSetName><Rate_ID>9</Rate_ID>");

            Assert.Contains(">true<", body);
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
            var (_, answer) = Call(operation, body);

            Assert.Contains(">true<", answer);
            Assert.Contains("PelroRioRates..SpecialDateSwapPoints", _b.SqlOutput);
            Assert.Contains(parameters, _b.SqlOutput);
        }

        /// <summary>With a login group the pairs are limited to the group's count (Channel_User_Division).</summary>
        [Fact]
        public void GetCcyPairsMappedToSegment_LimitsToTheLoginGroupsCount()
        {
            _b.Rows("Channel_User_Division", "CUD_Max_Pair_Count:int", "2");

            Call("GetCcyPairsMappedToSegment", "<I_LoginGroup>G1</I_LoginGroup><I_Segment>GOLD</I_Segment><I_LoginId>u1</I_LoginId>");

            Assert.Contains("@I_LoginGroup=G1", _b.SqlOutput);
            Assert.Contains("SELECT TOP (2) Currency_code", _b.SqlOutput);
        }

        [Fact]
        public void FillPairDaysHoliday_ReadsThroughTheCalendarDataLayer()
        {
            _b.Rows("PairHolidayVolatility", "Holiday_Pair,Holiday_Type,Holiday_Date:datetime", "EURUSD,OTHER,2026-04-03 00:00:00");

            var (_, body) = Call("FillPairDaysHoliday_CalenderFunctions",
                "<strStartDate>2026-04-01</strStartDate><strEndDate>2026-04-30</strEndDate><strccy>EURUSD</strccy><strHolidayType>OTHER</strHolidayType>");

            Assert.Contains("Holiday_Pair>EURUSD<", body);
        }

        /// <summary>The entity id (a number in this contract, text in the data layer) filters the rate set money rows in multi-entity mode.</summary>
        [Fact]
        public void GetCcyPair_Spreads_FiltersByTheEntity()
        {
            _b.Rows("AssetDef", "Currency,MoneyYield:float", "EUR,1.25");

            var (_, body) = Call("GetCcyPair_Spreads", "<blnSoft_Maturity_MODE>false</blnSoft_Maturity_MODE><g_EnableMultiEntity>Y</g_EnableMultiEntity>"
                + "<I_vntROS_Entity_ID>3</I_vntROS_Entity_ID><strCmdLoanRate_IS_Clicked>NO</strCmdLoanRate_IS_Clicked>");

            Assert.Contains("MoneyYield>1.25<", body);
            Assert.Contains("Rateset_RatesMoney RM", _b.SqlOutput);
            Assert.Contains("@I_vntROS_Entity_ID=3", _b.SqlOutput);
        }
    }
}
