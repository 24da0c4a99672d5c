/*
 * Tests the services of one host part through a shared Call taking service, contract, operation
 * and argument XML. The services cover corporate actions with and without choice, holdings, payoff
 * simulation, schedules and tokens, payments, fees, GL, amend, documents, events, equity dividends
 * and dynamic hedging. Each test registers rows under the name an operation reads, then checks the
 * answer and the recorded SQL; many call twice to cover both sides of one branch. Family comments
 * name operations built the same way. Docx, Els and Item build a Word package and data-contract
 * elements for later tests.
 */
using Xunit;

namespace BackEnd.Tests
{
    /// <summary>254_Pelrorio: corporate actions, holdings, schedules, tokens and scenarios, as the host hosts them.</summary>
    [Collection("BackEnd")]
    public class PelrorioServicesTests
    {
        /// <summary>
        /// The host part name; every address in this class is this part combined with a service
        /// name.
        /// </summary>
        private const string Part = "254_Pelrorio";
        /// <summary>
        /// The namespace prefix of the data contracts; arguments append their service's name to it.
        /// The Fees and GL tests spell out namespaces that do not follow this prefix.
        /// </summary>
        private const string Dc = "http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.";
        private readonly BackEndFixture _b;

        public PelrorioServicesTests(BackEndFixture b)
        {
            _b = b;
        }

        /// <summary>
        /// Unlike the single-service test classes, the service and contract vary from test to test,
        /// so both are passed in with the operation and its argument XML.
        /// </summary>
        private (System.Net.HttpStatusCode, string) Call(string service, string contract, string op, string args)
        {
            return _b.Soap(_b.Address(Part, service), contract, op, args);
        }

        [Fact]
        public void CorporateActions_Get_CorpAction_Details_TakesTheLatestSnapshotDateAndTheTotalPosition()
        {
            // The note's curve code, asset and value date feed the corporate-action procedure: the
            // curve code comes back as @strTranCode and the value date as @strValueDate.
            _b.Rows("note_Master", "Curve_Code,Asset,Value_Date:datetime,note_master_id", "CDIV,VOD LN,2024-03-15,61");
            // An active holding snapshot supplies the record date that is sent as @strRecordDate.
            _b.Rows("EQCash_Holding_Details_Snapshot", "CEHDS_Record_Date:datetime,CEHDS_CEHD_Active_YN_Flag", "2024-03-10,Y");
            _b.Rows("usp_Get_Corporate_Actions_Data", "CustomerID,CustomerName", "C1,ACME Fund");
            // Rows registered under the procedure name with .2 appended carry the total that the
            // answer reports as TotalPosition.
            _b.Rows("usp_Get_Corporate_Actions_Data.2", "Total:decimal", "1500");

            var (status, body) = Call("UCP_CorporateActions", "IUCP_CorporateActions", "Get_CorpAction_Details", "<strNoteMasterId>61</strNoteMasterId><custID>C1</custID><templateCode>CDIV_T</templateCode>");

            Assert.True(200 == (int)status, body);
            Assert.Contains(">ACME Fund<", body);
            Assert.Contains("TotalPosition>1500<", body);
            // Dates are passed as day, abbreviated month name and year, as the record date shows.
            Assert.Contains("@strRecordDate=10-Mar-2024", _b.SqlOutput);
            Assert.Contains("@strValueDate=15-Mar-2024", _b.SqlOutput);
            Assert.Contains("@strTranCode=CDIV", _b.SqlOutput);
        }

        [Fact]
        public void CorporateActions_Rule_Reset_TradeGSTCorpAction_ResetsTheGstAndPnlRulesOfTheNote()
        {
            // Family: UPDATE statements, true once run (Rule_Reset_TradeGSTCorpAction, Recompute_CorpAction, UpdateRuleStatusFlag, Update_NoteMasterFlag, Fees' DB_Rule_Reset_Trade, DB_Rule_Reset_TradeGST, DB_Rule_Reset_TradeGSTCorpAction, DB_Recompute_Fees, Payment's Update_swiftFlag).
            var (status, body) = Call("UCP_CorporateActions", "IUCP_CorporateActions", "Rule_Reset_TradeGSTCorpAction", "<iNMID>61</iNMID><sRuleLevel>CA</sRuleLevel>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("<Rule_Reset_TradeGSTCorpActionResult>true</Rule_Reset_TradeGSTCorpActionResult>", body);
            Assert.Contains("ROH.RH_Rule_Level ='CA'", _b.SqlOutput);
            Assert.Contains("NM.Note_Master_Id = '61'", _b.SqlOutput);
        }

        [Fact]
        public void CorporateActions_UpdateCorpFlags_PassesTheNoteLoginDateAndAsset()
        {
            // Family: a procedure run for its effect, true once it ran (UpdateCorpFlags, Update_Corp_Action_Minus_Qty, UCPCTL's PushTokenInterface, Fees' DB_UPDATE_FTM_RS_ROH, InsertCalculatedTotal).
            var (status, body) = Call("UCP_CorporateActions", "IUCP_CorporateActions", "UpdateCorpFlags", "<_NMId>61</_NMId><Login>u1</Login><recordDate>10-Mar-2024</recordDate><asset>VOD LN</asset>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("<UpdateCorpFlagsResult>true</UpdateCorpFlagsResult>", body);
            // The corporate-action flags procedure runs, and the asset is passed as given, inner
            // space included.
            Assert.Contains("USP_UpdateFlags_CA", _b.SqlOutput);
            Assert.Contains("@asset=VOD LN", _b.SqlOutput);
        }

        [Fact]
        public void CorporateActions_GetLatestQueueId_corpAct_ReadsTheWorkflowFunction()
        {
            // The workflow function answers a single integer column, registered here under the
            // function's name.
            _b.Rows("Get_TradeWorkflowId_ForTrade", "Q:int", "55");

            var (status, body) = Call("UCP_CorporateActions", "IUCP_CorporateActions", "GetLatestQueueId_corpAct", "<NoteMasterID>61</NoteMasterID><UserID>u1</UserID><TokenID>9</TokenID>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("<GetLatestQueueId_corpActResult>55</GetLatestQueueId_corpActResult>", body);
            // The function is called with note, user and token as quoted literals in that order,
            // and its value becomes the result.
            Assert.Contains("Get_TradeWorkflowId_ForTrade( '61','u1','9')", _b.SqlOutput);
        }

        [Fact]
        public void CorporateActionsWithChoice_Get_CorpActionWithChoiceDetails_SendsTheSnapshotDateBeforeTheValueDate()
        {
            _b.Rows("note_Master", "Curve_Code,Asset,Value_Date:datetime,note_master_id", "CDIV,VOD LN,2024-03-15,62");
            _b.Rows("EQCash_Holding_Details_Snapshot", "CEHDS_Record_Date:datetime,CEHDS_CEHD_Active_YN_Flag", "2024-03-12,Y");
            _b.Rows("usp_Get_CorporateActionsWithChoice_Details", "CTM_ID,CustomerName", "7,ACME Fund");

            var (status, body) = Call("UCP_CorporateActionsWithChoice", "IUCP_CorporateActionsWithChoice", "Get_CorpActionWithChoiceDetails",
                "<strNoteMasterId>62</strNoteMasterId><strCode>VOD LN</strCode><blnRecompute>true</blnRecompute><templateCode>T</templateCode><strQueueName>Q</strQueueName><StrCustomerID>C1</StrCustomerID><StrLoginID>u1</StrLoginID><StrMode>E</StrMode>");

            Assert.True(200 == (int)status, body);
            Assert.Contains(">ACME Fund<", body);
            // The snapshot query is bounded by the value date, so a snapshot recorded after it
            // cannot supply the record date.
            Assert.Contains("CEHDS_Record_Date <= @ValueDate", _b.SqlOutput);
            Assert.Contains("@strRecordDate=12-Mar-2024", _b.SqlOutput);
            // The recompute flag reaches the procedure as the text True.
            Assert.Contains("@blnRecompute=True", _b.SqlOutput);
        }

        [Fact]
        public void CorporateActionsWithChoice_Get_CA_DefaultChoice_ReadsItsCommonDataValue()
        {
            // Family: one common_data value by its type (Get_CA_DefaultChoice, Get_CA_TemplateCashdiv, Get_CA_AllowMultipleResponse).
            _b.Rows("common_data", "Data_Value,Data_type", "DIV_T,CA_CashDividend", "CASH,CA_DefaultChoice");

            var (status, body) = Call("UCP_CorporateActionsWithChoice", "IUCP_CorporateActionsWithChoice", "Get_CA_DefaultChoice", "");

            Assert.True(200 == (int)status, body);
            Assert.Contains("<Get_CA_DefaultChoiceResult>CASH</Get_CA_DefaultChoiceResult>", body);
        }

        [Fact]
        public void CorporateActionsWithChoice_GetAllHoldingdetails_ReadsTheHoldingProcedure()
        {
            // Family: a procedure's rows mapped onto a contract (GetAllHoldingdetails, Get_Holding_History_Details_Cash, GetResetDatesSchedule).
            _b.Rows("USP_GetAllHoldingQtyCARes", "quantity,CustomerID", "1200,C1");

            var (status, body) = Call("UCP_CorporateActionsWithChoice", "IUCP_CorporateActionsWithChoice", "GetAllHoldingdetails", "<NotemasterID>62</NotemasterID><stockcode>VOD LN</stockcode>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("quantity>1200<", body);
            // The stock code is passed to the procedure as @Security.
            Assert.Contains("@Security=VOD LN", _b.SqlOutput);
        }

        [Fact]
        public void CorporateActionsWithChoice_Get_CAWithChoice_MetadataC_ReadsTheTemplatesColumns()
        {
            // Family: a query's rows mapped onto a contract (Get_CAWithChoice_MetadataC, GetScenariosFromSM).
            _b.Rows("CorporateActionsWithChoice_Metadata", "column_Name,Column_Display_Name,Template_Code", "CTM_Qty,Quantity,DIV_T", "CTM_Px,Price,OTHER");

            var (status, body) = Call("UCP_CorporateActionsWithChoice", "IUCP_CorporateActionsWithChoice", "Get_CAWithChoice_MetadataC", "<template>DIV_T</template>");

            Assert.True(200 == (int)status, body);
            Assert.Contains(">Quantity<", body);
            Assert.DoesNotContain(">Price<", body);
        }

        [Fact]
        public void Holdings_Get_Holdings_AddsTheFacilityRowsOnlyForAParentAndFiltersByWhatIsGiven()
        {
            _b.Rows("EQCash_Holding_Details", "CEHD_Stock_Code,CEHD_Customer_ID", "VOD LN,C1");

            // This call asks for a parent holding (isChild false) with customer 0 and a share
            // name. The facility rows join by the holding ID, a share condition is added, and no
            // customer condition is added.
            var (status, body) = Call("UCP_Holdings", "IUCP_Holdings", "Get_Holdings",
                "<Id>5</Id><isChild>false</isChild><chkactive>false</chkactive><sharename>VOD LN</sharename><custId>0</custId><strMarket></strMarket><blnAllowZeroHolding>false</blnAllowZeroHolding>");
            Assert.True(200 == (int)status, body);
            Assert.Contains("CEHD_Customer_ID>C1<", body);
            Assert.Contains("EQCash_Holding_Details_ByFacility", _b.SqlOutput);
            Assert.Contains("CEHDF_CEHD_ID='5'", _b.SqlOutput);
            Assert.Contains("and CEHD_Stock_Code='VOD LN'", _b.SqlOutput);
            // A customer ID of 0 adds no customer condition at all.
            Assert.DoesNotContain("and CEHD_Customer_ID=", _b.SqlOutput);

            (status, body) = Call("UCP_Holdings", "IUCP_Holdings", "Get_Holdings",
                "<Id>6</Id><isChild>true</isChild><chkactive>true</chkactive><sharename></sharename><custId>C2</custId><strMarket>XLON</strMarket><blnAllowZeroHolding>true</blnAllowZeroHolding>");
            // The second call asks for a child holding with customer, market and chkactive all
            // given. Customer and market conditions are added, and no facility condition is added
            // for holding 6.
            Assert.True(200 == (int)status, body);
            Assert.Contains("and CEHD_Customer_ID='C2'", _b.SqlOutput);
            Assert.Contains("and SettlementMode='XLON'", _b.SqlOutput);
            Assert.DoesNotContain("CEHDF_CEHD_ID='6'", _b.SqlOutput);
        }

        [Fact]
        public void Holdings_Get_Holdings_SnapShot_FiltersByActiveShareCustomerAndDate()
        {
            _b.Rows("EQCash_Holding_Details_SnapShot", "CEHDS_ID,CEHDS_CEHD_Stock_Code", "3,BP LN");

            // With chkactive false plus a share, a customer and a record date, each value becomes
            // an and-condition of the snapshot query.
            var (status, body) = Call("UCP_Holdings", "IUCP_Holdings", "Get_Holdings_SnapShot",
                "<chkactive>false</chkactive><shareName>BP LN</shareName><custID>C3</custID><strRecordDate>10-Mar-2024</strRecordDate>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("CEHDS_ID>3<", body);
            // chkactive false is what adds the active-only condition; the cash test below shows
            // true leaving it out.
            Assert.Contains("and CEHDS_CEHD_Active_YN_Flag='Y'", _b.SqlOutput);
            Assert.Contains("and CEHDS_CEHD_Customer_ID='C3'", _b.SqlOutput);
            Assert.Contains("and CEHDS_Record_Date='10-Mar-2024'", _b.SqlOutput);
        }

        [Fact]
        public void Holdings_Get_Holdings_Cash_KeepsAllCustomersForZero()
        {
            _b.Rows("EQCash_Holding_Details_Cash", "CEHDC_ID,CEHDC_Currency", "4,EUR");

            // chkactive true and customer 0 leave out both the active and the customer condition,
            // so every customer's cash rows come back.
            var (status, body) = Call("UCP_Holdings", "IUCP_Holdings", "Get_Holdings_Cash", "<chkactive>true</chkactive><custId>0</custId>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("CEHDC_Currency>EUR<", body);
            Assert.DoesNotContain("and CEHDC_Customer_ID=", _b.SqlOutput);
            Assert.DoesNotContain("and CEHDC_Active_YN_Flag='Y'", _b.SqlOutput);
        }

        [Fact]
        public void Holdings_Holding_History_Details_ReadsByFacilityOnlyWhenOneIsGiven()
        {
            // Both history procedures are registered with different descriptions, so the answer
            // shows which one ran.
            _b.Rows("Get_Holding_History_ByFacility", "CEHDH_ID,CEHDH_Description", "1,by facility");
            _b.Rows("Get_Holding_History", "CEHDH_ID,CEHDH_Description", "2,by holding");

            // A non-empty facility selects the by-facility procedure, which receives the stock
            // code.
            var (status, body) = Call("UCP_Holdings", "IUCP_Holdings", "Holding_History_Details", "<id>9</id><holdQty>1</holdQty><custId>C1</custId><facility>CUST</facility><stockCode>VOD LN</stockCode>");
            Assert.True(200 == (int)status, body);
            Assert.Contains(">by facility<", body);
            Assert.Contains("@StockCode=VOD LN", _b.SqlOutput);

            (status, body) = Call("UCP_Holdings", "IUCP_Holdings", "Holding_History_Details", "<id>9</id><holdQty>1</holdQty><custId>C1</custId><facility></facility><stockCode>VOD LN</stockCode>");
            // An empty facility falls back to the holding procedure, which is keyed by the holding
            // ID.
            Assert.True(200 == (int)status, body);
            Assert.Contains(">by holding<", body);
            Assert.Contains("@HoldingID=9", _b.SqlOutput);
        }

        [Fact]
        public void Holdings_Get_Shares_Holding_FiltersTheEquitiesByMarket()
        {
            _b.Rows("AssetDef", "LongName,Code,SettlementMode", "Vodafone,VOD LN,XLON");

            // The market becomes a SettlementMode condition on the asset definitions.
            var (status, body) = Call("UCP_Holdings", "IUCP_Holdings", "Get_Shares_Holding", "<strMarket>XLON</strMarket>");

            Assert.True(200 == (int)status, body);
            Assert.Contains(">Vodafone<", body);
            Assert.Contains("and SettlementMode='XLON'", _b.SqlOutput);
        }

        [Fact]
        public void PayoffSimulationBasket_GetMaxScenarioNo_ReadsTheNotesHighestScenario()
        {
            // Family: one scalar of the spot paths by note (GetMaxScenarioNo, GetMaxScenarioNoBackTest).
            _b.Rows("Simulated_Spot_Paths", "Scenario_No:int,Note_Master_Id", "3,61", "8,62");

            // The result is the registered scenario number 8 of note 62, answered as a plain
            // integer.
            var (status, body) = Call("UCP_PayoffSimulationBasket", "IUCP_PayoffSimulationBasket", "GetMaxScenarioNo", "<strNoteMasterId>62</strNoteMasterId>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("<GetMaxScenarioNoResult>8</GetMaxScenarioNoResult>", body);
        }

        [Fact]
        public void PayoffSimulationBasket_DeleteScenarion_DeletesOnlyTheUsersPathsOfAPrivateWhatIf()
        {
            // Family: spot path statements behind the private what-if flag (DeleteScenarion, InsertNewScenarioCurveName).
            var (status, body) = Call("UCP_PayoffSimulationBasket", "IUCP_PayoffSimulationBasket", "DeleteScenarion", "<strNo>2</strNo><strNoteMasterId>61</strNoteMasterId><userID>O'Neil</userID>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("<DeleteScenarionResult>true</DeleteScenarionResult>", body);
            Assert.Contains("set @UserID = 'O''Neil'", _b.SqlOutput);
            Assert.Contains("Where Scenario_No='2'", _b.SqlOutput);
            // This condition limits the delete to rows the given user updated, or lets any row
            // through when the user variable is empty.
            Assert.Contains("AND (Updated_By = @UserID OR isnull(@UserID, '') = '')", _b.SqlOutput);
        }

        [Fact]
        public void PayoffSimulationBasket_GetScenarion_Data_ReadsOnlyTheUsersCurveOfAPrivateWhatIf()
        {
            _b.Rows("Simulated_Spot_Paths", "Scenario_CurveName,Scenario_No:int,Note_Master_Id,Updated_By", "Bull,2,61,jdoe");

            var (status, body) = Call("UCP_PayoffSimulationBasket", "IUCP_PayoffSimulationBasket", "GetScenarion_Data", "<strNoteMasterId>61</strNoteMasterId><sScenarioNo>2</sScenarioNo><userID>jdoe</userID>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("set @UserID = 'jdoe'", _b.SqlOutput);
            // Applies the same user condition as the delete, placed after the note condition.
            Assert.Contains("and Note_Master_Id='61' AND (Updated_By = @UserID OR isnull(@UserID, '') = '')", _b.SqlOutput);
        }

        [Fact]
        public void PayoffSimulationBasket_InsertScenarioParameters_WritesTheScenarioMasterRow()
        {
            // Sends the scenario fields in contract order: code, name, description, curve name,
            // vol and target.
            string args = "<oScenarioParameters xmlns:a=\"" + Dc + "UCP_PayoffSimulationBasket\"><a:SM_ScenarioCode>S1</a:SM_ScenarioCode><a:SM_ScenarioName>Rally</a:SM_ScenarioName>"
                + "<a:SM_ScenarioDescription>Up 10</a:SM_ScenarioDescription><a:SM_Curvename>Bull</a:SM_Curvename><a:SM_Vol>0.25</a:SM_Vol><a:SM_Target>1.5</a:SM_Target></oScenarioParameters>";

            var (status, body) = Call("UCP_PayoffSimulationBasket", "IUCP_PayoffSimulationBasket", "InsertScenarioParameters", args);

            Assert.True(200 == (int)status, body);
            Assert.Contains("<InsertScenarioParametersResult>true</InsertScenarioParametersResult>", body);
            // All six values go into the insert as quoted literals, numbers included, in that
            // order.
            Assert.Contains("VALUES ('S1','Rally','Up 10','Bull','0.25','1.5')", _b.SqlOutput);
        }

        [Fact]
        public void UCPCTL_InsertToken_RunsTheProductAndDealTokenProceduresThenActivatesTheDeals()
        {
            var (status, body) = Call("UCP_UCPCTL", "IUCP_UCPCTL", "InsertToken", "<iNoteMasterID>61</iNoteMasterID><sUserID>u1</sUserID>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("<InsertTokenResult>true</InsertTokenResult>", body);
            // Both token procedures must appear in the recorded SQL, along with the update that
            // sets Active_YNFlag to Y.
            Assert.Contains("USP_TokenInsertion_UCP_Product", _b.SqlOutput);
            Assert.Contains("USP_TokenInsertion_UCP_DEALS", _b.SqlOutput);
            Assert.Contains("set Active_YNFlag='Y'", _b.SqlOutput);
        }

        [Fact]
        public void UCPCTL_GetLatestTokenId_ReadsTheTokenFunctionForTheNote()
        {
            // Family: a workflow function's value for a note (GetLatestTokenId, GetLatestQueueId).
            _b.Rows("Get_LatestTradeTokenID", "T:int", "314");

            var (status, body) = Call("UCP_UCPCTL", "IUCP_UCPCTL", "GetLatestTokenId", "<NoteMasterID>61</NoteMasterID><UserID>u1</UserID>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("<GetLatestTokenIdResult>314</GetLatestTokenIdResult>", body);
            // The note ID is passed unquoted, the user quoted, and the third argument as an empty
            // literal.
            Assert.Contains("Get_LatestTradeTokenID( 61,'u1','')", _b.SqlOutput);
        }

        [Fact]
        public void UCPCTL_GetScheduleCSVS_GivesTheFrequencySourcesOrNull()
        {
            _b.Rows("Rule_Master_Source", "RM_Frequency_Source", "COUPON_CSV");
            // The one frequency source registered for the template comes back as a list item.
            var (status, body) = Call("UCP_UCPCTL", "IUCP_UCPCTL", "GetScheduleCSVS", "<sTemplateID>7</sTemplateID>");
            Assert.True(200 == (int)status, body);
            Assert.Contains(">COUPON_CSV<", body);

            // A header with no rows replaces the earlier row, so the same call reads nothing.
            _b.Rows("Rule_Master_Source", "RM_Frequency_Source");
            (status, body) = Call("UCP_UCPCTL", "IUCP_UCPCTL", "GetScheduleCSVS", "<sTemplateID>7</sTemplateID>");
            Assert.True(200 == (int)status, body);
            // With no source, the result is a nil list rather than an empty one.
            Assert.Contains("nil=\"true\"", body);
        }

        [Fact]
        public void UCPCTL_GetScheduleLogicFlag_ReadsTheTemplatesScheduleLogic()
        {
            // Two templates have different logic, and ID 7 must pick New, so the lookup is by
            // template ID.
            _b.Rows("Template_Master", "ScheduleLogic,Template_ID:int", "Old,6", "New,7");

            var (status, body) = Call("UCP_UCPCTL", "IUCP_UCPCTL", "GetScheduleLogicFlag", "<iTemplateId>7</iTemplateId>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("<GetScheduleLogicFlagResult>New</GetScheduleLogicFlagResult>", body);
        }

        [Fact]
        public void UCPCTL_GetProductSchedulefromDB_ReadsTheUnverifiedLogInTheCheckerModes()
        {
            // The live table and the log carry different codes, so the answer shows which one was
            // read.
            _b.Rows("Product_Schedule", "PS_TSM_Code,PS_NM_Id:int", "LIVE,61");
            _b.Rows("Product_Schedule_Log", "PS_TSM_Code,PS_NM_Id:int", "PENDING,61");

            // In the FEDCHK mode, the unverified rows of the log are read.
            var (status, body) = Call("UCP_UCPCTL", "IUCP_UCPCTL", "GetProductSchedulefromDB", "<note_master_id>61</note_master_id><UCPMODE>FEDCHK</UCPMODE>");
            Assert.True(200 == (int)status, body);
            Assert.Contains(">PENDING<", body);
            Assert.Contains("PSL_VerifiedYN = 'N'", _b.SqlOutput);

            (status, body) = Call("UCP_UCPCTL", "IUCP_UCPCTL", "GetProductSchedulefromDB", "<note_master_id>61</note_master_id><UCPMODE>EDIT</UCPMODE>");
            // In EDIT mode, the live schedule is read instead of the log.
            Assert.True(200 == (int)status, body);
            Assert.Contains(">LIVE<", body);
        }

        [Fact]
        public void ResetDates_GetResetDates_ReadsTheTemplatesOwnTableForTheNote()
        {
            // Template ID 7 maps to the code FCN_RD, and that code names the table the next rows
            // are registered under.
            _b.Rows("Template_Master", "Template_Code,template_id:int", "FCN_RD,7");
            _b.Rows("FCN_RD", "TrdDate:datetime,EffDate:datetime", "2024-03-01,2024-03-05");

            var (status, body) = Call("UCP_ResetDates_Schedule", "IUCP_ResetDates_Schedule", "GetResetDates", "<iNoteMasterID>61</iNoteMasterID><EntityID>1</EntityID><iTemplateID>7</iTemplateID>");

            Assert.True(200 == (int)status, body);
            // Dates come back in the contract as date-time text with a zero time.
            Assert.Contains("EffDate>2024-03-05T00:00:00<", body);
            // The table name is built from the template code with a NOLOCK hint, and the note ID
            // is written unquoted.
            Assert.Contains(".FCN_RD WITH (NOLOCK)", _b.SqlOutput);
            Assert.Contains("NM.Note_Master_Id= 61", _b.SqlOutput);
        }

        [Fact]
        public void ViewSchedule_GetSchedule_FiltersTheRulesByTheTab()
        {
            _b.Rows("Rule_Schedule", "RM_Description,RS_Active_YN", "Coupon 1,Y");

            // The VIEWSCHEDULE tab adds the user-facing event condition.
            var (status, body) = Call("UCP_ViewSchedule", "IUCP_ViewSchedule", "GetSchedule", "<iNoteMasterId>61</iNoteMasterId><ScheduleTab>VIEWSCHEDULE</ScheduleTab>");
            Assert.True(200 == (int)status, body);
            Assert.Contains(">Coupon 1<", body);
            Assert.Contains("AND RM.User_Facing_event='Y'", _b.SqlOutput);

            (status, body) = Call("UCP_ViewSchedule", "IUCP_ViewSchedule", "GetSchedule", "<iNoteMasterId>62</iNoteMasterId><ScheduleTab>PACKAGESCHEDULE</ScheduleTab>");
            // The PACKAGESCHEDULE tab filters by the package-schedule action class instead.
            Assert.True(200 == (int)status, body);
            Assert.Contains("AND RM_Action_Class='Package Schedule'", _b.SqlOutput);
        }

        [Fact]
        public void ScheduleTab_GetScheduleData_KeepsOnlyUserFacingEventsWhenAsked()
        {
            _b.Rows("Rule_Schedule", "RM_Description,rs_active_yn", "Fixing 1,Y");

            // rulescheduleYN true adds the user-facing condition, and the note ID goes in as a
            // parameter.
            var (status, body) = Call("UCP_ScheduleTab", "IUCP_ScheduleTab", "GetScheduleData", "<I_strNoteMasterID>63</I_strNoteMasterID><rulescheduleYN>true</rulescheduleYN>");

            Assert.True(200 == (int)status, body);
            Assert.Contains(">Fixing 1<", body);
            Assert.Contains("AND RM.User_Facing_event='Y'", _b.SqlOutput);
            Assert.Contains("@NoteMasterId=63", _b.SqlOutput);
        }

        [Fact]
        public void Payment_Insert_TokenInstance_GivesTheNewTokenInstanceId()
        {
            _b.Rows("UCP_Insert_TokenInstance", "IdentityTI_ID", "9001");

            // The token XML is escaped inside the argument element and reaches the procedure
            // unescaped as @xmlToken. The registered identity value becomes the result.
            var (status, body) = Call("UCP_Payment", "IUCP_Payment", "Insert_TokenInstance", "<sToken>&lt;Token/&gt;</sToken><sEntityID>1</sEntityID>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("<Insert_TokenInstanceResult>9001</Insert_TokenInstanceResult>", body);
            Assert.Contains("@xmlToken=<Token/>", _b.SqlOutput);
        }

        [Fact]
        public void Payment_Insert_TokenStatus_WritesTheTokenStatusRow()
        {
            var (status, body) = Call("UCP_Payment", "IUCP_Payment", "Insert_TokenStatus", "<QM_ID>12</QM_ID><TI_ID>9001</TI_ID><Mode>AUTO</Mode><User_ID>u1</User_ID>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("<Insert_TokenStatusResult>true</Insert_TokenStatusResult>", body);
            // The values go in as TI_ID, QM_ID, two Getdate timestamps, user and mode, which is a
            // different order from the arguments.
            Assert.Contains("VALUES ('9001' ,'12',Getdate(),Getdate(),'u1' ,'AUTO')", _b.SqlOutput);
        }

        [Fact]
        public void UCPCTL_PushToken_Schedule_TellsWhereTheProductWentOrWhyItFailed()
        {
            // ButtonID is 0 and SPName is empty. The test registers a workflow button whose
            // caption matches ButtonName, and that button's ID 4 is what the push sends.
            string args = "<iPushTokenRequest xmlns:a=\"" + Dc + "UCPCTL\"><a:UserID>u1</a:UserID><a:NoteDealId>D1</a:NoteDealId><a:NoteMasterID>61</a:NoteMasterID><a:TokenId>9</a:TokenId>"
                + "<a:QueueId>5</a:QueueId><a:Remark>ok</a:Remark><a:UserGroup>G</a:UserGroup><a:GroupID>1</a:GroupID><a:ButtonName>Release</a:ButtonName><a:ButtonID>0</a:ButtonID>"
                + "<a:SPName></a:SPName><a:TemplateId>7</a:TemplateId></iPushTokenRequest>";
            _b.Rows("workflow_buttons", "WB_ID,Caption,WB_Process_SP_Name", "4,Release,USP_X");
            // The workflow function gives queue 12, which is answered as QueueId; the queue master
            // row names that queue.
            _b.Rows("Get_TradeWorkflowId_ForTrade", "Q:int", "12");
            _b.Rows("QueueMaster", "QM_ID:int,QM_Name", "12,Checker");
            // The queue name returned by the push wrapper goes into the message Product sent to -
            // Checker.
            _b.Rows("USP_PUSH_NEXT_Wrapper_WFL", "return_queue_name", "Checker");

            var (status, body) = Call("UCP_UCPCTL", "IUCP_UCPCTL", "PushToken_Schedule", args);
            Assert.True(200 == (int)status, body);
            Assert.Contains("Message>Product sent to - Checker.<", body);
            Assert.Contains("QueueId>12<", body);
            // The push is sent with the button name PROCESS, not the caption.
            Assert.Contains("@button_name=PROCESS", _b.SqlOutput);
            Assert.Contains("@button_id=4", _b.SqlOutput);

            // A returned name that starts with mcfailed marks a failure. The prefix is dropped, so
            // mcfailedLimit breach gives the message Limit breach.
            _b.Rows("USP_PUSH_NEXT_Wrapper_WFL", "return_queue_name", "mcfailedLimit breach");
            (status, body) = Call("UCP_UCPCTL", "IUCP_UCPCTL", "PushToken_Schedule", args);
            Assert.True(200 == (int)status, body);
            Assert.Contains("Message>Limit breach<", body);
        }

        [Fact]
        public void UCPCTL_GetProductSchedulefromDB_for_wiki_ReadsTheUserFacingScheduleOfTheNote()
        {
            // The same query also serves UCP_Trace's GetProductSchedulefromDB_for_wiki.
            _b.Rows("Product_Schedule", "PS_TSM_Code,PS_NM_Id:int,PS_Status", "CPN1,61,Pending", "CPN9,62,Done");

            var (status, body) = Call("UCP_UCPCTL", "IUCP_UCPCTL", "GetProductSchedulefromDB_for_wiki", "<note_master_id>61</note_master_id>");

            Assert.True(200 == (int)status, body);
            Assert.Contains(">CPN1<", body);
            Assert.DoesNotContain(">CPN9<", body);
            // The user-facing flag defaults to N when null, so schedules without the flag are left
            // out.
            Assert.Contains("ISNULL(tsm.TSM_User_Facing_event,'N')='Y'", _b.SqlOutput);
        }

        [Fact]
        public void CorporateActions_Customer_AccountNumber_PassesTheClientPortfolioCurrencyAndType()
        {
            // Family: a procedure's rows mapped onto a contract (Get_Facilty, Customer_AccountNumber, Customer_AccountType, DB_Get_CATransactionCode, DB_Get_CADescription, DB_Get_QM_Code, DB_Get_Fee_CustomerCptyName, GetFeeType, GetFeeDesciption, GetCommonDataValue, Get_CashFlow_Details, Fill_DocumentHistory, Get_DocumentDetails, EventsStatus, GetLoginRMMappedCustomer, GetROHCount).
            _b.Rows("USP_Get_Customer_AccountNumber", "AccountNo,CustomerID,Portfolio,Acctype", "AC-77,C1,P1,CASA");

            // The five arguments are passed in a different order: client, portfolio, currency,
            // account type, note.
            var (status, body) = Call("UCP_CorporateActions", "IUCP_CorporateActions", "Customer_AccountNumber", "<custID>C1</custID><ccy>EUR</ccy><SFacility>P1</SFacility><SAcountType>CASA</SAcountType><notemasterID>61</notemasterID>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("AccountNo>AC-77<", body);
            Assert.Contains("@ClientID=C1 @Portfolio=P1 @Currency=EUR @AccountType=CASA @NotemasterID=61", _b.SqlOutput);
        }

        [Fact]
        public void CorporateActions_DB_Get_TIID_TEMPCODE_ReadsTheNotesCorporateActionTokenOrNull()
        {
            // Family: a query's rows mapped onto a contract (DB_Get_TIID_TEMPCODE, Get_Terminalstatus, Get_Share_Details_CorpAct, Get_Account_NoType, GetCorpActionAdditionFields, Get_Trade_Maturity_Date, Fees' DB_Get_Fee_Transaction_Details, DB_CheckIfDynamicFeeTemplate, DB_CheckIfDynamicFeeTemp, DB_Get_Note_Deal_Details, DB_Get_AssetCodeNoteMaster, db_GetTransactionCode, DB_Check_RS_Status, DB_Check_RS_Status_CorpAction, DB_Check_System_OnlineStatus, Payment's GetMarketData, GetEntityData, GetCustomerName, GetBeneficiary, GetSsiMsg, Get_Trade_Maturity_Date_Payment, CorporateActionsWithChoice's Get_Share_Details_CorpAct, GetCashShareCorpWidChoice, Check_System_OnlineStatus, Events' SwiftMessge).
            var (status, body) = Call("UCP_CorporateActions", "IUCP_CorporateActions", "DB_Get_TIID_TEMPCODE", "<sNoteMasterID>61</sNoteMasterID>");
            Assert.True(200 == (int)status, body);
            Assert.Matches("<DB_Get_TIID_TEMPCODEResult[^>]*i:nil=\"true\"", body);

            // With the row registered, the note's token instance and template code come back.
            _b.Rows("note_master", "TI_ID,Template_Code", "901,CDIV_T");
            (status, body) = Call("UCP_CorporateActions", "IUCP_CorporateActions", "DB_Get_TIID_TEMPCODE", "<sNoteMasterID>61</sNoteMasterID>");
            Assert.True(200 == (int)status, body);
            Assert.Contains("Template_Code>CDIV_T<", body);
            // The query keeps only tokens of the corporate-action workflow type.
            Assert.Contains("TI.TI_Workflow_type = 'Corporate Action'", _b.SqlOutput);
        }

        [Fact]
        public void CorporateActions_Get_LastHoldingDate_ReadsTheScalarFunction()
        {
            // Family: the value of a scalar function (Get_LastHoldingDate, GetTokenID_corpAct, Get_Exchange_Rate, Fees' db_Get_Exchange_Rate, db_Get_Ccy_Pair_Type).
            _b.Rows("GetLastHoldingDate_CA", "D", "08-Mar-2024");

            var (status, body) = Call("UCP_CorporateActions", "IUCP_CorporateActions", "Get_LastHoldingDate", "<StockName>VOD LN</StockName><NoteMasterID>61</NoteMasterID>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("<Get_LastHoldingDateResult>08-Mar-2024</Get_LastHoldingDateResult>", body);
            // Stock name and note ID are both passed as quoted literals, stock first.
            Assert.Contains("GetLastHoldingDate_CA('VOD LN','61')", _b.SqlOutput);
        }

        [Fact]
        public void CorporateActions_executeScalarFunction_QuotesEachParameterIntoTheCall()
        {
            _b.Rows("fn_CA_Ratio", "R", "0.25");
            // Two scalar parameters are given in order, the second containing a single quote;
            // functionname is a separate argument.
            string args = "<FunctionParam xmlns:a=\"" + Dc + "UCP_CorporateActions\"><a:DC_ScalarFuncParam><a:ScalarFuncParam>61</a:ScalarFuncParam></a:DC_ScalarFuncParam>"
                + "<a:DC_ScalarFuncParam><a:ScalarFuncParam>O'Neil</a:ScalarFuncParam></a:DC_ScalarFuncParam></FunctionParam><functionname>fn_CA_Ratio</functionname>";

            var (status, body) = Call("UCP_CorporateActions", "IUCP_CorporateActions", "executeScalarFunction", args);

            Assert.True(200 == (int)status, body);
            Assert.Contains("<executeScalarFunctionResult>0.25</executeScalarFunctionResult>", body);
            // The function name is placed in brackets after the dbo schema.
            Assert.Contains(".dbo.[fn_CA_Ratio](", _b.SqlOutput);
            // Each parameter becomes a quoted literal with its quote doubled, and they are joined
            // by comma and space in the given order.
            Assert.Contains("'61', 'O''Neil')", _b.SqlOutput);
        }

        [Fact]
        public void CorporateActions_Get_TerminalQueueStatus_GivesZeroForAnUnknownQueue()
        {
            // With no queue master row, the result is the text 0.
            var (status, body) = Call("UCP_CorporateActions", "IUCP_CorporateActions", "Get_TerminalQueueStatus", "<Q_id>12</Q_id>");
            Assert.True(200 == (int)status, body);
            Assert.Contains("<Get_TerminalQueueStatusResult>0</Get_TerminalQueueStatusResult>", body);

            // A registered queue row makes its status text the result.
            _b.Rows("queuemaster", "QM_Queue_Status,QM_ID", "Terminal Queue,12");
            (status, body) = Call("UCP_CorporateActions", "IUCP_CorporateActions", "Get_TerminalQueueStatus", "<Q_id>12</Q_id>");
            Assert.True(200 == (int)status, body);
            Assert.Contains("<Get_TerminalQueueStatusResult>Terminal Queue</Get_TerminalQueueStatusResult>", body);
        }

        [Fact]
        public void CorporateActions_Checks_AnswerTrueOnlyForPendingSchedulesOrAnOnlineSystem()
        {
            // A header only means no schedule row, so the check answers false.
            _b.Rows("rule_master", "RS_Status");
            var (status, body) = Call("UCP_CorporateActions", "IUCP_CorporateActions", "Check_RS_Status_CorpAction", "<noteMasterId>61</noteMasterId>");
            Assert.True(200 == (int)status, body);
            Assert.Contains("<Check_RS_Status_CorpActionResult>false</Check_RS_Status_CorpActionResult>", body);

            // Two S rows make the same check answer true.
            _b.Rows("rule_master", "RS_Status", "S", "S");
            (status, body) = Call("UCP_CorporateActions", "IUCP_CorporateActions", "Check_RS_Status_CorpAction", "<noteMasterId>61</noteMasterId>");
            Assert.Contains("<Check_RS_Status_CorpActionResult>true</Check_RS_Status_CorpActionResult>", body);

            // An entity whose current value is ONLINE makes the online check answer true.
            _b.Rows("Entity_System_State", "Entity_Id,Current_Value", "1,ONLINE");
            (status, body) = Call("UCP_CorporateActions", "IUCP_CorporateActions", "Check_System_OnlineStatus", "<entityID>1</entityID>");
            Assert.True(200 == (int)status, body);
            Assert.Contains("<Check_System_OnlineStatusResult>true</Check_System_OnlineStatusResult>", body);
        }

        [Fact]
        public void CorporateActions_DB_Insert_Update_Corp_ActionNewLeg_GivesTheNewLegsId()
        {
            // The new-leg procedure answers the new CTM ID 345, which becomes the result.
            _b.Rows("Save_CANewLeg", "NEWCTMID", "345");
            // One detail row giving only the check flag, the CTM ID and the customer.
            string rows = "<a:CorporateAction_Details><a:CTM_Chk>Y</a:CTM_Chk><a:CTM_ID>11</a:CTM_ID><a:CustomerID>C1</a:CustomerID></a:CorporateAction_Details>";

            var (status, body) = Call("UCP_CorporateActions", "IUCP_CorporateActions", "DB_Insert_Update_Corp_ActionNewLeg", "<dtCorp xmlns:a=\"" + Dc + "UCP_CorporateActions\">" + rows + "</dtCorp>"
                + "<_NMId>61</_NMId><_DealId>D1</_DealId><templateCode>CDIV_T</templateCode><EntityID>1</EntityID><UserID>u1</UserID>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("<DB_Insert_Update_Corp_ActionNewLegResult>345</DB_Insert_Update_Corp_ActionNewLegResult>", body);
            // Fields left out of the row are sent as NULL inside the table parameter, as the third
            // column shows.
            Assert.Contains("@UDT_SaveCANewleg=[TVP: (Y, 11, NULL, C1", _b.SqlOutput);
        }

        [Fact]
        public void CorporateActions_GetUDF_Values_ReadsTheListOfTheType()
        {
            _b.Rows("CrossDef", "Code,ID,TypeAsset,TypeMarket,ActivationFlag:int", "XAU,5,CO,FX,1");

            // The type is padded and lower case; it is trimmed, and underlying_com becomes the
            // TypeAsset condition CO.
            var (status, body) = Call("UCP_CorporateActions", "IUCP_CorporateActions", "GetUDF_Values", "<I_strType> underlying_com </I_strType>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("Code>XAU<", body);
            Assert.Contains("Where TypeAsset='CO'", _b.SqlOutput);
        }

        [Fact]
        public void CorporateActions_GetPaymentTypeFromCustId_ReadsTheCustomersResponse()
        {
            // Family: the first cell of a query, or "" (GetPaymentTypeFromCustId, GetAmountMethod, Fees' DB_Get_Proceeds_Val, Payment's GetSwiftMsg).
            _b.Rows("Customer_CRPACT_Response_By_Product", "CRBP_Paymet_Type,CRBP_Customer_ID", "SHARE,C1");

            // The customer ID is quoted into the query's condition, and the first cell is the
            // result.
            var (status, body) = Call("UCP_CorporateActions", "IUCP_CorporateActions", "GetPaymentTypeFromCustId", "<strCACustomerId>C1</strCACustomerId><strNoteMasterId>61</strNoteMasterId>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("<GetPaymentTypeFromCustIdResult>SHARE</GetPaymentTypeFromCustIdResult>", body);
            Assert.Contains("crbp.CRBP_Customer_ID = 'C1'", _b.SqlOutput);
        }

        [Fact]
        public void Fees_DB_Get_Fee_Tran_Details_SendsTheSkipZeroFlagAsText()
        {
            _b.Rows("USP_GetFeesDetails", "FTM_ID", "3");

            // true is sent as the text TRUE right after the deal direction; the second call shows
            // false sent as FALSE.
            var (status, body) = Call("UCP_Fees", "IUCP_Fees", "DB_Get_Fee_Tran_Details", "<_NMId>61</_NMId><_DealId>D1</_DealId><_DealType>BUY</_DealType><blnSkipZeroCheck>true</blnSkipZeroCheck>");
            Assert.True(200 == (int)status, body);
            Assert.Contains("@DealDirection=BUY @Skipzeropayments=TRUE", _b.SqlOutput);

            (status, body) = Call("UCP_Fees", "IUCP_Fees", "DB_Get_Fee_Tran_Details", "<_NMId>61</_NMId><_DealId>D1</_DealId><_DealType>BUY</_DealType><blnSkipZeroCheck>false</blnSkipZeroCheck>");
            Assert.True(200 == (int)status, body);
            Assert.Contains("@Skipzeropayments=FALSE", _b.SqlOutput);
        }

        [Fact]
        public void Fees_DB_InsertFeesNewLeg_RunsTheProcedureForEachLeg()
        {
            // A leg template in which {0} is each leg's actual fee amount.
            string leg = "<a:InserNewFessLeg><a:FTM_Actual_Fee_Amt>{0}</a:FTM_Actual_Fee_Amt></a:InserNewFessLeg>";
            string legs = string.Format(leg, "10.5") + string.Format(leg, "20.5");

            // The fees data contract lives in its own namespace rather than under Dc.
            var (status, body) = Call("UCP_Fees", "IUCP_Fees", "DB_InsertFeesNewLeg", "<strNoteMasterId>61</strNoteMasterId><strDealId>D1</strDealId><objFessDetails xmlns:a=\"http://schemas.datacontract.org/2004/07/PelroRio.UCP.DataContract.UCP_Fees\">" + legs
                + "</objFessDetails><EntityID>1</EntityID><UserID>u1</UserID><Template>FEE_T</Template>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("<DB_InsertFeesNewLegResult>true</DB_InsertFeesNewLegResult>", body);
            string sql = _b.SqlOutput;
            // There is one procedure call per leg: each amount shows up in its own call, and the
            // template is passed as well.
            Assert.Contains("@FTM_Actual_Fee_Amt=10.5", sql);
            Assert.Contains("@FTM_Actual_Fee_Amt=20.5", sql);
            Assert.Contains("@Template=FEE_T", sql);
        }

        [Fact]
        public void Fees_DB_Update_Fee_Details_NoteDeals_DropsTheThousandsSeparators()
        {
            // The total amount is given with a thousands separator.
            var (status, body) = Call("UCP_Fees", "IUCP_Fees", "DB_Update_Fee_Details_NoteDeals", "<sTotalAmount>1,500.25</sTotalAmount><snoteDealId>D1</snoteDealId>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("<DB_Update_Fee_Details_NoteDealsResult>true</DB_Update_Fee_Details_NoteDealsResult>", body);
            // The commas are removed and the amount is written as a quoted literal, so 1,500.25
            // becomes 1500.25.
            Assert.Contains("SET Settlement_Amt = '1500.25'", _b.SqlOutput);
        }

        [Fact]
        public void DecimalCounts_ReadTheAssetsDecimalsOrZero()
        {
            _b.Rows("AssetDef", "DecimalAmount:int,Code", "3,KWD");
            // The fees operation reads DecimalAmount of the asset definition whose code is KWD,
            // answering 3.
            var (status, body) = Call("UCP_Fees", "IUCP_Fees", "GetAssetDefDecimalAmount", "<Asset1>KWD</Asset1>");
            Assert.True(200 == (int)status, body);
            Assert.Contains("<GetAssetDefDecimalAmountResult>3</GetAssetDefDecimalAmountResult>", body);

            (status, body) = Call("UCP_Payment", "IUCP_Payment", "GetDecimalRateAndDecimalAmount", "<Asset1>JPY</Asset1>");
            // The payment operation reads the cross definitions instead; with none for JPY, it
            // answers 0.
            Assert.True(200 == (int)status, body);
            Assert.Contains("<GetDecimalRateAndDecimalAmountResult>0</GetDecimalRateAndDecimalAmountResult>", body);
            // Once a cross definition gives JPY a DecimalRate of 4, that value is the result.
            _b.Rows("CrossDef", "DecimalRate:int,Asset1", "4,JPY");
            (status, body) = Call("UCP_Payment", "IUCP_Payment", "GetDecimalRateAndDecimalAmount", "<Asset1>JPY</Asset1>");
            Assert.Contains("<GetDecimalRateAndDecimalAmountResult>4</GetDecimalRateAndDecimalAmountResult>", body);
        }

        [Fact]
        public void Payment_GetNoteMaster_ReadsTheNoteForAClientAndItsHedgesOtherwise()
        {
            // Reference_Number equals the note ID, so the same row fits both branches.
            _b.Rows("note_master", "Note_Master_Id,Reference_Number", "61,61");

            var (status, body) = Call("UCP_Payment", "IUCP_Payment", "GetNoteMaster", "<iParentId>61</iParentId><sParentChildFilter>client</sParentChildFilter>");
            Assert.True(200 == (int)status, body);
            // The client filter reads the note by its own ID in ascending order.
            Assert.Contains("Note_Master_Id=61 ORDER BY 1", _b.SqlOutput);

            (status, body) = Call("UCP_Payment", "IUCP_Payment", "GetNoteMaster", "<iParentId>61</iParentId><sParentChildFilter>HEDGED</sParentChildFilter>");
            Assert.True(200 == (int)status, body);
            // The HEDGED filter reads the notes whose Reference_Number is the parent, in
            // descending order.
            Assert.Contains("where Reference_Number=61 ORDER BY 1 desc", _b.SqlOutput);
        }

        [Fact]
        public void Payment_GetFromTODate_TakesTheFirstAndLastPaymentDatesElseTheNotesDates()
        {
            _b.Rows("note_Master", "Trade_Date:datetime,Maturity_Date:datetime,Note_Master_Id", "2024-01-02,2025-01-02,61");
            // With no rule output rows, the note's own trade and maturity dates come back.
            var (status, body) = Call("UCP_Payment", "IUCP_Payment", "GetFromTODate", "<sNoteMasterID>61</sNoteMasterID>");
            Assert.True(200 == (int)status, body);
            Assert.Contains("Maturity_Date>2025-01-02T00:00:00<", body);

            // Three payment rows are given out of date order; the earliest becomes Trade_Date and
            // the latest becomes Maturity_Date.
            _b.Rows("Rule_Output_History", "Trade_Date:datetime,Maturity_Date:datetime", "2024-06-01,2024-06-01", "2024-03-01,2024-03-01", "2024-09-01,2024-09-01");
            (status, body) = Call("UCP_Payment", "IUCP_Payment", "GetFromTODate", "<sNoteMasterID>61</sNoteMasterID>");
            Assert.True(200 == (int)status, body);
            Assert.Contains("Trade_Date>2024-03-01T00:00:00<", body);
            Assert.Contains("Maturity_Date>2024-09-01T00:00:00<", body);
        }

        [Fact]
        public void Payment_InsertCustomerCorrespondence_RecordsAPaymentAdviceFromTheBlotter()
        {
            // Only the customer, deal and user are given as arguments.
            var (status, body) = Call("UCP_Payment", "IUCP_Payment", "InsertCustomerCorrespondence", "<CustID>7</CustID><DealNO>88</DealNO><UserID>5</UserID>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("<InsertCustomerCorrespondenceResult>true</InsertCustomerCorrespondenceResult>", body);
            // The rest is fixed by the operation: DGT ID 0, the payment advice document type, the
            // user-generated mode and the payments blotter as source screen.
            Assert.Contains("@customer_id=7 @dgt_id=0 @document_type=PAYMENT_ADVICE @mode=User Generated @login_id=5 @source_screen=Payments Blotter @deal_no=88", _b.SqlOutput);
        }

        [Fact]
        public void Payment_Insert_Aggregate_Token_SendsTheDateRange()
        {
            var (status, body) = Call("UCP_Payment", "IUCP_Payment", "Insert_Aggregate_Token", "<I_strFromDate>01-Mar-2024</I_strFromDate><I_strToDate>31-Mar-2024</I_strToDate>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("<Insert_Aggregate_TokenResult>true</Insert_Aggregate_TokenResult>", body);
            // The two dates reach the procedure as given.
            Assert.Contains("@FromDate=01-Mar-2024 @ToDate=31-Mar-2024", _b.SqlOutput);
        }

        [Fact]
        public void CorporateActionsWithChoice_GetPaymentTp_CA_ReadsTheTableFunctionOfTheTemplate()
        {
            // Family: a table function's rows mapped onto a contract (GetPaymentTp_CA, GetClientResYN, GetSecurityMethod_CA).
            _b.Rows("GetPaymentTp_CA", "Payment_Type", "CASH", "SHARE");

            var (status, body) = Call("UCP_CorporateActionsWithChoice", "IUCP_CorporateActionsWithChoice", "GetPaymentTp_CA", "<template>DIV_T</template><notemaster_ID>62</notemaster_ID>");

            Assert.True(200 == (int)status, body);
            // The table function is called with the template code and the note as SQL parameters,
            // whose values show in the recorded text.
            Assert.Contains("[GetPaymentTp_CA] (@template_code,@notemaster_ID)", _b.SqlOutput);
            Assert.Contains("@template_code=DIV_T", _b.SqlOutput);
        }

        [Fact]
        public void CorporateActionsWithChoice_GetDocHoldingQty_ReadsTheQuantityOrEmpty()
        {
            // Family: the first cell of a parameterised query, or "" (GetDocHoldingQty, Get_Template_Code, GL's Get_Template_Code).
            var (status, body) = Call("UCP_CorporateActionsWithChoice", "IUCP_CorporateActionsWithChoice", "GetDocHoldingQty", "<iNoteMasterID>62</iNoteMasterID><CustomerID>C1</CustomerID>");
            Assert.True(200 == (int)status, body);
            // With no row, the result is empty text, serialised either as a self-closing element
            // or as an empty pair; the pattern accepts both.
            Assert.Matches("<GetDocHoldingQtyResult( ?/>|></GetDocHoldingQtyResult>)", body);

            // A registered quantity becomes the result, and both arguments go to the query as
            // parameters.
            _b.Rows("Doc_HoldingQty", "Qty", "1500");
            (status, body) = Call("UCP_CorporateActionsWithChoice", "IUCP_CorporateActionsWithChoice", "GetDocHoldingQty", "<iNoteMasterID>62</iNoteMasterID><CustomerID>C1</CustomerID>");
            Assert.Contains("<GetDocHoldingQtyResult>1500</GetDocHoldingQtyResult>", body);
            Assert.Contains("@iNoteMasterID=62 @CustomerID=C1", _b.SqlOutput);
        }

        [Fact]
        public void CorporateActionsWithChoice_Get_RatioPerShare_NamesTheTemplateTableAfterItsAppUser()
        {
            // The template's app user name is empty.
            _b.Rows("Template_Master", "TM_AppUserName,Template_Code", ",DIV_T");

            var (status, body) = Call("UCP_CorporateActionsWithChoice", "IUCP_CorporateActionsWithChoice", "Get_RatioPerShare", "<iNoteMasterId>62</iNoteMasterId><templateCode>DIV_T</templateCode><sEntityID>1</sEntityID>");

            Assert.True(200 == (int)status, body);
            // With the app user name empty, the object name is the fixed schema seen here plus the
            // template code.
            Assert.Contains("@objectName=PelroRioApp.DIV_T", _b.SqlOutput);
        }

        [Fact]
        public void CorporateActionsWithChoice_GetUDF_Values_FiltersTheSharesByTheSubType()
        {
            _b.Rows("AssetDef", "Code,ID,TypeAsset,ActivationFlag:int,SettlementMode", "VOD LN,5,EQ,1,XLON");

            // For the type share with a subtype, the settlement mode is passed as the @SubType
            // parameter.
            var (status, body) = Call("UCP_CorporateActionsWithChoice", "IUCP_CorporateActionsWithChoice", "GetUDF_Values", "<I_strType>share</I_strType><I_strSubType>XLON</I_strSubType><strEntityId>1</strEntityId><strNOtemasterId>62</strNOtemasterId>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("Code>VOD LN<", body);
            Assert.Contains("and SettlementMode=@SubType", _b.SqlOutput);
            Assert.Contains("@SubType=XLON", _b.SqlOutput);
        }

        [Fact]
        public void CorporateActionsWithChoice_GetUDF_Values_ListsTheEquityUnderlyingsOfEveryMarket()
        {
            _b.Rows("AssetDef", "Code,ID,TypeAsset,ActivationFlag:int,SettlementMode", "VOD LN,5,EQ,1,XLON");

            // For the type underlying with subtype EQ, the equity asset comes back without any
            // market being given.
            var (status, body) = Call("UCP_CorporateActionsWithChoice", "IUCP_CorporateActionsWithChoice", "GetUDF_Values", "<I_strType>underlying</I_strType><I_strSubType>EQ</I_strSubType><strEntityId>1</strEntityId><strNOtemasterId>62</strNOtemasterId>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("Code>VOD LN<", body);
        }

        [Fact]
        public void CorporateActionsWithChoice_SavedefaultRespones_TakesTheTemplateFromTheFirstResponse()
        {
            // One client response giving the note, the corporate-action template, the customer and
            // the response.
            string rows = "<a:DC_UpdateContract><a:noteMasterId>62</a:noteMasterId><a:CorpAction>DIV_T</a:CorpAction><a:CustId>C1</a:CustId><a:Response>CASH</a:Response></a:DC_UpdateContract>";

            var (status, body) = Call("UCP_CorporateActionsWithChoice", "IUCP_CorporateActionsWithChoice", "SavedefaultRespones", "<updateresponse xmlns:a=\"" + Dc + "UCP_CorporateActionsWithChoice\">" + rows + "</updateresponse><mode>DEFAULT</mode>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("<SavedefaultResponesResult>true</SavedefaultResponesResult>", body);
            // The rows go as one table parameter with their fields in that order.
            Assert.Contains("Save_DefaultClientResponse @UDT_UpdateClientResponse=[TVP: (62, DIV_T, C1, CASH", _b.SqlOutput);
            // The template comes from the first row's CorpAction, and the mode is passed as given.
            Assert.Contains("@template=DIV_T @mode=DEFAULT", _b.SqlOutput);
        }

        [Fact]
        public void GL_Fill_GL_Grid_GivesNullWithoutRowsAndTheRowsOtherwise()
        {
            // Family: a GL query's rows onto a contract, null when none (Fill_GL_Grid, Get_Rule_Details, Check_System_OnlineStatus, Get_GLSONL_Params).
            var (status, body) = Call("UCP_GL", "IUCP_GLTab", "Fill_GL_Grid", "<notemasterId>61</notemasterId><strDealSource>D</strDealSource>");
            Assert.True(200 == (int)status, body);
            Assert.Matches("<Fill_GL_GridResult[^>]*i:nil=\"true\"", body);

            // Rows registered under the GL procedure name come back mapped, and the note is passed
            // as a parameter.
            _b.Rows("UCP_GLTab", "GOE_Deal_No", "D61");
            (status, body) = Call("UCP_GL", "IUCP_GLTab", "Fill_GL_Grid", "<notemasterId>61</notemasterId><strDealSource>D</strDealSource>");
            Assert.True(200 == (int)status, body);
            Assert.Contains(">D61<", body);
            Assert.Contains("@notemasterId=61", _b.SqlOutput);
        }

        [Fact]
        public void GL_Fill_Grid_GL_Rule_Master_KeepsOnlyDealRulesUnlessTranche()
        {
            _b.Rows("GL_Rule_Master", "GRM_Rule_Id:int,GRM_Batch_Title", "7,Booking");

            var (status, body) = Call("UCP_GL", "IUCP_GLTab", "Fill_Grid_GL_Rule_Master", "<ProdCode>FCN</ProdCode><SchemeId>3</SchemeId>");
            Assert.True(200 == (int)status, body);
            // Any product code other than TRANCHE limits the rule master to rules whose misc field
            // reads DEAL.
            Assert.Contains("AND UPPER(GRM1.GRM_Misc5) = 'DEAL'", _b.SqlOutput);

            // The recorded SQL keeps growing across calls, so only the part after this length
            // belongs to the next call.
            int seen = _b.SqlOutput.Length;
            (status, body) = Call("UCP_GL", "IUCP_GLTab", "Fill_Grid_GL_Rule_Master", "<ProdCode>TRANCHE</ProdCode><SchemeId>3</SchemeId>");
            Assert.True(200 == (int)status, body);
            Assert.Contains("@ProdCode=TRANCHE", _b.SqlOutput.Substring(seen));
            // For TRANCHE, the DEAL restriction is left out.
            Assert.DoesNotContain("GRM_Misc5", _b.SqlOutput.Substring(seen));
        }

        [Fact]
        public void GL_Save_GL_Entries_UpdatesTheAmountOfTheEntry()
        {
            // The GL entry contract uses its own namespace, and the amount is a plain decimal.
            string entry = "<ObjSave_GL_Ooutput_Entries xmlns:a=\"http://schemas.datacontract.org/2004/07/PelroRio.Services.UCP_GL\"><a:GOE_Deal_No>D61</a:GOE_Deal_No><a:GOE_Event_Date>10-Mar-2024</a:GOE_Event_Date>"
                + "<a:GOE_Event_Type>BOOK</a:GOE_Event_Type><a:GOE_Rule_Leg_No>2</a:GOE_Rule_Leg_No><a:GOE_Rule_No>7</a:GOE_Rule_No><a:GOE_Transaction_Amt>1250.5</a:GOE_Transaction_Amt></ObjSave_GL_Ooutput_Entries>";

            var (status, body) = Call("UCP_GL", "IUCP_GLTab", "Save_GL_Entries", entry);

            Assert.True(200 == (int)status, body);
            Assert.Contains("<Save_GL_EntriesResult>true</Save_GL_EntriesResult>", body);
            // The procedure takes the amount first and the leg number last, an order that differs
            // from the elements'.
            Assert.Contains("@GOE_Transaction_Amt=1250.5 @GOE_Deal_No=D61 @GOE_Event_Type=BOOK @GOE_Rule_No=7 @GOE_Event_Date=10-Mar-2024 @GOE_Rule_Leg_No=2", _b.SqlOutput);
        }

        [Fact]
        public void Amend_DB_GetAuditDetails_DealAmend_GivesTheRowsAsXmlWithTheirSchemaOrNull()
        {
            // Family: the amend procedure's rows as XML with schema (DB_GetAuditDetails_DealAmend, DB_GetAuditUnwindDetails).
            string req = "<oReq xmlns:a=\"" + Dc + "UCP_Amend\"><a:NDL_AuditID>4</a:NDL_AuditID><a:NDL_Note_Deal_Id>D61</a:NDL_Note_Deal_Id><a:NDL_Note_Master_Id>61</a:NDL_Note_Master_Id><a:template_id>8</a:template_id></oReq>";
            var (status, body) = Call("UCP_Amend", "IUCP_Amend", "DB_GetAuditDetails_DealAmend", req);
            Assert.True(200 == (int)status, body);
            // With no amend rows, the result is nil.
            Assert.Matches("<DB_GetAuditDetails_DealAmendResult[^>]*i:nil=\"true\"", body);

            // With rows registered, the result is XML text holding an xs:schema and the rows,
            // escaped inside the result element.
            _b.Rows("UCP_Get_Deal_AmendData", "FieldName,OldValue,NewValue", "Notional,100,200");
            (status, body) = Call("UCP_Amend", "IUCP_Amend", "DB_GetAuditDetails_DealAmend", req);
            Assert.True(200 == (int)status, body);
            Assert.Contains("xs:schema", body);
            Assert.Contains("&lt;NewValue&gt;200&lt;/NewValue&gt;", body);
            // The template ID is the first parameter, followed by the deal, audit and note IDs.
            Assert.Contains("UCP_Get_Deal_AmendData @template_id=", _b.SqlOutput);
            Assert.Contains("@NDL_Note_Deal_Id=D61 @NDL_AuditID=4 @NDL_Note_Master_Id=61", _b.SqlOutput);
        }

        [Fact]
        public void Amend_DB_GetColumnName_DealAmend_ReadsTheTemplatesAmendableColumns()
        {
            // Family: an amend query's rows onto a contract (DB_GetColumnName_DealAmend, GetFieldTabMappingDetails, DB_GetAuditSerials_DealAmend, DB_GetAuditSerials_UnwindAmend, DB_VisibilityColumns).
            _b.Rows("UCP_Intersection_Field_Master", "FieldName,DisplayName,Type,Format,UCIF_Misc1,UCIF_Active_YN", "Notional,Notional Amount,,0,Grid,Y");

            var (status, body) = Call("UCP_Amend", "IUCP_Amend", "DB_GetColumnName_DealAmend", "<TemplateId>8</TemplateId>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("DisplayName>Notional Amount<", body);
            // The template ID goes to the query as a parameter, and the rows come back mapped by
            // column name.
            Assert.Contains("@TemplateId=8", _b.SqlOutput);
        }

        [Fact]
        public void Documents_CustomerCptyName_AddsTheRuleHistoryCustomersOnlyWhenAskedAndNamesTheProductOtherwise()
        {
            // custorprod true with the rule-history flag Y brings in the rule history customers,
            // limited to deals deleted by transfer, switch or split.
            var (status, body) = Call("UCP_Documents", "IUCP_Documents", "CustomerCptyName", "<noteMasterId>61</noteMasterId><UCP_UseCustomerFromROHinEventTab>Y</UCP_UseCustomerFromROHinEventTab><custorprod>true</custorprod>");
            Assert.True(200 == (int)status, body);
            Assert.Contains("PelroRioCommon..Rule_Output_History", _b.SqlOutput);
            Assert.Contains("AND isnull(Nd.Deletion_Reason,'') in('TRANSFER','SWITCH','SPLIT')", _b.SqlOutput);

            _b.Rows("Note_Master", "Customer_Id,Customer_Name,Active_YNFlag,Deal_Customer_Type", "61,Autocall EUR,Y,Product");
            (status, body) = Call("UCP_Documents", "IUCP_Documents", "CustomerCptyName", "<noteMasterId>61</noteMasterId><UCP_UseCustomerFromROHinEventTab>Y</UCP_UseCustomerFromROHinEventTab><custorprod>false</custorprod>");
            // custorprod false names the product: the answer holds the note's customer name, and
            // the query tags it with the constant type Product.
            Assert.True(200 == (int)status, body);
            Assert.Contains(">Autocall EUR<", body);
            Assert.Contains("'Product' as Deal_Customer_Type", _b.SqlOutput);
        }

        [Fact]
        public void Events_GetCustomerCounterPartyName_AddsTheRuleHistoryCustomersOnlyWhenAsked()
        {
            // An events request template in which {0} is the rule-history flag.
            string req = "<oReq xmlns:a=\"" + Dc + "Events\"><a:UCP_UseCustomerFromROHinEventTab>{0}</a:UCP_UseCustomerFromROHinEventTab><a:noteMasterId>61</a:noteMasterId></oReq>";
            _b.Rows("note_deals", "Customer_Id,Customer_Name,Active_YNFlag,Deal_Customer_Type", "C1,ACME Fund,Y,Customer");

            // Only the SQL after this length belongs to the calls below.
            int seen = _b.SqlOutput.Length;
            // With flag N, customers come from the note deals only, and no rule history is read.
            var (status, body) = Call("UCP_Events", "IUCP_Events", "GetCustomerCounterPartyName", string.Format(req, "N"));
            Assert.True(200 == (int)status, body);
            Assert.Contains(">ACME Fund<", body);
            Assert.DoesNotContain("Rule_Output_History", _b.SqlOutput.Substring(seen));

            (status, body) = Call("UCP_Events", "IUCP_Events", "GetCustomerCounterPartyName", string.Format(req, "Y"));
            // Flag Y adds rule history rows whose formula, with NA removed, is non-zero.
            Assert.True(200 == (int)status, body);
            Assert.Contains("convert(FLOAT, replace(RH_Formula,'NA','')) <> 0", _b.SqlOutput);
            Assert.Contains("@noteMasterId=61", _b.SqlOutput);
        }

        [Fact]
        public void EquityDividend_GetShareName_FiltersByExchangeUnlessAll()
        {
            _b.Rows("AssetDef", "ID:int,Code,SettlementMode", "5,VOD LN,XLON");

            // All adds no exchange condition.
            var (status, body) = Call("UCP_EquityDividend", "IUCP_EquityDividend", "GetShareName", "<strExchange>All</strExchange>");
            Assert.True(200 == (int)status, body);
            Assert.Contains(">VOD LN<", body);
            Assert.DoesNotContain("and SettlementMode =", _b.SqlOutput);

            (status, body) = Call("UCP_EquityDividend", "IUCP_EquityDividend", "GetShareName", "<strExchange>XLON</strExchange>");
            // A named exchange adds a quoted SettlementMode condition.
            Assert.True(200 == (int)status, body);
            Assert.Contains("and SettlementMode = 'XLON'", _b.SqlOutput);
        }

        [Fact]
        public void EquityDividend_GetEqiDivGridData_FiltersByExchangeAndShare()
        {
            _b.Rows("Note_Dividend_Rate", "Code,NDR_Dividend_Amt", "VOD LN,0.12");

            var (status, body) = Call("UCP_EquityDividend", "IUCP_EquityDividend", "GetEqiDivGridData", "<strExchange>XLON</strExchange><strShare>VOD LN</strShare>");

            Assert.True(200 == (int)status, body);
            // Exchange and share both become quoted conditions, and the exchange sits in a
            // subquery on the settlement mode.
            Assert.Contains("where SettlementMode = 'XLON') AND  code = 'VOD LN'", _b.SqlOutput);
        }

        [Fact]
        public void EquityDividend_Delete_Note_Dividend_DeletesEachGivenDividend()
        {
            // A serialised string array in which {0} is the argument name and {1} and {2} are its
            // two items.
            string arr = "<{0} xmlns:a=\"http://schemas.microsoft.com/2003/10/Serialization/Arrays\"><a:string>{1}</a:string><a:string>{2}</a:string></{0}>";
            // Three parallel arrays are built; the items at the same index give one dividend's
            // code, ex-dividend date and ID.
            string args = string.Format(arr, "strCode", "VOD LN", "BP LN") + string.Format(arr, "strDividend", "01-Mar-2024", "02-Mar-2024") + string.Format(arr, "strID", "11", "12");

            var (status, body) = Call("UCP_EquityDividend", "IUCP_EquityDividend", "Delete_Note_Dividend", args);

            Assert.True(200 == (int)status, body);
            Assert.Contains("<Delete_Note_DividendResult>true</Delete_Note_DividendResult>", body);
            // The first ID and the second code and date all appear, so both entries are deleted.
            Assert.Contains("Where NDR_ID='11'", _b.SqlOutput);
            Assert.Contains("Code = 'BP LN')", _b.SqlOutput);
            Assert.Contains("And NDR_EX_Dividend_Date = '02-Mar-2024'", _b.SqlOutput);
        }

        [Fact]
        public void DynamicHedging_GetDataForRightGrid_FiltersTheCounterpartyOrdersByStatus()
        {
            _b.Rows("note_order_rm", "Right_RO_Id,Customer_Name", "31,Street");

            var (status, body) = Call("UCP_DynamicHedging", "IUCP_DynamicHedging", "GetDataForRightGrid", "<iNoteMasterID>61</iNoteMasterID><sOrderStatus>booked</sOrderStatus>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("NORM.Note_Master_Id ='61'", _b.SqlOutput);
            // The status booked becomes Filled_Status FULL, and the note ID is quoted.
            Assert.Contains("and  NORM.Filled_Status='FULL'", _b.SqlOutput);
        }

        [Fact]
        public void CorporateActions_Get_Rule_Process_Status_ComparesTheNotesFlagWithTheOneItsFeeRulesCallFor()
        {
            // The note's rule process status flag string.
            _b.Rows("note_Master", "Rule_Process_Status_Flag,Note_Master_Id", "NNYYNNNN,61");
            // With one fee rule on the note, the check answers true.
            _b.Rows("Rule_Master", "RM_Description,RM_Note_Master_ID,RM_RULE_BATCH", "Fee 1,61,FEES");
            var (status, body) = Call("UCP_CorporateActions", "IUCP_CorporateActions", "Get_Rule_Process_Status", "<strNoteMasterId>61</strNoteMasterId>");
            Assert.True(200 == (int)status, body);
            Assert.Contains("<Get_Rule_Process_StatusResult>true</Get_Rule_Process_StatusResult>", body);

            // With no fee rules, the same flag makes the check answer false.
            _b.Rows("Rule_Master", "RM_Description,RM_Note_Master_ID,RM_RULE_BATCH");
            (status, body) = Call("UCP_CorporateActions", "IUCP_CorporateActions", "Get_Rule_Process_Status", "<strNoteMasterId>61</strNoteMasterId>");
            Assert.True(200 == (int)status, body);
            Assert.Contains("<Get_Rule_Process_StatusResult>false</Get_Rule_Process_StatusResult>", body);
        }

        [Fact]
        public void Fees_DB_GetClientBrokerProceeds_ReadsTheTemplateRowWhenItHasTheColumns()
        {
            // Family: a template table's columns read when they exist (DB_GetClientBrokerProceeds, DB_GetLastRuleProceed).
            _b.Rows("FEE_T", "Proceed_Broker,Proceed_Customer,sr_no", "10.5,989.5,3");
            // The column list holds the customer proceeds column, so the template row is read.
            _b.Rows("SysColumns", "COLUMN_NAME", "proceed_customer");

            var (status, body) = Call("UCP_Fees", "IUCP_Fees", "DB_GetClientBrokerProceeds", "<strSrNo>3</strSrNo><templateName>FEE_T</templateName>");
            Assert.True(200 == (int)status, body);
            Assert.Contains("Proceed_Customer>989.5<", body);
            // The serial number is written as a quoted literal.
            Assert.Contains("where sr_no='3'", _b.SqlOutput);
        }

        [Fact]
        public void Payment_Insert_Swift_WritesTheMonitorRowWithTheMessageQuoted()
        {
            string tm = "<structTraficMonoitor xmlns:a=\"" + Dc + "UCP_Payment\"><a:TPS_Entity_ID>1</a:TPS_Entity_ID><a:TPS_Package_No>P9</a:TPS_Package_No></structTraficMonoitor>";

            // The message begins with a field tag and contains a single quote.
            var (status, body) = Call("UCP_Payment", "IUCP_Payment", "Insert_Swift", tm + "<strSwiftMsg>:20:O'NEIL</strSwiftMsg>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("<Insert_SwiftResult>true</Insert_SwiftResult>", body);
            // Entity and package are quoted values separated by a tab, followed by an empty value.
            Assert.Contains("('1',\t'P9','',", _b.SqlOutput);
            // The message is the last value, with its quote doubled.
            Assert.Contains("':20:O''NEIL')", _b.SqlOutput);
        }

        // A minimal Word document whose body holds the given text, as base64.
        private static string Docx(string text)
        {
            // leaveOpen true keeps the stream usable after the archive is disposed. Disposing the
            // archive is what writes the zip directory, so ToArray must come after the using
            // block.
            var ms = new System.IO.MemoryStream();
            using (var zip = new System.IO.Compression.ZipArchive(ms, System.IO.Compression.ZipArchiveMode.Create, true))
            {
                // Three parts are written: the content types, the package relationship to the main
                // document, and the document itself with one paragraph holding the text unescaped.
                foreach (var e in new[] {
                    ("[Content_Types].xml", "<Types xmlns=\"http://schemas.openxmlformats.org/package/2006/content-types\"><Default Extension=\"rels\" ContentType=\"application/vnd.openxmlformats-package.relationships+xml\"/><Default Extension=\"xml\" ContentType=\"application/xml\"/><Override PartName=\"/word/document.xml\" ContentType=\"application/vnd.openxmlformats-officedocument.wordprocessingml.document.main+xml\"/></Types>"),
                    ("_rels/.rels", "<Relationships xmlns=\"http://schemas.openxmlformats.org/package/2006/relationships\"><Relationship Id=\"R1\" Type=\"http://schemas.openxmlformats.org/officeDocument/2006/relationships/officeDocument\" Target=\"word/document.xml\"/></Relationships>"),
                    ("word/document.xml", "<w:document xmlns:w=\"http://schemas.openxmlformats.org/wordprocessingml/2006/main\"><w:body><w:p><w:r><w:t>" + text + "</w:t></w:r></w:p></w:body></w:document>") })
                {
                    // In create mode only one entry stream can be open at a time, so each writer
                    // is closed before the next entry is created.
                    using (var w = new System.IO.StreamWriter(zip.CreateEntry(e.Item1).Open())) w.Write(e.Item2);
                }
            }
            return System.Convert.ToBase64String(ms.ToArray());
        }

        [Fact]
        public void GenerateFilesFromByte_GivesTheTextOfTheWordDocument()
        {
            // The directory is created before the service is pointed at it.
            string dir = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "u254b-docgen");
            System.IO.Directory.CreateDirectory(dir);
            // Points the service's document generation at that directory.
            _b.Settings("DOCGEN_TEMP_PATH," + dir + ",1,");

            // The payment operation takes the base64 package as GeneratedFiles and answers with
            // the document's text.
            var (status, body) = Call("UCP_Payment", "IUCP_Payment", "GenerateFilesFromByte", "<GeneratedFiles>" + Docx(":20:PAY61") + "</GeneratedFiles><ientity>1</ientity>");
            Assert.True(200 == (int)status, body);
            Assert.Contains("<GenerateFilesFromByteResult>:20:PAY61</GenerateFilesFromByteResult>", body);

            (status, body) = Call("UCP_Documents", "IUCP_Documents", "GenerateFilesFromByte", "<FileData>" + Docx("Advice 61") + "</FileData><ientity>1</ientity>");
            // The documents operation takes the same kind of package, as FileData.
            Assert.True(200 == (int)status, body);
            Assert.Contains("<GenerateFilesFromByteResult>Advice 61</GenerateFilesFromByteResult>", body);
        }

        // The elements "Name=value;..." of a data contract, prefixed a:.
        private static string Els(string fields)
        {
            // Splits the list at ';' and each field at '=' into element name and value, so values
            // may hold neither character. For example, A=1;B=x gives an a:A element holding 1
            // followed by an a:B element holding x.
            return string.Concat(System.Array.ConvertAll(fields.Split(';'), f => "<a:" + f.Split('=')[0] + ">" + f.Split('=')[1] + "</a:" + f.Split('=')[0] + ">"));
        }

        /// <summary>
        /// One mutating schedule row in Name=value form, wrapped in its element; Item expands the
        /// fields.
        /// </summary>
        private const string Mutation = "<a:MutatingSchedule>UML_NM_ID=65;UML_Mutution_Date=2024-04-01T00:00:00;UML_UDF_Field=Strike;Field_Display_Name=Strike;UML_New_value=101.5;UML_PS_ID=3;UML_Color_YN=Y;UML_PS_TSM_Code=FIX1</a:MutatingSchedule>";
        /// <summary>
        /// One product schedule row in the same form; its PS_NM_Id of 65 is the note the recorded
        /// tables show.
        /// </summary>
        private const string Product = "<a:ProductScheduleDetails>PS_TSM_Id=4;PS_NM_Id=65;PS_Fixing_Date=2024-04-01T00:00:00;PS_Settlement_Date=2024-04-03T00:00:00;PS_Status=P;PS_Active_YN=Y;"
            + "PS_Accrual_StartDate=2024-01-01T00:00:00;PS_Accrual_EndDate=2024-04-01T00:00:00;PS_Message_Format=M;PS_Created_AT=2024-01-01T00:00:00;PS_Created_By=u1;PS_Updated_AT=2024-01-01T00:00:00;"
            + "PS_Updated_By=u1;PS_Remark=R;PS_Misc1=a;PS_Misc2=b;PS_Misc3=c;PS_TSM_Code=FIX1;PS_Id=3;PS_Color_YN=N</a:ProductScheduleDetails>";

        // "<a:Type>fields</a:Type>" with its fields written out as elements.
        private static string Item(string item)
        {
            // The three groups are the opening tag, the Name=value list and the closing tag.
            var m = System.Text.RegularExpressions.Regex.Match(item, "^(<a:\\w+>)(.*)(</a:\\w+>)$");
            // Only the middle group is expanded. An item not of this shape yields an empty list,
            // and Els then throws, because the empty field has no value after '='.
            return m.Groups[1].Value + Els(m.Groups[2].Value) + m.Groups[3].Value;
        }

        [Fact]
        public void CorporateActions_Insert_Update_Corp_Action_SendsTheRowsAsATableAndAnswersTheProceduresMessage()
        {
            // The procedure's return text, which the answer carries back.
            _b.Rows("USP_InsertUpdateCorpAction", "returnoutput", "No holding for C2");
            // Two detail rows for two customers.
            string rows = "<a:CorporateAction_Details><a:CTM_Chk>Y</a:CTM_Chk><a:CTM_ID>11</a:CTM_ID><a:CustomerID>C1</a:CustomerID></a:CorporateAction_Details>"
                + "<a:CorporateAction_Details><a:CTM_Chk>Y</a:CTM_Chk><a:CTM_ID>12</a:CTM_ID><a:CustomerID>C2</a:CustomerID></a:CorporateAction_Details>";

            var (status, body) = Call("UCP_CorporateActions", "IUCP_CorporateActions", "Insert_Update_Corp_Action", "<dtCorp xmlns:a=\"" + Dc + "UCP_CorporateActions\">" + rows + "</dtCorp>"
                + "<_NMId>61</_NMId><_DealId>D1</_DealId><templateCode>CDIV_T</templateCode><EntityID>1</EntityID><UserID>u1</UserID><NewlegCTMID></NewlegCTMID>");

            Assert.True(200 == (int)status, body);
            // The procedure's message is answered as Remark, with status false.
            Assert.Contains("Remark>No holding for C2<", body);
            Assert.Contains("status>false<", body);
            string sql = _b.SqlOutput;
            // Both rows travel in one table parameter, with fields left out sent as NULL and rows
            // joined by a closing and an opening parenthesis.
            Assert.Contains("@UDT_SaveCANewleg=[TVP: (Y, 11, NULL, C1, NULL", sql);
            Assert.Contains("); (Y, 12, NULL, C2, NULL", sql);
            // The returnoutput parameter is sent as NULL.
            Assert.Contains("@returnoutput=NULL", sql);
        }

        [Fact]
        public void UCPCTL_InsertRuleSchedule_SendsTheSynchronizedRulesAsATable()
        {
            // A header only, so the rule schedule read finds no rows.
            _b.Rows("Rule_Schedule", "RM_Misc2,User_Facing_event");
            // One rule schedule row in Name=value form, with fields in the order the table columns
            // come out.
            string rule = "<a:RuleScheduleDetails>RS_Id=5;RS_RM_ID=9;RS_Schedule_Date=2024-06-28T00:00:00;RS_Schedule_PreDate=2024-06-26T00:00:00;RM_Description=Coupon 1;RS_Active_YN=Y;Sr_No=1;RM_Frequency=3M;"
                + "RM_Misc2=1;RS_Message_Format=M;RS_Exclude_YN=N;RS_Status=P;RS_Schedule_start_date=2024-03-28T00:00:00;RS_Accrual_StartDate=2024-03-28T00:00:00;RS_Accrual_EndDate=2024-06-28T00:00:00;"
                + "RM_Action_Class=Coupon;RM_Seq_No=1;RM_RMDSRC_ID=2;User_Facing_event=Y;AccrualDays=92</a:RuleScheduleDetails>";

            var (status, body) = Call("UCP_UCPCTL", "IUCP_UCPCTL", "InsertRuleSchedule", "<iNoteMasterId>64</iNoteMasterId><oRuleSchedule xmlns:a=\"" + Dc + "UCPCTL\">" + Item(rule) + "</oRuleSchedule>"
                + "<sUserName>u1</sUserName><sInsertUpdateMode>I</sInsertUpdateMode>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("<InsertRuleScheduleResult>true</InsertRuleScheduleResult>", body);
            // The table parameter's columns follow the order of the fields.
            Assert.Contains("UCP_InsertRuleSchedule @NoteMasterID=64 @UDT_RuleScehdule=[TVP: (5, 9, 2024-06-28T00:00:00, 2024-06-26T00:00:00, Coupon 1, Y, 1, 3M, 1", _b.SqlOutput);
        }

        [Fact]
        public void UCPCTL_InsertProdSchedule_SendsTheScheduleAndMutationsAsTablesThenMarksTheAmendment()
        {
            // Sends both the schedule and the mutation lists, with insert-update mode U and the
            // amended confirmation flag Y.
            var (status, body) = Call("UCP_UCPCTL", "IUCP_UCPCTL", "InsertProdSchedule", "<iNoteMasterId>65</iNoteMasterId><oProdSchedule xmlns:a=\"" + Dc + "UCPCTL\">" + Item(Product) + "</oProdSchedule>"
                + "<sUserName>u1</sUserName><sInsertUpdateMode>U</sInsertUpdateMode><sGenerateAmendedTradeConfo>Y</sGenerateAmendedTradeConfo>"
                + "<oMutation xmlns:a=\"" + Dc + "UCPCTL\">" + Item(Mutation) + "</oMutation><isScheduleChanged>Y</isScheduleChanged><isMutationChanged>N</isMutationChanged>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("<InsertProdScheduleResult>true</InsertProdScheduleResult>", body);
            string sql = _b.SqlOutput;
            Assert.Contains("@UDT_ProductScehdule=[TVP: (4, 65, 2024-04-01T00:00:00, 2024-04-03T00:00:00, P, Y", sql);
            // The mutation table and the two change flags are passed as given.
            Assert.Contains("@UDTMutation=[TVP: (65, 2024-04-01T00:00:00, Strike, Strike, 101.5, 3, Y, FIX1)] @ScheduleChangedFlag=Y @MutationChangedFlag=N", sql);
            // After the tables are sent, the note is marked as schedule-amended.
            Assert.Contains("set ScheduleAmend_YN='Y'", sql);
        }

        [Fact]
        public void PackageSchedule_InsertPackageSchedule_SendsThePackageRowsAsATable()
        {
            // One package period row.
            string row = "<a:PackageSchedule>UPS_RM_ID=9;UPS_Period=1;UPS_Period_Start_Date=2024-01-01T00:00:00;UPS_Period_End_Date=2024-04-01T00:00:00;UPS_Settlement_Date=2024-04-03T00:00:00;UPS_No_business_Days=2</a:PackageSchedule>";

            var (status, body) = Call("UCP_Package_Schedule", "IUCP_Package_Schedule", "InsertPackageSchedule", "<iNoteMasterId>67</iNoteMasterId><oMutation xmlns:a=\"" + Dc + "Package_Schedule\">" + Item(row)
                + "</oMutation><sUserName>u1</sUserName><InsertUpdateMode>I</InsertUpdateMode><schedule_logic>New</schedule_logic>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("<InsertPackageScheduleResult>true</InsertPackageScheduleResult>", body);
            // The period row's fields appear in order inside the table parameter.
            Assert.Contains("UCP_InsertPackageSchedule @NoteMasterID=67 @UDT_PackageScehdule=[TVP: (9, 1, 2024-01-01T00:00:00, 2024-04-01T00:00:00, 2024-04-03T00:00:00, 2)]", _b.SqlOutput);
        }

        [Fact]
        public void UCPCTL_SaveSchedule_OfTheNewLogicSavesTheGivenProductScheduleAndMutations()
        {
            // Template 8 uses the New schedule logic.
            _b.Rows("Template_Master", "ScheduleLogic,Template_ID:int", "New,8");

            var (status, body) = Call("UCP_UCPCTL", "IUCP_UCPCTL", "SaveSchedule", "<oMutatingSchedule xmlns:a=\"" + Dc + "UCPCTL\">" + Item(Mutation) + "</oMutatingSchedule>"
                + "<iNoteMasterId>66</iNoteMasterId><iTemplateID>8</iTemplateID><iEntityId>1</iEntityId><sUCPMode>EDIT</sUCPMode><sIUMode>U</sIUMode><sUserID>u1</sUserID>"
                + "<oProductSchedule xmlns:a=\"" + Dc + "UCPCTL\">" + Item(Product) + "</oProductSchedule><isScheduleChanged>Y</isScheduleChanged><isMutationChanged>Y</isMutationChanged>");

            // Any status below 300 passes, not only 200.
            Assert.True((int)status < 300, body);
            string sql = "";
            // Polls the recorded SQL up to 50 times, 200 milliseconds apart, since the save
            // procedure can be recorded after the answer arrives.
            for (int i = 0; i < 50 && !sql.Contains("UCP_SaveRulesAndSchedule @NoteMasterID=66"); i++, System.Threading.Thread.Sleep(200)) sql = _b.SqlOutput;
            Assert.Contains("UCP_SaveRulesAndSchedule @NoteMasterID=66", sql);
            // The given product schedule goes through as is: its note 65 differs from the call's
            // note 66.
            Assert.Contains("@ProductSchedule=[TVP: (4, 65, 2024-04-01T00:00:00", sql);
            Assert.Contains("@MutatingSchedule=[TVP: (65, 2024-04-01T00:00:00, Strike, Strike, 101.5, 3, Y, FIX1)]", sql);
            Assert.Contains("@EntryMode=EDIT", sql);
        }
    }
}
