/*
 * Exercises the ELI flexi pricer's REST operations. Each test seeds the rows that named procedures
 * or tables answer through the shared fixture, then calls operations. Reads go as GET query
 * strings and writes as POST JSON bodies. Each test then checks the response text and the SQL that
 * the fixture records in SqlOutput. Rows must be seeded before the call that reads them, and
 * SqlOutput is read only after the calls whose commands it should hold.
 */
using System.Net;
using Xunit;

namespace BackEnd.Tests
{
    /// <summary>104_PelroRioServicesELIFlexiPricer: the ELI flexi pricer service (REST/JSON), as the host hosts it.</summary>
    [Collection("BackEnd")]
    public class ELIFlexiPricerTests
    {
        /// <summary>
        /// Column list of the udtELIRFQ table. It is seeded with no rows, so the service only
        /// learns the table's columns. The tuples asserted at the end of the RFQ test list their
        /// values in this order, e.g. strike 95 appears both under ER_StrikePercentage and
        /// EP_StrikePercentage, and tenor "6M" becomes ER_TenorType MONTH with ER_Tenor 6.
        /// </summary>
        private const string Udt = "EP_RM_Margin,ER_Upfront,ER_PDD,ER_Type,ER_StrikePercentage,ER_TenorType,ER_Tenor,ER_CashCurrency,ER_Exchange,ER_UnderlyingCode,"
            + "ER_InterBankPriceSolve_YN,ER_UnderlyingCode_Type,ER_KI_Level,ER_KO_Level,ER_SolveFor,ER_KI_ObservationFrequency,ER_CashOrderQuantity,ER_Template_ID,"
            + "ER_InterBankPrice,ER_CouponPercentage,ER_High_Coupon,ER_Low_Coupon,ER_KO_Type,ER_KI_Type,ER_Quote_Request_YN,ER_CouponBarrier,ER_PP_ID,EP_OfferPrice,"
            + "EP_CouponPercentage,EP_CouponBarrier,EP_StrikePercentage,ER_TradeDate,ER_GuaranteedDuration,ER_GuaranteedDurationType,ER_Mode,EP_Lookup_Type,ER_QuoteType,"
            + "ER_BuySell,ER_TransactionTime,ER_ProductDefinition,ER_Text,ER_Symbol,ER_Created_By,ER_Entity_ID,ER_OTC_YN,ER_EntityName,ER_EmailId,ER_Branch,ER_RFQ_RMName,"
            + "ER_RFQ_Source,EP_Remark2,ER_SecurityDescription,ER_Interest_Start_Date";
        /// <summary>
        /// Fixture shared by the "BackEnd" collection; it carries the seeded rows, the service
        /// addresses and SqlOutput.
        /// </summary>
        private readonly BackEndFixture _b;

        public ELIFlexiPricerTests(BackEndFixture b)
        {
            _b = b;
        }

        /// <summary>
        /// Base address of the part and service, with the operation appended as a path segment,
        /// e.g. ".../ELI_Flexi_Pricer/LookUp".
        /// </summary>
        private string Url(string operation) => _b.Address("104_PelroRioServicesELIFlexiPricer", "ELI_Flexi_Pricer") + "/" + operation;

        /// <summary>
        /// Sends a GET and returns the raw body. JSON string results come back quoted, which is why
        /// several assertions expect "\"...\"".
        /// </summary>
        private string Get(string operation, string query = "")
        {
            // "?" is appended even for an empty query. WebClient throws WebException on an error
            // status, so a failing GET fails the test instead of returning a body.
            using (var client = new WebClient()) return client.DownloadString(Url(operation) + "?" + query);
        }

        private string Post(string operation, string json)
        {
            // PostJson answers the status and body; the status is cast to int before being
            // compared with 200.
            var (status, body) = _b.PostJson(Url(operation), json);
            // The body is the assertion message, so a failed call shows the service's error text.
            Assert.True(200 == (int)status, body);
            return body;
        }

        // The reads that hand their arguments on and map the rows: Get_PP_Name (Usp_get_PP_Name), Get_TenorList_Json, Get_Common_Data,
        // Get_Common_DataEntityWise, Get_CcyList_JSON, Get_Flexi_PortfolioList_Json_ELI, Get_Flexipricer_Portfolio (GetPortFolioDetails_ELI),
        // LookUp (USP_ELIFlexi_Tranche_Lookup), Get_Entity_ForLogin, Get_Share_Details_Json_Flexi_ByFilter (usp_Get_Share_List_ByFilter),
        // Get_RFQDetails_ForLookup (usp_Get_RFQDetails_ForLookup) and Fill_ProductBased_ELN_RFQ_Best_Price (usp_Get_ELI_RFQGrid_Details_Club_BestPrice); these two,
        // with no web attribute, take a wrapped JSON body.
        [Fact]
        public void TheReads_MapTheirRows()
        {
            // One row with the provider list in a single column; the pipe is part of the value,
            // not a row separator.
            _b.Rows("Usp_get_PP_Name", "Link_Provider_Name", "PP1-1|PP2-2");
            // The first row fills only Member_Id. Get_TenorList_Json is later checked for "3M", so
            // the tenor list is read from this same table's rows.
            _b.Rows("Entity_Member_Map", "Member_Id,Entity_code,Entity_ID,Entity_name", "3M,,,", "ops,HK,7,Hong Kong");
            _b.Rows("Common_Data", "Data_Type,Data_Value,Misc1", "ELI_KO,Daily,1");
            _b.Rows("AssetDef", "Ccy", "HKD");
            _b.Rows("Pricer_Portfolio_Meta", "P_ID,P_name", "5,Tech");
            _b.Rows("GetPortFolioDetails_ELI", "P_ID,P_name,Share", "5,Tech,0700.HK");
            _b.Rows("USP_ELIFlexi_Tranche_Lookup", "RFQ_Id,IB_Price", "R9,98.5");
            _b.Rows("usp_Get_Share_List_ByFilter", "Code,LongName", "0005.HK,HSBC");
            _b.Rows("usp_Get_RFQDetails_ForLookup", "TradeDate:datetime,Asset", "2026-03-02,0700.HK");
            _b.Rows("usp_Get_ELI_RFQGrid_Details_Club_BestPrice", "ER_QuoteRequestId,PP_CODE", "Q77,PP1");

            // Anchored match: the rows must be wrapped as an array under "Get_PP_NameResult" and
            // nothing else may follow. The pipe is escaped for the regex.
            Assert.Matches("^{\"Get_PP_NameResult\":\\[{.*\"Link_Provider_Name\":\"PP1-1\\|PP2-2\"}\\]}$", Get("Get_PP_Name", "Entity_ID=7&Product=ELI&strUserID=ops"));
            Assert.Contains("\"Member_Id\":\"3M\"", Get("Get_TenorList_Json", "strUserID=ops"));
            Assert.Contains("\"Data_Value\":\"Daily\"", Get("Get_Common_Data", "Data_Type=ELI_KO&strUserID=ops"));
            Assert.Contains("\"Data_Value\":\"Daily\"", Get("Get_Common_DataEntityWise", "Data_Type=ELI_KO&Entity_ID=7&strUserID=ops"));
            Assert.Contains("\"Ccy\":\"HKD\"", Get("Get_CcyList_JSON", "strUserID=ops"));
            Assert.Contains("\"P_name\":\"Tech\"", Get("Get_Flexi_PortfolioList_Json_ELI", "strName=ops&Type=ELI&strUserID=ops"));
            Assert.Contains("\"Share\":\"0700.HK\"", Get("Get_Flexipricer_Portfolio", "UserID=ops&PortFolioID=5&Type=ELI"));
            // The trade date travels as text, so "02-Mar-2026" shows up unchanged as @I_TradeDate
            // in the SQL checked below.
            Assert.Contains("\"RFQ_Id\":\"R9\"", Get("LookUp", "TradeDate=02-Mar-2026&ProductType=ELI&Currency=HKD&Asset=0700.HK&Tenor=3M&KO_Type=D&KI_Type=E&ObservationFreq=M&KOKIChangeMode=N&strUserID=ops"));
            Assert.Contains("\"Entity_name\":\"Hong Kong\"", Get("Get_Entity_ForLogin", "LoginName=ops"));
            Assert.Contains("\"LongName\":\"HSBC\"", Get("Get_Share_Details_Json_Flexi_ByFilter", "MarketType=EQ&exchange=HKEX&SearchShare=00&SelectedShareCode=&ProductCode=ELI&EntityName=HK&strUserID=ops"));
            // \W+ lets the column and value be separated by any quoting or markup, so the match
            // holds whatever shape the wrapped answer takes.
            Assert.Matches("Asset\\W+0700.HK", Post("Get_RFQDetails_ForLookup", "{\"NoteMasterId\":\"N1\",\"strUserID\":\"ops\"}"));
            Assert.Matches("ER_QuoteRequestId\\W+Q77", Post("Fill_ProductBased_ELN_RFQ_Best_Price", "{\"strTemplateName\":\"ELI\",\"strUserName\":\"ops\",\"strFromDate\":\"01-Mar-2026\","
                + "\"strToDate\":\"02-Mar-2026\",\"strcount\":\"10\",\"strMode\":\"ALL\",\"strExpandAll\":\"N\",\"strLoginName\":\"host\",\"strRFQId\":\"\"}"));
            // Read once after every call, because the recorded commands accumulate across the
            // calls above.
            string sql = _b.SqlOutput;
            Assert.Contains("Usp_get_PP_Name @Entity_ID=7 @Product=ELI", sql);
            // Get_Common_DataEntityWise adds the entity filter and only active rows, unlike
            // Get_Common_Data.
            Assert.Contains("WHERE Data_Type = @Data_Type AND Entity_ID = @Entity_ID AND ACTIVEYN = 'Y'", sql);
            Assert.Contains("@I_TradeDate=02-Mar-2026 @I_ProductType=ELI @I_Currency=HKD @I_Asset=0700.HK @I_Tenor=3M", sql);
            Assert.Contains("@LoginID=ops @PortFolioID=5 @Type=ELI", sql);
            Assert.Contains("@From_Date=01-Mar-2026 @To_Date=02-Mar-2026 @CreatedBy=ops @TemplateCode=ELI @FilterMode=ALL", sql);
        }

        // All exchanges list every active share with its long name; one exchange lists its shares, those allowed for the product's scheme.
        [Fact]
        public void TheShareLists_FilterByExchangeAndScheme()
        {
            // A single AssetDef row answers all three share-list calls.
            _b.Rows("AssetDef", "Code,LongName,SCcy,LongNameBBG", "0700.HK,(0700.HK) Tencent,HKD,(0700.HK)");

            Assert.Contains("\"LongName\":\"(0700.HK) Tencent\"", Get("Get_Share_Details_Json", "strExchange=ALL&Product=ELN&strUserID=ops"));
            Assert.Contains("\"Code\":\"0700.HK\"", Get("Get_Share_Details_Json", "strExchange=HKEX&Product=ELN&strUserID=ops"));
            Assert.Contains("\"LongNameBBG\":\"(0700.HK)\"", Get("Get_Share_Details_Json_Flexi", "strExchange=ALL&strUserID=ops"));
            string sql = _b.SqlOutput;
            // The ALL listing joins Note_Exchange; the single-exchange listing filters on
            // AllowedForELN_YN and the exchange parameter.
            Assert.Contains("JOIN PelroRioCommon..Note_Exchange NE", sql);
            Assert.Contains("AND AD.AllowedForELN_YN=  'Y'  AND SettlemeNtMode=@I_exchange", sql);
            Assert.Contains("@I_MarketType=EQ @I_exchange=HKEX", sql);
        }

        [Fact]
        public void Get_Recommendation_JoinsExchangeAndShareOfEachRow()
        {
            // Each row becomes "Exchange;Underlyings". Rows are joined with "|", giving
            // "HKEX;0700.HK|SGX;D05.SI" as one JSON string.
            _b.Rows("Stock_Recommendation", "Exchange,Underlyings", "HKEX,0700.HK", "SGX,D05.SI");

            Assert.Equal("\"HKEX;0700.HK|SGX;D05.SI\"", Get("Get_Recommendation", "strUserID=ops"));
            // Only active rows are queried, and underlyings containing a comma are left out.
            Assert.Contains("where IsActive LIKE 'Y%' AND Underlyings NOT LIKE '%,%'", _b.SqlOutput);
        }

        // The providers' answers as <Details><KO>...</KO></Details>; the provider list goes to the procedure as "code=id:code=id"; no rows: "".
        [Fact]
        public void TheProviderResponses_AreDetailsOfEachProvider()
        {
            // Columns map to tags: EP_Response to PRICE, ER_CashOrderQuantity to Notional,
            // RespCptyCnt to CptyCnt, ER_QuoteRequestId to QuoteRequestId and EP_Remark2 to
            // CommonRFQ. Here the PRICE tag matches the strSolveFor argument.
            _b.Rows("usp_Get_ELI_Price_For_MultiStock_Flexi", "PP_CODE,EP_Response,ER_CashOrderQuantity,RespCptyCnt,ER_QuoteRequestId,EP_Remark2", "PP1,97.5,1000000,2,Q1,G1");
            _b.Rows("usp_Get_All_ELI_Price_For_MultiStock_Flexi", "PP_CODE,EP_Response,EP_Remark2", "PP2,96,G1");

            // JSON escapes "/" as "\/" in the closing tags; the Replace turns them back so the
            // expected XML can be compared directly.
            string one = Get("Get_ExternalPriceProvider_Response_DetailsForAll_ELI_Flexi", "I_UserID=ops&I_Entity_Id=7&PPDetails=PP1-1|PP2-2&strSolveFor=PRICE").Replace("\\/", "/");
            string all = Get("Get_ExternalPriceProvider_Response_DetailsForAll_ELI_Flexi_All", "I_UserID=ops&I_Entity_Id=7&PPDetails=PP2-2&strSolveFor=PRICE").Replace("\\/", "/");
            // Reseeding the procedure with a column and no rows makes the next call see an empty
            // result. This only works because it comes after the first call.
            _b.Rows("usp_Get_ELI_Price_For_MultiStock_Flexi", "PP_CODE");
            string none = Get("Get_ExternalPriceProvider_Response_DetailsForAll_ELI_Flexi", "I_UserID=ops&I_Entity_Id=7&PPDetails=PP1-1&strSolveFor=PRICE");

            Assert.Equal("\"<Details><KO><PP_CODE>PP1</PP_CODE><PRICE>97.5</PRICE><Notional>1000000</Notional><CptyCnt>2</CptyCnt><QuoteRequestId>Q1</QuoteRequestId>"
                + "<CommonRFQ>G1</CommonRFQ></KO></Details>\"", one);
            // The _All variant carries only PP_CODE, the price and CommonRFQ.
            Assert.Equal("\"<Details><KO><PP_CODE>PP2</PP_CODE><PRICE>96</PRICE><CommonRFQ>G1</CommonRFQ></KO></Details>\"", all);
            Assert.Equal("\"\"", none);
            // "PP1-1|PP2-2" reaches the procedure as "PP1=1:PP2=2": dashes become "=" and pipes
            // become ":".
            Assert.Contains("usp_Get_ELI_Price_For_MultiStock_Flexi @RFQ_ID=PP1=1:PP2=2 @SolveFor=PRICE", _b.SqlOutput);
        }

        // The portfolio's save and delete, the tranche push, the referral remark and the best price flag: each its procedure or update.
        [Fact]
        public void ThePortfolioAndTrancheActions_CallTheirProcedures()
        {
            // The procedure's message is answered as a JSON string.
            _b.Rows("usp_LookUpPushNextWrapper", "returnMsg", "Tranche 3 created");

            // The JSON-escaped "<P\/>" arrives as "<P/>", as the SQL check below shows.
            Assert.Equal("true", Post("Insert_ELI_Flexipricer_Portfolio", "{\"UserID\":\"ops\",\"PortFolioName\":\"Tech\",\"UPfront\":\"1.5\",\"Type\":\"ELI\",\"strXml\":\"<P\\/>\"}"));
            Assert.Equal("true", Get("Delete_Flexipricer_Portfolio", "I_UserID=ops&Portfolio_Name=Tech&Page_Type=FLEXI&Type=ELI"));
            Assert.Equal("\"Tranche 3 created\"", Get("LookUpPushNextWrapper", "Note_Master_Id=N1&User_Id=ops&CreateTrancheFlag=Y&ButtonID=4&TokenID=T1"));
            // Contains rather than Equal, so any wrapping around true is accepted.
            Assert.Contains("true", Post("UpdateRejectReferralRemark", "{\"Note_Deal_id\":\"N1\",\"Remarks\":\"late\",\"User_Id\":\"ops\",\"ButtonID\":\"4\",\"TokenID\":\"T1\"}"));
            Assert.Equal("true", Get("UpdateEP_BestPrice_YN", "RFQ_id=Q1&strUserID=ops"));
            string sql = _b.SqlOutput;
            Assert.Contains("InsertUpdatePortFolio_ELI @LoginID=ops @PortFolioName=Tech @Upfront=1.5 @strTempxml=<P/> @Type=ELI", sql);
            Assert.Contains("Usp_delete_Flexi_portfolio @CreatedBy=ops @Portfolio_Name=Tech @Page_Type=FLEXI @Type=ELI", sql);
            // ButtonID and TokenID reach the procedure as @BtnID and @TokenId.
            Assert.Contains("usp_LookUpPushNextWrapper @Note_Master_Id=N1 @User_Id=ops @CreateTrancheFlag=Y @BtnID=4 @TokenId=T1", sql);
            Assert.Contains("usp_UpdateRejectReferralRemark @Note_Deal_id=N1 @User_Id=ops @Remarks=late", sql);
            Assert.Contains("SET EP_BestPrice_YN='Y' WHERE EP_ER_QuoteRequestId =@RFQ_id", sql);
        }

        // A push that the procedure answers with "mcfailed" answers null.
        [Fact]
        public void LookUpPushNextWrapper_AFailedPushAnswersNull()
        {
            // Any message starting "mcfailed" is enough; the rest of the text is not returned.
            _b.Rows("usp_LookUpPushNextWrapper", "returnMsg", "mcfailed: no tranche");

            // The answer is the JSON literal null, not an empty string.
            Assert.Equal("null", Get("LookUpPushNextWrapper", "Note_Master_Id=N2&User_Id=ops&CreateTrancheFlag=Y&ButtonID=4&TokenID=T1"));
        }

        // An RFQ id already on a note answers the note; the entity of a code; the email of RFQs: the procedure's deal reference and id.
        [Fact]
        public void TheLookupsAndTheEmail_AnswerWhatTheDatabaseHolds()
        {
            // The RFQ id is looked up through misc1, and the note id N5 is answered.
            _b.Rows("Note_Master", "Note_Master_id,misc1", "N5,R5");
            _b.Rows("Entity_Master", "entity_id,entity_code", "7,HK");
            _b.Rows("USP_Insert_Email_RFQ", "ENS_Deal_Ref,ENS_ID", "D9,E9");

            Assert.Equal("\"N5\"", Get("LookupForDuplicateRFQId", "RFQ_id=R5&strUserID=ops"));
            // An RFQ id no note carries answers an empty string rather than null.
            Assert.Equal("\"\"", Get("LookupForDuplicateRFQId", "RFQ_id=R6&strUserID=ops"));
            // [>\"] and [<\"] accept the value whether it is wrapped in XML tags or JSON quotes.
            Assert.Matches("[>\"]7[<\"]", Post("GetEntityIDFromCode", "{\"strEntityCode\":\"HK\",\"strUserID\":\"ops\"}"));
            // The deal reference and id come back joined by a comma.
            Assert.Matches("[>\"]D9,E9[<\"]", Post("Insert_RFQ_Email_ELI", "{\"strRFQ\":\"Q1,Q2\",\"strEntityID\":\"7\",\"strUserID\":\"ops\"}"));
            Assert.Contains("USP_Insert_Email_RFQ @csvRFQ=Q1,Q2 @EnityID=7 @UserID=ops", _b.SqlOutput);
        }

        // The RFQ of each of the entity's price providers: the share's currency notional and exchange, the template, entity and interest
        // start date, the provider's id (0 for one that Price_Provider lacks) and the solve-for values, sent as one table; the answer
        // is the group id and the RFQ ids.
        [Fact]
        public void Insert_ExternalPriceProvider_UDT_SendsAnRFQAProvider()
        {
            // The providers here use "=" between code and id, while the other tests use "-"; PP1
            // and PP2 each get an RFQ row.
            _b.Rows("Usp_get_PP_Name", "Link_Provider_Name", "PP1=1|PP2=2");
            _b.Rows("AssetDef", "DefaultNotional:float,Code,SettlementMode", "1000000,HKD,HKEX");
            _b.Rows("udtELIRFQ", Udt);
            _b.Rows("Template_Master", "ST_Template_ID", "41");
            _b.Rows("Entity_Master", "entity_name", "Hong Kong");
            _b.Rows("usp_PelroRio_Date_Calculation", "Value_Date", "04-Mar-2026");
            _b.Rows("Price_Provider", "PP_ID:int,PP_CODE", "11,PP1");
            // AllRFQIds is quoted so its comma stays inside one field.
            _b.Rows("usp_Insert_udt_ELI_RFQ_Details_Flexi", "AllRFQIds,GrpRFQId", "\"Q1,Q2\",G1");

            string body = Post("Insert_ExternalPriceProvider_Response_DetailsForAllELI_Flexi_UDT", "{\"UserID\":\"ops\",\"Entity_Id\":\"7\",\"Type\":\"ELI\",\"UnderlyingCode1\":\"0700.HK\","
                + "\"UnderlyingCode2\":\"\",\"UnderlyingCode3\":\"\",\"Ccy\":\"HKD\",\"SolveFor\":\"PRICE\",\"BarrierPerc\":\"105\",\"Tenor\":\"6M\",\"strikePerc\":\"95\",\"Upfront\":\"0.5\","
                + "\"CouponFrq\":\"M\",\"KIPerc\":\"70\",\"KIType\":\"E\",\"PricePerc\":\"\",\"CouponPerc\":\"8\",\"KO_Type\":\"D\",\"Product\":\"ELI\",\"TradeDate\":\"02-Mar-2026\","
                + "\"HighCouponPer\":\"\",\"LowCouponPer\":\"\",\"ER_Mode\":\"N\",\"EP_Lookup_Type\":\"\",\"CouponBarrier\":\"\"}");

            // The answer is GrpRFQId, then "<", then AllRFQIds.
            Assert.Equal("\"G1<Q1,Q2\"", body);
            string sql = _b.SqlOutput;
            // Tenor "6M" is passed to the date calculation as @Tenor=6.
            Assert.Contains("@Trade_Date=02-Mar-2026 @Tenor=6 @DR_Settlement_Days=6", sql);
            // PP2 is looked up in Price_Provider. That table holds only PP1, so PP2's row carries
            // provider id 0, as the last check shows.
            Assert.Contains("WHERE PP_CODE = @PPCode @PPCode=PP2", sql);
            // The rows go as one table-valued parameter; in the recorded text the rows are
            // separated by "; ".
            Assert.Contains("usp_Insert_udt_ELI_RFQ_Details_Flexi @udtRFQData=[TVP", sql);
            Assert.Contains("(0.5, 50, ELI, ELI, 95, MONTH, 6, HKD, HKEX, 0700.HK, Y, RIC, 70, 105, PRICE, M, 1000000, 41, NULL, 8, NULL, NULL, D, E, Y, , 11, NULL, 8, NULL, 95, 02-Mar-2026, , , N, ", sql);
            Assert.Contains("ELI950.00700.HK, 2012_QR12, , ops, 7, N, Hong Kong, , , , ELI_FLEXI_PRICER, , ELI, 04-Mar-2026); (0.5", sql);
            Assert.Contains("04-Mar-2026); (0.5, 50, ELI, ELI, 95, MONTH, 6, HKD, HKEX, 0700.HK, Y, RIC, 70, 105, PRICE, M, 1000000, 41, NULL, 8, NULL, NULL, D, E, Y, , 0, NULL, ", sql);
        }

        // No provider linked to the entity's product: nothing is sent.
        [Fact]
        public void Insert_ExternalPriceProvider_UDT_WithoutProvidersSendsNothing()
        {
            // A quoted empty value means the entity has no linked providers.
            _b.Rows("Usp_get_PP_Name", "Link_Provider_Name", "\"\"");

            Assert.Equal("\"\"", Post("Insert_ExternalPriceProvider_Response_DetailsForAllELI_Flexi_UDT", "{\"UserID\":\"ops\",\"Entity_Id\":\"7\",\"Tenor\":\"1Y\",\"Product\":\"ELI\"}"));
            // With no providers, the udtELIRFQ table is never requested.
            Assert.DoesNotContain("udtELIRFQ", _b.SqlOutput);
        }
    }
}
