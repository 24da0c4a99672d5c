/*
 * Exercises the PelroRio market-data, static-data and DCI save SOAP services, and the DCIPricing
 * service, end to end. Each test follows the same order: it registers settings and table rows on
 * the shared BackEndFixture, posts one operation through Call, then searches the reply text and
 * the recorded SQL text in SqlOutput for fragments. Call builds the address from the part name and
 * the service name, and names the contract "I" plus the service. Market, Static and Save each fix
 * one service, and Req turns "name=value" strings into a data-contract request element. The xUnit
 * collection attribute keeps the tests of the BackEnd collection from running in parallel, so one
 * test's seeded rows and recorded SQL do not interleave with another's.
 */
using System;
using System.Linq;
using Xunit;

namespace BackEnd.Tests
{
    /// <summary>079_PelroRio: the DCI market data, static data and save services (SOAP), as the host hosts them.</summary>
    [Collection("BackEnd")]
    public class DciServicesTests
    {
        /// <summary>
        /// Part names the hosted part whose address Call asks for; every service called in this
        /// class, DCIPricing included, is looked up under it.
        /// </summary>
        private const string Part = "079_PelroRio";
        /// <summary>
        /// The fragment is left open after its trailing dot. A caller appends the contract folder
        /// name and the closing quote, as Req does, and as the inline request bodies in StaticReads
        /// and MarketReads do with "\"&gt;". For example, Ns + "PelroRio_GetAll_Static_Data\"&gt;"
        /// declares the a: prefix for that folder.
        /// </summary>
        private const string Ns = "xmlns:a=\"http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.";
        private readonly BackEndFixture _b;

        /// <summary>
        /// xUnit creates a class instance for each test and passes the collection's fixture in
        /// here, so state kept on the fixture outlives any one test.
        /// </summary>
        public DciServicesTests(BackEndFixture b)
        {
            _b = b;
        }

        /// <summary>
        /// Sends one SOAP operation and returns the reply text. Any status other than 200 fails the
        /// test, with the reply as the failure message so that a fault body shows in the output.
        /// </summary>
        private string Call(string service, string operation, string body)
        {
            var (status, answer) = _b.Soap(_b.Address(Part, service), "I" + service, operation, body);
            // The status is cast to int before the comparison, and the answer is the message shown
            // when the comparison fails.
            Assert.True(200 == (int)status, answer);
            return answer;
        }

        /// <summary>
        /// Market, Static and Save only pin the service name. The operation and body still come
        /// from each test.
        /// </summary>
        private string Market(string operation, string body) => Call("PelroRio_GetAll_Market_Data", operation, body);

        /// <summary>
        /// P appends the product code DCD and the mode Q as two extra parameter elements. Bodies
        /// add it at their end, and DB_SaveAll_DCI_Data and DB_Save_PriceLog add it after their
        /// request element.
        /// </summary>
        private const string P = "<I_ProductCode>DCD</I_ProductCode><I_Mode>Q</I_Mode>";

        private string Static(string operation, string body) => Call("PelroRio_GetAll_Static_Data", operation, body);

        /// <summary>
        /// Save builds the request with Req under the given element name, always in the
        /// PelroRio_SaveAll_DCI_Data contract folder. An operation whose request lives in another
        /// folder, such as RollOver_Update_ParentDeal, builds its body with Req and passes it to
        /// Call directly.
        /// </summary>
        private string Save(string operation, string request, params string[] members) =>
            Call("PelroRio_SaveAll_DCI_Data", operation, Req(request, "PelroRio_SaveAll_DCI_Data", members));

        /// <summary>A request object: its members in the (ordinal) order the serializer reads them.</summary>
        private static string Req(string name, string contracts, params string[] members)
        {
            // Each member is split at its first '=' only, so a value may itself contain '=', and
            // "Accredited_Investor_YN=" gives an empty element. A member with no '=' leaves a
            // one-element array, and m[1] then throws IndexOutOfRangeException. Ordinal order puts
            // capitals before lowercase: the AddWorkingDays members come out as AltCcy, DepoCcy,
            // EntityId, LocalCcy, ProductId, iDaysToAdd, sDate. Duplicate names are kept as
            // separate elements.
            return "<" + name + " " + Ns + contracts + "\">" + string.Concat(members.Select(m => m.Split(new[] { '=' }, 2))
                .OrderBy(m => m[0], StringComparer.Ordinal).Select(m => "<a:" + m[0] + ">" + m[1] + "</a:" + m[0] + ">")) + "</" + name + ">";
        }

        // The band reads, each the rows of its band table mapped onto its contract: DB_Get_YieldBand, DB_Get_MaturityBand, DB_Get_DeltaBand, DB_Get_NotionalBand.
        [Theory]
        [InlineData("DB_Get_YieldBand", "<I_DepoCcy>USD</I_DepoCcy><I_EntityID>4</I_EntityID>", "bandyield", "FROM bandyield")]
        [InlineData("DB_Get_MaturityBand", "<I_DepoCcy>USD</I_DepoCcy><I_EntityID>4</I_EntityID><I_ProductCode>DCD</I_ProductCode>", "BandMaturity", "@I_ProductCode=DCD")]
        [InlineData("DB_Get_DeltaBand", "<I_CcyPair>USD/SGD</I_CcyPair><I_EntityID>4</I_EntityID><ProductCode>DCD</ProductCode><ProductID>7</ProductID>", "banddelta", "@I_CcyPair=USD/SGD")]
        [InlineData("DB_Get_NotionalBand", "<I_Ccy>USD</I_Ccy><I_EntityID>4</I_EntityID><I_ProductCode>DCD</I_ProductCode>", "BandNotional", "FROM BandNotional")]
        public void BandReads_MapTheBandRows(string operation, string body, string table, string sql)
        {
            // Each case seeds the same single band row, 3, B3, "Up to 1M", so an empty mapped list
            // fails the reply checks.
            _b.Settings();
            // The table name is given per case in its own casing: bandyield, BandMaturity,
            // banddelta, BandNotional. The :int suffix types the ID column, and the other columns
            // carry no suffix.
            _b.Rows(table, "ID:int,BandCode,BandDescription", "3,B3,Up to 1M");

            string answer = Market(operation, body);

            // Matching "BandCode>B3<" rather than a whole element lets the reply use any namespace
            // prefix on its element names.
            Assert.Contains("BandCode>B3<", answer);
            Assert.Contains("BandDescription>Up to 1M<", answer);
            // The SQL fragment differs by case: a FROM clause for the yield and notional bands,
            // and the product or pair parameter with its sent value for the maturity and delta
            // bands.
            Assert.Contains(sql, _b.SqlOutput);
        }

        /// <summary>
        /// With the product-based maturity tier setting at Y, the query must add the Product_Code
        /// filter. With N it must leave the filter out, even though the body still sends
        /// I_ProductCode DCD.
        /// </summary>
        [Theory]
        [InlineData("Y", true)]
        [InlineData("N", false)]
        public void DB_Get_MaturityBand_FiltersByProductOnlyWithProductBasedTiers(string setting, bool filtered)
        {
            // The setting is one comma-separated entry. The case value fills its second and fourth
            // fields, and the 4 matches the I_EntityID sent below.
            _b.Settings("UseProductBasedMaturityTier," + setting + ",4," + setting);

            Market("DB_Get_MaturityBand", "<I_DepoCcy>USD</I_DepoCcy><I_EntityID>4</I_EntityID><I_ProductCode>DCD</I_ProductCode>");

            // The reply is ignored here. Only whether the exact filter text appears in SqlOutput
            // is compared with the expected flag.
            Assert.Equal(filtered, _b.SqlOutput.Contains("AND Product_Code = @I_ProductCode"));
        }

        /// <summary>
        /// Two Product_Class rows force a choice: asking for class CLD must answer the second row's
        /// id 13 and its name, not the DCD row's 12.
        /// </summary>
        [Fact]
        public void GetProductInfoDetails_AnswersTheProductClassRow()
        {
            _b.Rows("Product_Class", "Internal_Product_Class,Product_Id,Product_Code,Product_Name", "DCD,12,DCD01,Dual Currency", "CLD,13,CLD01,Cash Linked");

            // Req builds reqProdInfo in the market-data contract folder with the single member
            // <a:InternalProductClass>CLD</a:InternalProductClass>.
            string body = Market("GetProductInfoDetails", Req("reqProdInfo", "PelroRio_GetAll_Market_Data", "InternalProductClass=CLD"));

            Assert.Contains("Product_Id>13<", body);
            Assert.Contains("Product_Name>Cash Linked<", body);
            Assert.Contains("ResponseStatus>true<", body);
            // The class must reach the query as the @InternalProductClass parameter with its sent
            // value.
            Assert.Contains("@InternalProductClass=CLD", _b.SqlOutput);
        }

        /// <summary>
        /// No rows are seeded, so class XYZ finds nothing. ResponseStatus must then come back
        /// false, and the call must still return 200.
        /// </summary>
        [Fact]
        public void GetProductInfoDetails_WithoutARow_AnswersNoStatus()
        {
            string body = Market("GetProductInfoDetails", Req("reqProdInfo", "PelroRio_GetAll_Market_Data", "InternalProductClass=XYZ"));

            Assert.Contains("ResponseStatus>false<", body);
        }

        // 6 March 2026 is a Friday: a working day on is the Monday, one back the Thursday, three on the Wednesday.
        [Theory]
        [InlineData(1, "09-Mar-2026")]
        [InlineData(-1, "05-Mar-2026")]
        [InlineData(3, "11-Mar-2026")]
        public void AddWorkingDays_ValueDate_SkipsWeekends(int days, string expected)
        {
            // Seven members go through Req. iDaysToAdd carries the case's signed day count, so -1
            // asks for one working day back.
            string body = Market("AddWorkingDays_ValueDate", Req("oReq", "PelroRio_GetAll_Market_Data",
                "DepoCcy=USD", "AltCcy=SGD", "LocalCcy=SGD", "sDate=2026-03-06", "iDaysToAdd=" + days, "EntityId=4", "ProductId=7"));

            // The final date comes back as dd-MMM-yyyy text. From Friday 6 March, +1 passes over
            // Saturday and Sunday to reach Monday 9 March, and +3 counts Monday, Tuesday and
            // Wednesday to reach 11 March.
            Assert.Contains("sFinalDate>" + expected + "<", body);
            Assert.Contains("HolidayCalendar", _b.SqlOutput);
            // The holiday lookup must receive the three currencies joined in the order DepoCcy,
            // AltCcy, LocalCcy (here USD,SGD,SGD), with the repeated SGD kept.
            Assert.Contains("@I_Currencies=USD,SGD,SGD", _b.SqlOutput);
        }

        [Fact]
        public void GetRolloverInfo_MapsTheDealOfTheNumber()
        {
            // One Deals row for option D100 with customer C7 and currencies USD and SGD. The reply
            // must map the customer and the alternate currency from it.
            _b.Rows("Deals", "OptionId,CustomerId,DepositCurrency,AlternateCurrency", "D100,C7,USD,SGD");

            // The request is built in the DCI_Rollover_DataContract folder, not the market-data
            // one, although it goes to the market-data service.
            string body = Market("GetRolloverInfo", Req("Req", "DCI_Rollover_DataContract", "DealNumber=D100"));

            Assert.Contains("CustomerId>C7<", body);
            Assert.Contains("AlternateCurrency>SGD<", body);
            Assert.Contains("@DealNumber=D100", _b.SqlOutput);
        }

        [Fact]
        public void GET_DB_FindDealRootDetails_SendsTheRequestsDealNumber()
        {
            Market("GET_DB_FindDealRootDetails", Req("Req", "DCI_Rollover_DataContract", "DealNumber=R77"));

            Assert.Contains("@DealNo=R77", _b.SqlOutput);
        }

        // The stand-in answers a scalar with the first column of its file: Rollover_At stands first.
        [Theory]
        [InlineData(false, "")]
        [InlineData(true, "already Rolled over at 01-Mar-2026 12:00:00 AM")]
        public void Verify_RolloverDeal_FindsAnExistingRolloverChild(bool child, string message)
        {
            // Processing_Status gives parent P1 a Rollover_At of 2026-03-01. In the child case the
            // reply's message shows it as 01-Mar-2026 12:00:00 AM, midnight of that day.
            _b.Rows("Processing_Status", "Rollover_At,Deal_Num", "2026-03-01,P1");
            // The child case adds a dealsmisc row whose parent_deal_num is P1, with activation
            // flag 0 and misc5 Rollover. Without that row, P1 has no rollover child.
            if (child) _b.Rows("dealsmisc", "optionid,parent_deal_num,optionactivationflag:int,misc5", "C9,P1,0,Rollover");

            string body = Market("Verify_RolloverDeal", Req("Req", "DCI_Rollover_DataContract", "ParentDealNumber=P1"));

            Assert.Contains("ResponseStatus>true<", body);
            // bool.ToString gives True or False, so ToLowerInvariant is needed to match the
            // serialized true or false. The element name is matched exactly as the reply writes
            // it.
            Assert.Contains("isDuplicateRollloverDeal>" + child.ToString().ToLowerInvariant() + "<", body);
            // In the no-child case the expected message is empty. Contains with an empty string
            // always holds, so that case checks only the status and the flag.
            Assert.Contains(message, body);
            Assert.Contains("@ParentDealNumber=P1", _b.SqlOutput);
        }

        /// <summary>
        /// Both modes must return the seeded W rule. Only DealerInterventionRules must add the
        /// Root_to_Dealer filter to the query.
        /// </summary>
        [Theory]
        [InlineData("ALLRules", false)]
        [InlineData("DealerInterventionRules", true)]
        public void GET_Exception_Rules_KeepsDealerWarningsOnlyInDealerMode(string mode, bool dealerOnly)
        {
            _b.Settings();
            // ManualPriority and SystemPriority are typed bigint, and the reply must show
            // ManualPriority 1 from the single seeded rule.
            _b.Rows("Exception_Rules", "ExceptionType,ManualPriority:bigint,SystemPriority:bigint,Remarks", "W,1,2,Large notional");

            // oRequestParam has twenty-six members. The mode under test goes in
            // ReadExceptionRulesFor, and Accredited_Investor_YN is sent empty.
            string body = Market("GET_Exception_Rules", Req("oRequestParam", "PelroRio_GetAll_Market_Data", "EntityID=4", "ReadExceptionRulesFor=" + mode,
                "ExceptionType=W", "DepoCcy=USD", "AltCcy=SGD", "Notional=1000000", "Tenor=1M", "CalculatedYield=5", "EnteredDelta=20", "CounterpartyCode=CP",
                "BookName=B", "BookGroup=BG", "DealerName=D", "DealerGroup=DG", "CustomerName=C", "CustomerGroup=CG", "CustomerType=CT", "ProductCode=DCD",
                "Accredited_Investor_YN=", "I_NotionalBand=N1", "I_MaturityBand=M1", "I_YieldBand=Y1", "I_DeltaBand=D1", "TradeDate=06-Mar-2026", "LoginID=u", "LoginUserGroup=g"));

            Assert.Contains("Remarks>Large notional<", body);
            Assert.Contains("ManualPriority>1<", body);
            // The filter is matched character for character, with a space before = and none after
            // it.
            Assert.Equal(dealerOnly, _b.SqlOutput.Contains("AND Root_to_Dealer ='Y'"));
        }

        [Fact]
        public void GetCustomers_MapsTheRMsCustomers()
        {
            // CustomerID is typed int. The reply must carry customer 501 and its name.
            _b.Rows("CustomerDetails", "CustomerID:int,CustomerName", "501,Tan Holdings");

            // This calls the static-data service through Call by name, the same route Static
            // takes.
            string body = Call("PelroRio_GetAll_Static_Data", "GetCustomers", "<I_EntityID>4</I_EntityID><I_strRM>rm1</I_strRM>");

            Assert.Contains("CustomerID>501<", body);
            Assert.Contains("CustomerName>Tan Holdings<", body);
            // The SQL record must list the entity and the RM parameters in this order, with one
            // space between them.
            Assert.Contains("@EntityID=4 @RM=rm1", _b.SqlOutput);
        }

        // Static reads that pass their arguments to one query and map its rows: GetBooks, DB_GetCounterparties,
        // GetRateSetName_FromEntity, DB_ValidateCustomerStatus.
        [Theory]
        [InlineData("GetBooks", "<EntityID>4</EntityID>", "BookDetails", "BookId:int,BookName", "11,Treasury", "BookName>Treasury<", "@EntityID=4")]
        [InlineData("DB_GetCounterparties", "", "CounterParty_Master", "CounterParty_ID,CounterParty_Name", "2,Bank A", "CounterParty_Name>Bank A<", "CM_Active_YN = 'Y'")]
        [InlineData("GetRateSetName_FromEntity", "<EntityID>4</EntityID>", "Entity_Master", "Entity_Id,RateSet_Name", "4,Standard", "RateSet_Name>Standard<", "@I_EntityID=4")]
        [InlineData("DB_ValidateCustomerStatus", "<CustomerId>501</CustomerId>", "CustomerDetails", "CustomerId,CustomerActivationFlag,DisabledFlag", "501,0,1", "DisabledFlag>1<", "@CustomerId=501")]
        [InlineData("Get_AdvanceOptionCut", "<I_EntityID>4</I_EntityID><Map_Value>SG</Map_Value>", "AdvanceOptionCutDefinition", "entity_id,Map_Value,OptionCut_Value,OptionCut_ID:bigint", "4,SG,TKY 3PM,2",
            "OptionCut_Value>TKY 3PM<", "@I_EntityID=4 @Map_Value=SG")]
        [InlineData("GetCustomer_Info", "<CustomerID>501</CustomerID><I_EntityID>4</I_EntityID>", "CustomerDetails", "CustomerID:int,CustomerName,RelManager", "501,Tan Holdings,rm1", "RelManager>rm1<", "@CustomerID=501")]
        [InlineData("Get_BookbasedOptionCut", "<I_RM_ID>9</I_RM_ID>", "DealerDetails", "DealerId,Option_Cut", "9,NY 10AM", "Option_Cut>NY 10AM<", "@I_RM_ID=9")]
        [InlineData("GetBookForRelationshipManager", "<I_RM_ID>9</I_RM_ID>", "DealerDetails", "DealerId,BookName,BookId:int", "9,Treasury,11", "BookId>11<", "DD.DealerId = @I_RM_ID")]
        [InlineData("Is_PAN_Individual", "<I_PAN>501</I_PAN>", "Entity_Member_Map", "Member_Type,Misc1", "CT,individual", "Is_PAN_IndividualResult>true<", "@I_PAN=501")]
        [InlineData("Is_This_Shared_Customer", "<I_EntityID>4</I_EntityID><I_CustomerID>501</I_CustomerID>", "Customer_Segment", "SharedYN", "y", "Is_This_Shared_CustomerResult>Y<", "@I_CustomerID=501")]
        [InlineData("GetBookCounterparty", "<I_BookID>11</I_BookID>", "BookMisc", "BookId,Counterparty,Portfolio", "11,Bank A,P1", "Portfolio>P1<", "@I_BookID=11")]
        [InlineData("Get_BookGroupName", "<I_udeFindBookGroupFrom>Book</I_udeFindBookGroupFrom><I_EntityID>4</I_EntityID><I_SearchKey>11</I_SearchKey>", "Book_Group_Master", "Book_Group_Name", "Rates",
            "Get_BookGroupNameResult>Rates<", "BGD.BookId = @I_SearchKey")]
        [InlineData("GetBookType", "<I_BookID>11</I_BookID>", "BookMisc", "BookId,BookType", "11,Tier2", "GetBookTypeResult>Tier2<", "@I_BookID=11")]
        [InlineData("FillCustomerControlMapRM", "<I_RMID>9</I_RMID><I_EntityID>4</I_EntityID><I_blnLoadAllMappedRMCustomer>false</I_blnLoadAllMappedRMCustomer><I_UserID>u1</I_UserID>", "CustomerDetails",
            "CustomerID:int,CustomerName", "501,Tan Holdings", "CustomerName>Tan Holdings<", "AND D.RM_Id = @I_RMID")]
        [InlineData("Get_SCSCode_For_RM", "<ID_Name_Flag>N</ID_Name_Flag><I_RM_ID>9</I_RM_ID><I_RM_Name>lee</I_RM_Name><I_Entity_ID>4</I_Entity_ID>", "DSR_Master", "SCS_Code,DSR_Id:bigint", "ABC,3",
            "SCS_Code>ABC<", "@I_RM_Name=LEE")]
        [InlineData("DB_GetEntityName_FromBookName", "<I_strBookID>11</I_strBookID>", "Entity_Master", "Entity_Name,Member_Id,Member_Type", "Bank A,11,B", "Entity_Name>Bank A<", "@I_strBookID=11")]
        [InlineData("DB_Read_PelroRio_Alert_Messages", "", "KYC_Alert_Details", "KAD_Id:bigint,KAD_Alert_Message", "1,Check KYC", "KAD_Alert_Message>Check KYC<", "KYC_Alert_Details")]
        [InlineData("DB_GetRateSetName_FromBook", "<I_strBookID>11</I_strBookID>", "Entity_Master", "RateSet_Name,Map_Type", "Standard,R", "Map_Type>R<", "@I_strBookID=11")]
        [InlineData("DB_GetOptionCutMappedToBook", "<I_BookID>11</I_BookID>", "BookDetails", "BookId,Option_Cut", "11,TKY", "Option_Cut>TKY<", "@I_BookID=11")]
        [InlineData("DB_IsPersonalSettingsDefined", "<I_ObjectName>DCDQEN</I_ObjectName><I_LoginName>u1</I_LoginName>", "PersonalSettings", "PSId", "1", "DB_IsPersonalSettingsDefinedResult>true<",
            "@I_ObjectName=DCDQEN @I_LoginName=u1")]
        [InlineData("getRMfromLogin", "<I_EntityID>4</I_EntityID><I_HomeEntityID>4</I_HomeEntityID><I_LoginID>u1</I_LoginID><I_Mode>DCDQEN</I_Mode><I_blnIsPorxy_Dealing>false</I_blnIsPorxy_Dealing>",
            "Login_RM_Map", "loginID,Rel_Manager_Name,dealerid:int", "u1,Lee,9", "Rel_Manager_Name>Lee<", "WHERE loginID = @I_LoginID")]
        [InlineData("ValidateAccreditedInvestorStatusDuringDealBooking", "<I_CustomerID>501</I_CustomerID><I_ProductCode>DCD</I_ProductCode><I_Mode>Q</I_Mode>", "CustomerDetails", "customerid,Contact1", "501,Y",
            "ValidateAccreditedInvestorStatusDuringDealBookingResult>true<", "@I_CustomerID=501")]
        [InlineData("DB_Get_Dealer_BookName", "<I_DealerName>Lee</I_DealerName><EntityId>4</EntityId>", "DealerDetails", "DealerName,Dealer_Entity_Id,BookName", "Lee,4,Treasury",
            "DB_Get_Dealer_BookNameResult>Treasury<", "@I_DealerName=Lee @EntityId=4")]
        [InlineData("DB_Get_CustomerTaxRates", "<CustomerId>501</CustomerId><sMaturityDate>2026-06-10</sMaturityDate><I_EntityID>4</I_EntityID>", "CustomerDetails", "CustomerId,Customer_Entity_Id,Tax_Rate,ResidentYN",
            "501,4,10,Y", "Tax_Rate>10<", "@CustomerId=501 @I_EntityID=4")]
        [InlineData("DB_Get_CustomerResidentStatus", "<I_CustomerId>501</I_CustomerId>", "CustomerDetails", "CustomerID,Resident_YN", "501,Y", "DB_Get_CustomerResidentStatusResult>Y<", "@I_CustomerId=501")]
        [InlineData("DB_Get_RateSetName", "<EntityId>4</EntityId>", "Entity_Master", "Entity_Id,RateSet_Name", "4,Standard", "DB_Get_RateSetNameResult>Standard<", "@EntityId=4")]
        [InlineData("DB_Get_CustomerMainRM", "<LoginId>u1</LoginId><CustomerId>501</CustomerId><CustomerName>Tan</CustomerName><I_EntityID>4</I_EntityID>", "CustomerDetails", "MainRM,CustGroup,IsRMMapped",
            "Lee,G1,Y", "MainRM>Lee<", "@LoginId=u1 @CustomerId=501 @CustomerName=Tan")]
        [InlineData("Is_Active_Customer", "<CustomerID>501</CustomerID>", "CustomerDetails", "CustomerID,CustomerActivationFlag", "501,0", "Is_Active_CustomerResult>true<", "@CustomerID=501")]
        [InlineData("IS_Dealer_Active", "<I_DealerName>Lee</I_DealerName>", "DealerDetails", "DealerName,DealerActivationFlag", "Lee,0", "IS_Dealer_ActiveResult>true<", "@I_DealerName=Lee")]
        [InlineData("GetAllEntityDetailsList", "<LoginID>u1</LoginID>", "Entity_Member_Map", "Member_Type,Member_ID,Entity_Name,RateSet_Name", "L,u1,Bank A,Standard", "Entity_Name>Bank A<", "@LoginID=u1")]
        [InlineData("Check_RelManager_Mapped_To_Login", "<I_UserID>u1</I_UserID><RelManager>Lee</RelManager>", "Login_RM_Map", "LoginId,Rel_Manager_Name,count:int", "u1,Lee,1",
            "Check_RelManager_Mapped_To_LoginResult>true<", "@I_UserID=u1 @RelManager=Lee")]
        [InlineData("GetCustomerCIFnoByCustID", "<Req " + Ns + "PelroRio_GetAll_Static_Data\"><a:CustomerID>501</a:CustomerID></Req>", "CustomerDetails_Misc", "CDM_External_Id_1,CDM_Customer_ID", "CIF9,501",
            "CustomerCIFNo>CIF9<", "@CustomerID=501")]
        [InlineData("Get_PCI_Customer_Omni_Bus_Acc", "<oReq " + Ns + "PelroRio_GetAll_Static_Data\"><a:CustomerID>501</a:CustomerID></oReq>", "fn_get_PCI_Customer_Omni_Bus_Acc", "Account", "OMNI1",
            "Customer_OmniBus_Account>OMNI1<", "@CustomerID=501")]
        [InlineData("GetSegmentCodesList", "<Req " + Ns + "PelroRio_GetAll_Static_Data\"><a:EntityId>4</a:EntityId></Req>", "Segment_Master", "SEG_Entity_ID,SEG_ID,SEG_Code", "4,1,RETAIL", "SEG_Code>RETAIL<", "@EntityID=4")]
        [InlineData("GetCIFForCustomer", "<oReq " + Ns + "PelroRio_GetAll_Static_Data\"><a:CustomerID>501</a:CustomerID><a:EntityID>4</a:EntityID></oReq>", "CustomerDetails_Misc", "CDM_Customer_ID,CDM_External_Id_2", "501,X2",
            "CDM_External_Id_2>X2<", "@Customer_ID=501")]
        [InlineData("GetDocumentTypes", "<oReq " + Ns + "PelroRio_GetAll_Static_Data\"><a:CustomerID>501</a:CustomerID><a:EntityID>4</a:EntityID></oReq>", "CustomerDetails", "CustomerID,PrimaryDocType", "501,NRIC",
            "PrimaryDocType>NRIC<", "@CustomerID=501 @Customer_Entity_Id=4")]
        [InlineData("DB_Get_SettlementInstructions", "<oReq " + Ns + "PelroRio_GetAll_Static_Data\"><a:Currency>USD</a:Currency><a:CustomerID>501</a:CustomerID><a:DefaultCcyForSSIExcludes>SGD</a:DefaultCcyForSSIExcludes>"
            + "<a:EntityID>4</a:EntityID><a:ProductCode>DCD</a:ProductCode><a:SIDirection>CREDIT</a:SIDirection></oReq>", "SSIDefinition", "CustomerId,AccountNo,SettlementInstrunction", "501,123,DDA - 123",
            "SettlementInstrunction>DDA - 123<", "IN ('PAY', 'DEFAULT')")]
        [InlineData("GetEntityDetails", "<LoginID>u1</LoginID>", "Entity_Master", "Entity_Name,Entity_Code", "Bank A,BA", "Entity_Code>BA<", "@LoginID=u1")]
        [InlineData("DB_Get_CustomerType", "<I_CustomerName>Tan</I_CustomerName>", "CustomerDetails", "CustomerName,CustomerType", "Tan,Retail", "DB_Get_CustomerTypeResult>Retail<", "@I_CustomerName=Tan")]
        [InlineData("DB_Get_CustomerGroup", "<I_CustomerCode>501</I_CustomerCode>", "CustomerGroup", "CustomerId,CustomerGroup", "501,Gold", "DB_Get_CustomerGroupResult>Gold<", "@I_CustomerCode=501")]
        [InlineData("DB_Get_DealerGroup", "<I_DealerName> Lee </I_DealerName><I_EntityID>4</I_EntityID>", "RM_Group_Master", "RM_Group_Name,rm_entity_id", "Desk A,4", "DB_Get_DealerGroupResult>Desk A<",
            "@I_DealerName=Lee @I_EntityID=4")]
        [InlineData("DB_Get_DealerId", "<I_DealerName>Lee</I_DealerName><EntityId>4</EntityId>", "DealerDetails", "DealerName,Dealer_Entity_Id,DealerID", "Lee,4,9", "DB_Get_DealerIdResult>9<", "@I_DealerName=Lee @EntityId=4")]
        [InlineData("DB_Get_BookId", "<I_BookName>Treasury</I_BookName><EntityId>4</EntityId>", "BookDetails", "BookName,Book_Entity_Id,BookId", "Treasury,4,11", "DB_Get_BookIdResult>11<", "@I_BookName=Treasury @EntityId=4")]
        [InlineData("DB_Get_CustomerTaxStatus", "<I_CustomerId>501</I_CustomerId>", "CustomerDetails", "CustomerID,CustomerStatus", "501,R", "DB_Get_CustomerTaxStatusResult>R<", "@I_CustomerId=501")]
        [InlineData("DB_Get_DefaultPersonalSettingsInfo", "<sObjectName>DCDQEN</sObjectName><I_UserID>u1</I_UserID><I_EntityID>4</I_EntityID>", "PersonalSettings", "LoginName,ObjectName,DepoCcy,Book",
            "u1,DCDQEN,USD,Treasury", "Book>Treasury<", "@sObjectName=DCDQEN @I_UserID=u1 @I_EntityID=4")]
        [InlineData("GetPersonalSettings", "<ObjectName>DCDQEN</ObjectName><LoginName>u1</LoginName><FieldCodeNo>7</FieldCodeNo><I_EntityID>4</I_EntityID>", "PersonalSettings", "TextSetting7", "Treasury",
            "GetPersonalSettingsResult>Treasury,<", "SELECT TextSetting7 FROM PersonalSettings")]
        public void StaticReads_MapTheRows(string operation, string body, string table, string header, string row, string expected, string sql)
        {
            // Each case seeds one table with one row, so any mapped field or single-value result
            // can only have come from that row. Several cases pin how input is reshaped before it
            // becomes a parameter: " Lee " is trimmed to @I_DealerName=Lee, and lee is upper-cased
            // to @I_RM_Name=LEE. GetPersonalSettings with FieldCodeNo 7 selects TextSetting7 and
            // answers Treasury followed by a comma.
            _b.Settings();
            // Some results are derived from the row's text rather than copied from it.
            // Is_Active_Customer answers true for CustomerActivationFlag 0, Is_PAN_Individual
            // answers true for Misc1 individual, and Is_This_Shared_Customer turns y into Y.
            _b.Rows(table, header, row);

            // Cases whose request is a contract object write that element inline as Ns + folder +
            // "\">" instead of calling Req. Each keeps its hand-written members, such as
            // <a:CustomerID>501</a:CustomerID>.
            Assert.Contains(expected, Call("PelroRio_GetAll_Static_Data", operation, body));
            // The SQL fragment is a parameter list for most operations. For operations whose
            // filter is fixed in the query, it is literal text instead, such as CM_Active_YN = 'Y'
            // or IN ('PAY', 'DEFAULT').
            Assert.Contains(sql, _b.SqlOutput);
        }

        /// <summary>
        /// Mode DCDQEN must add the LRM.LoginID condition that limits the dealers to the login's.
        /// DCDSOL must not, and the seeded dealer Lee is answered either way.
        /// </summary>
        [Theory]
        [InlineData("DCDQEN", true)]
        [InlineData("DCDSOL", false)]
        public void GetDealers_NarrowsToTheLoginsDealersInQuickEntry(string mode, bool narrowed)
        {
            _b.Rows("DealerDetails", "DealerID,DealerName", "9,Lee");

            // The login, entity and mode are sent as plain parameter elements, not as a contract
            // object.
            string body = Call("PelroRio_GetAll_Static_Data", "GetDealers", "<I_LoginID>u1</I_LoginID><EntityID>4</EntityID><I_strMode>" + mode + "</I_strMode>");

            Assert.Contains("DealerName>Lee<", body);
            Assert.Equal(narrowed, _b.SqlOutput.Contains("LRM.LoginID = @LoginID"));
        }

        [Fact]
        public void Update_DCDRFQ_STATUS_OnDealSave_SetsTheStatusDealAndNote()
        {
            Call("PelroRio_SaveAll_DCI_Data", "Update_DCDRFQ_STATUS_OnDealSave", Req("oReq_UpdateRFQStatus", "PelroRio_SaveAll_DCI_Data",
                "NewRFQStatus=DONE", "DCDRFQID=R5", "DCDDealNumber=D55", "NoteMasterId=N1"));

            string sql = _b.SqlOutput;
            Assert.Contains("SET RFQ_Status=@NewRFQStatus", sql);
            Assert.Contains(",Note_Master_Id =@NoteMasterId", sql);
            // The four parameters must be recorded in this order, one space apart: status, RFQ,
            // deal, note master.
            Assert.Contains("@NewRFQStatus=DONE @DCDRFQId=R5 @DealNum=D55 @NoteMasterId=N1", sql);
        }

        // The precision reads, each of the entity's configured currency (assetdef) or its USD pair in Standard order (crossdef).
        [Theory]
        [InlineData("GetBankBaseCurrencyDecimalRate", "assetdef", "SGD", "@I_BankBaseCurrency=SGD")]
        [InlineData("GetBankBaseCurrencyDecimalAmount", "assetdef", "SGD", "@I_BankBaseCurrency=SGD")]
        [InlineData("GetBankLocalCurrencyDecimalRate", "assetdef", "MYR", "@I_BankLocalCurrency=MYR")]
        [InlineData("GetBankLocalCurrencyDecimalAmount", "assetdef", "MYR", "@I_BankLocalCurrency=MYR")]
        [InlineData("GetBankBaseCurrencyPairDecimalRate", "crossdef", "USD - SGD", "@I_BankBaseCurrency=SGD")]
        [InlineData("GetBankBaseCurrencyPairDecimalAmount", "crossdef", "USD - SGD", "@I_BankBaseCurrency=SGD")]
        [InlineData("GetBankLocalCurrencyPairDecimalRate", "crossdef", "USD - MYR", "@I_BankLocalCurrency=MYR")]
        [InlineData("GetBankLocalCurrencyPairDecimalAmount", "crossdef", "USD - MYR", "@I_BankLocalCurrency=MYR")]
        public void BankCurrencyPrecisionReads_AnswerTheConfiguredCurrencysRow(string operation, string table, string code, string sql)
        {
            // Substring(3) drops the leading "Get", so GetBankBaseCurrencyDecimalRate reads the
            // column BankBaseCurrencyDecimalRate. The same name is the reply element checked
            // below.
            string column = operation.Substring(3);
            // Two settings give entity 4 the base currency SGD and the local currency MYR. The
            // pair reads then look for the USD pair of that currency, USD - SGD or USD - MYR.
            _b.Settings("BankBaseCurrency,SGD,4,SGD", "BankLocalCurrency,MYR,4,MYR");
            // Two rows make the choice visible: the configured code in Standard order holds 5, and
            // an EUR row in Reverse order holds 9 in the same column.
            _b.Rows(table, "Code,AssetOrder," + column + ":int", code + ",Standard,5", "EUR,Reverse,9");

            string body = Market(operation, "<I_EntityID>4</I_EntityID>" + P);

            Assert.Contains(column + ">5<", body);
            // Requiring 5 and forbidding 9 shows that only the configured currency's row was
            // mapped, not every row in the table.
            Assert.DoesNotContain(column + ">9<", body);
            Assert.Contains(sql, _b.SqlOutput);
        }

        // The deal size limits, each the Common_Data value of its own type.
        [Theory]
        [InlineData("DB_GetSingleDeals_Min_AmountInfo", "1000")]
        [InlineData("DB_GetSingleDeals_Max_AmountInfo", "2000")]
        [InlineData("DB_GetMultiSingleDeals_Min_AmountInfo", "3000")]
        [InlineData("DB_GetMultiSingleDeals_Max_AmountInfo", "4000")]
        [InlineData("DB_GetMultiTotalDeals_Min_AmountInfo", "5000")]
        [InlineData("DB_GetMultiTotalDeals_Max_AmountInfo", "6000")]
        [InlineData("DB_GetMultiSingleDeals_Min_MarginInfo", "7")]
        [InlineData("DB_GetMultiTotalDeals_Min_MarginInfo", "8")]
        public void DealLimitReads_AnswerTheValueOfTheirType(string operation, string expected)
        {
            // Each Common_Data type holds a different value: 1000 to 6000 for the amounts, 7 and 8
            // for the margins. The answer therefore identifies which type the operation read.
            _b.Rows("Common_Data", "Data_Type,Data_Value", "AMOUNT_MINIMUM_SINGLE,1000", "AMOUNT_MAXIMUM_SINGLE,2000", "AMOUNT_MINIMUM_MULTI_SINGLE,3000",
                "AMOUNT_MAXIMUM_MULTI_SINGLE,4000", "AMOUNT_MINIMUM_MULTI_TOTAL,5000", "AMOUNT_MAXIMUM_MULTI_TOTAL,6000", "MARGIN_MINIMUM_MULTI_SINGLE,7",
                "MARGIN_MINIMUM_MULTI_TOTAL,8");

            // The body is just P. Matching "Result>" plus the value accepts any operation's own
            // <Operation>Result element.
            Assert.Contains("Result>" + expected + "<", Market(operation, P));
        }

        // The pair and currency figures of crossdef and AssetDef: by the two assets (the Standard row), by the pair's code, by the currency.
        [Theory]
        [InlineData("DB_Get_Pair_Decimal_Rate", "<I_Asset1>USD</I_Asset1><I_Asset2>SGD</I_Asset2>", "crossdef", "5")]
        [InlineData("DB_Get_Actual_Pair_Decimal_Rate", "<I_ActualPair>USD - SGD</I_ActualPair>", "crossdef", "5")]
        [InlineData("DB_Get_Pair_Pointshift", "<I_Asset1>USD</I_Asset1><I_Asset2>SGD</I_Asset2>", "crossdef", "3")]
        [InlineData("DB_Get_Actual_Pair_Pointshift", "<I_ActualPair>USD - SGD</I_ActualPair>", "crossdef", "3")]
        [InlineData("DB_Get_Pair_SpotFactor", "<I_ActualPair>USD - SGD</I_ActualPair>", "CrossDef", "10")]
        [InlineData("DB_Get_Pair_DecimalAmount", "<Ccy>USD - SGD</Ccy>", "AssetDef", "2")]
        [InlineData("get_Call_Put", "<I_Asset1>SGD</I_Asset1><I_Asset2>USD</I_Asset2>", "crossdef", "PUT")]
        public void PairFigureReads_AnswerTheRowsFigure(string operation, string body, string table, string expected)
        {
            // Three rows separate the lookups: USD - SGD in Standard and in Reverse order with
            // different figures, and an unrelated EUR - USD row of 7s. Every expected answer is a
            // figure from the Standard USD - SGD row (decimal rate 5, point shift 3, spot factor
            // 10, decimal amount 2, PUT), including get_Call_Put when asked with SGD first.
            _b.Rows(table, "code,Asset1,Asset2,AssetOrder,decimalrate:int,pointshift:int,Spot_Factor:int,DecimalAmount:int,Call_Put",
                "USD - SGD,USD,SGD,Standard,5,3,10,2,PUT", "USD - SGD,USD,SGD,Reverse,6,4,11,1,CALL", "EUR - USD,EUR,USD,Standard,7,7,7,7,CALL");

            // The table name is used as each case gives it: crossdef, CrossDef or AssetDef.
            Assert.Contains("Result>" + expected + "<", Market(operation, body + P));
        }

        [Fact]
        public void Get_Rollover_At_AnswersTheDealsRolloverTime()
        {
            // Two deals with different times are seeded. Asking for P2 must return its 02-Mar-2026
            // 11:00 text unchanged, not P1's.
            _b.Rows("Processing_Status", "Deal_Num,Rollover_At", "P1,01-Mar-2026 10:00", "P2,02-Mar-2026 11:00");

            Assert.Contains("Get_Rollover_AtResult>02-Mar-2026 11:00<", Market("Get_Rollover_At", "<I_DealNo>P2</I_DealNo>" + P));
            Assert.Contains("@I_DealNo=P2", _b.SqlOutput);
        }

        [Theory]
        [InlineData("P1", true)]
        [InlineData("P3", false)]
        public void DetectDuplicateRollover_TellsWhetherAnActiveChildExists(string parent, bool found)
        {
            // One active child is seeded: C9 of parent P1, with flag 0 and misc5 Rollover. P3 has
            // no child row, so it must answer false.
            _b.Rows("dealsmisc", "optionid,parent_deal_num,optionactivationflag:int,misc5", "C9,P1,0,Rollover");

            string body = Market("DetectDuplicateRollover", "<parent>" + parent + "</parent>" + P);

            // The bool is lower-cased to match the serialized result.
            Assert.Contains("DetectDuplicateRolloverResult>" + found.ToString().ToLowerInvariant() + "<", body);
        }

        [Fact]
        public void get_Values_From_Deal_MapsTheDealsRow()
        {
            // OptionId is typed bigint to match the numeric DealNo 77 that the request sends.
            _b.Rows("Deals", "OptionId:bigint,Customer,opt_type,ParentDeal_DepositCcy", "77,Tan Holdings,PUT,USD");

            string body = Market("get_Values_From_Deal", "<DealNo>77</DealNo>" + P);

            Assert.Contains("OptionId>77<", body);
            Assert.Contains("Customer>Tan Holdings<", body);
            Assert.Contains("opt_type>PUT<", body);
            Assert.Contains("@DealNo=77", _b.SqlOutput);
        }

        [Fact]
        public void FindDealRootDetails_MapsTheRootDeal()
        {
            // One Deals_Info row links deal D5 to root deal D1, root currency USD and amount
            // 100000. The request sends the deal number as a plain DealNo element.
            _b.Rows("Deals_Info", "OptionID,Deal_Root,Ccy_Root,Amt_Root", "D5,D1,USD,100000");

            string body = Market("FindDealRootDetails", "<DealNo>D5</DealNo>");

            Assert.Contains("Deal_Root>D1<", body);
            Assert.Contains("Amt_Root>100000<", body);
            Assert.Contains("@DealNo=D5", _b.SqlOutput);
        }

        // Reads of one table mapped onto their contract: the soft maturities, the standard and reverse FX pairs, the entity's
        // settlement days, the book's fixing date.
        [Theory]
        [InlineData("DB_GetMaturities_List", P, "Common_Data", "Data_Type,Soft_Maturities", "Mat_List,3M", "Soft_Maturities>3M<", "Data_Type = 'Mat_List'")]
        [InlineData("DB_Get_Pair_Details", P, "CrossDef", "Asset_Pair,Pair_GoodorderYN,Pair_DecimalRate:int", "USD - SGD,Y,4", "Pair_DecimalRate>4<", "AssetOrder = 'Reverse'")]
        [InlineData("DB_Get_Entity_Pair_Settlement_Details", "<I_EntityID>4</I_EntityID>" + P, "Entity_Tradable_Settlement_Days", "Pair_Name,Pair_ID:int,etsd_Option_Cut",
            "USD - SGD,12,TKY", "etsd_Option_Cut>TKY<", "@I_EntityID=4 @I_ProductCode=DCD")]
        [InlineData("DB_Get_BookbasedFixingDate", "<I_BookID>11</I_BookID>" + P, "BookDetails", "BookId,Fixing_Date", "11,2", "DB_Get_BookbasedFixingDateResult>2<", "@I_BookID=11")]
        [InlineData("DB_GetDetailsFromEntityMemberMap", "<MemberType>VD</MemberType><EntityId>4</EntityId><bEnableProductBasedTenorDefinition>false</bEnableProductBasedTenorDefinition><sProductId>7</sProductId>",
            "Entity_Member_Map", "Member_Type,Entity_Id,Member_Id", "VD,4,T + 2", "Member_Id>T + 2<", "@MemberType=VD @EntityId=4")]
        [InlineData("DB_IsDealRolledOver", "<sDealNumber>D1</sDealNumber>", "Deals", "OptionId,Rollover_At", "D1,01/03/2026", "Rollover_At>01/03/2026<", "@sDealNumber=D1")]
        [InlineData("DB_IsDealExercised", "<sDealNumber>D1</sDealNumber>", "Fixdat", "DealNum,DealType,Amount,RepayCcy,Converted", "D1,D,1000,SGD,1", "RepayCcy>SGD<", "@sDealNumber=D1")]
        [InlineData("GetOtherInterestRates_FDRT", "<sDepoCcy>USD</sDepoCcy><RateSetName>STD</RateSetName>", "RateSet_RatesMoney", "RMY_Entity_Name,CurrencyMnemonic,Period,Rate",
            "STD,USD,30,1.5", "Rate>1.5<", "MoneyYield IS NOT NULL")]
        [InlineData("GetOtherInterestRates_MMSP", "<sDepoCcy>USD</sDepoCcy><RateSetName>STD</RateSetName>", "RateSet_RatesMoney", "RMY_Entity_Name,CurrencyMnemonic,Period,Rate",
            "STD,USD,30,0.25", "Rate>0.25<", "MoneySpread IS NOT NULL")]
        [InlineData("GetOtherInterestRates_OPSP", "<sDepoCcy>USD</sDepoCcy><RateSetName>STD</RateSetName><sCurrencyPair>USD - SGD</sCurrencyPair><EntityId>4</EntityId><sProductID>7</sProductID>",
            "RateSet_OptionSpread", "ROS_Entity_ID,CurrencyPairMnemonic,Period,Rate", "4,USD - SGD,30,0.2", "Rate>0.2<", "@sCurrencyPair=USD - SGD @EntityId=4")]
        [InlineData("GetOtherInterestRates_RMSP", "<sDepoCcy>USD</sDepoCcy><sAltCcy>SGD</sAltCcy><EntityId>4</EntityId>", "RateSet_SalesSpread",
            "RSS_Entity_Id,DepositCurrency,AlternateCurrency,Period,Rate", "4,USD,SGD,30,0.3", "Rate>0.3<", "@EntityId=4 @sDepoCcy=USD @sAltCcy=SGD")]
        [InlineData("DB_Get_CurrencyPairsForQuoteDetails", "<EntityId>4</EntityId><VolatilitySurfaceModel>2006</VolatilitySurfaceModel><VolQueryCheckDailyPublishing>false</VolQueryCheckDailyPublishing><I_ProductCode>DCD</I_ProductCode>",
            "CrossDef", "Pair", "USD - SGD", "Pair>USD - SGD<", "UPPER(CD.Misc1) <> 'METAL'")]
        [InlineData("DB_Get_PublishSpreadTiers", "", "Common_Data", "DataType,DataValue", "1,0.5", "DataValue>0.5<", "Like 'Publish_Spread_Tier%'")]
        [InlineData("DB_Get_PublishTriggers", "", "Common_Data", "Data_Type,DataType,DataValue", "FXFP_Trigger,FXFP_Trigger,10", "DataValue>10<", "Data_Type = 'FXFP_Trigger'")]
        [InlineData("DB_Get_TenorsForQuoteDetails", "", "Common_Data", "DataType,DataValue", "Publish_Maturity,1M", "DataValue>1M<", "Like 'Publish_Maturity'")]
        [InlineData("DB_Get_StrikePointsForQuoteDetails", "", "Common_Data", "DataType,DataValue", "Publish_Strike,50", "DataValue>50<", "Like 'Publish_Strike'")]
        [InlineData("DB_Get_CrossPairs_AssetDetails", "<CurrencyPair>EUR - SGD</CurrencyPair>", "CrossDef", "Code,Left_USD_Pair,Right_USD_Pair", "EUR - SGD,EUR - USD,USD - SGD",
            "Right_USD_Pair>USD - SGD<", "@CurrencyPair=EUR - SGD")]
        [InlineData("IsGoodOrder", "<Asset1>USD</Asset1><Asset2>SGD</Asset2>", "CrossDef", "Asset1,Asset2,AssetOrder", "USD,SGD,YES", "IsGoodOrderResult>YES<", "@I_Asset1=USD @I_Asset2=SGD")]
        [InlineData("DB_Get_NotionalTierNames", "<EntityId>4</EntityId><ProductId>7</ProductId>", "Entity_Tier_Definition", "ETD_Entity_ID,ETD_Product_Id,Tier_Name", "4,7,Tier A",
            "Tier_Name>Tier A<", "@EntityId=4 @ProductId=7")]
        [InlineData("DB_GetLoginTierForPublishDetails", "<LoginId>u1</LoginId>", "BookMisc", "BookName,DataValue", "B1,Publish_Spread_Tier2", "DataValue>Publish_Spread_Tier2<", "@LoginID=u1")]
        [InlineData("DB_Get_Products", "<EntityId>4</EntityId><DCDMCP_AllowDynamicCustomerProductMapping>true</DCDMCP_AllowDynamicCustomerProductMapping><isMultiEntityEnabled>true</isMultiEntityEnabled>",
            "Entity_Product_Mapping", "Product_Id,Product_Name", "7,Dual Currency", "Product_Name>Dual Currency<", "EPM_EntityId = @I_EntityID")]
        [InlineData("DB_Get_PublishAtDateTime", "<EntityId>4</EntityId>", "Publish_Details", "Published_At,Call_Put", "06-Mar-2026 10:00,4", "DB_Get_PublishAtDateTimeResult>06-Mar-2026 10:00<", "@EntityID=4")]
        [InlineData("DB_Get_ShiftLevelForStrikePoints", "<currencyPair>USD - SGD</currencyPair><ProductId>7</ProductId>", "Object_Additional_Information", "ShiftLevel,StrikeMethod,ShiftLevelPct",
            "10,Pips,Pct", "StrikeMethod>Pips<", "@CurrencyPair=USD - SGD @ProductId=7")]
        [InlineData("IsPublishRecommenedTableExists", "", "sysobjects", "name,xtype", "PublishRecommendedYield,U", "IsPublishRecommenedTableExistsResult>true<", "@TableName=PublishRecommendedYield")]
        [InlineData("DB_Get_PublishDetails_Count", "<sCcyPair>USD - SGD,'EUR - USD'</sCcyPair><ProductId>7</ProductId><EntityId>4</EntityId>", "Publish_Details", "Call_Put,BS_Pair", "4,USD - SGD",
            "DB_Get_PublishDetails_CountResult>1<", "@GO_Pair0=USD - SGD @GO_Pair1=EUR - USD")]
        [InlineData("DB_Get_Latest_PublishAt", "", "Publish_Details", "Published_At", "06-Mar-2026 10:00", "Published_At>06-Mar-2026 10:00<", "MAX(convert(datetime,Published_At))")]
        [InlineData("DB_Publish_Fav_Maturity", "", "Common_Data", "Data_Type,Soft_Tenor,Data_Value", "Publish_Maturity,1M,1M", "Soft_Tenor>1M<", "CD.Data_Type = 'Publish_Maturity'")]
        [InlineData("DB_Get_StrikePoints_From_CommonData", "", "Common_Data", "Data_Type,Strike", "Publish_Strike,25", "Strike>25<", "Data_Type='Publish_Strike'")]
        [InlineData("CheckAssetOrder", "<Pair>USD - SGD</Pair>", "crossdef", "Code,AssetOrder", "USD - SGD,Reverse", "CheckAssetOrderResult>false<", "@Pair=USD - SGD")]
        [InlineData("DB_Get_Entity_Pair_Settlement_Details_For_Selected_Pair", "<I_EntityID>4</I_EntityID><I_ProductCode>DCXSEN</I_ProductCode><I_Mode>Q</I_Mode><I_Pair>USD - SGD</I_Pair>",
            "Entity_Tradable_Settlement_Days", "Pair_Name,etsd_Option_Cut", "USD - SGD,NY", "etsd_Option_Cut>NY<", "PC.internal_product_class='DCX'")]
        [InlineData("Get_Holiday_Check_Details", "<sDataMode>'SPOT'</sDataMode><sProductId>7</sProductId><I_EntityID>4</I_EntityID>", "NetQEN_HolidaySettings", "DateMode,DCY_HOL",
            "SPOT,Y", "DCY_HOL>Y<", "@I_EntityID=4 @sProductId=7 @sDataMode=SPOT")]
        [InlineData("DB_Get_VolSpread", "<I_EntityID>4</I_EntityID><I_NotionalBand>N1</I_NotionalBand><I_MaturityBand>M1</I_MaturityBand><I_YieldBand>Y1</I_YieldBand>"
            + "<I_DeltaBand>D1</I_DeltaBand><I_CustomerGroup>CG</I_CustomerGroup><I_CustomerType>CT</I_CustomerType><I_CustomerName>C</I_CustomerName><I_DealerName>D</I_DealerName>"
            + "<I_BookName>B</I_BookName><bCaptureSpreadsByProduct>false</bCaptureSpreadsByProduct><I_ProductCode>DCD</I_ProductCode><I_DepoCcy>USD</I_DepoCcy><I_AltCcy>SGD</I_AltCcy>"
            + "<I_DealerGroup>DG</I_DealerGroup><I_CustomerIdType>I</I_CustomerIdType><I_CustomerRelPckCode>R</I_CustomerRelPckCode><I_CustomerStaffIndicator>N</I_CustomerStaffIndicator>",
            "VolSpread", "VolSpread:decimal,ManualPriority:bigint,SystemPriority:bigint", "0.5,2,1", "VolSpread>0.5<", "@I_DepoCcy=USD @I_AltCcy=SGD")]
        [InlineData("DB_Get_Template_ID", "<I_ProductCode>DCD</I_ProductCode>", "Product_Class", "Product_Code,TempId", "DCD,T9", "DB_Get_Template_IDResult>T9<", "@I_ProductCode=DCD")]
        [InlineData("DB_Get_Location", "<I_BookName>B1</I_BookName>", "BookMisc", "BookName,Booklocation", "B1,SG", "DB_Get_LocationResult>SG<", "@I_BookName=B1")]
        [InlineData("DB_Get_EdgeRatio_Upp_Low_Threshold_Amt", "<sCcyPair>USD - SGD</sCcyPair><iMaturityDays>30</iMaturityDays>", "CrossDef", "Code,VSD_Spread:decimal,Multiplier_XML:decimal",
            "USD - SGD,0.1,1.5", "Multiplier_XML>1.5<", "@sCcyPair=USD - SGD @iMaturityDays=30")]
        [InlineData("Staleness_Check_For_FX_Spot", "<sCurrencyPair>USD - SGD</sCurrencyPair>", "RatesSpotBidAsk", "PairCode,Stale", "USD - SGD,1", "Stale>1<", "@sConcatPair=USD - SGD")]
        [InlineData("Staleness_Check_For_YC_Rates", "<sCurrency>USD</sCurrency><sSoftTenor>1M</sSoftTenor><sHardTenor>30</sHardTenor>", "RatesYieldCurve", "YCIndex,Stale", "USD-1M,1", "Stale>1<",
            "@sConcatCcySoftTenor=USD-1M")]
        [InlineData("DB_Get_Pair_SpotSpread", "<I_ActualPair>USD - SGD</I_ActualPair>" + P, "CrossDef", "code,Spot_Spread", "USD - SGD,0.0005", "DB_Get_Pair_SpotSpreadResult>0.0005<", "@I_ActualPair=USD - SGD")]
        [InlineData("Web_Check_Strike_Price_Tolerance_V2", "<Pair>USD - SGD</Pair><Pips>50</Pips><EntityID>4</EntityID><ProductID>7</ProductID>", "CheckForStrikePriceTolerance", "Tolerance", "WITHIN",
            "Web_Check_Strike_Price_Tolerance_V2Result>WITHIN<", "@Pair=USD - SGD @Pips=50 @EntityID=4 @ProductID=7")]
        [InlineData("DB_GET_DIRFQDETAILS", "<RFQID>R1</RFQID><Mode>Q</Mode>", "DCD_RFQ", "RFQ_ID,RM_Name,Deposit_Ccy", "R1,Lim,USD", "RM_Name>Lim<", "@RFQID=R1")]
        [InlineData("DB_Get_Sorted_Publish_Tenor", "<strPair>USD - SGD</strPair><strTier>T1</strTier><strEntityId>4</strEntityId><blnUseTier>false</blnUseTier><strUseDCDPublishRatesSet></strUseDCDPublishRatesSet>"
            + "<strFavoriteCode>DEFAULT</strFavoriteCode><strVolQuery_CheckDailyPublishing>Y</strVolQuery_CheckDailyPublishing><strProductID>7</strProductID>", "Publish_Details", "Soft_Tenor,Hard_Mat", "1M,30",
            "Hard_Mat>30<", "AND Call_Put = @strEntityId")]
        [InlineData("DB_Get_Publish_Details_For_SelectedPair", "<strPair>USD - SGD</strPair><strTier>T1</strTier><strEntityId>4</strEntityId><blnUseTier>true</blnUseTier><strUseDCDPublishRatesSet>HOME_ENTITY</strUseDCDPublishRatesSet>"
            + "<strSpread>1</strSpread><strVolQuery_CheckDailyPublishing>N</strVolQuery_CheckDailyPublishing><sAbsoluteSpreadPercBasedAmount>N</sAbsoluteSpreadPercBasedAmount><strProductID>7</strProductID>",
            "Publish_Details", "GO_Pair,Soft_Tenor,Rounded_Yield", "USD - SGD,1M,4.25", "Rounded_Yield>4.25<", "@strTier=T1")]
        [InlineData("DB_Get_Metal_CurrencyPair_Details", "<I_strMetalCurrencyGroupName>GOLD</I_strMetalCurrencyGroupName><I_EntityID>4</I_EntityID>" + P, "Crossdef", "CurrencyPair,Metal_Minimum_Size",
            "XAU - USD,10", "Metal_Minimum_Size>10<", "@I_EntityID=4 @I_strMetalCurrencyGroupName=GOLD")]
        [InlineData("DB_GetEntity_Tradable_Pairs", "<I_Asset_Identifier>ALTERNATE</I_Asset_Identifier><I_EntityID>4</I_EntityID><I_ProductID>7</I_ProductID><I_EntityName>Bank A</I_EntityName>"
            + "<I_DepoCcy>USD</I_DepoCcy><I_AlternateCcy>SGD</I_AlternateCcy><bFetchOnlyStandardPairs>false</bFetchOnlyStandardPairs>" + P, "CrossDef", "Asset_Pair,Pair_Asset1,Allowed_YN",
            "USD - JPY,USD,YES", "Asset_Pair>USD - JPY<", "AND CD.Asset1 = @I_DepoCcy")]
        [InlineData("Get_AssetPairDetails", "<oReq " + Ns + "PelroRio_GetAll_Market_Data\"><a:CcyPair>USD - SGD</a:CcyPair><a:EntityID>4</a:EntityID></oReq>", "CrossDef", "Code,Asset_Pair,Pair_Id", "USD - SGD,USD - SGD,12",
            "Pair_Id>12<", "@CcyPair=USD - SGD")]
        [InlineData("GetProductTypes", "<ProductTypes_Response " + Ns + "PelroRio_GetAll_Market_Data\"><a:AllowDynamicCustomerProductMapping>true</a:AllowDynamicCustomerProductMapping><a:EntityID>4</a:EntityID></ProductTypes_Response>",
            "Entity_Product_Mapping", "Product_Name,Product_Id", "Dual Currency,7", "Product_Name>Dual Currency<", "@EntityID=4")]
        [InlineData("GetTradableValueDaysList", "<oReq " + Ns + "PelroRio_GetAll_Market_Data\"><a:CcyPair>usd - sgd</a:CcyPair><a:EntityID>4</a:EntityID></oReq>", "Entity_Tradable_Settlement_Days", "Member_Id", "T + 2",
            "Member_Id>T + 2<", "@CcyPair=USD-SGD")]
        [InlineData("DB_GetPriceProviderList", "<reqPP " + Ns + "PelroRio_GetAll_Market_Data\"><a:DisplayPriceProvidersMappedToSubProducts>false</a:DisplayPriceProvidersMappedToSubProducts>"
            + "<a:EnableEntityProductPriceProviderMap>true</a:EnableEntityProductPriceProviderMap><a:EntityId>4</a:EntityId><a:ExoticLongName></a:ExoticLongName><a:InternalProductClass>DCD</a:InternalProductClass></reqPP>",
            "Price_Provider", "PP_code,PP_Name", "LP1,Liquidity One", "PP_code>LP1<", "PPPM.PP_Entity_Id=@EntityId")]
        [InlineData("CheckHoliday", "<I_Date>2026-03-09</I_Date><I_Currencies>USD,SGD</I_Currencies>", "HolidayCalendar", "HolidayCcy,HolidayDate,HolidayName,HolidayYN", "SGD,09-Mar-2026,Test Day,Y",
            "HolidayName>Test Day<", "@I_Currencies=USD,SGD @I_Date=2026-03-09")]
        [InlineData("DB_Get_SpecialSpread", "<I_EntityID>4</I_EntityID><I_NotionalBand>N1</I_NotionalBand><I_MaturityBand>M1</I_MaturityBand><I_YieldBand>Y1</I_YieldBand><I_DeltaBand>D1</I_DeltaBand>"
            + "<I_CustomerGroup>CG</I_CustomerGroup><I_CustomerType>CT</I_CustomerType><I_CustomerName>C</I_CustomerName><I_DealerName>D</I_DealerName><I_BookName>B</I_BookName>"
            + "<bCaptureSpreadsByProduct>true</bCaptureSpreadsByProduct><bCaptureSpreadsByValidDateRange>false</bCaptureSpreadsByValidDateRange><TradeDate>06-Mar-2026</TradeDate><I_ProductCode>DCD</I_ProductCode>"
            + "<I_DepoCcy>USD</I_DepoCcy><I_AltCcy>SGD</I_AltCcy><I_DealerGroup>DG</I_DealerGroup><I_CustomerIdType>I</I_CustomerIdType><I_CustomerRelPckCode>R</I_CustomerRelPckCode>"
            + "<I_CustomerStaffIndicator>N</I_CustomerStaffIndicator><I_Location>SG</I_Location>", "SpecialSpread", "SalesSpread:decimal,ManualPriority:bigint,Remarks", "0.25,2,Promotion",
            "Remarks>Promotion<", "Product IN ('Default', 'Ignore', @I_ProductCode  )")]
        [InlineData("ValidatePairOnlineOffline", "<sDepoCcy>USD</sDepoCcy><sAltCcy>SGD</sAltCcy><sProductCode>DCD</sProductCode><sEntity_Id>4</sEntity_Id><sProduct_Id>7</sProduct_Id>", "Pair_Online_Status",
            "Entity_Id,Product_Id,Online_YN_Flag", "4,7,N", "ValidatePairOnlineOfflineResult>N<", "AND Entity_Id=@sEntity_Id")]
        [InlineData("ValidateSystemState", "<sCurrencyPair>USD - SGD</sCurrencyPair><sAppMode>DCDQEN</sAppMode><Entity_Id>4</Entity_Id><sPricerMode>P</sPricerMode><sDepoCCY>USD</sDepoCCY><sALtCCY>SGD</sALtCCY><Product_ID>7</Product_ID>",
            "Entity_System_State", "Entity_Id,Product_ID,Current_Value,Action_Type", "4,7,OFF,BLOCK", "Action_Type>BLOCK<", "@Entity_Id=4 @sCurrencyPair=USD - SGD")]
        public void MarketReads_MapTheRows(string operation, string body, string table, string header, string row, string expected, string sql)
        {
            // As in StaticReads, each case seeds one row. Several cases show input normalised
            // before it is sent: 'SPOT' loses its quotes to become @sDataMode=SPOT, and usd - sgd
            // becomes @CcyPair=USD-SGD. USD and 1M are joined as @sConcatCcySoftTenor=USD-1M, and
            // USD - SGD,'EUR - USD' is split into @GO_Pair0 and @GO_Pair1.
            _b.Settings();
            // Some answers are derived rather than copied. CheckAssetOrder answers false for a
            // pair stored in Reverse order, IsPublishRecommenedTableExists answers true for a
            // sysobjects row of type U, and DB_Get_PublishDetails_Count answers 1 for the one
            // seeded publication.
            _b.Rows(table, header, row);

            // Bodies that end in P also send product code DCD and mode Q. The selected-pair
            // settlement read sends its own product code, DCXSEN, and its SQL must name the DCX
            // product class.
            Assert.Contains(expected, Market(operation, body));
            // Literal fragments tell apart reads that share bodies and tables. FDRT and MMSP send
            // identical requests, and must differ by MoneyYield IS NOT NULL versus MoneySpread IS
            // NOT NULL.
            Assert.Contains(sql, _b.SqlOutput);
        }

        // Trade 6 March, spot and value 10 March, fixing 8 June, maturity 10 June: 94 days to expiry, 92 forward and deposit days.
        [Fact]
        public void DB_GetDates_List_CountsTheDaysBetweenTheProceduresDates()
        {
            // The no-entry Settings call comes first. Then the row seeded under the
            // date-calculation name supplies the spot, value, fixing and maturity dates and the
            // date-lookup flag.
            _b.Settings();
            _b.Rows("usp_PelroRio_Date_Calculation_Metadata_Based", "Spot_Date,Value_Date,Fixing_Date,Maturity_Date,DateLookUpUsedYN",
                "2026-03-10,2026-03-10,2026-06-08,2026-06-10,N");

            // Nineteen plain elements make up the request, ending with product code DCD and mode
            // DCDX. RollOver_ValueDate and the two short-term threshold elements are sent empty.
            string body = Market("DB_GetDates_List", "<DepoCcy>USD</DepoCcy><AltCcy>SGD</AltCcy><BaseCcy>SGD</BaseCcy><TradeDate>2026-03-06</TradeDate><Tenor>92</Tenor>"
                + "<DR_Settlement_Date>2</DR_Settlement_Date><CR_Settlement_Date>2</CR_Settlement_Date><DateCalculationLogic>FIXINGFIRST</DateCalculationLogic>"
                + "<IsRollOverMode>N</IsRollOverMode><RollOver_ValueDate></RollOver_ValueDate><EntityID>4</EntityID><Tenor_Code>3M</Tenor_Code>"
                + "<Prem_Settlement_Days>2</Prem_Settlement_Days><UseProductInDateMetadataDefinition>false</UseProductInDateMetadataDefinition><ProductId>7</ProductId>"
                + "<sSpecialShortTermMaturityThresholdBasedOn></sSpecialShortTermMaturityThresholdBasedOn><sSpecialShortTermMaturityThreshold></sSpecialShortTermMaturityThreshold>"
                + "<I_ProductCode>DCD</I_ProductCode><I_Mode>DCDX</I_Mode>");

            // From trade date 6 March to fixing 8 June is 25 + 30 + 31 + 8 = 94 days. From value
            // date 10 March to maturity 10 June is 21 + 30 + 31 + 10 = 92 days.
            Assert.Contains("ExpiryDays>94<", body);
            Assert.Contains("FwdDays>92<", body);
            Assert.Contains("DepositDays>92<", body);
            // The N of DateLookUpUsedYN must come back unchanged as IsDateLookUpUsed.
            Assert.Contains("IsDateLookUpUsed>N<", body);
            // The request's DepoCcy must reach the procedure as @Deposit_Currency, under a
            // different name.
            Assert.Contains("@Deposit_Currency=USD", _b.SqlOutput);
        }

        [Theory]
        [InlineData("4", true)]
        [InlineData("5", false)]
        public void DB_CheckIfIndicativeYieldPublishedToday_CountsTheEntitysPublications(string entity, bool published)
        {
            // One publication is seeded with Call_Put 4, the column these publish rows use for the
            // entity, as the sorted-tenor case's Call_Put = @strEntityId shows. Entity 4 finds it
            // and entity 5 does not.
            _b.Rows("Publish_Details", "Call_Put,Published_At", "4,2026-03-06");

            string body = Market("DB_CheckIfIndicativeYieldPublishedToday", "<ProductId>7</ProductId><EntityID>" + entity + "</EntityID>");

            Assert.Contains("DB_CheckIfIndicativeYieldPublishedTodayResult>" + published.ToString().ToLowerInvariant() + "<", body);
        }

        // The publish reads of six result sets (standard and reverse pairs as XML; the pair, spread, notional tier and trigger lists),
        // the entity's rows: today's of the login tier (under book-based publishing), or all of the day last published (null tier).
        [Theory]
        [InlineData("DB_Get_TodayPublishedDetailsForLoginTier", "Publish_Spread_Tier2")]
        [InlineData("DB_Get_TodayPublishedDetailsForLoginTier_WithDates", "Publish_Spread_Tier2")]
        [InlineData("DB_Get_LastPublishedDetails", null)]
        public void PublishedDetailsReads_MapTheEntitysRowsOfTheTierOrDay(string operation, string tier)
        {
            // today is formatted dd-MMM-yyyy with the invariant culture, so month names stay in
            // English on any machine. It is written into every seeded row, and for the
            // last-published read it is also sent in place of a tier.
            string today = DateTime.Today.ToString("dd-MMM-yyyy", System.Globalization.CultureInfo.InvariantCulture);
            // Three rows are seeded: entity 4 tier 2 USD - SGD, entity 4 tier 1 EUR - USD, and
            // entity 5 tier 2 AUD - USD. The tier reads must keep only the first row, the
            // last-published read must keep both entity 4 rows, and no read may return entity 5's
            // pair.
            _b.Rows("Publish_Details", "Call_Put,Publish_Note,Published_At,Pair,DataValue", "4,Publish_Spread_Tier2," + today + ",USD - SGD,USD - SGD",
                "4,Publish_Spread_Tier1," + today + ",EUR - USD,EUR - USD", "5,Publish_Spread_Tier2," + today + ",AUD - USD,AUD - USD");

            // When tier is null, sLoginTier carries today's date instead, so the element is always
            // present.
            string body = Market(operation, "<EntityId>4</EntityId><sTenor>1M</sTenor><sLoginTier>" + (tier ?? today) + "</sLoginTier><sProductId>7</sProductId>"
                + "<CustomerYieldRoundingMethod>R</CustomerYieldRoundingMethod><CustomerYieldRoundingDecimals>2</CustomerYieldRoundingDecimals><bEnableBookBasedPublish>true</bEnableBookBasedPublish>");

            // The pair lists come back as XML text inside a string element, so their tags arrive
            // escaped as &gt; and &lt;. The flat DataValue list is matched with plain brackets.
            Assert.Contains("Pair&gt;USD - SGD&lt;", body);
            Assert.Contains("DataValue>USD - SGD<", body);
            // EUR - USD, entity 4's tier 1 row, must appear only in the last-published read, which
            // applies no tier filter.
            Assert.Equal(tier == null, body.Contains("DataValue>EUR - USD<"));
            Assert.DoesNotContain("AUD - USD", body);
            // The SQL record must show the entity followed by the published day for the
            // last-published read, or by the login tier for the tier reads.
            Assert.Contains("@EntityID=4 " + (tier == null ? "@PublishedAt=" + today : "@LoginTier=" + tier), _b.SqlOutput);
            // The Publish_Note filter on the login tier must be present exactly when a tier was
            // sent.
            Assert.Equal(tier != null, _b.SqlOutput.Contains("AND Publish_Note = @LoginTier"));
        }

        // The publish reads of the selected pairs (standard and reverse pairs as XML, the pair and trigger lists): the entity's rows.
        [Theory]
        [InlineData("DB_Get_TodayPublishedDetailsForSelectedPair")]
        [InlineData("DB_Get_TodayPublishedDetailsForSelectedPair_WithDates")]
        public void SelectedPairPublishReads_MapTheEntitysRows(string operation)
        {
            // Entity 4's USD - SGD row must come back, and entity 5's AUD - USD row must not.
            _b.Rows("Publish_Details", "Call_Put,Pair,DataValue", "4,USD - SGD,USD - SGD", "5,AUD - USD,AUD - USD");

            // The standard and reverse pair lists are sent already quoted, as 'USD - SGD' and 'SGD
            // - USD', and must appear verbatim in the two IN clauses checked below. The tenor is
            // sent in brackets as [1M].
            string body = Market(operation, "<EntityId>4</EntityId><sTenor>[1M]</sTenor><sCCyPair_S>'USD - SGD'</sCCyPair_S><sCCyPair_R>'SGD - USD'</sCCyPair_R><sProductId>7</sProductId>"
                + "<CustomerYieldRoundingMethod>R</CustomerYieldRoundingMethod><CustomerYieldRoundingDecimals>2</CustomerYieldRoundingDecimals>");

            Assert.Contains("Pair&gt;USD - SGD&lt;", body);
            Assert.Contains("DataValue>USD - SGD<", body);
            Assert.DoesNotContain("AUD - USD", body);
            Assert.Contains("BS_Pair IN ('USD - SGD')", _b.SqlOutput);
            Assert.Contains("BS_Pair IN ('SGD - USD')", _b.SqlOutput);
            Assert.Contains("@EntityID=4 @ProductID=7", _b.SqlOutput);
        }

        // A favourite's sorted tenors: the favourite code that its join names is sent.
        [Fact]
        public void DB_Get_Sorted_Publish_Tenor_SendsTheFavouriteCode()
        {
            _b.Rows("Publish_Details", "Soft_Tenor,Hard_Mat", "1M,30");

            // Unlike the MarketReads case for the same operation, this body sends favourite code
            // FAV79 and rates set HOME_ENTITY. The code must reach the query as @strFavoriteCode.
            string body = Market("DB_Get_Sorted_Publish_Tenor", "<strPair>USD - SGD</strPair><strTier>T1</strTier><strEntityId>4</strEntityId><blnUseTier>false</blnUseTier>"
                + "<strUseDCDPublishRatesSet>HOME_ENTITY</strUseDCDPublishRatesSet><strFavoriteCode>FAV79</strFavoriteCode><strVolQuery_CheckDailyPublishing>N</strVolQuery_CheckDailyPublishing><strProductID>7</strProductID>");

            Assert.Contains("Soft_Tenor>1M<", body);
            Assert.Contains("@strFavoriteCode=FAV79", _b.SqlOutput);
        }

        [Fact]
        public void DB_GetBaseAndLocalCurrencyDefinitionDetails_ReadsTheConfiguredCurrencies()
        {
            // Three settings give entity 4 base currency SGD, local currency MYR and global
            // currency USD. The request's deposit currency, EUR, is a fourth currency.
            _b.Settings("BankBaseCurrency,SGD,4,SGD", "BankLocalCurrency,MYR,4,MYR", "BankGlobalCurrency,USD,4,USD");
            // AssetDef holds SGD as base with rounding 2, and JPY as local with rounding 0. JPY is
            // not the configured local currency MYR, so its row must not be answered.
            _b.Rows("AssetDef", "Code,CodeIdentifier,RoundingDecimal", "SGD,BankBaseCurrency,2", "JPY,BankLocalCurrency,0");

            string body = Market("DB_GetBaseAndLocalCurrencyDefinitionDetails", "<DepoCcy>EUR</DepoCcy><EntityId>4</EntityId>");

            Assert.Contains("RoundingDecimal>2<", body);
            Assert.DoesNotContain("RoundingDecimal>0<", body);
            // All four currencies must be sent: the deposit currency from the request and the
            // other three from the settings.
            Assert.Contains("@DepoCcy=EUR @BankBaseCcy=SGD @BankLocalCcy=MYR @BankGlobalCcy=USD", _b.SqlOutput);
        }

        [Fact]
        public void DB_Get_Quote_Validity_Period_AnswersTheFirstRulesTime()
        {
            _b.Settings();
            // Two validity rules are seeded: 45 with ManualPriority 2 first, then 90 with
            // ManualPriority 1. The expected answer is 45, the first row.
            _b.Rows("Quote_Validity_Time", "ValidityTime,ManualPriority:int", "45,2", "90,1");

            // DepoCcy and AltCcy are separate members, yet the SQL record must show them joined as
            // the pair USD - SGD.
            string body = Market("DB_Get_Quote_Validity_Period", Req("oRequestParam", "PelroRio_GetAll_Market_Data", "I_EntityId=4", "DepoCcy=USD", "AltCcy=SGD", "Notional=N1",
                "Tenor=M1", "CalculatedYield=Y1", "EnteredDelta=D1", "CounterpartyCode=CP", "BookName=B", "DealerName=D", "CustomerName=C", "sProductCode=DCD", "sCustomerType=CT", "sCustomerGroup=CG"));

            Assert.Contains("DB_Get_Quote_Validity_PeriodResult>45<", body);
            Assert.Contains("@Pair=USD - SGD", _b.SqlOutput);
        }

        // A rate quoted the other way round is inverted; the crosses multiply their legs' rates.
        [Theory]
        [InlineData("DB_Get_FXRate", "DepositCurrency,AlternateCurrency,CurrencySpotRate", "SGD,USD,1.25", "0.8")]
        [InlineData("GetSimpleCrossRate", "DepositCurrency,AlternateCurrency,ASpotRate,BSpotRate", "USD,SGD,2,1.5", "3")]
        [InlineData("GetCrossRate", "DepositCurrency,AlternateCurrency,ASpotRate,BSpotRate,CSpotRate", "USD,SGD,2,1.5,4", "12")]
        public void RateReads_ComputeTheRateOfThePair(string operation, string header, string row, string expected)
        {
            // Each case seeds RatesSpotRates with its own header. The FX row is quoted SGD against
            // USD at 1.25 while the request asks for USD against SGD, so the answer is 1 / 1.25 =
            // 0.8. The simple cross gives 2 × 1.5 = 3, and the full cross gives 2 × 1.5 × 4 = 12.
            _b.Rows("RatesSpotRates", header, row);

            // Every case sends the same USD and SGD request; only the seeded row differs.
            Assert.Contains(operation + "Result>" + expected + "<", Market(operation, "<I_DepoCcy>USD</I_DepoCcy><I_AltCcy>SGD</I_AltCcy>"));
        }

        [Theory]
        [InlineData(true, "Up and in put")]
        [InlineData(false, "KI PUT")]
        public void GetBarrierTypesList_ReadsTheExoticSetupElseTheBuiltInList(bool fromSetup, string expected)
        {
            // The setting's second field carries Y or N for the case. With N, the answer must come
            // from a list the service holds itself, recognised here by its KI PUT entry.
            _b.Settings("DCXDEN_FetchBarrierTypeFromExoticSetup," + (fromSetup ? "Y" : "N") + ",4,N");
            // The exotic setup row is seeded in both cases. The last assertion shows that the
            // table is only queried when the setting is Y.
            _b.Rows("Exotic_Types", "Exotic_ShortName,OptionTypeCode,DisplayName", "UAIP,UAIP,Up and in put");

            string body = Market("GetBarrierTypesList", Req("oReq", "PelroRio_GetAll_Market_Data", "ProductId=7", "EntityID=4", "isGoodOrderPair=false"));

            Assert.Contains("DisplayName>" + expected + "<", body);
            // Both the setup list and the service's own list must include an OptionTypeCode of 0.
            Assert.Contains("OptionTypeCode>0<", body);
            Assert.Equal(fromSetup, _b.SqlOutput.Contains("Exotic_Types"));
        }

        [Fact]
        public void GetContainerIDData_ShowsTheContainerWhenTheEntitysFlagIsYes()
        {
            // Common_Data holds a ShowContainerId row whose Data_Value is the entity name Bank A
            // and whose LongName is Yes. The reply must turn that into ShowRMContainerId true.
            _b.Rows("Common_Data", "Data_Type,Data_Value,LongName", "ShowContainerId,Bank A,Yes");

            string body = Market("GetContainerIDData", Req("oRequest", "PelroRio_GetAll_Market_Data", "EntityID=4", "EntityName=Bank A"));

            Assert.Contains("ShowRMContainerId>true<", body);
            // The entity is looked up by its name; the EntityID 4 that is also sent is not checked
            // in the SQL.
            Assert.Contains("@EntityName=Bank A", _b.SqlOutput);
        }

        [Fact]
        public void ValidateHegdePairOnlineOffline_ReadsTheDeltaHedgeFlagOfEitherOrder()
        {
            // The row carries only module DCD and Delta_Hedge_YN Yes, which must become a true
            // result.
            _b.Rows("Pair_Online_Status", "Module_Name,Delta_Hedge_YN", "DCD,Yes");

            Assert.Contains("ValidateHegdePairOnlineOfflineResult>true<", Market("ValidateHegdePairOnlineOffline", "<DepoCcy>USD</DepoCcy><AltCcy>SGD</AltCcy>"));
            // DepoCcy USD and AltCcy SGD are sent as both orders of the pair: @sAltCcy carries USD
            // - SGD and @sDepoCcy carries SGD - USD.
            Assert.Contains("@sAltCcy=USD - SGD @sDepoCcy=SGD - USD", _b.SqlOutput);
        }

        [Fact]
        public void Staleness_Check_For_BoardRate_ReadsTheStaleFlagWithTheAgeingLimit()
        {
            // A money-rate row for rate set STD and currency USD is flagged stale with 1, so the
            // answer must be isBoardRateStale true.
            _b.Rows("RateSet_RatesMoney", "RMY_Entity_Name,CurrencyMnemonic,STALE", "STD,USD,1");

            string body = Market("Staleness_Check_For_BoardRate", Req("oReq", "PelroRio_GetAll_Market_Data", "EntityID=4", "ProductID=7", "ProductCode=DCD", "DepoCcy=USD",
                "RateSetName=STD", "DCDBoardRateAgeingValidationInMinutes=30"));

            Assert.Contains("isBoardRateStale>true<", body);
            // The 30-minute ageing limit must appear in the SQL text itself as "> 30", while the
            // rate set and currency are sent as parameters.
            Assert.Contains("GETDATE()) > 30", _b.SqlOutput);
            Assert.Contains("@RateSetName=STD @DepoCcy=USD", _b.SqlOutput);
        }

        [Theory]
        [InlineData(false, "Issuer One")]
        [InlineData(true, "")]
        public void IS_DCDMasterAgreementTobeSignedWithIssuer_NamesTheIssuerUntilTheCustomerSigned(bool signed, string expected)
        {
            // The setting names issuer code ISS1 for entity 4, and Issuer_Master maps ISS1 to
            // Issuer One.
            _b.Settings("DCDMasterAgreementTobeSignedWithIssuer,ISS1,4,ISS1");
            _b.Rows("Issuer_Master", "Issuer_Code,Issuer_Id,Issuer_Name", "ISS1,5,Issuer One");
            // The signed case adds a Customer_issuer_map row with an agreement date for customer
            // 501. The result must then be empty.
            if (signed) _b.Rows("Customer_issuer_map", "CustomerId,Agreement_Date", "501,2026-01-01");

            string body = Static("IS_DCDMasterAgreementTobeSignedWithIssuer", "<I_CustomerID>501</I_CustomerID><I_EntityID>4</I_EntityID><I_ProductCode>DCD</I_ProductCode><I_Mode>Q</I_Mode>");

            // With the empty expected value, the match still requires a result element that is
            // present and empty, because both brackets are part of the text searched for.
            Assert.Contains("IS_DCDMasterAgreementTobeSignedWithIssuerResult>" + expected + "<", body);
            Assert.Contains("@I_strDCDMasterAgreementTobeSignedWithIssuer=ISS1", _b.SqlOutput);
        }

        // Both halves of the union read the setting's name: the first named a parameter that is never sent (@I_SettingName).
        [Fact]
        public void Get_Config_Setting_By_Entity_SendsTheNameToBothHalves()
        {
            // One setting row, UseX with value Y, is seeded, and the request asks for usex in
            // lower case.
            _b.Rows("Config_Settings", "Setting_ID:bigint,Setting_Name,Config_Value", "12,UseX,Y");

            string body = Static("Get_Config_Setting_By_Entity", "<I_SettingName>usex</I_SettingName><I_EntityID>4</I_EntityID>");

            Assert.Contains("Config_Value>Y<", body);
            string sql = _b.SqlOutput;
            Assert.DoesNotContain("@I_SettingName", sql);
            // The name must be sent upper-cased as USEX, followed by the entity as @I_EntityId.
            Assert.Contains("@I_strSettingName=USEX @I_EntityId=4", sql);
        }

        // Each variable that the query reads is sent: the mapped RMs' dealers of the entity (read as @I_EntityID, sent as @EntityID),
        // the main RM's mapping checked on deal entry (@I_EntityID, not sent), the multi-period multi-leg tax (@MaturityDate, sent as @sMaturityDate).
        [Theory]
        [InlineData("FillCustomerControlMapRM", "<I_RMID>9</I_RMID><I_EntityID>4</I_EntityID><I_blnLoadAllMappedRMCustomer>true</I_blnLoadAllMappedRMCustomer><I_UserID>u1</I_UserID>", null)]
        [InlineData("DB_Get_CustomerMainRM", "<LoginId>u1</LoginId><CustomerId>501</CustomerId><CustomerName>Tan</CustomerName><I_EntityID>4</I_EntityID>", "ValidateMainRMRCMappingOnDealEntry")]
        [InlineData("DB_Get_Multileg_Total_Tax_Rate", "<TaxType>GST</TaxType><sMaturityDate>2026-06-10</sMaturityDate><I_EntityID>4</I_EntityID>", "DCDMOD_EnableMultiPeriodTaxSetup")]
        public void StaticQueries_SendEachVariableTheyRead(string operation, string body, string setting)
        {
            // For a case with a setting, the entry turns it on with Y for entity 4.
            // FillCustomerControlMapRM has no setting, so an empty array is passed.
            _b.Settings(setting == null ? new string[0] : new[] { setting + ",Y,4,N" });

            Static(operation, body);

            // The checked query is the last line that starts with "SQL "; the part before " => "
            // holds the query with its sent parameters. Last throws if no such line exists, and a
            // line without " => " makes IndexOf return -1, so Substring throws.
            string line = _b.SqlOutput.Split('\n').Last(l => l.StartsWith("SQL "));
            string sql = line.Substring(0, line.IndexOf(" => "));
            // The pattern finds each @name that is not followed by a word character or '=', which
            // is a variable the query reads. A sent pair such as @EntityID=4 cannot match, because
            // every shorter prefix the regex backtracks to is followed by a word character. Each
            // name found must then appear as "name=" in the same text, in any letter case.
            foreach (System.Text.RegularExpressions.Match read in System.Text.RegularExpressions.Regex.Matches(sql, @"@\w+(?![\w=])"))
                Assert.Contains(read.Value + "=", sql, StringComparison.OrdinalIgnoreCase);
        }

        // The query's columns are Language_Name and Language_Id, the contract's members LanguageName and LanguageId.
        [Fact]
        public void DB_Get_Language_AnswersTheLanguagesUnderTheContractsNames()
        {
            // Language_Master is seeded under the query's column names, with one row: ENGLISH, 1.
            _b.Rows("Language_Master", "Language_Name,Language_Id", "ENGLISH,1");

            // DB_Get_Language takes no parameters, so the body is empty.
            string body = Static("DB_Get_Language", "");

            Assert.Contains("LanguageName>ENGLISH<", body);
            Assert.Contains("LanguageId>1<", body);
        }

        [Theory]
        [InlineData(true, "TKY", "@EntityID=4 @Pair=USD - SGD @iProductId=7")]
        [InlineData(false, "NY", null)]
        public void Get_OptionCut_ReadsThePairsCutsElseTheDefaultLocation(bool byPair, string expected, string sql)
        {
            // A PairCutMapping row offers TKY at 3PM. Only the pair-mapped case may answer it.
            _b.Rows("PairCutMapping", "OptionCut,Cut_Time_AMPM", "TKY,3PM");

            // Ten members go through Req in the static-data folder. The case flag is lower-cased
            // into DisplayMultipleOptionCutMappedToPair, and when that flag is false the answer
            // must be the sent OPTIONCUTLOCATION, NY.
            string body = Static("Get_OptionCut", Req("oReq", "PelroRio_GetAll_Static_Data", "EntityID=4", "ProductId=7", "ProductCode=DCD", "Mode=Q", "Pair=USD - SGD", "CustomerID=501",
                "OPTIONCUTLOCATION=NY", "DisplayMultipleOptionCutMappedToPair=" + byPair.ToString().ToLowerInvariant(), "DisplayOptionCutMappedToCustomer=false", "AllowMultipleOptionCut=false"));

            Assert.Contains("OptionCut>" + expected + "<", body);
            // The default-location case checks no SQL.
            if (sql != null) Assert.Contains(sql, _b.SqlOutput);
        }

        [Theory]
        [InlineData("", true)]
        [InlineData("D1", false)]
        public void isFirstDeal_ForCustomer_IsTrueWithoutAFirstDealNumber(string firstDeal, bool expected)
        {
            // The procedure's row has a column name with a space in it, First Deal Number. In the
            // empty case that column is blank after the comma, which must count as no first deal.
            _b.Rows("usp_Get_Customer_Txn_Summary", "Customer,First Deal Number", "501," + firstDeal);

            Assert.Contains("isFirstDeal_ForCustomerResult>" + expected.ToString().ToLowerInvariant() + "<", Static("isFirstDeal_ForCustomer", "<CustomerID>501</CustomerID>"));
            // A fixed @runTimeYN=N must be sent ahead of the customer id.
            Assert.Contains("@runTimeYN=N @CustomerId=501", _b.SqlOutput);
        }

        [Fact]
        public void DB_SaveAll_DCI_Data_AnswersTheDealNumberThatTheProcedureGave()
        {
            // usp_Deals answers deal number 9001, which the save must return as its result.
            _b.Rows("usp_Deals", "Deal_No", "9001");

            // P follows the request element, so the product code and the mode are separate
            // parameters after the deal data.
            string body = Call("PelroRio_SaveAll_DCI_Data", "DB_SaveAll_DCI_Data", Req("I_DCI_SaveAll_Deal_Data", "PelroRio_SaveAll_DCI_Data", "Deal_Pair=USD/SGD", "Reason_Code=NEW") + P);

            Assert.Contains("DB_SaveAll_DCI_DataResult>9001<", body);
            // The trailing space in "EXEC usp_Deals " keeps this check from matching a longer
            // procedure name that begins with usp_Deals.
            Assert.Contains("EXEC usp_Deals ", _b.SqlOutput);
            Assert.Contains("@Deal_Pair=USD/SGD", _b.SqlOutput);
        }

        [Fact]
        public void DB_Save_PriceLog_SendsTheRFQAsXmlUnderItsNumber()
        {
            // No rows are seeded, so the result 77 can only come from the request's RFQID. The
            // procedure must receive it inside <RFQDetails> XML and also as @RFQID.
            string body = Call("PelroRio_SaveAll_DCI_Data", "DB_Save_PriceLog", Req("I_DCI_SaveAll_RFQ_Data", "PelroRio_SaveAll_DCI_Data", "RFQID=77") + P);

            Assert.Contains("DB_Save_PriceLogResult>77<", body);
            Assert.Contains("EXEC usp_RFQ_XML", _b.SqlOutput);
            Assert.Contains("<RFQDetails>", _b.SqlOutput);
            Assert.Contains("@RFQID=77", _b.SqlOutput);
        }

        [Fact]
        public void Update_Deal_number_in_FEA_Monitor_SetsTheTradeOfTheMonitorRow()
        {
            // The deal and monitor ids are plain parameter elements. The update must set
            // CLTM_Trade_No from @I_DealNum.
            Call("PelroRio_SaveAll_DCI_Data", "Update_Deal_number_in_FEA_Monitor", "<I_DealNum>D1</I_DealNum><I_FEA_ID>F1</I_FEA_ID>");

            Assert.Contains("Set CLTM_Trade_No = @I_DealNum", _b.SqlOutput);
            Assert.Contains("@I_DealNum=D1 @I_FEA_ID=F1", _b.SqlOutput);
        }

        // A rejected route marks the old RFQ's life cycle rejected; a done one sets the fourth flag of its status bitmap.
        [Theory]
        [InlineData("R", "DLC_MO_CU_Rejection_Flag = 'Y'")]
        [InlineData("D", "@DLC_Global_Status_Bitmap=YYNYNNN")]
        public void Update_DCDRFQ_STATUS_RouteToDealer_UpdatesTheOldRFQsLifeCycle(string status, string sql)
        {
            // DCD_RFQ holds both the new RFQ N1 and the old O1, and the life-cycle row YYNNNN
            // belongs to O1.
            _b.Rows("DCD_RFQ", "RFQ_ID", "N1", "O1");
            _b.Rows("DealLifeCycle", "DLC_Global_Status_Bitmap,DLC_Trade_Req_RFQ_ID", "YYNNNN,O1");

            // Save wraps the five members as oReq_UpdateRFQStatus. The status R or D chooses which
            // life-cycle change is checked.
            string body = Save("Update_DCDRFQ_STATUS_RouteToDealer", "oReq_UpdateRFQStatus", "NewRFQStatus=" + status, "OLD_DCDRFQID=O1", "NEW_DCDRFQID=N1", "DCDDealNumber=D9", "LoginID=u1");

            Assert.Contains("Update_DCDRFQ_STATUS_RouteToDealerResult>true<", body);
            // In both branches the old RFQ row must be pointed at the new RFQ through RFQ_Misc2.
            Assert.Contains(",RFQ_Misc2 =@NewDCDRFQId", _b.SqlOutput);
            Assert.Contains(sql, _b.SqlOutput);
        }

        [Fact]
        public void Get_Order_Execution_Details_MapsTheExecutionOfTheRFQsFirstLeg()
        {
            // One execution row is seeded, with request id R51 and an empty strike and empty
            // dates. The request asks for R5, and the test name takes R51 as its first leg.
            _b.Rows("FXO_Price_Response_Details", "FPRD_RFQ_Request_ID,FPRD_External_Execution_ID,FPRD_Exec_Notional,FPRD_Exec_Deal_Pair,FPRD_Exec_Strike,FPRD_Exec_Spot,"
                + "FPRD_Exec_Depo_Ccy,FPRD_Exec_Prem_Ccy,FPRD_Exec_Premium_Amt,FPRD_Exec_Vol,FPRD_Exec_Trade_Date,FPRD_Exec_Value_Date,FPRD_Exec_Fixing_Date,FPRD_Exec_Maturity_Date,"
                + "FPRD_Exec_PelroRio_Option_Cut,FPRD_Exec_Buy_Sell,FPRD_Exec_Call_Put,FPRD_Exec_Display_YN", "R51,E1,1000000,USD / SGD,,1.35,USD,USD,100,8,,,,,TKY,B,C,Yes");

            string body = Save("Get_Order_Execution_Details", "oReqExecDtl", "EnternalRFQID=R5");

            Assert.Contains("ResponseStatus>true<", body);
            Assert.Contains("Notional>1000000<", body);
            // The reply reshapes values: the pair USD / SGD becomes USDSGD, Display Yes becomes Y,
            // and the empty strike becomes NA.
            Assert.Contains("Deal_Pair>USDSGD<", body);
            Assert.Contains("Display_ExecutionReport_YN>Y<", body);
            Assert.Contains("Strike>NA<", body);
        }

        // The PCI saves: each answers the note master id (or a status) that its procedure gives back.
        [Theory]
        [InlineData("SaveUCPTablesFromPCI", "usp_InsertUCPTablesFromPCI", "NoteMasterID", "NoteMasterID>N7<", "RFQID=R1", "DealNo=D1")]
        [InlineData("SaveUCPTablesFromPCI_TradeIdea", "usp_InsertUCPTablesFromPCI_TradeIdea", "NoteMasterID", "NoteMasterID>N7<", "RFQID=R1")]
        [InlineData("Save_UCPTablesFromPCI_DI", "usp_InsertUCPTablesFromPCI_DI", "NoteMasterID", "NoteMasterID>N7<", "RFQID=R1")]
        [InlineData("Save_UCPTablesFromPCI_DI_RejectRFQ", "usp_InsertUCPTablesFromPCI_DI_RejectRFQ", "RejectionStatus", "ResponseStatus>true<", "RFQID=R1", "NoteMasterID=N7", "RM_Remark=r", "Dealer_Remark=d")]
        [InlineData("AmendRMDealerRemark", "usp_AmendRemarksPCI", "ResponseStatus", "ResponseStatus>true<", "RFQID=R1", "NoteMasterID=N7", "Mode=RM", "RMRemark=r", "DealerRemark=d", "LoginID=u1")]
        [InlineData("SaveEmailRecordForPCI", "Usp_InsertEmailRecordForPCI", "Done", "ResponseStatus>true<", "Note_Master_id=N7", "LoginID=u1")]
        public void PciSaves_AnswerWhatTheProcedureGaveBack(string operation, string procedure, string output, string expected, params string[] members)
        {
            // Each procedure is seeded with one row whose single column, named by the case, holds
            // N7. The members listed after the expected text arrive through params and become the
            // oReq members.
            _b.Rows(procedure, output, "N7");

            // Only the note-master saves answer N7. The reject, remark and email saves are checked
            // for ResponseStatus true instead.
            Assert.Contains(expected, Save(operation, "oReq", members));
            // Requiring a space and @ after the procedure name means the procedure must be called
            // with parameters.
            Assert.Contains(procedure + " @", _b.SqlOutput);
        }

        [Theory]
        [InlineData("Y", "", "isDuplicateDeal>true<", "Duplicate deal detected. Recheck pricing parameters.")]
        [InlineData("N", "", "isDuplicateDeal>false<", "ResponseStatus>true<")]
        public void CheckDuplicateDeal_ReadsTheProceduresVerdict(string duplicate, string message, string expected, string text)
        {
            // The procedure returns isDuplicate Y or N, with an empty message in both cases.
            _b.Rows("usp_CheckPelroRioDuplicateOrderOnTrade", "isDuplicate,message", duplicate + "," + message);

            string body = Save("CheckDuplicateDeal", "oReq", "LoginID=u1", "EntityID=4", "ProductID=7", "RFQID=R1");

            Assert.Contains(expected, body);
            // For Y, the reply must carry the fixed duplicate-deal text even though the message
            // column is empty. For N, the second check is ResponseStatus true.
            Assert.Contains(text, body);
            // The four request members must be sent in this order.
            Assert.Contains("@LoginID=u1 @EntityID=4 @ProductID=7 @RFQID=R1", _b.SqlOutput);
        }
    

        // The spot rates of a pair from the rates procedures; a currency against itself is 1, without asking.
        [Theory]
        [InlineData("DB_Get_Spot_Bid_Rate", "USD - SGD", "1.3501")]
        [InlineData("DB_Get_Spot_Ask_Rate", "USD - SGD", "1.3505")]
        [InlineData("DB_Get_Spot_Mid_Rate", "USD - SGD", "1.3503")]
        [InlineData("DB_Get_Spot_Mid_Rate", "USD - USD", "1")]
        public void SpotRateReads_AnswerTheProceduresRate(string operation, string pair, string expected)
        {
            // Bid and ask come from one procedure row, and the mid rate from another.
            _b.Rows("Get_Bid_Ask_Rate", "Bid_Rate,Ask_Rate", "1.3501,1.3505");
            _b.Rows("Get_Mid_Rate", "Mid_Rate", "1.3503");

            // The pair is sent as I_StandardPair, and USD - USD must answer 1.
            Assert.Contains(operation + "Result>" + expected + "<", Market(operation, "<I_StandardPair>" + pair + "</I_StandardPair>" + P));
            // For USD - SGD the pair must be sent as @Ccy_Pair. For USD - USD no such call may be
            // recorded, because the rate is answered without a query.
            Assert.Equal(pair != "USD - USD", _b.SqlOutput.Contains("@Ccy_Pair=USD - SGD"));
        }

        [Fact]
        public void Save_RouteToDealerRFQ_IsTrueWhenTheProcedureSaysOne()
        {
            // The life-cycle procedure answers TransactionStatus 1, which must become a true
            // result.
            _b.Rows("usp_DealLifeCycle_XML", "TransactionStatus", "1");

            Assert.Contains("Save_RouteToDealerRFQResult>true<", Save("Save_RouteToDealerRFQ", "oReq_RouteToDealerData", "DealLifeCycleXSD=x", "DCDRFQID=R1"));
            // DealLifeCycleXSD must be sent as @xmlData, followed by the RFQ id.
            Assert.Contains("@xmlData=x @DCDRFQID=R1", _b.SqlOutput);
        }

        [Fact]
        public void RollOver_Update_ParentDeal_StampsTheParentsRollover()
        {
            // The rollover request lives in DCI_Rollover_DataContract, so the body is built with
            // Req and sent with Call rather than Save.
            string body = Call("PelroRio_SaveAll_DCI_Data", "RollOver_Update_ParentDeal", Req("oReq", "DCI_Rollover_DataContract", "ParentDealNumber=P1", "RollOver_By_LoginID=u1"));

            Assert.Contains("ResponseStatus>true<", body);
            // The parent's RollOver_At must be set to the database's current time, not to a value
            // taken from the request.
            Assert.Contains("SET RollOver_At = GETDATE()", _b.SqlOutput);
            Assert.Contains("@ParentDealNumber=P1 @RollOver_By_LoginID=u1", _b.SqlOutput);
        }
    

        // The pricing reads the entity, the product and the entity's tradable pairs first; without the pair it stops there.
        [Fact]
        public void DCI_Pricing_StopsWhenTheEntityDoesNotTradeThePair()
        {
            // Entity 4 and product DCD are seeded, but CrossDef lists only USD - JPY, so the
            // requested USD - SGD has no currency setup.
            _b.Settings();
            _b.Rows("Entity_Master", "Entity_Id,Entity_Code,Entity_Name,RateSet_Name", "4,BA,Bank A,Standard");
            _b.Rows("Product_Class", "Internal_Product_Class,Product_Id,Product_Code,Product_Name", "DCD,7,DCD01,Dual Currency");
            _b.Rows("CrossDef", "Asset_Pair,Pair_Asset1,Pair_Asset2,Asset1_Year_Basis,Asset2_Year_Basis", "USD - JPY,USD,JPY,360,365");

            // DCIPricing is a separate service with its own data-contract namespace, written out
            // in full because Ns points at another one. Call still names the contract IDCIPricing.
            string body = Call("DCIPricing", "DCI_Pricing", "<DCIPricing_Req xmlns:a=\"http://schemas.datacontract.org/2004/07/PelroRio.Services.DCILibrary.DataContract\">"
                + "<a:AltCcy>SGD</a:AltCcy><a:DepoCcy>USD</a:DepoCcy><a:EntityID>4</a:EntityID><a:LoginID>u1</a:LoginID><a:NotionalAmount>100000</a:NotionalAmount>"
                + "<a:PremiumBasedOn>P</a:PremiumBasedOn><a:ProductCode>DCD</a:ProductCode><a:TenorSoft>3M</a:TenorSoft><a:TradeDate>06-Mar-2026</a:TradeDate></DCIPricing_Req>");

            // The product read happens before the stop, so ProductName is filled even though
            // pricing fails.
            Assert.Contains("ProductName>Dual Currency<", body);
            // The message must name the pair as DepoCcy - AltCcy, that is, USD - SGD.
            Assert.Contains("returnMessage>Currency data setup not found for USD - SGD<", body);
            Assert.Contains("isSolvedSuccessfully>false<", body);
            // From the SQL record, only the login and entity parameters are checked.
            Assert.Contains("@LoginID=u1 @EntityId=4", _b.SqlOutput);
        }
    }
}
