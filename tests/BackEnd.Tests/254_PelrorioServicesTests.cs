using Xunit;

namespace BackEnd.Tests
{
    /// <summary>254_Pelrorio: corporate actions, holdings, schedules, tokens and scenarios, as the host hosts them.</summary>
    [Collection("BackEnd")]
    public class PelrorioServicesTests
    {
        private const string Part = "254_Pelrorio";
        private const string Dc = "http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.";
        private readonly BackEndFixture _b;

        public PelrorioServicesTests(BackEndFixture b)
        {
            _b = b;
        }

        private (System.Net.HttpStatusCode, string) Call(string service, string contract, string op, string args)
        {
            return _b.Soap(_b.Address(Part, service), contract, op, args);
        }

        [Fact]
        public void CorporateActions_Get_CorpAction_Details_TakesTheLatestSnapshotDateAndTheTotalPosition()
        {
            _b.Rows("note_Master", "Curve_Code,Asset,Value_Date:datetime,note_master_id", "CDIV,VOD LN,2024-03-15,61");
            _b.Rows("EQCash_Holding_Details_Snapshot", "CEHDS_Record_Date:datetime,CEHDS_CEHD_Active_YN_Flag", "2024-03-10,Y");
            _b.Rows("usp_Get_Corporate_Actions_Data", "CustomerID,CustomerName", "C1,ACME Fund");
            _b.Rows("usp_Get_Corporate_Actions_Data.2", "Total:decimal", "1500");

            var (status, body) = Call("UCP_CorporateActions", "IUCP_CorporateActions", "Get_CorpAction_Details", "<strNoteMasterId>61</strNoteMasterId><custID>C1</custID><templateCode>CDIV_T</templateCode>");

            Assert.True(200 == (int)status, body);
            Assert.Contains(">ACME Fund<", body);
            Assert.Contains("TotalPosition>1500<", body);
            Assert.Contains("@strRecordDate=10-Mar-2024", _b.SqlOutput);
            Assert.Contains("@strValueDate=15-Mar-2024", _b.SqlOutput);
            Assert.Contains("@strTranCode=CDIV", _b.SqlOutput);
        }

        [Fact]
        public void CorporateActions_Rule_Reset_TradeGSTCorpAction_ResetsTheGstAndPnlRulesOfTheNote()
        {
            // Family: a reset written as UPDATE statements (Rule_Reset_TradeGSTCorpAction, Recompute_CorpAction).
            var (status, body) = Call("UCP_CorporateActions", "IUCP_CorporateActions", "Rule_Reset_TradeGSTCorpAction", "<iNMID>61</iNMID><sRuleLevel>CA</sRuleLevel>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("<Rule_Reset_TradeGSTCorpActionResult>true</Rule_Reset_TradeGSTCorpActionResult>", body);
            Assert.Contains("ROH.RH_Rule_Level ='CA'", _b.SqlOutput);
            Assert.Contains("NM.Note_Master_Id = '61'", _b.SqlOutput);
        }

        [Fact]
        public void CorporateActions_UpdateCorpFlags_PassesTheNoteLoginDateAndAsset()
        {
            // Family: a procedure run for its effect, true once it ran (UpdateCorpFlags, Update_Corp_Action_Minus_Qty, UCPCTL's PushTokenInterface).
            var (status, body) = Call("UCP_CorporateActions", "IUCP_CorporateActions", "UpdateCorpFlags", "<_NMId>61</_NMId><Login>u1</Login><recordDate>10-Mar-2024</recordDate><asset>VOD LN</asset>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("<UpdateCorpFlagsResult>true</UpdateCorpFlagsResult>", body);
            Assert.Contains("USP_UpdateFlags_CA", _b.SqlOutput);
            Assert.Contains("@asset=VOD LN", _b.SqlOutput);
        }

        [Fact]
        public void CorporateActions_GetLatestQueueId_corpAct_ReadsTheWorkflowFunction()
        {
            _b.Rows("Get_TradeWorkflowId_ForTrade", "Q:int", "55");

            var (status, body) = Call("UCP_CorporateActions", "IUCP_CorporateActions", "GetLatestQueueId_corpAct", "<NoteMasterID>61</NoteMasterID><UserID>u1</UserID><TokenID>9</TokenID>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("<GetLatestQueueId_corpActResult>55</GetLatestQueueId_corpActResult>", body);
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
            Assert.Contains("CEHDS_Record_Date <= @ValueDate", _b.SqlOutput);
            Assert.Contains("@strRecordDate=12-Mar-2024", _b.SqlOutput);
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

            var (status, body) = Call("UCP_Holdings", "IUCP_Holdings", "Get_Holdings",
                "<Id>5</Id><isChild>false</isChild><chkactive>false</chkactive><sharename>VOD LN</sharename><custId>0</custId><strMarket></strMarket><blnAllowZeroHolding>false</blnAllowZeroHolding>");
            Assert.True(200 == (int)status, body);
            Assert.Contains("CEHD_Customer_ID>C1<", body);
            Assert.Contains("EQCash_Holding_Details_ByFacility", _b.SqlOutput);
            Assert.Contains("CEHDF_CEHD_ID='5'", _b.SqlOutput);
            Assert.Contains("and CEHD_Stock_Code='VOD LN'", _b.SqlOutput);
            Assert.DoesNotContain("and CEHD_Customer_ID=", _b.SqlOutput);

            (status, body) = Call("UCP_Holdings", "IUCP_Holdings", "Get_Holdings",
                "<Id>6</Id><isChild>true</isChild><chkactive>true</chkactive><sharename></sharename><custId>C2</custId><strMarket>XLON</strMarket><blnAllowZeroHolding>true</blnAllowZeroHolding>");
            Assert.True(200 == (int)status, body);
            Assert.Contains("and CEHD_Customer_ID='C2'", _b.SqlOutput);
            Assert.Contains("and SettlementMode='XLON'", _b.SqlOutput);
            Assert.DoesNotContain("CEHDF_CEHD_ID='6'", _b.SqlOutput);
        }

        [Fact]
        public void Holdings_Get_Holdings_SnapShot_FiltersByActiveShareCustomerAndDate()
        {
            _b.Rows("EQCash_Holding_Details_SnapShot", "CEHDS_ID,CEHDS_CEHD_Stock_Code", "3,BP LN");

            var (status, body) = Call("UCP_Holdings", "IUCP_Holdings", "Get_Holdings_SnapShot",
                "<chkactive>false</chkactive><shareName>BP LN</shareName><custID>C3</custID><strRecordDate>10-Mar-2024</strRecordDate>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("CEHDS_ID>3<", body);
            Assert.Contains("and CEHDS_CEHD_Active_YN_Flag='Y'", _b.SqlOutput);
            Assert.Contains("and CEHDS_CEHD_Customer_ID='C3'", _b.SqlOutput);
            Assert.Contains("and CEHDS_Record_Date='10-Mar-2024'", _b.SqlOutput);
        }

        [Fact]
        public void Holdings_Get_Holdings_Cash_KeepsAllCustomersForZero()
        {
            _b.Rows("EQCash_Holding_Details_Cash", "CEHDC_ID,CEHDC_Currency", "4,EUR");

            var (status, body) = Call("UCP_Holdings", "IUCP_Holdings", "Get_Holdings_Cash", "<chkactive>true</chkactive><custId>0</custId>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("CEHDC_Currency>EUR<", body);
            Assert.DoesNotContain("and CEHDC_Customer_ID=", _b.SqlOutput);
            Assert.DoesNotContain("and CEHDC_Active_YN_Flag='Y'", _b.SqlOutput);
        }

        [Fact]
        public void Holdings_Holding_History_Details_ReadsByFacilityOnlyWhenOneIsGiven()
        {
            _b.Rows("Get_Holding_History_ByFacility", "CEHDH_ID,CEHDH_Description", "1,by facility");
            _b.Rows("Get_Holding_History", "CEHDH_ID,CEHDH_Description", "2,by holding");

            var (status, body) = Call("UCP_Holdings", "IUCP_Holdings", "Holding_History_Details", "<id>9</id><holdQty>1</holdQty><custId>C1</custId><facility>CUST</facility><stockCode>VOD LN</stockCode>");
            Assert.True(200 == (int)status, body);
            Assert.Contains(">by facility<", body);
            Assert.Contains("@StockCode=VOD LN", _b.SqlOutput);

            (status, body) = Call("UCP_Holdings", "IUCP_Holdings", "Holding_History_Details", "<id>9</id><holdQty>1</holdQty><custId>C1</custId><facility></facility><stockCode>VOD LN</stockCode>");
            Assert.True(200 == (int)status, body);
            Assert.Contains(">by holding<", body);
            Assert.Contains("@HoldingID=9", _b.SqlOutput);
        }

        [Fact]
        public void Holdings_Get_Shares_Holding_FiltersTheEquitiesByMarket()
        {
            _b.Rows("AssetDef", "LongName,Code,SettlementMode", "Vodafone,VOD LN,XLON");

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
            Assert.Contains("AND (Updated_By = @UserID OR isnull(@UserID, '') = '')", _b.SqlOutput);
        }

        [Fact]
        public void PayoffSimulationBasket_InsertScenarioParameters_WritesTheScenarioMasterRow()
        {
            string args = "<oScenarioParameters xmlns:a=\"" + Dc + "UCP_PayoffSimulationBasket\"><a:SM_ScenarioCode>S1</a:SM_ScenarioCode><a:SM_ScenarioName>Rally</a:SM_ScenarioName>"
                + "<a:SM_ScenarioDescription>Up 10</a:SM_ScenarioDescription><a:SM_Curvename>Bull</a:SM_Curvename><a:SM_Vol>0.25</a:SM_Vol><a:SM_Target>1.5</a:SM_Target></oScenarioParameters>";

            var (status, body) = Call("UCP_PayoffSimulationBasket", "IUCP_PayoffSimulationBasket", "InsertScenarioParameters", args);

            Assert.True(200 == (int)status, body);
            Assert.Contains("<InsertScenarioParametersResult>true</InsertScenarioParametersResult>", body);
            Assert.Contains("VALUES ('S1','Rally','Up 10','Bull','0.25','1.5')", _b.SqlOutput);
        }

        [Fact]
        public void UCPCTL_InsertToken_RunsTheProductAndDealTokenProceduresThenActivatesTheDeals()
        {
            var (status, body) = Call("UCP_UCPCTL", "IUCP_UCPCTL", "InsertToken", "<iNoteMasterID>61</iNoteMasterID><sUserID>u1</sUserID>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("<InsertTokenResult>true</InsertTokenResult>", body);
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
            Assert.Contains("Get_LatestTradeTokenID( 61,'u1','')", _b.SqlOutput);
        }

        [Fact]
        public void UCPCTL_GetScheduleCSVS_GivesTheFrequencySourcesOrNull()
        {
            _b.Rows("Rule_Master_Source", "RM_Frequency_Source", "COUPON_CSV");
            var (status, body) = Call("UCP_UCPCTL", "IUCP_UCPCTL", "GetScheduleCSVS", "<sTemplateID>7</sTemplateID>");
            Assert.True(200 == (int)status, body);
            Assert.Contains(">COUPON_CSV<", body);

            _b.Rows("Rule_Master_Source", "RM_Frequency_Source");
            (status, body) = Call("UCP_UCPCTL", "IUCP_UCPCTL", "GetScheduleCSVS", "<sTemplateID>7</sTemplateID>");
            Assert.True(200 == (int)status, body);
            Assert.Contains("nil=\"true\"", body);
        }

        [Fact]
        public void UCPCTL_GetScheduleLogicFlag_ReadsTheTemplatesScheduleLogic()
        {
            _b.Rows("Template_Master", "ScheduleLogic,Template_ID:int", "Old,6", "New,7");

            var (status, body) = Call("UCP_UCPCTL", "IUCP_UCPCTL", "GetScheduleLogicFlag", "<iTemplateId>7</iTemplateId>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("<GetScheduleLogicFlagResult>New</GetScheduleLogicFlagResult>", body);
        }

        [Fact]
        public void UCPCTL_GetProductSchedulefromDB_ReadsTheUnverifiedLogInTheCheckerModes()
        {
            _b.Rows("Product_Schedule", "PS_TSM_Code,PS_NM_Id:int", "LIVE,61");
            _b.Rows("Product_Schedule_Log", "PS_TSM_Code,PS_NM_Id:int", "PENDING,61");

            var (status, body) = Call("UCP_UCPCTL", "IUCP_UCPCTL", "GetProductSchedulefromDB", "<note_master_id>61</note_master_id><UCPMODE>FEDCHK</UCPMODE>");
            Assert.True(200 == (int)status, body);
            Assert.Contains(">PENDING<", body);
            Assert.Contains("PSL_VerifiedYN = 'N'", _b.SqlOutput);

            (status, body) = Call("UCP_UCPCTL", "IUCP_UCPCTL", "GetProductSchedulefromDB", "<note_master_id>61</note_master_id><UCPMODE>EDIT</UCPMODE>");
            Assert.True(200 == (int)status, body);
            Assert.Contains(">LIVE<", body);
        }

        [Fact]
        public void ResetDates_GetResetDates_ReadsTheTemplatesOwnTableForTheNote()
        {
            _b.Rows("Template_Master", "Template_Code,template_id:int", "FCN_RD,7");
            _b.Rows("FCN_RD", "TrdDate:datetime,EffDate:datetime", "2024-03-01,2024-03-05");

            var (status, body) = Call("UCP_ResetDates_Schedule", "IUCP_ResetDates_Schedule", "GetResetDates", "<iNoteMasterID>61</iNoteMasterID><EntityID>1</EntityID><iTemplateID>7</iTemplateID>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("EffDate>2024-03-05T00:00:00<", body);
            Assert.Contains(".FCN_RD WITH (NOLOCK)", _b.SqlOutput);
            Assert.Contains("NM.Note_Master_Id= 61", _b.SqlOutput);
        }

        [Fact]
        public void ViewSchedule_GetSchedule_FiltersTheRulesByTheTab()
        {
            _b.Rows("Rule_Schedule", "RM_Description,RS_Active_YN", "Coupon 1,Y");

            var (status, body) = Call("UCP_ViewSchedule", "IUCP_ViewSchedule", "GetSchedule", "<iNoteMasterId>61</iNoteMasterId><ScheduleTab>VIEWSCHEDULE</ScheduleTab>");
            Assert.True(200 == (int)status, body);
            Assert.Contains(">Coupon 1<", body);
            Assert.Contains("AND RM.User_Facing_event='Y'", _b.SqlOutput);

            (status, body) = Call("UCP_ViewSchedule", "IUCP_ViewSchedule", "GetSchedule", "<iNoteMasterId>62</iNoteMasterId><ScheduleTab>PACKAGESCHEDULE</ScheduleTab>");
            Assert.True(200 == (int)status, body);
            Assert.Contains("AND RM_Action_Class='Package Schedule'", _b.SqlOutput);
        }

        [Fact]
        public void ScheduleTab_GetScheduleData_KeepsOnlyUserFacingEventsWhenAsked()
        {
            _b.Rows("Rule_Schedule", "RM_Description,rs_active_yn", "Fixing 1,Y");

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
            Assert.Contains("VALUES ('9001' ,'12',Getdate(),Getdate(),'u1' ,'AUTO')", _b.SqlOutput);
        }

        [Fact]
        public void UCPCTL_PushToken_Schedule_TellsWhereTheProductWentOrWhyItFailed()
        {
            string args = "<iPushTokenRequest xmlns:a=\"" + Dc + "UCPCTL\"><a:UserID>u1</a:UserID><a:NoteDealId>D1</a:NoteDealId><a:NoteMasterID>61</a:NoteMasterID><a:TokenId>9</a:TokenId>"
                + "<a:QueueId>5</a:QueueId><a:Remark>ok</a:Remark><a:UserGroup>G</a:UserGroup><a:GroupID>1</a:GroupID><a:ButtonName>Release</a:ButtonName><a:ButtonID>0</a:ButtonID>"
                + "<a:SPName></a:SPName><a:TemplateId>7</a:TemplateId></iPushTokenRequest>";
            _b.Rows("workflow_buttons", "WB_ID,Caption,WB_Process_SP_Name", "4,Release,USP_X");
            _b.Rows("Get_TradeWorkflowId_ForTrade", "Q:int", "12");
            _b.Rows("QueueMaster", "QM_ID:int,QM_Name", "12,Checker");
            _b.Rows("USP_PUSH_NEXT_Wrapper_WFL", "return_queue_name", "Checker");

            var (status, body) = Call("UCP_UCPCTL", "IUCP_UCPCTL", "PushToken_Schedule", args);
            Assert.True(200 == (int)status, body);
            Assert.Contains("Message>Product sent to - Checker.<", body);
            Assert.Contains("QueueId>12<", body);
            Assert.Contains("@button_name=PROCESS", _b.SqlOutput);
            Assert.Contains("@button_id=4", _b.SqlOutput);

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
            Assert.Contains("ISNULL(tsm.TSM_User_Facing_event,'N')='Y'", _b.SqlOutput);
        }

        // The elements "Name=value;..." of a data contract, prefixed a:.
        private static string Els(string fields)
        {
            return string.Concat(System.Array.ConvertAll(fields.Split(';'), f => "<a:" + f.Split('=')[0] + ">" + f.Split('=')[1] + "</a:" + f.Split('=')[0] + ">"));
        }

        private const string Mutation = "<a:MutatingSchedule>UML_NM_ID=65;UML_Mutution_Date=2024-04-01T00:00:00;UML_UDF_Field=Strike;Field_Display_Name=Strike;UML_New_value=101.5;UML_PS_ID=3;UML_Color_YN=Y;UML_PS_TSM_Code=FIX1</a:MutatingSchedule>";
        private const string Product = "<a:ProductScheduleDetails>PS_TSM_Id=4;PS_NM_Id=65;PS_Fixing_Date=2024-04-01T00:00:00;PS_Settlement_Date=2024-04-03T00:00:00;PS_Status=P;PS_Active_YN=Y;"
            + "PS_Accrual_StartDate=2024-01-01T00:00:00;PS_Accrual_EndDate=2024-04-01T00:00:00;PS_Message_Format=M;PS_Created_AT=2024-01-01T00:00:00;PS_Created_By=u1;PS_Updated_AT=2024-01-01T00:00:00;"
            + "PS_Updated_By=u1;PS_Remark=R;PS_Misc1=a;PS_Misc2=b;PS_Misc3=c;PS_TSM_Code=FIX1;PS_Id=3;PS_Color_YN=N</a:ProductScheduleDetails>";

        // "<a:Type>fields</a:Type>" with its fields written out as elements.
        private static string Item(string item)
        {
            var m = System.Text.RegularExpressions.Regex.Match(item, "^(<a:\\w+>)(.*)(</a:\\w+>)$");
            return m.Groups[1].Value + Els(m.Groups[2].Value) + m.Groups[3].Value;
        }

        [Fact]
        public void CorporateActions_Insert_Update_Corp_Action_SendsTheRowsAsATableAndAnswersTheProceduresMessage()
        {
            _b.Rows("USP_InsertUpdateCorpAction", "returnoutput", "No holding for C2");
            string rows = "<a:CorporateAction_Details><a:CTM_Chk>Y</a:CTM_Chk><a:CTM_ID>11</a:CTM_ID><a:CustomerID>C1</a:CustomerID></a:CorporateAction_Details>"
                + "<a:CorporateAction_Details><a:CTM_Chk>Y</a:CTM_Chk><a:CTM_ID>12</a:CTM_ID><a:CustomerID>C2</a:CustomerID></a:CorporateAction_Details>";

            var (status, body) = Call("UCP_CorporateActions", "IUCP_CorporateActions", "Insert_Update_Corp_Action", "<dtCorp xmlns:a=\"" + Dc + "UCP_CorporateActions\">" + rows + "</dtCorp>"
                + "<_NMId>61</_NMId><_DealId>D1</_DealId><templateCode>CDIV_T</templateCode><EntityID>1</EntityID><UserID>u1</UserID><NewlegCTMID></NewlegCTMID>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("Remark>No holding for C2<", body);
            Assert.Contains("status>false<", body);
            string sql = _b.SqlOutput;
            Assert.Contains("@UDT_SaveCANewleg=[TVP: (Y, 11, NULL, C1, NULL", sql);
            Assert.Contains("); (Y, 12, NULL, C2, NULL", sql);
            Assert.Contains("@returnoutput=NULL", sql);
        }

        [Fact]
        public void UCPCTL_InsertRuleSchedule_SendsTheSynchronizedRulesAsATable()
        {
            _b.Rows("Rule_Schedule", "RM_Misc2,User_Facing_event");
            string rule = "<a:RuleScheduleDetails>RS_Id=5;RS_RM_ID=9;RS_Schedule_Date=2024-06-28T00:00:00;RS_Schedule_PreDate=2024-06-26T00:00:00;RM_Description=Coupon 1;RS_Active_YN=Y;Sr_No=1;RM_Frequency=3M;"
                + "RM_Misc2=1;RS_Message_Format=M;RS_Exclude_YN=N;RS_Status=P;RS_Schedule_start_date=2024-03-28T00:00:00;RS_Accrual_StartDate=2024-03-28T00:00:00;RS_Accrual_EndDate=2024-06-28T00:00:00;"
                + "RM_Action_Class=Coupon;RM_Seq_No=1;RM_RMDSRC_ID=2;User_Facing_event=Y;AccrualDays=92</a:RuleScheduleDetails>";

            var (status, body) = Call("UCP_UCPCTL", "IUCP_UCPCTL", "InsertRuleSchedule", "<iNoteMasterId>64</iNoteMasterId><oRuleSchedule xmlns:a=\"" + Dc + "UCPCTL\">" + Item(rule) + "</oRuleSchedule>"
                + "<sUserName>u1</sUserName><sInsertUpdateMode>I</sInsertUpdateMode>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("<InsertRuleScheduleResult>true</InsertRuleScheduleResult>", body);
            Assert.Contains("UCP_InsertRuleSchedule @NoteMasterID=64 @UDT_RuleScehdule=[TVP: (5, 9, 2024-06-28T00:00:00, 2024-06-26T00:00:00, Coupon 1, Y, 1, 3M, 1", _b.SqlOutput);
        }

        [Fact]
        public void UCPCTL_InsertProdSchedule_SendsTheScheduleAndMutationsAsTablesThenMarksTheAmendment()
        {
            var (status, body) = Call("UCP_UCPCTL", "IUCP_UCPCTL", "InsertProdSchedule", "<iNoteMasterId>65</iNoteMasterId><oProdSchedule xmlns:a=\"" + Dc + "UCPCTL\">" + Item(Product) + "</oProdSchedule>"
                + "<sUserName>u1</sUserName><sInsertUpdateMode>U</sInsertUpdateMode><sGenerateAmendedTradeConfo>Y</sGenerateAmendedTradeConfo>"
                + "<oMutation xmlns:a=\"" + Dc + "UCPCTL\">" + Item(Mutation) + "</oMutation><isScheduleChanged>Y</isScheduleChanged><isMutationChanged>N</isMutationChanged>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("<InsertProdScheduleResult>true</InsertProdScheduleResult>", body);
            string sql = _b.SqlOutput;
            Assert.Contains("@UDT_ProductScehdule=[TVP: (4, 65, 2024-04-01T00:00:00, 2024-04-03T00:00:00, P, Y", sql);
            Assert.Contains("@UDTMutation=[TVP: (65, 2024-04-01T00:00:00, Strike, Strike, 101.5, 3, Y, FIX1)] @ScheduleChangedFlag=Y @MutationChangedFlag=N", sql);
            Assert.Contains("set ScheduleAmend_YN='Y'", sql);
        }

        [Fact]
        public void PackageSchedule_InsertPackageSchedule_SendsThePackageRowsAsATable()
        {
            string row = "<a:PackageSchedule>UPS_RM_ID=9;UPS_Period=1;UPS_Period_Start_Date=2024-01-01T00:00:00;UPS_Period_End_Date=2024-04-01T00:00:00;UPS_Settlement_Date=2024-04-03T00:00:00;UPS_No_business_Days=2</a:PackageSchedule>";

            var (status, body) = Call("UCP_Package_Schedule", "IUCP_Package_Schedule", "InsertPackageSchedule", "<iNoteMasterId>67</iNoteMasterId><oMutation xmlns:a=\"" + Dc + "Package_Schedule\">" + Item(row)
                + "</oMutation><sUserName>u1</sUserName><InsertUpdateMode>I</InsertUpdateMode><schedule_logic>New</schedule_logic>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("<InsertPackageScheduleResult>true</InsertPackageScheduleResult>", body);
            Assert.Contains("UCP_InsertPackageSchedule @NoteMasterID=67 @UDT_PackageScehdule=[TVP: (9, 1, 2024-01-01T00:00:00, 2024-04-01T00:00:00, 2024-04-03T00:00:00, 2)]", _b.SqlOutput);
        }

        [Fact]
        public void UCPCTL_SaveSchedule_OfTheNewLogicSavesTheGivenProductScheduleAndMutations()
        {
            _b.Rows("Template_Master", "ScheduleLogic,Template_ID:int", "New,8");

            var (status, body) = Call("UCP_UCPCTL", "IUCP_UCPCTL", "SaveSchedule", "<oMutatingSchedule xmlns:a=\"" + Dc + "UCPCTL\">" + Item(Mutation) + "</oMutatingSchedule>"
                + "<iNoteMasterId>66</iNoteMasterId><iTemplateID>8</iTemplateID><iEntityId>1</iEntityId><sUCPMode>EDIT</sUCPMode><sIUMode>U</sIUMode><sUserID>u1</sUserID>"
                + "<oProductSchedule xmlns:a=\"" + Dc + "UCPCTL\">" + Item(Product) + "</oProductSchedule><isScheduleChanged>Y</isScheduleChanged><isMutationChanged>Y</isMutationChanged>");

            Assert.True((int)status < 300, body);
            string sql = "";
            for (int i = 0; i < 50 && !sql.Contains("UCP_SaveRulesAndSchedule @NoteMasterID=66"); i++, System.Threading.Thread.Sleep(200)) sql = _b.SqlOutput;
            Assert.Contains("UCP_SaveRulesAndSchedule @NoteMasterID=66", sql);
            Assert.Contains("@ProductSchedule=[TVP: (4, 65, 2024-04-01T00:00:00", sql);
            Assert.Contains("@MutatingSchedule=[TVP: (65, 2024-04-01T00:00:00, Strike, Strike, 101.5, 3, Y, FIX1)]", sql);
            Assert.Contains("@EntryMode=EDIT", sql);
        }
    }
}
