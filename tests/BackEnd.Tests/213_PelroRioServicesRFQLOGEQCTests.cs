/*
 * Tests of the EQC RFQ and order log service as the host serves it. Each test starts from cleared
 * fixture rows, registers the tables or procedure rows the operation reads, and calls it over
 * SOAP. It then checks the mapped values or true/false results in the body and the SQL text the
 * fixture recorded. The tests cover procedure reads, filtered table lists, login and entity
 * lookups with fallbacks, a stored grid layout that is set, read and reset, and updates that
 * answer true.
 */
using Xunit;

namespace BackEnd.Tests
{
    /// <summary>213_PelroRioServicesRFQLOGEQC: the EQC RFQ and order log service, as the host hosts it.</summary>
    [Collection("BackEnd")]
    public class RFQLOG_EQCTests
    {
        /// <summary>
        /// Shared fixture from the "BackEnd" collection; it holds the registered rows and the SQL
        /// log that the assertions read.
        /// </summary>
        private readonly BackEndFixture _b;

        public RFQLOG_EQCTests(BackEndFixture b)
        {
            _b = b;
            // xUnit builds a new instance for each test, so this runs before every test. It leaves
            // only the rows that test registers, which the DoesNotContain assertions depend on.
            _b.ClearRows();
        }

        private string Call(string operation, string body)
        {
            // Posts the operation to the RFQLOG_EQC endpoint under contract IRFQLOG_EQC and fails
            // the test unless the status is 200, returning the SOAP body.
            var (status, answer) = _b.Soap(_b.Address("213_PelroRioServicesRFQLOGEQC", "RFQLOG_EQC"), "IRFQLOG_EQC", operation, body);
            Assert.True(200 == (int)status, answer);
            return answer;
        }

        [Fact]
        public void CheckTTL_AndCheckTTL1_AnswerTheProceduresStatus()
        {
            // One row of usp_check_TTL backs both calls. CheckTTL answers true even though
            // sTTLStatus is "x", while CheckTTL1 answers the row's ttlStatus text.
            _b.Rows("usp_check_TTL", "ttlStatus", "EXPIRED");

            Assert.Contains("CheckTTLResult>true<", Call("CheckTTL", "<sRFQID>R1</sRFQID><sTTLStatus>x</sTTLStatus>"));
            Assert.Contains("CheckTTL1Result>EXPIRED<", Call("CheckTTL1", "<sRFQID>R1</sRFQID>"));
            Assert.Contains("usp_check_TTL @RFQID=R1", _b.SqlOutput);
        }

        [Fact]
        public void Fill_ProviderName_Combo_ListsThePriceProviders()
        {
            // One provider row; both its code and its numeric ID must come back mapped.
            _b.Rows("Price_provider", "PP_Code,PP_ID", "BNP,7");

            string body = Call("Fill_ProviderName_Combo", "");

            Assert.Contains("PP_Code>BNP<", body);
            Assert.Contains("PP_ID>7<", body);
        }

        [Fact]
        public void Fill_Entity_ListsTheActiveBooks()
        {
            // BookActivationFlag 0 marks the listed book; Old, with flag 1, must not appear.
            _b.Rows("BookDetails", "BookName,BookId,BookActivationFlag", "Main,1,0", "Old,2,1");

            string body = Call("Fill_Entity", "");

            Assert.Contains("BookName>Main<", body);
            Assert.DoesNotContain("Old", body);
        }

        /// <summary>
        /// The reads that pass their arguments to one procedure and answer its rows: Get_OrderDisplayStatus
        /// (Usp_get_OrderDisplayStatus), Fill_ELNRFQ_LOG, Fill_ELNORDER_Cancel_LOG, Fill_DRA_Acum_RFQ_ORDER_LOG,
        /// Fill_ProductBasedDRA_Acum_RFQ_ORDER_LOG(_Best), Fill_ELN_RFQ_ORDER_LOG_Best, Fill_ProductBased_EQ_ORDER_LOG(_EQD),
        /// Get_OrderFilledDetails, Fill_ELN_DailyRun, Get_EQO_Order, Get_EQO_RFQ_Log(_Best).
        /// </summary>
        [Theory]
        [InlineData("Get_OrderDisplayStatus", "", "Usp_get_OrderDisplayStatus", "Field_Value")]
        [InlineData("Fill_ELNRFQ_LOG", "<From_TradeDate>V0</From_TradeDate>", "usp_Get_ELN_RFQ_Details @From_TradeDate=V0", "Internal_RFQ_ID")]
        [InlineData("Fill_ELNORDER_Cancel_LOG", "<scheme_name>V0</scheme_name>", "usp_Get_ELN_Grid_Order_History_With_Cancel @SchemeName=V0", "ER_PDD")]
        [InlineData("Fill_DRA_Acum_RFQ_ORDER_LOG", "<scheme_name>V0</scheme_name>", "usp_Get_DRAFCN_RFQ_ORDER_Details @ER_Type=V0", "Internal_RFQ_ID")]
        [InlineData("Fill_ProductBasedDRA_Acum_RFQ_ORDER_LOG", "<scheme_name>V0</scheme_name>", "usp_Get_ELN_RFQ_Order_Details @ER_Type=V0", "Quote_Request_ID")]
        [InlineData("Fill_ProductBasedDRA_Acum_RFQ_ORDER_LOG_Best", "<scheme_name>V0</scheme_name>", "usp_Get_DRAFCN_RFQ_ORDER_Details_Best @ER_Type=V0", "EP_Order_Cancel_RejReason")]
        [InlineData("Fill_ELN_RFQ_ORDER_LOG_Best", "<scheme_name>V0</scheme_name>", "usp_Get_ELN_RFQ_Order_Details_best @ER_Type=V0", "SettlementDays")]
        [InlineData("Fill_ProductBased_EQ_ORDER_LOG", "<scheme_name>V0</scheme_name>", "usp_Get_EQ_order_Details @scheme_name=V0", "External_Order_ID")]
        [InlineData("Fill_ProductBased_EQ_ORDER_LOG_EQD", "<scheme_name>V0</scheme_name><Underlying>V0</Underlying>", "usp_Get_EQ_order_Details_EQD @scheme_name=V0", "Internal_RFQ_ID")]
        [InlineData("Get_OrderFilledDetails", "<OrderId>V0</OrderId>", "usp_Get_EQ_order_Filling_Details @OrderId=V0", "ER_CashCurrency")]
        [InlineData("Fill_ELN_DailyRun", "<scheme_name>V0</scheme_name>", "usp_Get_ELN_RFQ_Order_Details @ER_Type=V0", "Internal_Order_ID")]
        [InlineData("Get_EQO_Order", "<strUserName>V0</strUserName>", "usp_Get_EQO_OrderGrid_Details_Log @UserName=V0", "ER_SolveFor")]
        [InlineData("Get_EQO_RFQ_Log", "<strFromDate>V0</strFromDate>", "usp_Get_EQO_RFQGrid_Details_Log @From_TradeDate=V0", "PP_CODE")]
        [InlineData("Get_EQO_RFQ_Log_Best", "<strFromDate>V0</strFromDate>", "usp_Get_EQO_RFQGrid_Details_Log_Best @From_TradeDate=V0", "ER_BuySell")]
        public void Reads_AnswerTheProceduresRows(string operation, string body, string sent, string column)
        {
            // The procedure gets one column holding V1 while the call sends V0. Finding V1 shows
            // the rows were mapped, and finding "@param=V0" in the SQL shows which element feeds
            // which parameter. Fill_ProductBasedDRA_Acum_RFQ_ORDER_LOG and Fill_ELN_DailyRun both
            // reach usp_Get_ELN_RFQ_Order_Details.
            _b.Rows(sent.Split(' ')[0], column, "V1");

            Assert.Contains(column + ">V1<", Call(operation, body));
            Assert.Contains(sent, _b.SqlOutput);
        }

        [Fact]
        public void Fill_DRAFCN_LOG_Fill_DACDECU_LOG_AndGetELN_LOG_Details_TellWhetherRowsStand()
        {
            // Fill_DRAFCN_LOG answers true because its procedure has a row. Fill_DACDECU_LOG
            // answers false because usp_Get_ACCDEC_RFQ_Details has none, and it is sent with an
            // empty @From_TradeDate.
            _b.Rows("usp_Get_DRAFCN_RFQ_Details", "Internal_RFQ_ID", "R1");
            // GetELN_LOG_Details looks the RFQ ID up by quote request ID in the price response
            // log: R1 matches and answers true, R2 matches nothing and answers false.
            _b.Rows("ELN_Price_Response_Details_Log", "EP_ER_QuoteRequestId,EP_Price", "R1,101");

            Assert.Contains(">true<", Call("Fill_DRAFCN_LOG", "<ER_Type>DRA</ER_Type>"));
            Assert.Contains(">false<", Call("Fill_DACDECU_LOG", "<ER_Type>ACC</ER_Type>"));
            Assert.Contains(">true<", Call("GetELN_LOG_Details", "<strRFQId>R1</strRFQId>"));
            Assert.Contains(">false<", Call("GetELN_LOG_Details", "<strRFQId>R2</strRFQId>"));
            Assert.Contains("usp_Get_ACCDEC_RFQ_Details @From_TradeDate=", _b.SqlOutput);
        }

        [Fact]
        public void Fill_Status_ListsTheOrderStatusesOfMessage8()
        {
            // Only MessageID 8 rows are listed; the MessageID 9 row ("Other one") must be left
            // out.
            _b.Rows("FIX_Message_Status", "MessageID:int,Field_Name,Field_Value,Field_DisplayAliasName,Field_DisplayName", "8,OrdStatus,A,Pending,Pending new", "9,OrdStatus,0,Other,Other one");

            string body = Call("Fill_Status", "");

            Assert.Contains("Field_DisplayName>Pending new<", body);
            Assert.DoesNotContain("Other", body);
        }

        [Fact]
        public void Get_PPList_Get_UnderlyingList_AndGet_SolveFor_1_ListTheELNRFQsValues()
        {
            // Get_PPList answers both rows' codes, while Get_UnderlyingList and Get_SolveFor_1
            // answer HSI and Strike but not SPX and Coupon from the second row.
            _b.Rows("ELN_RFQ", "PP_CODE,ER_UnderlyingCode,ER_SolveFor,ER_SecurityDescription", "BNP,HSI,Strike,ELN", "UBS,SPX,Coupon,FCN");

            string pp = Call("Get_PPList", "");
            Assert.Contains("PP_CODE>BNP<", pp);
            Assert.Contains("PP_CODE>UBS<", pp);
            string underlyings = Call("Get_UnderlyingList", "");
            Assert.Contains("ER_UnderlyingCode>HSI<", underlyings);
            Assert.DoesNotContain("SPX", underlyings);
            string solveFor = Call("Get_SolveFor_1", "");
            Assert.Contains("ER_SolveFor>Strike<", solveFor);
            Assert.DoesNotContain("Coupon", solveFor);
        }

        [Fact]
        public void Get_Entity_for_Login_ListsTheMembersEntities()
        {
            // The element strEntiyName is matched against member_id, so M1 yields entity Bank and
            // not Other.
            _b.Rows("VW_Entity_Mapped_To_Login", "entity_id,entity_name,member_id", "1,Bank,M1", "2,Other,M2");

            string body = Call("Get_Entity_for_Login", "<strEntiyName>M1</strEntiyName>");

            Assert.Contains("entity_name>Bank<", body);
            Assert.DoesNotContain("Other", body);
        }

        [Fact]
        public void Get_AllRMList_AndGet_RMList_ListTheManagers()
        {
            // Get_AllRMList and Get_RMList read the same view, and the SQL binds the login name to
            // L.L_Id.
            _b.Rows("LRC_List_RM_From_Login", "Rel_Manager_Name,LoginID", "Ann,u1");

            Assert.Contains("Rel_Manager_Name>Ann<", Call("Get_AllRMList", "<strEntityId>4</strEntityId><strLoginName>u1</strLoginName>"));
            Assert.Contains("Rel_Manager_Name>Ann<", Call("Get_RMList", "<strEntityId>4</strEntityId><strLoginName>u1</strLoginName>"));
            Assert.Contains("L.L_Id =@strLoginName @strLoginName=u1", _b.SqlOutput);
        }

        /// <summary>The entity sent with the login's price providers: from the customer list (booking center, CBCheck Y), else the user group's mapping; none for another CBCheck.</summary>
        [Fact]
        public void Get_Avail_Login_For_PP_TakesTheEntityByBookingCenterOrUserGroup()
        {
            // Login u1's U_Id, G1, is the user group later sent as @user_group and matched in
            // User_Group_Booking_Center_Mapping.
            _b.Rows("Login", "U_Id,l_id", "G1,u1");
            _b.Rows("LRC_List_Customer_From_Login", "Entity_id:int", "5");
            _b.Rows("User_Group_Booking_Center_Mapping", "Entity_id:int,User_group", "3,G1");
            _b.Rows("usp_Get_Login_PriceProvider_Product_Mapping", "Product_Code,PP_Code", "ELN,BNP");

            // A booking center with CBCheck Y takes the entity from the customer list (5); with no
            // booking center the entity comes from G1's mapping (3). With CBCheck X no providers
            // come back.
            Assert.Contains("PP_Code>BNP<", Call("Get_Avail_Login_For_PP", "<strLoginName>u1</strLoginName><strProductCode>ELN</strProductCode><bookingCenter>SG</bookingCenter><CBCheck>Y</CBCheck>"));
            Assert.Contains("@CB_Entity_ID=5", _b.SqlOutput);
            Assert.Contains("PP_Code>BNP<", Call("Get_Avail_Login_For_PP", "<strLoginName>u1</strLoginName><strProductCode>ELN</strProductCode><bookingCenter></bookingCenter><CBCheck>Y</CBCheck>"));
            Assert.Contains("@user_group=G1", _b.SqlOutput);
            Assert.Contains("@CB_Entity_ID=3", _b.SqlOutput);
            Assert.DoesNotContain("BNP", Call("Get_Avail_Login_For_PP", "<strLoginName>u1</strLoginName><strProductCode>ELN</strProductCode><bookingCenter>SG</bookingCenter><CBCheck>X</CBCheck>"));
        }

        /// <summary>A login's grid layout: its own, else the "Default" one of the entity, else the "Default" one of no entity, else none.</summary>
        [Fact]
        public void Get_Login_GUI_Display_Settings_FallsBackToTheDefaults()
        {
            // Rows: u1's own layout with no entity, a "Default" layout for entity 0, and a
            // "Default" layout for entity 4.
            _b.Rows("Login_GUI_Display_Settings", "SerializedState,Login_Id,Mode,Application_ID,Control_ID,EntityID",
                "mine,u1,M,A,C,", "common,Default,M,A,C,0", "ent4,Default,M,A,C,4");
            string Get(string login, string control, string entity) => Call("Get_Login_GUI_Display_Settings",
                "<Login_Id>" + login + "</Login_Id><Application_ID>A</Application_ID><Control_ID>" + control + "</Control_ID><Mode>M</Mode><entityID>" + entity + "</entityID>");

            // u1's own layout wins. For u2, entity 4 gives ent4 and entity 9 falls back to the
            // entity 0 one, both prefixed "Default : ". Control D matches no row and answers an
            // empty Result.
            Assert.Contains("Result>mine<", Get("u1", "C", "4"));
            Assert.Contains("Result>Default : ent4<", Get("u2", "C", "4"));
            Assert.Contains("Result>Default : common<", Get("u2", "C", "9"));
            Assert.Contains("Result><", Get("u2", "D", "4"));
        }

        /// <summary>Set updates the login's stored layout, or inserts one where none stands; Reset deletes the stored one.</summary>
        [Fact]
        public void Set_AndReset_Login_GUI_Display_Settings_KeepTheLoginsLayout()
        {
            // Only u1 has a stored layout, so Set updates u1 and inserts for u2, and Reset deletes
            // u1's.
            _b.Rows("Login_GUI_Display_Settings", "Login_Id,Mode,Application_ID,Control_ID,SerializedState", "u1,M,A,C,old");
            string Args(string login) => "<Login_Id>" + login + "</Login_Id><Application_ID>A</Application_ID><Control_ID>C</Control_ID><Mode>M</Mode>";

            Call("Set_Login_GUI_Display_Settings", "<setting>S1</setting>" + Args("u1"));
            Call("Set_Login_GUI_Display_Settings", "<setting>S2</setting>" + Args("u2"));
            Assert.Contains(">true<", Call("Reset_Login_GUI_Display_Settings", Args("u1")));
            Assert.Contains(">true<", Call("Reset_Login_GUI_Display_Settings", Args("u2")));

            string sql = _b.SqlOutput;
            Assert.Matches("UPDATE .*@strSettings=S1", sql);
            // The insert carries the literal 'RADGrid' with u2 and S2.
            Assert.Matches("insert into .*'RADGrid'.*@strLoginName=u2 .*@strSettings=S2", sql);
            Assert.Matches("Delete from .*@strLoginName=u1", sql);
            // Reset answers true for u2 too, although no delete is sent for u2.
            Assert.DoesNotMatch("Delete from .*@strLoginName=u2", sql);
        }

        [Fact]
        public void Update_ELN_Order_Cancel_Request_YNR_SetsTheOrdersCancelFlag()
        {
            // The operation builds 121's FIX service, which reads the process's FIX sessions once: they are set up as 121's tests set them.
            new PelroRioServicesFIXTests(_b);
            Assert.Contains(">true<", Call("Update_ELN_Order_Cancel_Request_YNR", "<strRFQID>R1</strRFQID><flag>Y</flag><sLoginId>u1</sLoginId>"));
            Assert.Contains("usp_Update_ELN_Order_Cancel_Request @RFQ_Request_ID=R1 @Order_Cancel_Request_YNR=Y @LoginId=u1", _b.SqlOutput);
        }

        [Fact]
        public void Update_ShareActivation_AndDelete_Share_CallTheirProcedures()
        {
            // Update_ShareActivation sends code, status and entity; Delete_Share is checked only
            // for the code it sends.
            Assert.Contains(">true<", Call("Update_ShareActivation", "<strCode>HSI</strCode><boolStatus>1</boolStatus><strEntityID>4</strEntityID>"));
            Assert.Contains(">true<", Call("Delete_Share", "<strCode>HSI</strCode><boolStatus>0</boolStatus>"));
            string sql = _b.SqlOutput;
            Assert.Contains("usp_Update_ShareStatus @strCode=HSI @boolStatus=1 @strEntityID=4", sql);
            Assert.Contains("usp_Delete_ShareStatus @strCode=HSI", sql);
        }
    }
}
