/*
 * Exercises the attach accounts service over SOAP: deal locks, look-ups against seeded tables and
 * procedures, the business-day and link-number calculations, settlement-instruction queries,
 * account-number validation and saving. Call fails the test on any status other than 200 and
 * returns only the body. Each test therefore asserts on the answer text and on the SQL the fixture
 * records in SqlOutput. SaveDealsAccounts assembles the long save request from a fixed
 * configuration in which the settings a test names are switched from N to Y. Inserted is the
 * capture that most save tests send through it.
 */
using Xunit;

namespace BackEnd.Tests
{
    /// <summary>026_PelroRioServicesAttachAccounts: the attach accounts service (deal locks, look-ups, SSIs, saving), as the host hosts it.</summary>
    [Collection("BackEnd")]
    public class AttachAccountsTests
    {
        /// <summary>
        /// Prefix a for the service's data-contract namespace, declared on each complex argument
        /// element, such as configs, g_udt_SI_Conf and the capture lists.
        /// </summary>
        private const string Dc = "xmlns:a=\"http://schemas.datacontract.org/2004/07/PelroRio.Services.AttachAccounts.DataContract\"";
        private readonly BackEndFixture _b;

        public AttachAccountsTests(BackEndFixture b)
        {
            _b = b;
        }

        /// <summary>
        /// Asserting the status here makes every call in this class also a check that the service
        /// answered 200, with the body as the failure message.
        /// </summary>
        private string Call(string operation, string body)
        {
            var (status, answer) = _b.Soap(_b.Address("026_PelroRioServicesAttachAccounts", "AttachAccountsService"), "IAttachAccountsService", operation, body);
            Assert.True(200 == (int)status, answer);
            return answer;
        }

        [Fact]
        public void LockDeals_TakesAFreeDealRefreshesItsOwnLockAndLeavesAnothersLock()
        {
            // Seeds the column-property probe with IsIdentity 1 before the first lock is taken.
            _b.Rows("COLUMNPROPERTY", "IsIdentity:int", "1");
            // No lock row exists for deal 9, so the call inserts one, passing the deal, login and
            // machine address as parameters.
            Assert.Contains("LockDealsResult>Success<", Call("LockDeals", "<DealNo>9</DealNo><LoginID>ops</LoginID><MachineIP>10.0.0.1</MachineIP>"));
            Assert.Contains("VALUES ('APP', 'ATTAC', @ObjectID, getDate(), @LockedBy, @LockedIP, 'X') @ObjectID=9 @LockedBy=ops @LockedIP=10.0.0.1", _b.SqlOutput);

            // A lock on deal 9 is held by OPS in upper case. The login ops matches it regardless
            // of case, so lock ID 4 has its time and machine address refreshed. Another login is
            // refused with NodataFound.
            _b.Rows("LockStatus", "ID:int,LockedBy,ObjectId,ObjectCode", "4,OPS,9,ATTAC");
            Assert.Contains("LockDealsResult>Success<", Call("LockDeals", "<DealNo>9</DealNo><LoginID>ops</LoginID><MachineIP>10.0.0.2</MachineIP>"));
            Assert.Contains("SET LockedAt = getDate(), LockedIP = @MachineIP WHERE ID = @ID @MachineIP=10.0.0.2 @ID=4", _b.SqlOutput);
            Assert.Contains("LockDealsResult>NodataFound<", Call("LockDeals", "<DealNo>9</DealNo><LoginID>ann</LoginID><MachineIP>10.0.0.3</MachineIP>"));
        }

        /// <summary>CheckDealLock releases the caller's own lock and reports another's; CheckATTACCLockByUser and UnlockDeals read and delete by user.</summary>
        [Fact]
        public void DealLockChecks_ReleaseTheirOwnLockAndReportAnothers()
        {
            _b.Rows("LockStatus", "ID:int,LockedBy,ObjectId,ObjectCode", "4,OPS,9,ATTAC");

            // The owner checking its own deal gets NodataFound, and its lock is deleted by ID.
            // Another login gets DataAvailable.
            Assert.Contains("CheckDealLockResult>NodataFound<", Call("CheckDealLock", "<DealNo>9</DealNo><LoginId>ops</LoginId>"));
            Assert.Contains("DELETE FROM PelroRioDCD..LockStatus WHERE ID = @ID @ID=4", _b.SqlOutput);
            Assert.Contains("CheckDealLockResult>DataAvailable<", Call("CheckDealLock", "<DealNo>9</DealNo><LoginId>ann</LoginId>"));
            // The check by user finds the lock held by OPS and nothing for another login.
            // UnlockDeals deletes by deal and user and reports one record.
            Assert.Contains("CheckATTACCLockByUserResult>DataAvailable<", Call("CheckATTACCLockByUser", "<LoginId>OPS</LoginId>"));
            Assert.Contains("CheckATTACCLockByUserResult>NodataFound<", Call("CheckATTACCLockByUser", "<LoginId>ann</LoginId>"));
            Assert.Contains("UnlockDealsResult>One_Record_Effected<", Call("UnlockDeals", "<I_strDealNo>9</I_strDealNo><I_User>OPS</I_User>"));
            Assert.Contains("LockStatus.ObjectId = @I_strDealNo and LockedBy = @I_User @I_strDealNo=9 @I_User=OPS", _b.SqlOutput);
        }

        [Fact]
        public void GetPreviousLocalBusinessDay_StepsBackOverTheWeekendAndHolidays()
        {
            // One SGD holiday is seeded. The checked day is a Sunday, so stepping back passes
            // Saturday and the Friday holiday and lands on Thursday.
            _b.Rows("HolidayCalendar", "HolidayCcy,HolidayDate:datetime", "SGD,2026-03-13");

            string body = Call("GetPreviousLocalBusinessDay", "<DateToCheck>15-Mar-2026</DateToCheck><bankLocalCurrency>SGD</bankLocalCurrency>");

            // Both formatted by the thread's culture, which 024's and 137's jobs set to "en" on the pool threads they run on.
            Assert.Matches("GetPreviousLocalBusinessDayResult>0?3/12/2026 (00:00:00|12:00:00 AM)<", body);
            // The procedure is called with the original day and the currency, logged in the same
            // culture-dependent format as the answer.
            Assert.Matches("@Currency=SGD @Date=0?3/15/2026 (00:00:00|12:00:00 AM)", _b.SqlOutput);
        }

        [Fact]
        public void DocHistory_ReadsAndSavesTheUsersOutputFolder()
        {
            // The output folder of login ops is kept in Login_Misc.Misc1.
            _b.Rows("Login_Misc", "Misc1,L_ID", "/reports,ops");

            Assert.Contains("GetDocHistoryDetailsResult>/reports<", Call("GetDocHistoryDetails", "<LoginId>ops</LoginId>"));
            // A login with no row answers NodataFound rather than an empty folder.
            Assert.Contains("GetDocHistoryDetailsResult>NodataFound<", Call("GetDocHistoryDetails", "<LoginId>ann</LoginId>"));
            // Saving writes the folder, quoted, into Misc1 and matches the login in upper case.
            Assert.Contains("Save_DocHistoryDetailsResult>TR_SUCCESSFUL<", Call("Save_DocHistoryDetails", "<I_strLoginID>ann</I_strLoginID><I_OutputDirPath>/out</I_OutputDirPath>"));
            Assert.Contains("SET  Misc1='/out' WHERE  upper(L_ID) ='ANN'", _b.SqlOutput);
        }

        /// <summary>GetDealDetails, Check_Collateral_For_ODPCI_Link and Get_ODPCI_Audit_Trail_SQL pass their arguments to a procedure.</summary>
        [Fact]
        public void ProcedureLookups_PassTheirArguments()
        {
            // Rows are seeded for the two procedures; each check only looks for a value from its
            // row in the answer.
            _b.Rows("usp_GetDealDetails_ATTACC", "Deal_No,Customer_Name", "9,ACME");
            _b.Rows("usp_Check_Collateral_For_ODPCI_Link", "OCM_ID,OCM_Link_No", "3,12");

            // The configs element carries SaveDCFSIFromATTACC, which reaches the procedure as
            // @Config_SaveDCFSIFromATTACC.
            Assert.Contains("ACME", Call("GetDealDetails", "<DealNo>9</DealNo><configs " + Dc + "><a:SaveDCFSIFromATTACC>Y</a:SaveDCFSIFromATTACC></configs>"));
            Assert.Contains("12", Call("Check_Collateral_For_ODPCI_Link", "<strDealNo>9</strDealNo><strCollateralType>FD</strCollateralType><lngEntityId>2</lngEntityId><lngCustomerID>5</lngCustomerID>"));
            Assert.Contains("Get_ODPCI_Audit_Trail_SQLResult>true<", Call("Get_ODPCI_Audit_Trail_SQL", "<i_strOperation> link </i_strOperation><I_strDealNo>9</I_strDealNo><I_User>ops</I_User><strMachineIP_ODAudit>10.0.0.1</strMachineIP_ODAudit>"));
            string sql = _b.SqlOutput;
            Assert.Contains("usp_GetDealDetails_ATTACC @DealNo=9 @Config_SaveDCFSIFromATTACC=Y", sql);
            Assert.Contains("usp_Check_Collateral_For_ODPCI_Link @strDealNo=9 @strCollateralType=FD @lngEntityId=2 @lngCustomerID=5", sql);
            Assert.Contains("@strIUDFlag=I @strOldNewFlag=N", sql);
        }

        [Fact]
        public void MetalPairs_TakeTheDepositLegByTheGoodOrderAndAnswerTheMetalChecks()
        {
            // XAUUSD is in good order with the metal first, and USDXAG is not, with the metal
            // second. In good order the deposit is the first leg, so XAUUSD deposits XAU and its
            // alternate USD is no metal. Out of order it is the second leg, so USDXAG deposits
            // XAG.
            _b.Rows("usp_MetalCurrencyPairDetailsFromDealNo", "GoodOrderLabel,GoodOrderYN,Asset1_Metal,Asset2_Metal", "XAUUSD,Y,Metal,Ccy", "USDXAG,N,Ccy,METAL");
            // One pair detail, deposit XAU and alternate USD on XAUUSD, is the list every metal
            // check below reads.
            string details = "<a:DC_AttachAccounts_Metals_CurrencyPair_Details><a:AlternateCurrency>USD</a:AlternateCurrency><a:CurrencyPair>XAUUSD</a:CurrencyPair><a:DepositCurrency>XAU</a:DepositCurrency></a:DC_AttachAccounts_Metals_CurrencyPair_Details>";

            string pairs = Call("GetMetalCurrencyPairDetails", "<DealNo>9</DealNo><MetalCurrencyGroupName>METALS</MetalCurrencyGroupName>");

            Assert.Contains("AlternateCurrency>USD</d4p1:AlternateCurrency><d4p1:AlternateCurrency_Metal_YN>N<", pairs);
            Assert.Contains("CurrencyPair>USDXAG</d4p1:CurrencyPair><d4p1:DepositCurrency>XAG<", pairs);
            // Against that list, the deposit XAU makes a metal deal and USD does not. XAUUSD is a
            // metal pair, and IsMetalCurrency answers true for USD, the pair's alternate currency.
            Assert.Contains("IsMetalDealResult>true<", Call("IsMetalDeal", "<DepositCurrency>XAU</DepositCurrency><CurrencyPairDetails " + Dc + ">" + details + "</CurrencyPairDetails>"));
            Assert.Contains("IsMetalDealResult>false<", Call("IsMetalDeal", "<DepositCurrency>USD</DepositCurrency><CurrencyPairDetails " + Dc + ">" + details + "</CurrencyPairDetails>"));
            Assert.Contains("IsMetalPairResult>true<", Call("IsMetalPair", "<CurrencyPair>XAUUSD</CurrencyPair><CurrencyPairDetails " + Dc + ">" + details + "</CurrencyPairDetails>"));
            Assert.Contains("IsMetalCurrencyResult>true<", Call("IsMetalCurrency", "<Currency>USD</Currency><CurrencyPairDetails " + Dc + ">" + details + "</CurrencyPairDetails>"));
        }

        /// <summary>The table look-ups: GetCurrency, GetBarrier_type, Get_Entity_Swift_Code, Read_Country_Code, GetCustomerType, Read_Document_Type,
        /// GetAllBranch, GetPledgeCDLFIndicator, GetWalkinCustomerDetails, Get_Main_Dealer_Book_Info, Check_Deal_For_Hogan_Export, GetDealsAccountsDetails,
        /// Check_Deal_Access and DB_GetDecimalRatePlacesYield answer the rows of their table.</summary>
        [Fact]
        public void TableLookups_AnswerTheirRows()
        {
            // Each table holds the one or two rows its look-up reads, and deal 9, entity 2 and
            // book 7 tie the rows together.
            _b.Rows("ASSETDEF", "Code,DecimalRate", "EUR,4", "USD,2");
            _b.Rows("Exotic_Types", "Exotic_LongName,Exotic_ShortName", "Knock In,KI");
            _b.Rows("Entity_Swift", "Bank,City,Swift_Code,Ccy_Code", "B1,Singapore,SWF1,USD");
            _b.Rows("Country_Master", "Country_Code", "SG");
            _b.Rows("CustomerDetails", "CustomerType,CustomerID", "RETAIL,5");
            _b.Rows("Identity_Document_Types", "Id_Doc_Type,Doc_No_Format_Type,Entity_Id", "PASSPORT,A9,2");
            _b.Rows("BookDetails", "BookName,BookId:int,Book_Entity_Id", "Main,7,2");
            _b.Rows("Deals_Info", "PLEDGE_INDICATOR,CDLF_INDICATOR,OptionId", "P1,C1,9");
            _b.Rows("DealsMisc", "Cust_Doc_Type,Cust_Doc_Id,Cust_Country,OptionId", "NRIC,S123,SG,9");
            _b.Rows("DealerDetails", "BookID:int,BookName,Branch_Code_Ac_No", "7,Main,BR01");
            _b.Rows("SettlementMonitor", "OptionID", "9");
            _b.Rows("DealsAccounts", "Deal_No,AC_No", "9,ACC-9");
            _b.Rows("Deals", "OptionID,OptionActivationFlag,Profit_Centre", "9,1,2");

            // Currencies come back as a string array in the seeded order.
            Assert.Contains("<d4p1:string>EUR</d4p1:string><d4p1:string>USD</d4p1:string>", Call("GetCurrency", ""));
            Assert.Contains("GetBarrier_typeResult>Knock In<", Call("GetBarrier_type", "<shortBarrierType>KI</shortBarrierType>"));
            Assert.Contains("<d4p1:string>B1</d4p1:string><d4p1:string>Singapore</d4p1:string><d4p1:string>SWF1</d4p1:string>", Call("Get_Entity_Swift_Code", "<strCcyCode>USD</strCcyCode>"));
            Assert.Contains("<d4p1:string>SG</d4p1:string>", Call("Read_Country_Code", ""));
            Assert.Contains("RETAIL", Call("GetCustomerType", "<strCustId>5</strCustId>"));
            Assert.Contains("PASSPORT", Call("Read_Document_Type", "<I_lngEntityId>2</I_lngEntityId>"));
            Assert.Contains("BookName>Main<", Call("GetAllBranch", "<I_lngEntityId>2</I_lngEntityId>"));
            Assert.Contains("C1", Call("GetPledgeCDLFIndicator", "<DealNo>9</DealNo>"));
            Assert.Contains("S123", Call("GetWalkinCustomerDetails", "<DealNo>9</DealNo>"));
            // The main dealer is matched without regard to case against an active book (flag 0),
            // and book id 7 is answered.
            Assert.Contains("Get_Main_Dealer_Book_InfoResult>7<", Call("Get_Main_Dealer_Book_Info", "<MainDealer>d1</MainDealer>"));
            Assert.Contains("9", Call("Check_Deal_For_Hogan_Export", "<strDealNo>9</strDealNo>"));
            Assert.Contains("ACC-9", Call("GetDealsAccountsDetails", "<DealNo>9</DealNo>"));
            Assert.Contains("<d4p1:string>2</d4p1:string>", Call("Check_Deal_Access", "<DealNo>9</DealNo><LoginId>ops</LoginId><DealEntityId>2</DealEntityId>"));
            // For the decimal look-up only CVPair in the answer is checked, while its SQL reads
            // DecimalRate for EUR.
            Assert.Contains("CVPair", Call("DB_GetDecimalRatePlacesYield", "<StrCurrency>EUR</StrCurrency>"));
            string sql = _b.SqlOutput;
            Assert.Contains("SELECT  DecimalRate as Code FROM PelroRioDefinition..AssetDef with(NOLOCK) where Code=@StrCurrency @StrCurrency=EUR", sql);
            Assert.Contains("WHERE Exotic_ShortName = @shortBarrierType @shortBarrierType=KI", sql);
            Assert.Contains("UPPER(DD.DealerName) = UPPER(@MainDealer)  AND BookActivationFlag = '0' @MainDealer=d1", sql);
        }

        [Fact]
        public void Read_Common_Data_ReadsTheDataTypeOfTheEntityOrOfAllEntitiesForZero()
        {
            // A sysobjects row named Common_Data lets the service find the table, whose name it
            // passes as @TableName.
            _b.Rows("sysobjects", "name", "Common_Data");
            _b.Rows("Common_Data", "Data_Type,Data_Value,Entity_Id", "BRANCH,North,2");

            Assert.Contains("Data_Value>North<", Call("Read_Common_Data", "<i_strDataType>BRANCH</i_strDataType><I_lngEntityId>2</I_lngEntityId>"));
            // Entity 0 drops the entity condition, so the data type is read across all entities
            // while the parameter is still passed.
            Call("Read_Common_Data", "<i_strDataType>BRANCH</i_strDataType><I_lngEntityId>0</I_lngEntityId>");
            string sql = _b.SqlOutput;
            Assert.Contains("@TableName=Common_Data", sql);
            Assert.Contains("WHERE Data_Type = @i_strDataType  AND Entity_Id = @I_lngEntityId @i_strDataType=BRANCH @I_lngEntityId=2", sql);
            Assert.Contains("WHERE Data_Type = @i_strDataType @i_strDataType=BRANCH @I_lngEntityId=0", sql);
        }

        [Fact]
        public void Get_Next_LinkNo_AnswersTheIncrementedNumberOrSeedsANewLinkType()
        {
            _b.Rows("LatestLinkNumber", "LinkType,LinkNumber:bigint", "OD,8");

            // The mode, given as od with spaces, is trimmed and upper-cased to OD. The counter is
            // incremented, and 8, the seeded value, is answered.
            Assert.Contains("Get_Next_LinkNoResult>8<", Call("Get_Next_LinkNo", "<strProductMode> od </strProductMode>"));
            // Replaces the table with no rows, so PCI has no counter: one is inserted at 1, and 1
            // is answered.
            _b.Rows("LatestLinkNumber", "LinkType,LinkNumber:bigint");
            Assert.Contains("Get_Next_LinkNoResult>1<", Call("Get_Next_LinkNo", "<strProductMode>PCI</strProductMode>"));
            string sql = _b.SqlOutput;
            Assert.Contains("SET LinkNumber=LinkNumber+1  WHERE  upper(LinkType)=@strProductMode @strProductMode=OD", sql);
            Assert.Contains("Values (@strProductMode,1) @strProductMode=PCI", sql);
        }

        [Fact]
        public void DefaultSIs_FilterByTheConfiguredColumnsAndCurrency()
        {
            _b.Rows("SSIDefinition", "InstructionID,Product,Direction,SIDefault,CustomerId,SIRule,AccountNo,SICurrency,Bank", "1,DCD,PAY,Y,5,R1,A1,USD,B1");
            // With these configs the column list carries Bank, City and Swift_Code and leaves out
            // AC_Tenor, and the currency filter also admits DEFAULT. Both operations take the same
            // arguments.
            string args = "<i_lngCustomerID>5</i_lngCustomerID><i_strProduct>DCD</i_strProduct><i_strDirection>PAY</i_strDirection><I_strCurrency>USD</I_strCurrency><i_strDefault>Y</i_strDefault><configs " + Dc
                + "><a:AllowDiffCcySSISelectionINATTACC>Y</a:AllowDiffCcySSISelectionINATTACC><a:AllowIndividualSettlementInfoVerification>N</a:AllowIndividualSettlementInfoVerification>"
                + "<a:AllowTenorAtMat>N</a:AllowTenorAtMat><a:CaptureBankSwiftInfoInDRInstruction>N</a:CaptureBankSwiftInfoInDRInstruction><a:UseThirdPartyBank>Y</a:UseThirdPartyBank></configs>";

            string list = Call("Get_Default_SI_List", args);
            string def = Call("Get_Default_SI", args);

            Assert.Contains("Bank>B1<", list);
            Assert.Contains("AccountNo>A1<", def);
            string sql = _b.SqlOutput;
            Assert.Contains("SICurrency, Bank, City, Swift_Code,StartDate", sql);
            Assert.DoesNotContain("AC_Tenor,", sql);
            Assert.Contains("AND UPPER(SICurrency) IN (UPPER(@I_strCurrency), 'DEFAULT')", sql);
        }

        /// <summary>Fill_AC_Lookup_Drop_Down, Get_AC_Type_Info and Get_Their_AcCode read the event's account types from ACTypeDefinition (the deal's entity when multi-entity), where that table exists.</summary>
        [Fact]
        public void AccountTypeLookups_AnswerFromTheEventsAccountTypes()
        {
            // A user table (xtype U) named ACTypeDefinition, so the service reads account types
            // from it.
            _b.Rows("sysobjects", "name,xtype", "ACTypeDefinition,U");
            _b.Rows("ACTypeDefinition", "AC_Type_ID,Entity_ID,AC_Type_Code,Our_Code,Our_SubCode,Export_Code,Visibility_Map,ActiveYN", "1,2,CA,OC1,S1,001,YYYYYY,Y", "2,2,FD,OC2,S2,002,YYYYYY,Y");
            // Multi-entity is on, so the deal's entity 2 is used rather than entity 1.
            string ids = "<g_EntityId>1</g_EntityId><g_DealEntityIdForSI>2</g_DealEntityIdForSI><g_EnableMultiEntity>Y</g_EnableMultiEntity>";

            // The SI_MCO event lists both active types in seeded order, each with its export code
            // and its own code.
            string list = Call("Fill_AC_Lookup_Drop_Down", "<g_udt_SI_Conf/><i_SI_Event_Const>SI_MCO</i_SI_Event_Const><I_strDebit_Ac_Type_Const></I_strDebit_Ac_Type_Const>"
                + "<I_strCredit_Original_Ac_Type_Const></I_strCredit_Original_Ac_Type_Const><I_strCredit_Alternate_Ac_Type_Const></I_strCredit_Alternate_Ac_Type_Const>" + ids);
            Assert.Matches("AC_Type_Code>CA<.*Export_Code>001<.*Our_Code>OC1<.*AC_Type_Code>FD<", list);
            // The type fd, given in lower case, matches FD and answers its code OC2.
            Assert.Contains("Get_AC_Type_InfoResult>OC2<", Call("Get_AC_Type_Info", "<g_udt_SI_Conf/><i_SI_Event_Const>SI_VDE</i_SI_Event_Const><i_SI_ACL_Const>ACL_OUR_CODE</i_SI_ACL_Const><i_strAC_Type>fd</i_strAC_Type>" + ids));
            // Code and subcode given as oc1 and s1 match the OC1 and S1 of type CA without regard
            // to case.
            Assert.Contains("Get_Their_AcCodeResult>CA<", Call("Get_Their_AcCode", "<g_udt_SI_Conf/><i_strOurAcCode>oc1</i_strOurAcCode><i_strOurAcSubCode>s1</i_strOurAcSubCode><intSIEvent>5</intSIEvent>" + ids));
            // Whitespace is collapsed because the SQL spans several lines. The query filters on
            // the deal's entity and on the fourth visibility position.
            Assert.Contains("WHERE Entity_ID = '2' AND ActiveYN = 'Y' AND Visibility_Map LIKE '___Y%'", System.Text.RegularExpressions.Regex.Replace(_b.SqlOutput, @"\s+", " "));
        }

        [Fact]
        public void ValidateAccountNumber_DBS_RejectsAZeroOrBlankNumberAndPassesCash()
        {
            // A zero number for an SRS account is refused with a message that names the type.
            Assert.Contains("<d4p1:string>'SRS' A/C number can not be 0 ! </d4p1:string>", Call("ValidateAccountNumber_DBS", "<I_strACNo>0</I_strACNo><i_strACType>SRS</i_strACType><I_blnShowErrMsg>true</I_blnShowErrMsg>"));
            // A number given as - counts as blank for CPF.
            Assert.Contains("<d4p1:string>Y</d4p1:string><d4p1:string>A/c number cannot be blank !</d4p1:string>", Call("ValidateAccountNumber_DBS", "<I_strACNo>-</I_strACNo><i_strACType>CPF</i_strACType><I_blnShowErrMsg>true</I_blnShowErrMsg>"));
            // A cash account is not checked, and the message element comes back nil.
            Assert.Contains("<d4p1:string>Y</d4p1:string><d4p1:string i:nil=\"true\" />", Call("ValidateAccountNumber_DBS", "<I_strACNo>12</I_strACNo><i_strACType>cash</i_strACType><I_blnShowErrMsg>true</I_blnShowErrMsg>"));
        }

        /// <summary>123456789 weighs 9,2,7,8,6,5,4,3,2 to 196, 196 % 11 = 9: its check digit is 11 - 9 = 2.</summary>
        [Fact]
        public void ValidateAccountNumber_DBS_PassesACurrentAccountWithItsCheckDigitAndRejectsAnother()
        {
            // The number passes with its check digit 2 written after a dash.
            Assert.DoesNotContain("Invalid", Call("ValidateAccountNumber_DBS", "<I_strACNo>123456789-2</I_strACNo><i_strACType>ALNOVIA - CA</i_strACType><I_blnShowErrMsg>true</I_blnShowErrMsg>"));
            // The same digits with check digit 3 are refused.
            Assert.Contains("<d4p1:string>Y</d4p1:string><d4p1:string>Invalid ALNOVIA Current A/c no.!</d4p1:string>", Call("ValidateAccountNumber_DBS", "<I_strACNo>1234567893</I_strACNo><i_strACType>ALNOVIA - CA</i_strACType><I_blnShowErrMsg>true</I_blnShowErrMsg>"));
        }

        [Fact]
        public void DepositAndAlternateCcy_AreTheLegsOfThePair()
        {
            // The deposit currency is the left leg of the pair, and the alternate currency is the
            // right leg.
            Assert.Contains("DepositCcyResult>XAU<", Call("DepositCcy", "<IPair>XAU-USD</IPair>"));
            Assert.Contains("AlternateCcyResult>USD<", Call("AlternateCcy", "<IPair>XAU-USD</IPair>"));
        }

        [Fact]
        public void Save_DealsAccounts_TheSimpleMethodInsertsTheDealsInstructionsIntoDealsSI()
        {
            // One inserted capture with no entry key, remark or FD number.
            string capture = "<a:SI_Capture><a:AC_No>ACC-1</a:AC_No><a:AC_Type>CA</a:AC_Type><a:Action_Code>VE</a:Action_Code><a:Data_Type>D</a:Data_Type><a:Deal_No>9</a:Deal_No>"
                + "<a:Entry_Amount>100</a:Entry_Amount><a:Entry_Ccy>USD</a:Entry_Ccy><a:Flag>SI_Inserted</a:Flag></a:SI_Capture>";
            // The full request sets every setting to N with the SIMPLE saving method and leaves
            // the delete and OD lists empty.
            string body = Call("Save_DealsAccounts", "<g_udt_SI_Conf " + Dc + "><a:AddConfoTypeDetailsFromATTACC>N</a:AddConfoTypeDetailsFromATTACC><a:AllowManualRolloverLinkInATTACC>N</a:AllowManualRolloverLinkInATTACC><a:AllowToEditDocIDTypeOfWalkinCustomerFromATTACC>N</a:AllowToEditDocIDTypeOfWalkinCustomerFromATTACC><a:AttachAccountSavingMethod>SIMPLE</a:AttachAccountSavingMethod><a:AutoGenOptionExportDetails>N</a:AutoGenOptionExportDetails><a:Auto_Verify_In_OD_PCI>N</a:Auto_Verify_In_OD_PCI><a:CaptureDebitRemarkInATTACC>N</a:CaptureDebitRemarkInATTACC><a:DCDMOD_CapturePledgingInformation>N</a:DCDMOD_CapturePledgingInformation><a:EnableAttachAccountTrail>N</a:EnableAttachAccountTrail><a:Enable_Auto_PCI_CA_Account_Number_Preallocation>N</a:Enable_Auto_PCI_CA_Account_Number_Preallocation><a:Enable_Auto_PCI_FD_Account_Number_Preallocation>N</a:Enable_Auto_PCI_FD_Account_Number_Preallocation><a:FDAccountApplicableForNewFDInstruction>N</a:FDAccountApplicableForNewFDInstruction><a:GenerateSourceofFundStringInATTACC>N</a:GenerateSourceofFundStringInATTACC><a:OverdraftFeatureEnabled>N</a:OverdraftFeatureEnabled><a:SaveAccountsInOldTable>N</a:SaveAccountsInOldTable><a:SaveDCFSIFromATTACC>N</a:SaveDCFSIFromATTACC><a:SaveMaturityInterestSI>N</a:SaveMaturityInterestSI><a:SaveTCDSIFromATTACC>N</a:SaveTCDSIFromATTACC><a:SaveTWXSIFromATTACC>N</a:SaveTWXSIFromATTACC><a:ShowBranchCodeDropDownOnAttachAccount>N</a:ShowBranchCodeDropDownOnAttachAccount><a:ShowTINVerificationColumnForDebitAccount>N</a:ShowTINVerificationColumnForDebitAccount><a:UseProductTypeInDealsAccounts>N</a:UseProductTypeInDealsAccounts></g_udt_SI_Conf><lngDealNo>9</lngDealNo>"
                + "<i_udt_SI_Save_Capture " + Dc + ">" + capture + "</i_udt_SI_Save_Capture><i_udt_SI_Delete_Capture " + Dc + "></i_udt_SI_Delete_Capture><i_udt_SI_OD_Details " + Dc + "></i_udt_SI_OD_Details>"
                + "<blnUpdateODFlag>false</blnUpdateODFlag><strODFlag>N</strODFlag><lngDealsMainDealerBookID>0</lngDealsMainDealerBookID><i_blnUpdateConfoReason>false</i_blnUpdateConfoReason><i_strConfoReason></i_strConfoReason>"
                + "<strMatAltACPreallocated_YN>N</strMatAltACPreallocated_YN><blnManualRolloverLink>false</blnManualRolloverLink><lngParentDealNo1>0</lngParentDealNo1><lngParentDealNo2>0</lngParentDealNo2><strSourceOfFund></strSourceOfFund>"
                + "<I_strCustomerType></I_strCustomerType><I_strDocID></I_strDocID><I_strDocType></I_strDocType><I_strCountry></I_strCountry><I_User>ops</I_User><I_AccBranchCode></I_AccBranchCode><I_strPledgeIndicator></I_strPledgeIndicator>"
                + "<I_strCDLFstring></I_strCDLFstring><g_EnableMultiEntity>N</g_EnableMultiEntity><s_strMachineIp>10.0.0.1</s_strMachineIp>");

            Assert.Contains("Save_DealsAccountsResult>dtrSuccessful<", body);
            string sql = _b.SqlOutput;
            // The simple method reads the deal's DealsSI rows and then inserts each capture with
            // parameters suffixed by its index, 0 for the first. The absent FD number is sent
            // empty, and all of it runs in a committed transaction.
            Assert.Contains("FROM PelroRioDCD..DealsSI with (nolock)   WHERE Deal_No = '9'", sql);
            Assert.Contains("@Deal_No=9 @Data_Type0=D @Action_Code0=VE @AC_Type0=CA @AC_No0=ACC-1 @FD_No0= @Entry_Ccy0=USD @Entry_Amount0=100", sql);
            Assert.Contains("COMMIT TRANSACTION", sql);
        }

        /// <summary>Save_DealsAccounts with the settings given (the others N, the saving method SIMPLE), as Y over N or as ADVANCED over SIMPLE.</summary>
        private string SaveDealsAccounts(string captures, string deletes, string cdlf, params string[] settings)
        {
            // Each name in settings switches that setting by replacing its N element with Y, and
            // ADVANCED replaces the method instead. A name not in this list leaves the
            // configuration unchanged.
            string conf = "<a:AddConfoTypeDetailsFromATTACC>N</a:AddConfoTypeDetailsFromATTACC><a:AllowManualRolloverLinkInATTACC>N</a:AllowManualRolloverLinkInATTACC><a:AllowToEditDocIDTypeOfWalkinCustomerFromATTACC>N</a:AllowToEditDocIDTypeOfWalkinCustomerFromATTACC><a:AttachAccountSavingMethod>SIMPLE</a:AttachAccountSavingMethod><a:AutoGenOptionExportDetails>N</a:AutoGenOptionExportDetails><a:Auto_Verify_In_OD_PCI>N</a:Auto_Verify_In_OD_PCI><a:CaptureDebitRemarkInATTACC>N</a:CaptureDebitRemarkInATTACC><a:DCDMOD_CapturePledgingInformation>N</a:DCDMOD_CapturePledgingInformation><a:EnableAttachAccountTrail>N</a:EnableAttachAccountTrail><a:Enable_Auto_PCI_CA_Account_Number_Preallocation>N</a:Enable_Auto_PCI_CA_Account_Number_Preallocation><a:Enable_Auto_PCI_FD_Account_Number_Preallocation>N</a:Enable_Auto_PCI_FD_Account_Number_Preallocation><a:FDAccountApplicableForNewFDInstruction>N</a:FDAccountApplicableForNewFDInstruction><a:GenerateSourceofFundStringInATTACC>N</a:GenerateSourceofFundStringInATTACC><a:OverdraftFeatureEnabled>N</a:OverdraftFeatureEnabled><a:SaveAccountsInOldTable>N</a:SaveAccountsInOldTable><a:SaveDCFSIFromATTACC>N</a:SaveDCFSIFromATTACC><a:SaveMaturityInterestSI>N</a:SaveMaturityInterestSI><a:SaveTCDSIFromATTACC>N</a:SaveTCDSIFromATTACC><a:SaveTWXSIFromATTACC>N</a:SaveTWXSIFromATTACC><a:ShowBranchCodeDropDownOnAttachAccount>N</a:ShowBranchCodeDropDownOnAttachAccount><a:ShowTINVerificationColumnForDebitAccount>N</a:ShowTINVerificationColumnForDebitAccount><a:UseProductTypeInDealsAccounts>N</a:UseProductTypeInDealsAccounts>";
            foreach (string setting in settings)
                conf = setting == "ADVANCED" ? conf.Replace(">SIMPLE<", ">ADVANCED<") : conf.Replace("<a:" + setting + ">N<", "<a:" + setting + ">Y<");
            // The deal is 9, the pledge indicator is P1 and the CDLF string comes from cdlf; the
            // OD and rollover features stay off.
            return Call("Save_DealsAccounts", "<g_udt_SI_Conf " + Dc + ">" + conf + "</g_udt_SI_Conf><lngDealNo>9</lngDealNo>"
                + "<i_udt_SI_Save_Capture " + Dc + ">" + captures + "</i_udt_SI_Save_Capture><i_udt_SI_Delete_Capture " + Dc + ">" + deletes + "</i_udt_SI_Delete_Capture><i_udt_SI_OD_Details " + Dc + "></i_udt_SI_OD_Details>"
                + "<blnUpdateODFlag>false</blnUpdateODFlag><strODFlag>N</strODFlag><lngDealsMainDealerBookID>0</lngDealsMainDealerBookID><i_blnUpdateConfoReason>false</i_blnUpdateConfoReason><i_strConfoReason></i_strConfoReason>"
                + "<strMatAltACPreallocated_YN>N</strMatAltACPreallocated_YN><blnManualRolloverLink>false</blnManualRolloverLink><lngParentDealNo1>0</lngParentDealNo1><lngParentDealNo2>0</lngParentDealNo2><strSourceOfFund></strSourceOfFund>"
                + "<I_strCustomerType></I_strCustomerType><I_strDocID></I_strDocID><I_strDocType></I_strDocType><I_strCountry></I_strCountry><I_User>ops</I_User><I_AccBranchCode></I_AccBranchCode><I_strPledgeIndicator>P1</I_strPledgeIndicator>"
                + "<I_strCDLFstring>" + cdlf + "</I_strCDLFstring><g_EnableMultiEntity>N</g_EnableMultiEntity><s_strMachineIp>10.0.0.1</s_strMachineIp>");
        }

        /// <summary>
        /// An inserted capture with entry key K1 and a remark, sent by the later save tests.
        /// </summary>
        private const string Inserted = "<a:SI_Capture><a:AC_No>ACC-1</a:AC_No><a:AC_Type>CA</a:AC_Type><a:Action_Code>VE</a:Action_Code><a:Data_Type>D</a:Data_Type><a:Deal_No>9</a:Deal_No>"
            + "<a:Entry_Amount>100</a:Entry_Amount><a:Entry_Ccy>USD</a:Entry_Ccy><a:Entry_Key>K1</a:Entry_Key><a:Flag>SI_Inserted</a:Flag><a:Remark1>r1</a:Remark1></a:SI_Capture>";

        [Fact]
        public void Save_DealsAccounts_TheSimpleMethodSavesTheDealsInstructionsAfterADeletion()
        {
            // The deletion is identified by DB_Entry_Key K9 alone.
            string body = SaveDealsAccounts(Inserted, "<a:SI_Capture><a:DB_Entry_Key>K9</a:DB_Entry_Key><a:Deal_No>9</a:Deal_No></a:SI_Capture>", "");

            Assert.Contains("Save_DealsAccountsResult>dtrSuccessful<", body);
            string sql = _b.SqlOutput;
            Assert.Contains("AND Entry_Key = 'K9'", sql);
            Assert.Contains("@Deal_No=9 @Data_Type0=D @Action_Code0=VE", sql);
        }

        [Fact]
        public void Save_DealsAccounts_TheAdvancedMethodInsertsTheFirstInstruction()
        {
            // ADVANCED switches the saving method, and the first capture is inserted into
            // DealsAccounts.
            string body = SaveDealsAccounts(Inserted, "", "", "ADVANCED");

            Assert.Contains("Save_DealsAccountsResult>dtrSuccessful<", body);
            Assert.Contains("INSERT INTO DealsAccounts with(rowlock)", _b.SqlOutput);
        }

        /// <summary>With pledging captured, the CDLF indicator's change time is set where the indicator changes, and a save that changes none still succeeds.</summary>
        [Fact]
        public void Save_DealsAccounts_SetsTheCDLFChangeTimeOnlyWhereTheIndicatorChanges()
        {
            // The stored indicators for deal 9 are P1 and C1.
            _b.Rows("Deals_Info", "PLEDGE_INDICATOR,CDLF_INDICATOR,OptionId", "P1,C1,9");

            // C2 differs from the stored C1, so the change time is set.
            Assert.Contains("Save_DealsAccountsResult>dtrSuccessful<", SaveDealsAccounts(Inserted, "", "C2", "SaveAccountsInOldTable", "DCDMOD_CapturePledgingInformation"));
            Assert.Contains("SET CDLF_INDICATOR_ChangedAt = getdate()", _b.SqlOutput);
            _b.ClearRows();
            // The same rows are seeded again for the second save. That save sends c1, equal to C1
            // apart from case, so no change time is written.
            _b.Rows("Deals_Info", "PLEDGE_INDICATOR,CDLF_INDICATOR,OptionId", "P1,C1,9");
            Assert.Contains("Save_DealsAccountsResult>dtrSuccessful<", SaveDealsAccounts(Inserted, "", "c1", "SaveAccountsInOldTable", "DCDMOD_CapturePledgingInformation"));
            Assert.DoesNotContain("CDLF_INDICATOR_ChangedAt", _b.SqlOutput);
        }
    }
}
