/*
 * Tests the ELNRFQ, common-functions, response and FX operations of the 106 part as the host runs
 * them. Each test seeds the shared fixture's fake tables, procedure results and settings, calls
 * operations by JSON POST, plain GET or SOAP, and checks the answer together with the logged SQL.
 * Comments above many tests name the other operations that follow the same path, so one test
 * covers a family. The mail tests point entity 7's SMTP settings at a local server through
 * SmtpServer, which probes the server, finds each received mail by a line of its text and deletes
 * it once read. Subjects, recipients and codes carry the per-run Run value so that mails left over
 * from earlier runs cannot match.
 */
using System;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Threading;
using Xunit;

namespace BackEnd.Tests
{
    /// <summary>106_PelroRioServicesELNRFQ with 121_PelroRioServices (one project), as the host hosts them.</summary>
    [Collection("BackEnd")]
    public class ELNRFQTests
    {
        /// <summary>
        /// Same part as the order tests. The Post helper below builds its ELNRFQ address from it.
        /// </summary>
        private const string Part = "106_PelroRioServicesELNRFQ";
        /// <summary>
        /// Fixture shared with every class in the BackEnd collection.
        /// </summary>
        private readonly BackEndFixture _b;

        public ELNRFQTests(BackEndFixture b)
        {
            _b = b;
        }

        [Fact]
        public void CheckForAsyncPriceResponsewithMail_Rewrite_MapsThePricesOfTheQuote()
        {
            // Each seeded column is expected back as a JSON member of the same name in the answer.
            _b.Rows("usp_Check_Price_Response_Multiple_New", "EP_ER_QuoteRequestId,Response,ClientYield", "Q55,Y,4.25");

            // The timeout is passed as a string. The logged call only checks the quote id, as
            // @RFQ_Request_ID.
            var (status, body) = _b.PostJson(_b.Address(Part, "ELNRFQ") + "/CheckForAsyncPriceResponsewithMail_Rewrite",
                "{\"strQuote_ID\":\"Q55\",\"strTimeout\":\"30\"}");

            Assert.True(200 == (int)status, body);
            Assert.Contains("\"EP_ER_QuoteRequestId\":\"Q55\"", body);
            Assert.Contains("\"ClientYield\":\"4.25\"", body);
            Assert.Contains("@RFQ_Request_ID=Q55", _b.SqlOutput);
        }

        [Fact]
        public void FXQuickOrderRequest_InternalStream_BooksTheRFQInternally()
        {
            // Turns the internal price stream on, so the quick order is booked internally. The
            // update is logged with the RFQ id and the external quote id.
            _b.Settings("FXCash_EnableInternalPriceStream,Y,0,Y");
            // This is the DataContracts namespace, not the ELNRFQ one used by the order tests.
            const string dc = "xmlns:a=\"http://schemas.datacontract.org/2004/07/PelroRio.Services.DataContracts\"";

            // The order request's members are in alphabetical order, as the data-contract
            // serializer reads them by default.
            var (status, body) = _b.Soap(_b.Address(Part, "FIXFXRFS"), "IFIXFXRFS", "FXQuickOrderRequest",
                "<oOrderRequest " + dc + "><a:External_Quote_ID>Q77_1</a:External_Quote_ID><a:FR_Future_Settlement_Date1>2026-03-02</a:FR_Future_Settlement_Date1>"
                + "<a:RFQ_ID>R77</a:RFQ_ID><a:RFQ_Request_ID>R77A</a:RFQ_Request_ID></oOrderRequest>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("usp_Update_FX_Internal_Booking_RFS @RFQ_ID=R77 @ExternalQuoteID=Q77_1", _b.SqlOutput);
        }
            [Fact]
        public void ProcessRepricedRFQ_RFQNotRepriced_MovesNoToken()
        {
            // Reprice is enabled for entity 7, and the next row makes the RFQ belong to that
            // entity.
            _b.Settings("IsRepriceEnabled,Y,7,N");
            _b.Rows("usp_Get_EntityID_from_RFQID", "EntityID:bigint", "7");
            // The RFQ source is PRICED rather than REPRICED. The call answers false and never
            // reads the old note master.
            _b.Rows("usp_Check_Repriced_RFQ", "RFQSource", "PRICED");

            var (status, body) = _b.PostJson(_b.Address(Part, "ELNRFQ") + "/ProcessRepricedRFQ", "\"R91\"");

            Assert.True(200 == (int)status, body);
            Assert.Contains(">false</boolean>", body);
            Assert.Contains("usp_Check_Repriced_RFQ @RFQID=R91", _b.SqlOutput);
            Assert.DoesNotContain("usp_Repriced_Old_Note_Master_Details @RFQID=R91", _b.SqlOutput);
        }

        [Fact]
        public void GenerateNotemasterAndMoveToken_NoOldNoteMaster_Fails()
        {
            // Only the header is seeded, so no old note master is found. The operation fails with
            // status 500, and the token-move procedure is never reached.
            _b.Rows("usp_Repriced_Old_Note_Master_Details", "oldnoteMasterID,createdBy");

            var (status, body) = _b.PostJson(_b.Address(Part, "ELNRFQ") + "/GenerateNotemasterAndMoveToken", "\"R92\"");

            Assert.Equal(500, (int)status);
            Assert.Contains("usp_Repriced_Old_Note_Master_Details @RFQID=R92", _b.SqlOutput);
            Assert.DoesNotContain("usp_Repriced_RFQ_Move_token_Avaloq", _b.SqlOutput);
        }

        [Fact]
        public void PublishEQPriceToSubscriber_RepriceOff_ReadsThePriceResponseOfTheRFQ()
        {
            // The first price response is handed to EQCWSCallback.InvokeWSCallback, which finds no subscriber here.
            _b.Settings("IsRepriceEnabled,N,8,N");
            // Reprice is off for entity 8, the RFQ's entity, so the price response is read
            // directly, with no repriced-RFQ check.
            _b.Rows("usp_Get_EntityID_from_RFQID", "EntityID:bigint", "8");
            _b.Rows("usp_Check_Price_Response_Multiple_New", "EP_ER_QuoteRequestId,EP_Remark2,ClientYield", "R93,R90,4.25");

            // The operation may answer before its work is done. Any status below 300 passes, and
            // the SQL is read through WaitSql keyed on the statement expected last.
            var (status, body) = _b.Soap(_b.Address(Part, "ELNRFQResponse"), "IELNRFQResponse", "PublishEQPriceToSubscriber", "<strRFQID>R93</strRFQID>");

            Assert.True((int)status < 300, body);
            string sql = _b.WaitSql("usp_Check_Price_Response_Multiple_New");
            Assert.Contains("usp_Get_EntityID_from_RFQID @RFQID=R93", sql);
            // The timeout 300 is not sent by the caller; the operation adds it.
            Assert.Contains("usp_Check_Price_Response_Multiple_New @RFQ_Request_ID=R93 @timeout=300", sql);
            Assert.DoesNotContain("usp_Check_Repriced_RFQ", sql);
        }

        [Fact]
        public void PublishEQPriceToSubscriber_RepricedRFQ_GeneratesTheNoteMasterInsteadOfPublishing()
        {
            _b.Settings("IsRepriceEnabled,Y,7,N");
            _b.Rows("usp_Get_EntityID_from_RFQID", "EntityID:bigint", "7");
            // The source REPRICED sends the RFQ down the note-master path instead of the
            // publishing path.
            _b.Rows("usp_Check_Repriced_RFQ", "RFQSource", "REPRICED");
            // A price response is seeded anyway, so the DoesNotContain check shows the path is
            // skipped rather than left with no data.
            _b.Rows("usp_Check_Price_Response_Multiple_New", "EP_ER_QuoteRequestId,EP_Remark2", "R94,");

            var (status, body) = _b.Soap(_b.Address(Part, "ELNRFQResponse"), "IELNRFQResponse", "PublishEQPriceToSubscriber", "<strRFQID>R94</strRFQID>");

            Assert.True((int)status < 300, body);
            string sql = _b.WaitSql("usp_Repriced_Old_Note_Master_Details @RFQID=R94");
            Assert.Contains("usp_Check_Repriced_RFQ @RFQID=R94", sql);
            Assert.Contains("usp_Repriced_Old_Note_Master_Details @RFQID=R94", sql);
            Assert.DoesNotContain("usp_Check_Price_Response_Multiple_New", sql);
        }

        [Fact]
        public void CheckHolidays_ReadsTheHolidayFunctionsAnswer()
        {
            // The holiday function answers True for the input date.
            _b.Rows("Func_CheckForHoliday_EQC", "IsWorkingDay", "True");

            // A plain GET with query parameters. Its answer is JSON wrapped in a
            // CheckHolidaysResult member.
            string body = new System.Net.WebClient().DownloadString(_b.Address(Part, "ELNRFQ")
                + "/CheckHolidays?Trade_Date=02-Mar-2026&Input_Date=04-Mar-2026&Base_Ccy=USD&Quanto_ccy=HKD&BankLocalCcy=SGD&DateMode=F&EntityId=7&Exchange=HKEX");

            Assert.Contains("\"CheckHolidaysResult\":true", body);
            Assert.Contains("@Input_Date=04-Mar-2026", _b.SqlOutput);
        }

        [Fact]
        public void Check_Validity_AnyRowGrantsTheCrossBorderTrade()
        {
            // One row is enough for the validity procedure to grant the cross-border trade.
            _b.Rows("usp_Check_Validity_For_CrossBorderTrdes", "CBUM_Day", "Monday");

            // The login is sent as @I_LoginId. The booking centre and local time travel as SOAP
            // elements.
            var (status, body) = _b.Soap(_b.Address(Part, "ELNRFQCommonFunctions"), "IELNRFQCommonFunctions", "Check_Validity",
                "<Booking_Center>SG</Booking_Center><strLoginId>rm1</strLoginId><localTime>2026-03-02T10:00:00</localTime>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("<Check_ValidityResult>true</Check_ValidityResult>", body);
            Assert.Contains("@I_LoginId=rm1", _b.SqlOutput);
        }

        // Family: the operations that pass their argument to one procedure and return its rows (Get_*_CommonRFQID, *_Submit_Order_Details, *PoolRecordData, GetUDTSchema*, ...).
        // Also: CheckAvailableOrderType CheckForAsyncAccStrikeResponsewithMail_Rewrite CheckForAsyncAccUpfrontResponsewithMail_Rewrite CheckForAsyncBarrierResponsewithMail CheckForAsyncCouponResponsewithMail_rewrite CheckForAsyncPremiumResponsewithMail CheckForAsyncPriceResponsewithMailForSolo CheckForAsyncStrikeResponsewithMail_Rewrite CheckKIDDocumentRequested Chk_ServerUPDOWN Fill_EQO_Grid Fill_ProductBasedDRA_Acum_RFQ_ORDER_LOG_Best_Pricer Fill_ProductBased_DRA_FCN_RFQ_ORDER_LOG_Best_Pricer Fill_ProductBased_ELN_RFQ_Best_Price Fill_ProductBased_EQO_RFQ_ORDER_LOG_Best_Pricer GetACCDECPoolRecordData GetDRAFCNPoolRecordData GetELNPoolRecordData GetPHXPoolRecordData GetEQOShare GetEQOptionsOrderHistory GetOptions_RFQ_CommonRFQID GetPHXOrderHistory GetSnowballOrderHistory GetUserType Get_ACCDEC_Redirected_Order_Details Get_AccDac_Submit_Order_Details Get_Accum_Decum Get_Advisoryreason Get_Allocated_orders Get_BarChart_Details Get_CIFPAN Get_CheckSpreadExcetionType Get_ColumnChart_Details Get_DRAFCN_Redirected_Order_Details Get_DRAFCN_Submit_Order_Details Get_DRASwap_WOAutocall Get_DRA_FCN Get_DocGen_PDFFiles_forKID Get_ELN_Grid_Order_History_DRASwap_WOAutocall Get_ELN_Redirected_Order_Details Get_EQO_StockBased_Currency Get_EQO_Submit_Order_Details Get_FXORFQ Get_MinInvestmentAndDemon Get_Order_History Get_PHX_Redirected_Order_Details Get_PHX_Submit_Order_Details Get_ProdBased_QuantoCcy Get_ProductBased_BEN_RFQ Get_ProductBased_DRASwap_WOAutocall_RFQ Get_ProductBased_DRA_FCN_RFQ Get_ProductBased_Order_History Get_ProductBased_PHX_RFQ Get_ProductBased_Snowball_RFQ Get_RFQ Get_RFQACCDECC_CommonRFQID Get_RFQBEN_CommonRFQID Get_RFQDRAFCN_CommonRFQID Get_RFQDRASwap_WOAutocall_CommonRFQID Get_RFQDetails Get_RFQPHX_CommonRFQID Get_RFQSnowball_CommonRFQID Get_RMListCrossBorder Get_RMListWithBook_SelfOwnerYN Get_Ralvotia_Order_History Get_Ralvotia_RFQ Get_SpecialSpreadAndExceptionType_For_DI Get_Top_Five_Products Get_Top_Five_Shares Get_Top_Five_Shares_by_PriceProvider Get_UserGroupBased_UI_Validation_For_Product Get_WorkFlow_EQCOrder_Details web_Fill_ELN_RFQ_ORDER_LOG_MIS Get_Accum_Share_Details Get_DRAShare_Details Get_All_QuantoCcy_Details Get_Avail_Login_For_PP Db_Get_Avail_Login_For_PP_IRR GetDummyCustomer Get_Share_Details GetUserEmailIDs ELIPortfolio ELISSI_Portfolio Get_ELN_Submit_Order_Details Chk_Server_Response Get_UnderlyingRiskRatingShare Get_orderperformance_Details_Chart Get_orderAverageTime_Details_Chart
        [Fact]
        public void Get_RFQ_CommonRFQID_ReturnsTheProceduresRows()
        {
            // Stands for the family listed above: the argument goes to one procedure, and its rows
            // come back as XML.
            _b.Rows("usp_Get_ELN_RFQGrid_With_CommonRFQID", "ER_Nominal_Amount,EP_OfferPrice", "1000000,98.5");

            // A bare JSON string body, the common RFQ id, sent as @RFQID.
            var (status, body) = _b.PostJson(_b.Address(Part, "ELNRFQ") + "/Get_RFQ_CommonRFQID", "\"C12\"");

            Assert.True(200 == (int)status, body);
            Assert.Contains("98.5</EP_OfferPrice>", body);
            Assert.Contains("usp_Get_ELN_RFQGrid_With_CommonRFQID @RFQID=C12", _b.SqlOutput);
        }

        [Fact]
        public void CheckMaxSettDateChange_TakesItsArgumentsFromTheWrappedBodyAndAnswersTheFunctionsFlag()
        {
            // An operation with no web attribute and several parameters: a POST with a wrapped JSON body.
            _b.Rows("Fun_CheckMaxSettDateChange", "Result", "N");

            // All four members must appear as like-named parameters, in the order the assertion
            // lists them.
            var (status, body) = _b.PostJson(_b.Address(Part, "ELNRFQ") + "/CheckMaxSettDateChange",
                "{\"Trade_Date\":\"02-Jan-2026\",\"SettlementDate\":\"09-Jan-2026\",\"Quanto_ccy\":\"USD\",\"Holiday_c\":\"HKD\"}");

            Assert.True(200 == (int)status, body);
            Assert.Contains(">N<", body);
            Assert.Contains("@Trade_Date=02-Jan-2026 @SettlementDate=09-Jan-2026 @Quanto_ccy=USD @Holiday_c=HKD", _b.SqlOutput);
        }

        [Fact]
        public void GetBookingCenter_SplitsTheUserAndWidensForR()
        {
            // One booking centre is mapped, and it is expected back as JSON.
            _b.Rows("User_Group_Booking_Center_Mapping", "BookingCenterName,BookingCenterCode,Entity_id", "Singapore,SG,7");

            // The user GRP:1001:R splits on colons into the group GRP and the login id 1001. The
            // third part, R, adds a UNION over common data that widens the list of centres.
            string body = new System.Net.WebClient().DownloadString(_b.Address(Part, "ELNRFQ") + "/GetBookingCenter?user=GRP:1001:R&CBCheck=N");

            Assert.Contains("\"BookingCenterCode\":\"SG\"", body);
            string sql = _b.SqlOutput;
            Assert.Contains("@user=GRP @LID=1001", sql);
            Assert.Contains("UNION ( select Data_Value", sql);
        }

        [Fact]
        public void GetShareQuoteCcy_ReadsTheActiveSharesQuoteCurrency()
        {
            // ActivationFlag 1 marks the active share. The second share is inactive, with flag 0.
            _b.Rows("AssetDef", "QuotedAgainst,Code,ActivationFlag:int", "HKD,0005.HK,1", "CNY,0700.HK,0");

            var (status, body) = _b.PostJson(_b.Address(Part, "ELNRFQ") + "/GetShareQuoteCcy", "\"0005.HK\"");
            // The inactive share's look-up must answer nothing, so its currency never appears.
            var (_, none) = _b.PostJson(_b.Address(Part, "ELNRFQ") + "/GetShareQuoteCcy", "\"0700.HK\"");

            Assert.True(200 == (int)status, body);
            Assert.Contains(">HKD</string>", body);
            Assert.DoesNotContain("CNY", none);
        }

        [Fact]
        public void Get_Notional_By_Ccy_JPYHasItsOwnList()
        {
            // Nothing is seeded, so both lists come from the operation itself. JPY's list is
            // expected to hold 40M and 200M, and EUR's to hold 250K and 10M.
            var (status, body) = _b.PostJson(_b.Address(Part, "ELNRFQ") + "/Get_Notional_By_Ccy", "\"JPY\"");
            var (_, other) = _b.PostJson(_b.Address(Part, "ELNRFQ") + "/Get_Notional_By_Ccy", "\"EUR\"");

            Assert.True(200 == (int)status, body);
            Assert.Contains(">40M</Notional>", body);
            Assert.Contains(">200M</Notional>", body);
            Assert.Contains(">250K</Notional>", other);
            Assert.Contains(">10M</Notional>", other);
        }

        // Family: the solved column of the first response row, else Rejected: CheckForStrikeResponseDetails CheckForUpfrontResponseDetails CheckForAsyncStrikeAccResponse CheckForAsyncPremiumFXOResponse
        [Fact]
        public void CheckForPriceResponseDetails_PriceOrRejected()
        {
            // Q62 has a rejection reason, which makes its answer Rejected even though it has an
            // offer price. Q61 has no reason, so its price is answered.
            _b.Rows("ELN_Price_Response_Details", "EP_ER_QuoteRequestId,EP_OfferPrice,EP_Quote_Ack_Status,EP_Quote_Rejection_Reason",
                "Q61,99.25,,", "Q62,99.5,,No appetite");

            var (status, priced) = _b.PostJson(_b.Address(Part, "ELNRFQ") + "/CheckForPriceResponseDetails", "\"Q61\"");
            var (_, rejected) = _b.PostJson(_b.Address(Part, "ELNRFQ") + "/CheckForPriceResponseDetails", "\"Q62\"");

            Assert.True(200 == (int)status, priced);
            Assert.Contains(">99.25</string>", priced);
            Assert.Contains(">Rejected</string>", rejected);
        }

        [Fact]
        public void getUID_ReturnsTheLoginsAsDataSetXml()
        {
            // Only u_id is seeded, and getUID returns the logins as DataSet XML.
            _b.Rows("login", "u_id", "U17");

            // getUID takes no parameters, so the SOAP body is empty. The DataSet XML comes back
            // escaped inside the result string.
            var (status, body) = _b.Soap(_b.Address(Part, "ELNRFQCommonFunctions"), "IELNRFQCommonFunctions", "getUID", "");

            Assert.True(200 == (int)status, body);
            Assert.Contains("&lt;u_id&gt;U17&lt;/u_id&gt;", body);
        }

        [Fact]
        public void GetTDSSData_RenamesTheOneYearChangeColumn()
        {
            // The column name starts with a digit, which an XML element name cannot do.
            _b.Rows("Get_Share_Info", "Code,1yearchngperc", "0005.HK,12.5");

            // The asserted element is yearchngperc, without the leading digit.
            var (status, body) = _b.PostJson(_b.Address(Part, "ELNRFQ") + "/GetTDSSData", "\"0005.HK\"");

            Assert.True(200 == (int)status, body);
            Assert.Contains("12.5</yearchngperc>", body);
            Assert.Contains("Get_Share_Info @Sharename=0005.HK", _b.SqlOutput);
        }
    

        /// <summary>
        /// Posts a JSON body to an ELNRFQ operation and returns the status and body. Most tests
        /// below use it in place of the full address.
        /// </summary>
        private (System.Net.HttpStatusCode, string) Post(string op, string json)
        {
            return _b.PostJson(_b.Address(Part, "ELNRFQ") + "/" + op, json);
        }

        // Also: Fill_Exchange_Combo (the same data method)
        [Fact]
        public void Fill_Exchange_Combo_json_ReturnsTheActiveExchanges()
        {
            // IsActiveYN Y marks the exchange, and the logged query filters on it.
            _b.Rows("Note_Exchange", "Exchange_Name,CCY,SettlementDays,Exchange,IsActiveYN", "Hong Kong,HKD,2,Hong Kong - HKEX,Y");

            var (status, body) = Post("Fill_Exchange_Combo_json", "{}");

            Assert.True(200 == (int)status, body);
            Assert.Contains(">Hong Kong - HKEX</Exchange>", body);
            Assert.Contains("WHERE IsActiveYN = 'Y'", _b.SqlOutput);
        }

        [Fact]
        public void Fill_EQO_Exchange_ReturnsTheProductsExchanges()
        {
            _b.Rows("usp_Get_EQO_Exchanges", "ExchangeCode,ExchangeLongName,Display_Priority", "HKEX,Hong Kong Exchange,1");

            // A bare string body, the product, sent as @Product to the exchanges procedure.
            var (status, body) = Post("Fill_EQO_Exchange", "\"EQO\"");

            Assert.True(200 == (int)status, body);
            Assert.Contains(">Hong Kong Exchange</ExchangeLongName>", body);
            Assert.Contains("usp_Get_EQO_Exchanges @Product=EQO", _b.SqlOutput);
        }

        [Fact]
        public void CheckForCouponResponseDetails_CouponOrRejected()
        {
            // Same rule as for the price: Q72's rejection reason turns its answer into Rejected.
            _b.Rows("ELN_Price_Response_Details", "EP_ER_QuoteRequestId,EP_CouponPercentage,EP_Quote_Ack_Status,EP_Quote_Rejection_Reason",
                "Q71,5.75,,", "Q72,6.5,,No appetite");

            var (status, priced) = Post("CheckForCouponResponseDetails", "\"Q71\"");
            var (_, rejected) = Post("CheckForCouponResponseDetails", "\"Q72\"");

            Assert.True(200 == (int)status, priced);
            Assert.Contains(">5.75</string>", priced);
            Assert.Contains(">Rejected</string>", rejected);
        }

        [Fact]
        public void GetCustBookingBranch_ReturnsTheEntitysActiveBooks()
        {
            // Books of entity 7 with activation flag 0 are expected. The book of entity 8 must not
            // appear.
            _b.Rows("BookDetails", "BookName,BookActivationFlag:int,Book_Entity_Id", "Main,0,7", "Old,1,7", "Other,0,8");

            var (status, body) = Post("GetCustBookingBranch", "\"7\"");

            Assert.True(200 == (int)status, body);
            Assert.Contains(">Main</BookName>", body);
            Assert.DoesNotContain("Other", body);
            Assert.Contains("@entityId=7", _b.SqlOutput);
        }

        [Fact]
        public void GetDynamicToken_EncryptsTheClientIdAndUtcStamp()
        {
            // A 32-character key, so the AES key is 256 bits; the assertions decrypt the token
            // with it.
            const string key = "0123456789abcdef0123456789abcdef";
            var (status, body) = Post("GetDynamicToken",
                "{\"strEQCGRAPH_Client\":\"ABC\",\"strEQCGRAPH_ID\":\"7\",\"strEQCGRAPH_Security\":\"" + key + "\",\"strHashAlgorithm\":\"SHA256\"}");
            var (_, noId) = Post("GetDynamicToken",
                "{\"strEQCGRAPH_Client\":\"ABC\",\"strEQCGRAPH_ID\":\"\",\"strEQCGRAPH_Security\":\"" + key + "\",\"strHashAlgorithm\":\"SHA256\"}");

            Assert.True(200 == (int)status, body);
            // Takes the base64 text from the answer's string element and decrypts it with AES
            // using the key's UTF-8 bytes. RijndaelManaged defaults to CBC with PKCS7 padding.
            Func<string, string> plain = xml =>
            {
                byte[] cipher = Convert.FromBase64String(System.Text.RegularExpressions.Regex.Match(xml, ">([^<]+)</string>").Groups[1].Value);
                using (var aes = new System.Security.Cryptography.RijndaelManaged { Key = System.Text.Encoding.UTF8.GetBytes(key), IV = System.Text.Encoding.UTF8.GetBytes("0000000000000000") })
                    return System.Text.Encoding.UTF8.GetString(aes.CreateDecryptor().TransformFinalBlock(cipher, 0, cipher.Length));
            };
            // The token is the client, the id and a 14-digit stamp joined by |.
            Assert.Matches(@"^ABC\|7\|\d{14}$", plain(body));
            // With an empty id, both the id and its separator are left out, leaving the client and
            // the stamp.
            Assert.Matches(@"^ABC\|\d{14}$", plain(noId));
        }

        [Fact]
        public void Get_ProductBased_Accum_Decum_RFQ_SendsEachFilterUnderItsName()
        {
            // One RFQ row is seeded and expected back as an element.
            _b.Rows("usp_Get_AccumDecum_RFQGrid_Details", "ER_QuoteRequestId,PP_CODE", "R81,BNP");

            // Each filter goes under the procedure's own name. strTemplateName becomes
            // @TemplateCode, sreUserName @CreatedBy, strMode @FilterMode, strRowCount @Count and
            // strExpandAll @LoadAllRFQS.
            var (status, body) = Post("Get_ProductBased_Accum_Decum_RFQ",
                "{\"branch_entity\":\"7\",\"strTemplateName\":\"ACC1\",\"sreUserName\":\"U1\",\"strTradeDate\":\"02-Jan-2026\",\"strRowCount\":\"50\","
                + "\"strMode\":\"ALL\",\"strPrdCode\":\"ACC\",\"strExpandAll\":\"N\",\"strLoginHostName\":\"H1\",\"strRFQID\":\"R81\"}");

            Assert.True(200 == (int)status, body);
            Assert.Contains(">R81</ER_QuoteRequestId>", body);
            Assert.Contains("usp_Get_AccumDecum_RFQGrid_Details @TradeDate=02-Jan-2026 @CreatedBy=U1 @TemplateCode=ACC1 @FilterMode=ALL @Count=50"
                + " @PrdCode=ACC @LoadAllRFQS=N @LoginHostName=H1 @RFQID=R81 @branch_entity=7", _b.SqlOutput);
        }

        // The five-argument Get_RFQ sends the filter mode under the procedure's name.
        [Fact]
        public void Get_RFQ1_SendsTheFilterModeUnderItsName()
        {
            // strcount is sent as @Count and strUserName as @CreatedBy, in the order the assertion
            // checks.
            var (status, body) = Post("Get_RFQ1", "{\"strTemplateName\":\"ELN1\",\"strUserName\":\"U1\",\"strTradeDate\":\"02-Jan-2026\",\"strcount\":\"50\",\"strMode\":\"ALL\"}");

            Assert.True(200 == (int)status, body);
            Assert.Contains("usp_Get_ELN_RFQGrid_Details @TradeDate=02-Jan-2026 @CreatedBy=U1 @TemplateCode=ELN1 @FilterMode=ALL @Count=50", _b.SqlOutput);
        }

        // The order history grid hands the order mode and user role on to the procedure.
        [Fact]
        public void Get_Order_History_SendsTheOrderModeAndUserRole()
        {
            // The order mode and role go last, as @sOrderMode and @UserRole.
            var (status, body) = Post("Get_Order_History", "{\"prdCode\":\"ELN\",\"strSchemeName\":\"S1\",\"strUserName\":\"U1\",\"strTradeDate\":\"02-Jan-2026\","
                + "\"strRowCount\":\"50\",\"strMode\":\"ALL\",\"LoginHostName\":\"H1\",\"RFQID\":\"R81\",\"branch_entity\":\"7\",\"strOrderMode\":\"Direct\",\"UserRole\":\"RM\"}");

            Assert.True(200 == (int)status, body);
            Assert.Contains("@RFQID=R81 @branch_entity=7 @sOrderMode=Direct @UserRole=RM", _b.SqlOutput);
        }

        [Fact]
        public void Get_SpecialSpreadAndExceptionType_MatchesTheDepositCurrencyWithTheStocksCurrency()
        {
            // The maturity band for entity 7 covers 0 to 12 months, so it holds the 6-month tenor.
            _b.Rows("BandMaturity", "Product_code,BM_Entity_ID,DenominationMat,LowerBound:float,UpperBound:float,BandCode", "ELN,7,M,0,12,MB1");
            _b.Rows("SpecialSpread", "SalesSpread:float,ManualPriority:int,SystemPriority:int,Max_Spread_Percentage:float,Min_Spread_Percentage:float,Max_Deal_Notional:float,Remarks,Min_Deal_Notional:float,Max_Spread_Amount:float,Min_Spread_Amount:float,ExceptionType",
                "0.4,5,1,3,0,900000,r,1000,50,5,E1");

            // The stock code and its currency are joined as "0005.HK - HKD" to form @Pair.
            var (status, body) = Post("Get_SpecialSpreadAndExceptionType",
                "{\"deal\":{\"sStock\":\"0005.HK\",\"sStockCcy\":\"HKD\",\"ProductCode\":\"ELN\",\"ExchangeName\":\"HKEX\",\"TenorInMonths\":6,\"Notional\":100000},\"I_vntEntity_Id\":\"7\",\"strUserUpfrontbps\":1.5}");

            Assert.True(200 == (int)status, body);
            Assert.Contains("@strCcy=HKD @Pair=0005.HK - HKD", _b.SqlOutput);
        }

        [Fact]
        public void Get_SpecialSpreadAndExceptionType_AppendsTheWinningRuleWithBlanksAsZero()
        {
            _b.Rows("BandMaturity", "Product_code,BM_Entity_ID,DenominationMat,LowerBound:float,UpperBound:float,BandCode", "ELN,7,M,0,12,MB1");
            // Min_Spread_Amount is blank in the seeded rule.
            _b.Rows("SpecialSpread", "SalesSpread:float,ManualPriority:int,SystemPriority:int,Max_Spread_Percentage:float,Min_Spread_Percentage:float,Max_Deal_Notional:float,Remarks,Min_Deal_Notional:float,Max_Spread_Amount:float,Min_Spread_Amount:float,ExceptionType",
                "0.4,5,1,3,0,900000,r,1000,50,,E1");

            var (status, body) = Post("Get_SpecialSpreadAndExceptionType",
                "{\"deal\":{\"sStock\":\"0005.HK\",\"sStockCcy\":\"HKD\",\"ProductCode\":\"ELN\",\"TenorInMonths\":6},\"I_vntEntity_Id\":\"7\",\"strUserUpfrontbps\":1.5}");

            Assert.True(200 == (int)status, body);
            // Only the last SpecialSpreadAndExceptionTypeDC element is checked, because that is
            // where the winning rule is appended.
            string last = body.Substring(body.LastIndexOf("<SpecialSpreadAndExceptionTypeDC>"));
            Assert.Contains("<ExceptionType>E1</ExceptionType>", last);
            Assert.Contains("<Max_Deal_Notional>900000</Max_Deal_Notional>", last);
            // The blank amount must come out as 0.
            Assert.Contains("<Min_Spread_Amount>0</Min_Spread_Amount>", last);
            Assert.Contains("<SalesSpread>0.4</SalesSpread>", last);
        }

        [Fact]
        public void CheckForRalvotiaPriceResponseDetails_ReadsTheSolvedColumnOrRejected()
        {
            // Q72 has no strike value, although it has an offer price.
            _b.Rows("ELN_Price_Response_Details", "EP_ER_QuoteRequestId,EP_StrikePercentage,EP_OfferPrice", "Q71,85.5,99", "Q72,,99");

            // strSolveFor StrikePercentage selects the column EP_StrikePercentage, as the logged
            // SELECT shows.
            var (status, solved) = Post("CheckForRalvotiaPriceResponseDetails", "{\"strRFQID\":\"Q71\",\"strSolveFor\":\"StrikePercentage\"}");
            var (_, rejected) = Post("CheckForRalvotiaPriceResponseDetails", "{\"strRFQID\":\"Q72\",\"strSolveFor\":\"StrikePercentage\"}");

            Assert.True(200 == (int)status, solved);
            Assert.Contains(">85.5</string>", solved);
            Assert.Contains(">Rejected</string>", rejected);
            Assert.Contains("EP_StrikePercentage,", _b.SqlOutput);
        }

        // Family: the same Timeout/Rejected normalisation of a procedure's Response: CheckForAsyncStrikeResponsewithMail CheckForAsyncCouponResponsewithMail CheckForAsyncAccUpfrontResponsewithMail
        [Fact]
        public void CheckForAsyncPriceResponsewithMail_NormalisesTimeoutAndRejected()
        {
            // TIMEOUT is expected to come back as Timeout.
            _b.Rows("usp_Check_Price_Response", "Response", "TIMEOUT");
            var (status, timeout) = Post("CheckForAsyncPriceResponsewithMail", "{\"strRFQID\":\"Q73\",\"strTimeout\":\"30\"}");
            // A lower-case "rejected" with a trailing space must still normalise to Rejected, so
            // the match ignores case and surrounding space.
            _b.Rows("usp_Check_Price_Response", "Response", "rejected ");
            var (_, rejected) = Post("CheckForAsyncPriceResponsewithMail", "{\"strRFQID\":\"Q74\",\"strTimeout\":\"30\"}");

            Assert.True(200 == (int)status, timeout);
            Assert.Contains(">Timeout</string>", timeout);
            Assert.Contains(">Rejected</string>", rejected);
            Assert.Contains("usp_Check_Price_Response @RFQ_Request_ID=Q74 @timeout=30", _b.SqlOutput);
        }

        [Fact]
        public void Update_Trade_Proceed_Status_SendsToFIXOnlyForDealerOrSkippedUserGroups()
        {
            // Entity 7 sends no requests. Entity 8 sends them and skips the groups G2 and G1, and
            // the login's group g1 is expected to match G1 despite the case.
            _b.Settings("EQC_SendAvaloqRequestYN,NO,7,NO", "PerformEQCUsingFIXTOFIX,Y,7,N", "EQC_SendAvaloqRequestYN,YES,8,NO",
                "PerformEQCUsingFIXTOFIX,Y,8,N", "EQC_UserGroupsToSkipSuitability,\"G2,G1\",8,");
            _b.Rows("PELRORIO_GET_LOGIN_INFO", "entity_id:bigint,entity_name,entity_code,LoginID,MapType,Role,group_id", "8,Singapore,SG,bob,H,Dealer,g1");

            // Dealer mode sends R81 to FIX even though entity 7 does not send requests.
            var (status, body) = Post("Update_Trade_Proceed_Status", "{\"ER_QuoteRequestId\":\"R81\",\"Mode\":\"Dealer\",\"sUser\":\"bob\",\"EntityID\":7}");
            // User mode on entity 7 only updates the proceed status of R82.
            Post("Update_Trade_Proceed_Status", "{\"ER_QuoteRequestId\":\"R82\",\"Mode\":\"User\",\"sUser\":\"bob\",\"EntityID\":7}");
            // User mode on entity 8, where the login's group is skipped, sends R83 to FIX.
            Post("Update_Trade_Proceed_Status", "{\"ER_QuoteRequestId\":\"R83\",\"Mode\":\"User\",\"sUser\":\"bob\",\"EntityID\":8}");

            Assert.True(200 == (int)status, body);
            string sql = _b.SqlOutput;
            Assert.Contains("Usp_Update_Trade_Proceed_Status @ER_QuoteRequestId=R82", sql);
            Assert.Contains("Pending_Order_Details_With_LP_ID_FixtoFix @csvRFQId=R81", sql, System.StringComparison.OrdinalIgnoreCase);
            Assert.DoesNotContain("@csvRFQId=R82", sql);
            Assert.Contains("@csvRFQId=R83", sql);
        }

        [Fact]
        public void Get_RMList_FollowLRCJoinsTheLoginsRMsElseFiltersTheCustomersEntity()
        {
            // Two RMs in entities 7 and 8. Only the entity-7 host is expected in the first answer.
            _b.Rows("LRC_List_RM_From_Login", "Rel_Manager_Name,Host,Customer_Entity_Id,DealerActivationFlag:int", "RM1,Desk1,7,0", "RM2,Desk2,8,0");

            // With FollowLRC_YN N, the customer's entity filter applies, giving L.Login_Entity_Id
            // = @strEntityId.
            var (status, body) = Post("Get_RMList", "{\"strEntityId\":\"7\",\"strLoginName\":\"rm9\",\"FollowLRC_YN\":\"N\",\"strDeptNameYN\":\"\",\"CB_EntityID\":\"\"}");
            // The padded lower-case flag " y " is expected to count as Y, and department names are
            // asked for.
            Post("Get_RMList", "{\"strEntityId\":\"7\",\"strLoginName\":\"rm9\",\"FollowLRC_YN\":\" y \",\"strDeptNameYN\":\"Y\",\"CB_EntityID\":\"NO\"}");

            Assert.True(200 == (int)status, body);
            Assert.Contains(">Desk1</Host>", body);
            Assert.DoesNotContain("Desk2", body);
            string sql = _b.SqlOutput;
            Assert.Contains("AND L.Login_Entity_Id =  @strEntityId", sql);
            Assert.Contains("' (' + L2.DeptName + ')'", sql);
        }

        [Fact]
        public void Get_RFQ_Details_Chart_PicksTheRankingByProduct()
        {
            // The product DRA/FCN selects the DRAFCN ranking procedure, called with the user as
            // @CreatedBy.
            _b.Rows("Get_Best_PriceProvider_Ranking_DRAFCN", "MaxStrikePercentage,MinStrike", "97,80");

            var (status, body) = Post("Get_RFQ_Details_Chart", "{\"ProductType\":\"DRA/FCN\",\"strUserName\":\"u7\"}");

            Assert.True(200 == (int)status, body);
            Assert.Contains(">97</MaxStrikePercentage>", body);
            Assert.Contains("Get_Best_PriceProvider_Ranking_DRAFCN @CreatedBy=u7", _b.SqlOutput);
        }

        [Fact]
        public void GetBusinessTradeDate_PastTheCutOffRollsOverTheWeekend()
        {
            // A midnight cut-off puts any call time past it, so the trade date rolls forward.
            _b.Rows("Note_Exchange", "Cut_off_time", "00:00:00");
            // The holiday function answers the next business date.
            _b.Rows("func_Holiday_Checking_EQC", "Result:datetime", "2026-03-09");

            var (status, body) = Post("GetBusinessTradeDate", "{\"exchange\":\"HKEX\",\"Trade_Date\":\"06-Mar-2026\",\"Input_Date\":\"06-Mar-2026\",\"GapTime\":0,"
                + "\"Base_Ccy\":\"USD\",\"Quanto_ccy\":\"HKD\",\"BankLocalCcy\":\"SGD\",\"DateMode\":\"F\",\"EnableDynamicWeekendCheck\":\"N\",\"Home_LocalCcy\":\"SGD\","
                + "\"EntityId\":\"7\",\"CheckHomeLocalCcyHoliday\":\"N\",\"Tenor_Code\":\"\",\"EnableMonthEndConcept\":\"N\"}");

            Assert.True(200 == (int)status, body);
            string sql = _b.SqlOutput;
            Assert.Contains("@Exchange=HKEX", sql);
            // The log must show holiday checks at two successive input dates against the same
            // trade date.
            Assert.Contains("@Input_Date=09-Mar-2026 @Trade_Date=06-Mar-2026", sql);
            Assert.Contains("@Input_Date=10-Mar-2026 @Trade_Date=06-Mar-2026", sql);
        }

        // Family: a procedure's OUTPUT parameter as the answer: GetOnlyUserLimit GetUserLimit1 Get_CS_NoOfDaysAccrual GetShareRate GetPDDCode GetUSDBasedDates GetUSDBasedEQODates Get_orderPlaced Get_orderPlaced_with_Margin_Price_Yield Get_orderPlaced_with_Margin_Price_Yield_Phx Get_orderPlaced_with_Margin_Price_Yield_with_routing Get_CFAorderPlaced Update_RedirectedOrders_with_Margin_Price_Yield Update_RedirectedOrders_with_Margin_Price_Yield_For_DB getColumnNameToHide
        [Fact]
        public void GetUserLimit_ReadsTheLimitOutput()
        {
            // The decimal MaxLimit is the procedure's output. The operation answers it as a
            // double.
            _b.Rows("usp_Get_User_Limit", "MaxLimit:decimal", "2500000");

            var (status, body) = Post("GetUserLimit", "{\"sLoginUser\":\"u7\",\"sCcy\":\"USD\",\"sPrd\":\"ELN\"}");

            Assert.True(200 == (int)status, body);
            Assert.Contains(">2500000</double>", body);
            Assert.Contains("usp_Get_User_Limit @LoginUser=u7 @Ccy=USD @Product=ELN", _b.SqlOutput);
        }

        [Fact]
        public void Get_NotionalLimitCheck_PutsTheNotionalIntoTheBandQuery()
        {
            // Two bands for entity 7 in different currencies.
            _b.Rows("BandNotional", "BandCode,DenominationCcy,BN_Entity_Id,Product_Code", "B1,USD,7,ELN", "B2,EUR,7,ELN");

            var (status, body) = Post("Get_NotionalLimitCheck", "{\"userNotional\":1500000,\"entityID\":\"7\",\"productCode\":\"ELN\",\"noteCcy\":\"USD\"}");

            Assert.True(200 == (int)status, body);
            // The notional is written into the SQL text itself, not bound as a parameter.
            Assert.Contains("(1500000 BETWEEN LowerBound AND UpperBound)", _b.SqlOutput);
        }

        // Family: the operations that run one SELECT with their arguments as parameters and return its rows (GetOrderPlacingEligibilityForOldRFQs*, Get_PerDayTRadingLimit, Fun_* table functions ...).
        // Also: GetOrderPlacingEligibilityForOldRFQsForPhoenix GetOrderPlacingEligibilityForOldRFQsForPhx CheckForAllCoupon CheckForAllPrice CheckForAllStrike CheckForAllUpfront CheckForCoupon CheckForPrice CheckForPrice_MultiColumn_SolveAll CheckForStrike CheckForUpfront CheckMaxMatutityDateExpiryDateChange Fill_Exchange_Combo GetBASECCY GetBASEcurrencyforEQO GetFundingFloatingDetails GetMinMaxLimitforRFQ GetMoodysRatingForMail GetPriceresponseforPremium GetShareExchange GetUDTSchemaForELN GetUDTSchemaForEQO GetUDTSchema_DRASwap_WOAutocall GetUDTSchema_Phx GetUDTSchema_Snowball Get_All_Entity_Books Get_All_Of_PriceProvider Get_EQCPRD_Limit Get_EmailId_Branch Get_Entity_for_Login Get_RetailSegddl Get_TemplateDetails Get_fav_exchange_name_json Get_SpecialSpreadAndExceptionType Get_NoteCcy Get_Ralvotia_NoteCcy GetShareRelatedDetails_json GetShareRelatedDetails_json_new GetSharesNames Get_Selected_Share GetDb_Verify_CouponBEN getACCDECMultiQuoteEmailData getBENMultiQuoteEmailData getELNMultiQuoteEmailData getEQOMultiQuoteEmailData getPHXMultiQuoteEmailData getDRAFCNMultiQuoteEmailData getDocgenEmailDetails getDocgenAccDecEmailDetails getTRDSDocGenEmailDetails getTRDSDocGenEmailDetails2 getTRDSDocGenEmailDetails3 getTRDSDocGenEmailDetails4
        [Fact]
        public void GetOrderPlacingEligibilityForOldRFQs_ReturnsTheQuotesRow()
        {
            // Q76 is inactive. Only Q75's row must come back, with EP_Active_YN Y.
            _b.Rows("ELN_Price_Response_Details", "EP_ER_QuoteRequestId,EP_Active_YN,EP_Trade_Proceed_YN", "Q75,Y,N", "Q76,N,N");

            var (status, body) = Post("GetOrderPlacingEligibilityForOldRFQs", "\"Q75\"");

            Assert.True(200 == (int)status, body);
            Assert.Contains(">Y</EP_Active_YN>", body);
            Assert.DoesNotContain(">N</EP_Active_YN>", body);
        }

        // Family: record the e-mail click, then read the product's e-mail function with it: getAccDecQuoteEmailData getBENQuoteEmailData getEQOQuoteEmailData getPHXQuoteEmailData getDRAFCNQuoteEmailData
        [Fact]
        public void getELNQuoteEmailData_PassesTheRecordedClickToTheFunction()
        {
            // The click procedure records the click and answers its time.
            _b.Rows("usp_updateOrderEmailClick", "CurrentDateTime", "02-Mar-2026 10:15");
            _b.Rows("getELNOrderEmailDetails", "RFQID,Product", "R85,ELN");

            // The recorded time reaches the product's e-mail function as @OrderEmailClick, between
            // the RFQ id and the entity.
            var (status, body) = Post("getELNQuoteEmailData", "{\"rfqID\":\"R85\",\"Entity_ID\":\"7\"}");

            Assert.True(200 == (int)status, body);
            Assert.Contains(">ELN</Product>", body);
            Assert.Contains("@rfqID=R85 @OrderEmailClick=02-Mar-2026 10:15 @Entity_ID=7", _b.SqlOutput);
        }

        // Family: the Insert_*_DefaultSettings and Insert_Into*_RFQ (XML) operations, one procedure in a transaction.
        // Also: Insert_ACCDEC_DefaultSettings Insert_DRAFCN_DefaultSettings Insert_DRASwap_WOAutocall_DefaultSettings Insert_EQO_DefaultSettings Insert_PHX_DefaultSettings Insert_Snowball_DefaultSettings Insert_IntoAccumDecum_RFQ Insert_IntoCFA_RFQ Insert_IntoDRAFCN_RFQ Insert_IntoELN_RFQ Insert_IntoEQO_RFQ Insert_Ralvotia_Into_ELN_RFQ InsertRetailXml InsertSchedule InsertNewUpfrontDetails PlaceIndicativeOrder Reject_OrderRelease Update_UserEmailIDs Delete_Allocated_orders Insert_PostOrderAllocation Update_Validated_SuitabilityFlag
        [Fact]
        public void Insert_ELN_DefaultSettings_CallsTheProcedure()
        {
            // The XML of default values is passed as a string and logged as given. The call
            // answers true.
            var (status, body) = Post("Insert_ELN_DefaultSettings", "{\"o_strXMLNote_DefaultValues\":\"<D/>\",\"Entity_ID\":\"7\",\"Login_Id\":\"u7\",\"Application_ID\":\"1\",\"Setting_Type\":\"S\",\"Created_By\":\"u7\"}");

            Assert.True(200 == (int)status, body);
            Assert.Contains(">true</boolean>", body);
            Assert.Contains("usp_Insert_ELN_DefaultSettings @xmlDefaultSettings=<D/> @Entity_Id=7", _b.SqlOutput);
        }

        // Family: the rows sent as one table to the product's insert procedure, its RFQ ids returned: Insert_Dt_AccDec_RFQ Insert_Dt_BEN_RFQ Insert_Dt_DRAFCN_RFQ Insert_Dt_PHX_RFQ Insert_Dt_Snowball_RFQ Insert_Dt_DRASwap_WOAutocall_RFQ saveDeptName
        [Fact]
        public void Insert_Dt_ELN_RFQ_SendsTheRowsAsATableAndReturnsTheIds()
        {
            // The procedure answers the new RFQ ids as a CSV string, and that string is returned.
            _b.Rows("usp_Insert_dt_ELNRFQ", "CSVRFQIds", "R201");
            // WCF JSON dates: /Date(ms)/ counts milliseconds since the Unix epoch in UTC. In the
            // table row they appear as ISO date-times.
            const string dates = "\"ER_SettlmentDate\":\"\\/Date(1767312000000)\\/\",\"ER_ExpiryDate\":\"\\/Date(1798934400000)\\/\",\"ER_MaturityDate\":\"\\/Date(1799107200000)\\/\","
                + "\"ER_TradeDate\":\"\\/Date(1767225600000)\\/\",\"ER_TransactionTime\":\"\\/Date(1767225600000)\\/\"";

            var (status, body) = Post("Insert_Dt_ELN_RFQ", "[{\"ER_PP_ID\":\"PP1\",\"ER_Type\":\"ELN\"," + dates + "},{\"ER_PP_ID\":\"PP2\",\"ER_Type\":\"ELN\"," + dates + "}]");

            Assert.True(200 == (int)status, body);
            Assert.Contains(">R201</string>", body);
            string sql = _b.SqlOutput;
            // The logged table-valued parameter lists each row in parentheses, separated by "; ",
            // with unset columns as NULL. @lastRFQId and @CSVRFQIds follow it.
            Assert.Contains("usp_Insert_dt_ELNRFQ @udtRFQData=[TVP: (PP1, ELN, 2026-01-02T00:00:00, 2027-01-03T00:00:00, 2027-01-05T00:00:00, NULL", sql);
            Assert.Contains("); (PP2, ELN, 2026-01-02T00:00:00", sql);
            Assert.Contains("] @lastRFQId=0 @CSVRFQIds=NULL", sql);
        }

        [Fact]
        public void Insert_Dt_EQO_RFQ_SendsTheRowsAsATableInATransactionAndReturnsTheIds()
        {
            _b.Rows("usp_Insert_dt_EQORFQ", "CSVRFQIds", "R301");
            const string dates = "\"ER_SettlmentDate\":\"\\/Date(1767312000000)\\/\",\"ER_ExpiryDate\":\"\\/Date(1798934400000)\\/\",\"ER_MaturityDate\":\"\\/Date(1799107200000)\\/\","
                + "\"ER_TradeDate\":\"\\/Date(1767225600000)\\/\",\"ER_TransactionTime\":\"\\/Date(1767225600000)\\/\",\"EP_MaturityDate\":\"\\/Date(1799107200000)\\/\",\"EP_Quote_Request_At\":\"\\/Date(1767225600000)\\/\"";

            // ER_PP_ID is numeric in this contract, so it is sent and logged as 7 and 8.
            var (status, body) = Post("Insert_Dt_EQO_RFQ", "[{\"ER_PP_ID\":7,\"ER_Type\":\"EQO\"," + dates + "},{\"ER_PP_ID\":8,\"ER_Type\":\"EQO\"," + dates + "}]");

            Assert.True(200 == (int)status, body);
            Assert.Contains(">R301</string>", body);
            string sql = _b.SqlOutput;
            Assert.Contains("usp_Insert_dt_EQORFQ @udtRFQData=[TVP: (7, EQO, 2026-01-02T00:00:00, 2027-01-03T00:00:00, 2027-01-05T00:00:00, NULL", sql);
            Assert.Contains("); (8, EQO, 2026-01-02T00:00:00", sql);
            Assert.Contains("] @lastRFQId=0 @CSVRFQIds=NULL", sql);
        }

        // Runs SendTradeDetailsToAvaloq for a fill. Family (status update, LP ack only under EQC_SendAvaloqRequestYN): SendTradeDetailsToAvaloq NewOrderSingleResponseToAvaloq SendRepricePerformedMsgToAvaloq
        [Fact]
        public void ProcessExecutionReport_AFillUpdatesTheAvaloqStatusAndOtherExecTypesDoNothing()
        {
            // EQC_SendAvaloqRequestYN is N for entity 7, so no LP acknowledgement is sent and the
            // fill answers false.
            _b.Settings("PerformSuitabilityUsingFIXTOFIX,Y,0,N", "EQC_SendAvaloqRequestYN,N,7,N");
            _b.Rows("usp_Get_EntityID_from_RFQID", "EntityID:bigint", "7");

            var (status, filled) = Post("ProcessExecutionReport", "{\"rfqid\":\"R93\",\"Mode\":\"EXECUTION_REPORT\",\"ExecType\":\"F\"}");
            // Exec type 0 is not a fill. Nothing is run for R94, so the RFQ never appears in the
            // log.
            var (_, other) = Post("ProcessExecutionReport", "{\"rfqid\":\"R94\",\"Mode\":\"EXECUTION_REPORT\",\"ExecType\":\"0\"}");

            Assert.True(200 == (int)status, filled);
            Assert.Contains(">false</boolean>", filled);
            Assert.Contains(">false</boolean>", other);
            string sql = _b.SqlOutput;
            Assert.Contains("usp_Update_Avaloq_Execution_Status @RFQ_ID=R93 @MessageType=TRADE", sql);
            Assert.DoesNotContain("R94", sql);
        }

        [Fact]
        public void UpdateKIDRequestFlag_RequestsTheKIDOnlyOnce()
        {
            // R95 already has its document requested.
            _b.Rows("Fix_Document_map", "FDM_DocumentRequestedYN,FDM_RFQ_ID", "Y,R95");
            string url = _b.Address(Part, "ELNRFQCommonFunctions");

            // The known RFQ answers 2 and gets no KID insert.
            var (status, known) = _b.Soap(url, "IELNRFQCommonFunctions", "UpdateKIDRequestFlag", "<strRFQID>R95</strRFQID><PP_Code>PP1</PP_Code><strLoginId>u7</strLoginId>");
            // The new RFQ R96 gets the KID insert with its provider and login, and answers 0.
            var (_, fresh) = _b.Soap(url, "IELNRFQCommonFunctions", "UpdateKIDRequestFlag", "<strRFQID>R96</strRFQID><PP_Code>PP1</PP_Code><strLoginId>u7</strLoginId>");

            Assert.True(200 == (int)status, known);
            Assert.Contains(">2</UpdateKIDRequestFlagResult>", known);
            Assert.Contains(">0</UpdateKIDRequestFlagResult>", fresh);
            string sql = _b.SqlOutput;
            Assert.Contains("usp_Insert_RFQ_Details_For_KID @RFQID=R96 @PP_Code=PP1 @loginUserID=u7", sql);
            Assert.DoesNotContain("usp_Insert_RFQ_Details_For_KID @RFQID=R95", sql);
        }

        // Family: the first cell of one SELECT, else a default: GetTimeZoneOffset Get_Solve_For Get_Quote_ID Get_NoOfEntityMapped GetYearBasisShortTermValues
        [Fact]
        public void GetTimeZoneOffset_ReadsTheBookingCentresDifferenceElseZero()
        {
            // A time difference of 8 for booking-centre entity 5.
            _b.Rows("CBLocalTimeZone", "CT_TimeZone_Difference,CT_BC_Entity_Id:int", "8,5");

            // The body is a bare JSON number. Entity 5 answers 8, and entity 6 has no row, so it
            // answers the default 0.
            var (status, known) = Post("GetTimeZoneOffset", "5");
            var (_, unknown) = Post("GetTimeZoneOffset", "6");

            Assert.True(200 == (int)status, known);
            Assert.Contains(">8</double>", known);
            Assert.Contains(">0</double>", unknown);
        }

        [Fact]
        public void Update_quoteID_MarksEveryQuoteWithTheSingleQuoteId()
        {
            // The comma list of quotes is bound as one parameter. Each quote's EP_Remark2 is set
            // to the single quote id.
            var (status, body) = Post("Update_quoteID", "{\"strAllQuoteID\":\"Q81,Q82\",\"strSingleQuoteId\":\"Q81\"}");

            Assert.True(200 == (int)status, body);
            string sql = _b.SqlOutput;
            Assert.Contains("SET EP_Remark2 = @strSingleQuoteId", sql);
            Assert.Contains("@strAllQuoteID=Q81,Q82 @strSingleQuoteId=Q81", sql);
        }

        // Family (SOAP, ELNRFQCommonFunctions): one SELECT or procedure returning its rows: GetCommonData GetCommonDataEntityWise GetCommonData_Reason Get_All_Entities_for_Adm Get_Entity_List_From_Login GetLoginByGUID GetDefaultPersonalSettingsInfo GetAllDeptName Get_BookingCenter
        [Fact]
        public void GetCommonData_ReturnsTheRowsOfTheDataType()
        {
            // Two data types are seeded, and only the Tenor rows must come back.
            _b.Rows("Common_Data", "Data_Type,Data_Value,Misc1", "Tenor,3M,1", "Ccy,USD,2");

            var (status, body) = _b.Soap(_b.Address(Part, "ELNRFQCommonFunctions"), "IELNRFQCommonFunctions", "GetCommonData", "<Data_Type>Tenor</Data_Type>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("3M</", body);
            Assert.DoesNotContain("USD", body);
        }

        [Fact]
        public void PerformOrderRelease_OnlyAPlacedOrderGoesToFIX()
        {
            _b.Settings("PerformSuitabilityUsingFIXTOFIX,Y,0,N");
            // Only the queue name "Order Placed" sends the released order on to FIX.
            _b.Rows("USP_PUSH_NEXT_WITH_FourEye_Check_Release_Order", "return_queue_name", "Order Placed");
            var (status, placed) = Post("PerformOrderRelease", "{\"RFQID\":\"R97\",\"TokenID\":\"T1\",\"LoginID\":\"u7\",\"ButtonName\":\"Release\",\"ButtonID\":\"B1\"}");
            // "Checker Queue" answers false, and no pending-order look-up for R98 is logged.
            _b.Rows("USP_PUSH_NEXT_WITH_FourEye_Check_Release_Order", "return_queue_name", "Checker Queue");
            var (_, pending) = Post("PerformOrderRelease", "{\"RFQID\":\"R98\",\"TokenID\":\"T2\",\"LoginID\":\"u7\",\"ButtonName\":\"Release\",\"ButtonID\":\"B1\"}");

            Assert.True(200 == (int)status, placed);
            Assert.Contains(">true</boolean>", placed);
            Assert.Contains(">false</boolean>", pending);
            string sql = _b.SqlOutput;
            Assert.Contains("@tokenid=T1 @login_ID=u7 @button_name=Release @button_id=B1 @Remark=Order Release via WCF service", sql);
            Assert.Contains("@csvRFQId=R97", sql, System.StringComparison.OrdinalIgnoreCase);
            Assert.DoesNotContain("@csvRFQId=R98", sql, System.StringComparison.OrdinalIgnoreCase);
        }

        [Fact]
        public void InsertIntoEmailNotification_QueuesTheMailWithTheNotesToken()
        {
            // The token is the instance whose linked trade id is the note master N77. It is sent
            // as @tokenid=T55.
            _b.Rows("tokeninstance", "TI_ID,TI_Linked_Trade_ID", "T55,N77");

            var (status, body) = Post("InsertIntoEmailNotification", "{\"rfqid\":\"R99\",\"notemasterID\":\"N77\",\"EmailSubject\":\"Order Placed\",\"EmailType\":\"ELN\",\"LoginID\":\"u7\"}");

            Assert.True(200 == (int)status, body);
            Assert.Contains(">true</boolean>", body);
            // The notification is queued with status due and active flag Y.
            Assert.Contains("usp_Insert_Email_Notifications @ENS_Action_Name=Order Placed @ENS_Deal_Ref=N77 @ENS_DealType=ELN @ENS_Action_Done_by=u7 @ENS_Email_Status=due @ENS_Active_YN=Y @tokenid=T55", _b.SqlOutput);
        }

        // Family: one given INSERT/UPDATE with the arguments as parameters, in a transaction: InsertRetailOC Update_Ralvotia_Price_ELN_RFQ (Update_quoteID above)
        [Fact]
        public void InsertRetailOC_AndUpdate_Ralvotia_Price_ELN_RFQ_RunTheirSqlWithTheArguments()
        {
            // An existing price row for Q91, whose offer price the second call updates.
            _b.Rows("ELN_Price_Response_Details", "EP_ER_QuoteRequestId,EP_OfferPrice", "Q91,98");

            // Every member is bound to a like-named parameter of the INSERT, without the str
            // prefix.
            var (status, inserted) = Post("InsertRetailOC", "{\"strRelID\":\"REL1\",\"strCustomerName\":\"Ann\",\"strRMName\":\"rm1\",\"strPWID\":\"PW1\",\"strSegment\":\"S\",\"strTSO\":\"T\","
                + "\"strDebiting\":\"D1\",\"strISA\":\"I\",\"strStraussSXA\":\"X\",\"strPhone\":\"123\",\"strNotAI\":\"N\"}");
            // The price, the user and the RFQ id bind the UPDATE.
            var (_, updated) = Post("Update_Ralvotia_Price_ELN_RFQ", "{\"RFQ_No\":\"Q91\",\"Price\":\"99.5\",\"User\":\"u7\"}");

            Assert.True(200 == (int)status, inserted);
            Assert.Contains(">true</boolean>", updated);
            string sql = _b.SqlOutput;
            Assert.Contains("@RelID=REL1 @CustomerName=Ann @RMName=rm1 @PWID=PW1", sql);
            Assert.Contains("set EP_OfferPrice= @strOffer_Price", sql);
            Assert.Contains("@strOffer_Price=99.5 @user=u7 @RFQ_ID=Q91", sql);
        }

        // Family: the bulk inserts, a table plus the price providers, answering one row per RFQ: Insert_Dt_AccDec_Bulk_RFQ Insert_Dt_BEN_Bulk_RFQ Insert_Dt_DRAFCN_Bulk_RFQ Insert_Dt_OPT_Bulk_RFQ Insert_Dt_PHX_Bulk_RFQ
        [Fact]
        public void Insert_Dt_ELN_Bulk_RFQ_SendsTheTableAndTheProvidersAndReturnsTheRFQs()
        {
            // The bulk procedure answers one row per provider RFQ, with its code and id.
            _b.Rows("usp_Insert_dt_ELNRFQ_Bulk_Insertion", "ER_QuoteRequestId,PP_Code,PP_ID", "R401,PPA,1", "R402,PPB,2");
            const string dates = "\"ER_SettlmentDate\":\"\\/Date(1767312000000)\\/\",\"ER_ExpiryDate\":\"\\/Date(1798934400000)\\/\",\"ER_MaturityDate\":\"\\/Date(1799107200000)\\/\","
                + "\"ER_TradeDate\":\"\\/Date(1767225600000)\\/\",\"ER_TransactionTime\":\"\\/Date(1767225600000)\\/\"";

            // One RFQ row is sent as a table, with the provider ids as the pipe-separated string
            // 1|2.
            var (status, body) = Post("Insert_Dt_ELN_Bulk_RFQ", "{\"dtRFQDataDC\":[{\"ER_PP_ID\":\"PP1\",\"ER_Type\":\"ELN\"," + dates + "}],\"strAllPPID\":\"1|2\"}");

            Assert.True(200 == (int)status, body);
            Assert.Contains(">R402</ER_QuoteRequestId>", body);
            Assert.Contains(">PPA</PP_Code>", body);
            Assert.Contains("usp_Insert_dt_ELNRFQ_Bulk_Insertion @udtRFQData=[TVP: (PP1, ELN, 2026-01-02T00:00:00", _b.SqlOutput);
            Assert.Contains("@lastRFQId=0 @strAllPPID=1|2", _b.SqlOutput);
        }

        /// <summary>
        /// The UTC tick count divided by 10^7 gives whole seconds, and the modulo by 10^8 keeps at
        /// most eight digits. This makes this run's subjects and codes differ from mails left by
        /// earlier runs.
        /// </summary>
        private static readonly string Run = (DateTime.UtcNow.Ticks / 10000000 % 100000000).ToString();

        /// <summary>
        /// A new file with the given text, in a folder of its own in the fixture's data folder (the mail jobs leave the files
        /// they attached open).
        /// </summary>
        private string MailFile(string name, string text)
        {
            // A new GUID folder for each file lets tests reuse names such as logo.png without
            // clashing. Nothing deletes these files.
            string path = Path.Combine(_b.DataFolder, "mail", Guid.NewGuid().ToString("N"), name);
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllText(path, text);
            return path;
        }

        // Family: the dealer desk's mail of an HTML-encoded body, answered or one-way: Notify_ToDealerDeskGroupEmailID Notify_ToDealerDeskGroupEmailID_OneWay
        [Theory]
        [InlineData("Notify_ToDealerDeskGroupEmailID")]
        [InlineData("Notify_ToDealerDeskGroupEmailID_OneWay")]
        public void Notify_ToDealerDeskGroupEmailID_MailsTheDecodedHtmlToEachRecipient(string op)
        {
            // Points entity 7's mail settings at the local server and fails at once if the server
            // is down.
            _b.Settings(SmtpServer.Settings("7"));
            // The subject holds the operation name and Run, so each InlineData case finds only its
            // own mail.
            string subject = op + " " + Run;

            // The recipients are separated by a comma and end in a semicolon. The message is
            // HTML-encoded and must reach the mail decoded.
            var (status, body) = Post(op, "{\"I_EntityId\":\"7\",\"I_LoginId\":\"rm1\",\"sToEmailId\":\"desk1@bank.test, desk2@bank.test;\","
                + "\"NotifyMessage\":\"&lt;b&gt;Order Q61 placed&lt;/b&gt;\",\"sNotifySubject\":\"" + subject + "\"}");

            Assert.True((int)status < 300, body);
            // One-way operations have no answer body, so only the answered operation must report
            // SUCCESSFUL.
            Assert.True(op.EndsWith("OneWay") || body.Contains(">SUCCESSFUL</oErrorResponse>"), body);
            string mail = SmtpServer.Mail(subject);
            Assert.Contains("X-MailFrom: desk@bank.test", mail);
            // The recipients are expected as the two addresses joined by a comma and a space, with
            // the trailing semicolon dropped.
            Assert.Contains("X-RcptTo: desk1@bank.test, desk2@bank.test", mail);
            Assert.Contains("Content-Type: text/html", mail);
            Assert.Contains("\n<b>Order Q61 placed</b>", mail);
        }

        [Fact]
        public void Notify_ToDealerDeskGroupEmailID_IncompleteSetup_AnswersTheMissingSettingsAndSendsNothing()
        {
            // Only the user and password are set, so the server and port are missing.
            _b.Settings("SMTP_Mail_User,desk@bank.test,7,", "SMTP_Mail_Password,secret,7,");
            string subject = "Incomplete " + Run;

            var (status, body) = Post("Notify_ToDealerDeskGroupEmailID", "{\"I_EntityId\":\"7\",\"I_LoginId\":\"rm1\",\"sToEmailId\":\"desk1@bank.test\","
                + "\"NotifyMessage\":\"Hi\",\"sNotifySubject\":\"" + subject + "\"}");

            Assert.True(200 == (int)status, body);
            // The missing settings are named in brackets, and the call still answers with status
            // 200.
            Assert.Contains("<ErrMsg>Incomplete eMail setup.[SMTP Mail Server][SMTP Mail Port] not set.</ErrMsg><oErrorResponse>UNSUCCESSFUL<", body);
            // Sent checks once, without Mail's wait, that no mail with this subject arrived.
            Assert.Null(SmtpServer.Sent(subject));
        }

        // Family: the mail with the files of FilePath attached and the images inline, answered or one-way: Notify_ToDealerDeskGroupEmailID_imageContent Notify_ToDealerDeskGroupEmailID_imageContent_oneWay
        [Theory]
        [InlineData("Notify_ToDealerDeskGroupEmailID_imageContent")]
        [InlineData("Notify_ToDealerDeskGroupEmailID_imageContent_oneWay")]
        public void Notify_ToDealerDeskGroupEmailID_imageContent_AttachesTheFilesAndTheImagesUnderTheirIds(string op)
        {
            _b.Settings(SmtpServer.Settings("7"));
            // The term sheet attaches as a file. The logo goes inline under imageID logo7, which
            // the HTML refers to as cid:logo7.
            string subject = op + " " + Run, sheet = MailFile("sheet.txt", "TERMSHEET"), logo = MailFile("logo.png", "PNG1");

            var (status, body) = Post(op, "{\"I_EntityId\":\"7\",\"I_LoginId\":\"rm1\",\"sToEmailId\":\"desk3@bank.test\",\"NotifyMessage\":\"<p><img src='cid:logo7'/></p>\","
                + "\"sNotifySubject\":\"" + subject + "\",\"FilePath\":\"" + sheet + "\",\"oImageDetails\":[{\"imageID\":\"logo7\",\"imagePath\":\"" + logo + "\"}]}");

            Assert.True((int)status < 300, body);
            Assert.True(op.EndsWith("oneWay") || body.Contains(">SUCCESSFUL</oErrorResponse>"), body);
            string mail = SmtpServer.Mail(subject);
            Assert.Contains("X-RcptTo: desk3@bank.test", mail);
            Assert.Contains("\n<p><img src='cid:logo7'/></p>", mail);
            Assert.Contains("content-disposition: attachment; filename=sheet.txt", mail, StringComparison.OrdinalIgnoreCase);
            // Attachment content is base64-encoded in the mail, so the test looks for the encoding
            // of the file's text.
            Assert.Contains(Convert.ToBase64String(System.Text.Encoding.ASCII.GetBytes("TERMSHEET")), mail);
            Assert.Contains("content-ID: <logo7>", mail, StringComparison.OrdinalIgnoreCase);
            Assert.Contains("content-disposition: inline; filename=logo.png", mail, StringComparison.OrdinalIgnoreCase);
        }

        [Fact]
        public void Notify_ToDealerDeskGroupEmailID_imageContentOnly_SendsEachImageInlineUnderItsId()
        {
            // The image's id is bound to the attachment's ContentId as the string it is.
            _b.Settings(SmtpServer.Settings("7"));
            // Two images, each expected inline under its own id, with no file attachments.
            string subject = "Images only " + Run, logo = MailFile("logo.png", "PNG1"), chart = MailFile("chart.png", "PNG2");

            var (status, body) = Post("Notify_ToDealerDeskGroupEmailID_imageContentOnly", "{\"I_EntityId\":\"7\",\"I_LoginId\":\"rm1\",\"sToEmailId\":\"desk4@bank.test\","
                + "\"NotifyMessage\":\"<img src='cid:logo'/><img src='cid:chart'/>\",\"sNotifySubject\":\"" + subject + "\",\"oImageDetails\":["
                + "{\"imageID\":\"logo\",\"imagePath\":\"" + logo + "\"},{\"imageID\":\"chart\",\"imagePath\":\"" + chart + "\"}]}");

            Assert.True(200 == (int)status, body);
            Assert.Contains(">SUCCESSFUL</oErrorResponse>", body);
            string mail = SmtpServer.Mail(subject);
            Assert.Contains("content-ID: <logo>", mail, StringComparison.OrdinalIgnoreCase);
            Assert.Contains("content-ID: <chart>", mail, StringComparison.OrdinalIgnoreCase);
            Assert.Contains("content-disposition: inline; filename=chart.png", mail, StringComparison.OrdinalIgnoreCase);
            Assert.Contains("\n<img src='cid:logo'/><img src='cid:chart'/>", mail);
        }

        [Fact]
        public void Notify_ToDealerDeskGroupEmailID_fileAttachmentOnly_AttachesEachFileOfTheList()
        {
            _b.Settings(SmtpServer.Settings("7"));
            // Two files whose names must each appear in one attachment header.
            string subject = "Files only " + Run, a = MailFile("a.txt", "FIRST"), c = MailFile("c.txt", "SECOND");

            // Empty pieces of the list (a doubled or trailing semicolon) are skipped.
            var (status, body) = Post("Notify_ToDealerDeskGroupEmailID_fileAttachmentOnly", "{\"I_EntityId\":\"7\",\"I_LoginId\":\"rm1\",\"sToEmailId\":\"desk5@bank.test\","
                + "\"NotifyMessage\":\"<p>Files</p>\",\"sNotifySubject\":\"" + subject + "\",\"FilePath\":\"" + a + ";;" + c + ";\"}");

            Assert.True(200 == (int)status, body);
            Assert.Contains(">SUCCESSFUL</oErrorResponse>", body);
            string mail = SmtpServer.Mail(subject);
            Assert.Contains("content-disposition: attachment; filename=a.txt", mail, StringComparison.OrdinalIgnoreCase);
            Assert.Contains("content-disposition: attachment; filename=c.txt", mail, StringComparison.OrdinalIgnoreCase);
            // Exactly two attachment headers, so the empty pieces of the list produce no
            // attachments.
            Assert.Equal(2, mail.Split('\n').Count(l => l.StartsWith("content-disposition: attachment", StringComparison.OrdinalIgnoreCase)));
            Assert.Contains("\n<p>Files</p>", mail);
        }

        [Fact]
        public void Notify_ToDealerDeskGroupEmailID_fileAttachmentOnly_MissingFile_AnswersThatNoMailCouldBeSent()
        {
            // This sender reports its failures instead of throwing them.
            _b.Settings(SmtpServer.Settings("7"));
            string subject = "Missing file " + Run;

            // The path points at a file that does not exist in the data folder.
            var (status, body) = Post("Notify_ToDealerDeskGroupEmailID_fileAttachmentOnly", "{\"I_EntityId\":\"7\",\"I_LoginId\":\"rm1\",\"sToEmailId\":\"desk5@bank.test\","
                + "\"NotifyMessage\":\"<p>Files</p>\",\"sNotifySubject\":\"" + subject + "\",\"FilePath\":\"" + Path.Combine(_b.DataFolder, "none.txt") + "\"}");

            Assert.True(200 == (int)status, body);
            // The failure comes back in ErrMsg with UNSUCCESSFUL and status 200, and no mail is
            // sent.
            Assert.Contains("<ErrMsg>Exception: Cannot send mail. Check email setup.</ErrMsg><oErrorResponse>UNSUCCESSFUL<", body);
            Assert.Null(SmtpServer.Sent(subject));
        }

        [Fact]
        public void Notify_OTP_MailsTheOneTimePasswordToTheLoginsPrimaryAddress()
        {
            _b.Settings(SmtpServer.Settings("7"));
            // A per-run recipient lets Mail pick the OTP mail by its X-RcptTo line.
            string to = "otp" + Run + "@bank.test";
            // The OTP is expected at the primary address, not the secondary one.
            _b.Rows("Login", "L_Id,Primary_Email_Address,Secondary_Email_Address,Primary_Phone_Number,Secondary_Phone_Number", "otp1," + to + ",other@bank.test,111,222");

            var (status, body) = Post("Notify_OTP", "{\"I_EntityId\":\"7\",\"I_LoginId\":\"otp1\",\"I_LSS_OTP_NotificationMethod\":\"MAILOTP\",\"strOTP\":\"480213\"}");

            Assert.True(200 == (int)status, body);
            Assert.Contains(">SUCCESSFUL</oErrorResponse>", body);
            string mail = SmtpServer.Mail("X-RcptTo: " + to);
            Assert.Contains("Subject: Your EQ Connect Account", mail);
            Assert.Contains("your EQ connect one time password is 480213.", mail);
            Assert.Contains("@I_LoginId=otp1", _b.SqlOutput);
        }

        [Fact]
        public void Notify_OTP_LoginWithoutContact_AnswersNotFoundAndSendsNothing()
        {
            _b.Settings(SmtpServer.Settings("7"));
            // Only the header is seeded, so the login has neither an address nor a phone.
            _b.Rows("Login", "L_Id,Primary_Email_Address,Secondary_Email_Address,Primary_Phone_Number,Secondary_Phone_Number");

            // The OTP is 1 followed by Run, so the absence check cannot match an earlier run's
            // mail.
            var (status, body) = Post("Notify_OTP", "{\"I_EntityId\":\"7\",\"I_LoginId\":\"otp2\",\"I_LSS_OTP_NotificationMethod\":\"MAILOTP\",\"strOTP\":\"1" + Run + "\"}");

            Assert.True(200 == (int)status, body);
            Assert.Contains("<ErrMsg>EmailId Or Phone Number Not Found!</ErrMsg>", body);
            Assert.Null(SmtpServer.Sent("password is 1" + Run + "."));
        }

        [Fact]
        public void Notify_Password_MailsTheNewPasswordUnderTheEntitysProjectName()
        {
            // Adds the project-name setting to entity 7's mail settings. That name fills both the
            // subject and the body of the password mail.
            _b.Settings(SmtpServer.Settings("7").Concat(new[] { "LSS_NotifyPassword_ProjectName,Pelro" + Run + ",7," }).ToArray());
            _b.Rows("Login", "L_Id,Primary_Email_Address,Secondary_Email_Address,Primary_Phone_Number,Secondary_Phone_Number", "pw1,pw1@bank.test,,111,");

            // SMSMAIL still sends the mail to the primary address.
            var (status, body) = Post("Notify_Password", "{\"I_GroupID\":\"G1\",\"I_EntityId\":\"7\",\"I_LoginId\":\"pw1\",\"I_LSS_Password_NotificationMethod\":\"SMSMAIL\",\"I_NewPwd\":\"N3w!pwd\"}");

            Assert.True(200 == (int)status, body);
            Assert.Contains(">SUCCESSFUL</oErrorResponse>", body);
            string mail = SmtpServer.Mail("Subject: Your Pelro" + Run + " Account");
            Assert.Contains("X-RcptTo: pw1@bank.test", mail);
            Assert.Contains("your Pelro" + Run + " login password is N3w!pwd.", mail);
        }

        [Fact]
        public void Notify_Password_NoNotificationMethod_AnswersThatTheMethodIsInvalid()
        {
            _b.Settings(SmtpServer.Settings("7").Concat(new[] { "LSS_NotifyPassword_ProjectName,None" + Run + ",7," }).ToArray());
            _b.Rows("Login", "L_Id,Primary_Email_Address,Secondary_Email_Address,Primary_Phone_Number,Secondary_Phone_Number", "pw2,pw2@bank.test,,111,");

            // Method NONE sends nothing and answers that the method is invalid.
            var (status, body) = Post("Notify_Password", "{\"I_GroupID\":\"G1\",\"I_EntityId\":\"7\",\"I_LoginId\":\"pw2\",\"I_LSS_Password_NotificationMethod\":\"NONE\",\"I_NewPwd\":\"x\"}");

            Assert.True(200 == (int)status, body);
            Assert.Contains("<ErrMsg>Contact administrator. Invalid notification method</ErrMsg><oErrorResponse>UNSUCCESSFUL<", body);
            Assert.Null(SmtpServer.Sent("Subject: Your None" + Run + " Account"));
        }

        [Fact]
        public void SendQuoteRedirectionMail_MailsTheBuyersRedirectionMailOfThePoolPendingOrder()
        {
            _b.Settings(SmtpServer.Settings("7"));
            string subject = "Redirected " + Run;
            // The procedure supplies the buyer's address, an HTML-encoded body and the subject.
            // The mail must carry the decoded HTML.
            _b.Rows("usp_Send_Order_Notification_Email_Redirection", "BuyerEmailID,BuyerHTML,BuyerEmailSubject", "buyer@bank.test,&lt;i&gt;Q62 redirected&lt;/i&gt;," + subject);

            var (status, body) = Post("SendQuoteRedirectionMail", "{\"strEntityID\":\"7\",\"LoginUser\":\"rm1\",\"ER_QuoteRequestId\":\"Q62\",\"strRMEmailIdforOrderConfirm\":\"rm1@bank.test\"}");

            Assert.True(200 == (int)status, body);
            Assert.Contains(">true</boolean>", body);
            // The database emailer is passed as 0 and the status as Pool Pending. The service then
            // sends the mail itself, as the SMTP check shows.
            Assert.Contains("usp_Send_Order_Notification_Email_Redirection @RFQID=Q62 @isDatabaseEmailerEnabled=0 @ExternalOrderStatus=Pool Pending", _b.SqlOutput);
            string mail = SmtpServer.Mail(subject);
            Assert.Contains("X-RcptTo: buyer@bank.test", mail);
            Assert.Contains("\n<i>Q62 redirected</i>", mail);
        }

        [Fact]
        public void Update_RedirectedOrders_with_Margin_Price_Yield_For_DB_Phx_UpdatesTheOrderThenMailsTheBuyer()
        {
            _b.Settings(SmtpServer.Settings("7"));
            string subject = "Phx redirected " + Run;
            _b.Rows("usp_Send_Order_Notification_Email_Redirection", "BuyerEmailID,BuyerHTML,BuyerEmailSubject", "buyer@bank.test,Q63 updated," + subject);

            // The limit prices are all passed, and empty ones stay empty strings.
            var (status, body) = Post("Update_RedirectedOrders_with_Margin_Price_Yield_For_DB_Phx", "{\"strEntityID\":\"7\",\"orderQuantity\":\"250000\",\"strType\":\"Limit\","
                + "\"strLimitPrice1\":\"98.5\",\"strLimitPrice2\":\"\",\"strLimitPrice3\":\"\",\"strLimitPrice4\":\"\",\"ER_QuoteRequestId\":\"Q63\",\"LoginUser\":\"rm1\",\"strMargin\":\"0.5\","
                + "\"strClientPrice\":\"99\",\"strClientYield\":\"4.1\",\"strBookingBranch\":\"SG\",\"strRMNameforOrderConfirm\":\"Ann\",\"strRMEmailIdforOrderConfirm\":\"ann@bank.test\","
                + "\"strOrderComment\":\"c\",\"strConfirmReason\":\"r\",\"strAdvisoryReason\":\"a\",\"strPreTradeXml\":\"<x/>\"}");

            Assert.True(200 == (int)status, body);
            Assert.Contains(">true</boolean>", body);
            string sql = _b.SqlOutput;
            // The order is updated through the Phx redirect procedure first. The redirection mail
            // follows with the same RFQ id.
            Assert.Contains("usp_Update_Order_Redirect_Details_YN_With_Margin_Price_Yield_Phx @OrderQty=250000 @ER_QuoteRequestId=Q63 @OrderType=Limit @ER_LimitPrice1=98.5", sql);
            Assert.Contains("@EP_RM_Margin=0.5 @EP_Client_Price=99 @EP_Client_Yield=4.1 @EP_Deal_Booking_Branch=SG @ER_RMName=Ann @ER_EmailId=ann@bank.test", sql);
            Assert.Contains("usp_Send_Order_Notification_Email_Redirection @RFQID=Q63 @isDatabaseEmailerEnabled=0 @ExternalOrderStatus=Pool Pending", sql);
            Assert.Contains("X-RcptTo: buyer@bank.test", SmtpServer.Mail(subject));
        }
    }

    /// <summary>The tests' SMTP server, started by .ci/smtp: 127.0.0.1:2525, each mail a file in /tmp/backend-smtp/mail/new.</summary>
    internal static class SmtpServer
    {
        /// <summary>
        /// Folder in which the SMTP server writes each received mail as its own file. Sent and Mail
        /// scan it.
        /// </summary>
        public const string Folder = "/tmp/backend-smtp/mail/new";

        /// <summary>
        /// The entity's mail settings (rows of VU_PELRORIO_CONFIGS) for this server, sending as desk@bank.test without SSL;
        /// fails the test when no server answers.
        /// </summary>
        public static string[] Settings(string entity)
        {
            try
            {
                // Opening and closing a TCP connection only checks that something listens on the
                // port.
                using (new TcpClient("127.0.0.1", 2525)) { }
            }
            catch (SocketException)
            {
                Assert.Fail("No SMTP server on 127.0.0.1:2525: start it with `sudo .ci/smtp` (see README).");
            }
            return new[] { "SMTP_Mail_Server,127.0.0.1", "SMTP_Mail_User,desk@bank.test", "SMTP_Mail_Password,secret", "SMTP_Mail_Port,2525", "SMTP_Enable_SSL,N" }
                .Select(row => row + "," + entity + ",").ToArray();
        }

        /// <summary>The file of the mail received that holds the text (in a line of it), or null.</summary>
        public static string Sent(string text)
        {
            // Returns the path of the first file that has a line containing the text, not the mail
            // itself. Before the server has created the folder, it returns null.
            return Directory.Exists(Folder) ? Directory.GetFiles(Folder)
                .FirstOrDefault(file => File.ReadAllLines(file).Any(l => l.Contains(text))) : null;
        }

        /// <summary>
        /// The mail received that holds the text, waiting up to 30 s for it (one-way jobs answer before they send); its
        /// file goes.
        /// </summary>
        public static string Mail(string text)
        {
            // Polls every 200 ms until 30 seconds have passed.
            for (DateTime until = DateTime.UtcNow.AddSeconds(30); ; Thread.Sleep(200))
            {
                string file = Sent(text);
                if (file != null)
                {
                    string mail = File.ReadAllText(file);
                    // Deleting the mail once read keeps a later search for the same text from
                    // finding it again.
                    File.Delete(file);
                    return mail;
                }
                // Before the deadline the assertion holds and the loop sleeps and retries. After
                // the deadline it fails and ends the loop.
                Assert.True(DateTime.UtcNow < until, "No mail holding \"" + text + "\" came to the SMTP server.");
            }
        }
    }
}
