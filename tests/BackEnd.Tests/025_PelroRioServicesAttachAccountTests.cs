/*
 * Drives the deal-account and settlement-instruction service through the fixture's SOAP helper,
 * and checks both the answer and the SQL text the fixture records in SqlOutput. Call sends every
 * operation to one service address and contract, and returns the status and body without
 * asserting. Save builds a save request from default settings that a test can override by name.
 * Capture and Flags build the request fragments that several tests repeat. Tests seed tables with
 * Rows before a call, and a test that makes several unrelated calls runs ClearRows between them.
 */
using Xunit;

namespace BackEnd.Tests
{
    /// <summary>025_PelroRioServicesAttachAccount: the attach account service (deal accounts and settlement instructions), as the host hosts it.</summary>
    [Collection("BackEnd")]
    public class AttachAccountTests
    {
        /// <summary>
        /// Declares the prefix a on the argument element, so every member element written as a:Name
        /// by Members and Capture falls in the service's data-contract namespace.
        /// </summary>
        private const string Dc = "xmlns:a=\"http://schemas.datacontract.org/2004/07/PelroRio.Services.AttachAccount.Class.DataContract\"";
        /// <summary>
        /// Column list for SSIDefinition seeds; each seeded row must give these nine values in this
        /// order.
        /// </summary>
        private const string Ssi = "InstructionID,Product,Direction,SIDefault,CustomerId,SIRule,AccountNo,SICurrency,ActivationFlag";
        private readonly BackEndFixture _b;

        public AttachAccountTests(BackEndFixture b)
        {
            _b = b;
        }

        private (System.Net.HttpStatusCode, string) Call(string operation, string body)
        {
            return _b.Soap(_b.Address("025_PelroRioServicesAttachAccount", "AttachAccountService"), "IAttachAccount", operation, body);
        }

        /// <summary>
        /// Builds the arguments shared by the pay and receive lookups. Customer, product,
        /// settlement type, option type, pair and editable defaults vary, while individual
        /// verification is fixed at N. The three flags start false, so a true in an answer was set
        /// by the service.
        /// </summary>
        private static string Flags(string customer, string product, string settlement, string option, string pair, string editable)
        {
            return "<strCustomerID>" + customer + "</strCustomerID><mProductType>" + product + "</mProductType><SettlementType>" + settlement + "</SettlementType><OptinType>" + option
                + "</OptinType><Ccypair>" + pair + "</Ccypair><strAllowIndividualSettlementInfoVerification>N</strAllowIndividualSettlementInfoVerification><strAllowDefaultSSIEditable>"
                + editable + "</strAllowDefaultSSIEditable><AllowPopup>false</AllowPopup><CCYFound>false</CCYFound><DefFound>false</DefFound>";
        }

        /// <summary>Data contract members in the order the serializer reads them (by name).</summary>
        private static string Members(params string[] nameValues)
        {
            // Ordinal order sorts upper-case letters before lower-case ones, so AC_No sorts before
            // Action_Code, and both sort before Data_Type.
            var m = new System.Collections.Generic.SortedDictionary<string, string>(System.StringComparer.Ordinal);
            // Pairs are read as name then value. A name given twice keeps its last value, which
            // lets Save's settings override its defaults. An odd count leaves the last name
            // without a value, and i + 1 runs past the array.
            for (int i = 0; i < nameValues.Length; i += 2) m[nameValues[i]] = nameValues[i + 1];
            // Values are inserted as they are, so a value that is itself markup, such as a list of
            // captures, nests inside its member.
            return string.Concat(System.Linq.Enumerable.Select(m, kv => "<a:" + kv.Key + ">" + kv.Value + "</a:" + kv.Key + ">"));
        }

        private (System.Net.HttpStatusCode, string) Save(string captures, params string[] settings)
        {
            // Every feature flag starts at N, and the deal is 55, the same number Capture writes.
            // A test turns a feature on by passing its name and Y after the captures, and the
            // captures string may be empty.
            string[] defaults = { "lngDealNo", "55", "g_AP_User", "ops", "EnableAttachAccountTrail", "N", "UseProductTypeInDealsAccounts", "N", "Enable_Auto_PCI_FD_Account_Number_Preallocation", "N",
                "CaptureDebitRemarkInATTACC", "N", "OverdraftFeatureEnabled", "N", "SaveAccountsInOldTable", "N", "AddConfoTypeDetailsFromATTACC", "N", "FDAccountTransactionMismatchAllowed", "N",
                "i_udt_SI_Save_Capture", captures };
            // Defaults come before settings in the concatenated list, so a repeated name resolves
            // to the test's value: UseProductTypeInDealsAccounts given as Y replaces the default
            // N.
            return Call("DB_Save_DealsAccounts", "<objDC " + Dc + ">" + Members(System.Linq.Enumerable.ToArray(System.Linq.Enumerable.Concat(defaults, settings))) + "</objDC>");
        }

        private static string Capture(string flag, string action, string entryKey, string acNo)
        {
            // Entry_Key and DB_Entry_Key both take entryKey, so the row looked up by the stored
            // key is the one the entry describes. Every other member is fixed.
            return "<a:DC_SI_Capture>" + Members("Deal_No", "55", "Flag", flag, "Action_Code", action, "Action_No", "2", "Data_Type", "C", "AC_Type", "CA", "AC_No", acNo,
                "Entry_Key", entryKey, "DB_Entry_Key", entryKey, "Entry_Ccy", "USD", "Remark1", "r1", "Entity_ID", "1") + "</a:DC_SI_Capture>";
        }

        [Fact]
        public void DB_Save_DealsAccounts_InsertsANewRowAndAnswersTrue()
        {
            // One capture with flag 2 and no seeded DealsAccounts rows: the lookup for K1 finds
            // nothing, so the service inserts, and with no delete captures it issues no DELETE.
            var (status, body) = Save(Capture("2", "MO", "K1", "ACC-5"));

            Assert.True(200 == (int)status, body);
            Assert.Contains("DB_Save_DealsAccountsResult>true<", body);
            string sql = _b.SqlOutput;
            Assert.Contains("WHERE Deal_No = 55 AND Entry_Key = 'K1' => 0 rows", sql);
            Assert.Contains("Bank_City)  VALUES  ('55',  'C',  '2',  'MO',  'CA',  'ACC-5',", sql);
            Assert.DoesNotContain("DELETE", sql);
        }

        /// <summary>Deletions (of the DCD product only where product types are in use), a re-saved row replaced, an edited row (Flag 3) updated; with the trail on, each is audited first.</summary>
        [Fact]
        public void DB_Save_DealsAccounts_DeletesReplacesAndUpdatesWithTheirTrail()
        {
            // Seeds one row for deal 55 and entry K1, so the re-saved K1 capture matches one row
            // and is replaced, while K2 with flag 3 is updated.
            _b.Rows("DealsAccounts", "Deal_No:bigint,Entry_Key", "55,K1");
            // The trail setting is given as yes rather than Y, and the trail SQL still appears. K9
            // is in the delete list only.
            var (status, body) = Save(Capture("2", "MO", "K1", "ACC-5") + Capture("3", "MA", "K2", "ACC-6"), "UseProductTypeInDealsAccounts", "Y", "EnableAttachAccountTrail", "yes",
                "i_udt_SI_Delete_Capture", Capture("2", "VE", "K9", "ACC-9"));

            Assert.True(200 == (int)status, body);
            Assert.Contains("DB_Save_DealsAccountsResult>true<", body);
            string sql = _b.SqlOutput;
            // With product types in use, the deletion of K9 is limited to rows whose product type
            // is DCD, empty or null.
            Assert.Contains("WHERE Deal_No = 55 AND Entry_Key = 'K9'  AND (Product_Type is NULL OR Product_Type = '' OR Product_Type = 'DCD')", sql);
            Assert.Contains("WHERE Deal_No = 55 AND Entry_Key = 'K1' => 1 rows affected", sql);
            Assert.Contains("UPDATE DealsAccounts", sql);
            Assert.Contains("AC_No = 'ACC-6'", sql);
            Assert.Contains("DealsAccountsTrail", sql);
        }

        [Fact]
        public void DB_Save_DealsAccounts_LinksTheDealToItsOverdraftAccountAndAnswersTrue()
        {
            // Seeds the OD link counter at 7. The link row asserted below carries 7, the seeded
            // value, next to the increment.
            _b.Rows("LatestLinkNumber", "LinkType,LinkNumber:bigint", "OD,7");
            // No captures are sent. The overdraft switch, blnUpdateODFlag true and strODFlag Y
            // select linking, and the OD details supply the account, the entity and the two dates
            // copied into the link row.
            var (status, body) = Save("", "OverdraftFeatureEnabled", "Y", "blnUpdateODFlag", "true", "strODFlag", "Y",
                "i_udt_SI_OD_Details", Members("OD_Account_Number", "OD-1", "Deal_Entity_ID", "3", "Trade_Date", "2026-01-02", "Maturity_Date", "2026-02-02"));

            Assert.True(200 == (int)status, body);
            Assert.Contains("DB_Save_DealsAccountsResult>true<", body);
            string sql = _b.SqlOutput;
            Assert.Contains("SET LinkNumber=LinkNumber+1", sql);
            Assert.Contains("7, 'PCI', 'OD-1', '55', '',  NULL, 'LINK', '2026-01-02', '2026-02-02'", sql);
        }

        /// <summary>Unlinking the deal verifies the delink and clears the deal's overdraft mark (Misc7) after the audit.</summary>
        [Fact]
        public void DB_Save_DealsAccounts_UnlinksTheDealAndClearsItsOverdraftMark()
        {
            // The same switches with strODFlag N select unlinking, and the only OD detail is the
            // OCM id 12.
            var (status, body) = Save("", "OverdraftFeatureEnabled", "Y", "blnUpdateODFlag", "true", "strODFlag", "N", "i_udt_SI_OD_Details", Members("OD_OCM_ID", "12"));

            Assert.True(200 == (int)status, body);
            Assert.Contains("DB_Save_DealsAccountsResult>true<", body);
            string sql = _b.SqlOutput;
            Assert.Contains("OCM_DeLink_Verified_YN = 'Y'", sql);
            Assert.Contains("Misc7 = 'N'", sql);
        }

        /// <summary>Get_Deal_Details, Get_DealsProdType and Get_SI_Details pass their arguments to a procedure and answer its rows.</summary>
        [Fact]
        public void DealAndSILookups_PassTheirArgumentsToTheProcedures()
        {
            // Seeds the rows the fixture answers for the two procedures called below.
            _b.Rows("usp_GetDealDetails", "Deal_No,Ccy_Pair,Spot_Rate:float", "101,XAU-USD,2300.5");
            _b.Rows("usp_Get_DealsProdType", "DealNo,ProductID,OptionType", "101,DCD,CALL");

            // The entity list 1,2 reaches the procedure as @Profit_Center, and I_strDealNo below
            // reaches it as @OptionId.
            var (status, deal) = Call("Get_Deal_Details", "<lngDealNo>101</lngDealNo><g_EntityIdListCSVString>1,2</g_EntityIdListCSVString>");
            var (_, prod) = Call("Get_DealsProdType", "<I_strDealNo>101</I_strDealNo>");
            // Nothing is seeded for this procedure, so only its result element and its six
            // parameters, in order, are checked.
            var (_, si) = Call("Get_SI_Details", "<I_lngCustomerID>88</I_lngCustomerID><I_strProduct>DCD</I_strProduct><I_strDirection>PAY</I_strDirection><I_strCurrency>USD</I_strCurrency><I_strDefault>Y</I_strDefault><I_strAcType>FD</I_strAcType>");

            Assert.True(200 == (int)status, deal);
            Assert.Contains("Ccy_Pair>XAU-USD<", deal);
            Assert.Contains("Spot_Rate>2300.5<", deal);
            Assert.Contains("OptionType>CALL<", prod);
            Assert.Contains("Get_SI_DetailsResult", si);
            string sql = _b.SqlOutput;
            Assert.Contains("usp_GetDealDetails @DealNo=101 @Profit_Center=1,2", sql);
            Assert.Contains("usp_Get_DealsProdType @OptionId=101", sql);
            Assert.Contains("@I_lngCustomerID=88 @I_strProduct=DCD @I_strDirection=PAY @I_strCurrency=USD @I_strDefault=Y @I_strAcType=FD", sql);
        }

        [Fact]
        public void Save_AttAcc_Details_SendsTheNewAndOldSlotsInOrder()
        {
            // Only new slots 1 and 6 and old slot 1 are sent. The SQL shows new slot 6 followed
            // directly by old slot 1, and the login passed as @LoginID.
            var (status, body) = Call("Save_AttAcc_Details", "<lngDealNo>5</lngDealNo><strACCType1>FD</strACCType1><strACCNo1>111</strACCNo1><strACCType6>CA</strACCType6><strACCNo6>666</strACCNo6>"
                + "<old_strACCType1>SA</old_strACCType1><old_strACCNo1>100</old_strACCNo1><strLoginID>ops</strLoginID>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("Save_AttAcc_DetailsResult>true<", body);
            string sql = _b.SqlOutput;
            Assert.Contains("usp_Save_AttAcc_Details @lngDealNo=5 @strACCType1=FD @strACCNo1=111", sql);
            Assert.Contains("@strACCType6=CA @strACCNo6=666 @old_strACCType1=SA @old_strACCNo1=100", sql);
            Assert.Contains("@LoginID=ops", sql);
        }

        [Fact]
        public void Get_ACType_By_Visibility_Bitmap_ReadsTheLookupTableForOldCodesAndTheDefinitionsOtherwise()
        {
            _b.Rows("ACTypeDefinition", "AC_Type_ID:bigint,AC_Type_Code,Visibility_Map,ActiveYN", "4,FD,Y_N,Y");

            // The pattern ends in a single quote, which appears doubled in the LIKE text. This
            // new-source query carries no entity filter, though entity 3 is sent.
            var (status, body) = Call("Get_ACType_By_Visibility_Bitmap", "<strVisibilityPattern>Y_'</strVisibilityPattern><lngEntityID>3</lngEntityID><ACCodeSource>new</ACCodeSource>");
            // The source is given as old with surrounding spaces, and it still selects the
            // AttAcc_Lookup table, queried with the pattern as given.
            var (_, old) = Call("Get_ACType_By_Visibility_Bitmap", "<strVisibilityPattern>Y__</strVisibilityPattern><lngEntityID>3</lngEntityID><ACCodeSource> old </ACCodeSource>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("AC_Type_Code>FD<", body);
            Assert.Contains("Get_ACType_By_Visibility_BitmapResult", old);
            string sql = _b.SqlOutput;
            Assert.Contains("ActiveYN = 'Y'   AND Visibility_Map LIKE 'Y_'''", sql);
            Assert.DoesNotContain("Entity_ID = 3", sql);
            Assert.Contains("..AttAcc_Lookup", sql);
            Assert.Contains("WHERE Visibility_Bitmap like 'Y__'", sql);
        }

        [Fact]
        public void Fill_AC_No_DropDown_ListsTheVerifiedAccountsOfTheCurrencies_AndFaultsOnACustomerThatIsNoNumber()
        {
            // Two accounts belonging to different customers; only the account of customer 77 may
            // come back.
            _b.Rows("SSIDefinition", "AccountNo,SIRule,CustomerID:int", "ACC-1,R1,77", "ACC-2,R2,78");

            // The customer has surrounding spaces, and the currency list mixes bare and quoted
            // codes. Both are normalised into CustomerID = 77 and IN ('USD','EUR').
            var (status, body) = Call("Fill_AC_No_DropDown", "<mCustomer> 77 </mCustomer><strAcNo>USD, 'EUR'</strAcNo><SIRule></SIRule>");
            // A customer that is not a number makes the service fault, answered with status 500.
            var (bad, fault) = Call("Fill_AC_No_DropDown", "<mCustomer>7x</mCustomer><strAcNo>USD</strAcNo><SIRule></SIRule>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("AccountNo>ACC-1<", body);
            Assert.DoesNotContain("ACC-2", body);
            Assert.Contains("CustomerID = 77 AND SICurrency IN ('USD','EUR')", _b.SqlOutput);
            Assert.Equal(500, (int)bad);
            Assert.Contains("Fault", fault);
        }

        [Fact]
        public void GetCurrencies_AnswersTheCurrencyOfTheCustomersAccount()
        {
            _b.Rows("SSIDefinition", "SICurrency,CustomerID,AccountNo", "SGD,9,ACC-9");

            // One SGD instruction exists for customer 9 and account ACC-9, and its currency is
            // answered as the plain result.
            var (status, body) = Call("GetCurrencies", "<strCustomerID>9</strCustomerID><strACNos>ACC-9</strACNos>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("GetCurrenciesResult>SGD<", body);
            Assert.Contains("@strCustomerID=9 @AcNo=ACC-9", _b.SqlOutput);
        }

        /// <summary>The SSI lookups: a default with defaults not editable (first letter N) is found as it is; else any instruction allows a choice, listed when there are two or more.</summary>
        [Fact]
        public void get_CcyDr_Data_FindsTheDefaultOrListsTheChoices()
        {
            // Two receive instructions of customer 7 in XAU; the first is the default.
            _b.Rows("SSIDefinition", Ssi, "1,DCD,RECEIVE,Y,7,R1,A1,XAU,1", "2,DCD,RECEIVE,N,7,R2,A2,XAU,1");

            // Defaults are not editable and individual verification is Y, so the default is taken
            // as found: CCYFound is true, there is no popup, and the query adds Verified_YN='Y'.
            var (status, fixedDefault) = Call("get_CcyDr_Data", "<strCustomerID>7</strCustomerID><ccyPair>XAU-USD</ccyPair><strAllowIndividualSettlementInfoVerification>Y</strAllowIndividualSettlementInfoVerification>"
                + "<AllowPopup>false</AllowPopup><DefFound>false</DefFound><strAllowDefaultSSIEditable>N</strAllowDefaultSSIEditable><CCYFound>false</CCYFound>");
            // Editable is given as Yes. With two instructions found, the choice is offered:
            // DefFound and AllowPopup are true, and the query also admits the DEFAULT currency.
            var (_, choices) = Call("get_CcyDr_Data", "<strCustomerID>7</strCustomerID><ccyPair>XAU-USD</ccyPair><strAllowIndividualSettlementInfoVerification>N</strAllowIndividualSettlementInfoVerification>"
                + "<AllowPopup>false</AllowPopup><DefFound>false</DefFound><strAllowDefaultSSIEditable>Yes</strAllowDefaultSSIEditable><CCYFound>false</CCYFound>");

            Assert.True(200 == (int)status, fixedDefault);
            Assert.Contains("CCYFound>true<", fixedDefault);
            Assert.Contains("AllowPopup>false<", fixedDefault);
            Assert.Contains("DefFound>true<", choices);
            Assert.Contains("AllowPopup>true<", choices);
            Assert.Contains("AccountNo>A2<", choices);
            string sql = _b.SqlOutput;
            Assert.Contains("UPPER(SICurrency) IN ('XAU')", sql);
            Assert.Contains("AND Verified_YN='Y'", sql);
            Assert.Contains("UPPER(SICurrency) IN ( 'XAU','DEFAULT')", sql);
        }

        [Fact]
        public void PaySideLookups_TakeTheCurrencyOfTheLegTheDealPays()
        {
            _b.Rows("SSIDefinition", Ssi, "1,DCD,PAY,Y,7,R1,A1,USD,1");

            // A commodity pair XAU-USD pays its right leg, so the query asks for USD.
            var (status, body) = Call("Get_CcyCrOr_Data", Flags("7", "Commodity", "Cash", "CALL", "XAU-USD", "N"));
            Assert.True(200 == (int)status, body);
            Assert.Contains("CCYFound>true<", body);
            Assert.Contains("UPPER(SICurrency) IN ('USD')", _b.SqlOutput);
            _b.ClearRows();

            // An FX pair EUR-USD pays its left leg, so the same lookup asks for EUR.
            Call("Get_CcyCrOr_Data", Flags("7", "FX", "Cash", "CALL", "EUR-USD", "N"));
            Assert.Contains("UPPER(SICurrency) IN ('EUR')", _b.SqlOutput);
            _b.ClearRows();

            // The alternate lookup on that FX pair takes the other leg, USD, filters on the PAY or
            // DEFAULT direction, and answers CCYFound false here.
            var (_, alt) = Call("Get_CcyCrAlt_Data", Flags("7", "FX", "Cash", "CALL", "EUR-USD", "N"));
            Assert.Contains("CCYFound>false<", alt);
            Assert.Contains("UPPER(SICurrency) IN ('USD')", _b.SqlOutput);
            Assert.Contains("UPPER(Direction) IN ('PAY', 'DEFAULT')", _b.SqlOutput);
        }

        [Fact]
        public void ReceiveSideAlternateLookups_TakeTheRightLegAndReturnTheirFlags()
        {
            _b.Rows("SSIDefinition", Ssi, "1,DCD,RECEIVE,Y,7,R1,A1,USD,1", "2,DCD,RECEIVE,N,7,R2,A2,USD,1");

            // A physical commodity put on XAU-USD looks up the right leg, USD, and finds an
            // instruction.
            var (status, intData) = Call("Get_CcyCrAltInt_Data", Flags("7", "Commodity", "Physical", "PUT", "XAU-USD", "N"));
            // An FX cash put with editable defaults passes the left leg XAU as @LeftAsset
            // alongside DEFAULT. It lists both seeded instructions with the popup on.
            var (_, odd) = Call("Get_CcyCrAltOddInt_Data", Flags("7", "FX", "Cash", "PUT", "XAU-USD", "Y"));

            Assert.True(200 == (int)status, intData);
            Assert.Contains("CCYFound>true<", intData);
            Assert.Contains("UPPER(SICurrency) IN ('USD')", _b.SqlOutput);
            Assert.Contains("DefFound>true<", odd);
            Assert.Contains("AllowPopup>true<", odd);
            Assert.Contains("AccountNo>A2<", odd);
            Assert.Contains("UPPER(SICurrency) IN ( @LeftAsset,'DEFAULT')", _b.SqlOutput);
            Assert.Contains("@CustomerId=7 @LeftAsset=XAU", _b.SqlOutput);
        }
    }
}
