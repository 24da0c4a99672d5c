using Xunit;

namespace BackEnd.Tests
{
    /// <summary>001_PelroRioServicesMarketServices: the market data services (Market, MarketHolidayImport), as the host hosts them.</summary>
    [Collection("BackEnd")]
    public class MarketServicesTests
    {
        private const string Part = "001_PelroRioServicesMarketServices";
        private const string Dc = "xmlns:a=\"http://schemas.datacontract.org/2004/07/PelroRio.Services.MarketServices.DataContract\"";
        private readonly BackEndFixture _b;

        public MarketServicesTests(BackEndFixture b)
        {
            _b = b;
        }

        private (System.Net.HttpStatusCode Status, string Body) Call(string operation, string body)
        {
            return _b.Soap(_b.Address(Part, "Market"), "IMarket", operation, body);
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
        public void Lookups_SendTheirQuery(string operation, string sql)
        {
            var (status, body) = Call(operation, "");

            Assert.True(200 == (int)status, body);
            Assert.Contains(sql, _b.SqlOutput);
        }

        [Fact]
        public void Lookups_MapTheRows()
        {
            _b.Rows("Note_Exchange", "Code", "LSE");
            _b.Rows("AssetDef", "Code,Value:int", "EUR,1");

            var (_, exchanges) = Call("GetNoteExchange_AssetDef", "");
            var (_, currencies) = Call("FillCurrency_CalenderFunctions", "");

            Assert.Contains("Code>LSE<", exchanges);
            Assert.Contains("Code>EUR<", currencies);
        }

        [Fact]
        public void FillPairDaysHoliday_ReadsThePairHolidaysOfTheDateRange()
        {
            _b.Rows("PairHolidayVolatility", "Holiday_Pair,Holiday_Type,Holiday_Date:datetime", "EURUSD,OTHER,2026-04-03 00:00:00");

            var (status, body) = Call("FillPairDaysHoliday_CalenderFunctions",
                "<strStartDate>2026-04-01</strStartDate><strEndDate>2026-04-30</strEndDate><strccy>EURUSD</strccy><strHolidayType>OTHER</strHolidayType>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("Holiday_Pair>EURUSD<", body);
            Assert.Contains("@strccy=EURUSD @strStartDate=01-Apr-2026", _b.SqlOutput);
        }

        [Fact]
        public void DeleteHoliday_DeletesThePairHolidaysOfTheTaskIds()
        {
            var (status, body) = Call("DeleteHoliday", "<ITaskId>4,5</ITaskId>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("PairHolidayVolatility WITH(ROWLOCK)", _b.SqlOutput);
            Assert.Contains("@delTaskID=4,5", _b.SqlOutput);
        }

        [Fact]
        public void RateSetMaster_ReadsOneRateSetOrAll()
        {
            _b.Rows("FX_RateSet_Master", "FXRateSet_Id,FXRateSet_Name,Min_Amount,Max_Amount", "7,GOLD,100,500");

            var (_, one) = Call("DB_Get_FX_Rateset_Master_Data", "<I_str1></I_str1><I_str2></I_str2><RSID>7</RSID>");
            var (_, all) = Call("DB_Get_FX_Rateset_Master_Data", "<I_str1></I_str1><I_str2></I_str2><RSID></RSID>");

            Assert.Contains("FXRateSet_Name>GOLD<", one);
            Assert.Contains("Max_Amount>500<", all);
            Assert.Contains("WHERE FXRateSet_Id = @RSID ORDER BY FXRateSet_Name @RSID=7", _b.SqlOutput);
        }

        [Fact]
        public void RateSetMaster_RangeChecks_TrueOnlyWhenARateSetMatches()
        {
            var (_, none) = Call("Chk_Dubli_Min_Max", "<I_strMin>100</I_strMin><I_strMax>500</I_strMax><I_RatesetID>7</I_RatesetID>");
            _b.Rows("FX_RateSet_Master", "FXRateSet_Id,CustomerType,Min_Amount,Max_Amount", "8,RETAIL,100,500");
            var (_, duplicate) = Call("Chk_Dubli_Min_Max", "<I_strMin>100</I_strMin><I_strMax>500</I_strMax><I_RatesetID>7</I_RatesetID>");
            var (_, overlap) = Call("Get_FX_Rateset_Master_Min_Max", "<I_strMin>50</I_strMin><I_strMax>150</I_strMax><I_CustSegType>RETAIL</I_CustSegType>");

            Assert.Contains("Chk_Dubli_Min_MaxResult>false<", none);
            Assert.Contains("Chk_Dubli_Min_MaxResult>true<", duplicate);
            Assert.Contains("Get_FX_Rateset_Master_Min_MaxResult>true<", overlap);
            Assert.Contains("FXRateSet_Id <> @Other", _b.SqlOutput);
            Assert.Contains("@Other=RETAIL", _b.SqlOutput);
        }

        [Fact]
        public void RateSetMaster_SaveInsertsANewRateSetAndUpdatesAnExistingOne_DeleteDeletes()
        {
            string Set(string id, string name) => "<a:DCRateSetMaster><a:FXMAX>900</a:FXMAX><a:FXMIN>10</a:FXMIN><a:FXRateSet_Id>" + id
                + "</a:FXRateSet_Id><a:FXRateSet_Name>" + name + "</a:FXRateSet_Name></a:DCRateSetMaster>";

            var (status, body) = Call("DB_Save_FX_Rateset_Master", "<I_UdtFX_Rateset_Master " + Dc + ">" + Set("", "SILVER") + Set("9", "GOLD")
                + "</I_UdtFX_Rateset_Master><strUserID>ops</strUserID><StrCurrentHostIPAddress>127.0.0.1</StrCurrentHostIPAddress>");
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
            var (status, body) = _b.Soap(_b.Address(Part, "MarketHolidayImport"), "IMarketHolidayImport", "Delete_HolidayCalender_ImportDataFromExcel_By_SP",
                "<_oDB_SelectIDHolidayCalender " + Dc + "><a:DCSelectIDHolidayCalender><a:ID>31</a:ID></a:DCSelectIDHolidayCalender></_oDB_SelectIDHolidayCalender>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("USP_Insert_Delete_HolidayCalendar", _b.SqlOutput);
            Assert.Contains("31", _b.SqlOutput.Substring(_b.SqlOutput.IndexOf("USP_Insert_Delete_HolidayCalendar")));
        }
    }
}
