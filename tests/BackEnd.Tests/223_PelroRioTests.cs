/*
 * Tests the rules-and-spreads component over SOAP across five services: RulesAndSpreadService,
 * RuleSpreadException, VolSpread, Spreads and MaturityBand. Each test hands the BackEnd fixture
 * table rows, calls one operation through Call with its service and contract, and asserts on the
 * XML answer and the recorded SQL. Members, Spread and ExceptionRow build data-contract arguments
 * from name=value pairs whose defaults later pairs override. The switch constants carry the
 * feature flags and user details in the order each operation takes them.
 */
using System;
using System.Linq;
using Xunit;

namespace BackEnd.Tests
{
    /// <summary>223_PelroRio: the rules and spreads services (special spreads, rule exceptions, vol spreads, bands), as the host hosts them.</summary>
    [Collection("BackEnd")]
    public class RulesAndSpreadsTests
    {
        /// <summary>
        /// Call passes Part to Address together with the service name, so every service here is
        /// reached under the same component.
        /// </summary>
        private const string Part = "223_PelroRio";
        /// <summary>
        /// Namespace of the band parameter contracts, used by the MaturityBand insert, update and
        /// delete requests.
        /// </summary>
        private const string Bands = "xmlns:a=\"http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Bands\"";
        /// <summary>
        /// Namespace of the band log contract that Delete_ALLBand_Data takes.
        /// </summary>
        private const string RsDc = "xmlns:a=\"http://schemas.datacontract.org/2004/07/PelroRio.DataContract.RulesAndSpread.Rules_And_Spreads\"";
        private readonly BackEndFixture _b;

        public RulesAndSpreadsTests(BackEndFixture b)
        {
            _b = b;
        }

        /// <summary>
        /// Arguments that follow the rule in the special spread insert and update calls: user and
        /// IP, every flag N except HideBidAskSpread, which is Y. DeleteSwitches holds the same
        /// elements in the order the deletes take them.
        /// </summary>
        private const string Switches = "<strEnableAdvancedSpreadRulesFeature>N</strEnableAdvancedSpreadRulesFeature><strSpecialSpreadBasedOnType>N</strSpecialSpreadBasedOnType>"
            + "<strValidateAccreditedInvestorStatusDuringDealBooking>N</strValidateAccreditedInvestorStatusDuringDealBooking><strUseSpecialSpreadForBankStaff>N</strUseSpecialSpreadForBankStaff>"
            + "<strUser>ops</strUser><strIPAdd>10.0.0.1</strIPAdd><strRULSPR_ShowAdditionalColumn>N</strRULSPR_ShowAdditionalColumn><strRULSPR_ShowCustDirection>N</strRULSPR_ShowCustDirection>"
            + "<strRULSPR_HideBidAskSpread>Y</strRULSPR_HideBidAskSpread>";

        /// <summary>A data contract of the given members (name=value, a later one replacing an earlier), in the serializer's (ordinal) order.</summary>
        private static string Members(string element, string ns, params string[] members)
        {
            // Splits each pair at '=' and groups by name. Only the last pair of each group is
            // kept, so a later pair replaces a default. Names are then sorted ordinally, which is
            // the serializer's member order. Example: ColCurrency, ColCurrencyPair and
            // ColCurrencykey sort in that order because 'P' is below 'k', and colCounterparty_Id
            // sorts after Verification_status because lower-case 'c' is above 'V'. Each pair needs
            // an '='. With none, m[1] throws, and anything after a second '=' is dropped.
            var all = members.Select(m => m.Split('=')).GroupBy(m => m[0]).Select(g => g.Last()).OrderBy(m => m[0], StringComparer.Ordinal);
            // The element itself declares prefix a, and values go in as raw text, so they must not
            // contain markup characters such as '<' or '&'.
            return "<" + element + " xmlns:a=\"http://schemas.datacontract.org/2004/07/" + ns + "\">"
                + string.Concat(all.Select(m => "<a:" + m[0] + ">" + m[1] + "</a:" + m[0] + ">")) + "</" + element + ">";
        }

        /// <summary>A SpreadDetails with the rule's key columns filled and the given members.</summary>
        private static string Spread(string element, params string[] members)
        {
            // The key columns come first and the caller's members follow, so under Members'
            // last-wins rule a caller pair of the same name replaces a default. Passing
            // "a:SpreadDetails" gives an item element that declares its own namespace, which the
            // maker-checker tests wrap in a plain drproduct element.
            return Members(element, "PelroRio.DataContracts.RuleSpread.SpecialSpreadContract", new[] { "ColProduct=FXO", "ColCurrency=USD", "ColCKey=C",
                "ColCustomerCode=CUST9", "ColBKey=B", "ColBookCode=BK1", "ColSpecialSpread=0.2", "ColCurrencyPair=EURUSD", "ColCurrencykey=K" }.Concat(members).ToArray());
        }

        /// <summary>An exception rule's grid row with the columns its existence check reads filled.</summary>
        private static string ExceptionRow(params string[] members)
        {
            // Defaults fill the columns the existence check reads, plus dates and ColFix=0. A
            // caller replaces one with a later pair, as ColFix=91 does in the update test, or
            // removes one with string Replace. Replace relies on the exact <a:Name>value</a:Name>
            // text Members writes.
            return Members("drproduct", "PelroRio.Services.RuleSpread.DataContract", new[] { "ColProduct=FXO", "ColExceptionType=BLOCK", "ColCKey=C", "ColCustomerCode=CUST9",
                "ColDKey=D", "ColDealerCode=D01", "ColBKey=B", "ColBookCode=BK1", "ColLoginKey=L", "ColLoginCode=LC", "ColCurrency=USD", "ColCurrencyPair=EURUSD",
                "ColMaturityBand=M1", "ColNotionalBand=N1", "ColDeltaBand=D1", "ColRuleMsg=Blocked", "ColAccInvestYN=N", "ColManPriority=1", "ColRootToDealer=N",
                "colCounterparty_Id=0", "ColStartDate=2026-01-05T00:00:00", "ColEndDate=2026-12-31T00:00:00", "ColFix=0" }.Concat(members).ToArray());
        }

        /// <summary>The switches with the entity id as a string, as the updates and the maker-checker decisions take them.</summary>
        private static readonly string EntitySwitches = Switches.Replace("<strRULSPR_ShowAdditionalColumn>", "<strEntityID>8</strEntityID><strRULSPR_ShowAdditionalColumn>");

        /// <summary>The arguments that follow the rule in the special spread deletes (the same switches in another order).</summary>
        private const string DeleteSwitches = "<strUser>ops</strUser><strIPAdd>10.0.0.1</strIPAdd><strSpecialSpreadBasedOnType>N</strSpecialSpreadBasedOnType>"
            + "<strEnableAdvancedSpreadRulesFeature>N</strEnableAdvancedSpreadRulesFeature><strValidateAccreditedInvestorStatusDuringDealBooking>N</strValidateAccreditedInvestorStatusDuringDealBooking>"
            + "<strUseSpecialSpreadForBankStaff>N</strUseSpecialSpreadForBankStaff><strRULSPR_ShowAdditionalColumn>N</strRULSPR_ShowAdditionalColumn>"
            + "<strRULSPR_ShowCustDirection>N</strRULSPR_ShowCustDirection><strRULSPR_HideBidAskSpread>Y</strRULSPR_HideBidAskSpread>";

        /// <summary>
        /// The two flags the exception insert and update take, both N, placed between the product
        /// and the route-to-dealer flag.
        /// </summary>
        private const string ExceptionSwitches = "<strEnableAdvancedSpreadRulesFeature>N</strEnableAdvancedSpreadRulesFeature>"
            + "<strValidateAccreditedInvestorStatusDuringDealBooking>N</strValidateAccreditedInvestorStatusDuringDealBooking>";

        /// <summary>The columns of SpecialSpread that the maker-checker audit copies from the rule's row (and BidValue, OfferValue).</summary>
        private const string AuditedColumns = "Active_YN,Ask_Spread,Bank_Staff_YN,BidType,Bid_Spread,Blocktype,BookCode,BookKey,BookName,Channel_List,CheckedBy,"
            + "CurrencyPair,CustomerCode,CustomerKey,CustomerName,Customer_Type,Cut_Off_Time_YN,DealerCode,DealerKey,DealerName,DepositCurrency,Direction,EnteredBy,"
            + "Exchange_Name,Fundclass,Holiday_YN,Isin_List,Location_List,MaturityBand,Max_Deal_Notional,Max_Spread_Amount,Max_Spread_Percentage,Min_Deal_Notional,"
            + "Min_Spread_Amount,Min_Spread_Percentage,NotionalBand,OfferType,PayOff,Pricethreshold,Remarks,SpreadCcy,SpreadDefault,Spread_Type,Verification_Status";

        /// <summary>A SpecialSpread row of entity 8 for the maker-checker flow, with the columns its audit copies.</summary>
        private void AuditedRule(int id)
        {
            // The column list and the value row are both built from AuditedColumns so their
            // lengths agree. The row is the id, FXO, entity 8, bid 1.5, offer 2.5, and then one
            // comma per audited column. AuditedColumns names 44 columns, so 44 commas follow 2.5
            // and leave all 44 columns empty.
            _b.Rows("SpecialSpread", "SpreadID:int,Product,Spread_Entity_Id,BidValue:decimal,OfferValue:decimal," + AuditedColumns, id + ",FXO,8,1.5,2.5" + new string(',', AuditedColumns.Split(',').Length));
            // The maker-checker operations also find a COLUMNPROPERTY row with IsIdentity 1 next
            // to the rule.
            _b.Rows("COLUMNPROPERTY", "IsIdentity:int", "1");
        }

        private string InsertException(string row = null)
        {
            // Builds the insert request: the row (ExceptionRow's defaults unless one is passed),
            // band mode ERS, entity 6, product FXO, the exception flags and route-to-dealer N. The
            // null default lets a test send a modified row.
            return Call("RuleSpreadException", "IException", "ExceptionInsertQuoteValidityTimeData", (row ?? ExceptionRow()) + "<I_BandMode>ERS</I_BandMode><l_EntityID>6</l_EntityID>"
                + "<strProductCode>FXO</strProductCode>" + ExceptionSwitches + "<strShowRoutetoDealerOnRuleException>N</strShowRoutetoDealerOnRuleException>");
        }

        private string Call(string service, string contract, string operation, string body)
        {
            // Targets the named service under Part and the given contract, unlike the rule
            // schedule tests, which use one fixed endpoint.
            var (status, answer) = _b.Soap(_b.Address(Part, service), contract, operation, body);
            // Adds the SQL the fixture has recorded to the answer in the failure message, so a
            // failed call shows the statements it ran.
            Assert.True(200 == (int)status, answer + _b.SqlOutput);
            return answer;
        }

        // RulesAndSpreadService's look-ups, each one SELECT whose rows it maps: FillAssetsPairControl (CrossDef),
        // DB_GetProductList (Product_Class), FillAssetsCodeControl (AssetDef), DB_Get_StaffIndicatorFromCommonData
        // (Common_Data) and DB_Get_RelPackageCode (Customer_Relationship_Master).
        [Fact]
        public void RulesAndSpread_LookUps_MapTheRowsOfTheirTables()
        {
            _b.Rows("CrossDef", "Code", "EURUSD");
            _b.Rows("Product_Class", "Product_Id:bigint,Product_Code", "7,FXO");
            _b.Rows("AssetDef", "ID:bigint,Code,LongName", "3,JPY,Yen");
            _b.Rows("Common_Data", "misc1", "Staff");
            _b.Rows("Customer_Relationship_Master", "CRM_Customer_Code,CRM_Customer_Type", "RP1,GOLD");
            // S and C name the service and contract shared by every look-up call in this test.
            const string S = "RulesAndSpreadService", C = "IRulesAndSpread";

            // FillAssetsPairControl and DB_GetProductList take no arguments, so their bodies are
            // empty.
            Assert.Contains("Code>EURUSD<", Call(S, C, "FillAssetsPairControl", ""));
            string products = Call(S, C, "DB_GetProductList", "");
            Assert.Contains("Product_Id>7<", products);
            Assert.Contains("Product_Code>FXO<", products);
            Assert.Contains("LongName>Yen<", Call(S, C, "FillAssetsCodeControl", ""));
            Assert.Contains("misc1>Staff<", Call(S, C, "DB_Get_StaffIndicatorFromCommonData", "<I_EntityId>1</I_EntityId>"));
            Assert.Contains("CRM_Customer_Type>GOLD<", Call(S, C, "DB_Get_RelPackageCode", "<I_lngEntityId>12</I_lngEntityId>"));
            // Only the customer-relationship query is checked for its text. The entity id 12
            // appears there as a quoted literal, not a parameter.
            Assert.Contains("WHERE CRM_Entity_Id = '12' AND CRM_Active_YN = 'Y'", _b.SqlOutput);
        }

        [Fact]
        public void RulesAndSpread_DB_INSERT_OLDVALUESINTO_KeepsTheOldValuesOfTheSpread()
        {
            // Six old values of spread 55 are sent, each typed by its name: string, double or
            // integer.
            string body = Call("RulesAndSpreadService", "IRulesAndSpread", "DB_INSERT_OLDVALUESINTO",
                "<intSpreadId>55</intSpreadId><strBidType_Old>PIPS</strBidType_Old><dblBidValue_Old>1.5</dblBidValue_Old>"
                + "<strOfferType_Old>BPS</strOfferType_Old><dblOfferValue_Old>2</dblOfferValue_Old><strSalesSpread_Old>0.3</strSalesSpread_Old>");

            Assert.Contains("DB_INSERT_OLDVALUESINTOResult>true<", body);
            string sql = _b.SqlOutput;
            // BidValue_Old is written into the SQL as a quoted literal, while BidType_Old is bound
            // as a parameter, so both forms must show in the log.
            Assert.Contains("BidValue_Old='1.5'", sql);
            Assert.Contains("WHERE SpreadId='55'", sql);
            Assert.Contains("@BidType_Old=PIPS", sql);
        }

        [Fact]
        public void RulesAndSpread_Delete_ALLBand_Data_DeletesTheDeltaBandAndLogsItUnderTheNextAuditId()
        {
            // BandDelta_Log's highest AuditID is 41, and the delete's log row is expected under
            // 42.
            _b.Rows("BandDelta_Log", "AuditID:int", "41");

            // BandType DEL with index 0 picks the first G_DeltaBand of the log contract, entity 4
            // and ID 9.
            string body = Call("RulesAndSpreadService", "IRulesAndSpread", "Delete_ALLBand_Data",
                "<I_ALLDCDBand_Log " + RsDc + "><a:G_DeltaBand><a:BandCode>D25</a:BandCode><a:ID>9</a:ID><a:I_Band_Entity>4</a:I_Band_Entity>"
                + "<a:UserID>ops</a:UserID></a:G_DeltaBand></I_ALLDCDBand_Log><index>0</index><BandType>DEL</BandType>");

            Assert.Contains("Delete_ALLBand_DataResult>true<", body);
            string sql = _b.SqlOutput;
            // The delete is scoped by the band's entity and its ID, both bound as parameters.
            Assert.Contains("DELETE FROM BandDelta  WHERE BD_Entity_Id = @EntityID And ID = @ID", sql);
            Assert.Contains(")Values(42,@BandCode", sql);
        }

        [Fact]
        public void RulesAndSpread_Delete_ALLBand_Data_LogsNoOtherBandType()
        {
            // BandType MAT maps the same request to BandMaturity.
            string body = Call("RulesAndSpreadService", "IRulesAndSpread", "Delete_ALLBand_Data",
                "<I_ALLDCDBand_Log " + RsDc + "><a:G_DeltaBand><a:ID>9</a:ID><a:I_Band_Entity>4</a:I_Band_Entity></a:G_DeltaBand></I_ALLDCDBand_Log><index>0</index><BandType>MAT</BandType>");

            Assert.Contains("Delete_ALLBand_DataResult>true<", body);
            Assert.Contains("DELETE FROM BandMaturity  WHERE BM_Entity_Id", _b.SqlOutput);
            // Unlike DEL, MAT leaves no BandDelta_Log statement in the recorded SQL.
            Assert.DoesNotContain("BandDelta_Log", _b.SqlOutput);
        }

        // RuleSpreadException's look-ups, each one SELECT whose rows it maps (one path): FillCustomerControl,
        // FillAssetsPairControl, GetAllCustomerGroup, FillNotionalband, FillMaturityBand, FillUserCombo,
        // FillCounterPartyCombo, FillUserGroup_Combo, FillTraderCombo, FillTraderGroupCombo, FillLoginUser,
        // FillLoginUserGroup, FillTradeBookCode, GetProductCode, Get_LocationName, GetRateSetDetails, FillDeltaBand,
        // FillTimeBand, FillAssetsControl and FillDealerType.
        [Fact]
        public void RuleSpreadException_LookUps_MapTheRowsOfTheirTables()
        {
            _b.Rows("DealerDetails", "DealerID:bigint,DealerName", "17,Tom");
            _b.Rows("BandMaturity", "MaturityBand", "M1Y");
            _b.Rows("Rules_Time_Window", "Code,Name", "TW1,Morning");
            _b.Rows("Common_Data", "DealerType", "Senior");
            _b.Rows("counterparty_master", "CPID,CPName", "C9,Acme");
            // Only five of the look-ups are called here, with the entity ids and flags they take.
            const string S = "RuleSpreadException", C = "IException";

            string traders = Call(S, C, "FillTraderCombo", "<l_EntityID>2</l_EntityID>");
            Assert.Contains("DealerID>17<", traders);
            Assert.Contains("DealerName>Tom<", traders);
            // FillMaturityBand takes an entity, a product and the product-based maturity tier
            // flag, and answers the MaturityBand value of the row handed over.
            Assert.Contains("MaturityBand>M1Y<", Call(S, C, "FillMaturityBand", "<I_vntEntity_Id>2</I_vntEntity_Id><strProduct>FXO</strProduct><strUseProductBasedMaturityTier>Y</strUseProductBasedMaturityTier>"));
            Assert.Contains("Name>Morning<", Call(S, C, "FillTimeBand", "<I_vntEntity_Id>2</I_vntEntity_Id>"));
            Assert.Contains("DealerType>Senior<", Call(S, C, "FillDealerType", ""));
            Assert.Contains("CPName>Acme<", Call(S, C, "FillCounterPartyCombo", "<l_EntityID>2</l_EntityID>"));
            // The dealer-type look-up filters Common_Data by the literal type 'dealer_type'.
            Assert.Contains("WHERE Data_Type='dealer_type'", _b.SqlOutput);
        }

        [Fact]
        public void RuleSpreadException_LookUps_AnswerNothingWhenNoRowsStand()
        {
            // No Common_Data rows are handed over here, so the answer is expected to hold no
            // DealerType element at all.
            string body = Call("RuleSpreadException", "IException", "FillDealerType", "");

            Assert.DoesNotContain("DealerType>", body);
        }

        [Fact]
        public void RuleSpreadException_SelectException_ReadsTheExceptionRulesOfTheEntity()
        {
            _b.Rows("Exception_Rules", "EXID:bigint,RateSet,ExceptionType,DealerCode", "81,RS1,BLOCK,D01");

            // Product ALL, dealer D01, no currency or book, band mode ERS, every flag N and
            // p_blnColExists false.
            string body = Call("RuleSpreadException", "IException", "SelectException",
                "<strCustomerLoadForNonLRC>N</strCustomerLoadForNonLRC><Entity_ID>3</Entity_ID><I_ProductCode>ALL</I_ProductCode><I_DealerCode>D01</I_DealerCode>"
                + "<I_DepCcy></I_DepCcy><I_BkCode></I_BkCode><I_BandMode>ERS</I_BandMode><strEnableAdvancedSpreadRulesFeature>N</strEnableAdvancedSpreadRulesFeature>"
                + "<strValidateAccreditedInvestorStatusDuringDealBooking>N</strValidateAccreditedInvestorStatusDuringDealBooking>"
                + "<strValidateCustomerDormancyPeriod>N</strValidateCustomerDormancyPeriod><p_blnColExists>false</p_blnColExists>");

            Assert.Contains("EXID>81<", body);
            Assert.Contains("ExceptionType>BLOCK<", body);
            string sql = _b.SqlOutput;
            // For product ALL the query joins Product_Class and also keeps rules whose product is
            // 'Default'.
            Assert.Contains("(EX.Product= PC.Product_Code OR EX.Product= 'Default' )", sql);
            // The dealer code is bound as @I_DealerCode, and rules come back ordered by
            // ExceptionRuleID.
            Assert.Contains("AND DealerCode = @I_DealerCode ORDER By ExceptionRuleID", sql);
        }

        [Fact]
        public void RuleSpreadException_SelectException_KeepsTheRulesOfTheNamedProductsCodeAndReadsEachModesOwnTable()
        {
            _b.Rows("Product_Class", "product_code", "FXO1");
            _b.Rows("Exception_Rules", "EXID:bigint,Product", "81,FXO1", "82,FXO2");
            // Args is a format string whose {0} takes the band mode, so the same request runs once
            // for ERS and once for VSP.
            const string Args = "<strCustomerLoadForNonLRC>N</strCustomerLoadForNonLRC><Entity_ID>3</Entity_ID><I_ProductCode>FX Option</I_ProductCode><I_DealerCode></I_DealerCode>"
                + "<I_DepCcy></I_DepCcy><I_BkCode></I_BkCode><I_BandMode>{0}</I_BandMode><strEnableAdvancedSpreadRulesFeature>N</strEnableAdvancedSpreadRulesFeature>"
                + "<strValidateAccreditedInvestorStatusDuringDealBooking>N</strValidateAccreditedInvestorStatusDuringDealBooking>"
                + "<strValidateCustomerDormancyPeriod>N</strValidateCustomerDormancyPeriod><p_blnColExists>false</p_blnColExists>";

            string body = Call("RuleSpreadException", "IException", "SelectException", string.Format(Args, "ERS"));
            // The VSP answer is not checked. Only its SQL is, which reads VolSpread for the
            // entity.
            Call("RuleSpreadException", "IException", "SelectException", string.Format(Args, "VSP"));

            // "FX Option" resolves through Product_Class to FXO1, the only code handed over. So
            // rule 81 (FXO1) stays and rule 82 (FXO2) is dropped.
            Assert.Contains("EXID>81<", body);
            Assert.DoesNotContain("EXID>82<", body);
            string sql = _b.SqlOutput;
            Assert.Contains("@I_ProductCode=FXO1", sql);
            Assert.Contains("AND (VolSpread_Entity_Id = @Entity_ID)  ORDER By VolSpreadID", sql);
        }

        [Fact]
        public void RuleSpreadException_ExceptionInsertQuoteValidityTimeData_InsertsTheExceptionRuleAndItsAuditRow()
        {
            _b.Rows("COLUMNPROPERTY", "IsIdentity:int", "1");

            string body = InsertException();

            Assert.Contains("ExceptionInsertQuoteValidityTimeDataResult>true<", body);
            string sql = _b.SqlOutput;
            // The two dots qualify the table by database with the default schema, in both the rule
            // insert and its log insert.
            Assert.Contains("..Exception_Rules  (", sql);
            Assert.Contains("..Exception_Rules_Log (AuditID,", sql);

            // A rule without remarks or manual priority goes in too, its rate set listed and quoted like the other values.
            body = InsertException(ExceptionRow("ColRateSet=RS1").Replace("<a:ColManPriority>1</a:ColManPriority>", "").Replace("<a:ColRuleMsg>Blocked</a:ColRuleMsg>", ""));
            Assert.Contains("ExceptionInsertQuoteValidityTimeDataResult>true<", body);
            sql = _b.SqlOutput;
            // The expected column list starts with RateSet and SystemPriority, and the values with
            // 'RS1' and an empty string.
            Assert.Contains("..Exception_Rules  (RateSet,SystemPriority,", sql);
            Assert.Contains(" VALUES('RS1','',", sql);
        }

        [Fact]
        public void RuleSpreadException_ExceptionInsertQuoteValidityTimeData_RefusesARuleThatStands()
        {
            // The stored FXO row is expected to meet the existence check for the default row, so
            // the insert answers false and issues no INSERT.
            _b.Rows("Exception_Rules", "ExceptionRuleID:int,Product", "7,FXO");

            string body = InsertException();

            Assert.Contains("ExceptionInsertQuoteValidityTimeDataResult>false<", body);
            Assert.DoesNotContain("INSERT INTO", _b.SqlOutput);
        }

        [Fact]
        public void RuleSpreadException_ExceptionUpdateQuoteValidityTimeData_UpdatesTheRuleOfTheEntityAndLogsIt()
        {
            _b.Rows("COLUMNPROPERTY", "IsIdentity:int", "1");

            // ColFix=91 replaces ExceptionRow's ColFix=0 and agrees with I_RuleId 91. Entity 6 and
            // product FXO come with it.
            string body = Call("RuleSpreadException", "IException", "ExceptionUpdateQuoteValidityTimeData", ExceptionRow("ColFix=91") + "<I_RuleId>91</I_RuleId><I_BandMode>ERS</I_BandMode>"
                + "<L_EntityId>6</L_EntityId><strProduct>FXO</strProduct>" + ExceptionSwitches + "<p_blnCouterpartyIdExists>false</p_blnCouterpartyIdExists>"
                + "<p_blnColExists>false</p_blnColExists><strShowRoutetoDealerOnRuleException>N</strShowRoutetoDealerOnRuleException>");

            Assert.Contains("ExceptionUpdateQuoteValidityTimeDataResult>true<", body);
            string sql = _b.SqlOutput;
            Assert.Contains("..Exception_Rules WITH(ROWLOCK) SET", sql);
            // The update names the rule by id and entity, both written into the SQL as literals.
            Assert.Contains("WHERE ExceptionRuleID= 91 AND ER_Entity_Id=6", sql);
        }

        [Fact]
        public void RuleSpreadException_DeleteExceptionQuoteValidityTime_DeletesTheVolSpreadOfTheEntity()
        {
            // An empty drproduct is enough for the delete, and band mode is sent lower-case.
            string body = Call("RuleSpreadException", "IException", "DeleteExceptionQuoteValidityTime",
                "<drproduct/><l_EntityId>6</l_EntityId><I_QVTID>44</I_QVTID><I_BandMode>vsp</I_BandMode>");

            Assert.Contains("DeleteExceptionQuoteValidityTimeResult>true<", body);
            string sql = _b.SqlOutput;
            // Lower-case vsp still selects VolSpread, so the mode is compared without regard to
            // case. The id is bound as @QVTID inside an IN list.
            Assert.Contains("DELETE FROM VolSpread WHERE VolSpread_Entity_Id = '6' AND VolSpreadID IN (@QVTID)", sql);
            Assert.Contains("@QVTID=44", sql);
        }

        [Fact]
        public void RuleSpreadException_DeleteExceptionQuoteValidityTime_DeletesTheQuoteValidityTimeOfTheEntity()
        {
            string body = Call("RuleSpreadException", "IException", "DeleteExceptionQuoteValidityTime",
                "<drproduct/><l_EntityId>6</l_EntityId><I_QVTID>45</I_QVTID><I_BandMode>QVT</I_BandMode>");

            Assert.Contains("DeleteExceptionQuoteValidityTimeResult>true<", body);
            // Band mode QVT selects Quote_Validity_Time with the entity quoted and the id bound
            // the same way.
            Assert.Contains("DELETE FROM Quote_Validity_Time  WHERE QVT_Entity_Id = '6' AND QuoteValidityId IN (@QVTID)", _b.SqlOutput);
        }

        [Fact]
        public void VolSpread_GetVolSpreadData_ReadsTheVolSpreadsOfTheEntityAndProduct()
        {
            _b.Rows("VolSpread", "VSId:bigint,Product,CustomerCode", "5,FXO,CUST1");

            // Entity 6, product FXO, dealer ALL, empty currency, book and customer, band mode VSP
            // and both validation flags N.
            string body = Call("VolSpread", "IVolSpread", "GetVolSpreadData",
                "<lngEntityID>6</lngEntityID><ProductName>FXO</ProductName><DealerCode>ALL</DealerCode><DepCCY></DepCCY><strBKCode></strBKCode>"
                + "<strCustCode></strCustCode><strBandMode>VSP</strBandMode><strValidateAccreditedInvestorStatusDuringDealBooking>N</strValidateAccreditedInvestorStatusDuringDealBooking>"
                + "<strValidateCustomerDormancyPeriod>N</strValidateCustomerDormancyPeriod>");

            Assert.Contains("VSId>5<", body);
            Assert.Contains("CustomerCode>CUST1<", body);
            string sql = _b.SqlOutput;
            // The expected query selects Ask Spread as a constant 0.
            Assert.Contains("0 as [Ask Spread]", sql);
            // Entity and product are bound as parameters before the ORDER BY.
            Assert.Contains("AND VolSpread_Entity_Id = @lngEntityID  AND Product = @ProductName ORDER BY", sql);
        }

        [Fact]
        public void VolSpread_FillCustomerControl_ListsTheActiveCustomersOfTheEntity()
        {
            _b.Rows("CustomerDetails", "CustomerCode,CustomerID:bigint", "Acme,77");

            string body = Call("VolSpread", "IVolSpread", "FillCustomerControl", "<lngEntityID>6</lngEntityID>");

            Assert.Contains("CustomerCode>Acme<", body);
            // Customers are kept when CustomerActivationFlag is '0' and the entity matches the
            // bound @lngEntityID.
            Assert.Contains("WHERE CustomerActivationFlag= '0' AND Customer_Entity_Id = @lngEntityID", _b.SqlOutput);
        }

        [Fact]
        public void Spreads_DB_Get_SplSpread_Data_FiltersByTheCodeOfTheProductName()
        {
            _b.Rows("Product_Class", "product_code", "FXO1");
            _b.Rows("SpecialSpread", "SSEId:int,Product,CustomerCode,SpecialSpread", "12,FXO1,CUST2,0.25", "13,FXO2,CUST3,0.5");

            // Every flag is N except HideBidAskSpread, which is Y. Product is given by its name
            // "FX Option", dealer is ALL, and the currency, book and customer filters are empty.
            string body = Call("Spreads", "ISpreads", "DB_Get_SplSpread_Data",
                "<I_strEnableAdvancedSpreadRulesFeature>N</I_strEnableAdvancedSpreadRulesFeature><strSpecialSpreadBasedOnType>N</strSpecialSpreadBasedOnType>"
                + "<strValidateAccreditedInvestorStatusDuringDealBooking>N</strValidateAccreditedInvestorStatusDuringDealBooking><strUseSpecialSpreadForBankStaff>N</strUseSpecialSpreadForBankStaff>"
                + "<I_EntityId>8</I_EntityId><I_ProductCode>FX Option</I_ProductCode><I_DealerCode>ALL</I_DealerCode><I_DepCcy></I_DepCcy><I_BkCode></I_BkCode><I_CustCode></I_CustCode>"
                + "<strRULSPR_ShowAdditionalColumn>N</strRULSPR_ShowAdditionalColumn><strRULSPR_ShowCustDirection>N</strRULSPR_ShowCustDirection><strRULSPR_HideBidAskSpread>Y</strRULSPR_HideBidAskSpread>");

            // Product_Class maps the name to FXO1, so spread 12 (FXO1) comes back and the FXO2 row
            // with CUST3 does not.
            Assert.Contains("SSEId>12<", body);
            Assert.DoesNotContain("CUST3", body);
            string sql = _b.SqlOutput;
            Assert.Contains("AND Product =@I_ProdCode", sql);
            Assert.Contains("@I_ProdCode=FXO1", sql);
        }

        [Fact]
        public void Spreads_DB_Insert_SpecialSpread_InsertsTheRuleAndItsAuditRow()
        {
            _b.Rows("COLUMNPROPERTY", "IsIdentity:int", "1");

            // Spread's defaults plus location Default, entity 8 and product FXO, followed by
            // Switches.
            string body = Call("Spreads", "ISpreads", "DB_Insert_SpecialSpread", "<l_EntityID>8</l_EntityID>" + Spread("drproduct", "ColLocationName=Default")
                + "<strproductcode>FXO</strproductcode>" + Switches);

            Assert.Contains("DB_Insert_SpecialSpreadResult>true<", body);
            string sql = _b.SqlOutput;
            Assert.Contains("..SpecialSpread(", sql);
            // The customer code from Spread's defaults is written into the insert as a quoted
            // literal.
            Assert.Contains("'CUST9',", sql);
            Assert.Contains("..SpecialSpread_Log(", sql);

            // A location that Location_Master does not hold is stored as Default's 0.
            Assert.Contains("DB_Insert_SpecialSpreadResult>true<", Call("Spreads", "ISpreads", "DB_Insert_SpecialSpread", "<l_EntityID>8</l_EntityID>"
                + Spread("drproduct", "ColLocationName=Paris") + "<strproductcode>FXO</strproductcode>" + Switches));
        }

        [Fact]
        public void Spreads_DB_Insert_SpecialSpread_RefusesARuleThatStands()
        {
            _b.Rows("SpecialSpread", "SpreadID:int,Product", "3,FXO");

            // The stored FXO row is expected to meet the existence check for Spread's defaults, so
            // nothing is inserted.
            string body = Call("Spreads", "ISpreads", "DB_Insert_SpecialSpread", "<l_EntityID>8</l_EntityID>" + Spread("drproduct") + "<strproductcode>FXO</strproductcode>" + Switches);

            Assert.Contains("DB_Insert_SpecialSpreadResult>false<", body);
            Assert.DoesNotContain("INSERT INTO", _b.SqlOutput);

            // A rule that differs from the stored one only in its maturity band is no repeat.
            _b.Rows("SpecialSpread", "SpreadID:int,Product,MaturityBand", "3,FXO,M1");
            _b.Rows("COLUMNPROPERTY", "IsIdentity:int", "1");
            Assert.Contains("DB_Insert_SpecialSpreadResult>true<", Call("Spreads", "ISpreads", "DB_Insert_SpecialSpread", "<l_EntityID>8</l_EntityID>"
                + Spread("drproduct", "ColMaturityBand=M2", "ColLocationName=Default") + "<strproductcode>FXO</strproductcode>" + Switches));
        }

        [Fact]
        public void Spreads_DB_Update_SpecialSpread_LogsTheOldAndTheNewValuesAroundTheUpdate()
        {
            _b.Rows("SpecialSpread", "SpreadID:int,Product", "21,FXO");
            _b.Rows("COLUMNPROPERTY", "IsIdentity:int", "1");

            // ColFix=21 and I_SpreadID 21 both name the stored rule. EntitySwitches adds entity id
            // 8 as a string.
            string body = Call("Spreads", "ISpreads", "DB_Update_SpecialSpread", Spread("drproduct", "ColFix=21", "ColLocationName=Default")
                + "<I_SpreadID>21</I_SpreadID><l_EntityId>8</l_EntityId><strproductCode>FXO</strproductCode>"
                + EntitySwitches);

            Assert.Contains("DB_Update_SpecialSpreadResult>true<", body);
            string sql = _b.SqlOutput;
            Assert.Contains("..SpecialSpread WITH(ROWLOCK) SET", sql);
            Assert.Contains("@SpreadID=21", sql);
            // Splitting on the log insert marker gives three pieces when it occurs exactly twice:
            // one log insert before the update and one after.
            Assert.Equal(3, sql.Split(new[] { "SpecialSpread_Log(" }, StringSplitOptions.None).Length);
            // The log's SequenceId is computed inside SQL as the table's current maximum plus one.
            Assert.Contains(",(SELECT MAX(SequenceId)+1 FROM", sql);

            // A location that Location_Master does not hold is stored as Default's 0.
            Assert.Contains("DB_Update_SpecialSpreadResult>true<", Call("Spreads", "ISpreads", "DB_Update_SpecialSpread", Spread("drproduct", "ColFix=21", "ColLocationName=Paris")
                + "<I_SpreadID>21</I_SpreadID><l_EntityId>8</l_EntityId><strproductCode>FXO</strproductCode>" + EntitySwitches));
        }

        [Fact]
        public void Spreads_DB_Delete_SpecialSpread_DeletesTheRuleOfTheEntityAndLogsIt()
        {
            _b.Rows("SpecialSpread", "SpreadID:int,Product", "31,FXO");
            _b.Rows("COLUMNPROPERTY", "IsIdentity:int", "1");

            // The delete takes the spread id and entity, then the rule, then DeleteSwitches in its
            // own order.
            string body = Call("Spreads", "ISpreads", "DB_Delete_SpecialSpread", "<I_SpreadID>31</I_SpreadID><l_EntityId>8</l_EntityId>" + Spread("drproduct")
                + DeleteSwitches);

            Assert.Contains("DB_Delete_SpecialSpreadResult>true<", body);
            string sql = _b.SqlOutput;
            Assert.Contains("DELETE FROM SpecialSpread", sql);
            // The entity is quoted and the spread id is inlined in an IN list.
            Assert.Contains("WHERE Spread_Entity_Id = '8' AND SpreadID IN (31)", sql);
            Assert.Contains("..SpecialSpread_Log(", sql);
        }

        [Fact]
        public void Spreads_DB_Get_Spread_Audit_Details_Makerchecker_ListsThePendingLogEntriesOfTheProduct()
        {
            _b.Rows("specialspread_log", "SSEId:int,CustomerCode", "61,CUST5");

            string body = Call("Spreads", "ISpreads", "DB_Get_Spread_Audit_Details_Makerchecker", "<entity_ID>8</entity_ID><product_code>FXO</product_code>");

            Assert.Contains("SSEId>61<", body);
            Assert.Contains("CustomerCode>CUST5<", body);
            string sql = _b.SqlOutput;
            // Log entries count as pending when their status is Pending or New, and the product
            // code is bound as a parameter.
            Assert.Contains("(SS.Verification_Status = 'Pending' OR SS.Verification_Status = 'New')", sql);
            Assert.Contains("@product_code=FXO", sql);
        }

        [Fact]
        public void Spreads_DB_Reject_status_MakerChecker_ReturnsARejectedChangeToTheLastCheckedStatus()
        {
            // The log row's Approved status is what a Rejected item is expected to be set back to.
            _b.Rows("specialspread_log", "Verification_Status", "Approved");
            _b.Rows("COLUMNPROPERTY", "IsIdentity:int", "1");

            // Verification_status joins Spread's defaults. It sorts after every "Col" name because
            // 'V' is above 'C'.
            string body = Call("Spreads", "ISpreads", "DB_Reject_status_MakerChecker", "<drproduct>" + Spread("a:SpreadDetails", "ColFix=71", "Verification_status=Rejected")
                + "</drproduct><l_EntityId>8</l_EntityId><strproductCode>FXO</strproductCode>"
                + EntitySwitches);

            Assert.Contains("DB_Reject_status_MakerCheckerResult>true<", body);
            string sql = _b.SqlOutput;
            Assert.Contains("set Verification_Status = @Verification_Status", sql);
            // The status is bound as a parameter with the value read from the log, not the
            // Rejected value sent.
            Assert.Contains("@Verification_Status=Approved", sql);

            // An item that is not rejected is passed over.
            Assert.Contains("DB_Reject_status_MakerCheckerResult>true<", Call("Spreads", "ISpreads", "DB_Reject_status_MakerChecker", "<drproduct>"
                + Spread("a:SpreadDetails", "ColFix=72", "Verification_status=Approved") + "</drproduct><l_EntityId>8</l_EntityId><strproductCode>FXO</strproductCode>" + EntitySwitches));
        }

        [Fact]
        public void Spreads_IsColumnExist_AsksTheDatabaseForTheColumn()
        {
            // The same arguments are sent before and after a SysColumns row names the column.
            const string Args = "<TableName>SpecialSpread</TableName><ColumnName>Fundclass</ColumnName><DbName>DCDDBName</DbName>";
            // With no SysColumns row handed over yet, the answer is false.
            Assert.Contains("IsColumnExistResult>false<", Call("Spreads", "ISpreads", "IsColumnExist", Args));

            _b.Rows("SysColumns", "COLUMN_NAME", "Fundclass");

            Assert.Contains("IsColumnExistResult>true<", Call("Spreads", "ISpreads", "IsColumnExist", Args));
            Assert.Contains("@ColumnName=Fundclass", _b.SqlOutput);
        }

        [Fact]
        public void Spreads_DB_Insert_SpecialSpread_MakerChecker_InsertsTheRuleForChecking()
        {
            _b.Rows("COLUMNPROPERTY", "IsIdentity:int", "1");

            // Verification_status New goes with the insert and is bound as a parameter.
            string body = Call("Spreads", "ISpreads", "DB_Insert_SpecialSpread_MakerChecker", "<l_EntityID>8</l_EntityID>" + Spread("drproduct", "ColLocationName=Default", "Verification_status=New")
                + "<strproductcode>FXO</strproductcode>" + Switches);

            Assert.Contains("DB_Insert_SpecialSpread_MakerCheckerResult>true<", body);
            string sql = _b.SqlOutput;
            Assert.Contains("..SpecialSpread(", sql);
            Assert.Contains("@Verification_status=New", sql);
        }

        [Fact]
        public void Spreads_DB_Update_SpecialSpread_MakerChecker_MarksTheRuleOfTheEntityChecked()
        {
            // AuditedRule supplies rule 41 of entity 8 with every audited column present but
            // empty.
            AuditedRule(41);

            string body = Call("Spreads", "ISpreads", "DB_Update_SpecialSpread_MakerChecker", Spread("drproduct", "ColFix=41", "Verification_status=Pending")
                + "<l_EntityId>8</l_EntityId><strproductCode>FXO</strproductCode>" + EntitySwitches);

            Assert.Contains("DB_Update_SpecialSpread_MakerCheckerResult>true<", body);
            string sql = _b.SqlOutput;
            // CheckedBy is set from the bound strUser, and the rule is named by the bound ColFix
            // 41.
            Assert.Contains("CheckedBy = @strUser", sql);
            Assert.Contains("@ColFix=41", sql);

            // A stored rule without bid and offer values is logged with them empty.
            _b.Rows("SpecialSpread", "SpreadID:int,Product,Spread_Entity_Id,BidValue:decimal,OfferValue:decimal," + AuditedColumns, "42,FXO,8,," + new string(',', AuditedColumns.Split(',').Length));
            Assert.Contains("DB_Update_SpecialSpread_MakerCheckerResult>true<", Call("Spreads", "ISpreads", "DB_Update_SpecialSpread_MakerChecker", Spread("drproduct", "ColFix=42", "Verification_status=Pending")
                + "<l_EntityId>8</l_EntityId><strproductCode>FXO</strproductCode>" + EntitySwitches));
        }

        [Fact]
        public void Spreads_DB_Approve_Status_MakerChecker_WritesTheCheckedValuesOfEachRule()
        {
            AuditedRule(51);

            // Dates are sent as day, month name and year text.
            string body = Call("Spreads", "ISpreads", "DB_Approve_Status_MakerChecker", "<drproduct>" + Spread("a:SpreadDetails", "ColFix=51", "Verification_status=Approved", "ColStartDate=05-Jan-2026", "ColEndDate=31-Dec-2026")
                + "</drproduct><l_EntityId>8</l_EntityId><strproductCode>FXO</strproductCode>"
                + EntitySwitches);

            Assert.Contains("DB_Approve_Status_MakerCheckerResult>true<", body);
            string sql = _b.SqlOutput;
            Assert.Contains("..SpecialSpread WITH(ROWLOCK) SET", sql);
            // The approve writes the product from the request, bound as @ColProduct.
            Assert.Contains("@ColProduct=FXO", sql);

            // A rule without dates stores '' for them.
            string undated = Call("Spreads", "ISpreads", "DB_Approve_Status_MakerChecker", "<drproduct>" + Spread("a:SpreadDetails", "ColFix=51", "Verification_status=Approved")
                + "</drproduct><l_EntityId>8</l_EntityId><strproductCode>FXO</strproductCode>" + EntitySwitches);
            Assert.Contains("DB_Approve_Status_MakerCheckerResult>true<", undated);
            sql = _b.SqlOutput;
            Assert.Contains("ValidFrom =''", sql);
            Assert.Contains("ValidTo =''", sql);
        }

        [Fact]
        public void Spreads_DB_Delete_SpecialSpread_MakerChecker_DeletesTheRuleOfTheEntity()
        {
            AuditedRule(61);

            // Rule 61 is handed over through AuditedRule and deleted by id within entity 8.
            string body = Call("Spreads", "ISpreads", "DB_Delete_SpecialSpread_MakerChecker", "<I_SpreadID>61</I_SpreadID><l_EntityId>8</l_EntityId>" + Spread("drproduct")
                + DeleteSwitches);

            Assert.Contains("DB_Delete_SpecialSpread_MakerCheckerResult>true<", body);
            string sql = _b.SqlOutput;
            // Unlike the non-checker delete, this one binds both the entity and the spread id as
            // parameters.
            Assert.Contains("..SpecialSpread  WHERE Spread_Entity_Id = @l_EntityId AND SpreadID = @I_SpreadID", sql);
            Assert.Contains("@I_SpreadID=61", sql);
        }

        [Fact]
        public void Spreads_DB_GetSpreadData_ModeBased_CommonData_ReadsTheRulesOfTheEntity()
        {
            _b.Rows("SpecialSpread", "SSEId:int,Product,CustomerCode", "14,Default,CUST4");

            // The advanced feature is Y and HideBidAskSpread is N, with product Default and
            // customer CUST4.
            string body = Call("Spreads", "ISpreads", "DB_GetSpreadData_ModeBased_CommonData",
                "<I_strEnableAdvancedSpreadRulesFeature>Y</I_strEnableAdvancedSpreadRulesFeature><strSpecialSpreadBasedOnType>N</strSpecialSpreadBasedOnType>"
                + "<strValidateAccreditedInvestorStatusDuringDealBooking>N</strValidateAccreditedInvestorStatusDuringDealBooking><strUseSpecialSpreadForBankStaff>N</strUseSpecialSpreadForBankStaff>"
                + "<I_EntityId>8</I_EntityId><I_ProductCode>Default</I_ProductCode><I_DealerCode>ALL</I_DealerCode><I_DepCcy></I_DepCcy><I_BkCode></I_BkCode><I_CustCode>CUST4</I_CustCode>"
                + "<strRULSPR_ShowAdditionalColumn>N</strRULSPR_ShowAdditionalColumn><strRULSPR_ShowCustDirection>N</strRULSPR_ShowCustDirection><strRULSPR_HideBidAskSpread>N</strRULSPR_HideBidAskSpread>");

            Assert.Contains("SSEId>14<", body);
            string sql = _b.SqlOutput;
            // Product Default is written into the SQL as a literal, while the customer code is
            // bound.
            Assert.Contains("AND Product ='Default'", sql);
            Assert.Contains("AND CustomerCode =@I_CustCode", sql);
            // Under these flags the expected query selects Bid_Spread as the BidSpread column.
            Assert.Contains("Bid_Spread as [BidSpread]", sql);
        }

        // Spreads' look-ups, each one SELECT whose rows it maps: DB_Get_CustomerIDType (Entity_Member_Map),
        // DB_Get_DealerGroup (RM_Group_Master), DB_Get_RelPackageCode, DB_GetAuthSign (Common_Data),
        // DB_FillAssetsControl (AssetDef), DB_Read_Customer_Types and DB_ProductCode_Mode_based (Product_Class).
        [Fact]
        public void Spreads_LookUps_MapTheRowsOfTheirTables()
        {
            _b.Rows("RM_Group_Master", "RM_Group_Name", "Desk A");
            _b.Rows("Common_Data", "Data_Value", "SIGNER1");
            _b.Rows("Product_Class", "Product_Name,Product_Code,Internal_Product_Class", "FX Option,FXO,FX");
            const string S = "Spreads", C = "ISpreads";

            // DB_Get_DealerGroup takes an entity id, and DB_GetAuthSign takes nothing.
            Assert.Contains("RM_Group_Name>Desk A<", Call(S, C, "DB_Get_DealerGroup", "<I_lngEntityId>4</I_lngEntityId>"));
            Assert.Contains("Data_Value>SIGNER1<", Call(S, C, "DB_GetAuthSign", ""));
            string products = Call(S, C, "DB_ProductCode_Mode_based", "<mode>FX</mode>");
            Assert.Contains("Product_Code>FXO<", products);
            Assert.Contains("Internal_Product_Class>FX<", products);
            string sql = _b.SqlOutput;
            Assert.Contains("WHERE Data_Type='SIGN_AUTH'", sql);
            // The product list by mode filters on Internal_Product_Class, bound as @Mode.
            Assert.Contains("WHERE Internal_Product_Class = @Mode", sql);
            Assert.Contains("@Mode=FX", sql);
        }

        // MaturityBand's look-ups, each one SELECT whose rows it maps: Get_ProductList (Product_Class) and Get_Asset_Pair (AssetDef).
        [Fact]
        public void MaturityBand_LookUps_MapTheRowsOfTheirTables()
        {
            _b.Rows("Product_Class", "ProductName,ProductCode,IntProductClass,ProductID", "FX Option,FXO,FX,3");
            _b.Rows("AssetDef", "ID:bigint,Code", "4,CHF");

            // Get_ProductList takes an entity id, and Get_Asset_Pair takes no arguments.
            string body = Call("MaturityBand", "IMaturityBand", "Get_ProductList", "<EntityID>1</EntityID>");

            Assert.Contains("ProductCode>FXO<", body);
            Assert.Contains("IntProductClass>FX<", body);
            Assert.Contains("Code>CHF<", Call("MaturityBand", "IMaturityBand", "Get_Asset_Pair", ""));
        }

        [Fact]
        public void MaturityBand_Get_BandDelta_Table_KeepsTheBandsOfTheProductWhenTheTierIsByProduct()
        {
            _b.Rows("BandDelta", "id:bigint,BandCode,Product_Code", "1,D1,FXO", "2,D2,EQO");

            // With the delta tier set by product, only bands whose product code matches FXO come
            // back, so D1 stays and D2 does not.
            string body = Call("MaturityBand", "IMaturityBand", "Get_BandDelta_Table", "<EntityID>5</EntityID><Product>FXO</Product><strUseProductBasedDeltalTier>Y</strUseProductBasedDeltalTier>");

            Assert.Contains("BandCode>D1<", body);
            Assert.DoesNotContain("D2", body);
            Assert.Contains("AND BD.Product_code = @strProduct", _b.SqlOutput);
        }

        // Get_BandMaturity_Table and Get_BandNotional_Table (one path, their own tables) take the product's name and read the bands of its code.
        [Fact]
        public void MaturityBand_Get_BandMaturityAndNotional_Table_KeepTheBandsOfTheNamedProductsCode()
        {
            _b.Rows("Product_Class", "product_code", "FXO1");
            _b.Rows("BandMaturity", "id:bigint,BandCode,Product_Code", "1,M1,FXO1", "2,M2,EQO");
            _b.Rows("BandNotional", "id:bigint,BandCode,Product_Code", "3,N1,FXO1", "4,N2,EQO");
            // Args fills {0} in both tags, so each call sends its own tier flag, one for maturity
            // and one for notional.
            const string Args = "<I_entityID>5</I_entityID><strProduct>FX Option</strProduct><{0}>Y</{0}>";

            string maturity = Call("MaturityBand", "IMaturityBand", "Get_BandMaturity_Table", string.Format(Args, "strUseProductBasedMaturityTier"));
            string notional = Call("MaturityBand", "IMaturityBand", "Get_BandNotional_Table", string.Format(Args, "strUseProductBasedNotionalTier"));

            Assert.Contains("BandCode>M1<", maturity);
            Assert.DoesNotContain("M2", maturity);
            Assert.Contains("BandCode>N1<", notional);
            Assert.DoesNotContain("N2", notional);
            // Both calls resolve "FX Option" through Product_Class to FXO1 and bind it as
            // @ProductCode.
            Assert.Contains("@ProductCode=FXO1", _b.SqlOutput);
        }

        [Fact]
        public void MaturityBand_Is_BandCode_Mapped_toException_TellsWhetherAnExceptionRuleUsesTheBand()
        {
            _b.Rows("Exception_Rules", "MaturityBand,ER_Entity_Id,Product", "M1,5,FXO");
            // The same request is sent with band M1, which the stored exception rule uses, and
            // with M2, which no rule uses.
            const string Args = "<BandType>BandMaturity</BandType><BandCode>{0}</BandCode><EntityID>5</EntityID><Product>FXO</Product>";

            Assert.Contains("Result>true<", Call("MaturityBand", "IMaturityBand", "Is_BandCode_Mapped_toException", string.Format(Args, "M1")));
            Assert.Contains("Result>false<", Call("MaturityBand", "IMaturityBand", "Is_BandCode_Mapped_toException", string.Format(Args, "M2")));
        }

        [Fact]
        public void MaturityBand_Insert_Update_ALL_Band_Data_InsertsANewBandAndLogsIt()
        {
            _b.Rows("BandMaturity_Log", "AuditID:int", "9");
            _b.Rows("COLUMNPROPERTY", "IsIdentity:int", "1");

            // An empty ID asks for an insert. The bounds carry thousands separators, and the
            // product is sent padded and in lower case.
            string body = Call("MaturityBand", "IMaturityBand", "Insert_Update_ALL_Band_Data",
                "<oBand_Parameter " + Bands + "><a:Band_Parameter><a:BandCode>M3</a:BandCode><a:BandDescription>3M</a:BandDescription><a:LowerBound>1,000</a:LowerBound>"
                + "<a:UpperBound>2,000</a:UpperBound><a:ID></a:ID><a:ProductCode>FXO</a:ProductCode><a:UserID>ops</a:UserID></a:Band_Parameter></oBand_Parameter>"
                + "<BandMode>BandMaturity</BandMode><strI_Band_Entity>5</strI_Band_Entity><strUseProductBasedMaturityTier>Y</strUseProductBasedMaturityTier>"
                + "<strProduct> fxo </strProduct><strUseProductBasedNotionalTier>N</strUseProductBasedNotionalTier>");

            Assert.Contains("Insert_Update_ALL_Band_DataResult>true<", body);
            string sql = _b.SqlOutput;
            Assert.Contains("..BandMaturity  (", sql);
            // The lower bound sent as 1,000 is bound as 1000, so the separator is removed before
            // binding.
            Assert.Contains("@LowerBound=1000", sql);
            // The log row takes AuditID 10, one above the 9 handed to BandMaturity_Log.
            Assert.Contains(")Values(10,@BandCode", sql);
        }

        [Fact]
        public void MaturityBand_Insert_Update_ALL_Band_Data_StopsAtABandCodeThatStands()
        {
            // A BandMaturity row with code M3 already stands, so inserting M3 answers false and no
            // INSERT appears.
            _b.Rows("BandMaturity", "ID,BandCode", "2,M3");

            string body = Call("MaturityBand", "IMaturityBand", "Insert_Update_ALL_Band_Data",
                "<oBand_Parameter " + Bands + "><a:Band_Parameter><a:BandCode>M3</a:BandCode><a:LowerBound>1</a:LowerBound><a:UpperBound>2</a:UpperBound><a:ID></a:ID>"
                + "</a:Band_Parameter></oBand_Parameter><BandMode>BandMaturity</BandMode><strI_Band_Entity>5</strI_Band_Entity>"
                + "<strUseProductBasedMaturityTier>Y</strUseProductBasedMaturityTier><strProduct>FXO</strProduct><strUseProductBasedNotionalTier>N</strUseProductBasedNotionalTier>");

            Assert.Contains("Insert_Update_ALL_Band_DataResult>false<", body);
            Assert.DoesNotContain("INSERT INTO", _b.SqlOutput);
        }

        // An update of a maturity, notional or delta band names the band by its ID within the entity, as the delete and the reads do,
        // so another entity's band of that ID stays as it is.
        [Fact]
        public void MaturityBand_Insert_Update_ALL_Band_Data_UpdatesTheBandOfTheEntity()
        {
            _b.Rows("BandNotional_Log", "AuditID:int", "9");
            _b.Rows("BandDelta_Log", "AuditID:int", "9");

            // ID 14 asks for an update, and the same request is sent for each of the three band
            // tables.
            foreach (string mode in new[] { "BandMaturity", "BandNotional", "BandDelta" })
            {
                string body = Call("MaturityBand", "IMaturityBand", "Insert_Update_ALL_Band_Data",
                    "<oBand_Parameter " + Bands + "><a:Band_Parameter><a:BandCode>M4</a:BandCode><a:LowerBound>1</a:LowerBound><a:UpperBound>2</a:UpperBound>"
                    + "<a:DenominationDelta>USD</a:DenominationDelta><a:ID>14</a:ID><a:DenominationCcy>USD</a:DenominationCcy></a:Band_Parameter></oBand_Parameter>"
                    + "<BandMode>" + mode + "</BandMode><strI_Band_Entity>5</strI_Band_Entity><strUseProductBasedMaturityTier>N</strUseProductBasedMaturityTier>"
                    + "<strProduct>FXO</strProduct><strUseProductBasedNotionalTier>N</strUseProductBasedNotionalTier>");

                Assert.Contains("Insert_Update_ALL_Band_DataResult>true<", body);
            }
            // The three WHERE clauses are checked on the SQL recorded across the loop, each with
            // its table's entity column: BM_, BN_ or BD_.
            string sql = _b.SqlOutput;
            Assert.Contains("Product_code=@ProductCode WHERE ID=@ID AND BM_Entity_Id=@EntityID", sql);
            Assert.Contains("Product_code=@ProductCode  WHERE ID= @ID AND BN_Entity_Id=@EntityID", sql);
            Assert.Contains("Product_code=@ProductCode  WHERE ID= @ID AND BD_Entity_Id=@EntityID", sql);
        }

        [Fact]
        public void MaturityBand_Delete_Band_Data_DeletesTheBandOfTheEntityAndLogsItsOldValues()
        {
            _b.Rows("BandMaturity_Log", "AuditID:int", "41");

            // The struct names band M6, ID 14 of entity 5, and is deleted from BandMaturity.
            string body = Call("MaturityBand", "IMaturityBand", "Delete_Band_Data", "<BandType>BandMaturity</BandType><stuctAllDeltaBand_Struct " + Bands
                + "><a:BandCode>M6</a:BandCode><a:ID>14</a:ID><a:I_Band_Entity>5</a:I_Band_Entity><a:UserID>ops</a:UserID></stuctAllDeltaBand_Struct>");

            Assert.Contains("Delete_Band_DataResult>true<", body);
            string sql = _b.SqlOutput;
            Assert.Contains("..BandMaturity WITH (ROWLOCK)  where BM_Entity_Id=@EntityID AND ID=@ID", sql);
            // The old values are logged under AuditID 42, one above the 41 handed to
            // BandMaturity_Log.
            Assert.Contains(")Values(42,@BandCode", sql);
            Assert.Contains("@BandCode=M6", sql);
        }

        [Fact]
        public void MaturityBand_GetDenomination_Maturity_Data_ReadsTheCommonDataOfTheType()
        {
            _b.Rows("Common_Data", "Data_Value", "USD");

            string body = Call("MaturityBand", "IMaturityBand", "GetDenomination_Maturity_Data", "<strDataType>Denomination</strDataType>");

            Assert.Contains("Data_Value>USD<", body);
            // The data type is bound as @Data_Type, so the Common_Data read filters on the type
            // sent.
            Assert.Contains("@Data_Type=Denomination", _b.SqlOutput);
        }
    }
}
