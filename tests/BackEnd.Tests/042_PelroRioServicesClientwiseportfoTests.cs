/*
 * Exercises the client-wise portfolio holding service end to end over HTTP. Each test seeds the
 * rows a procedure or function should return through the shared BackEndFixture, posts JSON to one
 * operation and parses the answer. It then checks two things: the answer, and the SQL text the
 * fixture captured for that call. Reads are judged by the values of one member, scalar functions
 * by the root element's text, and writes by the literal "true" plus the EXEC line with its
 * parameters and table-valued rows. calculateCRR has its own helper, which also stages entity
 * settings and clears them in a finally block.
 */
using System.Linq;
using System.Net;
using System.Xml.Linq;
using Xunit;

namespace BackEnd.Tests
{
    /// <summary>042_PelroRioServicesClientwiseportfo: the client-wise portfolio holding service (REST), as the host hosts it.</summary>
    [Collection("BackEnd")]
    [ClearRowsAfterTest]
    public class ClientwiseportfoTests
    {
        /// <summary>
        /// Combined with the service name in the fixture's Address to build every endpoint these
        /// tests post to.
        /// </summary>
        private const string Part = "042_PelroRioServicesClientwiseportfo";
        private readonly BackEndFixture _b;

        /// <summary>
        /// xUnit injects the fixture through the "BackEnd" collection, so the tests share one host
        /// and one captured SQL output.
        /// </summary>
        public ClientwiseportfoTests(BackEndFixture b)
        {
            _b = b;
        }

        // The operations have no web attribute but calculateCRR's: a POST of the wrapped (or one bare) JSON argument, answered in XML.
        private XDocument Post(string operation, string json)
        {
            // The URL is the service address plus "/" plus the operation name, for example
            // ".../ClientWiseportfolioHolding/GetCDDealDetails".
            var (status, body) = _b.PostJson(_b.Address(Part, "ClientWiseportfolioHolding") + "/" + operation, json);
            // The response body is the assertion message, so a server error shows its own text in
            // the test output instead of a bare status mismatch.
            Assert.True(status == HttpStatusCode.OK, operation + ": " + body);
            // XDocument.Parse throws on a non-XML answer, which fails the test before any member
            // is inspected.
            return XDocument.Parse(body);
        }

        private static string Value(XDocument doc, string member)
        {
            // Matching on LocalName ignores the data-contract namespaces of the answer; First
            // throws when no element has that name, failing the caller.
            return doc.Descendants().First(e => e.Name.LocalName == member).Value;
        }

        // The reads that pass their arguments to one procedure and answer its rows: GetGraphDataForPortfolioAll,
        // GetGraphDataForPortfolioSPV, GetBusinessDateDetails, Get_FundIPODetails,
        // Get_FundIPOSubscriptionDetails, Get_FundIPOOrderDetails, GetFundAllocClientQty, GetPrivateListProduct,
        // GetSwiftSSITagMapping, GetReconTotalBatches, Get_OpeningBalCcy, GetMandatoryDocument,
        // GetUploadedDocuments, GetDocumentEvent, GetCDRedempProdDetails, GetCDDealDetails, GetTemplateList,
        // GetFundExpiryOrders, GetSecuritiesList, DB_GetRMDetails, FillOrderDetails, GetTBillDealDetails; and by their SELECTs GetFundAllocSubscriptionUnits, Get_FundAllocsub_CP_details and GetPortfolios.
        // Those of no argument (GetSODBatchDetails, Get_RepoTempDetails, Get_RepoDefaultValues, GetFundHouse_AllocBlotter,
        // DB_USP_GetCustodian) are posted "{}": an empty JSON body ends the host under Mono (README, 053).
        [Theory]
        [InlineData("GetGraphDataForPortfolioAll", "\"C1\"", "CustomerHolding_Portfolio_client", "CEHDF_Facility_Code", "@CustomerID=C1")]
        [InlineData("GetGraphDataForPortfolioSPV", "{\"CustID\":\"C1\",\"Portfolio\":\"P9\"}", "CustomerHolding_Portfolio_SPV", "CEHD_Stock_Code", "P9")]
        [InlineData("GetBusinessDateDetails", "\"3\"", "Get_BusinessDateDetails", "FTD_transaction_Date", "3")]
        [InlineData("Get_FundIPODetails", "{\"fromDate\":\"01-Jan-2026\",\"ToDate\":\"31-Jan-2026\"}", "USP_IPOFundDetails", "Product_Name", "31-Jan-2026")]
        [InlineData("Get_FundIPOSubscriptionDetails", "{\"NotemasterID\":\"77\",\"TranType\":\"SUB\",\"entityID\":\"3\"}", "USP_FundIPOSubscriptionDetails", "Note_Deal_Id", "SUB")]
        [InlineData("Get_FundIPOOrderDetails", "{\"NoteMasterID\":\"77\",\"EntityID\":\"3\",\"Mode\":\"M1\",\"TranType\":\"SUB\"}", "USP_GetFundIPOOrderDetails", "CIF", "M1")]
        [InlineData("GetFundAllocClientQty", "{\"NotemasterID\":\"77\",\"EntityID\":\"3\",\"TranType\":\"RED\"}", "GetFundAllocClientQty", "Qty", "RED")]
        [InlineData("GetPrivateListProduct", "{\"I_strListName\":\"L1\",\"I_strLoginId\":\"u1\"}", "GetPrivateListProductdetails", "Product_Name", "L1")]
        [InlineData("GetSwiftSSITagMapping", "\"B7\"", "USP_GetSwiftSSITagMapping", "Tag", "B7")]
        [InlineData("GetReconTotalBatches", "{\"ReconDate\":\"2026-01-05\",\"custodian\":\"CU\",\"mode\":\"H\"}", "USP_GetReconTotalBatches", "BatchNo", "CU")]
        [InlineData("Get_OpeningBalCcy", "{\"ReconDate\":\"2026-01-05\",\"ReconBatch\":\"B2\"}", "Get_OpeningBalCcy", "OpeningBalanceCCy", "B2")]
        [InlineData("GetMandatoryDocument", "{\"LoginUser\":\"u1\",\"Template\":\"T1\",\"segment\":\"S\",\"OrderPlacementMode\":\"O\",\"TransactionType\":\"B\",\"ProductRef\":12,\"MiscConditions\":\"\"}", "GetMandatoryDocument", "TemplateCode", "T1")]
        [InlineData("GetUploadedDocuments", "{\"LoginUser\":\"u1\",\"Template\":\"T1\",\"NotemasterID\":\"77\"}", "GetUploadedDocuments", "TemplateCode", "77")]
        [InlineData("GetDocumentEvent", "\"u1\"", "GetDocumentEvent", "EventCode", "u1")]
        [InlineData("GetCDRedempProdDetails", "{\"strNoteMasterId\":\"77\",\"strMINo\":\"M5\"}", "USP_GetCDProdDetails", "ProductCode", "M5")]
        [InlineData("GetCDDealDetails", "\"D4\"", "USP_GetCDDealDetails", "ProductCode", "D4")]
        [InlineData("GetTemplateList", "{\"riskprofile\":\"R2\",\"invobjective\":\"I3\"}", "USP_GetTemplatesList_proposalGen", "Scheme_Name", "I3")]
        [InlineData("GetFundExpiryOrders", "{\"EntityID\":\"3\",\"TemplateCode\":\"FT\"}", "USP_FundsExpiryOrdersDetails", "BS_Direction", "FT")]
        [InlineData("GetSecuritiesList", "\"EQ\"", "USPGetTransfeerProductList", "Param1", "EQ")]
        [InlineData("DB_GetRMDetails", "{\"LoginID\":\"u1\",\"userprofileCond\":\"C\",\"mode\":\"V\"}", "USP_RMUploadData", "Name", "u1")]
        [InlineData("FillOrderDetails", "{\"notemasterID\":\"77\",\"templateCode\":\"TT\"}", "USP_TransferOrderDetails", "SecurityName", "TT")]
        [InlineData("GetTBillDealDetails", "\"D8\"", "USP_GetTBillDealDetails", "Product_Name", "D8")]
        [InlineData("GetFundAllocSubscriptionUnits", "{\"NotemasterID\":\"77\",\"EntityID\":\"3\",\"TranType\":\"SUB\"}", "GetFundAllocSubscriptionUnits", "TotalsubscriptionUnit", "SUB")]
        [InlineData("Get_FundAllocsub_CP_details", "{\"NotemasterID\":\"78\",\"EntityID\":\"3\",\"TranType\":\"SUB\"}", "Get_FundAllocsub_CP_details", "Reoffer_Price", "78")]
        [InlineData("GetPortfolios", "{\"CustId\":\"C1\",\"Ccy\":\"USD\"}", "Get_CustomerPortfolioDesc", "PortfolioName", "USD")]
        [InlineData("GetSODBatchDetails", "{}", "Get_SODBatchDetails", "Data_value", "Get_SODBatchDetails")]
        [InlineData("Get_RepoTempDetails", "{}", "Get_RepoTempDetails", "product", "Get_RepoTempDetails")]
        [InlineData("Get_RepoDefaultValues", "{}", "Repo_defaultvalue", "Spread", "Repo_defaultvalue")]
        [InlineData("GetFundHouse_AllocBlotter", "{}", "GetFundHouse_AllocBlotter", "fund_umbrella", "GetFundHouse_AllocBlotter")]
        [InlineData("DB_USP_GetCustodian", "{}", "USP_GetCustodian", "CustodianName", "USP_GetCustodian")]
        public void ProcedureReads_AnswerTheProceduresRows(string operation, string json, string procedure, string member, string sent)
        {
            // Seeds two rows with values v1 and v2 in the column named by member, so the answer
            // must carry both back.
            _b.Rows(procedure, member, "v1", "v2");

            XDocument doc = Post(operation, json);

            // Assert.Equal on sequences compares in order and by count: exactly two elements with
            // that local name, v1 then v2, or the test fails.
            Assert.Equal(new[] { "v1", "v2" }, doc.Descendants().Where(e => e.Name.LocalName == member).Select(e => e.Value));
            // Carriage returns are removed before splitting so the line search works whatever the
            // line endings; First takes the first captured line naming the procedure and throws if
            // it was never called.
            string exec = _b.SqlOutput.Replace("\r", "").Split('\n').First(l => l.Contains(procedure));
            // For example GetSwiftSSITagMapping must produce a USP_GetSwiftSSITagMapping line
            // containing "B7". For the no-argument reads, sent is the procedure name itself, so
            // this only proves the call happened.
            Assert.Contains(sent, exec);
        }
        // The reads that answer one scalar function's value: GetIframeYesNo, GetSODProcessingPWD, GetSchemeName,
        // GetNominalAmtvalidation, Get_minimum_nominal, Getincremental_nominal, GetCashREconClosingBalance, GetCashREconOpeningBalance.
        [Theory]
        [InlineData("GetIframeYesNo", "{}", "Get_IframeYesNo", "Get_IframeYesNo")]
        [InlineData("GetSODProcessingPWD", "{}", "Get_SODProcessingPWD", "Get_SODProcessingPWD")]
        [InlineData("GetSchemeName", "\"77\"", "GetSchemeName_Repo", "@NoteMasterID=77")]
        [InlineData("GetNominalAmtvalidation", "{\"minimumnominal\":\"10\",\"incrementalnominal\":\"5\",\"availablenominal\":\"100\",\"actualnominal\":\"40\"}", "Hardblock_Nominal", "@actualnominal=40")]
        [InlineData("Get_minimum_nominal", "\"77\"", "get_minimum_nominal_repo", "@nmid=77")]
        [InlineData("Getincremental_nominal", "\"77\"", "get_incremental_nominal_repo", "@nmid=77")]
        [InlineData("GetCashREconClosingBalance", "{\"ReconDate\":\"2026-01-05\",\"ReconBatch\":\"B2\"}", "GetCashREconClosingBalance", "@ReconBatch=B2")]
        [InlineData("GetCashREconOpeningBalance", "{\"ReconDate\":\"2026-01-05\",\"ReconBatch\":\"B3\"}", "GetCashREconOpeningBalance", "@ReconBatch=B3")]
        public void ScalarReads_AnswerTheFunctionsValue(string operation, string json, string function, string sent)
        {
            // One row whose Value column is R7 stands in for the scalar function's result.
            _b.Rows(function, "Value", "R7");

            // A scalar answer is the root element's text, so R7 must come back unchanged and
            // unwrapped.
            Assert.Equal("R7", Post(operation, json).Root.Value);
            // For GetNominalAmtvalidation the captured Hardblock_Nominal line must contain
            // "@actualnominal=40", the last of its four arguments.
            Assert.Contains(sent, _b.SqlOutput.Replace("\r", "").Split('\n').First(l => l.Contains(function)));
        }

        // The writes that run one procedure with their arguments and answer true once it has run: UpdatefundManualAllocation,
        // DeleteSwiftSSITagmapping, CancelOrderCD, CancelOrderTBill, InsertCustomerHodling (the entity name sent empty),
        // ExpiredFundOrder, CancelTransferTrade, DeleteDoc_UploadDoc, Get_FIFO_Allocation_Funds.
        [Theory]
        [InlineData("UpdatefundManualAllocation", "{\"NoteDealID\":\"N1\",\"AllocatedAmt\":\"500\",\"CounterPartyNotedealID\":\"N2\"}", "EXEC USP_UpdateFundManualAllocation @notedealid=N1 @nominalAmt=500 @CounterPartyNotedealID=N2")]
        [InlineData("DeleteSwiftSSITagmapping", "{\"BrokerId\":\"B7\",\"StrTagValue\":\"57A\"}", "EXEC USP_DeleteSwiftSSITagmapping @BrokerId=B7 @TagValue=57A")]
        [InlineData("CancelOrderCD", "{\"NoteDealID\":\"N1\",\"Remark\":\"r\"}", "EXEC USP_CancelOrder_CD @RefNo=N1 @Remark=r")]
        [InlineData("CancelOrderTBill", "{\"NoteDealID\":\"N3\",\"Remark\":\"r\"}", "EXEC USP_CancelOrder_TBills @RefNo=N3 @Remark=r")]
        [InlineData("InsertCustomerHodling", "{\"UserId\":\"u1\",\"EntityName\":\"E\",\"GlobalServerDate\":\"2026-01-05\"}", "EXEC USP_Insert_Customer_Holding_Snapshot @Record_Date=2026-01-05 @LoginID=u1")]
        [InlineData("ExpiredFundOrder", "{\"EntityID\":\"3\",\"LoginUser\":\"u1\",\"TemplateCode\":\"FT\",\"NoteDealID\":\"N4\"}", "EXEC USP_FundsExpiredOrders @EntityID=3 @login_ID=u1 @TemplateCode=FT @dealID=N4")]
        [InlineData("CancelTransferTrade", "{\"TradeId\":\"T1\",\"Remark\":\"r\",\"LoginID\":\"u1\"}", "EXEC USPCancelTransfertrade @TradeId=T1 @Remark=r @LoginID=u1")]
        [InlineData("DeleteDoc_UploadDoc", "{\"NoterefID\":\"77\",\"eventcode\":\"EV\",\"DGI_ID\":\"9\"}", "EXEC USP_DeleteDocument @NoteRefID=77 @Event=EV @DGI_ID=9")]
        [InlineData("Get_FIFO_Allocation_Funds", "{\"notemasterID\":\"77\",\"loginid\":\"u1\",\"counterpartynoteDealID\":\"N2\"}", "usp_FIFO_Allocation_Funds] @notemasterid=77 @LoginId=u1 @counterpartydealid=N2")]
        public void ProcedureWrites_RunTheProcedureAndAnswerTrue(string operation, string json, string exec)
        {
            // No rows are seeded: a write answers "true" once its procedure has run, whatever the
            // procedure returns.
            Assert.Equal("true", Post(operation, json).Root.Value);
            // The expected text pins the procedure name, the parameter names, their order and the
            // single spaces between them. For InsertCustomerHodling it pins the record date and
            // login only.
            Assert.Contains(exec, _b.SqlOutput);
        }

        // CHKDuplicateSwiftSSITagmapping: a duplicate is a row that the check procedure answers.
        [Fact]
        public void CHKDuplicateSwiftSSITagmapping_IsTrueOnlyWhenTheCheckAnswersARow()
        {
            const string json = "{\"BrokerId\":\"B7\",\"StrTagValue\":\"57A\"}";
            // Nothing is seeded yet, so the check procedure answers no rows and the result must be
            // false; this step has to come before the Rows call below.
            Assert.Equal("false", Post("CHKDuplicateSwiftSSITagmapping", json).Root.Value);
            // Any single row makes the pair a duplicate; the column and value are not what decides
            // it.
            _b.Rows("USP_CHKDuplicateSwiftSSITagmapping", "BrokerId", "B7");
            Assert.Equal("true", Post("CHKDuplicateSwiftSSITagmapping", json).Root.Value);
        }

        // ValidationPendingRO_ID_row: the deal is valid only when the check's first row says 1 in its output column.
        [Fact]
        public void ValidationPendingRO_ID_row_IsTrueOnlyForOutput1()
        {
            const string json = "{\"note_deal_id\":\"N5\",\"LoginID\":\"u1\",\"notemasterID\":\"77\",\"counterpartynoteDealID\":\"N2\"}";
            // With no rows the deal is not valid.
            Assert.Equal("false", Post("ValidationPendingRO_ID_row", json).Root.Value);
            _b.Rows("USPValidationPendingRO_ID", "output", "0");
            // A row whose output is 0 still answers false, so mere presence of a row is not
            // enough.
            Assert.Equal("false", Post("ValidationPendingRO_ID_row", json).Root.Value);
            // This second Rows call for the same procedure must take the place of the 0 row,
            // because the check reads only the first row.
            _b.Rows("USPValidationPendingRO_ID", "output", "1");
            Assert.Equal("true", Post("ValidationPendingRO_ID_row", json).Root.Value);
            // Only the leading NoteDealID parameter is pinned; the remaining parameters are not
            // checked here.
            Assert.Contains("EXEC USPValidationPendingRO_ID @NoteDealID=N5", _b.SqlOutput);
        }
    

        // The allocation writes that send the deals as a table-valued parameter with their arguments and answer true once
        // the procedure has run: updatefilled_status, ApproveAllocation, RejectAllocation, ResetAllocation (through the
        // reject procedure), DB_CustomerDealAndUpdateOrder, SaveSwiftSSITagmapping, HoldingReconInsertUpdate; and
        // SaveCustProposalDocument (the document's bytes).
        private const string Deals = "\"objdealdetails\":[{\"Allocated\":\"Y\",\"NotedealID\":\"N1\"}]";

        [Theory]
        [InlineData("updatefilled_status", "{" + Deals + ",\"LoginID\":\"u1\"}", "EXEC USP_FundsAlloc_FillConfirmation @UDT_FundAllocDeals=[TVP: (Y, N1)] @LoginID=u1")]
        [InlineData("ApproveAllocation", "{" + Deals + ",\"entityID\":\"3\",\"LoginID\":\"u1\",\"notemasterID\":\"77\",\"counterpartynoteDealID\":\"N2\"}", "EXEC USP_FundsApproveAlloc @UDT_FundAllocDeals=[TVP: (Y, N1)] @LoginID=u1 @EntityID=3 @NoteMasterID=77 @CounterPartynotedeal=N2")]
        [InlineData("RejectAllocation", "{" + Deals + ",\"entityID\":\"3\",\"LoginID\":\"u1\",\"notemasterID\":\"77\",\"counterpartynoteDealID\":\"N2\"}", "EXEC USP_FundsRejectAlloc @UDT_FundAllocDeals=[TVP: (Y, N1)] @LoginID=u1 @EntityID=3 @NoteMasterID=77 @CounterPartynotedeal=N2")]
        [InlineData("ResetAllocation", "{" + Deals + ",\"entityID\":\"4\",\"LoginID\":\"u1\",\"notemasterID\":\"77\",\"counterpartynoteDealID\":\"N2\"}", "EXEC USP_FundsRejectAlloc @UDT_FundAllocDeals=[TVP: (Y, N1)] @LoginID=u1 @EntityID=4")]
        [InlineData("DB_CustomerDealAndUpdateOrder", "{\"objdealdetails\":[{\"RO_ID\":\"R1\",\"Nominal_Amt\":100,\"FX_Rate\":\"1.5\"}],\"LoginID\":\"u1\",\"counterpartynoteDealID\":\"N2\",\"Mode\":\"M\",\"notemasterID\":\"77\"}", "EXEC USP_Funds_CustomerDealAndUpdateOrder @UDT_FundAllocDeals=[TVP: (R1, 100, ")]
        [InlineData("SaveSwiftSSITagmapping", "{\"SaveSwiftSSITagMapping\":[{\"Tag\":\"57A\",\"tagValue\":\"V\",\"tagName\":\"Acct\",\"ActiveYN\":\"Y\",\"BrokerId\":\"B7\",\"Description\":\"d\"}],\"Mode\":\"I\"}", "EXEC USP_SaveSwiftSSITagmapping @udt_SwiftSSITagmapping=[TVP: (57A, V, Acct, Y, B7, d)] @Mode=I")]
        [InlineData("HoldingReconInsertUpdate", "{\"LoginID\":\"u1\",\"Custodian\":\"CU\",\"HoldingReconDataArray\":[{\"ISIN\":\"XS1\",\"Available_Qty\":\"10\",\"IUDType\":\"I\"}]}", "EXEC USP_InsertUpdate_HoldingRecon_MT535 @LoginID=u1 @Custodian=CU @UDFT_HoldingRecon_MT535=[TVP: (XS1, 10, I)]")]
        [InlineData("SaveCustProposalDocument", "{\"byteData\":[65,66,67],\"Doctype\":\"pdf\",\"Login\":\"u1\",\"ProposalID\":\"P1\",\"customerId\":\"C1\"}", "@DOCType=pdf @Login=u1 @ProposalID=P1 @customerID=C1")]
        public void TableWrites_SendTheRowsAndAnswerTrue(string operation, string json, string exec)
        {
            // Table writes answer "true" just as the plain writes do.
            Assert.Equal("true", Post(operation, json).Root.Value);
            // The TVP rows appear inside the EXEC text as "[TVP: (...)]", with the columns in the
            // order the JSON object lists them.
            Assert.Contains(exec, _b.SqlOutput);
        }

        // Allow_ApproveReject_Allocation answers the first row's note_deal_id, empty when the check answers none.
        [Fact]
        public void Allow_ApproveReject_Allocation_AnswersTheFirstRowsDeal()
        {
            const string json = "{" + Deals + ",\"loginID\":\"u1\",\"counterpartynoteDealID\":\"N2\"}";
            // With no rows the answer is the empty string, not a missing element, since Root.Value
            // must equal "".
            Assert.Equal("", Post("Allow_ApproveReject_Allocation", json).Root.Value);
            // Two rows are seeded so the assertion below shows that only the first row's deal is
            // taken.
            _b.Rows("USP_FundsAllow_ApproveReject_Alloc", "note_deal_id", "N9", "N8");
            // N9 comes back, not N8 or a list of both.
            Assert.Equal("N9", Post("Allow_ApproveReject_Allocation", json).Root.Value);
            // The login parameter name is LoginID in the EXEC line while the JSON sends "loginID".
            Assert.Contains("EXEC USP_FundsAllow_ApproveReject_Alloc @UDT_FundAllocDeals=[TVP: (Y, N1)] @LoginID=u1 @counterpartynoteDealID=N2", _b.SqlOutput);
        }

        // The reads that send a table or several values and answer the procedure's rows: ValidationPendingRO_ID,
        // SaveRMUpload, GetRepoDetails (of the first request only; its one argument posted bare).
        [Theory]
        [InlineData("ValidationPendingRO_ID", "{" + Deals + ",\"LoginID\":\"u1\",\"counterpartynoteDealID\":\"N2\"}", "USPValidationPendingRO_ID", "NoteDealID", "@UDT_FundAllocDeals=[TVP: (Y, N1)] @LoginID=u1 @counterpartynoteDealID=N2")]
        [InlineData("SaveRMUpload", "{\"DC_RMUpload\":[{\"ID\":\"1\",\"Name\":\"Ann\",\"Email\":\"a@x\",\"Contact\":\"9\",\"Segment\":\"S\",\"Type\":\"RM\"}],\"loginID\":\"u1\"}", "USP_SaveRMDetails", "Remark", "@UDT_RMDetails=[TVP: (1, Ann, a@x, 9, S, RM)]")]
        [InlineData("GetRepoDetails", "[{\"LongName\":\"L\",\"Portfolio\":\"P\",\"CustID\":\"C1\",\"NominalAmt\":\"100\",\"RepoRate\":\"2\",\"Spread\":\"0.1\",\"Haircut\":\"5\",\"Tenor\":\"1M\",\"SettlementType\":\"T\",\"PurchaseDate\":\"2026-01-05\",\"PayDayConvention\":\"F\"},{\"LongName\":\"X\"}]", "RepurchaseAgreement_Calc", "RepoInterest", "@LongName=L @Portfolio=P @CustID=C1 @NominalAmt=100 @RepoRate=2 @Spread=0.1 @Haircut=5 @Tenor=1M @SettlementType=T @PurchaseDate=2026-01-05 @PayDayConvention=F")]
        public void TableReads_AnswerTheProceduresRows(string operation, string json, string procedure, string member, string sent)
        {
            // Same two-row seeding as the plain procedure reads.
            _b.Rows(procedure, member, "v1", "v2");

            XDocument doc = Post(operation, json);

            // The answer must list exactly v1 then v2 under the member's local name.
            Assert.Equal(new[] { "v1", "v2" }, doc.Descendants().Where(e => e.Name.LocalName == member).Select(e => e.Value));
            // Single, unlike First in the plain reads, fails when more than one captured line
            // names the procedure. For GetRepoDetails, whose body is a bare two-element array,
            // this means the second element must not produce a second call.
            Assert.Contains(sent, _b.SqlOutput.Replace("\r", "").Split('\n').Single(l => l.Contains(procedure)));
        }

        // GetCashReconDetails answers the procedure's table as XML with its schema.
        [Fact]
        public void GetCashReconDetails_AnswersTheTableAsXml()
        {
            // The header lists the columns, and ":decimal" types Amount; the following argument is
            // one comma-separated row, USD with 12.5.
            _b.Rows("GET_DetailsForCashRecon", "Ccy,Amount:decimal", "USD,12.5");

            // The root's text is itself an XML document carried as escaped text, hence the second
            // parse below.
            string xml = Post("GetCashReconDetails", "{\"ReconDate\":\"2026-01-05\",\"ReconBatch\":\"B2\"}").Root.Value;

            XDocument table = XDocument.Parse(xml);
            // The decimal must come back formatted as 12.5.
            Assert.Equal("12.5", table.Descendants().First(e => e.Name.LocalName == "Amount").Value);
            // Both recon arguments appear in order on the GET_DetailsForCashRecon call.
            Assert.Contains("GET_DetailsForCashRecon @ReconDate=2026-01-05 @ReconBatch=B2", _b.SqlOutput);
        }

        // calculateCRR (JSON in and out) saves the request's keys as the UDFs of a product of the template that the entity's
        // CRRCalculation_TemplateCode names, through 254's UCP_UCPCTL.SaveGenericUCP, then reads the rating saved for the new
        // note master (usp_FetchCRRResult). The rows the save reads: u1's entity (its first column), template CRR_T (id 12,
        // basket size 7), its Age and Income UDFs mapped to the keys of those names, and the note master (61) created.
        private string CalculateCRR(bool templateSet, string crrRows)
        {
            // Each setting string reads name, value for the entity, entity ID, default for other
            // entities. Here entity 3 gets CRR_T with an empty default; the empty array leaves the
            // template code unset for the 4001 case.
            _b.Settings(templateSet ? new[] { "CRRCalculation_TemplateCode,CRR_T,3," } : new string[0]);
            // Entity 3 here matches both the setting above and the EntityID in the request header.
            _b.Rows("Login", "Login_Entity_Id:int,L_Id,U_Id", "3,u1,G1");
            // Template 12 is active and coded CRR_T, the code the setting names.
            _b.Rows("Template_Master", "template_id:int,template_code,ActiveYN_Flag", "12,CRR_T,Y");
            _b.Rows("Scheme_Codes", "Template_Id:int,Basket_Size,Template_Asset_Class,Scheme_Alias", "12,7,SUIT,CRR");
            // A header with no data rows: the save finds no override for the template.
            _b.Rows("Template_Override_Master", "TOM_Sub_Template_Name,TOM_Sub_Template_Code,TOM_ID,TOM_Template_ID");
            _b.Rows("UDF_META_DATA", "ExcelColumnName,UDFFieldName,Field_Name,Field_Display_Name,Field_PelroRio_Type,Mandatory,ScheduleChk,CustomTabReference,UDF_Feature1,Field_Default_Value,Reference,Misc5,Misc3,InterFace_Link",
                "Age,Age,Age,Age,TEXT,N,N,,,,,,,Age", "Income,Income,Income,Income,TEXT,N,N,,,,,,,Income");
            // The save's answer row creates note master 61, which the response echoes as
            // PelroRioRefID and which is passed to usp_FetchCRRResult.
            _b.Rows("UCP_ProductCreation", "RowNumber:int,NoteMasterID:int,OrderNo,DealNo,WarningMessage", "1,61,O61,D61,Saved");
            // The first '|' piece is the header and each later piece a row. "CRR|Medium" gives one
            // rating of Medium, "CRR" gives no row, and "CRR,NoteMasterId|,61" gives one row whose
            // CRR is blank.
            _b.Rows("usp_FetchCRRResult", crrRows.Split('|'));
            // The finally block runs even when an assertion below throws, so the template setting
            // never outlives this helper.
            try
            {
                // Posted directly rather than through Post because calculateCRR answers JSON,
                // which XDocument.Parse would reject.
                var (status, body) = _b.PostJson(_b.Address(Part, "ClientWiseportfolioHolding") + "/calculateCRR",
                    "{\"PelroRioRequestHeader\":{\"EntityCode\":\"E3\",\"EntityID\":3,\"ExternalRequestID\":\"X1\",\"LoginID\":\"u1\",\"SourceSystem\":\"S\"},"
                    + "\"CRRCalculationRequest\":[{\"Key\":\"Age\",\"Value\":\"40\"},{\"Key\":\"Income\",\"Value\":\"High\"}]}");
                Assert.True(status == HttpStatusCode.OK, body);
                return body;
            }
            finally
            {
                // Settings with no entries leaves no entity setting for the tests that run
                // afterwards.
                _b.Settings();
            }
        }

        [Fact]
        public void calculateCRR_SavesTheRequestThroughTheUCPAndAnswersTheRatingOfItsNoteMaster()
        {
            // A template setting and one rating row of Medium: the success path.
            string body = CalculateCRR(true, "CRR|Medium");

            // The rating from usp_FetchCRRResult and note master 61 from UCP_ProductCreation must
            // both appear in the response.
            Assert.Contains("\"CRRCalculationResponse\":{\"CRR\":\"Medium\",\"PelroRioRefID\":\"61\"}", body);
            // Code 0 with "Success" is the trailer of a run in which every step succeeded.
            Assert.Contains("\"Code\":0,\"Description\":\"Success\"", body);
            string sql = _b.SqlOutput;
            // Each request key becomes one TVP row of template 12 and code CRR_T, in request
            // order: Age with 40, then Income with High, each typed TEXT.
            Assert.Contains("@UDT_UCPAppData=[TVP: (12, CRR_T, Age, 40, , TEXT, NULL, NULL, NULL); (12, CRR_T, Income, High, , TEXT", sql);
            // The rating is read for the note master the save created, 61, not for anything in the
            // request.
            Assert.Contains("EXEC usp_FetchCRRResult @NoteMasterId=61", sql);
        }

        // A step that fails answers its code in the trailer: no template setting (4001, nothing saved), no rating row for the
        // note master (4003), a blank rating (4004).
        [Theory]
        [InlineData(false, "CRR|Medium", 4001)]
        [InlineData(true, "CRR", 4003)]
        [InlineData(true, "CRR,NoteMasterId|,61", 4004)]
        public void calculateCRR_AnswersTheCodeOfTheStepThatFailed(bool templateSet, string crrRows, int code)
        {
            string body = CalculateCRR(templateSet, crrRows);

            // On any failing step both response fields come back as empty strings.
            Assert.Contains("\"CRR\":\"\",\"PelroRioRefID\":\"\"", body);
            // The comma after the code keeps 400 from matching 4001 and similar prefixes.
            Assert.Contains("\"Code\":" + code + ",", body);
            // UCP_ProductCreation shows up in the captured SQL exactly when the template setting
            // exists. With no setting the save is never reached, so a 4001 leaves nothing saved.
            Assert.Equal(templateSet, _b.SqlOutput.Contains("UCP_ProductCreation"));
        }
    }
}
