/*
 * Tests the product creation wrapper SOAP service, with each operation body sent for the
 * IProductCreationWrapper contract through Call. Tests give rows for the procedures and tables an
 * operation reads, then check the answer and the recorded SQL. Several tests call twice with
 * different rows so that both branches of an operation show. Deal, NmRfq and Invalid share one
 * case, a deal of an unknown template whose save answers note master 0 and the Invalid warning;
 * the operations built on that save are checked for how they pass the warning on. The constructor
 * clears no rows.
 */
using Xunit;

namespace BackEnd.Tests
{
    /// <summary>198_PelroRioServicesProductCreationW: the product creation wrapper service, as the host hosts it.</summary>
    [Collection("BackEnd")]
    public class ProductCreationWrapperTests
    {
        /// <summary>
        /// Declares the d prefix for the service's data contract namespace. NmRfq and the rfq body
        /// put their members under it in ordinal name order, the order DataContractSerializer reads
        /// by default.
        /// </summary>
        private const string D = "xmlns:d=\"http://schemas.datacontract.org/2004/07/PelroRio.Services.ProductCreationWrapper\"";
        // A deal of a template that Template_Master does not hold: 254's SaveUCP answers one row with its warning and no note master.
        private const string Deal = "&lt;NewDataSet&gt;&lt;Deal&gt;&lt;ISIN&gt;XS1&lt;/ISIN&gt;&lt;/Deal&gt;&lt;/NewDataSet&gt;";
        /// <summary>
        /// The warning the save of Deal answers. Tests expect it as WarningMessage, or as
        /// ErrorMessage from GenearteNoteMasterAndInsertRFQs.
        /// </summary>
        private const string Invalid = "Invalid Template Found. . Aborting further Migration for this record.";
        private readonly BackEndFixture _b;

        public ProductCreationWrapperTests(BackEndFixture b)
        {
            _b = b;
        }

        private (int Status, string Body) Call(string operation, string body)
        {
            var (status, answer) = _b.Soap(_b.Address("198_PelroRioServicesProductCreationW", "ProductCreationWrapper"), "IProductCreationWrapper", operation, body);
            return ((int)status, answer);
        }

        /// <summary>
        /// A quote body for the note master operations: the given quote id, the unknown template
        /// BAD_T, user jdoe and Deal.
        /// </summary>
        private static string NmRfq(string quoteId)
        {
            return "<nmrfqdata " + D + "><d:QuoteID>" + quoteId + "</d:QuoteID><d:TemplateCode>BAD_T</d:TemplateCode><d:UserID>jdoe</d:UserID><d:XMLString>" + Deal + "</d:XMLString></nmrfqdata>";
        }

        [Fact]
        public void PlaceOrder_InsertsTheOrderAndDealOfTheRfqAndAnswersTheDealId()
        {
            // The RFQ's details: note master 61, creator jdoe and customer 501. These reappear
            // below as @NoteMasterId, @UserName and the first value of both table rows.
            _b.Rows("usp_FetchDetailsFromRFQID_SellSide", "Note_Master_Id:int,ER_Created_By,ER_BuySide_EntityName,CustomerName,CustomerID:int", "61,jdoe,Sales A,Acme Ltd,501");
            // Column lists only, with no rows: they give the shapes of the table-valued parameters
            // that the recorded SQL prints as [TVP: ...].
            _b.Rows("UDT_NoteOrders", "Deal_Customer_Type,BS_Direction,Customer_Name,RM_Name,RM_Employee_ID,Book_Name,No_Of_Shares,Nominal_Amount,CustomerID,Strike_Price:float,"
                + "Customer_Price_NR:float,Customer_Yield:float,Remark,Currency,Spot_Price:float,Deal_Type,Note_deal_Id,LegCount,Parent_Deal_ID,Order_Status,Book_ID");
            _b.Rows("UDT_NoteDeals", "CustomerID,LegCount,Note_deal_Id,Field_Name,Field_Value,NoteOrders_Clmn,NoteAccount_Clmn,NoteDealsMisc_Clmn,NoteMaster_Clmn");
            // The single NoteDealID that PlaceOrder is expected to answer.
            _b.Rows("UCP_InsertNoteDealsNoteOrders", "NoteDealID", "ND-77");

            var (status, body) = Call("PlaceOrder", "<RFQ_id>9001</RFQ_id><notional>250000</notional><orderType>Limit</orderType><Denomination>1000</Denomination><Currency>EUR</Currency><TradeType>SECONDARY market</TradeType>");

            Assert.True(status == 200, body);
            Assert.Contains("PlaceOrderResult>ND-77<", body);
            string sql = _b.SqlOutput;
            Assert.Contains("usp_FetchDetailsFromRFQID_SellSide @RFQID=9001", sql);
            // The trade type SECONDARY market is sent as Secondary Market under Bond_Trade_Type,
            // with customer 501 and leg count 1.
            Assert.Contains("@UDT_UCPDealData=[TVP: (501, 1, , Bond_Trade_Type, Secondary Market,", sql);
            // In the order row, the notional 250000 fills both the share count and the nominal
            // amount. The numbers the request does not carry are 0, the deal type is Electronic
            // Order and the status is New.
            Assert.Contains("@UDT_OrderData=[TVP: (Customer, Buy, Acme Ltd, , , , 250000, 250000, 501, 0, 0, 0, , EUR, 0, Electronic Order, , 1, , New, )] @NoteMasterId=61", sql);
            Assert.Contains("@UserName=jdoe", sql);
        }

        [Fact]
        public void PlaceOrder_OfAnUnknownRfqAnswersNothing()
        {
            // With no details for RFQ 9002, the answer is nil and no insert is sent.
            var (status, body) = Call("PlaceOrder", "<RFQ_id>9002</RFQ_id><notional>1</notional><orderType>Limit</orderType><Denomination>1</Denomination><Currency>EUR</Currency><TradeType>Primary</TradeType>");

            Assert.True(status == 200, body);
            Assert.Contains("PlaceOrderResult i:nil=\"true\"", body);
            Assert.DoesNotContain("UCP_InsertNoteDealsNoteOrders", _b.SqlOutput);
        }

        // The procedure's output lists; an empty note master asks nothing, and no RFQ ids is an error.
        [Fact]
        public void InsertRFQsFromNotematerIntersection_AnswersTheRfqsOfTheIntersection()
        {
            // The quoted cells hold commas, so 901,902 and 11,12 each come back whole as one csv
            // list.
            _b.Rows("usp_UCP_FetchIntersectionAndInsertRFQs_EQCEurope", "outRFQIDs,outPPCodes,outRequestXML,outPPCodes1,outPPIDs,outCA_Remark", "\"901,902\",BNP;SG,<r/>,BNP,\"11,12\",");
            string rfq = "<rfqdata " + D + "><d:ExternalQuoteID>EQ1</d:ExternalQuoteID><d:FIXSessionID>FS1</d:FIXSessionID><d:NoteMasterID>{0}</d:NoteMasterID><d:PriceProviders>BNP,SG</d:PriceProviders>"
                + "<d:buySideQuoteRequestID>BQ1</d:buySideQuoteRequestID><d:loginID>jdoe</d:loginID><d:solveFor>Coupon</d:solveFor><d:subTemplateCode>FCN1</d:subTemplateCode></rfqdata>";

            var (status, body) = Call("InsertRFQsFromNotematerIntersection", string.Format(rfq, "61"));
            // An empty NoteMasterID: the error comes back and the procedure gets no row that
            // starts with an empty value, as the last check shows.
            var (_, none) = Call("InsertRFQsFromNotematerIntersection", string.Format(rfq, ""));
            // Now only an empty outRFQIDs, so the call for note master 62 gets no RFQ ids and
            // answers the same error.
            _b.Rows("usp_UCP_FetchIntersectionAndInsertRFQs_EQCEurope", "outRFQIDs", "");
            var (_, failed) = Call("InsertRFQsFromNotematerIntersection", string.Format(rfq, "62"));

            Assert.True(status == 200, body);
            Assert.Contains("csvRfqIds>901,902<", body);
            Assert.Contains("csvPPIDs>11,12<", body);
            Assert.Contains("NoteMasterID>61<", body);
            Assert.Contains("ErrorMessage>Unable to generate RFQs<", none);
            Assert.Contains("ErrorMessage>Unable to generate RFQs<", failed);
            string sql = _b.SqlOutput;
            // The table row orders note master, solve-for, sub-template, an empty value, buy-side
            // request, session and external quote. The price providers go as @LP and the login as
            // @UserId.
            Assert.Contains("usp_UCP_FetchIntersectionAndInsertRFQs_EQCEurope @udtRFQ=[TVP: (61, Coupon, FCN1, , BQ1, FS1, EQ1)] @UserId=jdoe @LP=BNP,SG", sql);
            Assert.DoesNotContain("@udtRFQ=[TVP: (,", sql);
        }

        // A termsheet there is done; else the RFQ workflow's button (Common_Data's RESTAPI_IndTSButtons) makes its token.
        [Fact]
        public void processIndicativeTermsheetRequest_MakesATokenOnlyWithoutATermsheet()
        {
            // TRUE means the termsheet is there, so the call answers true and no button lookup is
            // made.
            _b.Rows("USP_SOLAR_CheckifTermsheetExists", "ReturnVal", "TRUE");
            var (status, there) = Call("processIndicativeTermsheetRequest", "<Login_ID>jdoe</Login_ID><RFQID>9001</RFQID><Product_Code>FCN</Product_Code>");
            Assert.DoesNotContain("Get_commonDataVal", _b.SqlOutput);
            _b.Rows("USP_SOLAR_CheckifTermsheetExists", "ReturnVal", "FALSE");
            // Two buttons. The token is expected to use BTN_RFQ, the one whose Misc1 is
            // RFQWorkflow, rather than the first row.
            _b.Rows("Get_commonDataVal", "Data_Value,Misc1", "BTN_DOC,DocumentWorkflow", "BTN_RFQ,RFQWorkflow");
            var (_, made) = Call("processIndicativeTermsheetRequest", "<Login_ID>jdoe</Login_ID><RFQID>9001</RFQID><Product_Code>FCN</Product_Code>");

            Assert.True(status == 200, there);
            Assert.Contains("processIndicativeTermsheetRequestResult>true<", there);
            Assert.Contains("processIndicativeTermsheetRequestResult>true<", made);
            string sql = _b.SqlOutput;
            Assert.Contains("Get_commonDataVal @data_type=RESTAPI_IndTSButtons", sql);
            Assert.Contains("usp_SOLAR_RESTAPI_Create_Ind_Termsheet_Token @ButtonCode=BTN_RFQ @RFQID=9001 @Login_ID=jdoe", sql);
        }

        [Fact]
        public void processKIDRequest_IsTrueOnlyWhenTheKidIsThere()
        {
            _b.Rows("USP_SOLAR_CheckifKIDExists", "ReturnVal", "TRUE");
            var (status, there) = Call("processKIDRequest", "<Login_ID>jdoe</Login_ID><RFQID>9001</RFQID><Product_Code>FCN</Product_Code>");
            // Lower-case true is expected to answer false, so only the exact TRUE counts as the
            // KID being there.
            _b.Rows("USP_SOLAR_CheckifKIDExists", "ReturnVal", "true");
            var (_, other) = Call("processKIDRequest", "<Login_ID>jdoe</Login_ID><RFQID>9001</RFQID><Product_Code>FCN</Product_Code>");

            Assert.True(status == 200, there);
            Assert.Contains("processKIDRequestResult>true<", there);
            Assert.Contains("processKIDRequestResult>false<", other);
            Assert.Contains("USP_SOLAR_CheckifKIDExists @QuoteID=9001", _b.SqlOutput);
        }

        [Fact]
        public void InsertRFQs_AnswersTheSavesRows()
        {
            // SubTempalateCode keeps the contract's spelling. The unknown template leads to the
            // save's row with note master 0 and the warning.
            var (status, body) = Call("InsertRFQs", "<XMLString>" + Deal + "</XMLString><TemplateCode>BAD_T</TemplateCode><SubTempalateCode></SubTempalateCode><HedgingType>RFQ</HedgingType><UserID>jdoe</UserID><EntityID>1</EntityID>");

            Assert.True(status == 200, body);
            Assert.Contains("NoteMasterID>0<", body);
            Assert.Contains("WarningMessage>" + Invalid + "<", body);
            Assert.Contains("template_code='BAD_T'", _b.SqlOutput);
        }

        // The RFQ's details are saved as a deal of its Product's template; no note master answers "".
        [Fact]
        public void InsertRFQData_SavesTheRfqDetailsUnderTheirProduct()
        {
            // Product BAD_T is the template the details are saved under, as the template_code
            // check on the SQL shows.
            _b.Rows("usp_Get_RFQ_Details_SellSideEmailPricer", "Product,RFQ_ID:int,Notional", "BAD_T,9001,100");

            var (status, body) = Call("InsertRFQData", "<RFQ_ID>9001</RFQ_ID><CreatedBy>jdoe</CreatedBy><HedgingType>RFQ</HedgingType><EntityID>1</EntityID>");

            Assert.True(status == 200, body);
            // An empty element rather than nil when the save makes no note master.
            Assert.Contains("<InsertRFQDataResult></InsertRFQDataResult>", body);
            string sql = _b.SqlOutput;
            Assert.Contains("usp_Get_RFQ_Details_SellSideEmailPricer @RFQ_ID=9001", sql);
            Assert.Contains("template_code='BAD_T'", sql);
        }

        [Fact]
        public void GenearteNoteMasterAndInsertRFQs_AnswersTheSavesWarningWithoutANoteMaster()
        {
            // With an empty quote id, the save's warning comes back as ErrorMessage, and the
            // intersection procedure is never asked.
            var (status, body) = Call("GenearteNoteMasterAndInsertRFQs", NmRfq(""));

            Assert.True(status == 200, body);
            Assert.Contains("ErrorMessage>" + Invalid + "<", body);
            Assert.DoesNotContain("usp_UCP_FetchIntersectionAndInsertRFQs_EQCEurope", _b.SqlOutput);
        }

        // The quote's note master is updated by the save; a quote without one is not saved.
        [Fact]
        public void insertOrderDetailsAndPlaceOrder_UpdatesTheQuotesNoteMasterAndPassesOnItsWarning()
        {
            // No ELN_RFQ row for Q1 yet, so the save is not reached and the answer carries the
            // generic processing warning.
            var (status, none) = Call("insertOrderDetailsAndPlaceOrder", NmRfq("Q1"));
            Assert.DoesNotContain("template_code=", _b.SqlOutput);
            // Quote Q1 now names note master 61, so the save runs and its Invalid warning is
            // passed on.
            _b.Rows("ELN_RFQ", "ER_NM_ID:int,ER_Quoterequestid", "61,Q1");
            var (_, saved) = Call("insertOrderDetailsAndPlaceOrder", NmRfq("Q1"));

            Assert.True(status == 200, none);
            Assert.Contains("WarningMessage>Error occurred while processing<", none);
            Assert.Contains("WarningMessage>" + Invalid + "<", saved);
            string sql = _b.SqlOutput;
            Assert.Contains("ELN_RFQ  WITH (NOLOCK)   WHERE ER_Quoterequestid = @RFQ_id @RFQ_id=Q1", sql);
            // The failed save stops the flow before any ticket is inserted.
            Assert.DoesNotContain("UCP_Solar_InsertTicket", sql);
        }
    }
}
