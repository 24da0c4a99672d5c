/*
 * Runs the UCP services of one hosted part through SOAP and checks what each operation reads,
 * writes and answers. Each test first seeds the tables or procedure results the operation is
 * expected to read, then posts one request body to the service address, and finally checks the
 * HTTP status, parts of the SOAP reply and parts of the SQL text exposed as SqlOutput. Many tests
 * reseed the same table between two or three calls, for example to an empty table or a different
 * flag, so that one test covers each branch of the operation. The spreadsheet-import test also
 * writes a temp-folder setting and inspects the files left on disk. Request bodies are
 * hand-written XML, so their element names, order and data-contract namespaces must match the
 * service contracts exactly.
 */
using Xunit;

namespace BackEnd.Tests
{
    /// <summary>254_Pelrorio (the UCP services), as the host hosts it.</summary>
    [Collection("BackEnd")]
    public class PelrorioUCPTests
    {
        /// <summary>
        /// Passed with a service name to every Address call, so all services below are looked up
        /// under this one part name; renaming the part means changing only this constant.
        /// </summary>
        private const string Part = "254_Pelrorio";
        private readonly BackEndFixture _b;

        /// <summary>
        /// xUnit creates a new instance of this class for each test and passes in the fixture
        /// shared by the "BackEnd" collection. Tests in one collection do not run in parallel, but
        /// the fixture outlives each test, so every test seeds the rows it relies on instead of
        /// trusting earlier ones.
        /// </summary>
        public PelrorioUCPTests(BackEndFixture b)
        {
            _b = b;
        }

        [Fact]
        public void UCP_Trace_GetProductNamebyNMID_ReadsTheNotesProductName()
        {
            // The reply must carry this product name unchanged, so the seeded value and the value
            // asserted in the result element must stay identical.
            _b.Rows("Note_Master", "product_Name", "Autocall EUR 3Y");

            // The call returns the HTTP status and the raw reply text; the body argument holds
            // only the operation's parameter elements, here the note id as text.
            var (status, body) = _b.Soap(_b.Address(Part, "UCP_Trace"), "IUCP_Trace", "GetProductNamebyNMID", "<NMID>4711</NMID>");

            // Passing the body as the message makes a failed status check print the whole SOAP
            // reply, which shows the service's error text.
            Assert.True(200 == (int)status, body);
            // Matching the complete result element checks both the element name the contract
            // produces and the exact text, with no padding or extra markup.
            Assert.Contains("<GetProductNamebyNMIDResult>Autocall EUR 3Y</GetProductNamebyNMIDResult>", body);
            // The note id is expected as a quoted literal in the query text, so this pins both the
            // column name and the quoting of the filter.
            Assert.Contains("note_master_id='4711'", _b.SqlOutput);
        }

        [Fact]
        public void UCP_PayoffSimulationBasket_GetTemplateCode_ReadsTheTemplatesCode()
        {
            // Only the template code column is seeded; the template id sent below makes no SQL
            // assertion, so this test covers the returned value only.
            _b.Rows("template_master", "Template_Code", "FCN_BASKET");

            // strTemplateID is sent as text, matching the string parameter of the operation.
            var (status, body) = _b.Soap(_b.Address(Part, "UCP_PayoffSimulationBasket"), "IUCP_PayoffSimulationBasket", "GetTemplateCode", "<strTemplateID>12</strTemplateID>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("<GetTemplateCodeResult>FCN_BASKET</GetTemplateCodeResult>", body);
        }

        [Fact]
        public void UCP_Rider_DB_GetRiderDetails_ReadsTheNotesRiders()
        {
            // URD_ID is seeded with an int marker beside the rider code; the reply is matched on
            // the code between tags, so the test does not depend on the name of the element that
            // carries it.
            _b.Rows("UCP_RiderDetails", "URD_ID:int,URD_Rider_Code", "1,RIDER_A");

            var (status, body) = _b.Soap(_b.Address(Part, "UCP_Rider"), "IUCP_Rider", "DB_GetRiderDetails", "<iNoteMasterId>5</iNoteMasterId>");

            Assert.True(200 == (int)status, body);
            // The angle brackets around the value make sure the code appears as element content
            // and not inside some other text.
            Assert.Contains(">RIDER_A<", body);
            // The note id from iNoteMasterId must appear as a quoted filter on URD_Note_Master_Id.
            Assert.Contains("URD_Note_Master_Id='5'", _b.SqlOutput);
        }

        [Fact]
        public void UCP_ScheduleTab_GetRuleMasterData_ReadsTheRules()
        {
            // Family "schedule tab reads": GetRuleMasterData GetRuleDetailsData
            _b.Rows("Rule_Master", "RM_Id,RM_Description", "31,Coupon rule");

            // Only the first operation of the family is called; it must return the seeded rule
            // description for note 6.
            var (status, body) = _b.Soap(_b.Address(Part, "UCP_ScheduleTab"), "IUCP_ScheduleTab", "GetRuleMasterData", "<I_Notemaster_ID>6</I_Notemaster_ID>");

            Assert.True(200 == (int)status, body);
            Assert.Contains(">Coupon rule<", body);
        }

        [Fact]
        public void UCP_DynamicHedging_GetDataForLeftGrid_ReadsTheCustomerOrders()
        {
            // The seeded STATUS is Order while the request sends Pending as the order status; the
            // assertions cover the returned customer name and a fixed Filled_Status filter, not a
            // value copied from the request.
            _b.Rows("note_order_rm", "RO_Id,Customer_Name,STATUS", "77,ACME Fund,Order");

            // Two parameters are sent: the note id and the order status, in the order the contract
            // lists them.
            var (status, body) = _b.Soap(_b.Address(Part, "UCP_DynamicHedging"), "IUCP_DynamicHedging", "GetDataForLeftGrid", "<iNoteMasterID>8</iNoteMasterID><sOrderStatus>Pending</sOrderStatus>");

            Assert.True(200 == (int)status, body);
            Assert.Contains(">ACME Fund<", body);
            // The filter literal OPEN is asserted verbatim in the SQL text.
            Assert.Contains("Filled_Status='OPEN'", _b.SqlOutput);
        }

        [Fact]
        public void UCP_Fund_Valuation_getCustNameOnly_ReadsTheNotesCustomers()
        {
            // The row carries the customer id, name, deal id and active flag; only the name is
            // checked in the reply.
            _b.Rows("note_deals", "Customer_Id,Customer_Name,note_deal_id,Active_YNFlag", "C9,Jane Doe,3,Y");

            // The parameter is named noteMaster, without an Id suffix, so the element name must
            // stay exactly as written.
            var (status, body) = _b.Soap(_b.Address(Part, "UCP_Fund_Valuation"), "IUCP_Fund_Valuation", "getCustNameOnly", "<noteMaster>9</noteMaster>");

            Assert.True(200 == (int)status, body);
            Assert.Contains(">Jane Doe<", body);
        }

        [Fact]
        public void UCP_SectorAnalysis_GetGraphDetailsFundType_ReadsTheSums()
        {
            // Value is seeded as a decimal; the reply must render 62.5 as written, with no extra
            // trailing zeros.
            _b.Rows("UCP_Sector_Analysis", "Fund_Type,Value:decimal", "Equity,62.5");

            // All three sector-analysis graph operations take the same NMId parameter.
            var (status, body) = _b.Soap(_b.Address(Part, "UCP_SectorAnalysis"), "IUCP_SectorAnalysis", "GetGraphDetailsFundType", "<NMId>10</NMId>");

            Assert.True(200 == (int)status, body);
            Assert.Contains(">Equity<", body);
            Assert.Contains(">62.5<", body);
        }

        [Fact]
        public void UCP_SectorAnalysis_GetGraphDetailsAssetClass_And_GetGraphDetailsHoldings_ReadTheDrillDowns()
        {
            // One row carries both drill-down columns and the value, so the same seeded table
            // answers the asset-class call and the holdings call.
            _b.Rows("UCP_Sector_Analysis", "Asset_Class,Holdings,Value:decimal", "Telecom,VOD LN,12.5");

            var (status, body) = _b.Soap(_b.Address(Part, "UCP_SectorAnalysis"), "IUCP_SectorAnalysis", "GetGraphDetailsAssetClass", "<NMId>10</NMId>");
            // The status check is repeated before moving on so that a failure names the first call
            // rather than the second.
            Assert.True(200 == (int)status, body);
            // The closing part of the element name before the value checks that the reply names
            // the column Asset_Class, not just that the text appears somewhere.
            Assert.Contains("Asset_Class>Telecom<", body);
            // The asset-class query must aggregate by Asset_Class; the holdings call that follows
            // makes no SQL assertion.
            Assert.Contains("group by Asset_Class", _b.SqlOutput);

            (status, body) = _b.Soap(_b.Address(Part, "UCP_SectorAnalysis"), "IUCP_SectorAnalysis", "GetGraphDetailsHoldings", "<NMId>10</NMId>");
            Assert.True(200 == (int)status, body);
            // Holdings is checked with its element-name suffix in the same way, so a renamed
            // contract member would fail here.
            Assert.Contains("Holdings>VOD LN<", body);
            // The decimal value 12.5 must come back from the holdings call as well, from the same
            // seeded row.
            Assert.Contains("Value>12.5<", body);
        }

        [Fact]
        public void UCP_SectorAnalysis_GetGridDetails_ReadsTheCustomersAllocations()
        {
            // The row holds one allocation of 25000 in the sector, with Allocation marked as
            // decimal and the customer id matching the request.
            _b.Rows("note_deals", "Fund,Sector,Share,Ccy,Allocation:decimal,Customer_Id", "UT1,Telecom,VOD LN,EUR,25000,C7");

            var (status, body) = _b.Soap(_b.Address(Part, "UCP_SectorAnalysis"), "IUCP_SectorAnalysis", "GetGridDetails", "<custId>C7</custId>");

            Assert.True(200 == (int)status, body);
            Assert.Contains(">Telecom<", body);
            // The decimal allocation must come back as 25000, with no fraction added.
            Assert.Contains(">25000<", body);
            // The customer id must be bound as the @CustId parameter rather than written into the
            // query text.
            Assert.Contains("@CustId=C7", _b.SqlOutput);
        }

        [Fact]
        public void UCP_Holiday_GetCurrency_ReadsTheFxAssets()
        {
            // The ID column is marked bigint here; both the code and the numeric id must appear in
            // the reply.
            _b.Rows("AssetDef", "Code,ID:bigint", "EUR,14");

            // The empty body string sends the operation with no parameters, as GetCurrency takes
            // none.
            var (status, body) = _b.Soap(_b.Address(Part, "UCP_Holiday"), "IUCP_Holiday", "GetCurrency", "");

            Assert.True(200 == (int)status, body);
            Assert.Contains(">EUR<", body);
            Assert.Contains(">14<", body);
        }

        /// <summary>
        /// The spreadsheet imports of UCP_Holiday (GenerateFilesFromByteHolidays), UCP_Index and UCP_Package_Schedule
        /// (GenerateFilesFromByte) write the upload inside the entity's temp folder (a name leading out of it is refused), then
        /// need the OLE DB provider that MicrosoftComponents/OLEDBVersion names, which is not set here.
        /// </summary>
        [Fact]
        public void SpreadsheetImports_WriteTheUploadThenStopWithoutAnOleDbProvider()
        {
            // The upload folder is a child of DataFolder, so the escape checks at the end can look
            // one level up, at DataFolder itself, for files that must not appear there.
            string folder = System.IO.Path.Combine(_b.DataFolder, "upload254");
            // Created before the calls so that the folder the setting names already exists when
            // the uploads are written.
            System.IO.Directory.CreateDirectory(folder);
            // The setting names this folder as DOCGEN_TEMP_PATH for entity 31, which is the
            // ientity every request below sends.
            _b.Settings("DOCGEN_TEMP_PATH," + folder + ",31,");

            // Each import writes its upload under the given name plus .xlsx before reaching the
            // OLE DB step; only the status is kept, the reply is discarded.
            var (holiday, _) = _b.Soap(_b.Address(Part, "UCP_Holiday"), "IUCP_Holiday", "GenerateFilesFromByteHolidays", "<ientity>31</ientity><FileData>AQID</FileData><name>hol</name>");
            // UCP_Index takes the same three parameters in a different order, FileData first, so
            // the element order differs from the holiday request.
            var (index, _) = _b.Soap(_b.Address(Part, "UCP_Index"), "IUCP_Index", "GenerateFilesFromByte", "<FileData>BAU=</FileData><ientity>31</ientity><name>idx</name>");
            var (package, _) = _b.Soap(_b.Address(Part, "UCP_Package_Schedule"), "IUCP_Package_Schedule", "GenerateFilesFromByte", "<FileData>Bg==</FileData><ientity>31</ientity><name>pkg</name>");
            // These two names start with ../, which would resolve to DataFolder; their replies are
            // ignored and only the absence of files there is checked at the end.
            _b.Soap(_b.Address(Part, "UCP_Holiday"), "IUCP_Holiday", "GenerateFilesFromByteHolidays", "<ientity>31</ientity><FileData>AQID</FileData><name>../escape</name>");
            _b.Soap(_b.Address(Part, "UCP_Package_Schedule"), "IUCP_Package_Schedule", "GenerateFilesFromByte", "<FileData>Bg==</FileData><ientity>31</ientity><name>../escape2</name>");

            // All three imports must end with status 500, because no OLE DB provider is configured
            // for the step after the write.
            Assert.Equal(500, (int)holiday);
            Assert.Equal(500, (int)index);
            Assert.Equal(500, (int)package);
            // The file must hold exactly the decoded upload, which shows the write finished before
            // the later step failed and the file stays on disk after the failed call.
            Assert.Equal(new byte[] { 1, 2, 3 }, System.IO.File.ReadAllBytes(System.IO.Path.Combine(folder, "hol.xlsx")));
            Assert.Equal(new byte[] { 4, 5 }, System.IO.File.ReadAllBytes(System.IO.Path.Combine(folder, "idx.xlsx")));
            Assert.Equal(new byte[] { 6 }, System.IO.File.ReadAllBytes(System.IO.Path.Combine(folder, "pkg.xlsx")));
            // escape.xlsx and escape2.xlsx must not exist in DataFolder, the folder that the ../
            // names would point to.
            Assert.False(System.IO.File.Exists(System.IO.Path.Combine(_b.DataFolder, "escape.xlsx")));
            Assert.False(System.IO.File.Exists(System.IO.Path.Combine(_b.DataFolder, "escape2.xlsx")));
        }

        [Fact]
        public void UCP_Holdings_Get_Market_Holding_ReadsTheSettlementModes()
        {
            // A single AssetDef column is enough; the operation takes no parameters and is checked
            // only for the seeded settlement mode.
            _b.Rows("AssetDef", "SettlementMode", "CREST");

            var (status, body) = _b.Soap(_b.Address(Part, "UCP_Holdings"), "IUCP_Holdings", "Get_Market_Holding", "");

            Assert.True(200 == (int)status, body);
            Assert.Contains(">CREST<", body);
        }

        [Fact]
        public void UCP_Index_DB_get_DefaultRate_ReadsTheIndexsDefaultFixing()
        {
            // The default fixing is seeded as text and must come back as the single result string.
            _b.Rows("Index_Master", "IM_Default_Fixing", "3.75");

            var (status, body) = _b.Soap(_b.Address(Part, "UCP_Index"), "IUCP_Index", "DB_get_DefaultRate", "<IM_ID>21</IM_ID>");

            Assert.True(200 == (int)status, body);
            // The whole result element is matched, so the value 3.75 must be returned with no
            // formatting change.
            Assert.Contains("<DB_get_DefaultRateResult>3.75</DB_get_DefaultRateResult>", body);
            // The IM_ID value 21 is bound under the parameter name @ProdCode, which differs from
            // the request element name.
            Assert.Contains("@ProdCode=21", _b.SqlOutput);
        }

        [Fact]
        public void UCP_EquityDividend_GetCurrent_SharePrice_ReadsTheCurrentFixing()
        {
            // Only the current fixing column is seeded; the share name sent below makes no SQL
            // assertion.
            _b.Rows("Index_Master", "IM_Fixing_Current", "101.25");

            var (status, body) = _b.Soap(_b.Address(Part, "UCP_EquityDividend"), "IUCP_EquityDividend", "GetCurrent_SharePrice", "<strShare>VOD LN</strShare>");

            Assert.True(200 == (int)status, body);
            // 101.25 must come back as the scalar result, with its two decimal places kept.
            Assert.Contains("<GetCurrent_SharePriceResult>101.25</GetCurrent_SharePriceResult>", body);
        }

        [Fact]
        public void UCP_GL_Get_Product_Code_ReadsTheProductClass()
        {
            // The product code comes from PC_Misc1 of product_class, and that value is what the
            // result must equal.
            _b.Rows("product_class", "PC_Misc1", "GLPRD");

            // The service is addressed as UCP_GL while the contract used for the action is
            // IUCP_GLTab; the two names differ, so both must be kept as written.
            var (status, body) = _b.Soap(_b.Address(Part, "UCP_GL"), "IUCP_GLTab", "Get_Product_Code", "<strTemplateId>4</strTemplateId>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("<Get_Product_CodeResult>GLPRD</Get_Product_CodeResult>", body);
        }

        [Fact]
        public void UCP_ResetDates_Schedule_GetExchange_ReadsTheLongName()
        {
            // The long name is returned as the single result string; the share code sent with the
            // request makes no SQL assertion.
            _b.Rows("Note_Exchange", "Long_Name", "London Stock Exchange");

            var (status, body) = _b.Soap(_b.Address(Part, "UCP_ResetDates_Schedule"), "IUCP_ResetDates_Schedule", "GetExchange", "<share>LSE</share>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("<GetExchangeResult>London Stock Exchange</GetExchangeResult>", body);
        }

        [Fact]
        public void UCP_Package_Schedule_DB_GetIntersectionField_ReadsTheCustomTab()
        {
            // Family "package schedule single values": DB_GetIntersectionField GetFrequency_Source
            _b.Rows("UCP_CustomTab", "CT_UCP_CloneOutward", "Y");

            // The flag Y from CT_UCP_CloneOutward must be returned as the result for template 4.
            var (status, body) = _b.Soap(_b.Address(Part, "UCP_Package_Schedule"), "IUCP_Package_Schedule", "DB_GetIntersectionField", "<strTemplateId>4</strTemplateId>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("<DB_GetIntersectionFieldResult>Y</DB_GetIntersectionFieldResult>", body);
        }

        [Fact]
        public void UCP_Equity_Volatility_ThreePoint_GetDealShare_ReadsTheNotesShares()
        {
            // NM_Sn_Code_All is the column the share is read from, and its value is returned as
            // given.
            _b.Rows("Note_Master", "NM_Sn_Code_All", "VOD LN");

            var (status, body) = _b.Soap(_b.Address(Part, "UCP_Equity_Volatility_ThreePoint"), "IUCP_Equity_Volatility_ThreePoint", "GetDealShare", "<NoteMasterId>12</NoteMasterId>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("<GetDealShareResult>VOD LN</GetDealShareResult>", body);
            // This operation's filter has spaces around the equals sign, unlike other note id
            // filters in this class, so the spacing must match its own query text.
            Assert.Contains("Note_Master_Id = '12'", _b.SqlOutput);
        }

        [Fact]
        public void UCP_ViewSchedule_RuleScheduleInsertStatus_ReadsTheProgressFlag()
        {
            // The single progress flag N must come back as the result; a one-character value is
            // enough to check the mapping.
            _b.Rows("Note_Master", "ScheduleProgressYN", "N");

            var (status, body) = _b.Soap(_b.Address(Part, "UCP_ViewSchedule"), "IUCP_ViewSchedule", "RuleScheduleInsertStatus", "<iNoteMasterId>13</iNoteMasterId>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("<RuleScheduleInsertStatusResult>N</RuleScheduleInsertStatusResult>", body);
        }

        [Fact]
        public void UCP_PELRIVO_GetTemplateName_ReadsTheNotesTemplate()
        {
            // TEMPLATE_MASTER is seeded in upper case; only the returned template name is checked,
            // so no filter is asserted.
            _b.Rows("TEMPLATE_MASTER", "TEMPLATE_NAME", "Autocall");

            var (status, body) = _b.Soap(_b.Address(Part, "UCP_PELRIVO"), "IUCP_PELRIVO", "GetTemplateName", "<NoteMasterID>14</NoteMasterID>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("<GetTemplateNameResult>Autocall</GetTemplateNameResult>", body);
        }

        [Fact]
        public void UCP_WhatIf_Script_GetWhatIfPrefix_ReadsTheTemplatesPrefix()
        {
            // The what-if prefix is read through the note's template and returned as the result
            // string.
            _b.Rows("TEMPLATE_MASTER", "WHAT_IF_PREFIX", "WI_AC");

            var (status, body) = _b.Soap(_b.Address(Part, "UCP_WhatIf_Script"), "IUCP_WhatIf_Script", "GetWhatIfPrefix", "<NoteMasterID>15</NoteMasterID>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("<GetWhatIfPrefixResult>WI_AC</GetWhatIfPrefixResult>", body);
        }

        [Fact]
        public void UCP_Suitability_Get_OnlyCustName_ReadsTheNotesCustomers()
        {
            // The customer id here is numeric text, whereas the fund-valuation test used an
            // alphanumeric id; only the name is checked.
            _b.Rows("note_deals", "Customer_Id,Customer_Name,note_deal_id,Active_YNFlag", "101,John Roe,4,Y");

            // The parameter element is I_strNoteMasterID with that exact casing, as the contract
            // names it.
            var (status, body) = _b.Soap(_b.Address(Part, "UCP_Suitability"), "IUCP_Suitability", "Get_OnlyCustName", "<I_strNoteMasterID>16</I_strNoteMasterID>");

            Assert.True(200 == (int)status, body);
            Assert.Contains(">John Roe<", body);
        }

        [Fact]
        public void UCP_Fees_DB_Get_Currency_ReadsTheFxAssets()
        {
            // ID is seeded without the bigint marker used for the same table in the GetCurrency
            // test; only the code is checked here.
            _b.Rows("AssetDef", "Code,ID", "USD,2");

            var (status, body) = _b.Soap(_b.Address(Part, "UCP_Fees"), "IUCP_Fees", "DB_Get_Currency", "");

            Assert.True(200 == (int)status, body);
            Assert.Contains(">USD<", body);
        }

        [Fact]
        public void UCP_Fixing_Get_productID_ReadsTheDealsQueueProduct()
        {
            // The product id is read from QueueMaster and must be returned as the result string.
            _b.Rows("QueueMaster", "Qm_Product_Id", "P42");

            var (status, body) = _b.Soap(_b.Address(Part, "UCP_Fixing"), "IUCP_Fixing", "Get_productID", "<dealNo>D-17</dealNo>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("<Get_productIDResult>P42</Get_productIDResult>", body);
            // The deal number is expected as a quoted literal on TI_DealNo of a table aliased TI,
            // so the query reaches the queue row through that alias.
            Assert.Contains("TI.TI_DealNo = 'D-17'", _b.SqlOutput);
        }

        [Fact]
        public void UCP_Payment_GetAsset_ReadsTheAssetsType()
        {
            // TypeAsset FX is the single value returned for the currency code sent in the request.
            _b.Rows("AssetDef", "TypeAsset", "FX");

            var (status, body) = _b.Soap(_b.Address(Part, "UCP_Payment"), "IUCP_Payment", "GetAsset", "<Code>EUR</Code>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("<GetAssetResult>FX</GetAssetResult>", body);
            // The code is quoted inline in the query text and matched in lower case as code.
            Assert.Contains("code = 'EUR'", _b.SqlOutput);
        }

        [Fact]
        public void UCP_Subscription_DB_Get_Product_Group_ReadsTheActiveGroups()
        {
            // Both the group name and its rating must come back; the rating 3 is checked as bare
            // element content.
            _b.Rows("Product_Group_Master", "PGM_Product_Group_Name,PGM_Product_Group_Rating", "Structured Notes,3");

            var (status, body) = _b.Soap(_b.Address(Part, "UCP_Subscription"), "IUCP_Subscription", "DB_Get_Product_Group", "");

            Assert.True(200 == (int)status, body);
            Assert.Contains(">Structured Notes<", body);
            Assert.Contains(">3<", body);
        }

        [Fact]
        public void UCP_CorporateActions_Get_Share_Quantity_ReadsTheHeldQuantity()
        {
            // Quantity is marked decimal and must be returned as 1500, with no fraction.
            _b.Rows("EQCash_Holding_Details", "Quantity:decimal", "1500");

            var (status, body) = _b.Soap(_b.Address(Part, "UCP_CorporateActions"), "IUCP_CorporateActions", "Get_Share_Quantity", "<strShare>VOD LN</strShare>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("<Get_Share_QuantityResult>1500</Get_Share_QuantityResult>", body);
            // The share code from strShare filters on CEHD_Stock_Code as a quoted literal.
            Assert.Contains("CEHD_Stock_Code='VOD LN'", _b.SqlOutput);
        }

        [Fact]
        public void UCP_CorporateActionsWithChoice_GetQueueName_ReadsTheQueuesName()
        {
            // The queue name may contain a space and must be returned whole as the result string.
            _b.Rows("QueueMaster", "QM_Name", "Election Pending");

            var (status, body) = _b.Soap(_b.Address(Part, "UCP_CorporateActionsWithChoice"), "IUCP_CorporateActionsWithChoice", "GetQueueName", "<strQueueId>3</strQueueId>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("<GetQueueNameResult>Election Pending</GetQueueNameResult>", body);
        }

        [Fact]
        public void UCP_Equity_VolatilitySurface_GetExchangeName_ReadsTheExchanges()
        {
            // The operation takes no parameters and returns the list of exchange names, of which
            // the seeded one must appear.
            _b.Rows("Note_Exchange", "Exchange_Name", "XETRA");

            var (status, body) = _b.Soap(_b.Address(Part, "UCP_Equity_VolatilitySurface"), "IUCP_Equity_VolatilitySurface", "GetExchangeName", "");

            Assert.True(200 == (int)status, body);
            Assert.Contains(">XETRA<", body);
        }

        [Fact]
        public void UCP_MutationSchedule_GetMutatingFields_ReadsTheTemplatesFields()
        {
            // The row links Sr_No 1 to Template_ID 7, the same template number the request sends.
            _b.Rows("UDF_META_DATA", "Sr_No,Template_ID", "1,7");

            var (status, body) = _b.Soap(_b.Address(Part, "UCP_MutationSchedule"), "IUCP_MutationSchedule", "GetMutatingFields", "<iTemplateId>7</iTemplateId>");

            Assert.True(200 == (int)status, body);
            // The reply is checked for 7 as element content, the value of the seeded Template_ID
            // column.
            Assert.Contains(">7<", body);
            // Only the table name is asserted, so any query shape that reads UDF_META_DATA passes.
            Assert.Contains("UDF_META_DATA", _b.SqlOutput);
        }

        [Fact]
        public void UCP_ExecuteFunctions_GetCommonDataDropdownValues_ReadsTheCommonData()
        {
            // ID is marked int and set to 0, so a row with a zero id must still reach the reply;
            // only its code is checked.
            _b.Rows("Common_Data", "ID:int,CODE,Type,Misc1", "0,QUARTERLY,FREQ,Q");

            var (status, body) = _b.Soap(_b.Address(Part, "UCP_ExecuteFunctions"), "IUCP_ExecuteFunctions", "GetCommonDataDropdownValues", "");

            Assert.True(200 == (int)status, body);
            Assert.Contains(">QUARTERLY<", body);
        }

        [Fact]
        public void UCPExecuteFunction_ExecuteFunctionScalar_ReadsTheFunctionsValue()
        {
            // The seeded table is named after the function, and its single decimal value is what
            // the scalar result must hold.
            _b.Rows("fn_NextFixing", "Fixing:decimal", "4.5");

            // strFunctionOutputForm asks for DATASET, yet the reply below is checked as a single
            // scalar value.
            var (status, body) = _b.Soap(_b.Address(Part, "UCPExecuteFunction"), "IUCPExecuteFunction", "ExecuteFunctionScalar", "<strFunctionName>fn_NextFixing</strFunctionName><strDBName>PelroRio COMMON</strDBName><strFunctionOutputForm>DATASET</strFunctionOutputForm><strParam>12</strParam>");

            Assert.True(200 == (int)status, body);
            // 4.5 must come back unchanged as the whole scalar result.
            Assert.Contains("<ExecuteFunctionScalarResult>4.5</ExecuteFunctionScalarResult>", body);
            // strParam 12 becomes the unquoted argument of the function under the dbo schema, so
            // the parameter text is placed into the call as given.
            Assert.Contains("dbo.fn_NextFixing(12)", _b.SqlOutput);
        }

        [Fact]
        public void RuleProcessing_getSchemeDetails_ReadsTheSchemes()
        {
            // Scheme_Code is marked bigint; only the scheme name is checked in the reply.
            _b.Rows("Scheme_Codes", "Scheme_Code:bigint,Scheme_Name", "11,Equity Linked");

            var (status, body) = _b.Soap(_b.Address(Part, "RuleProcessing"), "IRuleProcessing", "getSchemeDetails", "");

            Assert.True(200 == (int)status, body);
            Assert.Contains(">Equity Linked<", body);
        }

        [Fact]
        public void UCP_Entitlements_GetShareDetails_ReadsTheNotesShare()
        {
            // The note row holds the asset code, its long name and the product name; the long name
            // is the one asserted.
            _b.Rows("note_master", "Asset,LongName,Product_Name", "VOD LN,Vodafone Group,Autocall");

            var (status, body) = _b.Soap(_b.Address(Part, "UCP_Entitlements"), "IUCP_Entitlements", "GetShareDetails", "<NoteMasterId>18</NoteMasterId>");

            Assert.True(200 == (int)status, body);
            Assert.Contains(">Vodafone Group<", body);
        }

        [Fact]
        public void UCP_Entitlements_RefreshEntitlementDetails_SendsTheCustomerAndTheLoginEachUnderItsOwnName()
        {
            // The snapshot row has a record date and an active flag Y, giving the refresh a held
            // position to work on.
            _b.Rows("EQCash_Holding_Details_Snapshot", "CEHDS_Record_Date:datetime,CEHDS_CEHD_Active_YN_Flag", "2024-03-12,Y");

            // The body lists seven parameters in contract order, including blnRecompute false and
            // separate LoginId and StrCustomerID values.
            var (status, body) = _b.Soap(_b.Address(Part, "UCP_Entitlements"), "IUCP_Entitlements", "RefreshEntitlementDetails",
                "<strNoteMasterId>19</strNoteMasterId><strCode>CDIV</strCode><blnRecompute>false</blnRecompute><templateCode>T</templateCode><strQueueName>Q</strQueueName><LoginId>jdoe</LoginId><StrCustomerID>C7</StrCustomerID>");

            Assert.True(200 == (int)status, body);
            // The customer id must be bound as @CustomerID directly followed by @LoginId with the
            // login, so neither value is sent under the other's name.
            Assert.Contains("@CustomerID=C7 @LoginId=jdoe", _b.SqlOutput);
        }

        [Fact]
        public void UCP_Amend_GetAuditSerials_ListsTheSerialsInTheUsersLayout()
        {
            // Two layout mappings for the same mode and application: OPSVIEW at User Group level
            // for OPS, and MYVIEW at Login level for the login in upper case.
            _b.Rows("UCP_layout_Override_Mapping", "ULOM_Layout_Code,ULOM_Level,ULOM_Target_Value,ULOM_Mode,ULOM_Application",
                "OPSVIEW,User Group,OPS,DEAL ENTRY,UCP", "MYVIEW,Login,JDOE,DEAL ENTRY,UCP");
            // AmendSerial is display text combining a serial and a time stamp; it must come back
            // exactly as seeded.
            _b.Rows("UCP_Audit_AppTable", "SerialNo:int,AmendSerial", "3,#3 At 02-Feb-2026 10:15:00 AM");

            // The login is sent padded with spaces and in lower case, while the mapping row holds
            // it without padding and in upper case.
            var (status, body) = _b.Soap(_b.Address(Part, "UCP_Amend"), "IUCP_Amend", "GetAuditSerials",
                "<i_NoteMasterId>24</i_NoteMasterId><templateID>7</templateID><LoginId> jdoe </LoginId><EntityID>1</EntityID><sUserGroup>OPS</sUserGroup>");

            Assert.True(200 == (int)status, body);
            Assert.Contains(">#3 At 02-Feb-2026 10:15:00 AM<", body);
            // @LayoutStyle=MYVIEW shows that the login is trimmed and matched without regard to
            // case, and that the Login row is chosen over the User Group row even though the
            // request's group OPS also matches.
            Assert.Contains("@NoteMasterID=24 @LayoutStyle=MYVIEW", _b.SqlOutput);
        }

        [Fact]
        public void UCP_Documents_Fill_Grid_DocumentViewer_ReadsTheUsersDocuments()
        {
            // The seeded procedure result carries a document link, which must appear in the reply.
            _b.Rows("USP_UCP_DocumentViewerTab", "Doc_Type,Event,Status,Link,DGTID", "Termsheet,Issue,Sent,ts_23.pdf,88");

            // strUseDocgenDBForDocumentTracking is N; the other three parameters carry the note,
            // the customer and the user.
            var (status, body) = _b.Soap(_b.Address(Part, "UCP_Documents"), "IUCP_Documents", "Fill_Grid_DocumentViewer",
                "<noteMasterId>23</noteMasterId><customerId>C7</customerId><strUseDocgenDBForDocumentTracking>N</strUseDocgenDBForDocumentTracking><UserID>jdoe</UserID>");

            Assert.True(200 == (int)status, body);
            Assert.Contains(">ts_23.pdf<", body);
            // Procedure parameters must be bound in the order customerId, noteMasterId, loginId,
            // with the request's UserID sent under @loginId.
            Assert.Contains("@customerId=C7 @noteMasterId=23 @loginId=jdoe", _b.SqlOutput);
        }

        [Fact]
        public void UCP_Events_FillGridEventViewer_ReadsTheCustomersEvents()
        {
            // The request members must carry this data-contract namespace; DataContractSerializer
            // ignores elements in another namespace, which would leave the members unset.
            const string dc = "xmlns:a=\"http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Events\"";
            // Token_Id is marked int and Event_date datetime; Payment_Amount has no marker and is
            // checked as 1250.50, with its trailing zero intact.
            _b.Rows("usp_UCP_EventViewerTab", "Token_Id:int,Event_Type,Status,Event_date:datetime,Payment_Amount", "501,Coupon,Settled,2026-03-15,1250.50");

            var (status, body) = _b.Soap(_b.Address(Part, "UCP_Events"), "IUCP_Events", "FillGridEventViewer",
                "<oReq " + dc + "><a:notemasterId>26</a:notemasterId><a:customerId> C9 </a:customerId><a:loginId>jdoe</a:loginId></oReq>");

            Assert.True(200 == (int)status, body);
            Assert.Contains(">501<", body);
            // The trailing zero of 1250.50 must survive, so the amount is returned as written and
            // not reparsed as a number.
            Assert.Contains(">1250.50<", body);
            // The padded customer id arrives trimmed as @customerId=C9, followed by the note id
            // and the login.
            Assert.Contains("@customerId=C9 @noteMasterId=26 @loginId=jdoe", _b.SqlOutput);
        }

        [Fact]
        public void UCP_NoteMTMPrice_GetMTMPriceDetails_ReadsTheNotesPricesInTheRange()
        {
            // This contract lives under a DataContract namespace, singular, unlike the
            // DataContracts namespaces of other services, so the exact spelling matters.
            const string dc = "xmlns:a=\"http://schemas.datacontract.org/2004/07/PelroRio.DataContract.UCP_NoteMTMPrice\"";
            // One price-history row for note 22, with bid and ask prices and a price date inside
            // the requested range.
            _b.Rows("Note_MTM_Price_History", "NMPH_ID,NMPH_Note_Master_Id,NMPH_Price_Date:datetime,NMPH_Bid_Price,NMPH_Ask_Price", "9,22,2026-02-27,99.1,99.6");

            var (status, body) = _b.Soap(_b.Address(Part, "UCP_NoteMTMPrice"), "IUCP_NoteMTMPrice", "GetMTMPriceDetails",
                "<MTM_Input " + dc + "><a:NMPH_Note_Master_Id>22</a:NMPH_Note_Master_Id><a:From_Date>2026-01-01</a:From_Date><a:To_Date>2026-03-31</a:To_Date></MTM_Input>");

            Assert.True(200 == (int)status, body);
            // The ask price is matched with its element-name suffix, so the column must reach the
            // reply as NMPH_Ask_Price.
            Assert.Contains("NMPH_Ask_Price>99.6<", body);
            // The three request members are bound as @NoteMaster, @fromdate and @todate, in that
            // order, with the dates passed through as the text the request holds.
            Assert.Contains("@NoteMaster=22 @fromdate=2026-01-01 @todate=2026-03-31", _b.SqlOutput);
        }

        [Fact]
        public void UCP_ProductVisual_GetProductVisual_ReadsTheVisualOfTheNotesTemplate()
        {
            // The note row gives scheme SC1 and template 7, which the second lookup relies on.
            _b.Rows("note_master", "Scheme_Code,Template_id", "SC1,7");
            // The template row with id 7 carries the visual path that must come back.
            _b.Rows("Template_Master", "Template_Id,Template_Code,Template_Name,Visual", "7,AC,Autocall,visuals/ac.png");

            // The note id is sent padded with spaces.
            var (status, body) = _b.Soap(_b.Address(Part, "UCP_ProductVisual"), "IUCP_ProductVisual", "GetProductVisual", "<sNoteMasterID> 25 </sNoteMasterID>");

            Assert.True(200 == (int)status, body);
            Assert.Contains(">visuals/ac.png<", body);
            // The padded id is trimmed before it is quoted into the note filter.
            Assert.Contains("Note_Master_Id= '25'", _b.SqlOutput);
            // The scheme code read from the note row is then quoted into the filter on
            // ST_Scheme_Code, so the result takes two reads chained through the note's scheme.
            Assert.Contains("ST_Scheme_Code = 'SC1'", _b.SqlOutput);
        }

        [Fact]
        public void UCP_CorporateActions_Check_CountOfRule_JoinsThePaymentRuleCountAndTheNotesStatus()
        {
            // Note 61 has three rules: one at FEES level and two at PAYMENT level; RM_Id is marked
            // int.
            _b.Rows("Rule_Master", "RM_Id:int,RM_Note_Master_ID,RM_Rule_Level", "1,61,FEES", "2,61,PAYMENT", "3,61,PAYMENT");
            // Two note rows, so the status must be taken from the row of note 61 and not from note
            // 60.
            _b.Rows("note_Master", "Rule_Process_Status_Flag,Note_Master_Id", "X,60", "P,61");

            var (status, body) = _b.Soap(_b.Address(Part, "UCP_CorporateActions"), "IUCP_CorporateActions", "Check_CountOfRule", "<strNoteMasterID>61</strNoteMasterID>");

            Assert.True(200 == (int)status, body);
            // Only the PAYMENT rules of note 61 are counted: the FEES row is left out, giving 2
            // out of 3.
            Assert.Contains("strCount>2<", body);
            // The status P comes from note 61; reading note 60's X instead would fail this check.
            Assert.Contains("strStatusFlag>P<", body);
        }
    

        [Fact]
        public void UCP_Fees_CheckResidency_ReadsTheCustomersResidencyFunction()
        {
            // Family: a scalar database function's value handed back (CheckResidency, GetGSTPercent).
            _b.Rows("CheckCustResidency", "Res", "Y");

            // The customer id is bound as @CustomerID, and the single column Res of the function's
            // result becomes the returned text.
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

            // The operation takes no parameters and maps each procedure row onto a data contract.
            var (status, body) = _b.Soap(_b.Address(Part, "UCP_Fees"), "IUCP_Fees", "DB_Get_CcyAmtPrecision", "");

            Assert.True(200 == (int)status, body);
            Assert.Contains(">JPY<", body);
            // A precision of 0 must still be written as DecimalAmount 0, not left out of the
            // reply.
            Assert.Contains("DecimalAmount>0<", body);
        }

        [Fact]
        public void UCP_Fixing_DB_GetKO_IsTrueOnlyForKO2InTheTemplatesTable()
        {
            // The same request is sent three times while the seeded rows change between calls.
            const string args = "<strNoteMasterID>61</strNoteMasterID><strTempCode>FCN_T</strTempCode>";
            // With SysColumns listing KO, the operation finds a KO column in the template table
            // named by strTempCode.
            _b.Rows("SysColumns", "COLUMN_NAME", "KO");
            _b.Rows("FCN_T", "KO", "2");
            var (status, body) = _b.Soap(_b.Address(Part, "UCP_Fixing"), "IUCP_Fixing", "DB_GetKO", args);
            Assert.True(200 == (int)status, body);
            // KO holds 2 and the column exists, so the result is true.
            Assert.Contains("<DB_GetKOResult>true</DB_GetKOResult>", body);
            // The note id is quoted in a filter written with spaces around the equals sign.
            Assert.Contains("note_master_id = '61'", _b.SqlOutput);

            // Reseeding KO as 1 while the column still exists must turn the result to false.
            _b.Rows("FCN_T", "KO", "1");
            (status, body) = _b.Soap(_b.Address(Part, "UCP_Fixing"), "IUCP_Fixing", "DB_GetKO", args);
            Assert.Contains("<DB_GetKOResult>false</DB_GetKOResult>", body);

            // KO goes back to 2, so the only thing that differs in the next call is the column
            // check.
            _b.Rows("FCN_T", "KO", "2");
            // A header with no values leaves SysColumns empty, so the KO column is no longer
            // found.
            _b.Rows("SysColumns", "COLUMN_NAME");
            (status, body) = _b.Soap(_b.Address(Part, "UCP_Fixing"), "IUCP_Fixing", "DB_GetKO", args);
            // Without the column the result is false even though the value is 2, so true needs
            // both the column and the value 2.
            Assert.Contains("<DB_GetKOResult>false</DB_GetKOResult>", body);
        }

        [Fact]
        public void UCP_PayoffSimulationBasket_GetShareNameList_ReadsTheSharesAndEmptyForNull()
        {
            // The share list is stored as one semicolon-separated string in NM_Sn_Code_All for
            // note 19.
            _b.Rows("note_Master", "NM_Sn_Code_All,Note_Master_Id", "VOD LN;BP LN,19");
            var (status, body) = _b.Soap(_b.Address(Part, "UCP_PayoffSimulationBasket"), "IUCP_PayoffSimulationBasket", "GetShareNameList", "<strNoteMasterId>19</strNoteMasterId>");
            Assert.True(200 == (int)status, body);
            // The list is returned unchanged, with the separator kept, as a single string.
            Assert.Contains("<GetShareNameListResult>VOD LN;BP LN</GetShareNameListResult>", body);

            // An empty first value leaves NM_Sn_Code_All empty for the same note.
            _b.Rows("note_Master", "NM_Sn_Code_All,Note_Master_Id", ",19");
            (status, body) = _b.Soap(_b.Address(Part, "UCP_PayoffSimulationBasket"), "IUCP_PayoffSimulationBasket", "GetShareNameList", "<strNoteMasterId>19</strNoteMasterId>");
            Assert.True(200 == (int)status, body);
            // Replace turns an explicit empty pair into the self-closing form, so the check
            // accepts either way of writing an empty string.
            Assert.Contains("<GetShareNameListResult/>", body.Replace("<GetShareNameListResult></GetShareNameListResult>", "<GetShareNameListResult/>"));
        }
    

        [Fact]
        public void UCP_PayoffSimulationBasket_GetTemplateIDFromNMID_GivesTheTemplateOnlyForOneNoteRow()
        {
            // Note 61 has one row with template 7; note 63 has two rows with different templates;
            // Template_ID is marked int.
            _b.Rows("note_Master", "Template_ID:int,note_master_id", "7,61", "9,63", "10,63");
            var (status, body) = _b.Soap(_b.Address(Part, "UCP_PayoffSimulationBasket"), "IUCP_PayoffSimulationBasket", "GetTemplateIDFromNMID", "<strNoteMasterId>61</strNoteMasterId>");
            Assert.True(200 == (int)status, body);
            // A single matching row gives its template id, 7.
            Assert.Contains("<GetTemplateIDFromNMIDResult>7</GetTemplateIDFromNMIDResult>", body);

            (status, body) = _b.Soap(_b.Address(Part, "UCP_PayoffSimulationBasket"), "IUCP_PayoffSimulationBasket", "GetTemplateIDFromNMID", "<strNoteMasterId>63</strNoteMasterId>");
            Assert.True(200 == (int)status, body);
            // Two rows for note 63 must give a nil result instead of choosing either template.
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
            // The existing fee row 501 for note 61 carries RS_ID 77, account AC1, GL code GL1,
            // template 5 and FEE_UDF as its linked UDF field.
            _b.Rows("Fee_Transaction_Master", "FTM_Id,FTM_Note_MAster_Id,FTM_Note_Deal_ID,FTM_Template_Sr_No,FTM_RS_ID,FTM_Currency,FTM_Actual_Fee_Amt,FTM_Proposed_Fee_Amt,FTM_SubTransaction_Code,FTM_Misc2,FTM_Transaction_Code,FTM_Fee_Template_ID,FTM_Settlement_Currency,FTM_Account_NO,FTM_GL_Amount_Code,FTM_Docgen_Remark,FTM_Remark,FTM_Fee_Amt,FTM_Dynamic_Fee_YN,FTM_Rule_Description,FTM_DRCR_Flag,FTM_Template_ID,FTM_Intersection_Field,FTM_Linked_UDF_Field",
                "501,61,D1,9,77,USD,1234.57,1234.57,UPFRONT,,FEE,31,,AC1,GL1,,ok,1234.567,N,,,5,,FEE_UDF");
            // Template 5 maps to FCN_T, linking the fee row's template id to a template code.
            _b.Rows("Template_Master", "Template_Code,Template_id:int", "FCN_T,5");

            // strDealId is empty; EntityID, UserID, TradeDate and valueDate follow the fee list.
            var (status, body) = _b.Soap(_b.Address(Part, "UCP_Fees"), "IUCP_Fees", "DB_Insert_Update_Fee_Details",
                "<strNoteMasterId>61</strNoteMasterId><strDealId></strDealId>" + fees + "<EntityID>1</EntityID><UserID>jdoe</UserID><TradeDate>01-Dec-2026</TradeDate><valueDate>03-Dec-2026</valueDate>");

            Assert.True(200 == (int)status, body);
            // The operation returns true once the fee rows are written.
            Assert.Contains("DB_Insert_Update_Fee_DetailsResult>true<", body);
            // The actual fee 1234 with FTM_Default_Rounding 2 is written as ROUND(1234,2), so
            // rounding happens in SQL Server with the request's precision.
            Assert.Contains("FTM_Actual_Fee_Amt = ROUND(1234,2)", _b.SqlOutput);
            // The proposed fee arrives with a grouping comma; it is written as the quoted text
            // 1234.5, the comma removed and no ROUND applied.
            Assert.Contains(",FTM_Proposed_Fee_Amt = '1234.5'", _b.SqlOutput);
            // The history entry combines a flag, the settlement currency and the amount rounded to
            // two places into one quoted string.
            Assert.Contains("'C:USD:1234.57'", _b.SqlOutput);
            // Blank columns of the row are written as NULL, while the account number and GL code
            // are quoted; this string fixes the order of those inserted columns.
            Assert.Contains(",NULL ,NULL ,NULL ,NULL ,NULL ,'AC1' ,NULL ,NULL ,NULL ,NULL ,'GL1'", _b.SqlOutput);
            // The linked field named by FTM_Linked_UDF_Field is updated with a CASE that leaves a
            // '0' value as it is, sets any other non-null value to 1234.57 and leaves NULL as
            // NULL.
            Assert.Contains("SET FEE_UDF =  CASE  WHEN FEE_UDF ='0' THEN '0' WHEN FEE_UDF is not NULL THEN 1234.57 ELSE NULL END", _b.SqlOutput);

            (status, body) = _b.Soap(_b.Address(Part, "UCP_Fees"), "IUCP_Fees", "DB_Insert_Update_Fee_Details",
                "<strNoteMasterId>61</strNoteMasterId><strDealId></strDealId><objFessDetails/><EntityID>1</EntityID><UserID>jdoe</UserID><TradeDate/><valueDate/>");
            // An empty fee list with empty dates gives false.
            Assert.Contains("DB_Insert_Update_Fee_DetailsResult>false<", body);
        }

        [Fact]
        public void UCP_Fees_DB_Insert_Update_Fee_Details_TheFeesHistoryFallsBackToTheValueDateForItsValueDate()
        {
            // Only the amounts, the rounding and the id 502 are sent; no remark, currency or rate.
            const string fees = "<objFessDetails xmlns:a=\"http://schemas.datacontract.org/2004/07/PelroRio.UCP.DataContract.UCP_Fees\"><a:InserUpdate_FessDetails>"
                + "<a:FTM_Actual_Fee_Amt>50</a:FTM_Actual_Fee_Amt><a:FTM_Default_Rounding>2</a:FTM_Default_Rounding><a:FTM_Proposed_Fee_Amt>50</a:FTM_Proposed_Fee_Amt><a:FTM_Id>502</a:FTM_Id>"
                + "</a:InserUpdate_FessDetails></objFessDetails>";
            // Row 502 for note 62 carries RS_ID 78, which is the schedule the history dates are
            // looked up from.
            _b.Rows("Fee_Transaction_Master", "FTM_Id,FTM_Note_MAster_Id,FTM_Note_Deal_ID,FTM_Template_Sr_No,FTM_RS_ID,FTM_Currency,FTM_Actual_Fee_Amt,FTM_Proposed_Fee_Amt,FTM_SubTransaction_Code,FTM_Misc2,FTM_Transaction_Code,FTM_Fee_Template_ID,FTM_Settlement_Currency,FTM_Account_NO,FTM_GL_Amount_Code,FTM_Docgen_Remark,FTM_Remark,FTM_Fee_Amt,FTM_Dynamic_Fee_YN,FTM_Rule_Description,FTM_DRCR_Flag,FTM_Template_ID,FTM_Intersection_Field,FTM_Linked_UDF_Field",
                "502,62,D2,9,78,EUR,50,50,UPFRONT,,FEE,31,,AC2,GL1,,,50,N,,,5,,");

            // TradeDate and valueDate carry different dates, so each fallback below can be told
            // apart.
            var (status, body) = _b.Soap(_b.Address(Part, "UCP_Fees"), "IUCP_Fees", "DB_Insert_Update_Fee_Details",
                "<strNoteMasterId>62</strNoteMasterId><strDealId></strDealId>" + fees + "<EntityID>1</EntityID><UserID>jdoe</UserID><TradeDate>01-Dec-2026</TradeDate><valueDate>03-Dec-2026</valueDate>");

            Assert.True(200 == (int)status, body);
            // The SQL text is read once and reused for both checks.
            string sql = _b.SqlOutput;
            // The schedule date of RS 78 is looked up with the request's valueDate as its
            // fallback.
            Assert.Contains(".dbo.Rule_Schedule WITH(NOLOCK) where RS_Id='78'),'03-Dec-2026')", sql);
            // A second lookup of the same schedule falls back to the TradeDate instead.
            Assert.Contains(".dbo.Rule_Schedule WITH(NOLOCK) where RS_Id='78'),'01-Dec-2026')", sql);
        }

        [Fact]
        public void UCP_Fees_DB_Insert_Update_Fee_Details_RoundsADecimalFeeAndKeepsAnEmptyOneAsText()
        {
            const string fees = "<objFessDetails xmlns:a=\"http://schemas.datacontract.org/2004/07/PelroRio.UCP.DataContract.UCP_Fees\"><a:InserUpdate_FessDetails>"
                + "<a:FTM_Actual_Fee_Amt></a:FTM_Actual_Fee_Amt><a:FTM_Default_Rounding>2</a:FTM_Default_Rounding><a:FTM_Proposed_Fee_Amt>50.255</a:FTM_Proposed_Fee_Amt><a:FTM_Id>502</a:FTM_Id>"
                + "</a:InserUpdate_FessDetails></objFessDetails>";
            // Only the FTM_Id header is seeded, so Fee_Transaction_Master holds no rows; the
            // update text is checked all the same.
            _b.Rows("Fee_Transaction_Master", "FTM_Id");

            var (status, body) = _b.Soap(_b.Address(Part, "UCP_Fees"), "IUCP_Fees", "DB_Insert_Update_Fee_Details",
                "<strNoteMasterId>62</strNoteMasterId><strDealId></strDealId>" + fees + "<EntityID>1</EntityID><UserID>jdoe</UserID><TradeDate>01-Dec-2026</TradeDate><valueDate>03-Dec-2026</valueDate>");

            Assert.True(200 == (int)status, body);
            // An empty actual amount is written as an empty quoted string, without ROUND.
            Assert.Contains("FTM_Actual_Fee_Amt = ''", _b.SqlOutput);
            // 50.255 with rounding 2 is passed on as ROUND(50.255,2), so a plain decimal is
            // rounded by the database while empty or comma-grouped amounts go through as text.
            Assert.Contains(",FTM_Proposed_Fee_Amt = ROUND(50.255,2)", _b.SqlOutput);
        }

        [Fact]
        public void UCP_Amend_DB_GetAuditDetails_ReadsTheSerialsChangesInTheQueuesLayout()
        {
            // A Login row for DEAL ENTRY and a Queue row for DEAL DETAILS; this operation must
            // pick a layout from these two.
            _b.Rows("UCP_layout_Override_Mapping", "ULOM_Layout_Code,ULOM_Level,ULOM_Target_Value,ULOM_Mode,ULOM_Application",
                "MYVIEW,Login,JDOE,DEAL ENTRY,UCP", "QVIEW,Queue,3,DEAL DETAILS,UCP");
            // One audit change for serial 2: the field Strike moved from 100 to 105; the serial is
            // marked int.
            _b.Rows("UCP_Audit_AppTable", "UAAT_Amend_Serial_No:int,field_display_name,UAAT_Field_Name,UAAT_Old_Value,UAAT_New_Value", "2,Strike,Strike,100,105");

            // The request is one data contract holding the note, serial, template, login, entity
            // and user group.
            var (status, body) = _b.Soap(_b.Address(Part, "UCP_Amend"), "IUCP_Amend", "DB_GetAuditDetails",
                "<oReq xmlns:a=\"http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.UCP_Amend\"><a:NoteMasterID>24</a:NoteMasterID><a:serialNo>2</a:serialNo>"
                + "<a:templateID>7</a:templateID><a:LoginId>jdoe</a:LoginId><a:EntityID>1</a:EntityID><a:sUserGroup>OPS</a:sUserGroup></oReq>");

            Assert.True(200 == (int)status, body);
            // The new value 105 must appear in the reply.
            Assert.Contains(">105<", body);
            // QVIEW is chosen, so this operation takes the DEAL DETAILS mapping even though the
            // Login row that GetAuditSerials chose also matches the login.
            Assert.Contains("@NoteMasterID=24 @LayoutStyle=QVIEW @serialNo=2", _b.SqlOutput);
            // The serial is bound as a parameter and converted to int inside SQL, so text serials
            // are compared as numbers.
            Assert.Contains("and UAAT_Amend_Serial_No = convert(int,@serialNo)", _b.SqlOutput);
        }

        [Fact]
        public void UCP_Index_DB_get_Date_ReadsTheRangeOnlyWithoutTheDateFlag()
        {
            // One history row for index 4 with a fixing value and a formatted FIXING_DATE;
            // IH_Fixing_Date is marked datetime.
            _b.Rows("Index_History", "IH_ID,IH_Fixing_Date:datetime,IH_Fixing_Value,FIXING_DATE", "4,2026-12-01,101.5,01-Dec-2026");
            // The request format takes the date flag as its only placeholder; index 21 and the
            // from and to dates stay fixed.
            const string req = "<oReq xmlns:a=\"http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.UCP_Index\"><a:Dateflag>{0}</a:Dateflag><a:lstIndex>21</a:lstIndex>"
                + "<a:dtpindexfromdate>2026-11-01T00:00:00</a:dtpindexfromdate><a:dtpindextodate>2026-12-31T00:00:00</a:dtpindextodate></oReq>";

            var (status, body) = _b.Soap(_b.Address(Part, "UCP_Index"), "IUCP_Index", "DB_get_Date", string.Format(req, "false"));
            Assert.True(200 == (int)status, body);
            // The fixing value 101.5 must come back when the flag is false.
            Assert.Contains(">101.5<", body);
            // With the flag false the query filters on the index and on the date range, using
            // bound parameters.
            Assert.Contains("WHERE IH_IM_ID = @lstIndex and IH_Fixing_Date between @dtpindexfromdate and @dtpindextodate", _b.SqlOutput);

            (status, body) = _b.Soap(_b.Address(Part, "UCP_Index"), "IUCP_Index", "DB_get_Date", string.Format(req, "true"));
            Assert.True(200 == (int)status, body);
            // With the flag true the date range is dropped and the whole history of the index is
            // read in ascending date order.
            Assert.Contains("WHERE IH_IM_ID = @lstIndex order by Convert(Datetime,IH_Fixing_Date) asc", _b.SqlOutput);
        }

        [Fact]
        public void UCP_Holiday_Insert_HolidaysDetail_UpdatesUAndInsertsIRows()
        {
            // Each list item holds an ID, a currency, a date, a name, a type and the IUFlag that
            // chooses between update and insert.
            const string h = "<a:HolidaysList><a:ID>{0}</a:ID><a:HolidayCcy>EUR</a:HolidayCcy><a:HolidayDate>{1}</a:HolidayDate><a:HolidayName>{2}</a:HolidayName><a:HolidayType>Bank</a:HolidayType><a:IUFlag>{3}</a:IUFlag></a:HolidaysList>";
            // The first item is an update of ID 12; the second has an empty ID and is an insert.
            var (status, body) = _b.Soap(_b.Address(Part, "UCP_Holiday"), "IUCP_Holiday", "Insert_HolidaysDetail",
                "<struct_holiday xmlns:a=\"http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.UCP_Holiday\">"
                + string.Format(h, "12", "01-Jan-2027", "New Year", "U") + string.Format(h, "", "25-Dec-2027", "Christmas", "I") + "</struct_holiday>");

            Assert.True(200 == (int)status, body);
            // The result is true once both items are written.
            Assert.Contains("Insert_HolidaysDetailResult>true<", body);
            // The U item is written by an update keyed on its own ID parameter with suffix 0.
            Assert.Contains("where ID=@ID0", _b.SqlOutput);
            Assert.Contains("(select isnull(max(id),0)+1 from", _b.SqlOutput);
            // Parameters carry the item's position as a suffix: item 0 binds its name, type and ID
            // 12, then item 1 binds its currency, date and name.
            Assert.Contains("@HolidayName0=New Year @HolidayType0=Bank @ID0=12 @HolidayCcy1=EUR @HolidayDate1=25-Dec-2027 @HolidayName1=Christmas", _b.SqlOutput);
        }

        [Fact]
        public void UCP_EquityDividend_Insert_Note_Dividend_UpdatesAKnownRateAndInsertsANewOne()
        {
            // EqiDivGridData has no [DataContract]: its members go in alphabetical order.
            const string req = "<strEQ xmlns:a=\"http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.UCP_EquityDividend\"><a:EqiDivGridData>"
                + "<a:Code>VOD LN</a:Code><a:NDR_Dividend_Amt>0.45</a:NDR_Dividend_Amt><a:NDR_Ex_Dividend_Date>2026-03-15T00:00:00</a:NDR_Ex_Dividend_Date><a:ndr_id>8</a:ndr_id>"
                + "</a:EqiDivGridData></strEQ>";
            // Rate 8 exists with an older amount, so the first call must update it.
            _b.Rows("Note_Dividend_Rate", "NDR_ID,NDR_Dividend_Amt", "8,0.40");
            var (status, body) = _b.Soap(_b.Address(Part, "UCP_EquityDividend"), "IUCP_EquityDividend", "Insert_Note_Dividend", req);
            Assert.True(200 == (int)status, body);
            // The write reports true.
            Assert.Contains("Insert_Note_DividendResult>true<", body);
            // The new amount 0.45 replaces the stored one as a quoted value.
            Assert.Contains("SET NDR_Dividend_Amt='0.45'", _b.SqlOutput);
            // The ISO ex-dividend date in the request is written as month/day/year text.
            Assert.Contains(",NDR_Ex_Dividend_Date='03/15/2026'", _b.SqlOutput);

            // A header with no values empties the rate table, so the same request must now insert.
            _b.Rows("Note_Dividend_Rate", "NDR_ID,NDR_Dividend_Amt");
            (status, body) = _b.Soap(_b.Address(Part, "UCP_EquityDividend"), "IUCP_EquityDividend", "Insert_Note_Dividend", req);
            Assert.Contains("Insert_Note_DividendResult>true<", body);
            // The new rate id is computed in SQL as the maximum NDR_ID plus one, or 1 on an empty
            // table.
            Assert.Contains("(select isnull(max(NDR_ID),0)+1 from", _b.SqlOutput);
        }

        [Fact]
        public void UCP_Fixing_DB_Update_DealRate_DealsFX_StopsOnAnUnwindAndElseAdjustsAndKnocksOut()
        {
            // The deal FX1 has an unwind date, which must stop the update.
            _b.Rows("DealsFX", "Deal_No,Unwinded_At:datetime", "FX1,2026-12-01");
            // The template table holds a non-zero adjusted strike.
            _b.Rows("FCN_FX", "Adjusted_strike", "1.2345");
            var (status, body) = _b.Soap(_b.Address(Part, "UCP_Fixing"), "IUCP_Fixing", "DB_Update_DealRate_DealsFX", "<strNoteMasterID>64</strNoteMasterID><strTempCode>FCN_FX</strTempCode>");
            Assert.True(200 == (int)status, body);
            // An unwound deal gives false.
            Assert.Contains("DB_Update_DealRate_DealsFXResult>false<", body);
            // Nothing is knocked out while the deal is unwound, so no exercise type update is
            // sent.
            Assert.DoesNotContain("DF.exercise_type='N'", _b.SqlOutput);

            // Emptying DealsFX removes the unwind, so the update may go ahead.
            _b.Rows("DealsFX", "Deal_No,Unwinded_At:datetime");
            (status, body) = _b.Soap(_b.Address(Part, "UCP_Fixing"), "IUCP_Fixing", "DB_Update_DealRate_DealsFX", "<strNoteMasterID>64</strNoteMasterID><strTempCode>FCN_FX</strTempCode>");
            // Without an unwind and with a non-zero strike the result is true.
            Assert.Contains("DB_Update_DealRate_DealsFXResult>true<", body);
            // The second amount is recomputed as the first amount times the deal rate, computed as
            // float and stored as numeric(38,2); for instance 1000 at 1.2345 becomes 1234.50.
            Assert.Contains("ccy2_amt=convert(numeric(38,2),convert(float,ccy1_amt) * convert(float,deal_rate))", _b.SqlOutput);
            // The deals are also marked with exercise type N.
            Assert.Contains("DF.exercise_type='N'", _b.SqlOutput);

            // An adjusted strike of 0 must stop the update even without an unwind.
            _b.Rows("FCN_FX", "Adjusted_strike", "0");
            (status, body) = _b.Soap(_b.Address(Part, "UCP_Fixing"), "IUCP_Fixing", "DB_Update_DealRate_DealsFX", "<strNoteMasterID>64</strNoteMasterID><strTempCode>FCN_FX</strTempCode>");
            // The zero strike gives false.
            Assert.Contains("DB_Update_DealRate_DealsFXResult>false<", body);
        }

        [Fact]
        public void UCP_CorporateActionsWithChoice_Update_Cash_Share_Price_UpdatesAKnownResponseAndInsertsANewOne()
        {
            // The format's only placeholder is the corporate action, so one request body serves
            // the known and the new case.
            const string req = "<UpdateContract xmlns:a=\"http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.UCP_CorporateActionsWithChoice\">"
                + "<a:CIF>CIF7</a:CIF><a:strUserID>jdoe</a:strUserID><a:noteMasterId>61</a:noteMasterId><a:CorpAction>{0}</a:CorpAction><a:CustId>C7</a:CustId><a:Response>Y</a:Response>"
                + "<a:Share>40</a:Share><a:payIn>CASH</a:payIn><a:Ccy>SGD</a:Ccy><a:responseQuan>300</a:responseQuan></UpdateContract>";
            // The customer already has a response for CASH_DIVIDEND on note 61, so that action
            // updates and any other inserts.
            _b.Rows("Customer_CRPACT_Response_By_Product", "CRBP_Note_Master_ID,CRBP_Customer_ID,CRBP_Corporate_Action", "61,C7,CASH_DIVIDEND");

            var (status, body) = _b.Soap(_b.Address(Part, "UCP_CorporateActionsWithChoice"), "IUCP_CorporateActionsWithChoice", "Update_Cash_Share_Price", string.Format(req, "CASH_DIVIDEND"));
            Assert.True(200 == (int)status, body);
            // The update of the known response reports true.
            Assert.Contains("Update_Cash_Share_PriceResult>true<", body);
            // The cash percentage is cleared to NULL on update.
            Assert.Contains(",CRBP_Cash_PC=NULL", _b.SqlOutput);
            // The tax percentage is cleared to NULL on update as well, written with a space after
            // the equals sign.
            Assert.Contains(",CRBP_TaxPerc= NULL", _b.SqlOutput);
            // The update is keyed on the customer id as a quoted literal.
            Assert.Contains("CRBP_Customer_Id = 'C7'", _b.SqlOutput);

            (status, body) = _b.Soap(_b.Address(Part, "UCP_CorporateActionsWithChoice"), "IUCP_CorporateActionsWithChoice", "Update_Cash_Share_Price", string.Format(req, "RIGHTS_OFFER"));
            // RIGHTS_OFFER has no stored response, so this call inserts and still reports true.
            Assert.Contains("Update_Cash_Share_PriceResult>true<", body);
            // The insert lists the expected customer quantity among its columns.
            Assert.Contains(",CRBP_Customer_Expected_Quantity", _b.SqlOutput);
            // The corporate action name is inserted as a quoted literal.
            Assert.Contains(",'RIGHTS_OFFER'", _b.SqlOutput);
        }

        /// <summary>
        /// Declares the prefixes the list XML relies on: c for the serializer's Arrays namespace, i
        /// for XML Schema instance attributes such as i:type, and x for XML Schema types.
        /// </summary>
        private const string Arr = "xmlns:c=\"http://schemas.microsoft.com/2003/10/Serialization/Arrays\" xmlns:i=\"http://www.w3.org/2001/XMLSchema-instance\" xmlns:x=\"http://www.w3.org/2001/XMLSchema\"";

        /// <summary>
        /// Builds one list parameter named name with all three prefixes declared on it; items are
        /// pasted in as raw text, so they must not contain markup characters.
        /// </summary>
        private static string List(string name, params string[] items)
        {
            var xml = "<" + name + " " + Arr + ">";
            // Each item becomes an anyType element whose i:type attribute tells
            // DataContractSerializer to read it as a string, the form used for a list of object
            // items.
            foreach (var item in items) xml += "<c:anyType i:type=\"x:string\">" + item + "</c:anyType>";
            return xml + "</" + name + ">";
        }

        [Fact]
        public void UCP_Fixing_Get_Pending_Grid_Data_SendsTheFiltersToTheEventFixingProcedure()
        {
            // Family "event fixing grid procedures": Get_Pending_Grid_Data Get_Preview_Grid_Data Get_Processed_Grid_Data
            _b.Rows("USP_EVTFIX_Pending", "Scheme,Template,Template_Sr_No:bigint,Template_Id:bigint", "SC1,FCN,3,7");
            // The request is an oReq contract carrying only Note_Master_Id, followed by the
            // look-and-feel scheme as a separate parameter.
            var (status, body) = _b.Soap(_b.Address(Part, "UCP_Fixing"), "IUCP_Fixing", "Get_Pending_Grid_Data",
                "<oReq xmlns:a=\"http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.UCPCTRL_Saving_DataContract\"><a:Note_Master_Id>31</a:Note_Master_Id></oReq><ShowLookAndFeelScheme>RED</ShowLookAndFeelScheme>");

            Assert.True(200 == (int)status, body);
            // The template name from the procedure row must reach the reply.
            Assert.Contains(">FCN<", body);
            // The note id is bound as @Note_Master_ID, with the casing of the procedure parameter
            // rather than of the contract member.
            Assert.Contains("@Note_Master_ID=31", _b.SqlOutput);
        }

        [Fact]
        public void UCP_Fixing_Get_Lock_Deal_Details_ReadsTheListedDeals()
        {
            // Family "fixing SELECTs": Get_Lock_Deal_Details Get_Trade_Maturity_Date_Fixing
            _b.Rows("Note_Deals", "Sent_At:datetime,Sent_To,note_deal_id", "2026-12-01,ops@bank,5");
            // The deal list is sent with a leading space and a space after the comma.
            var (status, body) = _b.Soap(_b.Address(Part, "UCP_Fixing"), "IUCP_Fixing", "Get_Lock_Deal_Details", "<NoteMasterID> 5, 6</NoteMasterID>");

            Assert.True(200 == (int)status, body);
            Assert.Contains(">ops@bank<", body);
            // The ids are trimmed and placed unquoted into an IN list, so the input must hold
            // numbers only.
            Assert.Contains("where Note_Deal_id in(5,6)", _b.SqlOutput);
        }

        [Fact]
        public void UCP_Fixing_Get_UDFdata_NamesEachFieldAndItsDisplayNameAsThePivotDataDoes()
        {
            // One field with its display name and its type NUMBER.
            _b.Rows("UDF_Attributes", "Field_Name,Display_Name,Field_PelroRio_Type", "Coupon,Coupon rate,NUMBER");
            var (status, body) = _b.Soap(_b.Address(Part, "UCP_Fixing"), "IUCP_Fixing", "Get_UDFdata",
                "<oReq xmlns:a=\"http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.UCPCTRL_Saving_DataContract\"><a:Note_Master_Id>31</a:Note_Master_Id></oReq><tablename>FCN</tablename>");

            Assert.True(200 == (int)status, body);
            // The display name Coupon rate must come back next to the field.
            Assert.Contains(">Coupon rate<", body);
            // The query aliases UA_Field_Name as Field_Name and the display name as Display_Name,
            // the same column names Get_Pivotedata produces for its rows.
            Assert.Contains("select distinct UA_Field_Name as Field_Name,UM.Field_Display_Name as Display_Name,UM.Field_PelroRio_Type", _b.SqlOutput);
        }

        [Fact]
        public void UCP_Fixing_UpdateStatus_SetsOrClearsTheSchedulesStatus()
        {
            // Two schedule rows with empty status; RS_Id is marked int.
            _b.Rows("Rule_Schedule", "RS_Id:int,RS_Status", "3,", "4,");
            // Both ids go in one comma-separated parameter with mode PROCESS.
            var (status, body) = _b.Soap(_b.Address(Part, "UCP_Fixing"), "IUCP_Fixing", "UpdateStatus", "<strRSId>3,4</strRSId><strMode>PROCESS</strMode>");
            Assert.True(200 == (int)status, body);
            Assert.Contains("UpdateStatusResult>true<", body);
            // PROCESS sets the status to P.
            Assert.Contains("SET RS_Status='P'", _b.SqlOutput);
            // The ids are placed unquoted into an IN list, as sent.
            Assert.Contains("WHERE RS_Id IN(3,4)", _b.SqlOutput);

            (status, body) = _b.Soap(_b.Address(Part, "UCP_Fixing"), "IUCP_Fixing", "UpdateStatus", "<strRSId>3</strRSId><strMode>CANCEL</strMode>");
            // CANCEL clears the status to an empty string instead of P.
            Assert.Contains("SET RS_Status=''", _b.SqlOutput);
        }

        [Fact]
        public void UCP_Fixing_PelroRio_Update_DCF_For_Rule_RunsTheIRSProcedureOnlyForRED()
        {
            // Family "DCF / rate procedures run for their success": PelroRio_Update_DCF_For_Rule USP_Update_DCF_For_Rule_ACCRUAL DB_USP_IRS_Interpolate_Rate_For_Stub_Period
            const string args = "<Note_Master_ID>33</Note_Master_ID><strfixingdate>01-Dec-2026</strfixingdate><StrEvents>COUPON</StrEvents><ShowLookAndFeelScheme>{0}</ShowLookAndFeelScheme>";
            // BLUE is the first look-and-feel scheme tried; the fixing date and the event list are
            // passed along.
            var (status, body) = _b.Soap(_b.Address(Part, "UCP_Fixing"), "IUCP_Fixing", "PelroRio_Update_DCF_For_Rule", string.Format(args, "BLUE"));
            Assert.True(200 == (int)status, body);
            // The operation reports true after running its procedure.
            Assert.Contains("PelroRio_Update_DCF_For_RuleResult>true<", body);
            // Any scheme other than RED runs the plain procedure, which takes the note id as
            // @NoteMasterID.
            Assert.Contains("USP_Update_DCF_For_Rule @NoteMasterID=33", _b.SqlOutput);
            // The IRSQEN variant must not run for BLUE.
            Assert.DoesNotContain("IRSQEN", _b.SqlOutput);

            (status, body) = _b.Soap(_b.Address(Part, "UCP_Fixing"), "IUCP_Fixing", "PelroRio_Update_DCF_For_Rule", string.Format(args, "RED"));
            // RED also reports true.
            Assert.Contains("PelroRio_Update_DCF_For_RuleResult>true<", body);
            // For RED the IRSQEN variant of the procedure is run with the same note id.
            Assert.Contains("USP_Update_DCF_For_Rule_IRSQEN @NoteMasterID=33", _b.SqlOutput);
        }

        [Fact]
        public void UCP_Fixing_Get_Pivotedata_UnionsOneRowPerCheckedFieldWithDatesDefaultingToToday()
        {
            // The result row shape of the union: field name, value, serial number and display
            // name.
            _b.Rows("FCN_T", "Field_name,value,Sr_No,display_name", "Strike,100,3,Strike");
            // The three lists run in parallel: chklist holds the columns, List_name their display
            // names and List_dataType their types, matched by position.
            var (status, body) = _b.Soap(_b.Address(Part, "UCP_Fixing"), "IUCP_Fixing", "Get_Pivotedata",
                "<tablename>FCN_T</tablename><temp_ID>7</temp_ID><srno>3</srno>" + List("chklist", "Strike", "Fix_Date")
                + List("List_name", "Strike", "Fixing date") + List("List_dataType", "NUMBER", "DATE"));

            Assert.True(200 == (int)status, body);
            // The Strike row must reach the reply.
            Assert.Contains(">Strike<", body);
            // The NUMBER field Strike is read with 0 as its default and labelled with its display
            // name, the second list's entry at the same position.
            Assert.Contains("isnull([Strike],'0')) as value ,Sr_No ,'Strike' as display_name", _b.SqlOutput);
            // One SELECT per checked field, joined by UNION into one result.
            Assert.Contains("UNION", _b.SqlOutput);
            // The DATE field Fix_Date defaults to the current date through getdate(), and takes
            // its display name Fixing date from the same position of List_name.
            Assert.Contains("isnull([Fix_Date],getdate())) as value ,Sr_No ,'Fixing date' as display_name", _b.SqlOutput);
        }

        [Fact]
        public void UCP_Fixing_Get_reference_UnionsTheIndexValueOfEachCheckedIndex()
        {
            // The seeded function result gives the index value returned for each checked index.
            _b.Rows("Index_Value", "IndexValue", "3.125");
            // Two indices are checked for note 34 on one date.
            var (status, body) = _b.Soap(_b.Address(Part, "UCP_Fixing"), "IUCP_Fixing", "Get_reference",
                "<note_ID>34</note_ID><strdate>01-Dec-2026</strdate>" + List("chklist", "EURIBOR3M", "SOFR"));

            Assert.True(200 == (int)status, body);
            // The value 3.125 must appear in the reply.
            Assert.Contains(">3.125<", body);
            // Each checked index becomes a call of the Index_Value function with the note, date
            // and index code quoted in that order.
            Assert.Contains(".dbo.Index_Value('34','01-Dec-2026','EURIBOR3M')", _b.SqlOutput);
            // The second index gets its own call with the same note and date, so the result has
            // one part per checked index.
            Assert.Contains(".dbo.Index_Value('34','01-Dec-2026','SOFR')", _b.SqlOutput);
        }

        [Fact]
        public void UCP_Holdings_Get_AssetCodeNoteMaster_ReadsTheNotesAsset()
        {
            // The asset code is read from the note row and returned as given.
            _b.Rows("note_Master", "asset", "VOD LN");
            var (status, body) = _b.Soap(_b.Address(Part, "UCP_Holdings"), "IUCP_Holdings", "Get_AssetCodeNoteMaster", "<noteMasterID>35</noteMasterID>");

            Assert.True(200 == (int)status, body);
            Assert.Contains(">VOD LN<", body);
            // The note id is bound as @NMid, a name that differs from the request element.
            Assert.Contains("@NMid=35", _b.SqlOutput);
        }

        [Fact]
        public void UCP_Holiday_GetHolidayRecords_And_Delete_HolidaysDetail()
        {
            // One holiday row with ID 12 in EUR, the currency the request filters on.
            _b.Rows("HolidayCalendar", "ID,HolidayCurrency,HolidayDate,HolidayName,HolidayType", "12,EUR,01-Jan-2027,New Year,Bank");
            // The parameter element keeps its name strCurremcy exactly as written in the contract.
            var (status, body) = _b.Soap(_b.Address(Part, "UCP_Holiday"), "IUCP_Holiday", "GetHolidayRecords", "<strCurremcy>EUR</strCurremcy>");
            Assert.True(200 == (int)status, body);
            Assert.Contains(">New Year<", body);
            // The currency is bound as @Currency.
            Assert.Contains("@Currency=EUR", _b.SqlOutput);

            // Delete needs only the ID of each list item.
            const string h = "<a:HolidaysList><a:ID>{0}</a:ID></a:HolidaysList>";
            (status, body) = _b.Soap(_b.Address(Part, "UCP_Holiday"), "IUCP_Holiday", "Delete_HolidaysDetail",
                "<struct_Holiday xmlns:a=\"http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.UCP_Holiday\">" + string.Format(h, "12") + string.Format(h, "13") + "</struct_Holiday>");
            Assert.True(200 == (int)status, body);
            // The delete reports true.
            Assert.Contains("Delete_HolidaysDetailResult>true<", body);
            // Each item is deleted by its own statement keyed on its positional parameter; this is
            // the second item's.
            Assert.Contains("Where id = @ID1", _b.SqlOutput);
            // ID 12 binds as @ID0 and ID 13 as @ID1, so positions follow the order of the list.
            Assert.Contains("@ID0=12 @ID1=13", _b.SqlOutput);
        }

        [Fact]
        public void UCP_Index_DB_GetIndex_ReadsTheNotesIndices()
        {
            // Family "index reads": DB_GetIndex DB_get_DateHistory
            _b.Rows("UCP_GetIndex_Details", "IM_Index_Code,IM_Default_Fixing", "EURIBOR3M,3.1");
            // The indices of note 36 come from a procedure and include the index code with its
            // default fixing.
            var (status, body) = _b.Soap(_b.Address(Part, "UCP_Index"), "IUCP_Index", "DB_GetIndex", "<noteMasterId>36</noteMasterId>");

            Assert.True(200 == (int)status, body);
            Assert.Contains(">EURIBOR3M<", body);
            // The note id is bound as @noteMasterId.
            Assert.Contains("@noteMasterId=36", _b.SqlOutput);
        }

        [Fact]
        public void UCP_Index_DB_Update_DefaultRate_WritesTheIndexsDefaultFixing()
        {
            // Family "index writes by SQL": DB_Update_DefaultRate DB_Delete_Index_History_Details
            _b.Rows("Index_Master", "IM_ID,IM_Default_Fixing", "21,3.75");
            var (status, body) = _b.Soap(_b.Address(Part, "UCP_Index"), "IUCP_Index", "DB_Update_DefaultRate", "<IM_ID>21</IM_ID><fixRate>3.9</fixRate>");

            Assert.True(200 == (int)status, body);
            // The update reports true.
            Assert.Contains("DB_Update_DefaultRateResult>true<", body);
            // The new rate is bound as @fixRate, not quoted into the statement.
            Assert.Contains("set IM_Default_Fixing = @fixRate", _b.SqlOutput);
            // Parameters are bound in the order @fixRate then @IM_ID.
            Assert.Contains("@fixRate=3.9 @IM_ID=21", _b.SqlOutput);
        }

        [Fact]
        public void UCP_Index_DB_Save_Index_History_Details_SendsTheRowsAsOneTableOrFalseForNone()
        {
            // One history row for index 21 with an id and a fixing date, then the user id.
            var (status, body) = _b.Soap(_b.Address(Part, "UCP_Index"), "IUCP_Index", "DB_Save_Index_History_Details",
                "<I_objIndexHistory xmlns:a=\"http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.UCP_Index\"><a:DC_UCP_IndexHistory><a:ID>1</a:ID><a:IM_ID>21</a:IM_ID><a:FixingDate>01-Dec-2026</a:FixingDate></a:DC_UCP_IndexHistory></I_objIndexHistory><UserID>jdoe</UserID>");
            Assert.True(200 == (int)status, body);
            // Rows present give true.
            Assert.Contains("DB_Save_Index_History_DetailsResult>true<", body);
            // All rows go to the UCP_Save_Index_History procedure together.
            Assert.Contains("UCP_Save_Index_History", _b.SqlOutput);

            (status, body) = _b.Soap(_b.Address(Part, "UCP_Index"), "IUCP_Index", "DB_Save_Index_History_Details", "<UserID>jdoe</UserID>");
            // With no history list at all the result is false and no save is attempted.
            Assert.Contains("DB_Save_Index_History_DetailsResult>false<", body);
        }

        [Fact]
        public void UCP_NoteMTMPrice_InsertMTMPriceDetails_UpdatesTheDaysRowElseInserts()
        {
            // One price row for note 22 with bid, ask, dealer and price date.
            const string req = "<MTM_Insert xmlns:a=\"http://schemas.datacontract.org/2004/07/PelroRio.DataContract.UCP_NoteMTMPrice\"><a:MTM_Price_Insert_Data><a:NMPH_Note_Master_Id>22</a:NMPH_Note_Master_Id>"
                + "<a:Bid_Price>99.2</a:Bid_Price><a:Ask_Price>99.7</a:Ask_Price><a:Updated_By>jdoe</a:Updated_By><a:NMPH_Price_Date>2026-02-27</a:NMPH_Price_Date></a:MTM_Price_Insert_Data></MTM_Insert>";
            // A row for note 22 already exists, so the call must update it.
            _b.Rows("Note_MTM_Price_History", "NMPH_ID,NMPH_Note_Master_Id", "9,22");
            var (status, body) = _b.Soap(_b.Address(Part, "UCP_NoteMTMPrice"), "IUCP_NoteMTMPrice", "InsertMTMPriceDetails", req);
            Assert.True(200 == (int)status, body);
            // The update reports true.
            Assert.Contains("InsertMTMPriceDetailsResult>true<", body);
            // The existing row is found by note id and by the calendar day of the price date,
            // converted to DATE on both sides so that times of day are ignored.
            Assert.Contains("where NMPH_Note_Master_Id =@NMID AND CONVERT(DATE,NMPH_Price_Date)=CONVERT(DATE,@Price_Date)", _b.SqlOutput);

            // Emptying the history table makes the same request insert.
            _b.Rows("Note_MTM_Price_History", "NMPH_ID,NMPH_Note_Master_Id");
            (status, body) = _b.Soap(_b.Address(Part, "UCP_NoteMTMPrice"), "IUCP_NoteMTMPrice", "InsertMTMPriceDetails", req);
            // Only the presence of the result element is checked here, not its value.
            Assert.Contains("InsertMTMPriceDetailsResult>", body);
            // The insert stamps the current time through GETDATE(); bid, ask, dealer, price date
            // and note id are bound in that order.
            Assert.Contains("@NMID,GETDATE() ) @Bid_price=99.2 @Ask_price=99.7 @dealer=jdoe @Price_Date=2026-02-27 @NMID=22", _b.SqlOutput);
        }

        [Fact]
        public void UCP_NoteMTMPrice_UpdateMTMPriceDetails_WritesBidAndAskOfTheRow()
        {
            // Row 9 holds an older bid price, which the update replaces.
            _b.Rows("Note_MTM_Price_History", "nmph_id,NMPH_Bid_Price", "9,99.1");
            var (status, body) = _b.Soap(_b.Address(Part, "UCP_NoteMTMPrice"), "IUCP_NoteMTMPrice", "UpdateMTMPriceDetails",
                "<MTM_Edit xmlns:a=\"http://schemas.datacontract.org/2004/07/PelroRio.DataContract.UCP_NoteMTMPrice\"><a:NMPH_ID>9</a:NMPH_ID><a:Bid_Price>99.3</a:Bid_Price><a:Ask_Price>99.8</a:Ask_Price><a:Updated_By>jdoe</a:Updated_By></MTM_Edit>");

            Assert.True(200 == (int)status, body);
            // The update reports true.
            Assert.Contains("UpdateMTMPriceDetailsResult>true<", body);
            // The new bid and ask, the dealer and the row id are bound in that order, with the id
            // as @nmphid.
            Assert.Contains("@Bid_price=99.3 @Ask_price=99.8 @dealer=jdoe @nmphid=9", _b.SqlOutput);
        }

        [Fact]
        public void UCP_Fund_Valuation_getGridFundValuation_ReadsTheSectorsAndNullForNone()
        {
            // Family "fund valuation reads": getGridFundValuation getFundValuationGraphDetails
            _b.Rows("note_deals", "Fund,Sector,Share,Percentage,Ccy,Investment,Allocation", "UT1,Tech,VOD LN,25,EUR,200000,50000");
            // One customer row with fund, sector, share, percentage, currency, investment and
            // allocation.
            var (status, body) = _b.Soap(_b.Address(Part, "UCP_Fund_Valuation"), "IUCP_Fund_Valuation", "getGridFundValuation", "<custId>C9</custId>");
            Assert.True(200 == (int)status, body);
            Assert.Contains(">UT1<", body);
            // The customer id is bound as @custId.
            Assert.Contains("@custId=C9", _b.SqlOutput);

            // A header with no values empties the table for the next call.
            _b.Rows("note_deals", "Fund,Sector");
            (status, body) = _b.Soap(_b.Address(Part, "UCP_Fund_Valuation"), "IUCP_Fund_Valuation", "getGridFundValuation", "<custId>C9</custId>");
            Assert.True(200 == (int)status, body);
            // With no rows the reply is nil rather than an empty list.
            Assert.Contains("i:nil=\"true\"", body);
        }

        [Fact]
        public void UCP_ResetDates_Schedule_GetTranchName_ReadsTheNoteAndNullForNone()
        {
            // Family "tranche reads": GetTranchName GetTranchData
            _b.Rows("Note_master", "Tranche_Name,ProductCode", "Tranche A,AC1");
            // The tranche name and product code come from the note row.
            var (status, body) = _b.Soap(_b.Address(Part, "UCP_ResetDates_Schedule"), "IUCP_ResetDates_Schedule", "GetTranchName", "<iNoteMasterID>37</iNoteMasterID>");
            Assert.True(200 == (int)status, body);
            Assert.Contains(">Tranche A<", body);
            // The note id is placed unquoted after a space-separated equals sign.
            Assert.Contains("where note_master_id =37", _b.SqlOutput);

            // Emptying the table drives the nil branch.
            _b.Rows("Note_master", "Tranche_Name,ProductCode");
            (status, body) = _b.Soap(_b.Address(Part, "UCP_ResetDates_Schedule"), "IUCP_ResetDates_Schedule", "GetTranchName", "<iNoteMasterID>37</iNoteMasterID>");
            // No row gives a nil reply.
            Assert.Contains("i:nil=\"true\"", body);
        }

        [Fact]
        public void UCP_Package_Schedule_GetSavedPackagedSchedule_ReadsTheNotesPackageRules()
        {
            // Family "package schedule reads": GetSavedPackagedSchedule GetExtendedPackageScheduleData
            _b.Rows("Rule_Schedule", "RM_Description,Rule_Id,RS_ID", "Coupon,4,12");
            // The package schedule CSV name PKG_CPN selects the frequency source.
            var (status, body) = _b.Soap(_b.Address(Part, "UCP_Package_Schedule"), "IUCP_Package_Schedule", "GetSavedPackagedSchedule", "<noteMasterId>40</noteMasterId><PackegedScheduleCSVName>PKG_CPN</PackegedScheduleCSVName>");

            Assert.True(200 == (int)status, body);
            Assert.Contains(">Coupon<", body);
            // The note id is quoted into an AND clause on RM_Note_Master_ID.
            Assert.Contains("AND RM_Note_Master_ID='40'", _b.SqlOutput);
            // The CSV name is quoted inside an IN list on RM_Frequency_Source.
            Assert.Contains("RM_Frequency_Source in('PKG_CPN')", _b.SqlOutput);
        }

        [Fact]
        public void UCP_Package_Schedule_DB_Addschedule_And_DB_Deleteschedule_DeactivateThenReactivateTheEnd()
        {
            // Schedule 12 is active before the calls.
            _b.Rows("Rule_Schedule", "RS_Id,RS_Active_YN", "12,Y");
            // The request gives the period start, the period end and the date that becomes the
            // end's pre-date.
            var (status, body) = _b.Soap(_b.Address(Part, "UCP_Package_Schedule"), "IUCP_Package_Schedule", "DB_Addschedule",
                "<notemaster>40</notemaster><PackegedScheduleCSVName>PKG_CPN</PackegedScheduleCSVName><stratdate>01-Jan-2027</stratdate><enddate>31-Mar-2027</enddate><fixdate>29-Mar-2027</fixdate>");
            Assert.True(200 == (int)status, body);
            // Adding reports true.
            Assert.Contains("DB_AddscheduleResult>true<", body);
            // Schedule rows strictly inside the period are selected by moving the start one day
            // forward and the end one day back, so both end dates are excluded.
            Assert.Contains("between dateadd(dd,1,'01-Jan-2027') and dateadd(dd,-1,'31-Mar-2027')", _b.SqlOutput);
            // The row on the end date gets the given pre-date and is set active again.
            Assert.Contains("SET RS_Schedule_PreDate = '29-Mar-2027' , RS_Active_YN = 'Y'", _b.SqlOutput);
            // That row is picked by its schedule date equal to the period end.
            Assert.Contains("and RS_Schedule_Date = '31-Mar-2027'", _b.SqlOutput);

            (status, body) = _b.Soap(_b.Address(Part, "UCP_Package_Schedule"), "IUCP_Package_Schedule", "DB_Deleteschedule", "<strRsId>12</strRsId>");
            // Deleting reports true.
            Assert.Contains("DB_DeletescheduleResult>true<", body);
            // The schedule id is quoted into the delete filter.
            Assert.Contains("where RS_Id = '12'", _b.SqlOutput);
        }

        [Fact]
        public void UCP_Package_Schedule_DB_UpdateSettlementDatePackagedSchedule_SendsTheRulesAndTheScheduleXml()
        {
            // Template 7 has two rules, 5 and 9, with sequence numbers 1 and 2.
            _b.Rows("Rule_Master", "RM_ID,RM_Template_ID,RM_Seq_No", "5,7,1", "9,7,2");
            // Only rule 5 is sent in the package schedule, with its period dates, settlement date
            // and business-day count.
            var (status, body) = _b.Soap(_b.Address(Part, "UCP_Package_Schedule"), "IUCP_Package_Schedule", "DB_UpdateSettlementDatePackagedSchedule",
                "<PackageSchedule xmlns:a=\"http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Package_Schedule\"><a:UpdatePackageSchedule><a:Rule_Id>5</a:Rule_Id><a:Rule_Description>Coupon</a:Rule_Description><a:Period>1</a:Period>"
                + "<a:Period_Start_Date>2027-01-01T00:00:00</a:Period_Start_Date><a:Period_End_Date>2027-03-31T00:00:00</a:Period_End_Date><a:Settlement_Date>2027-04-02T00:00:00</a:Settlement_Date><a:No_of_Bussiness_Days>63</a:No_of_Bussiness_Days></a:UpdatePackageSchedule></PackageSchedule>"
                + "<sNoteMasterID>40</sNoteMasterID><PackegedScheduleCSVName>PKG_CPN</PackegedScheduleCSVName>");

            Assert.True(200 == (int)status, body);
            // The update reports true.
            Assert.Contains("DB_UpdateSettlementDatePackagedScheduleResult>true<", body);
            // Both rule ids of the template are sent joined by a comma, 5 then 9, even though the
            // request carries rule 5 only.
            Assert.Contains("@RuleId=5,9", _b.SqlOutput);
            // The schedule is sent as XML with one PS element per row under ROOT, carrying the
            // rule id and description as attributes.
            Assert.Contains("<ROOT><PS RuleID=\"5\" RuleDescription=\"Coupon\" PSD=", _b.SqlOutput);
        }

        [Fact]
        public void UCP_Package_Schedule_DB_UpdateSettlementDatePackagedSchedule_EscapesTheDescriptionInTheXml()
        {
            // A single rule 5 for template 7 is enough for the escaping check.
            _b.Rows("Rule_Master", "RM_ID,RM_Template_ID,RM_Seq_No", "5,7,1");
            // The description contains an ampersand, sent escaped in the request.
            var (status, body) = _b.Soap(_b.Address(Part, "UCP_Package_Schedule"), "IUCP_Package_Schedule", "DB_UpdateSettlementDatePackagedSchedule",
                "<PackageSchedule xmlns:a=\"http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Package_Schedule\"><a:UpdatePackageSchedule><a:Rule_Id>5</a:Rule_Id><a:Rule_Description>Coupon &amp; Fee</a:Rule_Description><a:Period>1</a:Period>"
                + "<a:Period_Start_Date>2027-01-01T00:00:00</a:Period_Start_Date><a:Period_End_Date>2027-03-31T00:00:00</a:Period_End_Date><a:Settlement_Date>2027-04-02T00:00:00</a:Settlement_Date><a:No_of_Bussiness_Days>63</a:No_of_Bussiness_Days></a:UpdatePackageSchedule></PackageSchedule>"
                + "<sNoteMasterID>40</sNoteMasterID><PackegedScheduleCSVName>PKG_CPN</PackegedScheduleCSVName>");

            Assert.True(200 == (int)status, body);
            // The description is escaped again when it is written into the attribute, so the XML
            // passed to SQL stays well-formed.
            Assert.Contains("RuleDescription=\"Coupon &amp; Fee\"", _b.SqlOutput);
        }

        [Fact]
        public void UCP_PayoffSimulationBasket_GetRecords_ReadsTheWhatIfPaths()
        {
            // Family "what-if path procedure": GetRecords
            _b.Rows("USP_GetRecords_Whatif", "OutputSummary,Id,Asset,SimulationDay", ",1,VOD LN,5");
            var (status, body) = _b.Soap(_b.Address(Part, "UCP_PayoffSimulationBasket"), "IUCP_PayoffSimulationBasket", "GetRecords", "<strNoteMasterId>41</strNoteMasterId><sScenarioNo>2</sScenarioNo><UserID>jdoe</UserID>");

            Assert.True(200 == (int)status, body);
            // The asset of the row must come back.
            Assert.Contains(">VOD LN<", body);
            // The note, scenario number and user are bound in that order, the scenario as
            // @ScenarioNumber.
            Assert.Contains("@NoteMasterID=41 @ScenarioNumber=2 @UserID=jdoe", _b.SqlOutput);
        }

        [Fact]
        public void UCP_PayoffSimulationBasket_GetNoteMastersForBackDate_ReadsTheNotesOfTheShare()
        {
            // Family "payoff row reads": GetNoteMastersForBackDate GetNoteMastersForCurrentDate GetRecords_Low GetRecords_High GetProductInfoByShareName GetWhatIfCSVFromTemplateCode
            _b.Rows("Note_Master", "Note_Master_Id,Asset", "42,VOD LN");
            // The request gives the share count, a partial share name and a date range.
            var (status, body) = _b.Soap(_b.Address(Part, "UCP_PayoffSimulationBasket"), "IUCP_PayoffSimulationBasket", "GetNoteMastersForBackDate",
                "<noOfShares>1</noOfShares><shareName>VOD</shareName><startDate>01-Jan-2026</startDate><endDate>31-Dec-2026</endDate>");

            Assert.True(200 == (int)status, body);
            Assert.Contains(">VOD LN<", body);
            // The trade-date range is quoted into a BETWEEN clause, with two spaces before AND.
            Assert.Contains("and trade_date BETWEEN '01-Jan-2026'  AND '31-Dec-2026'", _b.SqlOutput);
        }

        [Fact]
        public void UCP_PayoffSimulationBasket_GetWhatIfCurrency_ReadsTheNotesCurrency()
        {
            // Family "payoff single values": GetWhatIfCurrency UsedForDocgen GetAbsKO GetScenarion_Data GetKIKOValues
            _b.Rows("Note_Master", "Currency", "EUR");
            var (status, body) = _b.Soap(_b.Address(Part, "UCP_PayoffSimulationBasket"), "IUCP_PayoffSimulationBasket", "GetWhatIfCurrency", "<sNoteMasterID>43</sNoteMasterID>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("GetWhatIfCurrencyResult>EUR<", body);
            // The note id is quoted after a space before the equals sign.
            Assert.Contains("where Note_Master_ID ='43'", _b.SqlOutput);
        }

        [Fact]
        public void UCP_PayoffSimulationBasket_GetNoteMastersForCurrentDate_PayoffWhatIf_MatchesFxOnTheCodeElseEachShare()
        {
            // The format's only placeholder is the asset type; the share list holds two
            // comma-separated shares and a tenor of 365.
            const string args = "<noOfShares>2</noOfShares><shareName>VOD LN,BP LN</shareName><tradeDate>01-Dec-2026</tradeDate><tenor>365</tenor><AssetType>{0}</AssetType>";
            _b.Rows("Note_Master", "Note_Master_Id,Asset", "44,VOD LN,BP LN");
            var (status, body) = _b.Soap(_b.Address(Part, "UCP_PayoffSimulationBasket"), "IUCP_PayoffSimulationBasket", "GetNoteMastersForCurrentDate_PayoffWhatIf", string.Format(args, "EQ"));
            Assert.True(200 == (int)status, body);
            // Note 44 must be returned for the EQ search.
            Assert.Contains(">44<", body);
            // For EQ each share becomes its own LIKE condition on asset, followed by the tenor
            // filter.
            Assert.Contains("AND asset like '%VOD LN%' AND asset like '%BP LN%'AND tenor = 365", _b.SqlOutput);

            (status, body) = _b.Soap(_b.Address(Part, "UCP_PayoffSimulationBasket"), "IUCP_PayoffSimulationBasket", "GetNoteMastersForCurrentDate_PayoffWhatIf", string.Format(args, "FX"));
            Assert.True(200 == (int)status, body);
            // For FX the whole comma-separated list is matched as one LIKE on NM_SN_Code_All.
            Assert.Contains("AND NM_SN_Code_All like '%VOD LN,BP LN%'", _b.SqlOutput);
        }

        [Fact]
        public void UCP_PayoffSimulationBasket_GetRecordsBacktesting_FiltersOnTheAssetUnlessABasket()
        {
            // The format's only placeholder is the share name; the template and date stay fixed.
            const string req = "<objRecord xmlns:a=\"http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.UCP_PayoffSimulationBasket\"><a:strTemplateName>FCN</a:strTemplateName><a:strShareName>{0}</a:strShareName><a:strDate>01-Dec-2026</a:strDate></objRecord>";
            // One back-testing path row for a single asset, with empty summary and date columns.
            _b.Rows("BackTesting_Spot_Paths", "OutputSummary,Date,Id,Asset", ",,1,VOD LN");
            var (status, body) = _b.Soap(_b.Address(Part, "UCP_PayoffSimulationBasket"), "IUCP_PayoffSimulationBasket", "GetRecordsBacktesting", string.Format(req, "VOD LN"));
            Assert.True(200 == (int)status, body);
            Assert.Contains(">VOD LN<", body);
            // A single share adds a quoted Asset filter.
            Assert.Contains("and Asset='VOD LN'", _b.SqlOutput);

            (status, body) = _b.Soap(_b.Address(Part, "UCP_PayoffSimulationBasket"), "IUCP_PayoffSimulationBasket", "GetRecordsBacktesting", string.Format(req, "VOD LN;BP LN"));
            Assert.True(200 == (int)status, body);
            // A semicolon-separated basket must not add an Asset filter with the whole list as its
            // value.
            Assert.DoesNotContain("and Asset='VOD LN;BP LN'", _b.SqlOutput);
        }

        [Fact]
        public void UCP_PayoffSimulationBasket_InsertFreehandCurve_Scenario_WritesTheNextScenarioColumn()
        {
            // Rows 7 and 8 have an empty Scenario3 column.
            _b.Rows("Simulated_Spot_Paths", "Id,Scenario3", "7,", "8,");
            // strScenarioCount is 2, and the strike and id arrays are paired by position: 101.5
            // goes with id 7, 99 with id 8.
            var (status, body) = _b.Soap(_b.Address(Part, "UCP_PayoffSimulationBasket"), "IUCP_PayoffSimulationBasket", "InsertFreehandCurve_Scenario",
                "<objFreeHandCurve xmlns:a=\"http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.UCP_PayoffSimulationBasket\" " + Arr + "><a:strScenarioCount>2</a:strScenarioCount>"
                + "<a:arrStrike><c:string>101.5</c:string><c:string>99</c:string></a:arrStrike><a:strId><c:string>7</c:string><c:string>8</c:string></a:strId></objFreeHandCurve>");

            Assert.True(200 == (int)status, body);
            // Writing reports true.
            Assert.Contains("InsertFreehandCurve_ScenarioResult>true<", body);
            // A scenario count of 2 writes the next column, Scenario3, with the first strike
            // quoted.
            Assert.Contains("Set Scenario3 ='101.5'", _b.SqlOutput);
            // The second strike is written to the same column.
            Assert.Contains("Set Scenario3 ='99'", _b.SqlOutput);
            // The second update is keyed on id 8, matching the second strike.
            Assert.Contains("Where Id ='8'", _b.SqlOutput);
        }

        [Fact]
        public void UCP_PayoffSimulationBasket_InsertForDocgen_AppendsOrRemovesTheScenario()
        {
            _b.Rows("Note_Master", "Note_Master_Id,misc5", "45,1,");
            // bFlag true with scenario 3 on note 45.
            var (status, body) = _b.Soap(_b.Address(Part, "UCP_PayoffSimulationBasket"), "IUCP_PayoffSimulationBasket", "InsertForDocgen", "<strScenarionNo>3</strScenarionNo><strNoteMasterID>45</strNoteMasterID><bFlag>true</bFlag>");
            Assert.True(200 == (int)status, body);
            // The update reports true.
            Assert.Contains("InsertForDocgenResult>true<", body);
            // True appends the scenario number followed by a comma to misc5.
            Assert.Contains("Set misc5= Misc5 +'3' + ','", _b.SqlOutput);

            (status, body) = _b.Soap(_b.Address(Part, "UCP_PayoffSimulationBasket"), "IUCP_PayoffSimulationBasket", "InsertForDocgen", "<strScenarionNo>3</strScenarionNo><strNoteMasterID>45</strNoteMasterID><bFlag>false</bFlag>");
            // False removes the scenario number with its trailing comma from misc5.
            Assert.Contains("Set misc5  = REPLACE(misc5,'3,', '')", _b.SqlOutput);
        }

        [Fact]
        public void UCP_PayoffSimulationBasket_GetShareNameListBackTest_ReadsTheNoteOrTheScenariosAsset()
        {
            // blflag chooses the source of the share list; scenario 2 and note 46 are fixed, and
            // strShareList is sent empty.
            const string req = "<objShareName xmlns:a=\"http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.UCP_PayoffSimulationBasket\"><a:strScenarionNo>2</a:strScenarionNo><a:strNoteMasterID>46</a:strNoteMasterID><a:strShareList></a:strShareList><a:blflag>{0}</a:blflag></objShareName>";
            // The note holds a semicolon-separated basket.
            _b.Rows("note_Master", "NM_Sn_Code_All", "VOD LN;BP LN");
            // The back-testing path holds a different asset, so the result shows which source was
            // read.
            _b.Rows("BackTesting_Spot_Paths", "Asset", "RIO LN");
            var (status, body) = _b.Soap(_b.Address(Part, "UCP_PayoffSimulationBasket"), "IUCP_PayoffSimulationBasket", "GetShareNameListBackTest", string.Format(req, "true"));
            Assert.True(200 == (int)status, body);
            // With the flag true the note's basket is returned.
            Assert.Contains("GetShareNameListBackTestResult>VOD LN;BP LN<", body);

            (status, body) = _b.Soap(_b.Address(Part, "UCP_PayoffSimulationBasket"), "IUCP_PayoffSimulationBasket", "GetShareNameListBackTest", string.Format(req, "false"));
            // With the flag false the back-testing asset is returned.
            Assert.Contains("GetShareNameListBackTestResult>RIO LN<", body);
            // That read filters on the scenario number as a quoted literal.
            Assert.Contains("and Scenario_No='2'", _b.SqlOutput);
        }

        [Fact]
        public void UCP_Rider_SaveRiderDetails_SendsTheRowsAsATableToTheProcedure()
        {
            // Family "table-valued saves through a procedure": SaveRiderDetails DB_SaveViewSchedule UpdateRUHRecord DB_Update_Subscription
            var (status, body) = _b.Soap(_b.Address(Part, "UCP_Rider"), "IUCP_Rider", "SaveRiderDetails",
                "<oRiderDetails xmlns:a=\"http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.UCP_Rider\"/><iNoteMasterId>47</iNoteMasterId><sUserId>jdoe</sUserId>");

            // Even an empty rider list is sent on to the procedure, and the result is true.
            Assert.True(200 == (int)status, body);
            Assert.Contains("SaveRiderDetailsResult>true<", body);
            // The rows go to the UCP_InsertriderDetails procedure.
            Assert.Contains("UCP_InsertriderDetails", _b.SqlOutput);
            // The note id is bound as @NoteMasterID beside the table of rows.
            Assert.Contains("@NoteMasterID=47", _b.SqlOutput);
        }

        [Fact]
        public void UCP_Subscription_DB_GetRMClassByNoteMasterID_ReadsTheNotesRMClasses()
        {
            // Family "subscription lookups": DB_GetRMClassByNoteMasterID DB_Get_RM_Group_From_Login DB_GetAssetClass_Details Db_Get_Issuer_Master_Details DB_GetRMClass DB_GetCustomerSegmentByNoteMasterID GetDefaultSubscriptionParam GetProductRisk GetCustomerTradability
            _b.Rows("RM_Class_Master", "RCM_Name,RCM_ID", "Private Banking,3");
            // The RM classes of note 48 come back by name and id.
            var (status, body) = _b.Soap(_b.Address(Part, "UCP_Subscription"), "IUCP_Subscription", "DB_GetRMClassByNoteMasterID", "<noteMasterID>48</noteMasterID>");

            Assert.True(200 == (int)status, body);
            Assert.Contains(">Private Banking<", body);
            // The note id is bound as @NoteMasterID.
            Assert.Contains("@NoteMasterID=48", _b.SqlOutput);
        }

        [Fact]
        public void UCP_Subscription_DB_GET_Dealers_Book_Name_BindsEachDealerAndTheEntityOnlyWithoutCrossMapping()
        {
            // One book row for the dealers; only its name is checked.
            _b.Rows("DealerDetails", "BookName,BookId", "EQ_BOOK,11");
            // Two dealers sent as one comma-separated parameter with cross-entity mapping N.
            var (status, body) = _b.Soap(_b.Address(Part, "UCP_Subscription"), "IUCP_Subscription", "DB_GET_Dealers_Book_Name", "<DealerID>D1,D2</DealerID><EntityId>1</EntityId><strAllowCrossEntityLRMapping>N</strAllowCrossEntityLRMapping>");
            Assert.True(200 == (int)status, body);
            Assert.Contains(">EQ_BOOK<", body);
            // Each dealer gets its own positional parameter inside the IN list.
            Assert.Contains("DealerName in( @DealerID0,@DealerID1)", _b.SqlOutput);
            // Without cross-entity mapping the dealer's entity must equal the requested entity.
            Assert.Contains("AND  Dealer_Entity_Id= @EntityId", _b.SqlOutput);

            (status, body) = _b.Soap(_b.Address(Part, "UCP_Subscription"), "IUCP_Subscription", "DB_GET_Dealers_Book_Name", "<DealerID>D3</DealerID><EntityId>1</EntityId><strAllowCrossEntityLRMapping>Y</strAllowCrossEntityLRMapping>");
            Assert.True(200 == (int)status, body);
            // With Y the entity id is not bound right after the dealer, so no entity filter is
            // applied.
            Assert.DoesNotContain("@DealerID0=D3 @EntityId", _b.SqlOutput);
        }

        [Fact]
        public void UCP_Subscription_DB_Get_Subscription_Parameter_Details_ReadsTemplateDefaultsForQueueModesElseTheNote()
        {
            // Template defaults hold 10000 as the minimum investment.
            _b.Rows("Note_Template_Default", "Minimum_Investment_Amount", "10000");
            // The note holds its own minimum investment of 25000, so the reply shows which source
            // was read.
            _b.Rows("Note_Master", "Minimum_Investment_Amount", "25000");
            // UCPQEN is the first mode tried.
            var (status, body) = _b.Soap(_b.Address(Part, "UCP_Subscription"), "IUCP_Subscription", "DB_Get_Subscription_Parameter_Details", "<Note_Master_Id>49</Note_Master_Id><TemplateId>7</TemplateId><Mode>UCPQEN</Mode>");
            Assert.True(200 == (int)status, body);
            // For UCPQEN the template default 10000 is returned.
            Assert.Contains(">10000<", body);
            // That read is keyed on @TemplateId.
            Assert.Contains("@TemplateId=7", _b.SqlOutput);

            (status, body) = _b.Soap(_b.Address(Part, "UCP_Subscription"), "IUCP_Subscription", "DB_Get_Subscription_Parameter_Details", "<Note_Master_Id>49</Note_Master_Id><TemplateId>7</TemplateId><Mode>UCPVIEW</Mode>");
            // UCPVIEW reads the note's own 25000.
            Assert.Contains(">25000<", body);
            // That read is keyed on @Note_Master_Id.
            Assert.Contains("@Note_Master_Id=49", _b.SqlOutput);

            // Emptying the note table makes the note read find no row.
            _b.Rows("Note_Master", "Minimum_Investment_Amount");
            (status, body) = _b.Soap(_b.Address(Part, "UCP_Subscription"), "IUCP_Subscription", "DB_Get_Subscription_Parameter_Details", "<Note_Master_Id>49</Note_Master_Id><TemplateId>7</TemplateId><Mode>UCPVIEW</Mode>");
            // No note row gives a nil reply.
            Assert.Contains("i:nil=\"true\"", body);
        }

        [Fact]
        public void UCP_Subscription_DB_GetCustomerSegment_ReadsTheUsersCounterpartiesOnlyInModeR()
        {
            // The login is sent padded, and the mode is the format's only placeholder.
            const string req = "<oReq xmlns:a=\"http://schemas.datacontract.org/2004/07/Pelrorio.DataContract.UCP_Subscription\"><a:appUser> jdoe </a:appUser><a:g_strLRCMode>{0}</a:g_strLRCMode></oReq>";
            // One active counterparty in the Retail segment.
            _b.Rows("Counterparty_Master", "CM_ID,CM_Code,CM_Name,CM_Behaviour,CM_Active_YN", "4,RETAIL,Retail,N,Y");
            var (status, body) = _b.Soap(_b.Address(Part, "UCP_Subscription"), "IUCP_Subscription", "DB_GetCustomerSegment", string.Format(req, "C"));
            Assert.True(200 == (int)status, body);
            // Mode C returns the segment without filtering by user.
            Assert.Contains(">Retail<", body);
            // No user parameter is bound in mode C.
            Assert.DoesNotContain("@appUser", _b.SqlOutput);

            (status, body) = _b.Soap(_b.Address(Part, "UCP_Subscription"), "IUCP_Subscription", "DB_GetCustomerSegment", string.Format(req, " r "));
            Assert.True(200 == (int)status, body);
            // After trimming and ignoring case the mode counts as R, so the segments are limited
            // to those mapped to the login.
            Assert.Contains("Where LCM_Login_ID = @appUser", _b.SqlOutput);
            // The padded login is trimmed before it is bound.
            Assert.Contains("@appUser=jdoe", _b.SqlOutput);
        }

        [Fact]
        public void UCP_Subscription_DB_UpdateRMMapping_And_DB_UpdateCustomerSegment_ReplaceTheNotesMappings()
        {
            // Note 50 has an active mapping that the update must deactivate first.
            _b.Rows("Product_RMClass_Mapping", "PRM_Note_Master_ID,PRM_Active_YN", "50,Y");
            // Two class names separated by a tilde.
            var (status, body) = _b.Soap(_b.Address(Part, "UCP_Subscription"), "IUCP_Subscription", "DB_UpdateRMMapping", "<NoteMasterID>50</NoteMasterID><RMName>Private~Retail</RMName>");
            Assert.True(200 == (int)status, body);
            // The update reports true.
            Assert.Contains("DB_UpdateRMMappingResult>true<", body);
            // Existing mappings of the note are set inactive before the new ones are written.
            Assert.Contains("Set PRM_Active_YN='N'  where PRM_Note_Master_ID='50'", _b.SqlOutput);
            // Each name is inserted with its id looked up by name and an active flag Y; this is
            // the first.
            Assert.Contains("where RCM_Name='Private'),'Y')", _b.SqlOutput);
            // The second name gets its own insert with the same lookup.
            Assert.Contains("where RCM_Name='Retail'),'Y')", _b.SqlOutput);

            (status, body) = _b.Soap(_b.Address(Part, "UCP_Subscription"), "IUCP_Subscription", "DB_UpdateCustomerSegment", "<NoteMasterID>50</NoteMasterID><RMName>Retail</RMName>");
            Assert.True(200 == (int)status, body);
            // Its existing mappings are deactivated in the same way, under PTM columns.
            Assert.Contains("Set PTM_Active_YN='N'  where PTM_Note_Master_ID='50'", _b.SqlOutput);
            // The segment id is looked up by CM_Name in Counterparty_Master style columns and
            // inserted as active.
            Assert.Contains("where CM_Name='Retail'),'Y')", _b.SqlOutput);
        }

        [Fact]
        public void UCP_Trace_Get_Trade_Maturity_Date_Trace_ReadsTheDatesAndNullForNone()
        {
            // Family "trace reads, null when empty": Get_Trade_Maturity_Date_Trace Get_Template_By_NmID Get_RUHDates Get_MetaDataDetails Get_HeaderText Get_RUH_History_Data GetTemplateapplicationLayoutMapping GetStaticData
            _b.Rows("UCP_get_Trade_Maturity_For_Trace", "Trade_Date,Maturity_Date", "01-Dec-2026,01-Dec-2029");
            // Note, template serial and template id are sent; the procedure binds them in a
            // different order.
            var (status, body) = _b.Soap(_b.Address(Part, "UCP_Trace"), "IUCP_Trace", "Get_Trade_Maturity_Date_Trace", "<NoteMasterID>51</NoteMasterID><TemplateSrNo>3</TemplateSrNo><TemplateId>7</TemplateId>");
            Assert.True(200 == (int)status, body);
            // The maturity date text must come back as given.
            Assert.Contains(">01-Dec-2029<", body);
            // The parameters are bound as @NM_ID, @TemplateId, @TemplateSrNo.
            Assert.Contains("@NM_ID=51 @TemplateId=7 @TemplateSrNo=3", _b.SqlOutput);

            // Emptying the procedure result drives the nil branch.
            _b.Rows("UCP_get_Trade_Maturity_For_Trace", "Trade_Date,Maturity_Date");
            (status, body) = _b.Soap(_b.Address(Part, "UCP_Trace"), "IUCP_Trace", "Get_Trade_Maturity_Date_Trace", "<NoteMasterID>51</NoteMasterID><TemplateSrNo>3</TemplateSrNo><TemplateId>7</TemplateId>");
            // No row gives a nil reply.
            Assert.Contains("i:nil=\"true\"", body);
        }

        [Fact]
        public void UCP_Trace_Get_UDFData_GivesTheUsersTemplateRowAsXmlWithItsSchema()
        {
            // The template table holds serial 3 with a Strike of 100.
            _b.Rows("FCN_T", "Sr_No,Strike", "3,100");
            // UserName names the schema the template table is read from.
            var (status, body) = _b.Soap(_b.Address(Part, "UCP_Trace"), "IUCP_Trace", "Get_UDFData", "<sTemplateCode>FCN_T</sTemplateCode><iTemplateSrNo>3</iTemplateSrNo><UserName>PelroRioApp</UserName>");

            Assert.True(200 == (int)status, body);
            // The reply holds an XML schema, which shows the rows are sent as DataSet XML with
            // their schema.
            Assert.Contains("xs:schema", body);
            // The row XML arrives escaped inside the reply, so it is returned as one string rather
            // than as nested elements.
            Assert.Contains("&lt;Strike&gt;100&lt;/Strike&gt;", body);
            // The user name is used as the schema part of the bracketed table name.
            Assert.Contains(".[PelroRioApp].[FCN_T]", _b.SqlOutput);
        }

        [Fact]
        public void UCP_Trace_Get_RUH_Data_ReadsTheTraceProcedureAndNullForNone()
        {
            // One trace row with schedule date and target field.
            _b.Rows("UCP_GetTraceData", "RUH_Schedule_Date,RUH_Target_Field", "15-Mar-2027,Coupon_Rate");
            // isReducedRecords is the last of six parameters, after the note, template, serial and
            // date range.
            const string args = "<iNoteMasterID>52</iNoteMasterID><iTemplateID>7</iTemplateID><itemplateSrNo>3</itemplateSrNo><sFromDate>01-Jan-2027</sFromDate><sToDate>31-Dec-2027</sToDate><isReducedRecords>true</isReducedRecords>";
            var (status, body) = _b.Soap(_b.Address(Part, "UCP_Trace"), "IUCP_Trace", "Get_RUH_Data", args);
            Assert.True(200 == (int)status, body);
            Assert.Contains(">Coupon_Rate<", body);
            // Note, template and serial are bound as @NM_ID, @TemplateId and @TemplateSrNo.
            Assert.Contains("@NM_ID=52 @TemplateId=7 @TemplateSrNo=3", _b.SqlOutput);
            // The boolean is bound as True, the way .NET writes a bool as text.
            Assert.Contains("@isReducedRecords=True", _b.SqlOutput);

            // Emptying the procedure result drives the nil branch.
            _b.Rows("UCP_GetTraceData", "RUH_Schedule_Date,RUH_Target_Field");
            (status, body) = _b.Soap(_b.Address(Part, "UCP_Trace"), "IUCP_Trace", "Get_RUH_Data", args);
            // No row gives a nil reply.
            Assert.Contains("i:nil=\"true\"", body);
        }

        [Fact]
        public void UCP_Trace_Get_LayoutSequence_AsksForTheVerifiedSystemFixingLayout()
        {
            // The layout procedure returns one field.
            _b.Rows("UCP_getLayoutDesign", "Field_Name", "Strike");
            // The request asks for verify N, application UCP and layout QVIEW.
            var (status, body) = _b.Soap(_b.Address(Part, "UCP_Trace"), "IUCP_Trace", "Get_LayoutSequence", "<templateID>7</templateID><sVerifyYN>N</sVerifyYN><sApplicationType>UCP</sApplicationType><layoutStyle>QVIEW</layoutStyle>");

            Assert.True(200 == (int)status, body);
            Assert.Contains(">Strike<", body);
            // All three request values are replaced: the procedure is always asked for application
            // EVTFIX, layout SYSTEM and verified Y, with only the template id taken from the
            // request.
            Assert.Contains("@TemplateID=7 @ApplicationType=EVTFIX @LayoutStyle=SYSTEM @Verified=Y", _b.SqlOutput);
        }

        [Fact]
        public void UCP_ViewSchedule_CommonDataActionClass_ReadsTheActionClasses()
        {
            // Family "view schedule reads": CommonDataActionClass GetSchedule
            _b.Rows("Common_Data", "Data_Value,Misc1", "Coupon,CPN");
            // The operation takes no parameters.
            var (status, body) = _b.Soap(_b.Address(Part, "UCP_ViewSchedule"), "IUCP_ViewSchedule", "CommonDataActionClass", "");

            Assert.True(200 == (int)status, body);
            // The action class description must come back.
            Assert.Contains(">Coupon<", body);
            // Its code from Misc1 must come back beside it.
            Assert.Contains(">CPN<", body);
        }

        [Fact]
        public void UCP_ViewSchedule_DateDiff_CountsTheBusinessDaysOfTheCurrency()
        {
            // A header with no values leaves the dated holidays empty, so only weekly holidays
            // matter.
            _b.Rows("GetAllHolidaysBetweenGivenDates", "HolidayDate:datetime");
            // The weekly row marks SAT and SUN with 1 and the other weekdays with 0.
            _b.Rows("GetFixedHolidayDetails", "MON:int,TUE:int,WED:int,THU:int,FRI:int,SAT:int,SUN:int", "0,0,0,0,0,1,1");
            // Start and end date with one currency; the currency is sent on as a CSV parameter.
            var (status, body) = _b.Soap(_b.Address(Part, "UCP_ViewSchedule"), "IUCP_ViewSchedule", "DateDiff", "<startDate>2026-12-10</startDate><enddate>2026-12-15</enddate><currency>EUR</currency>");

            Assert.True(200 == (int)status, body);
            // The asserted count of 3 is what the range yields once the weekend days the weekly
            // row marks are left out.
            Assert.Contains("DateDiffResult>3<", body);
            // The currency is passed as @HolidayCurrencyCsv, so several currencies could be
            // combined there.
            Assert.Contains("@HolidayCurrencyCsv=EUR", _b.SqlOutput);
        }

        [Fact]
        public void UCP_Entitlements_GetEntitlementDetails_ReadsTheNotesEntitlements()
        {
            // CustomerId is marked bigint and QualifyingQuantity decimal.
            _b.Rows("USPGetEntitlementDetails", "CustomerName,CustomerId:bigint,QualifyingQuantity:decimal", "John Roe,101,250");
            var (status, body) = _b.Soap(_b.Address(Part, "UCP_Entitlements"), "IUCP_Entitlements", "GetEntitlementDetails", "<NoteMasterId>40</NoteMasterId><TemplateCode>CDIV</TemplateCode><Mode>VIEW</Mode>");

            Assert.True(200 == (int)status, body);
            Assert.Contains(">John Roe<", body);
            // The decimal 250 must come back as written.
            Assert.Contains("QualifyingQuantity>250<", body);
            // Template code and mode are bound after the note id.
            Assert.Contains("@TemplateCode=CDIV @Mode=VIEW", _b.SqlOutput);
        }

        [Fact]
        public void UCP_Entitlements_SaveEntitlementDetails_AnswersTheProceduresMessage()
        {
            // The procedure's result row has one Message column.
            _b.Rows("USPInsertUpdateEntitlements", "Message", "Saved");
            // Customer, quantity, note, template code and response id go in the contract; login
            // and mode follow it.
            var (status, body) = _b.Soap(_b.Address(Part, "UCP_Entitlements"), "IUCP_Entitlements", "SaveEntitlementDetails",
                "<UpdateContract xmlns:a=\"http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.UCP_Entitlements\"><a:CustomerId>101</a:CustomerId><a:QualifyingQuantity>250</a:QualifyingQuantity>"
                + "<a:NoteMasterId>40</a:NoteMasterId><a:TemplateCode>CDIV</a:TemplateCode><a:CRBPId>9</a:CRBPId></UpdateContract><LoginId>jdoe</LoginId><Mode>EDIT</Mode>");

            Assert.True(200 == (int)status, body);
            // The procedure's message text becomes the string result.
            Assert.Contains("SaveEntitlementDetailsResult>Saved<", body);
            // Login, mode and response id are bound in that order, the id as @CRBPId.
            Assert.Contains("@LoginId=jdoe @Mode=EDIT @CRBPId=9", _b.SqlOutput);
        }

        [Fact]
        public void UCP_Entitlements_GetCustodianEntitledQty_ReadsTheQuantity()
        {
            // Qty is marked decimal.
            _b.Rows("USPGetCustodianEntitledQty", "Qty:decimal", "1500.5");
            var (status, body) = _b.Soap(_b.Address(Part, "UCP_Entitlements"), "IUCP_Entitlements", "GetCustodianEntitledQty", "<NoteMasterId>40</NoteMasterId><TemplateCode>CDIV</TemplateCode>");

            Assert.True(200 == (int)status, body);
            // 1500.5 must come back as the scalar result, with its single decimal place kept.
            Assert.Contains("GetCustodianEntitledQtyResult>1500.5<", body);
        }

        [Fact]
        public void UCP_Equity_VolatilitySurface_GetEqiVolGridData_FiltersByTheShareOrTheExchange()
        {
            // One surface row with id, ticker, strike and bid volatility.
            _b.Rows("Equity_Volatility_Surface", "EVS_ID,Ticker,Strike,Volatility_Bid", "3,VOD LN,100,0.21");
            // Exchange All with a named share selects by ticker.
            var (status, body) = _b.Soap(_b.Address(Part, "UCP_Equity_VolatilitySurface"), "IUCP_Equity_VolatilitySurface", "GetEqiVolGridData", "<exchange>All</exchange><share>VOD LN</share>");

            Assert.True(200 == (int)status, body);
            Assert.Contains(">0.21<", body);
            // The share is quoted into a filter on EVS_Ticker.
            Assert.Contains("where EVS_Ticker = 'VOD LN'", _b.SqlOutput);

            // A named exchange with share All; the reply of this call is not checked.
            _b.Soap(_b.Address(Part, "UCP_Equity_VolatilitySurface"), "IUCP_Equity_VolatilitySurface", "GetEqiVolGridData", "<exchange>XETRA</exchange><share>All</share>");
            // In that case the filter is on SettlementMode instead of the ticker.
            Assert.Contains("where SettlementMode = 'XETRA'", _b.SqlOutput);
        }

        [Fact]
        public void UCP_Equity_VolatilitySurface_Insert_Volatility_Surface_UpdatesKnownRowsAndInsertsNewOnes()
        {
            // Row 3 exists, so the first grid row updates and the second inserts.
            _b.Rows("Equity_Volatility_Surface", "EVS_ID", "3");
            // The format fills in the id and the strike; the other members stay fixed.
            const string row = "<a:EqVolGridData><a:EVS_ID>{0}</a:EVS_ID><a:Ticker>VOD LN</a:Ticker><a:Soft_Maturity>3M</a:Soft_Maturity><a:Expiry_Days>90</a:Expiry_Days><a:Strike>{1}</a:Strike><a:Volatility_Bid>0.21</a:Volatility_Bid></a:EqVolGridData>";
            var (status, body) = _b.Soap(_b.Address(Part, "UCP_Equity_VolatilitySurface"), "IUCP_Equity_VolatilitySurface", "Insert_Volatility_Surface",
                "<data xmlns:a=\"http://schemas.datacontract.org/2004/07/PelroRio.DataContract.Equity_VolatilitySurface\">" + string.Format(row, "3", "100") + string.Format(row, "", "110") + "</data>");

            Assert.True(200 == (int)status, body);
            // Writing reports true.
            Assert.Contains("Insert_Volatility_SurfaceResult>true<", body);
            // The known row's strike is written as a quoted value.
            Assert.Contains(",EVS_Strike='100'", _b.SqlOutput);
            // The update is keyed on the quoted id.
            Assert.Contains("Where EVS_ID='3'", _b.SqlOutput);
            // The row with an empty id is inserted, ending in the quoted strike and bid
            // volatility.
            Assert.Contains(",'110', '0.21')", _b.SqlOutput);
        }

        [Fact]
        public void UCP_Equity_VolatilitySurface_Delete_Volatility_Surface_DeletesEachId()
        {
            // Two ids in an Arrays-namespace string list.
            var (status, body) = _b.Soap(_b.Address(Part, "UCP_Equity_VolatilitySurface"), "IUCP_Equity_VolatilitySurface", "Delete_Volatility_Surface",
                "<idArr " + Arr + "><c:string>3</c:string><c:string>4</c:string></idArr>");

            Assert.True(200 == (int)status, body);
            // Each id is deleted by its own statement; this is the first.
            Assert.Contains("Where EVS_ID='3'", _b.SqlOutput);
            // The second id gets its own statement.
            Assert.Contains("Where EVS_ID='4'", _b.SqlOutput);
        }

        [Fact]
        public void UCP_Equity_Volatility_ThreePoint_GetEquityVolData_ReadsTheVols()
        {
            // The row carries the maturity in days, the soft maturity and three strike
            // volatilities, all marked decimal except the text columns.
            _b.Rows("EquityVolatility_ThreePoint", "ID,AssetSymbol,MaturityDays:decimal,SoftMaturity,Strike90pc:decimal,StrikeATM:decimal,Strike110pc:decimal", "1,VOD LN,90,3M,0.25,0.2,0.18");
            var (status, body) = _b.Soap(_b.Address(Part, "UCP_Equity_Volatility_ThreePoint"), "IUCP_Equity_Volatility_ThreePoint", "GetEquityVolData", "");

            Assert.True(200 == (int)status, body);
            // The asset symbol must come back.
            Assert.Contains(">VOD LN<", body);
            // The at-the-money volatility 0.2 must come back as written.
            Assert.Contains("StrikeATM>0.2<", body);
        }

        [Fact]
        public void UCP_Equity_Volatility_ThreePoint_InsertEquityVolData_InsertsTheRow()
        {
            // The contract holds one vol row: symbol, maturity days, soft maturity and three
            // strike volatilities.
            var (status, body) = _b.Soap(_b.Address(Part, "UCP_Equity_Volatility_ThreePoint"), "IUCP_Equity_Volatility_ThreePoint", "InsertEquityVolData",
                "<EquityVolData xmlns:a=\"http://schemas.datacontract.org/2004/07/PelroRio.DataContract.Equity_Volatility_ThreePoint\"><a:AssetSymbol>VOD LN</a:AssetSymbol><a:MaturityDays>90</a:MaturityDays>"
                + "<a:SoftMaturity>3M</a:SoftMaturity><a:Strike90pc>0.25</a:Strike90pc><a:StrikeATM>0.2</a:StrikeATM><a:Strike110pc>0.18</a:Strike110pc></EquityVolData>");

            Assert.True(200 == (int)status, body);
            // The insert reports true.
            Assert.Contains("InsertEquityVolDataResult>true<", body);
            // Text members are quoted while numbers are written unquoted, in the contract's member
            // order.
            Assert.Contains("'VOD LN',90,'3M',0.25,0.2,0.18)", _b.SqlOutput);
        }

        [Fact]
        public void UCP_Equity_Volatility_ThreePoint_GetShareData_ReadsTheSharesWithVols()
        {
            // The column is seeded in lower case.
            _b.Rows("EquityVolatility_ThreePoint", "assetsymbol", "VOD LN");
            var (status, body) = _b.Soap(_b.Address(Part, "UCP_Equity_Volatility_ThreePoint"), "IUCP_Equity_Volatility_ThreePoint", "GetShareData", "");

            Assert.True(200 == (int)status, body);
            // The reply element is AssetSymbol, so the mapping does not depend on the casing of
            // the column.
            Assert.Contains("AssetSymbol>VOD LN<", body);
        }

        [Fact]
        public void UCP_Equity_Volatility_ThreePoint_DeleteEquityVolData_DeletesEachCheckedRow()
        {
            // A DataSet written as schema plus diffgram, with two E rows whose IDs are 5 and 6.
            string table = "<CheckedData><xs:schema id=\"S\" xmlns:xs=\"http://www.w3.org/2001/XMLSchema\" xmlns:msdata=\"urn:schemas-microsoft-com:xml-msdata\"><xs:element name=\"S\" msdata:IsDataSet=\"true\" msdata:MainDataTable=\"E\">"
                + "<xs:complexType><xs:choice maxOccurs=\"unbounded\"><xs:element name=\"E\"><xs:complexType><xs:sequence><xs:element name=\"ID\" type=\"xs:string\" minOccurs=\"0\"/>"
                + "</xs:sequence></xs:complexType></xs:element></xs:choice></xs:complexType></xs:element></xs:schema><diffgr:diffgram xmlns:diffgr=\"urn:schemas-microsoft-com:xml-diffgram-v1\"><S xmlns=\"\"><E><ID>5</ID></E><E><ID>6</ID></E></S></diffgr:diffgram></CheckedData>";
            // The table travels as the CheckedData parameter.
            var (status, body) = _b.Soap(_b.Address(Part, "UCP_Equity_Volatility_ThreePoint"), "IUCP_Equity_Volatility_ThreePoint", "DeleteEquityVolData", table);

            Assert.True(200 == (int)status, body);
            // Deleting reports true.
            Assert.Contains("DeleteEquityVolDataResult>true<", body);
            // Each checked row is deleted by its quoted ID; this is the first.
            Assert.Contains("where ID='5'", _b.SqlOutput);
            // The second row gets its own delete.
            Assert.Contains("where ID='6'", _b.SqlOutput);
        }

        [Fact]
        public void UCP_MutationSchedule_GetTemplate_Schedule_SubCodes_ReadsTheTemplatesMutationSubCodes()
        {
            // One sub-code row with its mutation step.
            _b.Rows("Template_Schedule_SubCodes", "TSS_Id,TSS_SubCode,MutationStep", "1,STEPDOWN,0.05");
            var (status, body) = _b.Soap(_b.Address(Part, "UCP_MutationSchedule"), "IUCP_MutationSchedule", "GetTemplate_Schedule_SubCodes", "<iTemplateId>7</iTemplateId>");

            Assert.True(200 == (int)status, body);
            Assert.Contains(">STEPDOWN<", body);
            // The step 0.05 must come back as written.
            Assert.Contains("MutationStep>0.05<", body);
            // The template id is quoted into the filter.
            Assert.Contains("Where TSS_Template_ID ='7'", _b.SqlOutput);
        }

        [Fact]
        public void UCP_MutationSchedule_Get_Mutation_Template_ScheduleCodes_ReadsTheTemplatesSchedules()
        {
            // One schedule-master row with a visibility flag string.
            _b.Rows("Template_Schedule_Master", "TSM_Id,TSM_ScheduleCode,DateVisibilityYN", "1,COUPON,YNY");
            // The schedule codes are sent as an Arrays-namespace string list.
            var (status, body) = _b.Soap(_b.Address(Part, "UCP_MutationSchedule"), "IUCP_MutationSchedule", "Get_Mutation_Template_ScheduleCodes",
                "<iTemplateId>7</iTemplateId><TSM_ScheduleCode " + Arr + "><c:string>COUPON</c:string></TSM_ScheduleCode>");

            Assert.True(200 == (int)status, body);
            // The schedule code must come back.
            Assert.Contains(">COUPON<", body);
            // The template id is quoted into the filter.
            Assert.Contains("Where TSM_Template_ID ='7'", _b.SqlOutput);
        }

        [Fact]
        public void UCP_PELRIVO_GetMetaDataFields_ListsTheDealEntryInputs()
        {
            // One deal-entry field of type NUMBER with an empty default value.
            _b.Rows("UDF_META_DATA", "FIELD_NAME,FIELD_PelroRio_TYPE,FIELD_DEFAULT_VALUE,Index_Coordinates", "Coupon,NUMBER,,Deal Entry");
            var (status, body) = _b.Soap(_b.Address(Part, "UCP_PELRIVO"), "IUCP_PELRIVO", "GetMetaDataFields", "<NoteMasterID>14</NoteMasterID>");

            Assert.True(200 == (int)status, body);
            // The reply is indented text that opens with an Inputs heading.
            Assert.Contains("- Inputs:", body);
            // Each field is listed under its name.
            Assert.Contains(" - Coupon:", body);
            // Its datatype follows the name.
            Assert.Contains("- Datatype: NUMBER", body);
            // An empty default is shown as two quotes, so the value line is present even when
            // nothing is stored.
            Assert.Contains("- Value: ''", body);
            // An Actions section follows the inputs.
            Assert.Contains("- Actions:", body);
        }

        [Fact]
        public void UCP_PELRIVO_GetPELRIVORule_WritesEachRuleAsAnIfChainEndingInItsFormula()
        {
            // The stand-in gives every column of the file to both reads of Rule_Master_Source, so its first column is
            // the frequency of the first read and the rule id of the second.
            _b.Rows("Rule_Master_Source", "RM_Frequency,RM_ACTION_CLASS,RM_Formula,C3,C4,C5,C6,C7,C8,C9,C10,C11,C12", "Annual,Coupon,0.05,,,,,,,,,,");
            // One detail row with priority 1, condition KO and formula 0.08; PRIORITY is marked
            // int.
            _b.Rows("Rule_Details_Source", "RD_ID,PRIORITY:int,CONDITION,FORMULA", "1,1,KO,0.08");
            var (status, body) = _b.Soap(_b.Address(Part, "UCP_PELRIVO"), "IUCP_PELRIVO", "GetPELRIVORule", "<NoteMasterID>14</NoteMasterID>");

            Assert.True(200 == (int)status, body);
            // The frequency is shown in upper case as the heading of its actions.
            Assert.Contains("- ANNUAL Actions:", body);
            // Each detail condition opens an IF branch.
            Assert.Contains("- IF KO:", body);
            // Inside that branch the action class takes the detail's formula 0.08.
            Assert.Contains("- Coupon: 0.08", body);
            // After the conditions comes an ELSE branch.
            Assert.Contains("- ELSE:", body);
            // The ELSE branch takes the rule's own formula 0.05, so the chain ends in the master
            // formula.
            Assert.Contains("- Coupon: 0.05", body);
        }

        [Fact]
        public void UCP_WhatIf_Script_GetWhatIfScripts_ReadsTheTemplatesScriptTableAndRefusesAnOddColumnList()
        {
            // The note's template code names the table the scripts are read from.
            _b.Rows("TEMPLATE_MASTER", "TEMPLATE_CODE", "AC_EUR");
            // That table holds both requested columns.
            _b.Rows("AC_EUR", "InitExpression,PayoffExpression", "S0=100,max(S-K)");
            // The column list is comma-separated with a space.
            var (status, body) = _b.Soap(_b.Address(Part, "UCP_WhatIf_Script"), "IUCP_WhatIf_Script", "GetWhatIfScripts", "<ColumnNames>InitExpression, PayoffExpression</ColumnNames><NoteMasterID>15</NoteMasterID>");

            Assert.True(200 == (int)status, body);
            // The first script value must come back.
            Assert.Contains(">S0=100<", body);
            // The column list and the template code are written into the query against the common
            // database's application schema.
            Assert.Contains("SELECT InitExpression, PayoffExpression FROM PelroRioCommon.FinIQAPP.AC_EUR", _b.SqlOutput);

            (status, body) = _b.Soap(_b.Address(Part, "UCP_WhatIf_Script"), "IUCP_WhatIf_Script", "GetWhatIfScripts", "<ColumnNames>1; DROP TABLE X</ColumnNames><NoteMasterID>15</NoteMasterID>");
            // Such a list is refused with status 500.
            Assert.Equal(500, (int)status);
            // None of the refused list reaches the SQL text.
            Assert.DoesNotContain("DROP", _b.SqlOutput);
        }

        [Fact]
        public void UCP_Suitability_CheckCustomerSuitability_ReadsTheEligibility()
        {
            // The workflow result has a name, an eligibility flag and a failure reason.
            _b.Rows("usp_CustomerSuitability_Workflow", "CustomerName,Eligible_YN,Failed_Reason", "John Roe,N,Risk profile");
            var (status, body) = _b.Soap(_b.Address(Part, "UCP_Suitability"), "IUCP_Suitability", "CheckCustomerSuitability",
                "<strNoteMasterId>16</strNoteMasterId><strEntityId>1</strEntityId><SchemeCode>EQ</SchemeCode><TemplateCode>AC</TemplateCode><CustId>101</CustId>");

            Assert.True(200 == (int)status, body);
            // The failure reason must come back.
            Assert.Contains(">Risk profile<", body);
            // The note id is bound as @RFQID and the customer id as @CustIds, after the entity,
            // scheme and template.
            Assert.Contains("@RFQID=16 @EntityId=1 @SchemeCode=EQ @TemplateCode=AC @CustIds=101", _b.SqlOutput);
        }

        [Fact]
        public void RuleProcessing_fetchRuleExp_ReadsTheRulesByPosition()
        {
            // The seeded column names differ from the contract members.
            _b.Rows("usp_FetchRuleExpression_CSharpRuleEngine", "TC,TID:int,TR,TRP,DR,DRP", "FCN,7,TRULE,TPARSED,DRULE,DPARSED");
            var (status, body) = _b.Soap(_b.Address(Part, "RuleProcessing"), "IRuleProcessing", "fetchRuleExp", "<strNoteMasterID>31</strNoteMasterID>");

            Assert.True(200 == (int)status, body);
            // The second column becomes Template_Id, so the columns are mapped by position, not by
            // name.
            Assert.Contains("Template_Id>7<", body);
            // The fourth column becomes TemplateRuleParsed.
            Assert.Contains("TemplateRuleParsed>TPARSED<", body);
            // The fifth column becomes DealLevelRule.
            Assert.Contains("DealLevelRule>DRULE<", body);
            // The note id is bound as @NoteMasterId.
            Assert.Contains("@NoteMasterId=31", _b.SqlOutput);
        }

        [Fact]
        public void RuleProcessing_GetPendingEventData_And_GetProcessedEventData_AskForTheirStatusesEvents()
        {
            // Note, date range, entity and template, shared by both calls.
            const string args = "<NoteMasterID>31</NoteMasterID><FromDate>01-Dec-2026</FromDate><ToDate>31-Dec-2026</ToDate><EntityID>1</EntityID><TemplateID>7</TemplateID>";
            // One event row for note 31; note_master_id is marked bigint.
            _b.Rows("USP_EVTFIX_Details_CSharpRuleEngine", "note_master_id:bigint,Event_Name", "31,COUPON");
            var (status, body) = _b.Soap(_b.Address(Part, "RuleProcessing"), "IRuleProcessing", "GetPendingEventData", args);

            Assert.True(200 == (int)status, body);
            // The event name must come back.
            Assert.Contains(">COUPON<", body);
            // The parameters are renamed, as @NM_ID and @Template_ID, and the pending call adds
            // @ProcessStatus=Pending.
            Assert.Contains("@NM_ID=31 @FromDate=01-Dec-2026 @ToDate=31-Dec-2026 @EntityID=1 @Template_ID=7 @ProcessStatus=Pending", _b.SqlOutput);

            (status, body) = _b.Soap(_b.Address(Part, "RuleProcessing"), "IRuleProcessing", "GetProcessedEventData", args);
            // The processed call reads the same seeded event.
            Assert.Contains(">COUPON<", body);
            // It differs only in the status, Process.
            Assert.Contains("@ProcessStatus=Process", _b.SqlOutput);
        }

        [Fact]
        public void RuleProcessing_gettemplate_schedule_names_ReadsTheTemplateAndItsScheme()
        {
            // The template and its scheme name come back in one row.
            _b.Rows("template_master", "template_name,Scheme_name", "FCN,Equity Linked");
            var (status, body) = _b.Soap(_b.Address(Part, "RuleProcessing"), "IRuleProcessing", "gettemplate_schedule_names", "<template_id>7</template_id>");

            Assert.True(200 == (int)status, body);
            // The scheme name must come back.
            Assert.Contains(">Equity Linked<", body);
            // The template id is bound under its own name.
            Assert.Contains("@template_id=7", _b.SqlOutput);
        }

        [Fact]
        public void RuleProcessing_ResetEvents_RunsTheResetProcedure()
        {
            // No rows are seeded; the reset runs for its side effects only.
            var (status, body) = _b.Soap(_b.Address(Part, "RuleProcessing"), "IRuleProcessing", "ResetEvents",
                "<NoteMasterID>31</NoteMasterID><LoginID>jdoe</LoginID><FromDate>2026-12-01</FromDate><ToDate>2026-12-31</ToDate><RuleBatch>B1</RuleBatch>");

            Assert.True(200 == (int)status, body);
            // The operation answers SUCCESS as text.
            Assert.Contains("ResetEventsResult>SUCCESS<", body);
            // The note and login are bound first, in that order.
            Assert.Contains("USP_RuleReset_CSharpRuleEngine @NoteMasterID=31 @LoginID=jdoe", _b.SqlOutput);
        }

        [Fact]
        public void RuleProcessing_EVTFIX_Process_Detail_ReadsTheProcessDetails()
        {
            // Note_Master_Id is marked int.
            _b.Rows("USP_EVTFIX_Process_Details_CSharpRuleEngine", "Note_Master_Id:int,Product_Name", "31,Autocall");
            // Nine filters, including the date filter type.
            var (status, body) = _b.Soap(_b.Address(Part, "RuleProcessing"), "IRuleProcessing", "EVTFIX_Process_Detail",
                "<Fromdate>01-Dec-2026</Fromdate><Todate>31-Dec-2026</Todate><Issuer>BANK</Issuer><Ccy>EUR</Ccy><Scheme>EQ</Scheme><Template_Id>7</Template_Id><Note_Master_ID>31</Note_Master_ID><ND_Entity_ID>1</ND_Entity_ID><DateFilterType>Event Date</DateFilterType>");

            Assert.True(200 == (int)status, body);
            // The product name must come back.
            Assert.Contains(">Autocall<", body);
            // The entity id is bound last among the request values, followed by the common
            // database name, which the request never sends.
            Assert.Contains("@ND_Entity_ID=1 @CommonDBName=PelroRioCommon", _b.SqlOutput);
        }
    }
}
