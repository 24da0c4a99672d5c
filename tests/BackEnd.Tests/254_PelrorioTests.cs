using Xunit;

namespace BackEnd.Tests
{
    /// <summary>254_Pelrorio (the UCP services), as the host hosts it.</summary>
    [Collection("BackEnd")]
    public class PelrorioUCPTests
    {
        private const string Part = "254_Pelrorio";
        private readonly BackEndFixture _b;

        public PelrorioUCPTests(BackEndFixture b)
        {
            _b = b;
        }

        [Fact]
        public void UCP_Trace_GetProductNamebyNMID_ReadsTheNotesProductName()
        {
            _b.Rows("Note_Master", "product_Name", "Autocall EUR 3Y");

            var (status, body) = _b.Soap(_b.Address(Part, "UCP_Trace"), "IUCP_Trace", "GetProductNamebyNMID", "<NMID>4711</NMID>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("<GetProductNamebyNMIDResult>Autocall EUR 3Y</GetProductNamebyNMIDResult>", body);
            Assert.Contains("note_master_id='4711'", _b.SqlOutput);
        }

        [Fact]
        public void UCP_PayoffSimulationBasket_GetTemplateCode_ReadsTheTemplatesCode()
        {
            _b.Rows("template_master", "Template_Code", "FCN_BASKET");

            var (status, body) = _b.Soap(_b.Address(Part, "UCP_PayoffSimulationBasket"), "IUCP_PayoffSimulationBasket", "GetTemplateCode", "<strTemplateID>12</strTemplateID>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("<GetTemplateCodeResult>FCN_BASKET</GetTemplateCodeResult>", body);
        }

        [Fact]
        public void UCP_Rider_DB_GetRiderDetails_ReadsTheNotesRiders()
        {
            _b.Rows("UCP_RiderDetails", "URD_ID:int,URD_Rider_Code", "1,RIDER_A");

            var (status, body) = _b.Soap(_b.Address(Part, "UCP_Rider"), "IUCP_Rider", "DB_GetRiderDetails", "<iNoteMasterId>5</iNoteMasterId>");

            Assert.True(200 == (int)status, body);
            Assert.Contains(">RIDER_A<", body);
            Assert.Contains("URD_Note_Master_Id='5'", _b.SqlOutput);
        }

        [Fact]
        public void UCP_ScheduleTab_GetRuleMasterData_ReadsTheRules()
        {
            _b.Rows("Rule_Master", "RM_Id,RM_Description", "31,Coupon rule");

            var (status, body) = _b.Soap(_b.Address(Part, "UCP_ScheduleTab"), "IUCP_ScheduleTab", "GetRuleMasterData", "<I_Notemaster_ID>6</I_Notemaster_ID>");

            Assert.True(200 == (int)status, body);
            Assert.Contains(">Coupon rule<", body);
        }

        [Fact]
        public void UCP_DynamicHedging_GetDataForLeftGrid_ReadsTheCustomerOrders()
        {
            _b.Rows("note_order_rm", "RO_Id,Customer_Name,STATUS", "77,ACME Fund,Order");

            var (status, body) = _b.Soap(_b.Address(Part, "UCP_DynamicHedging"), "IUCP_DynamicHedging", "GetDataForLeftGrid", "<iNoteMasterID>8</iNoteMasterID><sOrderStatus>Pending</sOrderStatus>");

            Assert.True(200 == (int)status, body);
            Assert.Contains(">ACME Fund<", body);
            Assert.Contains("Filled_Status='OPEN'", _b.SqlOutput);
        }

        [Fact]
        public void UCP_Fund_Valuation_getCustNameOnly_ReadsTheNotesCustomers()
        {
            _b.Rows("note_deals", "Customer_Id,Customer_Name,note_deal_id,Active_YNFlag", "C9,Jane Doe,3,Y");

            var (status, body) = _b.Soap(_b.Address(Part, "UCP_Fund_Valuation"), "IUCP_Fund_Valuation", "getCustNameOnly", "<noteMaster>9</noteMaster>");

            Assert.True(200 == (int)status, body);
            Assert.Contains(">Jane Doe<", body);
        }

        [Fact]
        public void UCP_SectorAnalysis_GetGraphDetailsFundType_ReadsTheSums()
        {
            _b.Rows("UCP_Sector_Analysis", "Fund_Type,Value:decimal", "Equity,62.5");

            var (status, body) = _b.Soap(_b.Address(Part, "UCP_SectorAnalysis"), "IUCP_SectorAnalysis", "GetGraphDetailsFundType", "<NMId>10</NMId>");

            Assert.True(200 == (int)status, body);
            Assert.Contains(">Equity<", body);
            Assert.Contains(">62.5<", body);
        }

        [Fact]
        public void UCP_Holiday_GetCurrency_ReadsTheFxAssets()
        {
            _b.Rows("AssetDef", "Code,ID:bigint", "EUR,14");

            var (status, body) = _b.Soap(_b.Address(Part, "UCP_Holiday"), "IUCP_Holiday", "GetCurrency", "");

            Assert.True(200 == (int)status, body);
            Assert.Contains(">EUR<", body);
            Assert.Contains(">14<", body);
        }

        [Fact]
        public void UCP_Holdings_Get_Market_Holding_ReadsTheSettlementModes()
        {
            _b.Rows("AssetDef", "SettlementMode", "CREST");

            var (status, body) = _b.Soap(_b.Address(Part, "UCP_Holdings"), "IUCP_Holdings", "Get_Market_Holding", "");

            Assert.True(200 == (int)status, body);
            Assert.Contains(">CREST<", body);
        }

        [Fact]
        public void UCP_Index_DB_get_DefaultRate_ReadsTheIndexsDefaultFixing()
        {
            _b.Rows("Index_Master", "IM_Default_Fixing", "3.75");

            var (status, body) = _b.Soap(_b.Address(Part, "UCP_Index"), "IUCP_Index", "DB_get_DefaultRate", "<IM_ID>21</IM_ID>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("<DB_get_DefaultRateResult>3.75</DB_get_DefaultRateResult>", body);
            Assert.Contains("@ProdCode=21", _b.SqlOutput);
        }

        [Fact]
        public void UCP_EquityDividend_GetCurrent_SharePrice_ReadsTheCurrentFixing()
        {
            _b.Rows("Index_Master", "IM_Fixing_Current", "101.25");

            var (status, body) = _b.Soap(_b.Address(Part, "UCP_EquityDividend"), "IUCP_EquityDividend", "GetCurrent_SharePrice", "<strShare>VOD LN</strShare>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("<GetCurrent_SharePriceResult>101.25</GetCurrent_SharePriceResult>", body);
        }

        [Fact]
        public void UCP_GL_Get_Product_Code_ReadsTheProductClass()
        {
            _b.Rows("product_class", "PC_Misc1", "GLPRD");

            var (status, body) = _b.Soap(_b.Address(Part, "UCP_GL"), "IUCP_GLTab", "Get_Product_Code", "<strTemplateId>4</strTemplateId>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("<Get_Product_CodeResult>GLPRD</Get_Product_CodeResult>", body);
        }

        [Fact]
        public void UCP_ResetDates_Schedule_GetExchange_ReadsTheLongName()
        {
            _b.Rows("Note_Exchange", "Long_Name", "London Stock Exchange");

            var (status, body) = _b.Soap(_b.Address(Part, "UCP_ResetDates_Schedule"), "IUCP_ResetDates_Schedule", "GetExchange", "<share>LSE</share>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("<GetExchangeResult>London Stock Exchange</GetExchangeResult>", body);
        }

        [Fact]
        public void UCP_Package_Schedule_DB_GetIntersectionField_ReadsTheCustomTab()
        {
            _b.Rows("UCP_CustomTab", "CT_UCP_CloneOutward", "Y");

            var (status, body) = _b.Soap(_b.Address(Part, "UCP_Package_Schedule"), "IUCP_Package_Schedule", "DB_GetIntersectionField", "<strTemplateId>4</strTemplateId>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("<DB_GetIntersectionFieldResult>Y</DB_GetIntersectionFieldResult>", body);
        }

        [Fact]
        public void UCP_Equity_Volatility_ThreePoint_GetDealShare_ReadsTheNotesShares()
        {
            _b.Rows("Note_Master", "NM_Sn_Code_All", "VOD LN");

            var (status, body) = _b.Soap(_b.Address(Part, "UCP_Equity_Volatility_ThreePoint"), "IUCP_Equity_Volatility_ThreePoint", "GetDealShare", "<NoteMasterId>12</NoteMasterId>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("<GetDealShareResult>VOD LN</GetDealShareResult>", body);
            Assert.Contains("Note_Master_Id = '12'", _b.SqlOutput);
        }

        [Fact]
        public void UCP_ViewSchedule_RuleScheduleInsertStatus_ReadsTheProgressFlag()
        {
            _b.Rows("Note_Master", "ScheduleProgressYN", "N");

            var (status, body) = _b.Soap(_b.Address(Part, "UCP_ViewSchedule"), "IUCP_ViewSchedule", "RuleScheduleInsertStatus", "<iNoteMasterId>13</iNoteMasterId>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("<RuleScheduleInsertStatusResult>N</RuleScheduleInsertStatusResult>", body);
        }

        [Fact]
        public void UCP_PELRIVO_GetTemplateName_ReadsTheNotesTemplate()
        {
            _b.Rows("TEMPLATE_MASTER", "TEMPLATE_NAME", "Autocall");

            var (status, body) = _b.Soap(_b.Address(Part, "UCP_PELRIVO"), "IUCP_PELRIVO", "GetTemplateName", "<NoteMasterID>14</NoteMasterID>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("<GetTemplateNameResult>Autocall</GetTemplateNameResult>", body);
        }

        [Fact]
        public void UCP_WhatIf_Script_GetWhatIfPrefix_ReadsTheTemplatesPrefix()
        {
            _b.Rows("TEMPLATE_MASTER", "WHAT_IF_PREFIX", "WI_AC");

            var (status, body) = _b.Soap(_b.Address(Part, "UCP_WhatIf_Script"), "IUCP_WhatIf_Script", "GetWhatIfPrefix", "<NoteMasterID>15</NoteMasterID>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("<GetWhatIfPrefixResult>WI_AC</GetWhatIfPrefixResult>", body);
        }

        [Fact]
        public void UCP_Suitability_Get_OnlyCustName_ReadsTheNotesCustomers()
        {
            _b.Rows("note_deals", "Customer_Id,Customer_Name,note_deal_id,Active_YNFlag", "101,John Roe,4,Y");

            var (status, body) = _b.Soap(_b.Address(Part, "UCP_Suitability"), "IUCP_Suitability", "Get_OnlyCustName", "<I_strNoteMasterID>16</I_strNoteMasterID>");

            Assert.True(200 == (int)status, body);
            Assert.Contains(">John Roe<", body);
        }

        [Fact]
        public void UCP_Fees_DB_Get_Currency_ReadsTheFxAssets()
        {
            _b.Rows("AssetDef", "Code,ID", "USD,2");

            var (status, body) = _b.Soap(_b.Address(Part, "UCP_Fees"), "IUCP_Fees", "DB_Get_Currency", "");

            Assert.True(200 == (int)status, body);
            Assert.Contains(">USD<", body);
        }

        [Fact]
        public void UCP_Fixing_Get_productID_ReadsTheDealsQueueProduct()
        {
            _b.Rows("QueueMaster", "Qm_Product_Id", "P42");

            var (status, body) = _b.Soap(_b.Address(Part, "UCP_Fixing"), "IUCP_Fixing", "Get_productID", "<dealNo>D-17</dealNo>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("<Get_productIDResult>P42</Get_productIDResult>", body);
            Assert.Contains("TI.TI_DealNo = 'D-17'", _b.SqlOutput);
        }

        [Fact]
        public void UCP_Payment_GetAsset_ReadsTheAssetsType()
        {
            _b.Rows("AssetDef", "TypeAsset", "FX");

            var (status, body) = _b.Soap(_b.Address(Part, "UCP_Payment"), "IUCP_Payment", "GetAsset", "<Code>EUR</Code>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("<GetAssetResult>FX</GetAssetResult>", body);
            Assert.Contains("code = 'EUR'", _b.SqlOutput);
        }

        [Fact]
        public void UCP_Subscription_DB_Get_Product_Group_ReadsTheActiveGroups()
        {
            _b.Rows("Product_Group_Master", "PGM_Product_Group_Name,PGM_Product_Group_Rating", "Structured Notes,3");

            var (status, body) = _b.Soap(_b.Address(Part, "UCP_Subscription"), "IUCP_Subscription", "DB_Get_Product_Group", "");

            Assert.True(200 == (int)status, body);
            Assert.Contains(">Structured Notes<", body);
            Assert.Contains(">3<", body);
        }

        [Fact]
        public void UCP_CorporateActions_Get_Share_Quantity_ReadsTheHeldQuantity()
        {
            _b.Rows("EQCash_Holding_Details", "Quantity:decimal", "1500");

            var (status, body) = _b.Soap(_b.Address(Part, "UCP_CorporateActions"), "IUCP_CorporateActions", "Get_Share_Quantity", "<strShare>VOD LN</strShare>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("<Get_Share_QuantityResult>1500</Get_Share_QuantityResult>", body);
            Assert.Contains("CEHD_Stock_Code='VOD LN'", _b.SqlOutput);
        }

        [Fact]
        public void UCP_CorporateActionsWithChoice_GetQueueName_ReadsTheQueuesName()
        {
            _b.Rows("QueueMaster", "QM_Name", "Election Pending");

            var (status, body) = _b.Soap(_b.Address(Part, "UCP_CorporateActionsWithChoice"), "IUCP_CorporateActionsWithChoice", "GetQueueName", "<strQueueId>3</strQueueId>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("<GetQueueNameResult>Election Pending</GetQueueNameResult>", body);
        }

        [Fact]
        public void UCP_Equity_VolatilitySurface_GetExchangeName_ReadsTheExchanges()
        {
            _b.Rows("Note_Exchange", "Exchange_Name", "XETRA");

            var (status, body) = _b.Soap(_b.Address(Part, "UCP_Equity_VolatilitySurface"), "IUCP_Equity_VolatilitySurface", "GetExchangeName", "");

            Assert.True(200 == (int)status, body);
            Assert.Contains(">XETRA<", body);
        }

        [Fact]
        public void UCP_MutationSchedule_GetMutatingFields_ReadsTheTemplatesFields()
        {
            _b.Rows("UDF_META_DATA", "Sr_No,Template_ID", "1,7");

            var (status, body) = _b.Soap(_b.Address(Part, "UCP_MutationSchedule"), "IUCP_MutationSchedule", "GetMutatingFields", "<iTemplateId>7</iTemplateId>");

            Assert.True(200 == (int)status, body);
            Assert.Contains(">7<", body);
            Assert.Contains("UDF_META_DATA", _b.SqlOutput);
        }

        [Fact]
        public void UCP_ExecuteFunctions_GetCommonDataDropdownValues_ReadsTheCommonData()
        {
            _b.Rows("Common_Data", "ID:int,CODE,Type,Misc1", "0,QUARTERLY,FREQ,Q");

            var (status, body) = _b.Soap(_b.Address(Part, "UCP_ExecuteFunctions"), "IUCP_ExecuteFunctions", "GetCommonDataDropdownValues", "");

            Assert.True(200 == (int)status, body);
            Assert.Contains(">QUARTERLY<", body);
        }

        [Fact]
        public void UCPExecuteFunction_ExecuteFunctionScalar_ReadsTheFunctionsValue()
        {
            _b.Rows("fn_NextFixing", "Fixing:decimal", "4.5");

            var (status, body) = _b.Soap(_b.Address(Part, "UCPExecuteFunction"), "IUCPExecuteFunction", "ExecuteFunctionScalar", "<strFunctionName>fn_NextFixing</strFunctionName><strDBName>PelroRio COMMON</strDBName><strFunctionOutputForm>DATASET</strFunctionOutputForm><strParam>12</strParam>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("<ExecuteFunctionScalarResult>4.5</ExecuteFunctionScalarResult>", body);
            Assert.Contains("dbo.fn_NextFixing(12)", _b.SqlOutput);
        }

        [Fact]
        public void RuleProcessing_getSchemeDetails_ReadsTheSchemes()
        {
            _b.Rows("Scheme_Codes", "Scheme_Code:bigint,Scheme_Name", "11,Equity Linked");

            var (status, body) = _b.Soap(_b.Address(Part, "RuleProcessing"), "IRuleProcessing", "getSchemeDetails", "");

            Assert.True(200 == (int)status, body);
            Assert.Contains(">Equity Linked<", body);
        }

        [Fact]
        public void UCP_Entitlements_GetShareDetails_ReadsTheNotesShare()
        {
            _b.Rows("note_master", "Asset,LongName,Product_Name", "VOD LN,Vodafone Group,Autocall");

            var (status, body) = _b.Soap(_b.Address(Part, "UCP_Entitlements"), "IUCP_Entitlements", "GetShareDetails", "<NoteMasterId>18</NoteMasterId>");

            Assert.True(200 == (int)status, body);
            Assert.Contains(">Vodafone Group<", body);
        }

        [Fact]
        public void UCP_Amend_GetAuditSerials_ListsTheSerialsInTheUsersLayout()
        {
            _b.Rows("UCP_layout_Override_Mapping", "ULOM_Layout_Code,ULOM_Level,ULOM_Target_Value,ULOM_Mode,ULOM_Application",
                "OPSVIEW,User Group,OPS,DEAL ENTRY,UCP", "MYVIEW,Login,JDOE,DEAL ENTRY,UCP");
            _b.Rows("UCP_Audit_AppTable", "SerialNo:int,AmendSerial", "3,#3 At 02-Feb-2026 10:15:00 AM");

            var (status, body) = _b.Soap(_b.Address(Part, "UCP_Amend"), "IUCP_Amend", "GetAuditSerials",
                "<i_NoteMasterId>24</i_NoteMasterId><templateID>7</templateID><LoginId> jdoe </LoginId><EntityID>1</EntityID><sUserGroup>OPS</sUserGroup>");

            Assert.True(200 == (int)status, body);
            Assert.Contains(">#3 At 02-Feb-2026 10:15:00 AM<", body);
            Assert.Contains("@NoteMasterID=24 @LayoutStyle=MYVIEW", _b.SqlOutput);
        }

        [Fact]
        public void UCP_Documents_Fill_Grid_DocumentViewer_ReadsTheUsersDocuments()
        {
            _b.Rows("USP_UCP_DocumentViewerTab", "Doc_Type,Event,Status,Link,DGTID", "Termsheet,Issue,Sent,ts_23.pdf,88");

            var (status, body) = _b.Soap(_b.Address(Part, "UCP_Documents"), "IUCP_Documents", "Fill_Grid_DocumentViewer",
                "<noteMasterId>23</noteMasterId><customerId>C7</customerId><strUseDocgenDBForDocumentTracking>N</strUseDocgenDBForDocumentTracking><UserID>jdoe</UserID>");

            Assert.True(200 == (int)status, body);
            Assert.Contains(">ts_23.pdf<", body);
            Assert.Contains("@customerId=C7 @noteMasterId=23 @loginId=jdoe", _b.SqlOutput);
        }

        [Fact]
        public void UCP_Events_FillGridEventViewer_ReadsTheCustomersEvents()
        {
            const string dc = "xmlns:a=\"http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Events\"";
            _b.Rows("usp_UCP_EventViewerTab", "Token_Id:int,Event_Type,Status,Event_date:datetime,Payment_Amount", "501,Coupon,Settled,2026-03-15,1250.50");

            var (status, body) = _b.Soap(_b.Address(Part, "UCP_Events"), "IUCP_Events", "FillGridEventViewer",
                "<oReq " + dc + "><a:notemasterId>26</a:notemasterId><a:customerId> C9 </a:customerId><a:loginId>jdoe</a:loginId></oReq>");

            Assert.True(200 == (int)status, body);
            Assert.Contains(">501<", body);
            Assert.Contains(">1250.50<", body);
            Assert.Contains("@customerId=C9 @noteMasterId=26 @loginId=jdoe", _b.SqlOutput);
        }

        [Fact]
        public void UCP_NoteMTMPrice_GetMTMPriceDetails_ReadsTheNotesPricesInTheRange()
        {
            const string dc = "xmlns:a=\"http://schemas.datacontract.org/2004/07/PelroRio.DataContract.UCP_NoteMTMPrice\"";
            _b.Rows("Note_MTM_Price_History", "NMPH_ID,NMPH_Note_Master_Id,NMPH_Price_Date:datetime,NMPH_Bid_Price,NMPH_Ask_Price", "9,22,2026-02-27,99.1,99.6");

            var (status, body) = _b.Soap(_b.Address(Part, "UCP_NoteMTMPrice"), "IUCP_NoteMTMPrice", "GetMTMPriceDetails",
                "<MTM_Input " + dc + "><a:NMPH_Note_Master_Id>22</a:NMPH_Note_Master_Id><a:From_Date>2026-01-01</a:From_Date><a:To_Date>2026-03-31</a:To_Date></MTM_Input>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("NMPH_Ask_Price>99.6<", body);
            Assert.Contains("@NoteMaster=22 @fromdate=2026-01-01 @todate=2026-03-31", _b.SqlOutput);
        }

        [Fact]
        public void UCP_ProductVisual_GetProductVisual_ReadsTheVisualOfTheNotesTemplate()
        {
            _b.Rows("note_master", "Scheme_Code,Template_id", "SC1,7");
            _b.Rows("Template_Master", "Template_Id,Template_Code,Template_Name,Visual", "7,AC,Autocall,visuals/ac.png");

            var (status, body) = _b.Soap(_b.Address(Part, "UCP_ProductVisual"), "IUCP_ProductVisual", "GetProductVisual", "<sNoteMasterID> 25 </sNoteMasterID>");

            Assert.True(200 == (int)status, body);
            Assert.Contains(">visuals/ac.png<", body);
            Assert.Contains("Note_Master_Id= '25'", _b.SqlOutput);
            Assert.Contains("ST_Scheme_Code = 'SC1'", _b.SqlOutput);
        }

        [Fact]
        public void UCP_CorporateActions_Check_CountOfRule_JoinsThePaymentRuleCountAndTheNotesStatus()
        {
            _b.Rows("Rule_Master", "Cnt:int,RM_Note_Master_ID,RM_Rule_Level", "5,61,FEES", "2,61,PAYMENT");
            _b.Rows("note_Master", "Rule_Process_Status_Flag,Note_Master_Id", "X,60", "P,61");

            var (status, body) = _b.Soap(_b.Address(Part, "UCP_CorporateActions"), "IUCP_CorporateActions", "Check_CountOfRule", "<strNoteMasterID>61</strNoteMasterID>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("strCount>2<", body);
            Assert.Contains("strStatusFlag>P<", body);
        }
    

        [Fact]
        public void UCP_Fees_CheckResidency_ReadsTheCustomersResidencyFunction()
        {
            // Family: a scalar database function's value handed back (CheckResidency, GetGSTPercent).
            _b.Rows("CheckCustResidency", "Res", "Y");

            var (status, body) = _b.Soap(_b.Address(Part, "UCP_Fees"), "IUCP_Fees", "CheckResidency", "<CustomerID>C42</CustomerID>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("<CheckResidencyResult>Y</CheckResidencyResult>", body);
            Assert.Contains("@CustomerID=C42", _b.SqlOutput);
        }

        [Fact]
        public void UCP_Fees_DB_Get_CcyAmtPrecision_ReadsTheProceduresRows()
        {
            // Family: a stored procedure's rows mapped onto a data contract (DB_Get_CcyAmtPrecision, DB_GetAllExchangeRates ...).
            _b.Rows("Get_CcyAmtPrecision", "Code,DecimalAmount", "JPY,0");

            var (status, body) = _b.Soap(_b.Address(Part, "UCP_Fees"), "IUCP_Fees", "DB_Get_CcyAmtPrecision", "");

            Assert.True(200 == (int)status, body);
            Assert.Contains(">JPY<", body);
            Assert.Contains("DecimalAmount>0<", body);
        }

        [Fact]
        public void UCP_Fixing_DB_GetKO_IsTrueOnlyForKO2InTheTemplatesTable()
        {
            const string args = "<strNoteMasterID>61</strNoteMasterID><strTempCode>FCN_T</strTempCode>";
            _b.Rows("SysColumns", "COLUMN_NAME", "KO");
            _b.Rows("FCN_T", "KO", "2");
            var (status, body) = _b.Soap(_b.Address(Part, "UCP_Fixing"), "IUCP_Fixing", "DB_GetKO", args);
            Assert.True(200 == (int)status, body);
            Assert.Contains("<DB_GetKOResult>true</DB_GetKOResult>", body);
            Assert.Contains("note_master_id = '61'", _b.SqlOutput);

            _b.Rows("FCN_T", "KO", "1");
            (status, body) = _b.Soap(_b.Address(Part, "UCP_Fixing"), "IUCP_Fixing", "DB_GetKO", args);
            Assert.Contains("<DB_GetKOResult>false</DB_GetKOResult>", body);

            _b.Rows("FCN_T", "KO", "2");
            _b.Rows("SysColumns", "COLUMN_NAME");
            (status, body) = _b.Soap(_b.Address(Part, "UCP_Fixing"), "IUCP_Fixing", "DB_GetKO", args);
            Assert.Contains("<DB_GetKOResult>false</DB_GetKOResult>", body);
        }

        [Fact]
        public void UCP_PayoffSimulationBasket_GetShareNameList_ReadsTheSharesAndEmptyForNull()
        {
            _b.Rows("note_Master", "NM_Sn_Code_All,Note_Master_Id", "VOD LN;BP LN,19");
            var (status, body) = _b.Soap(_b.Address(Part, "UCP_PayoffSimulationBasket"), "IUCP_PayoffSimulationBasket", "GetShareNameList", "<strNoteMasterId>19</strNoteMasterId>");
            Assert.True(200 == (int)status, body);
            Assert.Contains("<GetShareNameListResult>VOD LN;BP LN</GetShareNameListResult>", body);

            _b.Rows("note_Master", "NM_Sn_Code_All,Note_Master_Id", ",19");
            (status, body) = _b.Soap(_b.Address(Part, "UCP_PayoffSimulationBasket"), "IUCP_PayoffSimulationBasket", "GetShareNameList", "<strNoteMasterId>19</strNoteMasterId>");
            Assert.True(200 == (int)status, body);
            Assert.Contains("<GetShareNameListResult/>", body.Replace("<GetShareNameListResult></GetShareNameListResult>", "<GetShareNameListResult/>"));
        }
    

        [Fact]
        public void UCP_PayoffSimulationBasket_GetTemplateIDFromNMID_GivesTheTemplateOnlyForOneNoteRow()
        {
            _b.Rows("note_Master", "Template_ID:int,note_master_id", "7,61", "9,63", "10,63");
            var (status, body) = _b.Soap(_b.Address(Part, "UCP_PayoffSimulationBasket"), "IUCP_PayoffSimulationBasket", "GetTemplateIDFromNMID", "<strNoteMasterId>61</strNoteMasterId>");
            Assert.True(200 == (int)status, body);
            Assert.Contains("<GetTemplateIDFromNMIDResult>7</GetTemplateIDFromNMIDResult>", body);

            (status, body) = _b.Soap(_b.Address(Part, "UCP_PayoffSimulationBasket"), "IUCP_PayoffSimulationBasket", "GetTemplateIDFromNMID", "<strNoteMasterId>63</strNoteMasterId>");
            Assert.True(200 == (int)status, body);
            Assert.Contains("nil=\"true\"", body);
        }

        [Fact]
        public void UCP_Fees_DB_Insert_Update_Fee_Details_RoundsTheFeesWritesTheHistoryAndTheLinkedField()
        {
            // Also covers DB_Insert_ROH, which this operation calls with the notes active fee rows.
            const string fees = "<objFessDetails xmlns:a=\"http://schemas.datacontract.org/2004/07/PelroRio.UCP.DataContract.UCP_Fees\"><a:InserUpdate_FessDetails>"
                + "<a:FTM_Actual_Fee_Amt>1234</a:FTM_Actual_Fee_Amt><a:FTM_Default_Rounding>2</a:FTM_Default_Rounding><a:FTM_Proposed_Fee_Amt>1,234.5</a:FTM_Proposed_Fee_Amt>"
                + "<a:FTM_Fee_Amt>1234.567</a:FTM_Fee_Amt><a:Sett_Currency>USD</a:Sett_Currency><a:Exchange_Rate>1</a:Exchange_Rate><a:FTM_Remark>ok</a:FTM_Remark><a:FTM_Id>501</a:FTM_Id>"
                + "</a:InserUpdate_FessDetails></objFessDetails>";
            _b.Rows("Fee_Transaction_Master", "FTM_Id,FTM_Note_MAster_Id,FTM_Note_Deal_ID,FTM_Template_Sr_No,FTM_RS_ID,FTM_Currency,FTM_Actual_Fee_Amt,FTM_Proposed_Fee_Amt,FTM_SubTransaction_Code,FTM_Misc2,FTM_Transaction_Code,FTM_Fee_Template_ID,FTM_Settlement_Currency,FTM_Account_NO,FTM_GL_Amount_Code,FTM_Docgen_Remark,FTM_Remark,FTM_Fee_Amt,FTM_Dynamic_Fee_YN,FTM_Rule_Description,FTM_DRCR_Flag,FTM_Template_ID,FTM_Intersection_Field,FTM_Linked_UDF_Field",
                "501,61,D1,9,77,USD,1234.57,1234.57,UPFRONT,,FEE,31,,AC1,GL1,,ok,1234.567,N,,,5,,FEE_UDF");
            _b.Rows("Template_Master", "Template_Code,Template_id:int", "FCN_T,5");

            var (status, body) = _b.Soap(_b.Address(Part, "UCP_Fees"), "IUCP_Fees", "DB_Insert_Update_Fee_Details",
                "<strNoteMasterId>61</strNoteMasterId><strDealId></strDealId>" + fees + "<EntityID>1</EntityID><UserID>jdoe</UserID><TradeDate>01-Dec-2026</TradeDate><valueDate>03-Dec-2026</valueDate>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("DB_Insert_Update_Fee_DetailsResult>true<", body);
            Assert.Contains("FTM_Actual_Fee_Amt = ROUND(1234,2)", _b.SqlOutput);
            Assert.Contains(",FTM_Proposed_Fee_Amt = '1234.5'", _b.SqlOutput);
            Assert.Contains("'C:USD:1234.57'", _b.SqlOutput);
            Assert.Contains("SET FEE_UDF =  CASE  WHEN FEE_UDF ='0' THEN '0' WHEN FEE_UDF is not NULL THEN 1234.57 ELSE NULL END", _b.SqlOutput);

            (status, body) = _b.Soap(_b.Address(Part, "UCP_Fees"), "IUCP_Fees", "DB_Insert_Update_Fee_Details",
                "<strNoteMasterId>61</strNoteMasterId><strDealId></strDealId><objFessDetails/><EntityID>1</EntityID><UserID>jdoe</UserID><TradeDate/><valueDate/>");
            Assert.Contains("DB_Insert_Update_Fee_DetailsResult>false<", body);
        }

        [Fact]
        public void UCP_Amend_DB_GetAuditDetails_ReadsTheSerialsChangesInTheQueuesLayout()
        {
            _b.Rows("UCP_layout_Override_Mapping", "ULOM_Layout_Code,ULOM_Level,ULOM_Target_Value,ULOM_Mode,ULOM_Application",
                "MYVIEW,Login,JDOE,DEAL ENTRY,UCP", "QVIEW,Queue,3,DEAL DETAILS,UCP");
            _b.Rows("UCP_Audit_AppTable", "UAAT_Amend_Serial_No:int,field_display_name,UAAT_Field_Name,UAAT_Old_Value,UAAT_New_Value", "2,Strike,Strike,100,105");

            var (status, body) = _b.Soap(_b.Address(Part, "UCP_Amend"), "IUCP_Amend", "DB_GetAuditDetails",
                "<oReq xmlns:a=\"http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.UCP_Amend\"><a:NoteMasterID>24</a:NoteMasterID><a:serialNo>2</a:serialNo>"
                + "<a:templateID>7</a:templateID><a:LoginId>jdoe</a:LoginId><a:EntityID>1</a:EntityID><a:sUserGroup>OPS</a:sUserGroup></oReq>");

            Assert.True(200 == (int)status, body);
            Assert.Contains(">105<", body);
            Assert.Contains("@NoteMasterID=24 @LayoutStyle=QVIEW @serialNo=2", _b.SqlOutput);
            Assert.Contains("and UAAT_Amend_Serial_No = convert(int,@serialNo)", _b.SqlOutput);
        }

        [Fact]
        public void UCP_Index_DB_get_Date_ReadsTheRangeOnlyWithoutTheDateFlag()
        {
            _b.Rows("Index_History", "IH_ID,IH_Fixing_Date:datetime,IH_Fixing_Value,FIXING_DATE", "4,2026-12-01,101.5,01-Dec-2026");
            const string req = "<oReq xmlns:a=\"http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.UCP_Index\"><a:Dateflag>{0}</a:Dateflag><a:lstIndex>21</a:lstIndex>"
                + "<a:dtpindexfromdate>2026-11-01T00:00:00</a:dtpindexfromdate><a:dtpindextodate>2026-12-31T00:00:00</a:dtpindextodate></oReq>";

            var (status, body) = _b.Soap(_b.Address(Part, "UCP_Index"), "IUCP_Index", "DB_get_Date", string.Format(req, "false"));
            Assert.True(200 == (int)status, body);
            Assert.Contains(">101.5<", body);
            Assert.Contains("WHERE IH_IM_ID = @lstIndex and IH_Fixing_Date between @dtpindexfromdate and @dtpindextodate", _b.SqlOutput);

            (status, body) = _b.Soap(_b.Address(Part, "UCP_Index"), "IUCP_Index", "DB_get_Date", string.Format(req, "true"));
            Assert.True(200 == (int)status, body);
            Assert.Contains("WHERE IH_IM_ID = @lstIndex ORDER BY 'FIXING_DATE' asc", _b.SqlOutput);
        }

        [Fact]
        public void UCP_Holiday_Insert_HolidaysDetail_UpdatesUAndInsertsIRows()
        {
            const string h = "<a:HolidaysList><a:ID>{0}</a:ID><a:HolidayCcy>EUR</a:HolidayCcy><a:HolidayDate>{1}</a:HolidayDate><a:HolidayName>{2}</a:HolidayName><a:HolidayType>Bank</a:HolidayType><a:IUFlag>{3}</a:IUFlag></a:HolidaysList>";
            var (status, body) = _b.Soap(_b.Address(Part, "UCP_Holiday"), "IUCP_Holiday", "Insert_HolidaysDetail",
                "<struct_holiday xmlns:a=\"http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.UCP_Holiday\">"
                + string.Format(h, "12", "01-Jan-2027", "New Year", "U") + string.Format(h, "", "25-Dec-2027", "Christmas", "I") + "</struct_holiday>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("Insert_HolidaysDetailResult>true<", body);
            Assert.Contains("where ID=@ID0", _b.SqlOutput);
            Assert.Contains("(select max(id)+1 from", _b.SqlOutput);
            Assert.Contains("@HolidayName0=New Year @HolidayType0=Bank @ID0=12 @HolidayCcy1=EUR @HolidayDate1=25-Dec-2027 @HolidayName1=Christmas", _b.SqlOutput);
        }

        [Fact]
        public void UCP_EquityDividend_Insert_Note_Dividend_UpdatesAKnownRateAndInsertsANewOne()
        {
            // EqiDivGridData has no [DataContract]: its members go in alphabetical order.
            const string req = "<strEQ xmlns:a=\"http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.UCP_EquityDividend\"><a:EqiDivGridData>"
                + "<a:Code>VOD LN</a:Code><a:NDR_Dividend_Amt>0.45</a:NDR_Dividend_Amt><a:NDR_Ex_Dividend_Date>2026-03-15T00:00:00</a:NDR_Ex_Dividend_Date><a:ndr_id>8</a:ndr_id>"
                + "</a:EqiDivGridData></strEQ>";
            _b.Rows("Note_Dividend_Rate", "NDR_ID,NDR_Dividend_Amt", "8,0.40");
            var (status, body) = _b.Soap(_b.Address(Part, "UCP_EquityDividend"), "IUCP_EquityDividend", "Insert_Note_Dividend", req);
            Assert.True(200 == (int)status, body);
            Assert.Contains("Insert_Note_DividendResult>true<", body);
            Assert.Contains("SET NDR_Dividend_Amt='0.45'", _b.SqlOutput);
            Assert.Contains(",NDR_Ex_Dividend_Date='03/15/2026'", _b.SqlOutput);

            _b.Rows("Note_Dividend_Rate", "NDR_ID,NDR_Dividend_Amt");
            (status, body) = _b.Soap(_b.Address(Part, "UCP_EquityDividend"), "IUCP_EquityDividend", "Insert_Note_Dividend", req);
            Assert.Contains("Insert_Note_DividendResult>true<", body);
            Assert.Contains("(select max(NDR_ID)+1 from", _b.SqlOutput);
        }

        [Fact]
        public void UCP_Fixing_DB_Update_DealRate_DealsFX_StopsOnAnUnwindAndElseAdjustsAndKnocksOut()
        {
            _b.Rows("DealsFX", "Deal_No,Unwinded_At:datetime", "FX1,2026-12-01");
            _b.Rows("FCN_FX", "Adjusted_strike", "1.2345");
            var (status, body) = _b.Soap(_b.Address(Part, "UCP_Fixing"), "IUCP_Fixing", "DB_Update_DealRate_DealsFX", "<strNoteMasterID>64</strNoteMasterID><strTempCode>FCN_FX</strTempCode>");
            Assert.True(200 == (int)status, body);
            Assert.Contains("DB_Update_DealRate_DealsFXResult>false<", body);
            Assert.DoesNotContain("DF.exercise_type='N'", _b.SqlOutput);

            _b.Rows("DealsFX", "Deal_No,Unwinded_At:datetime");
            (status, body) = _b.Soap(_b.Address(Part, "UCP_Fixing"), "IUCP_Fixing", "DB_Update_DealRate_DealsFX", "<strNoteMasterID>64</strNoteMasterID><strTempCode>FCN_FX</strTempCode>");
            Assert.Contains("DB_Update_DealRate_DealsFXResult>true<", body);
            Assert.Contains("ccy2_amt=convert(numeric(38,2),convert(float,ccy1_amt) * convert(float,deal_rate))", _b.SqlOutput);
            Assert.Contains("DF.exercise_type='N'", _b.SqlOutput);

            _b.Rows("FCN_FX", "Adjusted_strike", "0");
            (status, body) = _b.Soap(_b.Address(Part, "UCP_Fixing"), "IUCP_Fixing", "DB_Update_DealRate_DealsFX", "<strNoteMasterID>64</strNoteMasterID><strTempCode>FCN_FX</strTempCode>");
            Assert.Contains("DB_Update_DealRate_DealsFXResult>false<", body);
        }

        [Fact]
        public void UCP_CorporateActionsWithChoice_Update_Cash_Share_Price_UpdatesAKnownResponseAndInsertsANewOne()
        {
            const string req = "<UpdateContract xmlns:a=\"http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.UCP_CorporateActionsWithChoice\">"
                + "<a:CIF>CIF7</a:CIF><a:strUserID>jdoe</a:strUserID><a:noteMasterId>61</a:noteMasterId><a:CorpAction>{0}</a:CorpAction><a:CustId>C7</a:CustId><a:Response>Y</a:Response>"
                + "<a:Share>40</a:Share><a:payIn>CASH</a:payIn><a:Ccy>SGD</a:Ccy><a:responseQuan>300</a:responseQuan></UpdateContract>";
            _b.Rows("Customer_CRPACT_Response_By_Product", "CRBP_Note_Master_ID,CRBP_Customer_ID,CRBP_Corporate_Action", "61,C7,CASH_DIVIDEND");

            var (status, body) = _b.Soap(_b.Address(Part, "UCP_CorporateActionsWithChoice"), "IUCP_CorporateActionsWithChoice", "Update_Cash_Share_Price", string.Format(req, "CASH_DIVIDEND"));
            Assert.True(200 == (int)status, body);
            Assert.Contains("Update_Cash_Share_PriceResult>true<", body);
            Assert.Contains(",CRBP_Cash_PC=NULL", _b.SqlOutput);
            Assert.Contains(",CRBP_TaxPerc= NULL", _b.SqlOutput);
            Assert.Contains("CRBP_CIF = 'CIF7'", _b.SqlOutput);

            (status, body) = _b.Soap(_b.Address(Part, "UCP_CorporateActionsWithChoice"), "IUCP_CorporateActionsWithChoice", "Update_Cash_Share_Price", string.Format(req, "RIGHTS_OFFER"));
            Assert.Contains("Update_Cash_Share_PriceResult>true<", body);
            Assert.Contains(",CRBP_Customer_Expected_Quantity", _b.SqlOutput);
            Assert.Contains(",'RIGHTS_OFFER'", _b.SqlOutput);
        }
    }
}
