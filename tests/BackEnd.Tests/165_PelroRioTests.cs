/*
 * Runs the entity and FX set-up services of module 165_PelroRio over SOAP and checks them from two
 * sides. Each test seeds tables through the fixture's Rows, calls one or more operations, and then
 * searches the reply for 'Element>value<' fragments and SqlOutput for the statements and bound
 * parameters the service sent. Every call goes through Call, either directly or through a
 * per-service helper that fixes the service and contract names. Some tests need the SQL of one
 * call alone: they keep SqlOutput's text or length after an earlier call and cut the rest off with
 * Substring, so the calls inside such a test must keep their order. Where a test seeds rows
 * between calls, the calls after the seeding are the ones that see them.
 */
using Xunit;

namespace BackEnd.Tests
{
    /// <summary>165_PelroRio: the entity and FX set-up services, as the host hosts them.</summary>
    [Collection("BackEnd")]
    public class PelroRio165Tests
    {
        /// <summary>
        /// Set once by the constructor and never reassigned. Every helper and test reaches the
        /// host, seeds rows, sets configuration and reads the SQL text through it.
        /// </summary>
        private readonly BackEndFixture _b;

        /// <summary>
        /// xUnit builds a fresh instance of this class for every test and passes the fixture in.
        /// Anything that lasts from one test to the next therefore lives in the fixture and not in
        /// this object.
        /// </summary>
        public PelroRio165Tests(BackEndFixture b)
        {
            _b = b;
        }

        /// <summary>
        /// The single path to the host: the module name and the service give the address, and the
        /// contract and operation name the call. The body holds the operation's parameters as raw
        /// XML elements, such as '&lt;I_Code&gt;E2&lt;/I_Code&gt;'. The reply text is returned
        /// untouched, so the asserts can search it for closing fragments like 'Name&gt;value&lt;'
        /// whatever prefix the tags carry.
        /// </summary>
        private (int Status, string Body) Call(string service, string contract, string operation, string body)
        {
            var (status, answer) = _b.Soap(_b.Address("165_PelroRio", service), contract, operation, body);
            // Casting the status to int lets every test compare it with 200 and print the reply
            // body as the failure message.
            return ((int)status, answer);
        }

        /// <summary>
        /// Helper for the entity master service. The body defaults to empty so that an operation
        /// without parameters can be called with its name alone.
        /// </summary>
        private (int Status, string Body) Master(string operation, string body = "")
        {
            return Call("PelroRio_EntityMaster", "IPelroRio_EntityMaster", operation, body);
        }

        // Entity master look-ups, each a SELECT mapped onto its contract: DB_Get_Rateset (active rate sets),
        // DB_Get_Volset, DB_Get_CCY (the definition database's asset codes), DB_Get_Parent_Entity.
        [Fact]
        public void EntityMaster_LookUps_MapTheirTablesRows()
        {
            // The two rate sets differ only in activeyn, RS1 'Y' and RS2 'N', so the absence of
            // RS2 shows that the active flag filters. Bank2 likewise carries activeYN 'N' so that
            // it drops out of the parent list.
            _b.Rows("rateset_master", "rateset_name,rateset_id,activeyn", "RS1,11,Y", "RS2,12,N");
            _b.Rows("volset_master", "volset_name,volset_id,activeyn", "VS1,21,Y");
            _b.Rows("AssetDef", "Code,TypeAsset", "EUR,FX");
            _b.Rows("entity_master", "entity_name,entity_id,activeYN,VerifyYN", "Bank1,5,Y,Y", "Bank2,6,N,Y");

            // Only the first call's status is asserted. The other three are judged by their bodies
            // alone, because a failed call would not hold the fragments that the later asserts
            // look for.
            var (status, rates) = Master("DB_Get_Rateset");
            var (_, vols) = Master("DB_Get_Volset");
            var (_, ccys) = Master("DB_Get_CCY");
            var (_, parents) = Master("DB_Get_Parent_Entity");

            Assert.True(status == 200, rates);
            Assert.Contains("rateset_name>RS1<", rates);
            Assert.DoesNotContain("RS2", rates);
            // The answer's element is spelt Volset_name while the seeded column is volset_name, so
            // this assert holds the contract's spelling rather than the column's.
            Assert.Contains("Volset_name>VS1<", vols);
            Assert.Contains("Code>EUR<", ccys);
            Assert.Contains("entity_name>Bank1<", parents);
            Assert.DoesNotContain("Bank2", parents);
            // Pins the currency read to the AssetDef table of the PelroRioDefinition database
            // through its three-part name.
            Assert.Contains("FROM PelroRioDefinition..AssetDef", _b.SqlOutput);
        }

        // The master's rows, filtered by code when one is given; none answers an empty list.
        [Fact]
        public void EntityMaster_Data_FilteredByCode()
        {
            // Both rows share rate set RS1 and differ only in code and name, so only the code
            // filter can tell them apart.
            _b.Rows("entity_master", "entity_code,entity_name,Rateset_name,entity_id", "E1,Bank1,RS1,5", "E2,Bank2,RS1,6");

            // I_Name is sent empty and the code is E2. The answer must then hold Bank2 and not
            // Bank1.
            var (status, one) = Master("DB_Get_Entity_Master_Data", "<I_Code>E2</I_Code><I_Name></I_Name>");

            Assert.True(status == 200, one);
            Assert.Contains("entity_name>Bank2<", one);
            Assert.DoesNotContain("Bank1", one);
            // The code is bound as @I_Code and joined to the statement as an AND clause, not
            // written into the text.
            Assert.Contains("And Entity_Code=@I_Code", _b.SqlOutput);
        }

        // The duplicate check of a code and name: true only when the master holds the pair.
        [Fact]
        public void EntityMaster_CheckDuplicate_TrueOnlyForTheStoredPair()
        {
            // One stored pair, E1 with Bank1.
            _b.Rows("Entity_master", "entity_code,entity_name", "E1,Bank1");

            var (status, dup) = Master("CheckDuplicateEntityMaster", "<entityCode>E1</entityCode><entityName>Bank1</entityName>");
            // Keeps the stored name Bank1 and changes the code to E9. The false answer shows that
            // a matching name alone does not make a duplicate; both halves of the pair have to
            // match.
            var (_, fresh) = Master("CheckDuplicateEntityMaster", "<entityCode>E9</entityCode><entityName>Bank1</entityName>");

            Assert.True(status == 200, dup);
            Assert.Contains("CheckDuplicateEntityMasterResult>true<", dup);
            Assert.Contains("CheckDuplicateEntityMasterResult>false<", fresh);
        }

        // Deletion and activation of a comma list of ids: each row is audited (old values) before the change;
        // an active row ('Y') is deactivated, an inactive one activated.
        [Fact]
        public void EntityMaster_DeleteAndActivate_ChangeEachIdAfterItsAudit()
        {
            // No rows are seeded, because the test checks the statements sent rather than their
            // effect. The list 5,6 is split and each id is bound in turn as @myarray, and the
            // assert on @myarray=6 finds the second of those bindings.
            var (status, deleted) = Master("DB_Delete_Entity_Master_Data", "<CurrentHostIPAddress>127.0.0.1</CurrentHostIPAddress><UserID>ops</UserID><I_Entity_Id>5,6</I_Entity_Id>");
            // The row's current state Y is sent as I_ActiveDeactivate, so the switch writes
            // ActiveYN 'N', the inverse, which the assert below looks for.
            var (_, switched) = Master("DB_Activate_Deactivate", "<I_Entity_Id>7</I_Entity_Id><I_ActiveDeactivate>Y</I_ActiveDeactivate><UserID>ops</UserID><CurrentHostIPAddress>127.0.0.1</CurrentHostIPAddress>");

            Assert.True(status == 200, deleted);
            Assert.Contains("DB_Delete_Entity_Master_DataResult>true<", deleted);
            Assert.Contains("DB_Activate_DeactivateResult>true<", switched);
            string sql = _b.SqlOutput;
            Assert.Contains("Delete from PelroRioCommon..Entity_Master with (rowlock) Where Entity_Id = @myarray", sql);
            Assert.Contains("@myarray=6", sql);
            Assert.Contains("SET ActiveYN ='N'", sql);
            // The log table's name stands for the old-value audit rows written ahead of both the
            // delete and the switch.
            Assert.Contains("Entity_Master_Log", sql);
        }

        /// <summary>
        /// Helper for the entity system state service. The ESS tests further down use it as well.
        /// </summary>
        private (int Status, string Body) Ess(string operation, string body = "")
        {
            return Call("EntitySystemState", "IEntitySystemState", operation, body);
        }

        // System state look-ups: GetRatesets (active FX rate sets), DB_Get_Trading_Time (each entity's trading hours),
        // DB_Get_Entity_Details (the entities mapped to a login).
        [Fact]
        public void SystemState_LookUps_MapTheirRows()
        {
            // RatesetID is typed int so the answer carries it as a number. The second rate set is
            // inactive and has the display name Old, which must not appear.
            _b.Rows("FX_RateSet_Master", "RatesetID:int,RatesetDisplayName,FXActiveYN", "3,Spot,Y", "4,Old,N");
            _b.Rows("Entity_TimeZone_Master", "ETM_EntityID:bigint,ETM_Trading_StartTime,ETM_Trading_EndTime", "5,08:00,17:00");
            // Two member map rows for different logins: UserID ops must leave only Bank1, so the
            // look-up filters by Member_ID.
            _b.Rows("Entity_Member_Map", "Member_ID,Entity_ID,Entity_Name,Member_Type", "ops,5,Bank1,L", "bob,6,Bank2,L");

            // The three reads share no parameters. Only the last one takes a login, and its answer
            // must exclude the row of the other login.
            var (status, rates) = Ess("GetRatesets");
            var (_, hours) = Ess("DB_Get_Trading_Time");
            var (_, entities) = Ess("DB_Get_Entity_Details", "<UserID>ops</UserID>");

            Assert.True(status == 200, rates);
            Assert.Contains("RatesetDisplayName>Spot<", rates);
            Assert.DoesNotContain("Old", rates);
            Assert.Contains("ETM_Trading_StartTime>08:00<", hours);
            Assert.Contains("Entity_Name>Bank1<", entities);
            Assert.DoesNotContain("Bank2", entities);
        }

        /// <summary>
        /// Helper for the product master. Its contract is IProductMaster, without the prefix that
        /// the service name carries.
        /// </summary>
        private (int Status, string Body) Product(string operation, string body = "")
        {
            return Call("PelroRio_ProductMaster", "IProductMaster", operation, body);
        }

        // Product master reads: DB_GetActive_Products, DB_GetInternalProductClass (Common_Data), and
        // DB_GetProduct_Informations, whose flag adds the document type column.
        [Fact]
        public void ProductMaster_Reads_MapTheProductClassRows()
        {
            // One Product_Class row carries both spellings of its columns (Product_Id and
            // ProductId, Product_Name and ProductName). That way the active-products read and the
            // information read each find the names their own queries alias.
            _b.Rows("Product_Class", "Product_Id:int,Product_Name,ProductId:bigint,ProductCode,ProductName,ProductDocumentType", "4,FX Spot,4,FXS,FX Spot,TS");
            // The second Common_Data row has another Data_Type. The class list must keep only the
            // Internal_Product_Class row, so '>X<' must be absent.
            _b.Rows("Common_Data", "Data_Value,Data_Type", "FX,Internal_Product_Class", "X,Other");

            var (status, active) = Product("DB_GetActive_Products");
            var (_, classes) = Product("DB_GetInternalProductClass");
            var (_, plain) = Product("DB_GetProduct_Informations", "<flag>false</flag>");
            // The same operation is called with flag false and then with flag true. The SQL check
            // below looks for the Product_Document_Type alias that only the true call adds, and
            // the answer of that call carries TS.
            var (_, withType) = Product("DB_GetProduct_Informations", "<flag>true</flag>");

            Assert.True(status == 200, active);
            Assert.Contains("Product_Name>FX Spot<", active);
            Assert.Contains("Data_Value>FX<", classes);
            Assert.DoesNotContain(">X<", classes);
            Assert.Contains("ProductCode>FXS<", plain);
            Assert.Contains("ProductDocumentType>TS<", withType);
            string sql = _b.SqlOutput;
            // The double space before FROM is part of the asserted text, so this assert depends on
            // the statement's exact spacing.
            Assert.Contains("CustomerExcludeInclude  FROM PelroRioCommon..Product_Class", sql);
            Assert.Contains(",Product_Document_Type as [ProductDocumentType]", sql);
        }

        // The delete of a comma list of product ids, each quoted.
        [Fact]
        public void ProductMaster_Delete_QuotesEachId()
        {
            // The ids arrive as one comma string, 3,7. The expected SQL is IN ('3','7'): the
            // string is split and each id is written in as a quoted literal rather than bound.
            var (status, deleted) = Product("DB_DeleteProduct_Informations", "<sProductIds>3,7</sProductIds>");

            Assert.True(status == 200, deleted);
            Assert.Contains("DB_DeleteProduct_InformationsResult>true<", deleted);
            Assert.Contains("Product_Class WHERE Product_Id IN ('3','7')", _b.SqlOutput);
        }

        /// <summary>
        /// Builds the source system parameter as a data contract element in which only the code
        /// varies. Entity 5 and sid 0 are fixed, so two calls differ in scode alone.
        /// </summary>
        private static string SourceSystem(string code)
        {
            return "<oSource_System_Master_Parameter xmlns:d=\"http://schemas.datacontract.org/2004/07/PelroRio.Service.DataContract.Source_System_Master\">"
                + "<d:Source_System_Master_Parameter><d:Dealer_Code_Mandatory_YN>N</d:Dealer_Code_Mandatory_YN><d:EntityID>5</d:EntityID>"
                + "<d:UserID>ops</d:UserID><d:active>Y</d:active><d:scode>" + code + "</d:scode><d:sid>0</d:sid><d:sname>Murex</d:sname>"
                + "<d:type>FX</d:type></d:Source_System_Master_Parameter></oSource_System_Master_Parameter>";
        }

        // A new source system: a code the entity already holds answers "Exist", another is inserted ("I").
        [Fact]
        public void SourceSystem_Insert_RefusesAStoredCode()
        {
            // Entity 5 already holds code MX, and SourceSystem always sends entity 5. MX therefore
            // answers Exist, while CAL, which no row holds, is inserted and answers I.
            _b.Rows("Source_System_Master", "SSM_ID:int,SSM_Code,SSM_Entity_Id", "1,MX,5");

            var (status, stored) = Call("SourceSystemService", "ISourceSystemService", "insert_Update_Data", SourceSystem("MX"));
            var (_, added) = Call("SourceSystemService", "ISourceSystemService", "insert_Update_Data", SourceSystem("CAL"));

            Assert.True(status == 200, stored);
            Assert.Contains("insert_Update_DataResult>Exist<", stored);
            Assert.Contains("insert_Update_DataResult>I<", added);
            Assert.Contains("insert into PelroRioCommon..source_system_master (SSM_Code", _b.SqlOutput);
        }

        /// <summary>
        /// Helper for the reason set-up service. It takes no default body, because every operation
        /// of this service needs at least the mode.
        /// </summary>
        private (int Status, string Body) Reason(string operation, string body)
        {
            return Call("ReasonSetup", "IReasonSetup", operation, body);
        }

        // The reason grid and the reason check read the table of their mode: cancellation reasons or limit descriptions.
        [Fact]
        public void ReasonSetup_GridAndCheck_ReadTheTableOfTheMode()
        {
            // Each mode's table gets one row, with different text. A description answer that held
            // 'Client asked' would show that the wrong table had been read.
            _b.Rows("Cancellation_Reason", "ID:int,Unverified_Cancel_Reason", "1,Client asked");
            _b.Rows("LimitDescriptiveFieldsSetting", "ID:int,Description,Code", "2,Desk limit,DL");

            var (status, cancels) = Reason("DisplayGridData", "<mode>Cancellation</mode>");
            var (_, descriptions) = Reason("DisplayGridData", "<mode>Description</mode>");
            // Both checks ask about id 1. Cancellation_Reason holds ID 1, but the
            // LimitDescriptiveFieldsSetting row has ID 2, so the same id answers true in one mode
            // and false in the other.
            var (_, found) = Reason("CheckReason", "<mode>Cancellation</mode><CR_Id>1</CR_Id><Applicable>A</Applicable><Reason>x</Reason>");
            var (_, missing) = Reason("CheckReason", "<mode>Description</mode><CR_Id>1</CR_Id><Applicable>A</Applicable><Reason>x</Reason>");

            Assert.True(status == 200, cancels);
            Assert.Contains(">Client asked<", cancels);
            Assert.Contains(">Desk limit<", descriptions);
            Assert.DoesNotContain("Client asked", descriptions);
            Assert.Contains("CheckReasonResult>true<", found);
            Assert.Contains("CheckReasonResult>false<", missing);
        }

        // A cancellation reason is marked deleted (and unverified); a limit description row is deleted.
        [Fact]
        public void ReasonSetup_Delete_MarksOrDeletesByMode()
        {
            // The modes are sent upper-case here, against the mixed case used in the grid test.
            // Both are accepted, so the mode is compared without regard to case.
            var (status, marked) = Reason("DeleteReason", "<mode>CANCELLATION</mode><Code>4</Code>");
            var (_, deleted) = Reason("DeleteReason", "<mode>DESCRIPTION</mode><Code>5</Code>");

            Assert.True(status == 200, marked);
            Assert.Contains("DeleteReasonResult>true<", marked);
            Assert.Contains("DeleteReasonResult>true<", deleted);
            string sql = _b.SqlOutput;
            Assert.Contains("SET DeletedYN = 'Y'", sql);
            Assert.Contains("Delete from PelroRioCommon..[LimitDescriptiveFieldsSetting]", sql);
            // Only the description delete binds its code, as @Code=5. The cancellation's code 4
            // goes into a flag update.
            Assert.Contains("@Code=5", sql);
        }

        /// <summary>
        /// Helper for the promotion code service. The body defaults to empty for the list read.
        /// </summary>
        private (int Status, string Body) Promo(string operation, string body = "")
        {
            return Call("PromotionCode", "IPromotionCode", operation, body);
        }

        // The promotion codes' list and delete by id.
        [Fact]
        public void PromotionCode_ListAndDelete()
        {
            _b.Rows("Promotion_Code", "ID:int,Code,Description,Spread_ccy", "1,SPRING,Spring offer,USD");

            var (status, list) = Promo("DisplayPromoCode");
            var (_, deleted) = Promo("DeletePromoCode", "<Promo_ID>1</Promo_ID>");

            Assert.True(status == 200, list);
            Assert.Contains("Code>SPRING<", list);
            Assert.Contains("Description>Spring offer<", list);
            Assert.Contains("DeletePromoCodeResult>true<", deleted);
            // The delete's id 1 appears in the WHERE clause as the quoted literal '1', not as a
            // parameter.
            Assert.Contains("where ID='1'", _b.SqlOutput);
        }

        // The currency duplicate check counts a code's pairs: on the group, the pair given only; else any pair of the code.
        [Fact]
        public void PromotionCode_CheckDuplicateCcy_CountsThePairOnlyOnTheGroup()
        {
            // Code 1 holds only EURUSD, and both calls ask about USDJPY. On the group the exact
            // pair is looked for and not found (false). Without the group any pair of code 1
            // counts, and EURUSD is there (true).
            _b.Rows("Promotion_Code_Ccy", "PC_ID,CCY_Pair", "1,EURUSD");

            var (status, pair) = Promo("CheckDuplicatePromoCodeCcy", "<PC_ID>1</PC_ID><Ccypair>USDJPY</Ccypair><chkONGrp>true</chkONGrp>");
            var (_, code) = Promo("CheckDuplicatePromoCodeCcy", "<PC_ID>1</PC_ID><Ccypair>USDJPY</Ccypair><chkONGrp>false</chkONGrp>");

            Assert.True(status == 200, pair);
            Assert.Contains("CheckDuplicatePromoCodeCcyResult>false<", pair);
            Assert.Contains("CheckDuplicatePromoCodeCcyResult>true<", code);
        }

        /// <summary>
        /// Helper for the configuration viewer. Its service and contract are spelt Pelrorio, with a
        /// lower-case r.
        /// </summary>
        private (int Status, string Body) ConfigView(string operation, string body)
        {
            return Call("Pelrorio_CFGVIEW", "IPelrorio_CFGVIEW", operation, body);
        }

        // The configuration viewer's id look-ups (entity by name, setting by name, each upper-cased; 0 when none).
        [Fact]
        public void ConfigView_IdLookUps_AnswerTheIdOrZero()
        {
            _b.Rows("entity_master", "entity_id:int,entity_name", "5,BANK1");

            // The name is sent as ' bank1 ', with spaces and in lower case. The SQL assert expects
            // it bound as BANK1, so it is trimmed and upper-cased before the query, which is how
            // it meets the stored BANK1 and answers 5.
            var (status, entity) = ConfigView("DB_Get_Entity_Id", "<I_Entity_Name> bank1 </I_Entity_Name>");
            // No settings are seeded, so Missing finds nothing and the answer is the number 0, not
            // an empty element.
            var (_, setting) = ConfigView("DB_Get_Config_Setting_Id", "<I_Config_Name>Missing</I_Config_Name>");

            Assert.True(status == 200, entity);
            Assert.Contains("DB_Get_Entity_IdResult>5<", entity);
            Assert.Contains("DB_Get_Config_Setting_IdResult>0<", setting);
            Assert.Contains("@I_Entity_Name=BANK1", _b.SqlOutput);
        }

        // A system setting's update runs between its old and new audit rows.
        [Fact]
        public void ConfigView_UpdateSystemSetting_AuditsAroundTheUpdate()
        {
            var (status, updated) = ConfigView("DB_Update_Config_System", "<I_Setting_Id>9</I_Setting_Id><I_Config_Value>Y</I_Config_Value><ip_address>127.0.0.1</ip_address><UserID>ops</UserID>");

            Assert.True(status == 200, updated);
            Assert.Contains("DB_Update_Config_SystemResult>true<", updated);
            string sql = _b.SqlOutput;
            // Finds where the update sits in the SQL text. The next assert needs it above 0, that
            // is, found, and not at the very start, where the old-row audit stands.
            int update = sql.IndexOf("Default_Value=@I_Config_Value");
            Assert.True(update > 0, sql);
            Assert.Contains("@I_Config_Value=Y", sql);
            // IndexOf and LastIndexOf of the same log name give the first and the last audit
            // write. A log written on one side of the update only fails one half of this
            // condition.
            Assert.True(sql.IndexOf("config_settings_log") < update && sql.LastIndexOf("config_settings_log") > update, sql);
        }

        // An entity pair is a duplicate on insert when the entity, type, pair and product stand; on update
        // only when its priority and allowed flag are the same too.
        [Fact]
        public void EntityPair_IsDuplicate_ComparesPriorityOnlyOnUpdate()
        {
            // The stored pair has priority 1 and allowed flag Y. Body always sends priority 2 with
            // the same entity, type, pair, flag and product. Insert ignores the priority, so the
            // row matches (true); Update compares it, 2 against 1, so nothing matches (false).
            _b.Rows("Entity_Tradable_Pair", "Entity_Name,Pair_Type,Cross_Pair,Priority,Allowed_YN,Product_Id", "Bank1,D,EURUSD,1,Y,4");
            // A local function, so that both calls share every field but setMode.
            string Body(string mode) => "<setMode>" + mode + "</setMode><_EPS_Entity>Bank1</_EPS_Entity><_EPS_Type>D</_EPS_Type><_EPS_Pair>EURUSD</_EPS_Pair>"
                + "<_EPS_Priority>2</_EPS_Priority><_EPS_Allow>Y</_EPS_Allow><_ProductId>4</_ProductId>";

            var (status, insert) = Call("PelroRio_EntityPairSetup", "IPelroRio_EntityPairSetup", "Is_Duplicate", Body("Insert"));
            var (_, update) = Call("PelroRio_EntityPairSetup", "IPelroRio_EntityPairSetup", "Is_Duplicate", Body("Update"));

            Assert.True(status == 200, insert);
            Assert.Contains("Is_DuplicateResult>true<", insert);
            Assert.Contains("Is_DuplicateResult>false<", update);
        }

        // Rate sets: the active ones listed (on the common database, which DBSchemaList.EntityMaster named); a name that an
        // active rate set holds is a duplicate.
        [Fact]
        public void Rateset_ListAndDuplicate_ReadTheActiveRateSets()
        {
            // Gone is stored inactive. It is left out of the list and, as a name, is not a
            // duplicate, so only the names of active rate sets count.
            _b.Rows("RATESET_MASTER", "RateSet_Id:bigint,RateSet_Name,CreatedBy,ACTIVEYN", "1,Retail,ops,Y", "2,Gone,ops,N");
            // Binds the d prefix to the rate set's data contract namespace, which the _rsName
            // member is written under.
            const string Ns = "xmlns:d=\"http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.EntityMaster\"";

            var (status, list) = Call("Pelrorio_Rateset", "IPelrorio_Rateset", "Get_All_RateSet_Data", "");
            var (_, active) = Call("Pelrorio_Rateset", "IPelrorio_Rateset", "Is_Duplicate", "<I_RateSet " + Ns + "><d:_rsName>Retail</d:_rsName></I_RateSet>");
            var (_, gone) = Call("Pelrorio_Rateset", "IPelrorio_Rateset", "Is_Duplicate", "<I_RateSet " + Ns + "><d:_rsName>Gone</d:_rsName></I_RateSet>");

            Assert.True(status == 200, list);
            Assert.Contains("RateSet_Name>Retail<", list);
            Assert.DoesNotContain("Gone", list);
            Assert.Contains("Is_DuplicateResult>true<", active);
            Assert.Contains("Is_DuplicateResult>false<", gone);
            Assert.Contains("FROM PelroRioCommon..RATESET_MASTER", _b.SqlOutput);
        }

        // Credit officers: the list, the insert of the first officer given (its fields as parameters) and the delete by code.
        [Fact]
        public void CreditOfficer_ListInsertDelete()
        {
            _b.Rows("Credit_Officer", "OfficerID:bigint,OfficerCode,Eng_Name", "1,CO1,Ann Lee");
            // The queue carries one officer. Its code and mail fields reach the SQL as bound
            // parameters, which the asserts on @OfficerCode and @EmailId find.
            string officer = "<strAddQueue xmlns:d=\"http://schemas.datacontract.org/2004/07/PelroRio.DataContract.CreditOfficer\"><d:CreditOfficerDetail>"
                + "<d:CreatedBy>ops</d:CreatedBy><d:EmailId>bo@bank.test</d:EmailId><d:Eng_Name>Bo Chan</d:Eng_Name>"
                + "<d:OfficerCode>CO2</d:OfficerCode></d:CreditOfficerDetail></strAddQueue>";

            var (status, list) = Call("CreditOfficer", "ICreditOfficer", "DisplayCreditOfficer", "");
            var (_, inserted) = Call("CreditOfficer", "ICreditOfficer", "InsertCreditOfficer", officer);
            // No row is seeded for CO1. The delete answers true all the same, and the assert
            // checks the bound @Officer_Code in its WHERE clause.
            var (_, deleted) = Call("CreditOfficer", "ICreditOfficer", "DeleteCreditOfficer", "<officer_code>CO1</officer_code>");

            Assert.True(status == 200, list);
            Assert.Contains("Eng_Name>Ann Lee<", list);
            Assert.Contains("InsertCreditOfficerResult>true<", inserted);
            Assert.Contains("DeleteCreditOfficerResult>true<", deleted);
            string sql = _b.SqlOutput;
            Assert.Contains("@OfficerCode=CO2", sql);
            Assert.Contains("@EmailId=bo@bank.test", sql);
            Assert.Contains("where Officer_Code=@Officer_Code", sql);
        }

        // Quote validity timers: an entity's timers of a channel, the duplicate check of a deal type, the FX products.
        [Fact]
        public void QuoteValidityTimer_ReadsAndDuplicateCheck()
        {
            // Entity 5 has a WEB timer for SPOT (30) and an API timer for FWD (45). The WEB read
            // must drop 45, and the WEB duplicate check finds SPOT but not FWD, whose only row is
            // on API.
            _b.Rows("Quote_Validity_Time_By_DealType", "EntityID:bigint,Channel,DealType,RFQ_Time:int", "5,WEB,SPOT,30", "5,API,FWD,45");
            // Only rows with Internal_Product_Class FX are FX products. The Bond row has B, so BND
            // stays out of the list.
            _b.Rows("Product_Class", "Product_ID:bigint,Product_Code,Product,Internal_Product_Class", "4,FXS,FXS  ( FX Spot ),FX", "9,BND,Bond,B");
            // Builds the duplicate check's record for entity 5 on channel WEB, with only the deal
            // type varying.
            string Qvt(string type) => "<QVT xmlns:d=\"http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.QuoteValidityTimer\">"
                + "<d:Channel>WEB</d:Channel><d:DealType>" + type + "</d:DealType><d:EntityID>5</d:EntityID></QVT>";

            var (status, timers) = Call("QuoteValidityTimer", "IFXQuoteValidityTimer", "GetQuoteValidityTimerData", "<EntityID>5</EntityID><Channel>WEB</Channel>");
            var (_, dup) = Call("QuoteValidityTimer", "IFXQuoteValidityTimer", "chkDuplicateQuoteValidityTime", Qvt("SPOT"));
            var (_, fresh) = Call("QuoteValidityTimer", "IFXQuoteValidityTimer", "chkDuplicateQuoteValidityTime", Qvt("FWD"));
            var (_, products) = Call("QuoteValidityTimer", "IFXQuoteValidityTimer", "getFXProductCode", "");

            Assert.True(status == 200, timers);
            Assert.Contains("RFQ_Time>30<", timers);
            Assert.DoesNotContain(">45<", timers);
            Assert.Contains("chkDuplicateQuoteValidityTimeResult>true<", dup);
            Assert.Contains("chkDuplicateQuoteValidityTimeResult>false<", fresh);
            Assert.Contains("Product_Code>FXS<", products);
            Assert.DoesNotContain("BND", products);
        }

        // A threshold rule id: a stored id is refused (nothing inserted); a new rule is inserted and answered by the id of
        // the set-up row of its action, product, user and rate set.
        [Fact]
        public void Threshold_InsertRuleId_RefusesAStoredIdAndAnswersTheRowsId()
        {
            // Rule 3 is stored for action B, product FXS, user ops and rate set Retail. Rule sends
            // those same four fields with only the id changing.
            _b.Rows("Threshold_RuleID_Setup", "THR_RuleID:bigint,THR_ActionType,THR_Product,THR_UID,THR_RateSet_Name", "3,B,FXS,ops,Retail");
            string Rule(int id) => "<objThresholdRule xmlns:d=\"http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Threshold\">"
                + "<d:THR_ActionType>B</d:THR_ActionType><d:THR_Product>FXS</d:THR_Product><d:THR_RateSet_Name>Retail</d:THR_RateSet_Name>"
                + "<d:THR_RuleID>" + id + "</d:THR_RuleID><d:THR_UID>ops</d:THR_UID></objThresholdRule>";

            var (status, stored) = Call("FX_Threshold_Setup", "IFX_Threshold_Setup", "Insert_Threshold_RuleID", Rule(3));
            // Checked between the two calls: after the refused rule 3 no INSERT INTO has been
            // sent, so the refusal comes before any write.
            Assert.DoesNotContain("INSERT INTO", _b.SqlOutput);
            var (_, added) = Call("FX_Threshold_Setup", "IFX_Threshold_Setup", "Insert_Threshold_RuleID", Rule(7));

            Assert.True(status == 200, stored);
            // For a stored id the reply carries no result element with a value inside it.
            Assert.DoesNotContain("Insert_Threshold_RuleIDResult>", stored);
            // Rule 7 is inserted and then the set-up row of its action, product, user and rate set
            // is read back. The only such row is the seeded one with id 3, so the answer is 3 and
            // not 7, while the SQL still binds @THR_RuleID=7.
            Assert.Contains("Insert_Threshold_RuleIDResult>3<", added);
            Assert.Contains("@THR_RuleID=7", _b.SqlOutput);
        }

        // The business date: an entity's trade date rows; setting it where the entity keeps no time zone succeeds with
        // nothing to roll over (002's Db_Successful is the service's success).
        [Fact]
        public void BusinessDate_ReadAndSetWithoutTimeZone()
        {
            // One trade date row per entity. The read for entity 5 must keep its own row and drop
            // entity 6's.
            _b.Rows("PELRORIO_TRADE_DATE", "FTD_ID:bigint,FTD_Entity_ID:bigint,FTD_Transaction_Date", "1,5,14-Dec-2026", "2,6,13-Dec-2026");

            var (status, dates) = Call("BusinessDate", "IBusinessDate", "GetBusinessDate", "<Entity_ID>5</Entity_ID>");
            // FTD is sent empty and nothing about time zones is seeded, so there is nothing to
            // roll, and the set must still answer true.
            var (_, set) = Call("BusinessDate", "IBusinessDate", "SetBusinessDate", "<Entity_ID>5</Entity_ID><ApplicationMode>BZDTUP</ApplicationMode><FTD/>");

            Assert.True(status == 200, dates);
            Assert.Contains("FTD_Transaction_Date>14-Dec-2026<", dates);
            Assert.DoesNotContain("13-Dec-2026", dates);
            Assert.Contains("SetBusinessDateResult>true<", set);
        }

        // An auto-verified roll (BZDTMS) moves the transaction date on, so the home entity's Fx_Trade_Date copy follows it.
        [Fact]
        public void BusinessDate_AutoVerifiedRollUpdatesTheTradeDateCopy()
        {
            // Seeds the EnableTimeZone and AutoVerifyBusinessDateRollover settings, both Y, with
            // 165, the same number as the entity the call sends.
            _b.Settings("EnableTimeZone,Y,165,N", "AutoVerifyBusinessDateRollover,Y,165,N");
            _b.Rows("PelroRio_Trade_Date", "FTD_Entity_ID:bigint,FTD_Transaction_Date", "165,14-Dec-2026");
            // xtype U marks Fx_Trade_Date as a user table in the SQL Server catalogue, so the copy
            // table is found and written to.
            _b.Rows("sysobjects", "name,xtype", "Fx_Trade_Date,U");

            // The BZDTMS mode and the FTD record for entity 165 drive the roll. The namespace
            // prefix a carries the record's members.
            var (status, set) = Call("BusinessDate", "IBusinessDate", "SetBusinessDate", "<Entity_ID>165</Entity_ID><ApplicationMode>BZDTMS</ApplicationMode>"
                + "<FTD xmlns:a=\"http://schemas.datacontract.org/2004/07/PelroRio.SVCLib.Core.Timezone\"><a:FTD_Entity_ID>165</a:FTD_Entity_ID><a:FTD_Updated_By>ops</a:FTD_Updated_By></FTD>");

            Assert.True(status == 200, set);
            Assert.Contains("SetBusinessDateResult>true<", set);
            // The copy is named with the PelroRioDCD database prefix.
            Assert.Contains("UPDATE PelroRioDCD..Fx_Trade_Date", _b.SqlOutput);
        }

        // Customer book deals: the FX customer types (Common_Data) and the delete of a list of ids, answered as success.
        [Fact]
        public void CustomerBookDeal_TypesAndDelete()
        {
            // The second Common_Data row has another type, so only RETAIL is a customer type.
            _b.Rows("Common_Data", "Data_Value,Data_Type", "RETAIL,FX_Customer_Type", "X,Other");

            var (status, types) = Call("FX_CustomerBookDeal", "IFX_CustomerBookDeal", "Get_FX_CustomerType", "");
            // The delete list 4,8 becomes the quoted IN list ('4','8') against the
            // PelroRioDefinition set-up table, and the answer is the text Db_Successful rather
            // than a boolean.
            var (_, deleted) = Call("FX_CustomerBookDeal", "IFX_CustomerBookDeal", "Delete_Details", "<Deletelist>4,8</Deletelist>");

            Assert.True(status == 200, types);
            Assert.Contains("Data_Value>RETAIL<", types);
            Assert.DoesNotContain(">X<", types);
            Assert.Contains("Delete_DetailsResult>Db_Successful<", deleted);
            string sql = _b.SqlOutput;
            Assert.Contains("PelroRioDefinition..FX_CustomerBookDeal_Setup Where CBD_ID in ('4','8')", sql);
        }

        // Customer id formats: on insert, a document type that the entity already holds exists; another does not.
        [Fact]
        public void CustomerIdFormat_IsValueExist_OnInsertLooksUpTheEntitysType()
        {
            // Entity 5 holds document type PASS. On Insert, PASS answers true, and TAXID, held by
            // no row, answers false.
            _b.Rows("Identity_Document_Types", "Id_Doc_Type,Entity_Id", "PASS,5");
            // Builds the Insert check with entity 5 fixed and only the document type varying.
            string Body(string type) => "<I_AppMode>Insert</I_AppMode><I_udtCustomer_Id_Format xmlns:d=\"http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.EntityMapping.FX\">"
                + "<d:Document_Type>" + type + "</d:Document_Type><d:Entity_Id>5</d:Entity_Id></I_udtCustomer_Id_Format>";

            var (status, held) = Call("PelrorioEntityCustomerId", "IPelrorioEntityCustomerId", "DB_IsValueExist", Body("PASS"));
            var (_, other) = Call("PelrorioEntityCustomerId", "IPelrorioEntityCustomerId", "DB_IsValueExist", Body("TAXID"));

            Assert.True(status == 200, held);
            Assert.Contains("DB_IsValueExistResult>true<", held);
            Assert.Contains("DB_IsValueExistResult>false<", other);
        }

        // Purpose codes' save: a stored code is updated, a new one inserted, with the buy/sell word as its letter code.
        [Fact]
        public void PurposeCode_Save_UpdatesStoredCodesAndInsertsNewOnes()
        {
            // Code 101 is stored and 202 is not, so one save yields one update and one insert.
            _b.Rows("Purpose_Code", "Purpose_Code:bigint,Limit_Purpose", "101,TRADE");
            // Item takes the code and the buy/sell word. Its Description is 'd' plus the code, so
            // each bound @Description in the SQL names the item it came from.
            string Item(int code, string side) => "<d:PurposeCode_Data><d:Allow_FWC_YN>Y</d:Allow_FWC_YN><d:Buy_sell_Purpose>" + side + "</d:Buy_sell_Purpose>"
                + "<d:Description>d" + code + "</d:Description><d:EnglishDescription>Trade</d:EnglishDescription><d:Limit_Purpose>TRADE</d:Limit_Purpose>"
                + "<d:Purpose_Code>" + code + "</d:Purpose_Code></d:PurposeCode_Data>";
            // The two items are sent in one array, followed by the saving user.
            string body = "<objSavedata xmlns:d=\"http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.PurposeCode\">" + Item(101, "Both") + Item(202, "Buy")
                + "</objSavedata><UserID>ops</UserID>";

            var (status, saved) = Call("FX_PurposeCode_Setup", "IFX_PurposeCode_Setup", "Save_PuposeCodeDetails", body);

            Assert.True(status == 200, saved);
            Assert.Contains("Save_PuposeCodeDetailsResult>true<", saved);
            string sql = _b.SqlOutput;
            // In the update of 101 the word Both is stored as 'BS', and in the insert of 202 Buy
            // is stored as 'B': the letter code replaces the word.
            Assert.Contains(",Buy_sell_Purpose ='BS'", sql);
            Assert.Contains("@Description=d101", sql);
            Assert.Contains("INSERT INTO PelroRioCommon..Purpose_code", sql);
            Assert.Contains(",'B'", sql);
            Assert.Contains("@Description=d202", sql);
        }

        // A stored code saved with no id (0) is updated by its code alone: a filter on id 0 matched no row and lost the edit.
        [Fact]
        public void PurposeCode_Save_StoredCodeWithoutId_UpdatesByCodeAlone()
        {
            // Code 303 is stored, and the item sends no id element, so its id reads as 0. The
            // update therefore has to key on Purpose_Code alone.
            _b.Rows("Purpose_Code", "Purpose_Code:bigint,Limit_Purpose", "303,TRADE");
            string body = "<objSavedata xmlns:d=\"http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.PurposeCode\"><d:PurposeCode_Data><d:Allow_FWC_YN>Y</d:Allow_FWC_YN>"
                + "<d:Buy_sell_Purpose>Sell</d:Buy_sell_Purpose><d:Description>d303</d:Description><d:EnglishDescription>Trade</d:EnglishDescription>"
                + "<d:Limit_Purpose>TRADE</d:Limit_Purpose><d:Purpose_Code>303</d:Purpose_Code></d:PurposeCode_Data></objSavedata><UserID>ops</UserID>";

            var (status, saved) = Call("FX_PurposeCode_Setup", "IFX_PurposeCode_Setup", "Save_PuposeCodeDetails", body);

            Assert.True(status == 200, saved);
            Assert.Contains("Save_PuposeCodeDetailsResult>true<", saved);
            // The WHERE clause runs straight into the bound values, so @Purpose_Code is its only
            // condition.
            Assert.Contains("WHERE Purpose_Code = @Purpose_Code @Description=d303", _b.SqlOutput);
        }

        /// <summary>
        /// Helper for the entity language event service. The body defaults to empty for its
        /// parameterless look-ups.
        /// </summary>
        private (int Status, string Body) LangEvent(string operation, string body = "")
        {
            return Call("PelroRio_EntityLanguageEvent", "IPelroRio_EntityLanguageEvent", operation, body);
        }

        // Entity language event look-ups: DB_Get_Product_Details, DB_Get_Template_Master, DB_Get_Template_Code (by id,
        // "" when none) and DB_Get_Event_Master (one event by id).
        [Fact]
        public void LanguageEvent_LookUps_ReadTheirTables()
        {
            // One row for each of the first three look-ups; the template's id 7 is the one the
            // code call asks for.
            _b.Rows("product_class", "product_id:bigint,product_code,product_name", "4,FXS,FX Spot");
            _b.Rows("template_master", "template_Id:int,template_name,template_code", "7,Confirm,CNF");
            _b.Rows("event_master", "event_Id:int,event_name", "1,Booked", "2,Cancelled");

            var (status, products) = LangEvent("DB_Get_Product_Details");
            var (_, templates) = LangEvent("DB_Get_Template_Master");
            var (_, code) = LangEvent("DB_Get_Template_Code", "<I_Template_Id>7</I_Template_Id>");
            // Template 8 has no row. The answer must not hold CNF, since an empty string comes
            // back.
            var (_, none) = LangEvent("DB_Get_Template_Code", "<I_Template_Id>8</I_Template_Id>");
            // I_All is empty and I_Event_Id is 2, so only Cancelled, event 2, comes back and
            // Booked does not.
            var (_, events) = LangEvent("DB_Get_Event_Master", "<I_All></I_All><I_Event_Id>2</I_Event_Id>");

            Assert.True(status == 200, products);
            Assert.Contains(">FX Spot<", products);
            Assert.Contains(">Confirm<", templates);
            Assert.Contains("DB_Get_Template_CodeResult>CNF<", code);
            Assert.DoesNotContain("CNF", none);
            Assert.Contains(">Cancelled<", events);
            Assert.DoesNotContain("Booked", events);
        }

        // More language event look-ups: DB_Get_Language_Details (an entity's languages), DB_Fixing_Source_Master (active
        // sources), DB_Get_Fill_UDF_Event_UnderlyingObject and _DocumentGenerationParty (the active rows), and
        // DB_Get_FX_Rateset_Master (the active rate sets mapped to the entity and product).
        [Fact]
        public void LanguageEvent_MoreLookUps()
        {
            _b.Rows("entity_master", "language_name,language_id", "English,1");
            _b.Rows("Fixing_Source_Master", "FSM_ID,FSM_Name,FSM_Active_YN", "1,Reuters,Y", "2,Telerate,N");
            // UO_IsActive is an int, 1 or 0, unlike the Y/N flags elsewhere; Leg has 0 and is left
            // out.
            _b.Rows("Underlying_Object", "UO_Underlying_Object_Id,UO_Underlying_Object,UO_IsActive:int", "1,Deal,1", "2,Leg,0");
            _b.Rows("Document_Generation_Party", "DGP_Id,DGP_Name,DGP_IsActive:int", "1,Bank,1");
            // Of the three rate set maps of entity 5, only Spot is both product 4 and active. Old
            // is product 4 but flagged N, and Other is active but product 9.
            _b.Rows("Rateset_Product_Map", "FXRateSet_Name,FXRateSet_Id,RPM_Entity_Id,RPM_Product_ID,RPM_ActiveYN_Flag", "Spot,3,5,4,Y", "Old,4,5,4,N", "Other,6,5,9,Y");

            var (status, languages) = LangEvent("DB_Get_Language_Details", "<I_Entity_Id>5</I_Entity_Id>");
            var (_, sources) = LangEvent("DB_Fixing_Source_Master", "<I_Entity_Id>5</I_Entity_Id>");
            var (_, objects) = LangEvent("DB_Get_Fill_UDF_Event_UnderlyingObject");
            var (_, parties) = LangEvent("DB_Get_Fill_UDF_Event_DocumentGenerationParty");
            var (_, ratesets) = LangEvent("DB_Get_FX_Rateset_Master", "<I_Entity_Id>5</I_Entity_Id><I_Product_Id>4</I_Product_Id>");

            Assert.True(status == 200, languages);
            Assert.Contains("language_name>English<", languages);
            // Rather than filter the language answer, the test checks that the entity id is split
            // through ParmsToList on commas.
            Assert.Contains("[dbo].[ParmsToList](@I_Entity_Id,',')", _b.SqlOutput);
            Assert.Contains("FSM_Name>Reuters<", sources);
            Assert.DoesNotContain("Telerate", sources);
            Assert.Contains("UO_Underlying_Object>Deal<", objects);
            Assert.DoesNotContain("Leg", objects);
            Assert.Contains("DGP_Name>Bank<", parties);
            Assert.Contains("FXRateSet_Name>Spot<", ratesets);
            Assert.DoesNotContain("Old", ratesets);
            Assert.DoesNotContain("Other", ratesets);
        }

        // The currency basis's entity list: with backward compatibility on, SysAdm sees every active verified entity and
        // another user the entities mapped to it; off, the active mapped entities.
        [Fact]
        public void CcyBasis_EntityList_ByCompatibilityAndUser()
        {
            // Bank2 is active but not verified. SysAdm with compatibility on sees active verified
            // entities only, so Bank2 is absent. ops, mapped to 5 and 6, sees Bank2 whether
            // compatibility is on or off.
            _b.Rows("Entity_Master", "Entity_ID:bigint,Entity_Name,activeyn,verifyyn", "5,Bank1,Y,Y", "6,Bank2,Y,N");
            // Body sends the user, the compatibility flag inside its data contract, and the mapped
            // list 5,6, which stays fixed.
            string Body(string user, string flag) => "<UserName>" + user + "</UserName><strCcyBasisenablebackwardcompatibility xmlns:d=\"http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.EntityCCYBasis\">"
                + "<d:strCcyBasisenablebackwardcompatibility>" + flag + "</d:strCcyBasisenablebackwardcompatibility></strCcyBasisenablebackwardcompatibility><CSV_MappedEntities>5,6</CSV_MappedEntities>";

            // The user is sent as sysadm in lower case and still gets the administrator's list, so
            // the comparison ignores case.
            var (status, admin) = Call("PelroRio_EntityCCyBasis", "IPelroRio_EntityCCyBasis", "GetComboCollectionForEntity", Body("sysadm", "Y"));
            // The admin call's SQL is kept before the other two calls run, so the 'activeyn and
            // verifyyn' assert reads that query alone.
            string adminSql = _b.SqlOutput;
            var (_, user) = Call("PelroRio_EntityCCyBasis", "IPelroRio_EntityCCyBasis", "GetComboCollectionForEntity", Body("ops", "Y"));
            var (_, off) = Call("PelroRio_EntityCCyBasis", "IPelroRio_EntityCCyBasis", "GetComboCollectionForEntity", Body("ops", "N"));

            Assert.True(status == 200, admin);
            Assert.Contains(">Bank1<", admin);
            Assert.DoesNotContain("Bank2", admin);
            Assert.Contains("where activeyn='y' and verifyyn='y'", adminSql);
            Assert.Contains(">Bank2<", user);
            Assert.Contains(">Bank2<", off);
            // The whole SQL text is searched here, since the off-mode statement was sent last.
            Assert.Contains("WHERE ActiveYN = 'Y' and entity_code not in", _b.SqlOutput);
        }

        // Currency basis reads: GetEntityCurrencyBasisData (without compatibility: the bases of the entity given, FX assets
        // only) and GetComboCollectionForCCY (the FX asset codes).
        [Fact]
        public void CcyBasis_DataAndCurrencies()
        {
            // One basis per entity. Entity 5, asked for with compatibility N, must show its 360
            // basis and no USD row of entity 6.
            _b.Rows("Entity_CCy_Basis", "Entity_Name,Code,Basis,Leapyear_Basis,entity_id", "Bank1,EUR,360,366,5", "Bank2,USD,365,366,6");
            // IBM is typed EQ, so the FX currency list leaves it out.
            _b.Rows("AssetDef", "Code,Typeasset,TypeMarket", "EUR,FX,FX", "IBM,EQ,EQ");

            var (status, bases) = Call("PelroRio_EntityCCyBasis", "IPelroRio_EntityCCyBasis", "GetEntityCurrencyBasisData", "<UserName>ops</UserName><UserId>ops</UserId><entityid>5</entityid>"
                + "<strCcyBasisenablebackwardcompatibility xmlns:d=\"http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.EntityCCYBasis\"><d:strCcyBasisenablebackwardcompatibility>N</d:strCcyBasisenablebackwardcompatibility></strCcyBasisenablebackwardcompatibility>");
            var (_, ccys) = Call("PelroRio_EntityCCyBasis", "IPelroRio_EntityCCyBasis", "GetComboCollectionForCCY", "");

            Assert.True(status == 200, bases);
            Assert.Contains("Basis>360<", bases);
            Assert.DoesNotContain("USD", bases);
            // The entity id is bound as @entityid in an AND clause against the entity master alias
            // EM.
            Assert.Contains("AND EM.entity_id=@entityid", _b.SqlOutput);
            Assert.Contains("Code>EUR<", ccys);
            Assert.DoesNotContain("IBM", ccys);
        }

        // The FX cash pricer (DCD database): an entity's fields of a mode, and the duplicate check that answers true
        // (free to save) only when no other row of the entity and mode has the field name.
        [Fact]
        public void FxCashPricer_DetailAndDuplicateCheck()
        {
            // Entity 5 has Spot in mode M and Fwd in mode A. The detail of mode M keeps Spot only.
            _b.Rows("FXCASHPricerMetaDATA", "ID:int,FieldName,Mode,EntityID:bigint", "1,Spot,M,5", "2,Fwd,A,5");

            // Paging and search are sent as page 1 of 20 with empty search text. The single
            // matching row fits on that page.
            var (status, detail) = Call("FxCashPricer", "IFxCashPricer", "GetFxCashPricerDetail", "<EntityId>5</EntityId><Mode>M</Mode><PageNumber>1</PageNumber><PageSize>20</PageSize><SearchText></SearchText>");
            // ID is empty, as it is for a new field. Spot already stands in mode M, so the check
            // answers false; Swap does not, so it answers true. Here true means free to save, the
            // reverse of the other duplicate checks in this file.
            var (_, taken) = Call("FxCashPricer", "IFxCashPricer", "CheckDuplicateRecords", "<FieldName>Spot</FieldName><Mode>M</Mode><EntityID>5</EntityID><ID></ID>");
            var (_, free) = Call("FxCashPricer", "IFxCashPricer", "CheckDuplicateRecords", "<FieldName>Swap</FieldName><Mode>M</Mode><EntityID>5</EntityID><ID></ID>");

            Assert.True(status == 200, detail);
            Assert.Contains(">Spot<", detail);
            Assert.DoesNotContain("Fwd", detail);
            Assert.Contains("CheckDuplicateRecordsResult>false<", taken);
            Assert.Contains("CheckDuplicateRecordsResult>true<", free);
            Assert.Contains("FROM PelroRioDCD..FXCASHPricerMetaDATA", _b.SqlOutput);
        }

        // Industry descriptions: the rows of the entity in the table of the mode (IND: Industry_Description, DIV:
        // Department_AllocationCode), and the duplicate check of a code in that table.
        [Fact]
        public void Industry_ReadAndDuplicate_UseTheTableOfTheMode()
        {
            // IND reads Industry_Description, where entity 5 has Farming and entity 6 Mining.
            _b.Rows("Industry_Description", "IndustryID:bigint,Code,Description_ENG,EntityID:bigint", "1,A1,Farming,5", "2,B2,Mining,6");
            _b.Rows("Department_AllocationCode", "Code,EntityID:bigint", "D1,5");

            var (status, rows) = Call("IndustryDescription", "IFX_IndustryDescription", "GetindustryData", "<EntityID>5</EntityID><EXEmode>IND</EXEmode>");
            // In DIV mode the check looks in Department_AllocationCode. D1 is stored there for
            // entity 5 (true), while A1 exists only in the industry table (false).
            var (_, dup) = Call("IndustryDescription", "IFX_IndustryDescription", "chkDuplicateIndustries", "<code>D1</code><EntityID>5</EntityID><EXEmode>DIV</EXEmode>");
            var (_, fresh) = Call("IndustryDescription", "IFX_IndustryDescription", "chkDuplicateIndustries", "<code>A1</code><EntityID>5</EntityID><EXEmode>DIV</EXEmode>");

            Assert.True(status == 200, rows);
            Assert.Contains("Description_ENG>Farming<", rows);
            Assert.DoesNotContain("Mining", rows);
            Assert.Contains("chkDuplicateIndustriesResult>true<", dup);
            Assert.Contains("chkDuplicateIndustriesResult>false<", fresh);
        }

        // Industry saves: a division's insert names its type as the department; an industry's update sets its
        // descriptions by code and entity; the delete binds each code of the quoted list as a parameter of its own.
        [Fact]
        public void Industry_InsertUpdateDelete()
        {
            // Ind builds one industry request. Created_By and Updated_By differ, so the update's
            // binding of the updater can be told apart from the creator's.
            string Ind(string code) => "<IndReq xmlns:d=\"http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.IndustryDescription\"><d:Code>" + code
                + "</d:Code><d:Created_By>ops</d:Created_By><d:Description_ENG>Farming</d:Description_ENG><d:EntityID>5</d:EntityID><d:Industry_Type>Agri</d:Industry_Type>"
                + "<d:Updated_By>bob</d:Updated_By></IndReq>";

            var (status, inserted) = Call("IndustryDescription", "IFX_IndustryDescription", "InsertIndustryData", Ind("D1") + "<EXEmode>DIV</EXEmode>");
            var (_, updated) = Call("IndustryDescription", "IFX_IndustryDescription", "UpdateIndustryDescription", Ind("A1") + "<EXEmode>IND</EXEmode>");
            // CSVCode arrives already in parentheses and quotes, ('A1','B2'). The delete binds
            // each code as @Code0 and @Code1, so the IN list holds parameters and not the raw
            // text.
            var (_, deleted) = Call("IndustryDescription", "IFX_IndustryDescription", "deleteIndustryData", "<CSVCode>('A1','B2')</CSVCode><EntityID>5</EntityID><EXEmode>IND</EXEmode>");

            Assert.True(status == 200, inserted);
            Assert.Contains("InsertIndustryDataResult>true<", inserted);
            Assert.Contains("UpdateIndustryDescriptionResult>true<", updated);
            Assert.Contains("deleteIndustryDataResult>true<", deleted);
            string sql = _b.SqlOutput;
            Assert.Contains("Department_AllocationCode", sql);
            Assert.Contains("@Industry_Type=Agri", sql);
            Assert.Contains("Description_ENG= @Description_ENG", sql);
            Assert.Contains("@Updated_By=bob", sql);
            Assert.Contains("Where Code in  (@Code0,@Code1)", sql);
            Assert.Contains("@Code1=B2", sql);
        }

        /// <summary>
        /// Helper for the language master service.
        /// </summary>
        private (int Status, string Body) Language(string operation, string body = "")
        {
            return Call("LanguageMasterService", "ILanguageMaster", operation, body);
        }

        // Language master: the list; the insert takes the next id and is audited as new; the update is audited old and new;
        // the delete is audited before it.
        [Fact]
        public void LanguageMaster_ListSaveAndDelete()
        {
            // COLUMNPROPERTY answers 0 for IsIdentity, so the key column counts as no identity and
            // the insert has to find its own next id.
            _b.Rows("COLUMNPROPERTY", "IsIdentity:int", "0");
            // MAXVAL 3 is the stored maximum id. The insert takes 3 + 1 = 4, which the SQL shows
            // as @Lng_Id=4.
            _b.Rows("Language_Master", "language_id:int,language_name,MAXVAL:int", "3,Thai,3");
            // Lang builds the mode, user, language record and client address. The id is 0 for the
            // insert and 3 for the update.
            string Lang(string mode, int id) => "<I_AppMode>" + mode + "</I_AppMode><I_App_User>ops</I_App_User><Langmaster xmlns:d=\"http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.EntityMaster\">"
                + "<d:LID>" + id + "</d:LID><d:LName>Lao</d:LName><d:Misc_1>LO</d:Misc_1></Langmaster><ip_address>127.0.0.1</ip_address>";

            var (status, list) = Language("DB_Get_Language_Master_Data");
            var (_, inserted) = Language("DB_InsertUpdate_Into_Language_Master", Lang("Insert", 0));
            var (_, updated) = Language("DB_InsertUpdate_Into_Language_Master", Lang("Update", 3));
            // The delete of language 3 is audited before it runs. The assert only finds its DELETE
            // statement.
            var (_, deleted) = Language("DB_Delete_Language", "<I_Language_Id>3</I_Language_Id><AppUser>ops</AppUser><ip_address>127.0.0.1</ip_address>");

            Assert.True(status == 200, list);
            Assert.Contains("language_name>Thai<", list);
            Assert.Contains("DB_InsertUpdate_Into_Language_MasterResult>true<", inserted);
            Assert.Contains("DB_InsertUpdate_Into_Language_MasterResult>true<", updated);
            Assert.Contains("DB_Delete_LanguageResult>true<", deleted);
            string sql = _b.SqlOutput;
            Assert.Contains("@Lng_Id=4", sql);
            // The language's Misc_1 value, LO, is bound as @LCode.
            Assert.Contains("@LCode=LO", sql);
            Assert.Contains("Where Language_Id=@LngID", sql);
            Assert.Contains("@strOldNewFlag=O", sql);
            Assert.Contains("DELETE FROM Language_Master", sql);
        }

        /// <summary>
        /// Builds the shared members of a system state record: the entity, the key field, the fixed
        /// key value 'ALL - ALL' and object SYSTEM. The product fragment goes between Key_Value and
        /// System_Object, which keeps the members in alphabetical order. It is empty by default, so
        /// callers add a product id or name only when they need one.
        /// </summary>
        private static string EssData(string entity, string keyField, string product = "")
        {
            return "<d:Entity_Id>" + entity + "</d:Entity_Id><d:Key_Field>" + keyField + "</d:Key_Field><d:Key_Value>ALL - ALL</d:Key_Value>"
                + product + "<d:System_Object>SYSTEM</d:System_Object>";
        }

        /// <summary>
        /// The d prefix's binding to the system state data contract namespace, shared by every
        /// record those tests send.
        /// </summary>
        private const string EssNs = "xmlns:d=\"http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.EntitySystemState\"";

        // The entity system state rows of an entity and object: the key field and value count only when asked;
        // the batch takes a list of entities (its IN list is not read by the stand-in, so both entities' rows come).
        [Fact]
        public void SystemState_ESSInfo_FiltersByKeyOnlyWhenAsked()
        {
            // Entity 5 has a SYSTEM row (ONLINE) and a CCY row (PAUSED). Entity 6 has only its
            // SYSTEM row (OFFLINE).
            _b.Rows("Entity_System_State", "Entity_Id,System_Object,Key_Field,Key_Value,Current_Value", "5,SYSTEM,SYSTEM,ALL - ALL,ONLINE",
                "5,SYSTEM,CCY,EUR,PAUSED", "6,SYSTEM,SYSTEM,ALL - ALL,OFFLINE");
            // Body always sends key field SYSTEM. checkKeyField decides whether that field and its
            // value narrow the rows.
            string Body(string entity, bool key) => "<ESSData " + EssNs + ">" + EssData(entity, "SYSTEM") + "</ESSData><config " + EssNs + "/><checkKeyField>"
                + (key ? "true" : "false") + "</checkKeyField>";

            var (status, keyed) = Ess("GetESSInfo", Body("5", true));
            // Without the key check, entity 5's PAUSED row comes too. OFFLINE, entity 6's, stays
            // out, since the entity still filters.
            var (_, all) = Ess("GetESSInfo", Body("5", false));
            var (_, batch) = Ess("GetESSInfo_Batch", Body("5,6", true));

            Assert.True(status == 200, keyed);
            Assert.Contains(">ONLINE<", keyed);
            Assert.DoesNotContain("PAUSED", keyed);
            Assert.Contains(">PAUSED<", all);
            Assert.DoesNotContain("OFFLINE", all);
            Assert.Contains(">OFFLINE<", batch);
            Assert.DoesNotContain("PAUSED", batch);
            // The batch's entity list 5,6 is written into the SQL as the IN list, not bound.
            Assert.Contains("WHERE ENTSYS.Entity_Id in(5,6)", _b.SqlOutput);
        }

        // System state reads: GetESSData (an entity's rows, of one product when one is given), ESSGetProductList (the
        // tradable products), GetEESReportData (the log rows of an entity), DB_Get_System_State_Details (each entity's
        // SYSTEM state), GetEntitySystemStatus (USP_GetEntitySystemStatus's rows), GetINIValues (no USER_LOG_FILE: "").
        [Fact]
        public void SystemState_Reads()
        {
            // Entity 5 has SPOTON for product 4 and BONDON for product 9, and entity 6 has OTHER.
            // Product 4 keeps SPOTON alone. With no product both of entity 5's rows come and
            // entity 6's does not.
            _b.Rows("Entity_System_State", "Entity_Id,Product_Id:int,Key_Field,Current_Value", "5,4,CCY,SPOTON", "5,9,CCY,BONDON", "6,4,CCY,OTHER");
            // Bond is not tradable (N), so the product list shows FX Spot only.
            _b.Rows("Product_Class", "Product_ID:int,Product_Name,Tradable_Product", "4,FX Spot,Y", "9,Bond,N");
            // The log rows belong to entities 5 and 6. The report for entity 5 keeps EURUSD and
            // drops GBPUSD.
            _b.Rows("Entity_System_State_Log", "Entity_ID:bigint,Key_Field,IUDType", "5,EURUSD,Update", "6,GBPUSD,Insert");
            // Bank2's row has key field CCY rather than SYSTEM, so the SYSTEM state details leave
            // it out.
            _b.Rows("Entity_Master", "Entity_Id,Entity_Name,System_Object,Key_Field,Key_Value,Current_Value", "5,Bank1,SYSTEM,SYSTEM,ALL - ALL,ONLINE", "6,Bank2,SYSTEM,CCY,EUR,X");
            _b.Rows("USP_GetEntitySystemStatus", "Current_Value,Action_Prompt", "OFFLINE,Closed for the day");

            var (status, one) = Ess("GetESSData", "<ESSData " + EssNs + ">" + EssData("5", "CCY", "<d:Product_ID>4</d:Product_ID>") + "</ESSData>");
            var (_, every) = Ess("GetESSData", "<ESSData " + EssNs + ">" + EssData("5", "CCY") + "</ESSData>");
            var (_, products) = Ess("ESSGetProductList");
            var (_, log) = Ess("GetEESReportData", "<EntityID>5</EntityID><FromDate>2026-12-14T00:00:00</FromDate>");
            var (_, states) = Ess("DB_Get_System_State_Details", "<TimeZoneCfg>NO</TimeZoneCfg>");
            // CheckParam names entity 5, object SYSTEM and product FXS. The seeded procedure row
            // is what comes back.
            var (_, check) = Ess("GetEntitySystemStatus", "<CheckParam " + EssNs + "><d:Entity_Id>5</d:Entity_Id><d:Object_Code>SYSTEM</d:Object_Code><d:Product_Code>FXS</d:Product_Code></CheckParam>");
            var (_, ini) = Ess("GetINIValues");

            Assert.True(status == 200, one);
            Assert.Contains(">SPOTON<", one);
            Assert.DoesNotContain("BONDON", one);
            Assert.Contains(">BONDON<", every);
            Assert.DoesNotContain("OTHER", every);
            Assert.Contains("Product_Name>FX Spot<", products);
            Assert.DoesNotContain("Bond", products);
            Assert.Contains("Key_Field>EURUSD<", log);
            Assert.DoesNotContain("GBPUSD", log);
            Assert.Contains("Entity_Name>Bank1<", states);
            Assert.DoesNotContain("Bank2", states);
            Assert.Contains("Action_Prompt>Closed for the day<", check);
            // The INI answer must be an empty result element. The pattern accepts it either
            // self-closing or opened and closed at once.
            Assert.Matches("<GetINIValuesResult ?/>|GetINIValuesResult></", ini);
            string sql = _b.SqlOutput;
            // The system object read binds @Data_type as SystemObjectENTSYS.
            Assert.Contains("@Data_type=SystemObjectENTSYS", sql);
            // The status check binds the product code FXS given in CheckParam.
            Assert.Contains("@ProductCode=FXS", sql);
        }

        // System state saves: InsertUpdateESS (USP_InsertUpdateEntitySystemState, the compatibility setting's first letter),
        // InsertUpdateESS_Batch (the procedure once an entity), DeleteRecords (the row of the product named).
        [Fact]
        public void SystemState_SaveAndDelete()
        {
            // Req wraps EssData for key field CCY and product name FX Spot in the element name of
            // the operation's parameter.
            string Req(string name, string entity) => "<" + name + " " + EssNs + ">" + EssData(entity, "CCY", "<d:Product_Name>FX Spot</d:Product_Name>") + "</" + name + ">";
            // The compatibility value is 'yes'. The save binds @config=Y, its first letter
            // upper-cased.
            const string Config = "<config " + EssNs + "><d:strEnableBackwardCompatiblityForENTSYS>yes</d:strEnableBackwardCompatiblityForENTSYS></config>";

            var (status, saved) = Ess("InsertUpdateESS", Req("ESSReq", "5") + Config);
            // The batch sends entities 6,7. The procedure runs once for each, so both @EntityID=6
            // and @EntityID=7 appear.
            var (_, batch) = Ess("InsertUpdateESS_Batch", Req("ESSReq", "6,7") + Config);
            // The delete picks the row by the product name FX Spot, bound as @ProductName.
            var (_, deleted) = Ess("DeleteRecords", Req("ESSData", "5"));

            Assert.True(status == 200, saved);
            Assert.Contains("InsertUpdateESSResult>true<", saved);
            Assert.Contains("InsertUpdateESS_BatchResult>true<", batch);
            Assert.Contains("DeleteRecordsResult>true<", deleted);
            string sql = _b.SqlOutput;
            Assert.Contains("@config=Y", sql);
            Assert.Contains("@EntityID=6", sql);
            Assert.Contains("@EntityID=7", sql);
            Assert.Contains("DELETE FROM PelroRioCommon..Entity_System_State", sql);
            Assert.Contains("@ProductName=FX Spot", sql);
        }

        // An entity's SYSTEM state: a stored row (not set by hand) is updated, OFFLINE with the message given; an entity
        // without one gets an ONLINE row. The next local roll-over time is set on the entity's time zone row.
        [Fact]
        public void SystemState_OnlineOffline_UpdatesOrInserts()
        {
            // Entity 5's SYSTEM row is stored with the manual flag N, so it may be updated. Entity
            // 6 has no row.
            _b.Rows("Entity_System_State", "Entity_Id:bigint,System_Object,Key_Field,Key_Value,System_State_Manual_YN", "5,SYSTEM,SYSTEM,ALL - ALL,N");
            // Body sends the active flag, the entity and a fixed message, Closed, which the
            // OFFLINE update writes as Action_Prompt.
            string Body(string active, int entity) => "<ActiveYN>" + active + "</ActiveYN><EntityId>" + entity + "</EntityId><EntityName>B</EntityName><sAppUser>ops</sAppUser>"
                + "<System_Online_OffLine_Message>Closed</System_Online_OffLine_Message>";

            var (status, off) = Ess("DB_update_Entity_System_State", Body("N", 5));
            // The OFFLINE call's SQL is kept apart so that the assert can show it sent no insert.
            string offSql = _b.SqlOutput;
            // Entity 6 has no row, so ActiveYN Y inserts one with the fixed SYSTEM keys, which
            // shows as VALUES ('6','SYSTEM','SYSTEM','ALL - ALL',…).
            var (_, on) = Ess("DB_update_Entity_System_State", Body("Y", 6));
            // The roll-over time is written into the statement as a quoted literal, not bound.
            var (_, next) = Ess("DB_update_Next_Local_Rollover_Time", "<EntityId>5</EntityId><I_strNext_Local_Rollover_Time>15-Dec-2026 02:00</I_strNext_Local_Rollover_Time>");

            Assert.True(status == 200, off);
            Assert.Contains("DB_update_Entity_System_StateResult>true<", off);
            Assert.Contains("Current_Value='OFFLINE'", offSql);
            Assert.Contains("Action_Prompt='Closed'", offSql);
            Assert.DoesNotContain("INSERT INTO", offSql);
            Assert.Contains("DB_update_Entity_System_StateResult>true<", on);
            Assert.Contains("DB_update_Next_Local_Rollover_TimeResult>true<", next);
            string sql = _b.SqlOutput;
            Assert.Contains("VALUES ('6','SYSTEM','SYSTEM','ALL - ALL',", sql);
            Assert.Contains("Next_Local_Rollover_Date ='15-Dec-2026 02:00'", sql);
        }

        // The verified time of an entity's trade date, "" for an entity without one.
        [Fact]
        public void SystemState_TradeDateVerifiedAt_OfTheEntity()
        {
            _b.Rows("PelroRio_Trade_Date", "FTD_Entity_ID,FTD_Verified_At", "5,14-Dec-2026 10:00");

            // With offset 0 the answer must equal entity 5's stored verified time character for
            // character.
            var (status, held) = Ess("DB_Get_Pelrorio_Trade_Date_Updatedate", "<strOffSet>0</strOffSet><EntityId>5</EntityId>");
            // Entity 6 has no row, so the answer must not carry entity 5's date.
            var (_, none) = Ess("DB_Get_Pelrorio_Trade_Date_Updatedate", "<strOffSet>0</strOffSet><EntityId>6</EntityId>");

            Assert.True(status == 200, held);
            Assert.Contains("DB_Get_Pelrorio_Trade_Date_UpdatedateResult>14-Dec-2026 10:00<", held);
            Assert.DoesNotContain("14-Dec", none);
        }

        // Entity master's lists: DB_Entity_Name (the entities), DB_BookandEntityData (the books of an entity, type B),
        // DB_EntityTaxData (an entity's tax rows), DB_CcyCode (active FX asset codes), DB_GetUnderlineType; each table is
        // read only where sysobjects holds it.
        [Fact]
        public void EntityMaster_MiscLists_ReadTheirTables()
        {
            _b.Rows("sysobjects", "name,xtype", "Entity_Master,U");
            _b.Rows("Entity_Master", "Entity_ID:bigint,Entity_Code,Entity_Name", "5,E1,Bank1");
            // Book A belongs to entity 5 and Book B to entity 6. I_Search 5 with object type B
            // keeps Book A.
            _b.Rows("BookDetails", "BookId:bigint,BookName,book_entity_id", "1,Book A,5", "2,Book B,6");
            // Taxes of entity 5 only: WHT stays and entity 6's VAT goes.
            _b.Rows("Entity_Tax_Master", "TaxID:int,Entity_ID,Entity_Name,Tax_Type", "1,5,Bank1,WHT", "2,6,Bank2,VAT");
            // XAU is typed CMD, not FX, so the FX code list drops it even though it is active.
            _b.Rows("AssetDef", "Code,TypeAsset,ActivationFlag:int", "EUR,FX,1", "XAU,CMD,1");
            _b.Rows("Tax_UnderLined_Type", "UnderlineType", "Bond");

            var (status, names) = Master("DB_Entity_Name");
            var (_, books) = Master("DB_BookandEntityData", "<I_Search>5</I_Search><I_objectType>B</I_objectType>");
            var (_, taxes) = Master("DB_EntityTaxData", "<I_SearchName>5</I_SearchName><I_taxType></I_taxType>");
            var (_, ccys) = Master("DB_CcyCode", "<I_SearchName>5</I_SearchName>");
            var (_, types) = Master("DB_GetUnderlineType", "<I_SearchName>5</I_SearchName>");

            Assert.True(status == 200, names);
            Assert.Contains("entity_name>Bank1<", names);
            Assert.Contains("BookName>Book A<", books);
            Assert.DoesNotContain("Book B", books);
            Assert.Contains("Tax_Type>WHT<", taxes);
            Assert.DoesNotContain("VAT", taxes);
            Assert.Contains("Code>EUR<", ccys);
            Assert.DoesNotContain("XAU", ccys);
            Assert.Contains("UnderlineType>Bond<", types);
        }

        // Entity master's maps: the delete of a member type's map (languages also leave entity_language_map), the insert
        // of customer type members, the delete of tax rows (only numeric ids kept), and the tax duplicate check of a new row.
        [Fact]
        public void EntityMaster_MembersAndTaxes()
        {
            _b.Rows("COLUMNPROPERTY", "IsIdentity:int", "0");
            _b.Rows("entity_member_map", "Entity_memberMap_Id:int", "4");
            _b.Rows("Entity_Tax_Master", "TaxID:int,Entity_Name,Tax_type", "3,Bank1,WHT");
            // One customer type, RETAIL with id 7, for entity 5. It is sent with DBFlag CT and
            // shows in the SQL as '5','7','RETAIL'.
            const string Misc = "<arrayobj xmlns:d=\"http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.EntityMapping.FX\"><d:EntityMisc>"
                + "<d:customer_type>RETAIL</d:customer_type><d:customer_type_id>7</d:customer_type_id><d:entity_id>5</d:entity_id></d:EntityMisc></arrayobj>";
            // Builds an Insert check of Bank1 with tax id 0, with only the tax type varying.
            string Dup(string type) => "<Entity_Name>Bank1</Entity_Name><Tax_type>" + type + "</Tax_type><Flag>Insert</Flag><EntityID>5</EntityID><TaxId>0</TaxId>";

            var (status, unmapped) = Master("DeleteEntityMemberMap", "<strMemeberType>LNG</strMemeberType><entityId>5</entityId>");
            var (_, mapped) = Master("InserEntityMisc", Misc + "<DBFlag>CT</DBFlag>");
            // The id list mixes a quoted id, a non-number and a plain number: '3',x,4 becomes
            // in(3,4), with the quotes dropped and x left out.
            var (_, untaxed) = Master("DeleteTaxMappingdata", "<ITaskId>'3',x,4</ITaskId>");
            // Bank1 holds WHT under tax id 3. The Insert check of WHT finds it (true); VAT finds
            // none (false).
            var (_, dup) = Master("CheckDuplicateTaxDefination", Dup("WHT"));
            var (_, fresh) = Master("CheckDuplicateTaxDefination", Dup("VAT"));

            Assert.True(status == 200, unmapped);
            Assert.Contains("DeleteEntityMemberMapResult>true<", unmapped);
            Assert.Contains("InserEntityMiscResult>true<", mapped);
            Assert.Contains("DeleteTaxMappingdataResult>true<", untaxed);
            Assert.Contains("CheckDuplicateTaxDefinationResult>true<", dup);
            Assert.Contains("CheckDuplicateTaxDefinationResult>false<", fresh);
            string sql = _b.SqlOutput;
            // For member type LNG both deletes are issued, with entity 5 and the type written in
            // as quoted literals.
            Assert.Contains("delete from entity_language_map where entity_id ='5'", sql);
            Assert.Contains("delete from entity_member_map where member_type ='LNG' And entity_id ='5'", sql);
            Assert.Contains("'5','7','RETAIL');", sql);
            Assert.Contains("delete from Entity_Tax_Master where TaxID in(3,4)", sql);
        }

        // Customer type members inserted in one call, the key no identity: each row takes the next key after the stored maximum.
        [Fact]
        public void EntityMaster_InsertMisc_GivesEachRowItsOwnKey()
        {
            _b.Rows("COLUMNPROPERTY", "IsIdentity:int", "0");
            // The key query is seeded with 4.
            _b.Rows("entity_member_map", "Entity_memberMap_Id:int", "4");
            // Row builds one customer type member of entity 5 from its id and type.
            string Row(string id, string type) => "<d:EntityMisc><d:customer_type>" + type + "</d:customer_type><d:customer_type_id>" + id + "</d:customer_type_id><d:entity_id>5</d:entity_id></d:EntityMisc>";

            var (status, mapped) = Master("InserEntityMisc", "<arrayobj xmlns:d=\"http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.EntityMapping.FX\">"
                + Row("7", "RETAIL") + Row("8", "CORP") + "</arrayobj><DBFlag>CT</DBFlag>");

            Assert.True(status == 200, mapped);
            Assert.Contains("InserEntityMiscResult>true<", mapped);
            string sql = _b.SqlOutput;
            // The first row takes the seeded 4 and the second takes 5, each one more than the row
            // before, so no two rows of the call share a key.
            Assert.Contains("values(4,'5','7','RETAIL');", sql);
            Assert.Contains("values(5,'5','8','CORP');", sql);
        }

        /// <summary>
        /// Helper for the entity pair set-up service, which Is_Duplicate above calls directly.
        /// </summary>
        private (int Status, string Body) Pair(string operation, string body = "")
        {
            return Call("PelroRio_EntityPairSetup", "IPelroRio_EntityPairSetup", operation, body);
        }

        // Entity pair look-ups: Get_Entity_Data (SysAdm: the active verified entities; others: the mapped ones),
        // Get_Asset_Data (FX assets), Get_Pair_Data and Get_PairSetupData (FX crosses), DB_Get_Product_Data (tradable
        // products), Get_All_EntityPairSetup_Data (the system administrator's entity id sees every pair, another entity
        // the pairs of the product given).
        [Fact]
        public void EntityPair_LookUps()
        {
            // SysAdmin (id 1) is active and verified. Bank1 is active but not verified, which
            // keeps it out of the SysAdm list but not out of a user's mapped list.
            _b.Rows("entity_master", "entity_id:bigint,entity_name,entity_code,activeyn,verifyyn", "1,SysAdmin,SYSADM,y,y", "5,Bank1,B1,y,n");
            // XAU is typed and marketed as CMD, so only EUR is an FX asset.
            _b.Rows("AssetDef", "Code,TypeMarket,TypeAsset,ActivationFlag:int", "EUR,FX,FX,1", "XAU,CMD,CMD,1");
            // OLDPAIR is FX but has ActivationFlag 0, so the pair list drops it.
            _b.Rows("crossdef", "Code,TypeMarket,TypeAsset,ActivationFlag:int", "EURUSD,FX,FX,1", "OLDPAIR,FX,FX,0");
            _b.Rows("product_class", "Product_Id:int,Product_Name,Tradable_Product", "4,FX Spot,Y", "9,Bond,N");
            // Bank1's pairs are EURUSD on product 4 and USDJPY on product 9. Entity id 1 sees
            // both; entity 5 with ProductId 4 sees EURUSD only.
            _b.Rows("entity_tradable_pair", "entity_name,cross_pair,Product_Id:int", "Bank1,EURUSD,4", "Bank1,USDJPY,9");
            // Builds the all-pairs read of an entity id, with product 4 fixed.
            string All(string entity) => "<g_EntityName>" + entity + "</g_EntityName><User_ID>ops</User_ID><ProductId>4</ProductId>";

            // The user name goes in g_EntityName. sysadm in lower case still gets the
            // administrator's list.
            var (status, admin) = Pair("Get_Entity_Data", "<strMappedEntities>5,6</strMappedEntities><g_EntityName>sysadm</g_EntityName>");
            var (_, mapped) = Pair("Get_Entity_Data", "<strMappedEntities>5,6</strMappedEntities><g_EntityName>Bank1</g_EntityName>");
            var (_, assets) = Pair("Get_Asset_Data");
            var (_, pairs) = Pair("Get_Pair_Data");
            var (_, setup) = Pair("Get_PairSetupData");
            var (_, products) = Pair("DB_Get_Product_Data");
            var (_, every) = Pair("Get_All_EntityPairSetup_Data", All("1"));
            var (_, ofProduct) = Pair("Get_All_EntityPairSetup_Data", All("5"));

            Assert.True(status == 200, admin);
            Assert.Contains(">SysAdmin<", admin);
            Assert.DoesNotContain("Bank1", admin);
            Assert.Contains(">Bank1<", mapped);
            Assert.Contains(">EUR<", assets);
            Assert.DoesNotContain("XAU", assets);
            Assert.Contains(">EURUSD<", pairs);
            Assert.DoesNotContain("OLDPAIR", pairs);
            // Only the element name DC_GetPairSetupData is checked, so the set-up read passes as
            // long as it answers a list of that contract.
            Assert.Contains("DC_GetPairSetupData>", setup);
            Assert.Contains(">FX Spot<", products);
            Assert.DoesNotContain("Bond", products);
            Assert.Contains(">USDJPY<", every);
            Assert.Contains(">EURUSD<", ofProduct);
            Assert.DoesNotContain("USDJPY", ofProduct);
            // The mapped list is bound as the single string 5,6.
            Assert.Contains("@strMappedEntities=5,6", _b.SqlOutput);
        }

        // Entity pair saves, each audited in Entity_Tradable_Pair_Log: the insert (new, the next id), the update (old and
        // new rows around it) and the delete (the old row first).
        [Fact]
        public void EntityPair_InsertUpdateDelete_Audited()
        {
            _b.Rows("COLUMNPROPERTY", "IsIdentity:int", "0");
            // MAXVAL 8 gives the insert id 9, and the stored id 8 is the one the update and the
            // delete target.
            _b.Rows("Entity_Tradable_Pair", "Entity_Tradable_Pair_ID:bigint,MAXVAL:int", "8,8");
            // Shared fields of the three saves. The insert adds the entity id, the update and
            // delete the pair id 8.
            const string Fields = "<_EPS_Entity>Bank1</_EPS_Entity><_EPS_Type>D</_EPS_Type><_EPS_Pair>EURUSD</_EPS_Pair><_EPS_Priority>1</_EPS_Priority>"
                + "<_EPS_Allow>Y</_EPS_Allow><_EPS_CreatedBy>ops</_EPS_CreatedBy><_EPS_CreatedAt></_EPS_CreatedAt><_Product_id>4</_Product_id><IP>127.0.0.1</IP>";

            var (status, inserted) = Pair("Insert_EntityPair_Data", "<_EPS_ENTITY_ID>5</_EPS_ENTITY_ID>" + Fields);
            var (_, updated) = Pair("Update_EntityPair_Data", "<_EPS_Id>8</_EPS_Id>" + Fields);
            var (_, deleted) = Pair("Delete_EntityPair_Data", "<_EPS_Id>8</_EPS_Id><_EPS_CreatedBy>ops</_EPS_CreatedBy><_EPS_CreatedAt></_EPS_CreatedAt><IP>127.0.0.1</IP>");

            Assert.True(status == 200, inserted);
            Assert.Contains("Insert_EntityPair_DataResult>true<", inserted);
            Assert.Contains("Update_EntityPair_DataResult>true<", updated);
            Assert.Contains("Delete_EntityPair_DataResult>true<", deleted);
            string sql = _b.SqlOutput;
            Assert.Contains("@intETpair_Id=9", sql);
            Assert.Contains("WHERE Entity_Tradable_Pair_ID = @_EPS_Id", sql);
            Assert.Contains("DELETE FROM PelroRioCommon..Entity_Tradable_Pair", sql);
            Assert.Contains("@strOldNewFlag=O", sql);
            // Counts the log table in both spellings of its rowlock hint. At least four writes are
            // needed: the insert's new row, the update's old and new rows and the delete's old
            // row, 1 + 2 + 1 = 4.
            Assert.True(System.Text.RegularExpressions.Regex.Matches(sql, "Entity_Tradable_Pair_Log With \\(rowlock\\)|Entity_Tradable_Pair_Log with \\(rowlock\\)").Count >= 4, sql);
        }

        // Configuration viewer lists: DB_Get_No_Of_Entity (SysAdm: every entity), DB_Get_No_Of_Config_Entity (the admin
        // level's settings), DB_Get_No_Of_Config_System (system settings matching the criteria), DB_Get_Config_Viewer_Data
        // (an entity's settings of a level, a page of them), DB_Get_Config_Viewer_Data_Entity (the entity level's settings
        // of a list of entities).
        [Fact]
        public void ConfigView_Lists()
        {
            _b.Rows("entity_master", "ENTITY_ID:int,ENTITY_NAME", "5,Bank1");
            _b.Rows("Config_Settings", "Setting_ID:bigint,CONFIG_NAME,Current_Value", "9,Rounding (2),2");
            // Entity 5 (Bank1) is paired with setting 9, Rounding (2), and Bank2 with another
            // setting. The page for entity 5 must therefore leave Bank2 out.
            _b.Rows("Entity_Master", "Entity_Id:int,ENTITY_NAME,CONFIG_NAME,Setting_Id:bigint", "5,Bank1,Rounding (2),9", "6,Bank2,Other (1),10");

            // sysadm with an empty mapped list asks for every entity.
            var (status, entities) = ConfigView("DB_Get_No_Of_Entity", "<EntityName>sysadm</EntityName><CSV_MappedEntities></CSV_MappedEntities>");
            var (_, admin) = ConfigView("DB_Get_No_Of_Config_Entity", "<I_Criteria></I_Criteria><I_Mode>Admin</I_Mode>");
            var (_, system) = ConfigView("DB_Get_No_Of_Config_System", "<I_Criteria>Round</I_Criteria>");
            // Page 2 of size 20. The SQL shows OFFSET((2- 1) *20) ROWS, so page and size are
            // written into the statement, which skips the first 20 rows.
            var (_, page) = ConfigView("DB_Get_Config_Viewer_Data", "<I_Entity_ID>5</I_Entity_ID><I_StrLevel>ENTITY</I_StrLevel><PageSize>20</PageSize><PageNumber>2</PageNumber><I_Criteria></I_Criteria>");
            // Its status is kept apart because nothing else is asserted about this answer.
            var (manyStatus, many) = ConfigView("DB_Get_Config_Viewer_Data_Entity", "<I_Entity_ID>5,6</I_Entity_ID><I_Criteria></I_Criteria><I_Mode>Entity</I_Mode>");

            Assert.True(status == 200, entities);
            Assert.Contains(">Bank1<", entities);
            Assert.Contains("CONFIG_NAME>Rounding (2)<", admin);
            Assert.Contains("CONFIG_NAME>Rounding (2)<", system);
            Assert.Contains("Entity_Name>Bank1<", page);
            Assert.DoesNotContain("Bank2", page);
            Assert.True(manyStatus == 200, many);
            string sql = _b.SqlOutput;
            Assert.Contains("UPPER(CS.Setting_Level) = 'ADMIN'", sql);
            Assert.Contains("UPPER(CS.Setting_Level) = 'SYSTEM'", sql);
            Assert.Contains("@I_Criteria=Round", sql);
            Assert.Contains("OFFSET((2- 1) *20) ROWS", sql);
            Assert.Contains("Where upper(CS.setting_level) = 'ENTITY'", sql);
            // The entity list 5,6 is bound as one parameter.
            Assert.Contains("@I_Entity_ID=5,6", sql);
        }

        // An entity's setting: a stored one is updated (audited old and new), a new one inserted (audited as new); the
        // insert of an empty value stores NULL.
        [Fact]
        public void ConfigView_EntitySetting_UpdatesOrInserts()
        {
            // Entity 5 already holds setting 9 and entity 6 does not, so the same operation
            // updates for 5 and inserts for 6.
            _b.Rows("entity_config", "Entity_Id:int,Setting_Id:int", "5,9");
            // Set sends setting 9 with value Y for the given entity.
            string Set(int entity) => "<I_Entity_Id>" + entity + "</I_Entity_Id><I_Setting_Id>9</I_Setting_Id><I_Config_Value>Y</I_Config_Value><UserID>ops</UserID><ip_address>127.0.0.1</ip_address>";

            var (status, edited) = ConfigView("DB_Update_Entity_Config_Entity", Set(5));
            string editSql = _b.SqlOutput;
            var (_, added) = ConfigView("DB_Update_Entity_Config_Entity", Set(6));
            // Cutting at the first call's SQL length leaves the second call's statements alone.
            string addSql = _b.SqlOutput.Substring(editSql.Length);
            // I_Default_Value is empty and the mode is GUI_INSERT. The insert writes NULL in place
            // of the empty string.
            var (_, empty) = ConfigView("DB_Insert_Update_Entity_Config_Entity", "<I_Entity_Id>7</I_Entity_Id><I_Setting_Id>9</I_Setting_Id><I_Default_Value></I_Default_Value><I_Mode>GUI_INSERT</I_Mode><UserID>ops</UserID><ip_address>127.0.0.1</ip_address>");

            Assert.True(status == 200, edited);
            Assert.Contains("DB_Update_Entity_Config_EntityResult>true<", edited);
            Assert.Contains("set config_value=@I_Default_Value", editSql);
            Assert.DoesNotContain("Insert into PelroRioCommon..entity_config", editSql);
            Assert.Contains("DB_Update_Entity_Config_EntityResult>true<", added);
            Assert.Contains("Insert into PelroRioCommon..entity_config", addSql);
            Assert.Contains("@I_Entity_Id=6", addSql);
            Assert.Contains("DB_Insert_Update_Entity_Config_EntityResult>true<", empty);
            Assert.Contains(" , NULL,", _b.SqlOutput);
        }

        /// <summary>
        /// Helper for the currency pair trader service, whose contract is named ICPT.
        /// </summary>
        private (int Status, string Body) Cpt(string operation, string body = "")
        {
            return Call("CurrencyPairTrader", "ICPT", operation, body);
        }

        // Currency pair trader look-ups: DB_Get_Login (active logins of the entity), DB_Get_Entity (SysAdm: active verified
        // entities), DB_Get_CurrrencyPairs (standard active FX crosses), DB_Get_Mapping (a trader's active pairs of the
        // entity), DB_CurrencyPairTrader_Rpt (the audit rows of the entity, of the actions asked, by the login given).
        [Fact]
        public void CurrencyPairTrader_LookUps()
        {
            // Active is an int; the login 'old' has 0 and drops out.
            _b.Rows("login", "L_ID,Active:int", "ann,1", "old,0");
            _b.Rows("entity_master", "Entity_Id:bigint,Entity_Name,activeyn,verifyyn", "5,Bank1,y,y", "6,Bank2,y,n");
            // Both crosses are FX and active, but USDTRY's AssetOrder is Exotic, so only the
            // Standard cross is listed.
            _b.Rows("CrossDef", "CODE,ID:bigint,TypeAsset,AssetOrder,Activationflag:int", "EURUSD,1,FX,Standard,1", "USDTRY,2,FX,Exotic,1");
            // The map rows carry both the pair columns and the audit columns. The first row
            // belongs to entity 5 and the asked login in both sets; the second belongs to another
            // login.
            _b.Rows("Asset_Pair_Trader_Map", "AP_Pair_Id:bigint,AP_Trader_ID,AP_Entity_ID:int,AP_ActiveYN_Flag,AL_Entity_ID:bigint,AL_Trader_ID",
                "1,ann,5,Y,5,ann", "2,bob,5,Y,6,bob");

            var (status, logins) = Cpt("DB_Get_Login", "<Entity_Id>5</Entity_Id>");
            var (_, entities) = Cpt("DB_Get_Entity", "<strEntityName>sysadm</strEntityName><strCSV_MappedEntities></strCSV_MappedEntities>");
            var (_, pairs) = Cpt("DB_Get_CurrrencyPairs");
            var (_, mapping) = Cpt("DB_Get_Mapping", "<Entity_Id>5</Entity_Id><strloginname>ann</strloginname>");
            // Only inserts and new update images are asked for. In the SQL they appear as 'IN' and
            // 'UN' in the IUDType + Old_New_Flag list, and the kinds not asked appear as ' '.
            var (_, report) = Cpt("DB_CurrencyPairTrader_Rpt", "<I_lngEntity>5</I_lngEntity><I_strLogin>ann</I_strLogin><I_From_Date></I_From_Date><I_To_Date></I_To_Date>"
                + "<I_blnDateFlag>false</I_blnDateFlag><I_blnInsertFlag>true</I_blnInsertFlag><I_blnDeleteFlag>false</I_blnDeleteFlag><I_blnUpdateOldFlag>false</I_blnUpdateOldFlag><I_blnUpdateNewFlag>true</I_blnUpdateNewFlag>");

            Assert.True(status == 200, logins);
            Assert.Contains("L_ID>ann<", logins);
            Assert.DoesNotContain("old", logins);
            Assert.Contains(">Bank1<", entities);
            Assert.DoesNotContain("Bank2", entities);
            Assert.Contains(">EURUSD<", pairs);
            Assert.DoesNotContain("USDTRY", pairs);
            Assert.Contains("AP_Pair_Id>1<", mapping);
            Assert.DoesNotContain("AP_Pair_Id>2<", mapping);
            Assert.Contains("AL_Trader_ID>ann<", report);
            Assert.DoesNotContain("bob", report);
            string sql = _b.SqlOutput;
            Assert.Contains("in  (' ', 'IN','UN', ' ')", sql);
            // A named login adds the AL_Audit_By filter, bound from I_strLogin.
            Assert.Contains("AND  AL_Audit_By =  @I_strLogin", sql);
        }

        // A trader's pairs: SaveCurrenyPairTraderMapping drops all the trader's pairs and inserts each pair given;
        // SaveFXUserCcyPairMapping drops only the entity's pairs listed to remove and inserts those to add.
        [Fact]
        public void CurrencyPairTrader_SaveMappings()
        {
            // Drops all of the login's pairs and inserts each of 1,2.
            var (status, all) = Cpt("SaveCurrenyPairTraderMapping", "<loginname>ann</loginname><PairID>1,2</PairID><EntityID>5</EntityID><User>ops</User>");
            // The first call's SQL is kept whole so that the second's can be cut off after it.
            string allSql = _b.SqlOutput;
            var (_, some) = Cpt("SaveFXUserCcyPairMapping", "<loginname>ann</loginname><PairIDAdd>3</PairIDAdd><PairIDRemove>1,2</PairIDRemove><EntityID>5</EntityID><User>ops</User>");
            string someSql = _b.SqlOutput.Substring(allSql.Length);

            Assert.True(status == 200, all);
            // These operations return no value, so only the response element is checked, which
            // shows each call came back without a fault.
            Assert.Contains("SaveCurrenyPairTraderMappingResponse", all);
            Assert.Contains("SaveFXUserCcyPairMappingResponse", some);
            Assert.Contains("WHERE AP_Trader_ID=@loginname", allSql);
            Assert.DoesNotContain("@PairsToRemove", allSql);
            // Each pair id of 1,2 is bound in turn under the name @tenor.
            Assert.Contains("@tenor=1", allSql);
            Assert.Contains("@tenor=2", allSql);
            Assert.Contains("@PairsToRemove=1,2", someSql);
            Assert.Contains("@tenor=3", someSql);
            // The partial save inserts only pair 3, and the ids to remove go as one bound list, so
            // @tenor=1 must not appear.
            Assert.DoesNotContain("@tenor=1", someSql);
        }

        /// <summary>
        /// Helper for the threshold set-up service, which the rule id test above calls directly.
        /// </summary>
        private (int Status, string Body) Threshold(string operation, string body = "")
        {
            return Call("FX_Threshold_Setup", "IFX_Threshold_Setup", operation, body);
        }

        // Threshold reads: Get_ThresholdData (the rows of a rule), Get_Rateset (active rate sets), Get_Threshold_RuleID
        // (every rule id row, handed back in its ref argument), Get_UserName (the users of the groups named).
        [Fact]
        public void Threshold_Reads()
        {
            // Rule 7 has the parameter Amount and rule 8 has Tenor. RuleID 7 keeps Amount.
            _b.Rows("ThresholdRule", "ID:bigint,RuleID:bigint,Parameter", "3,7,Amount", "4,8,Tenor");
            _b.Rows("FX_RateSet_Master", "FXRateSet_ID:bigint,FXRateSet_Name,FXActiveYN", "1,Retail,Y", "2,Gone,N");
            _b.Rows("Threshold_RuleID_Setup", "THR_RuleID:bigint,THR_Product", "7,FXS");
            _b.Rows("users", "U_ID", "ann");

            var (status, rule) = Threshold("Get_ThresholdData", "<RuleID>7</RuleID>");
            var (_, ratesets) = Threshold("Get_Rateset");
            // An empty rule is sent. The body must carry both the true result and the FXS row
            // handed back in the ref argument.
            var (_, ids) = Threshold("Get_Threshold_RuleID", "<objThresholdRule/>");
            // Called with no groups; the seeded user still comes back.
            var (_, users) = Threshold("Get_UserName");

            Assert.True(status == 200, rule);
            Assert.Contains("Parameter>Amount<", rule);
            Assert.DoesNotContain("Tenor", rule);
            Assert.Contains("FXRateSet_Name>Retail<", ratesets);
            Assert.DoesNotContain("Gone", ratesets);
            Assert.Contains("Get_Threshold_RuleIDResult>true<", ids);
            Assert.Contains("THR_Product>FXS<", ids);
            Assert.Contains("U_ID>ann<", users);
        }

        // Threshold saves: a stored row (by id) is updated and a new one inserted, in one batch; the delete deactivates
        // the listed ids; RemoveRuleID deletes the rule id row.
        [Fact]
        public void Threshold_SaveDeleteRemove()
        {
            // ID 3 is stored and ID 0 is not, so one row of the batch updates and the other
            // inserts.
            _b.Rows("ThresholdRule", "ID:bigint,RuleID:bigint", "3,7");
            // Row fixes every field but the id and the parameter, which tell the two rows apart in
            // the SQL.
            string Row(int id, string parameter) => "<d:Threshold_Data><d:ActionType>B</d:ActionType><d:Active_YN>Y</d:Active_YN><d:ID>" + id + "</d:ID>"
                + "<d:Parameter>" + parameter + "</d:Parameter><d:RuleID>7</d:RuleID><d:THR_RateSet_ID>1</d:THR_RateSet_ID><d:Value>1.5</d:Value></d:Threshold_Data>";
            string body = "<objThresholdData xmlns:d=\"http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Threshold\">" + Row(3, "Amount") + Row(0, "Tenor") + "</objThresholdData>";

            var (status, saved) = Threshold("Save_ThresholdDetails", body);
            var (_, deleted) = Threshold("Delete_ThresholdDetails", "<dealeteList>3,4</dealeteList>");
            var (_, removed) = Threshold("RemoveRuleID", "<RuleID>7</RuleID>");

            Assert.True(status == 200, saved);
            Assert.Contains("Save_ThresholdDetailsResult>true<", saved);
            Assert.Contains("Delete_ThresholdDetailsResult>true<", deleted);
            Assert.Contains("RemoveRuleIDResult>true<", removed);
            string sql = _b.SqlOutput;
            // Parameters carry the row's position in the batch: the update of row 0 binds @ID0 and
            // @Parameter0, and the insert of row 1 binds @Parameter1.
            Assert.Contains("WHERE ID = @ID0", sql);
            Assert.Contains("@Parameter0=Amount", sql);
            Assert.Contains("INSERT INTO PelroRioDCD..ThresholdRule", sql);
            Assert.Contains("@Parameter1=Tenor", sql);
            Assert.Contains("SET Active_YN = 'N'", sql);
            // The delete list 3,4 is bound as one value.
            Assert.Contains("@ID=3,4", sql);
            // RemoveRuleID binds the rule id as @ID as well.
            Assert.Contains("WHERE THR_RuleID = @ID", sql);
        }

        // Promotion code reads: GetProductDetails (active channel products), GetAssetCcy (active assets), GETCcyPairs
        // (the code's pairs, then the standard crosses it lacks).
        [Fact]
        public void PromotionCode_Reads()
        {
            _b.Rows("Channel_Product_Rel", "Product_acrynm,Rate_Type,Side", "FXS,Spot,B");
            _b.Rows("AssetDef", "Code,ID:bigint,ActivationFlag:int", "EUR,1,1", "OLD,2,0");
            // Promotion code 1 holds EURUSD under pair row 10.
            _b.Rows("Promotion_Code", "ID:bigint,PCC_ID:bigint,PC_ID:bigint,CCY_Pair", "1,10,1,EURUSD");

            var (status, products) = Promo("GetProductDetails", "<LoginID>ops</LoginID>");
            var (_, ccys) = Promo("GetAssetCcy", "<LoginID>ops</LoginID>");
            // With an empty currency name and queue 1, the code's own pairs come back. The second
            // half of the query adds the standard crosses that are not already among them.
            var (_, pairs) = Promo("GETCcyPairs", "<strCcyName></strCcyName><intQueueID>1</intQueueID>");

            Assert.True(status == 200, products);
            Assert.Contains("Product_acrynm>FXS<", products);
            Assert.Contains("Code>EUR<", ccys);
            Assert.DoesNotContain("OLD", ccys);
            Assert.Contains("CCY_Pair>EURUSD<", pairs);
            string sql = _b.SqlOutput;
            // The queue id is written in as '1'.
            Assert.Contains("AND PCC.PC_Id = '1'", sql);
            Assert.Contains("AND CD.Code NOT IN (SELECT CCY_Pair", sql);
        }

        // Promotion code saves: the insert and the update (by id) of the first code given, the insert of each currency
        // pair, and the delete of the unchecked pairs' ids, each quoted.
        [Fact]
        public void PromotionCode_Saves()
        {
            // One code detail. Code and Description reach the SQL as N'…' literals.
            const string Code = "<strAddQueue xmlns:d=\"http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.PromotionCode\"><d:PromoCodeDetail>"
                + "<d:Code>SPRING</d:Code><d:Description>Spring offer</d:Description><d:Spread_Ccy>USD</d:Spread_Ccy></d:PromoCodeDetail></strAddQueue>";
            // Two currency pairs of code 1, each inserted on its own.
            const string Ccys = "<CcyInput xmlns:d=\"http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.PromotionCode\">"
                + "<d:CcyDetail><d:CCY_Pair>EURUSD</d:CCY_Pair><d:PC_ID>1</d:PC_ID></d:CcyDetail><d:CcyDetail><d:CCY_Pair>USDJPY</d:CCY_Pair><d:PC_ID>1</d:PC_ID></d:CcyDetail></CcyInput>";

            var (status, inserted) = Promo("InsertPromoCode", Code);
            // The update's id 4 is written in as '4'.
            var (_, updated) = Promo("UpdatePromoCode", "<id>4</id>" + Code);
            var (_, pairs) = Promo("SaveCcyDetails", Ccys);
            // Unchecked ids mix plain and quoted, 10,'11'. Both come out quoted once, ('10','11').
            var (_, dropped) = Promo("DeleteUncheckedCcy", "<I_UnchkedCcy>10,'11'</I_UnchkedCcy>");

            Assert.True(status == 200, inserted);
            Assert.Contains("InsertPromoCodeResult>true<", inserted);
            Assert.Contains("UpdatePromoCodeResult>true<", updated);
            Assert.Contains("SaveCcyDetailsResult>true<", pairs);
            Assert.Contains("DeleteUncheckedCcyResult>true<", dropped);
            string sql = _b.SqlOutput;
            Assert.Contains("N'SPRING',", sql);
            Assert.Contains(", [Desc] = N'Spring offer'", sql);
            Assert.Contains("where [ID] = '4'", sql);
            Assert.Contains(",'USDJPY')", sql);
            Assert.Contains("PCC_ID IN('10','11')", sql);
        }

        // The insert and the update send the dates as ISO text, which the server reads alike under any language (the
        // culture's text swapped day and month, or failed past the 12th).
        [Fact]
        public void PromotionCode_InsertAndUpdate_SendDatesAsIsoText()
        {
            // Only the code, the spread currency and the start date are sent. The description
            // stays empty and is written as N''.
            const string Code = "<strAddQueue xmlns:d=\"http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.PromotionCode\"><d:PromoCodeDetail>"
                + "<d:Code>SUMMER</d:Code><d:Spread_Ccy>USD</d:Spread_Ccy><d:Start_Date>2026-01-25T00:00:00</d:Start_Date></d:PromoCodeDetail></strAddQueue>";

            var (status, inserted) = Promo("InsertPromoCode", Code);
            var (_, updated) = Promo("UpdatePromoCode", "<id>5</id>" + Code);

            Assert.True(status == 200, inserted);
            Assert.Contains("InsertPromoCodeResult>true<", inserted);
            Assert.Contains("UpdatePromoCodeResult>true<", updated);
            string sql = _b.SqlOutput;
            // The insert's values run code, empty description, then the date as plain ISO text.
            Assert.Contains("N'SUMMER', N'', '2026-01-25T00:00:00',", sql);
            // The update sets [Start_Date] as N'…' text in the same ISO form.
            Assert.Contains("[Start_Date] = N'2026-01-25T00:00:00'", sql);
        }

        // The checker's grid: the entity's cancellation reasons neither verified nor rejected; the applicable reasons
        // are Common_Data's 'Applied Reason' rows.
        [Fact]
        public void ReasonSetup_CheckerGridAndApplicableReasons()
        {
            // Reason 1 is unverified and unrejected on entity 5, reason 2 is verified on entity 5,
            // and reason 3 is unverified on entity 6. The checker grid of entity 5 keeps only 1.
            _b.Rows("Cancellation_Reason", "ID:int,Unverified_Cancel_Reason,VerifiedYN,RejectedYN,Entity", "1,Client asked,N,N,5", "2,Old reason,Y,N,5", "3,Other bank,N,N,6");
            _b.Rows("Common_Data", "Data_Type,Data_Value", "Applied Reason,Cancel", "Other,X");

            var (status, grid) = Reason("Get_MakerCheckerData", "<mode>Checker</mode><EntityId>5</EntityId><ReasonType></ReasonType><ReasonDescription></ReasonDescription>");
            // Takes no parameters. Only the 'Applied Reason' row comes back, not the Other row's
            // X.
            var (_, applicable) = Reason("FetchApplicableReason", "");

            Assert.True(status == 200, grid);
            Assert.Contains(">Client asked<", grid);
            Assert.DoesNotContain("Old reason", grid);
            Assert.DoesNotContain("Other bank", grid);
            Assert.Contains("Data_Value>Cancel<", applicable);
            Assert.DoesNotContain(">X<", applicable);
        }

        // Cancellation reasons' saves: a stored id is updated and a new one inserted (InsertUpdateReason; the unverified
        // save also marks the new row unverified for its entity); the verification deletes the rows marked deleted and
        // verifies the others; the rejection marks the ids given.
        [Fact]
        public void ReasonSetup_SaveVerifyReject()
        {
            // Row 1 is marked deleted and row 2 is not, so verifying 1,2 deletes one and updates
            // one, and the reply text counts both.
            _b.Rows("Cancellation_Reason", "ID:int,DeletedYN", "1,Y", "2,N");
            // Save builds one reason with its id and text for entity 5.
            string Save(string id, string reason) => "<d:ReasonSave><d:ActiveYN>Y</d:ActiveYN><d:CR_id>" + id + "</d:CR_id><d:Created_By>ops</d:Created_By><d:EntityId>5</d:EntityId>"
                + "<d:Unverified_Applicable>A</d:Unverified_Applicable><d:Unverified_Cancel_Reason>" + reason + "</d:Unverified_Cancel_Reason><d:Updated_By>ops</d:Updated_By></d:ReasonSave>";
            // Queue wraps the saves in Cancellation mode under the reason set-up namespace.
            string Queue(string items) => "<mode>Cancellation</mode><strAddQueue xmlns:d=\"http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.ReasonSetup\">" + items + "</strAddQueue>";

            // Id 2 is stored and is updated with @Reason=Changed, bound next to @CR_id=2. Id 9 is
            // not stored and goes in as Fresh.
            var (status, saved) = Reason("InsertUpdateReason", Queue(Save("2", "Changed") + Save("9", "Fresh")));
            // The unverified save of id 9 binds its text as @Unverified_Cancel_Reason and its
            // entity as @EntityId=5.
            var (_, unverified) = Reason("Unverified_InsertUpdateReason", Queue(Save("9", "Pending")));
            var (_, verified) = Reason("Verify_Cancellation_reason_Setup", "<userId>chk</userId><CRId>1,2</CRId>");
            var (_, rejected) = Reason("Reject_Cancellation_reason_Setup", "<userId>chk</userId><CRId>3</CRId>");

            Assert.True(status == 200, saved);
            Assert.Contains("InsertUpdateReasonResult>true<", saved);
            Assert.Contains("Unverified_InsertUpdateReasonResult>true<", unverified);
            Assert.Contains("Verify_Cancellation_reason_SetupResult>1 Record(s) Deleted, 1 Record(s) Updated.<", verified);
            Assert.Contains("Reject_Cancellation_reason_SetupResult>true<", rejected);
            string sql = _b.SqlOutput;
            Assert.Contains("@Reason=Changed", sql);
            Assert.Contains("@CR_id=2", sql);
            Assert.Contains("@Reason=Fresh", sql);
            Assert.Contains("@Unverified_Cancel_Reason=Pending", sql);
            Assert.Contains("@EntityId=5", sql);
            // The verification binds each id as @ID0, @ID1 and so on; the assert finds the first.
            Assert.Contains("where ID = @ID0", sql);
            Assert.Contains("set VerifiedYN ='Y'", sql);
            // The rejection of id 3 binds it as @ID0 inside an IN list.
            Assert.Contains("where ID IN (@ID0)", sql);
        }

        // A rejection of several ids binds each id on its own: the list as one value matched no row.
        [Fact]
        public void ReasonSetup_Reject_SeveralIds_BindsEachId()
        {
            // Ids 3,4 are split and each is bound: @ID0=3 and @ID1=4, in an IN list of two
            // parameters.
            var (status, rejected) = Reason("Reject_Cancellation_reason_Setup", "<userId>chk</userId><CRId>3,4</CRId>");

            Assert.True(status == 200, rejected);
            Assert.Contains("Reject_Cancellation_reason_SetupResult>true<", rejected);
            string sql = _b.SqlOutput;
            Assert.Contains("where ID IN (@ID0,@ID1)", sql);
            Assert.Contains("@ID1=4", sql);
        }

        // Both saves write on the accessor of the transaction they begin and commit it (the reason check had dropped it,
        // so the writes ran outside it and nothing was committed).
        [Fact]
        public void ReasonSetup_Saves_CommitTheirWrites()
        {
            // Id 7 is not stored. The seeded row only gives the reason check a table to read.
            _b.Rows("Cancellation_Reason", "ID:int,DeletedYN", "1,N");
            string Queue(string reason) => "<mode>Cancellation</mode><strAddQueue xmlns:d=\"http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.ReasonSetup\"><d:ReasonSave>"
                + "<d:ActiveYN>Y</d:ActiveYN><d:CR_id>7</d:CR_id><d:Created_By>ops</d:Created_By><d:EntityId>5</d:EntityId><d:Unverified_Applicable>A</d:Unverified_Applicable>"
                + "<d:Unverified_Cancel_Reason>" + reason + "</d:Unverified_Cancel_Reason><d:Updated_By>ops</d:Updated_By></d:ReasonSave></strAddQueue>";

            var (status, saved) = Reason("InsertUpdateReason", Queue("Kept reason"));
            var (_, unverified) = Reason("Unverified_InsertUpdateReason", Queue("Kept pending"));

            Assert.True(status == 200, saved);
            Assert.Contains("InsertUpdateReasonResult>true<", saved);
            Assert.Contains("Unverified_InsertUpdateReasonResult>true<", unverified);
            string sql = _b.SqlOutput;
            // The pattern requires the line holding the bound reason to be followed directly by
            // COMMIT TRANSACTION, so the write runs inside the transaction that the save commits.
            Assert.Matches(@"@Reason=Kept reason [^\n]*\nCOMMIT TRANSACTION", sql);
            Assert.Matches(@"@Unverified_Cancel_Reason=Kept pending [^\n]*\nCOMMIT TRANSACTION", sql);
        }

        /// <summary>
        /// Helper for the entity configuration service.
        /// </summary>
        private (int Status, string Body) EntityConfig(string operation, string body = "")
        {
            return Call("EntityConfigService", "IEntityConfig", operation, body);
        }

        // Entity settings' reads: DB_Get_Entity_Config_Data (the settings of an entity), DB_Check_Duplicate (whether the
        // entity holds the setting), DB_Get_Entity (SysAdm: every entity and 'All'), DB_Get_Entity_Config_Settings_Data
        // (the settings of a level).
        [Fact]
        public void EntityConfig_Reads()
        {
            // The settings read's columns are seeded under entity_master: Bank1 with Rounding at
            // value 2 under setting 9.
            _b.Rows("entity_master", "ENTITY_ID:int,ENTITY_NAME,setting_name,config_value,setting_id:int", "5,Bank1,Rounding,2,9");
            _b.Rows("Entity_Config", "Setting_Id:int,Entity_Id:int", "9,5");
            _b.Rows("Config_Settings", "Setting_Id:int,Setting_Name,Setting_Level", "9,Rounding,ENTITY");

            var (status, data) = EntityConfig("DB_Get_Entity_Config_Data", "<I_Entity_Id>5</I_Entity_Id><I_Criteria>Round</I_Criteria><CSV_MappedEntities></CSV_MappedEntities><EntityName>ops</EntityName>");
            // Entity 5 holds setting 9 (true); entity 6 does not (false).
            var (_, dup) = EntityConfig("DB_Check_Duplicate", "<I_Entity_Id>5</I_Entity_Id><I_Setting_Id>9</I_Setting_Id>");
            var (_, fresh) = EntityConfig("DB_Check_Duplicate", "<I_Entity_Id>6</I_Entity_Id><I_Setting_Id>9</I_Setting_Id>");
            // SYSADM in upper case gets every entity plus the 'All' row that UNION ALL adds with
            // id 0.
            var (_, entities) = EntityConfig("DB_Get_Entity", "<EntityName>SYSADM</EntityName><CSV_MappedEntities></CSV_MappedEntities>");
            var (_, settings) = EntityConfig("DB_Get_Entity_Config_Settings_Data", "<I_strSearch></I_strSearch><I_strLevel>ENTITY</I_strLevel>");

            Assert.True(status == 200, data);
            Assert.Contains("setting_name>Rounding<", data);
            Assert.Contains("DB_Check_DuplicateResult>true<", dup);
            Assert.Contains("DB_Check_DuplicateResult>false<", fresh);
            Assert.Contains("ENTITY_NAME>Bank1<", entities);
            Assert.Contains("Setting_Name>Rounding<", settings);
            string sql = _b.SqlOutput;
            // The entity id is bound as @Entity_ID inside an IN list.
            Assert.Contains("a.Entity_ID in (@Entity_ID )", sql);
            Assert.Contains("@Criteria=Round", sql);
            Assert.Contains("Union All Select 0,'All'", sql);
            Assert.Contains("@Level=ENTITY", sql);
        }

        // Entity settings' saves: a setting the entity holds is updated (audited old and new) whatever mode is asked, one
        // it lacks inserted; the delete takes the entity and setting lists pairwise.
        [Fact]
        public void EntityConfig_SaveAndDelete()
        {
            _b.Rows("entity_config", "entity_id:int,setting_id:int", "5,9");
            // Save always sends mode Insert. Entity 5 already holds setting 9, so its call updates
            // anyway; entity 6 does not, so its call inserts.
            string Save(int entity) => "<I_AppMode>Insert</I_AppMode><I_udtEntity_Config xmlns:d=\"http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.EntityConfig\">"
                + "<d:Entity_Config><d:Default_Value>Y</d:Default_Value><d:ENTITY_ID>" + entity + "</d:ENTITY_ID><d:Setting_Id>9</d:Setting_Id></d:Entity_Config></I_udtEntity_Config>"
                + "<UserID>ops</UserID><IP_Address>127.0.0.1</IP_Address>";

            var (status, updated) = EntityConfig("DB_InsertUpdate_Entity_Config", Save(5));
            // The update call's SQL is kept so that its absence of an insert can be checked.
            string updateSql = _b.SqlOutput;
            var (_, inserted) = EntityConfig("DB_InsertUpdate_Entity_Config", Save(6));
            // Entities 5,6 and settings 9,10 are paired by position, 5 with 9 and 6 with 10. The
            // asserts find the second pair bound as @EntityID=6 and @SettingID=10.
            var (_, deleted) = EntityConfig("DB_Delete_Entity_Config_Data", "<I_Entity_Id>5,6</I_Entity_Id><I_Setting_Id>9,10</I_Setting_Id><User_ID>ops</User_ID><IP_Address>127.0.0.1</IP_Address>");

            Assert.True(status == 200, updated);
            Assert.Contains("DB_InsertUpdate_Entity_ConfigResult>true<", updated);
            Assert.Contains("config_value=@Default_Value", updateSql);
            Assert.DoesNotContain("Insert InTo", updateSql);
            Assert.Contains("DB_InsertUpdate_Entity_ConfigResult>true<", inserted);
            Assert.Contains("DB_Delete_Entity_Config_DataResult>true<", deleted);
            string sql = _b.SqlOutput;
            Assert.Contains("Insert InTo PelroRioCommon..Entity_Config", sql);
            Assert.Contains("@EntityID=6", sql);
            Assert.Contains("@SettingID=10", sql);
        }

        /// <summary>
        /// Helper for the source system service, which the insert test above calls directly.
        /// </summary>
        private (int Status, string Body) SourceSystems(string operation, string body = "")
        {
            return Call("SourceSystemService", "ISourceSystemService", operation, body);
        }

        // Source system reads: Get_Source_System_Table (the entity's systems; the stand-in answers the rows of the first
        // table named, the user-mapping sub-query's), Get_SSMID (the last id), Get_UserMapping_Details (the entity's
        // application users, mapped or not; with AllUnmapped, all of them unticked).
        [Fact]
        public void SourceSystem_Reads()
        {
            _b.Rows("Source_System_User_Mapping", "SSM_ID:int,SSM_Code,SSM_Name", "1,MX,Murex");
            // The last id stored is 7, which Get_SSMID answers.
            _b.Rows("source_system_master", "SSM_Id:int", "7");
            // app1 (entity 5, ticked) and app2 (entity 6, unticked) are both Application users.
            // Entity 5 without AllUnmapped keeps App One; entity 6 with AllUnmapped keeps App Two.
            _b.Rows("Users", "U_ID,Name,role,Users_Entity_ID,CheckboxValue", "app1,App One,Application,5,true", "app2,App Two,Application,6,false");

            var (status, table) = SourceSystems("Get_Source_System_Table", "<EntityID>5</EntityID>");
            var (_, id) = SourceSystems("Get_SSMID");
            var (_, users) = SourceSystems("Get_UserMapping_Details", "<EntityID>5</EntityID><ID>0</ID><USer_ID></USer_ID><AllUnmapped>false</AllUnmapped>");
            var (_, unmapped) = SourceSystems("Get_UserMapping_Details", "<EntityID>6</EntityID><ID>0</ID><USer_ID></USer_ID><AllUnmapped>true</AllUnmapped>");

            Assert.True(status == 200, table);
            Assert.Contains("SSM_Code>MX<", table);
            Assert.Contains(">7<", id);
            Assert.Contains(">App One<", users);
            Assert.DoesNotContain("App Two", users);
            Assert.Contains(">App Two<", unmapped);
            Assert.DoesNotContain("App One", unmapped);
            string sql = _b.SqlOutput;
            Assert.Contains("source_system_master SSM where SSM.SSM_Entity_ID = @EntityID", sql);
            // Mapped and unmapped users are joined by a union.
            Assert.Contains("union", sql);
        }

        // Source system changes of a list of ids for an entity: the delete, the deleted mark, the verification and the
        // rejection (each its own column set); Save_UserMapping with all unmapped drops the system's user mappings.
        [Fact]
        public void SourceSystem_MarksAndDeletes()
        {
            // Shared by the three mark calls: the user, the flag value Y and entity 5. Only the
            // column each call sets differs.
            const string Ids = "<user>ops</user><YN>Y</YN><entityID>5</entityID>";
            // One user mapping, id 3 of entity 5, sent with UnmappedAllUsers true.
            const string Map = "<oSave_UsersMapping_Details xmlns:d=\"http://schemas.datacontract.org/2004/07/PelroRio.Service.DataContract.Source_System_Master\">"
                + "<d:Save_UsersMapping_Details><d:EntityID>5</d:EntityID><d:ID>3</d:ID></d:Save_UsersMapping_Details></oSave_UsersMapping_Details><UnmappedAllUsers>true</UnmappedAllUsers>";

            var (status, deleted) = SourceSystems("Delete_SourceSystem", "<DeleteIDs>3</DeleteIDs>");
            var (_, marked) = SourceSystems("delete_YN", "<ID>3</ID>" + Ids);
            var (_, verified) = SourceSystems("Verify_YN", "<IDs>3</IDs>" + Ids);
            var (_, rejected) = SourceSystems("Rejected_YN", "<IDs>3</IDs>" + Ids);
            var (_, unmapped) = SourceSystems("Save_UserMapping", Map);

            Assert.True(status == 200, deleted);
            // Each reply is checked for a true result whatever its element name, since every name
            // ends in Result.
            foreach (string answer in new[] { deleted, marked, verified, rejected, unmapped }) Assert.Contains("Result>true<", answer);
            string sql = _b.SqlOutput;
            Assert.Contains("SSM_Id in (@SID)", sql);
            Assert.Contains("set Deleted_YN =@YN", sql);
            Assert.Contains("set Verified_YN =@YN", sql);
            Assert.Contains("set rejected_YN =@YN", sql);
            // The mark calls bind the id, the user and the flag in that order.
            Assert.Contains("@SID=3 @User=ops @YN=Y", sql);
            Assert.Contains("delete from Source_System_User_Mapping where ID = @ID and Entity_ID = @EntityID", sql);
        }

        /// <summary>
        /// Helper for the down-stream set-up service.
        /// </summary>
        private (int Status, string Body) DownStream(string operation, string body = "")
        {
            return Call("FX_DownStreamSetUp", "IFX_DownStreamSetUp", operation, body);
        }

        // Down-stream reads and times: Fill_CurrencyPair_GridData (the entity's scheme rows), Fill_CurrencyPair (standard FX
        // crosses with the 'ANY' rows), fill_TimeInterval (the entity's times), Save_TimeInterval, Delete_In_TimeInterval,
        // Save_Specified_Time.
        [Fact]
        public void DownStream_ReadsAndTimes()
        {
            // Entity 5 has EURUSD and entity 6 has USDJPY, so the grid for 5 drops USDJPY.
            _b.Rows("FX_Counterparty_Pair_Scheme", "FCS_ID:bigint,FCS_Ccypair_Code,FCS_Entity_ID:bigint", "4,EURUSD,5", "6,USDJPY,6");
            // The time read for entity 5 must keep the row with FCS_ID 5 (10:00 AM) and drop the
            // one with 6.
            _b.Rows("FX_CPS_Time_Interval", "FCS_ID:bigint,FCS_Time_AMPM", "5,10:00 AM", "6,11:00 AM");
            _b.Rows("Crossdef", "Code,TypeAsset,Assetorder,Activationflag:int", "EURUSD,FX,Standard,1");

            var (status, grid) = DownStream("Fill_CurrencyPair_GridData", "<EntityID>5</EntityID>");
            // A risk member and a base currency are sent. The asserts only check the EURUSD cross
            // and the 'ANY - ANY' row that the query adds.
            var (_, pairs) = DownStream("Fill_CurrencyPair", "<RiskMember>RB1</RiskMember><BankBaseCurrency>USD</BankBaseCurrency>");
            var (_, times) = DownStream("fill_TimeInterval", "<EntityID>5</EntityID>");
            var (_, saved) = DownStream("Save_TimeInterval", "<Time_Interval>09:00 AM</Time_Interval><EntityID>5</EntityID>");
            var (_, deleted) = DownStream("Delete_In_TimeInterval", "<Time_Interval>10:00 AM</Time_Interval>");
            var (_, specified) = DownStream("Save_Specified_Time", "<SpecifiedTime>17:00</SpecifiedTime>");

            Assert.True(status == 200, grid);
            Assert.Contains("FCS_Ccypair_Code>EURUSD<", grid);
            Assert.DoesNotContain("USDJPY", grid);
            Assert.Contains("Code>EURUSD<", pairs);
            Assert.Contains("FCS_Time_AMPM>10:00 AM<", times);
            Assert.DoesNotContain("11:00", times);
            Assert.Contains("Save_TimeIntervalResult>true<", saved);
            Assert.Contains("Delete_In_TimeIntervalResult>true<", deleted);
            Assert.Contains("Save_Specified_TimeResult>true<", specified);
            string sql = _b.SqlOutput;
            Assert.Contains("Select 'ANY - ANY' as Code", sql);
            // The save binds the entity and then the time.
            Assert.Contains("@EntityID=5 @Time_Based=09:00 AM", sql);
            Assert.Contains("where FCS_Time_AMPM=@Time_Interval", sql);
            Assert.Contains("set  FCS_Specified_Time=@SpecifiedTime", sql);
        }

        // Rate sets: the active rows (DB_GetRateSet_Records, GetRateSetInfo), the insert (the next id, audited), the rename
        // and the deactivation by id (each audited), and RemoveRateSetInfo's delete by id.
        [Fact]
        public void Rateset_RecordsAndSaves()
        {
            _b.Rows("COLUMNPROPERTY", "IsIdentity:int", "0");
            // Both rows carry MAXVAL 1. The next id is 1 + 1 = 2, which the insert binds as
            // @intRateset_Id.
            _b.Rows("RATESET_MASTER", "RateSet_Id:int,RateSet_Name,ActiveYN,MAXVAL:int", "1,Retail,Y,1", "2,Gone,N,1");
            // Set sends the name Private with the given id: 0 for the insert, 1 for the rename and
            // the deactivation.
            string Set(int id) => "<I_RateSet xmlns:d=\"http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.EntityMaster\"><d:_RS_Id>" + id + "</d:_RS_Id>"
                + "<d:_rsCreatedAt>2026-12-15</d:_rsCreatedAt><d:_rsCreatedBy>ops</d:_rsCreatedBy><d:_rsName>Private</d:_rsName></I_RateSet><ip_address>127.0.0.1</ip_address>";

            var (status, records) = Call("Pelrorio_Rateset", "IPelrorio_Rateset", "DB_GetRateSet_Records", "");
            var (_, info) = Call("Pelrorio_Rateset", "IPelrorio_Rateset", "GetRateSetInfo", "");
            var (_, inserted) = Call("Pelrorio_Rateset", "IPelrorio_Rateset", "Insert_RateSet_Data", Set(0));
            var (_, updated) = Call("Pelrorio_Rateset", "IPelrorio_Rateset", "Update_RateSet_Data", Set(1));
            var (_, deleted) = Call("Pelrorio_Rateset", "IPelrorio_Rateset", "Delete_RateSet_Data", Set(1));
            // RemoveRateSetInfo binds its id as @RateSetID.
            var (_, removed) = Call("Pelrorio_Rateset", "IPelrorio_Rateset", "RemoveRateSetInfo", "<RateSetID>2</RateSetID>");

            Assert.True(status == 200, records);
            Assert.Contains("RateSet_Name>Retail<", records);
            Assert.DoesNotContain("Gone", records);
            Assert.Contains("RateSet_Name>Retail<", info);
            Assert.Contains("Insert_RateSet_DataResult>true<", inserted);
            Assert.Contains("Update_RateSet_DataResult>true<", updated);
            Assert.Contains("Delete_RateSet_DataResult>true<", deleted);
            Assert.Contains("RemoveRateSetInfoResult>true<", removed);
            string sql = _b.SqlOutput;
            Assert.Contains("@intRateset_Id=2", sql);
            Assert.Contains("@Name=Private", sql);
            Assert.Contains("RateSet_Name = @Name", sql);
            Assert.Contains("ACTIVEYN = 'N'", sql);
            Assert.Contains("Rateset_Master_Log", sql);
            Assert.Contains("where RateSet_Id =@RateSetID", sql);
        }

        /// <summary>
        /// Helper for the template master service.
        /// </summary>
        private (int Status, string Body) Template(string operation, string body = "")
        {
            return Call("PelroRio_Template_Master_New", "ITemplate_Master_New", operation, body);
        }

        // Template master reads: DB_Get_Common_Data (market types as asset classes), GetTemplateMasterData (by code and name
        // when both are given), DB_Get_Template_Code (of an id), DB_Check_Note_Master_Data (the notes of a template).
        [Fact]
        public void TemplateMaster_Reads()
        {
            _b.Rows("Common_Data", "Data_Type,Template_Asset_Class", "Market_Type,FX");
            // Both templates would come back without filters. Code FXO with name FX Option keeps
            // the first alone.
            _b.Rows("TEMPLATE_MASTER", "Code,Name,Template_Id,Template_Code,Template_Name", "FXO,FX Option,1,FXO,FX Option", "EQO,Eq Option,2,EQO,Eq Option");
            _b.Rows("Note_Master", "Template_Id", "1", "3");
            const string Strings = "<TempString xmlns:d=\"http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.EntityMaster\"><d:ShowAssetClassInTemplateMaster>NO</d:ShowAssetClassInTemplateMaster></TempString>";

            var (status, classes) = Template("DB_Get_Common_Data");
            var (_, templates) = Template("GetTemplateMasterData", "<I_strSearch></I_strSearch>" + Strings + "<I_strCode>FXO</I_strCode><I_strName>FX Option</I_strName>");
            // Template 2's code is EQO.
            var (_, code) = Template("DB_Get_Template_Code", "<I_Template_Id>2</I_Template_Id>");
            // The notes of template 1 keep that template's row and drop the one of template 3.
            var (_, notes) = Template("DB_Check_Note_Master_Data", "<I_Template_Id>1</I_Template_Id>");

            Assert.True(status == 200, classes);
            Assert.Contains(">FX<", classes);
            Assert.Contains(">FX Option<", templates);
            Assert.DoesNotContain("Eq Option", templates);
            Assert.Contains("DB_Get_Template_CodeResult>EQO<", code);
            Assert.Contains("Template_Id>1<", notes);
            Assert.DoesNotContain(">3<", notes);
        }

        // Counterparties: an entity's rows; a new code is inserted (Saved) unless a code or name of the entity stands (Exist);
        // an edit of none standing answers NotExist.
        [Fact]
        public void CounterParty_ReadAndSave()
        {
// COLUMNPROPERTY answers 0, so the insert's key counts as no identity.
_b.Rows("COLUMNPROPERTY", "IsIdentity:int", "0");
            // Save sends one counterparty of entity 5, named 'Bank ' plus its code, with the flag
            // IUorD.
            string Save(string code, string mode) => "<CM_Entity_ID>5</CM_Entity_ID><CM_Code>" + code + "</CM_Code><CM_Name>Bank " + code + "</CM_Name><CM_Behaviour>B</CM_Behaviour>"
                + "<CM_Active_YN>Y</CM_Active_YN><Misc1></Misc1><IUorD>" + mode + "</IUorD><strUserName>ops</strUserName>";

            // The first two calls meet an empty Counterparty_Master. The insert of CP2 finds no
            // code or name and answers Saved; the edit of CP2 finds none and answers NotExist.
            var (status, saved) = Call("CounterPartySetup", "ICounterPartySetup", "DB_GetInsertUpdateCounterParty", Save("CP2", "I"));
            var (_, missing) = Call("CounterPartySetup", "ICounterPartySetup", "DB_GetInsertUpdateCounterParty", Save("CP2", "E"));
            // The master rows are seeded only now, after those two calls, so the later insert of
            // CP1 meets entity 5's stored code and answers Exist.
            _b.Rows("Counterparty_Master", "CM_ID:bigint,CM_Code,CM_Name,CM_Entity_ID", "1,CP1,Bank CP1,5", "2,CP9,Bank CP9,6");
            var (_, stored) = Call("CounterPartySetup", "ICounterPartySetup", "DB_GetInsertUpdateCounterParty", Save("CP1", "I"));
            // Counterparties of entity 5 keep CP1; CP9 belongs to entity 6.
            var (_, rows) = Call("CounterPartySetup", "ICounterPartySetup", "DB_Get_CounterParty_By_EntityId", "<strEntityId>5</strEntityId>");

            Assert.True(status == 200, saved);
            Assert.Contains("DB_GetInsertUpdateCounterPartyResult>Saved<", saved);
            Assert.Contains("DB_GetInsertUpdateCounterPartyResult>NotExist<", missing);
            Assert.Contains("DB_GetInsertUpdateCounterPartyResult>Exist<", stored);
            Assert.Contains("CM_Code>CP1<", rows);
            Assert.DoesNotContain("CP9", rows);
            Assert.Contains("@CM_Code=CP2 @CM_Name=Bank CP2", _b.SqlOutput);
        }

        // A counterparty's edit updates the row of its code; a flag other than insert or edit changes nothing and answers NotSaved.
        [Fact]
        public void CounterParty_EditByCode_OtherFlagNotSaved()
        {
            _b.Rows("Counterparty_Master", "CM_ID:bigint,CM_Code,CM_Name,CM_Entity_ID", "1,CP1,Bank CP1,5");
            // Save edits CP1 of entity 5 to inactive, with only the flag varying.
            string Save(string mode) => "<CM_Entity_ID>5</CM_Entity_ID><CM_Code>CP1</CM_Code><CM_Name>Bank CP1</CM_Name><CM_Behaviour>B</CM_Behaviour>"
                + "<CM_Active_YN>N</CM_Active_YN><Misc1></Misc1><IUorD>" + mode + "</IUorD><strUserName>ops</strUserName>";

            var (status, edited) = Call("CounterPartySetup", "ICounterPartySetup", "DB_GetInsertUpdateCounterParty", Save("E"));
            // D is neither insert nor edit, so it answers NotSaved.
            var (_, deleted) = Call("CounterPartySetup", "ICounterPartySetup", "DB_GetInsertUpdateCounterParty", Save("D"));

            Assert.True(status == 200, edited);
            Assert.Contains("DB_GetInsertUpdateCounterPartyResult>Saved<", edited);
            Assert.Contains("WHERE CM_Code = @CM_Code", _b.SqlOutput);
            Assert.Contains("DB_GetInsertUpdateCounterPartyResult>NotSaved<", deleted);
        }

        // Event master: the events of a code search and the existence check of a field's upper-cased value.
        [Fact]
        public void EventMaster_ReadAndExistence()
        {
            _b.Rows("Event_Master", "EVENT_id:int,Event_Code,Event_Name", "1,BK,Booked");

            var (status, events) = Call("PelroRio_EventMaster", "IPelroRio_EventMaster", "GetEventMasterData", "<I_strSearch>BK</I_strSearch>");
            // The value bk, in lower case, still matches the stored BK because it is upper-cased
            // before the check. xx finds nothing.
            var (_, held) = Call("PelroRio_EventMaster", "IPelroRio_EventMaster", "DB_IsValueExist", "<I_strFieldName>Event_Code</I_strFieldName><I_strFieldValue>bk</I_strFieldValue><I_strWhereCond></I_strWhereCond><I_EntityId>0</I_EntityId><IsMultiEntityEnabled>false</IsMultiEntityEnabled>");
            var (_, other) = Call("PelroRio_EventMaster", "IPelroRio_EventMaster", "DB_IsValueExist", "<I_strFieldName>Event_Code</I_strFieldName><I_strFieldValue>xx</I_strFieldValue><I_strWhereCond></I_strWhereCond><I_EntityId>0</I_EntityId><IsMultiEntityEnabled>false</IsMultiEntityEnabled>");

            Assert.True(status == 200, events);
            Assert.Contains(">Booked<", events);
            Assert.Contains("DB_IsValueExistResult>true<", held);
            Assert.Contains("DB_IsValueExistResult>false<", other);
            string sql = _b.SqlOutput;
            // The search text BK is written into a LIKE pattern with % on both sides.
            Assert.Contains("Like '%BK%'", sql);
        }

        // The business date's log count (COUNT(FTD_ID) of the entity's rows) and the next local roll-over date's update.
        [Fact]
        public void BusinessDate_LogCountAndNextRollover()
        {
            // Entity 5 has two trade date rows and entity 6 one, so the count for 5 is 2.
            _b.Rows("PELRORIO_TRADE_DATE", "FTD_ID:int,FTD_Entity_ID", "1,5", "2,5", "3,6");

            var (status, count) = Call("BusinessDate", "IBusinessDate", "GetBusinessDateLogCount", "<Entity_ID>5</Entity_ID>");
            var (_, updated) = Call("BusinessDate", "IBusinessDate", "UpdateNextLocalRolloverDate", "<Entity_ID>5</Entity_ID><NextLocalRollOverDate>16-Dec-2026</NextLocalRollOverDate>");

            Assert.True(status == 200, count);
            Assert.Contains("GetBusinessDateLogCountResult>2<", count);
            Assert.Contains("UpdateNextLocalRolloverDateResult>true<", updated);
            // The entity and the date are bound in that order.
            Assert.Contains("@EntityID=5 @NextLocalRollOverDate=16-Dec-2026", _b.SqlOutput);
        }

        // Quote validity timers: the insert, the update and the delete of an entity's deal type and channel.
        [Fact]
        public void QuoteValidityTimer_InsertUpdateDelete()
        {
            // One record serves all three calls. Creator and updater differ, so the update's
            // binding of the updater can be told apart.
            const string Qvt = "<QVT xmlns:d=\"http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.QuoteValidityTimer\"><d:Channel>WEB</d:Channel><d:CreatedBy>ops</d:CreatedBy>"
                + "<d:DealType>SPOT</d:DealType><d:EntityID>5</d:EntityID><d:RFQ_Time>30</d:RFQ_Time><d:SpotRate_ValidityTime>10</d:SpotRate_ValidityTime>"
                + "<d:SwapPoints_ValidityTime>20</d:SwapPoints_ValidityTime><d:UpdatedBy>bob</d:UpdatedBy></QVT>";

            var (status, inserted) = Call("QuoteValidityTimer", "IFXQuoteValidityTimer", "InsertQuotValidityTimerData", Qvt);
            var (_, updated) = Call("QuoteValidityTimer", "IFXQuoteValidityTimer", "UpdateQuotValidityTimerData", Qvt);
            var (_, deleted) = Call("QuoteValidityTimer", "IFXQuoteValidityTimer", "DeleteQuoteValidityTime", Qvt);

            Assert.True(status == 200, inserted);
            Assert.Contains("InsertQuotValidityTimerDataResult>true<", inserted);
            Assert.Contains("UpdateQuotValidityTimerDataResult>true<", updated);
            Assert.Contains("DeleteQuoteValidityTimeResult>true<", deleted);
            string sql = _b.SqlOutput;
            // The insert binds seven values in this order, each matching the record: entity 5,
            // SPOT, 10, 20, WEB, the creator and 30.
            Assert.Contains("@EntityID=5 @Dealtype=SPOT @SpotRate_ValidityTime=10 @SwapPoints_ValidityTime=20 @Channel=WEB @Createdby=ops @RFQ_Time=30", sql);
            Assert.Contains("@UpdatedBy=bob", sql);
            Assert.Contains("Quote_Validity_Time_By_DealType", sql);
        }

        // Credit officers: the update of the first officer given (by its code), the code check (a stored code counts),
        // and an entity's compliance exceptions.
        [Fact]
        public void CreditOfficer_UpdateCheckAndExceptions()
        {
            _b.Rows("Credit_Officer", "officer_Code", "CO1");
            // The compliance exceptions of entity 5 keep TX1; TX2 is entity 6's.
            _b.Rows("Compliance_Exception_View", "ID:bigint,TransactionId,Entity_Id", "1,TX1,5", "2,TX2,6");
            // One officer, CO1, with new name and mail fields. The update keys on its code.
            string officer = "<strAddQueue xmlns:d=\"http://schemas.datacontract.org/2004/07/PelroRio.DataContract.CreditOfficer\"><d:CreditOfficerDetail>"
                + "<d:EmailId>ann@bank.test</d:EmailId><d:Eng_Name>Ann Lee</d:Eng_Name><d:OfficerCode>CO1</d:OfficerCode><d:UpdatedBy>ops</d:UpdatedBy></d:CreditOfficerDetail></strAddQueue>";

            var (status, updated) = Call("CreditOfficer", "ICreditOfficer", "UpdateCreditOfficer", officer);
            // CO1 is stored (true); CO7 is not (false).
            var (_, stored) = Call("CreditOfficer", "ICreditOfficer", "CheckOfficerCode", "<ofcrid>CO1</ofcrid>");
            var (_, fresh) = Call("CreditOfficer", "ICreditOfficer", "CheckOfficerCode", "<ofcrid>CO7</ofcrid>");
            var (_, exceptions) = Call("CreditOfficer", "ICreditOfficer", "GetComplianceException", "<EntityID>5</EntityID>");

            Assert.True(status == 200, updated);
            Assert.Contains("UpdateCreditOfficerResult>true<", updated);
            Assert.Contains("CheckOfficerCodeResult>true<", stored);
            Assert.Contains("CheckOfficerCodeResult>false<", fresh);
            Assert.Contains("TransactionId>TX1<", exceptions);
            Assert.DoesNotContain("TX2", exceptions);
            string sql = _b.SqlOutput;
            Assert.Contains("where officer_code = @OfficerCode", sql);
            Assert.Contains("@EmailId=ann@bank.test @OfficerCode=CO1", sql);
        }

        // The FX cash pricer's fields: an id not stored is inserted, a stored one updated; the delete by id.
        [Fact]
        public void FxCashPricer_SaveAndDelete()
        {
            // Id 1 is stored and id 9 is not, so the same operation inserts for 9 and updates for
            // 1.
            _b.Rows("FXCASHPricerMetaDATA", "ID:int,FieldName", "1,Spot");
            // Field sends the name Swap in mode M for entity 5, with only the id varying.
            string Field(string id) => "<FxCashPricerContracts xmlns:d=\"http://schemas.datacontract.org/2004/07/PelroRio.Service.FxCashPricer\"><d:EntityID>5</d:EntityID>"
                + "<d:FieldName>Swap</d:FieldName><d:ID>" + id + "</d:ID><d:Mode>M</d:Mode></FxCashPricerContracts>";

            var (status, inserted) = Call("FxCashPricer", "IFxCashPricer", "Insert_UpdateFXCashPricer", Field("9"));
            // The insert call's SQL is kept so that the update and delete can be read after it.
            string insertSql = _b.SqlOutput;
            var (_, updated) = Call("FxCashPricer", "IFxCashPricer", "Insert_UpdateFXCashPricer", Field("1"));
            var (_, deleted) = Call("FxCashPricer", "IFxCashPricer", "DeleteFXCashPricerDetail", "<ID>1</ID>");

            Assert.True(status == 200, inserted);
            Assert.Contains("Insert_UpdateFXCashPricerResult>true<", inserted);
            Assert.Contains("insert into PelroRioDCD..FXCASHPricerMetaDATA", insertSql);
            Assert.Contains("Insert_UpdateFXCashPricerResult>true<", updated);
            Assert.Contains("DeleteFXCashPricerDetailResult>true<", deleted);
            string sql = _b.SqlOutput.Substring(insertSql.Length);
            Assert.Contains("update PelroRioDCD..FXCASHPricerMetaDATA", sql);
            Assert.Contains("@FieldName=Swap", sql);
            Assert.Contains("Delete from PelroRioDCD..FXCASHPricerMetaDATA", sql);
        }

        // Purpose code reads and delete: Get_LimitPurpose (Common_Data's limit purposes), Get_PurposeCodeData (every code),
        // Get_TakeupTemplate, and the delete of a list of ids, each bound as a parameter of its own.
        [Fact]
        public void PurposeCode_ReadsAndDelete()
        {
            _b.Rows("Common_data", "Data_Type,Data_Value", "Limit_purpose,TRADE");
            _b.Rows("Purpose_code", "Purpose_Code:bigint,Limit_Purpose,Description", "101,TRADE,Trade payments");
            _b.Rows("Scheme_Codes", "Template_Name", "FX Takeup");

            var (status, purposes) = Call("FX_PurposeCode_Setup", "IFX_PurposeCode_Setup", "Get_LimitPurpose", "");
            var (_, codes) = Call("FX_PurposeCode_Setup", "IFX_PurposeCode_Setup", "Get_PurposeCodeData", "");
            var (_, templates) = Call("FX_PurposeCode_Setup", "IFX_PurposeCode_Setup", "Get_TakeupTemplate", "");
            // The list '4',7 mixes a quoted id and a plain one. Both are bound bare, @ID0=4 and
            // @ID1=7, in an IN list of two parameters.
            var (_, deleted) = Call("FX_PurposeCode_Setup", "IFX_PurposeCode_Setup", "Delete_PurposeCodeDetails", "<oDeletelist>'4',7</oDeletelist>");

            Assert.True(status == 200, purposes);
            Assert.Contains("Data_Value>TRADE<", purposes);
            Assert.Contains(">Trade payments<", codes);
            Assert.Contains("Template_Name>FX Takeup<", templates);
            Assert.Contains("Delete_PurposeCodeDetailsResult>true<", deleted);
            string sql = _b.SqlOutput;
            Assert.Contains("Where Purpose_Code_ID in (@ID0,@ID1)", sql);
            Assert.Contains("@ID0=4 @ID1=7", sql);
        }

        // Customer id formats' reads: DB_Get_Customer_Id_Format_Data (the document types of the entities given) and
        // DB_Get_Doc_Code (the document codes of the mapped entities).
        [Fact]
        public void CustomerIdFormat_Reads()
        {
            _b.Rows("Identity_Document_Types", "Id_Doc_Type,Entity_Id,Doc_Code", "PASS,5,P01");

            var (status, formats) = Call("PelrorioEntityCustomerId", "IPelrorioEntityCustomerId", "DB_Get_Customer_Id_Format_Data", "<I_Entity_Id>5</I_Entity_Id>");
            // The mapped entity list is bound as one string.
            var (_, codes) = Call("PelrorioEntityCustomerId", "IPelrorioEntityCustomerId", "DB_Get_Doc_Code", "<CSV_MappedEntities>5,6</CSV_MappedEntities>");

            Assert.True(status == 200, formats);
            Assert.Contains(">PASS<", formats);
            Assert.Contains(">P01<", codes);
            string sql = _b.SqlOutput;
            Assert.Contains("@I_Entity_Id=5", sql);
            Assert.Contains("@CSV_MappedEntities=5,6", sql);
        }

        // Entity value days: the entities (SysAdm: all) and the VD members of an entity.
        [Fact]
        public void EntityValueDay_Reads()
        {
            // Entity 5 has T+2 as a VD member and XX as an OT member; entity 6 has T+1. The value
            // days of 5 keep T+2 alone.
            _b.Rows("Entity_Master", "Entity_Id:bigint,Entity_Name,Member_Id,Member_Type", "5,Bank1,T+2,VD", "5,Bank1,XX,OT", "6,Bank2,T+1,VD");

            // SYSADM in upper case with an empty mapped list asks for every entity.
            var (status, entities) = Call("FXEntityValueDay", "IPelroRio_Entity_ValDay", "DB_Get_Entity_Data", "<Entityname>SYSADM</Entityname><CSV_MappedEntities></CSV_MappedEntities>");
            var (_, days) = Call("FXEntityValueDay", "IPelroRio_Entity_ValDay", "DB_Get_Value_Days_Data", "<I_Entity_Id>5</I_Entity_Id>");

            Assert.True(status == 200, entities);
            Assert.Contains(">Bank1<", entities);
            Assert.Contains(">T+2<", days);
            Assert.DoesNotContain("XX", days);
            Assert.DoesNotContain("T+1", days);
        }

        // An entity's customer types with their member map rows.
        [Fact]
        public void CustomerType_Data_OfTheEntity()
        {
            _b.Rows("Customer_Types", "Customer_Type,Customer_Type_Id:bigint,Entity_Id:bigint,Type_Description", "RETAIL,1,5,Retail clients");

            var (status, types) = Call("PelroRioEntityCustomerType", "IPelroRioEntityCustomerType", "DB_Get_Customer_Type_Data", "<I_Entity_Id>5</I_Entity_Id><strEntityName>ops</strEntityName>");

            Assert.True(status == 200, types);
            Assert.Contains(">Retail clients<", types);
            // The read joins the member map on type CT and binds the entity inside an IN list.
            Assert.Contains("em.member_type='CT' and ct.entity_id in (@I_Entity_Id)", _b.SqlOutput);
        }

        // Super entity reads: DB_Get_SuperEntityLoginMap_Data (the SELA links of the entity and login searched),
        // DB_Get_SuperLogin_Data (the super logins), DB_Get_SuperEntity_All (the active verified entities).
        [Fact]
        public void SuperEntity_Reads()
        {
            // sup1 links to Bank7 as SELA, and Bank7 is active and verified. ops links to Bank8 as
            // L, and Bank8 is inactive. Both the link search and the all-entity list keep the
            // first only.
            _b.Rows("entity_master", "L_ID,entity_id:bigint,entity_name,member_type,activeyn,verifyyn", "sup1,7,Bank7,SELA,Y,Y", "ops,8,Bank8,L,N,Y");
            _b.Rows("Login", "L_ID", "sup1");

            // Entity 7 and the search text sup are bound in that order.
            var (status, links) = Call("Pelrorio_SuperEntityLoginMapping", "IPelrorio_SuperEntityLoginMapping", "DB_Get_SuperEntityLoginMap_Data", "<I_Entity_Id>7</I_Entity_Id><I_strSearch>sup</I_strSearch>");
            var (_, logins) = Call("Pelrorio_SuperEntityLoginMapping", "IPelrorio_SuperEntityLoginMapping", "DB_Get_SuperLogin_Data", "");
            var (_, entities) = Call("Pelrorio_SuperEntityLoginMapping", "IPelrorio_SuperEntityLoginMapping", "DB_Get_SuperEntity_All", "");

            Assert.True(status == 200, links);
            Assert.Contains("L_ID>sup1<", links);
            Assert.DoesNotContain("ops", links);
            Assert.Contains("And a.entity_Id in (@I_Entity_Id)", _b.SqlOutput);
            Assert.Contains("@I_Entity_Id=7 @I_strSearch=sup", _b.SqlOutput);
            Assert.Contains("L_ID>sup1<", logins);
            Assert.Contains("entity_name>Bank7<", entities);
            Assert.DoesNotContain("Bank8", entities);
        }

        // Language map reads: DB_Get_EntityLanguageMap_Data (another user: the languages of the entity given among the
        // user's entities) and DB_Get_Language_Data (every language).
        [Fact]
        public void LanguageMap_Reads()
        {
            // Bank7 has English and Bank8 French, so entity 7 keeps English.
            _b.Rows("entity_master", "entity_name,language_name,entity_id,language_id,created_by", "Bank7,English,7,1,ops", "Bank8,French,8,2,ops");
            _b.Rows("Language_Master", "Language_Name,Language_Id", "German,3");

            var (status, map) = Call("PelroRio_EntityLanguageMapping", "IPelroRio_EntityLanguageMapping", "DB_Get_EntityLanguageMap_Data",
                "<EntityName>Bank7</EntityName><I_Language></I_Language><UserID>ops</UserID><flagActive>true</flagActive><I_Entity_Id>7</I_Entity_Id><I_Language_Id>0</I_Language_Id>");
            var (_, languages) = Call("PelroRio_EntityLanguageMapping", "IPelroRio_EntityLanguageMapping", "DB_Get_Language_Data", "");

            Assert.True(status == 200, map);
            Assert.Contains("language_name>English<", map);
            Assert.DoesNotContain("French", map);
            // The user's entities are read from entity_member_map by member_id.
            Assert.Contains("entity_member_map where member_id=@UserID", _b.SqlOutput);
            Assert.Contains("Language_Name>German<", languages);
        }

        // Login map reads: Get_EntityLoginMap_Data (the logins of the mapped entities, backward compatible),
        // Get_Login_Data (non-admin logins, of the mapped entities where the master is not admin-based), Get_Entity_All.
        [Fact]
        public void LoginMap_Reads()
        {
            // strNonAdmBasedEntityMaster YES is sent with both map reads.
            const string Adm = "<AdmBasedEntityMaster xmlns:d=\"http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.LoginMappingContract\"><d:strNonAdmBasedEntityMaster>YES</d:strNonAdmBasedEntityMaster></AdmBasedEntityMaster>";
            // trader1 is an L member of Bank5 and Bank5VD is a VD member. The map keeps the login
            // only.
            _b.Rows("entity_master", "l_id,entity_name,ENTITY_ID:bigint,member_type", "trader1,Bank5,5,L", "Bank5VD,Bank5,5,VD");
            _b.Rows("login", "l_id", "trader1");

            var (status, map) = Call("PelroRio_EntityLoginMapping", "IPelroRio_EntityLoginMapping", "Get_EntityLoginMap_Data",
                Adm + "<I_Entity_Id>0</I_Entity_Id><I_strSearch></I_strSearch><EntityName>ops</EntityName><CSV_MappedEntities>5,6</CSV_MappedEntities><strENTMAP_EnableBackwardCompatibility>Y</strENTMAP_EnableBackwardCompatibility>");
            // The map's SQL is kept so that its ParmsToList filter on the b alias can be checked
            // apart from the later reads.
            string mapSql = _b.SqlOutput;
            var (_, logins) = Call("PelroRio_EntityLoginMapping", "IPelroRio_EntityLoginMapping", "Get_Login_Data",
                Adm + "<EntityName>ops</EntityName><strENTMAP_EnableBackwardCompatibility>N</strENTMAP_EnableBackwardCompatibility><CSV_MappedEntities>5,6</CSV_MappedEntities>");
            var (_, all) = Call("PelroRio_EntityLoginMapping", "IPelroRio_EntityLoginMapping", "Get_Entity_All",
                "<EntityName>SysAdm</EntityName><strENTMAP_EnableBackwardCompatibility>Y</strENTMAP_EnableBackwardCompatibility><CSV_MappedEntities></CSV_MappedEntities>");

            Assert.True(status == 200, map);
            Assert.Contains("l_id>trader1<", map);
            Assert.DoesNotContain("Bank5VD", map);
            Assert.Contains("b.entity_id in (   SELECT Value FROM [dbo].[ParmsToList](@CSV_MappedEntities", mapSql);
            Assert.Contains("l_id>trader1<", logins);
            Assert.Contains("and login_entity_id in (   SELECT Value FROM [dbo].[ParmsToList](@CSV_MappedEntities", _b.SqlOutput);
            Assert.Contains("ENTITY_NAME>Bank5<", all);
            // The 'All' row is added with id 0 and the list is ordered by its second column.
            Assert.Contains("Union All Select 0,'All' Order by 2", _b.SqlOutput);
        }

        // Application access reads: Entity_Data (another user: the mapped entities), DB_Get_Entity_Application_Access_Data
        // (an entity's access rows), Registeration_Data (the application of an id).
        [Fact]
        public void ApplicationAccess_Reads()
        {
            _b.Rows("Entity_Master", "entity_id:bigint,entity_name", "5,Bank5");
            // Access rows of entity 5 keep Pricer; Blotter belongs to entity 6.
            _b.Rows("Entity_Application_Access", "eaa_entity_id,entity_name,eaa_id,eaa_app_id,app_name", "5,Bank5,1,APP1,Pricer", "6,Bank6,2,APP2,Blotter");
            _b.Rows("Registeration", "app_id,app_name", "APP1,Pricer", "APP2,Blotter");

            var (status, entities) = Call("EntityApplicationAccessService", "IEntityApplicationAccess", "Entity_Data", "<entityName>ops</entityName><mappedEntities>5</mappedEntities>");
            var (_, access) = Call("EntityApplicationAccessService", "IEntityApplicationAccess", "DB_Get_Entity_Application_Access_Data", "<I_Entity_Id>5</I_Entity_Id><I_strSearch></I_strSearch>");
            // The application of APP2 is Blotter alone.
            var (_, apps) = Call("EntityApplicationAccessService", "IEntityApplicationAccess", "Registeration_Data", "<appId>APP2</appId>");

            Assert.True(status == 200, entities);
            Assert.Contains("entity_name>Bank5<", entities);
            // The mapped entities are split by ParmsToList on commas.
            Assert.Contains("[dbo].[ParmsToList]( @mappedEntities,','))", _b.SqlOutput);
            Assert.Contains("app_name>Pricer<", access);
            Assert.DoesNotContain("Blotter", access);
            Assert.Contains("app_name>Blotter<", apps);
            Assert.DoesNotContain("Pricer", apps);
        }

        // Account definitions: an entity's account types (with their category columns where categories are enabled) and
        // the entity's active account categories.
        [Fact]
        public void AccountDefinition_Reads()
        {
            // NOSTRO belongs to entity 5 and VOSTRO to entity 6.
            _b.Rows("ACTypeDefinition", "entity_id:bigint,AC_Type_ID:bigint,AC_Type_Code", "5,1,NOSTRO", "6,2,VOSTRO");
            // Closed is inactive and drops out of the categories.
            _b.Rows("Product_Category_Master", "PCM_ID:bigint,PCM_Name,PCM_Active_YN,PCM_Entity_Id", "1,Retail,Y,5", "2,Closed,N,5");

            // With both category settings Y, the read joins the category master on AC_Category.
            var (status, types) = Call("FXEntityACDef", "IEntityACDef", "Get_Entity_Account_Data", "<lngEntityID>5</lngEntityID><strConfig_EnableACCategoryInACCDEF>Y</strConfig_EnableACCategoryInACCDEF><strConfig_SaveAccountCategoryCodeFromACCDEF>Y</strConfig_SaveAccountCategoryCodeFromACCDEF>");
            var (_, categories) = Call("FXEntityACDef", "IEntityACDef", "Get_AC_Category", "<lngEntityID>5</lngEntityID>");

            Assert.True(status == 200, types);
            Assert.Contains("AC_Type_Code>NOSTRO<", types);
            Assert.DoesNotContain("VOSTRO", types);
            Assert.Contains("ACD.AC_Category = PCM.PCM_Id", _b.SqlOutput);
            Assert.Contains("PCM_Name>Retail<", categories);
            Assert.DoesNotContain("Closed", categories);
        }

        // The products mapped to an entity.
        [Fact]
        public void ProductMaster_EntityProducts_OfTheEntity()
        {
            _b.Rows("Entity_Product_Mapping", "Entity_Name,Product_Name,Active_YN,EPM_ProductId:int,EPM_ID:int,EPM_EntityId", "Bank5,FX Spot,Y,4,1,5", "Bank6,FX Swap,Y,5,2,6");

            // Entity 5 maps FX Spot; FX Swap belongs to entity 6.
            var (status, products) = Product("DB_Select_Entity_Product", "<I_SelectedEntity>5</I_SelectedEntity>");

            Assert.True(status == 200, products);
            Assert.Contains("Product_Name>FX Spot<", products);
            Assert.DoesNotContain("FX Swap", products);
        }

        // Entity tenors: DB_Get_Tenor_Definition_Data reads an entity's T members of a product; DB_Insert_Tenor_Definiton maps a
        // tenor to the entity under the next map id and audits the new row; DB_Delete_Tenor_Definiton audits the row, then deletes it.
        [Fact]
        public void EntityTenor_ReadInsertAndDelete()
        {
            _b.Rows("Entity_Master", "Entity_Id:bigint,Entity_Name,Member_Id,Entity_MemberMap_Id:bigint", "5,Bank1,1M,31");
            _b.Rows("COLUMNPROPERTY", "IsIdentity:int", "0");
            // MAXVAL 31 is the stored maximum, so the insert binds the next id, 31 + 1 = 32.
            _b.Rows("entity_member_map", "MAXVAL:int", "31");

            // The product id FXSPOT is matched against misc5 of the member map.
            var (status, tenors) = Call("FXEntityTenor", "IPelroRio_Entity_Tenor", "DB_Get_Tenor_Definition_Data", "<I_Entity_Id>5</I_Entity_Id><I_Product_Id>FXSPOT</I_Product_Id>");
            var (_, inserted) = Call("FXEntityTenor", "IPelroRio_Entity_Tenor", "DB_Insert_Tenor_Definiton",
                "<intET_Id>0</intET_Id><VD_Id>5</VD_Id><ip_address>10.0.0.1</ip_address><_VD_Mem_Id>3M</_VD_Mem_Id><I_ProductId>FXSPOT</I_ProductId>");
            // The form sends map id 31 as _VD_Mem_Id, and the delete binds it as @_ET_Mem_Id.
            var (_, deleted) = Call("FXEntityTenor", "IPelroRio_Entity_Tenor", "DB_Delete_Tenor_Definiton", "<strUserID>ops</strUserID><ip_address>10.0.0.1</ip_address><_VD_Mem_Id>31</_VD_Mem_Id>");

            Assert.True(status == 200, tenors);
            Assert.Contains("Member_Id>1M<", tenors);
            Assert.Contains(">true<", inserted);
            Assert.Contains(">true<", deleted);
            string sql = _b.SqlOutput;
            Assert.Contains("And EMM.misc5=@Product_Id", sql);
            Assert.Contains("@I_Entity_Id=5 @Product_Id=FXSPOT", sql);
            Assert.Contains("@intET_Id=32 @VD_Id=5 @mem_Id=3M @I_product_Id=FXSPOT", sql);
            Assert.Contains("WHERE Entity_MemberMap_Id = @_ET_Mem_Id @_ET_Mem_Id=31", sql);
        }

        // Entity value days: DB_Insert_ValDay maps a value day to the entity under the next map id; DB_Delete_ValDay deletes the map row;
        // each audits the row.
        [Fact]
        public void EntityValueDay_InsertAndDelete()
        {
            _b.Rows("COLUMNPROPERTY", "IsIdentity:int", "0");
            // The same maximum of 31, so the value day map also gets 32.
            _b.Rows("entity_member_map", "MAXVAL:int", "31");

            var (status, inserted) = Call("FXEntityValueDay", "IPelroRio_Entity_ValDay", "DB_Insert_ValDay", "<intET_Id>0</intET_Id><VD_Id>5</VD_Id><mem_Id>T+2</mem_Id><ip_address>10.0.0.1</ip_address>");
            // Map id 31 is bound as @I_EntityMemberMap_Id for the delete.
            var (_, deleted) = Call("FXEntityValueDay", "IPelroRio_Entity_ValDay", "DB_Delete_ValDay", "<strUserID>ops</strUserID><_VD_Mem_Id>31</_VD_Mem_Id><ip_address>10.0.0.1</ip_address>");

            Assert.True(status == 200, inserted);
            Assert.Contains(">true<", inserted);
            Assert.Contains(">true<", deleted);
            string sql = _b.SqlOutput;
            Assert.Contains("@intET_Id=32 @VD_Id=5 @mem_Id=T+2", sql);
            Assert.Contains("WHERE Entity_MemberMap_Id = @I_EntityMemberMap_Id @I_EntityMemberMap_Id=31", sql);
            Assert.Contains("INSERT INTO PelroRioCommon..Entity_Member_Map_Log", sql);
        }

        // Delete_Row_Entity_Account: an account type that an entity's deals use is kept and its id answered; another is deleted (0).
        [Fact]
        public void EntityAccount_Delete_KeepsTheTypesThatDealsUse()
        {
            // Deal D1 uses type 7, and type 8 is unused.
            _b.Rows("DealsAccounts", "Deal_No,AC_Type_ID:bigint", "D1,7");
            // Row builds one account type of entity 5 from its id.
            string Row(int id) => "<d:EntityAccount_Delete_Row_Entity_Account><d:AC_Type_ID>" + id + "</d:AC_Type_ID><d:Entity_Id>5</d:Entity_Id></d:EntityAccount_Delete_Row_Entity_Account>";

            var (status, kept) = Call("FXEntityACDef", "IEntityACDef", "Delete_Row_Entity_Account",
                "<objArray_Entity_Account xmlns:d=\"http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.EntityMapping.FX\">" + Row(7) + Row(8) + "</objArray_Entity_Account>");

            Assert.True(status == 200, kept);
            // The reply lists 7 and then 0: type 7 is kept and its id handed back, type 8 is
            // deleted with 0 in its place. The pattern allows any element names between the two
            // values.
            Assert.Matches(">7</[^>]*><[^>]*>0<", kept);
            string sql = _b.SqlOutput;
            // The use check binds entity 5 and type 7 before the type is kept.
            Assert.Contains("AND ACD.AC_Type_ID = @AC_Type_ID @entity_id=5 @AC_Type_ID=7", sql);
            Assert.Contains("Delete FROM PelroRioDefinition..ACTypeDefinition", sql);
        }

        // InsertUpdate_Entity_Login_Map (update): each link's old row is audited (U/O), changed, and its new row audited (U/N);
        // Delete_Entity_Login_Map audits (D/O) and deletes each id of a comma list.
        [Fact]
        public void EntityLoginMap_UpdateAndDelete_AuditEachRow()
        {
            // One login link, map id 4 of entity 5.
            const string Map = "<I_udtEntity_Login_Map xmlns:d=\"http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.LoginMappingContract\"><d:Entity_Login_Map>"
                + "<d:EntityMemberMap_Id>4</d:EntityMemberMap_Id><d:Entity_Id>5</d:Entity_Id><d:Login_Name>ops</d:Login_Name></d:Entity_Login_Map></I_udtEntity_Login_Map>";

            // Update mode with map id 4: the old row is logged (U, O), the row changed, and the
            // new row logged (U, N). The asserts find all three bound with id 4.
            var (status, updated) = Call("PelroRio_EntityLoginMapping", "IPelroRio_EntityLoginMapping", "InsertUpdate_Entity_Login_Map",
                "<I_AppMode>Update</I_AppMode><CurrentHostIPAddress>10.0.0.1</CurrentHostIPAddress><UserID>ops</UserID>" + Map);
            // The list 4,9 is split. The asserts look at the last id, 9, in both its D/O log and
            // the @myarray binding of the delete.
            var (_, deleted) = Call("PelroRio_EntityLoginMapping", "IPelroRio_EntityLoginMapping", "Delete_Entity_Login_Map",
                "<CurrentHostIPAddress>10.0.0.1</CurrentHostIPAddress><UserID>ops</UserID><I_EntityMemberMap_Id>4,9</I_EntityMemberMap_Id>");

            Assert.True(status == 200, updated);
            Assert.Contains(">true<", updated);
            Assert.Contains(">true<", deleted);
            string sql = _b.SqlOutput;
            Assert.Contains("Set Entity_Id = @Entity_Id, Member_Id = @Login_Name  Where Entity_MemberMap_Id=@EntityMemberMap_Id @Entity_Id=5 @Login_Name=ops @EntityMemberMap_Id=4", sql);
            Assert.Contains("@strIUDFlag=U @strOldNewFlag=O @I_EntityMemberMap_Id=4", sql);
            Assert.Contains("@strIUDFlag=U @strOldNewFlag=N @I_EntityMemberMap_Id=4", sql);
            Assert.Contains("@strIUDFlag=D @strOldNewFlag=O @I_EntityMemberMap_Id=9", sql);
            Assert.Contains("Where Entity_MemberMap_Id = @myarray @myarray=9", sql);
        }

        // Currency pair schemes: Save_CounterParty_CurrencyPair_Record (a pair new to the entity's books gets the next id, a stored one
        // is refused), Update_CounterParty_CurrencyPair_Record (by FCS_ID), Insert_Update_CurrencyPair_Record (a list: rows with an id
        // are updated, the others saved).
        [Fact]
        public void DownStream_CurrencyPairRecords_SavedOrUpdated()
        {
            // FCS_ID and MAXVAL are both 7 and USDJPY is stored. A new pair therefore gets 7 + 1 =
            // 8, and a second save of USDJPY is refused.
            _b.Rows("FX_Counterparty_Pair_Scheme", "FCS_ID:bigint,MAXVAL:bigint,FCS_Ccypair_Code", "7,7,USDJPY");
            const string Ns = "xmlns:d=\"http://schemas.datacontract.org/2004/07/PelroRio.DataContract.FXDownStreamSetUp\"";
            // P builds one parameter from its id and pair.
            string P(long id, string pair) => "<d:ActiveYN>Y</d:ActiveYN><d:DownStream_Book>DB1</d:DownStream_Book><d:EntityID>5</d:EntityID><d:FCS_ID>" + id
                + "</d:FCS_ID><d:LoginID>ops</d:LoginID><d:Pips_Per>2</d:Pips_Per><d:currencyPair>" + pair + "</d:currencyPair><d:RiskBook>RB1</d:RiskBook>";
            // One wraps P as the single argument of the one-row calls.
            string One(long id, string pair) => "<oCounterParty_Parameter " + Ns + ">" + P(id, pair) + "</oCounterParty_Parameter>";

            var (status, saved) = DownStream("Save_CounterParty_CurrencyPair_Record", One(0, "EURUSD"));
            var (_, taken) = DownStream("Save_CounterParty_CurrencyPair_Record", One(0, "USDJPY"));
            var (_, updated) = DownStream("Update_CounterParty_CurrencyPair_Record", One(7, "USDJPY"));
            // The list holds USDJPY with id 7, which is updated, and GBPUSD with id 0, which is
            // saved.
            var (_, list) = DownStream("Insert_Update_CurrencyPair_Record", "<oCounterParty_Parameter " + Ns + "><d:CounterParty_Parameter>" + P(7, "USDJPY")
                + "</d:CounterParty_Parameter><d:CounterParty_Parameter>" + P(0, "GBPUSD") + "</d:CounterParty_Parameter></oCounterParty_Parameter>");

            Assert.True(status == 200, saved);
            Assert.Contains(">Record Saved Successfully<", saved);
            Assert.Contains(">Record Already Exist<", taken);
            Assert.Contains(">Record Saved Successfully<", updated);
            Assert.Contains(">Record Saved Successfully<", list);
            string sql = _b.SqlOutput;
            Assert.Contains("VALUES (8,@NetMaximumAmount", sql);
            Assert.Contains("@currencyPair=EURUSD", sql);
            Assert.Contains("@currencyPair=GBPUSD", sql);
            Assert.Contains("Pips_Per=@Pips_Per Where FCS_ID=@FCS_ID @RiskBook=RB1 @currencyPair=USDJPY", sql);
        }

        /// <summary>
        /// The set-up rows come back as they are stored: the answer holds the seeded row's id 4 and
        /// its pair EURUSD.
        /// </summary>
        [Fact]
        public void CustomerBookDeal_Details_AreTheSetupRows()
        {
            _b.Rows("FX_CustomerBookDeal_Setup", "CBD_ID:bigint,CBD_FX_Type,CBD_Pair", "4,SPOT,EURUSD");

            var (status, rows) = Call("FX_CustomerBookDeal", "IFX_CustomerBookDeal", "Get_FX_CustomerBookDeal_Details", "");

            Assert.True(status == 200, rows);
            Assert.Contains("CBD_Pair>EURUSD<", rows);
            Assert.Contains("CBD_ID>4<", rows);
        }

        // DB_update_lock_status: the user takes over a held system lock; with none, one is inserted, the next id going to the ID column
        // where the table has no identity (the column was named only where it had one, so the values never matched the columns).
        [Fact]
        public void SystemState_UpdateLockStatus_TakesOrInsertsTheSystemLock()
        {
            _b.Rows("COLUMNPROPERTY", "IsIdentity:int", "0");
            // A lock of type SRV with code SYSTMZ stands, so the first call takes it over for its
            // user with an update.
            _b.Rows("LockStatus", "ID:int,ObjectType,ObjectCode", "4,SRV,SYSTMZ");
            var (status, taken) = Ess("DB_update_lock_status", "<sAppUser>ops</sAppUser>");
            // After this seeding the second call finds no SYSTMZ lock and so inserts one.
            _b.Rows("LockStatus", "ID:int,ObjectType,ObjectCode", "4,SRV,OTHER");
            var (_, inserted) = Ess("DB_update_lock_status", "<sAppUser>bob</sAppUser>");

            Assert.True(status == 200, taken);
            Assert.Contains(">true<", taken);
            // Written with Assert.True so that a failure prints the whole reply.
            Assert.True(inserted.Contains(">true<"), inserted);
            string sql = _b.SqlOutput;
            Assert.Contains("SET LockedAt=GetDate(),LockedBy='ops'  WHERE ObjectType = 'SRV' AND ObjectCode = 'SYSTMZ'", sql);
            // ID is named in the column list and given '5', one more than the stored 4, so each
            // value lines up with its column.
            Assert.Matches(@"\(\s+ID,\s+ObjectType,ObjectCode,ObjectID,LockedAt,LockedBy,LockedIP,LockType\)\s+VALUES \(\s+'5',\s+'SRV','SYSTMZ',NULL,GetDate\(\),'bob'", sql);
        }

        // ProductDocumentType_Column_Exist and DB_Check_Issuer_Type_Exists ask the catalogue whether their column exists.
        [Fact]
        public void ColumnChecks_AnswerWhetherTheCatalogueHoldsTheColumn()
        {
            // SysColumns has no row yet, so the first check answers false; the row seeded next
            // makes the second check answer true.
            var (status, none) = Product("ProductDocumentType_Column_Exist");
            _b.Rows("SysColumns", "COLUMN_NAME", "Product_Document_Type");
            var (_, held) = Product("ProductDocumentType_Column_Exist");
            // The issuer check answers the text YES rather than a boolean and binds its own table
            // and column names.
            var (_, issuer) = LangEvent("DB_Check_Issuer_Type_Exists");

            Assert.True(status == 200, none);
            Assert.Contains(">false<", none);
            Assert.Contains(">true<", held);
            Assert.Contains(">YES<", issuer);
            string sql = _b.SqlOutput;
            Assert.Contains("@TableName=Product_Class @ColumnName=Product_Document_Type", sql);
            Assert.Contains("@TableName=Template_Document_Map @ColumnName=Issuer_Type", sql);
        }

        // DB_IsValidForDelete of a customer type: not while the entity's customers hold it.
        [Fact]
        public void CustomerType_IsValidForDelete_OnlyWhenNoCustomerHoldsIt()
        {
            // Customer C1 of entity 5 has type RETAIL. RETAIL is not free to delete (false); CORP
            // is (true).
            _b.Rows("CustomerDetails", "CustomerID,CustomerType,Customer_Entity_Id", "C1,RETAIL,5");
            // Body sends the type for entity 5.
            string Body(string type) => "<I_udtCustomer_Type xmlns:d=\"http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.EntityMapping.FX\"><d:mCustomer_Type>"
                + type + "</d:mCustomer_Type><d:mEntity_Id>5</d:mEntity_Id></I_udtCustomer_Type>";

            var (status, held) = Call("PelroRioEntityCustomerType", "IPelroRioEntityCustomerType", "DB_IsValidForDelete", Body("RETAIL"));
            var (_, free) = Call("PelroRioEntityCustomerType", "IPelroRioEntityCustomerType", "DB_IsValidForDelete", Body("CORP"));

            Assert.True(status == 200, held);
            Assert.Contains(">false<", held);
            Assert.Contains(">true<", free);
        }

        // DB_IsValidForDelete of a customer id format: not while a customer's id fields (signatories' where the entity says so) use it.
        [Fact]
        public void CustomerIdFormat_IsValidForDelete_LooksInTheCustomersIdFields()
        {
            const string Body = "<I_udtCustomer_Id_Format xmlns:d=\"http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.EntityMapping.FX\">"
                + "<d:Document_Type>PASS</d:Document_Type><d:Entity_Id>5</d:Entity_Id></I_udtCustomer_Id_Format>";

            // No customers are seeded yet, so PASS is free (true).
            var (status, free) = Call("PelrorioEntityCustomerId", "IPelrorioEntityCustomerId", "DB_IsValidForDelete", Body);
            // Now a customer of entity 5 has an external key beginning PASS, so the same call
            // answers false.
            _b.Rows("CustomerDetails", "ExternalKey,customer_entity_id", "PASS123,5");
            var (_, used) = Call("PelrorioEntityCustomerId", "IPelrorioEntityCustomerId", "DB_IsValidForDelete", Body);
            // EnableCustomerSignatories Y for entity 5 makes the third call's query add the
            // signatory fields. Its answer is not asserted, only its SQL.
            _b.Settings("EnableCustomerSignatories,Y,5,N");
            Call("PelrorioEntityCustomerId", "IPelrorioEntityCustomerId", "DB_IsValidForDelete", Body);
            _b.Settings();

            Assert.True(status == 200, free);
            Assert.Contains(">true<", free);
            Assert.Contains(">false<", used);
            string sql = _b.SqlOutput;
            Assert.Contains("WHERE (ExternalKey LIKE @Id_Doc_Type OR SMS1 LIKE @Id_Doc_Type", sql);
            // The signatory clause compares the first len(@Id_Doc_Type) characters upper-cased, so
            // PASS matches PASS123 whatever the case.
            Assert.Contains("or upper(substring(Signatory_CIN5,1,len(@Id_Doc_Type))) = upper(@Id_Doc_Type))   and customer_entity_id=@entity_id @entity_id=5 @Id_Doc_Type=PASS", sql);
        }

        // DB_Delete_Template_Master_Data (template metadata kept) deletes each template of a comma list; Get_Audit_Trail_Template_Master
        // logs a template's row with its operation's flags.
        [Fact]
        public void TemplateMaster_DeleteAndAudit()
        {
            // EnableDeleteTemplateMetadata NO keeps the template metadata out of the delete.
            const string Strings = "<TempString xmlns:d=\"http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.EntityMaster\"><d:EnableDeleteTemplateMetadata>NO</d:EnableDeleteTemplateMetadata></TempString>";

            // Ids 7,8 are split, and each is deleted on its own with @Template_Id bound.
            var (status, deleted) = Template("DB_Delete_Template_Master_Data", "<I_Template_Id>7,8</I_Template_Id>" + Strings);
            // Operation D logs template 7 with the flags D and O.
            var (_, audited) = Template("Get_Audit_Trail_Template_Master", "<I_strOperation>D</I_strOperation><I_Template_Id>7</I_Template_Id><ip_address>10.0.0.1</ip_address><UserID>ops</UserID>");

            Assert.True(status == 200, deleted);
            Assert.Contains(">true<", deleted);
            Assert.Contains(">true<", audited);
            string sql = _b.SqlOutput;
            Assert.Contains("Where Template_Id = @Template_Id @Template_Id=7", sql);
            Assert.Contains("Where Template_Id = @Template_Id @Template_Id=8", sql);
            Assert.Contains("@strIUDFlag=D @strOldNewFlag=O @I_Template_Id=7", sql);
        }

        // Super entity login links: an insert adds a SELA link under the next map id (the entity's id travels in Entity_Name); the
        // duplicate check is true where the login's link to the entity stands; a delete removes each id of a comma list.
        [Fact]
        public void SuperEntity_LoginLinks_InsertDuplicateAndDelete()
        {
            _b.Rows("COLUMNPROPERTY", "IsIdentity:int", "0");
            // The member map maximum is 12, and the login sup is linked to entity 7. The insert
            // takes 12 + 1 = 13; the duplicate check finds sup with entity 7 (true) and other with
            // none (false).
            _b.Rows("Entity_Member_Map", "MAXVAL:int,member_id,entity_id", "12,sup,7");
            // Link sends an Insert of one SELA link of entity 7, with only the login varying.
            string Link(string login) => "<I_AppMode>Insert</I_AppMode><I_udtSuperEntity_Login_Map xmlns:d=\"http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.EntityMaster\">"
                + "<d:SuperEntity_Login_Map><d:Entity_Name>7</d:Entity_Name><d:Login_Id>" + login + "</d:Login_Id></d:SuperEntity_Login_Map></I_udtSuperEntity_Login_Map><ip_address>10.0.0.1</ip_address><UserID>ops</UserID>";
            (int, string) Super(string operation, string body) => Call("Pelrorio_SuperEntityLoginMapping", "IPelrorio_SuperEntityLoginMapping", operation, body);

            var (status, inserted) = Super("DB_InsertUpdate_SuperEntity_Login_Map", Link("new"));
            var (_, dup) = Super("DB_Get_DuplicateEntityLogin_Data", Link("sup"));
            var (_, fresh) = Super("DB_Get_DuplicateEntityLogin_Data", Link("other"));
            var (_, deleted) = Super("DB_Delete_SuperEntity_Login_Map", "<I_EntityMemberMap_Id>12,13</I_EntityMemberMap_Id><ip_address>10.0.0.1</ip_address><UserID>ops</UserID>");

            Assert.True(status == 200, inserted);
            Assert.Contains(">true<", inserted);
            Assert.Contains(">true<", dup);
            Assert.Contains(">false<", fresh);
            Assert.Contains(">true<", deleted);
            string sql = _b.SqlOutput;
            Assert.Matches(@"Values \(\s+13 ,\s+@Entity_Id,@Login_Name,'SELA'\) @Entity_Id=7 @Login_Name=new", sql);
            // The delete of 12,13 is checked on its last id, 13.
            Assert.Contains("Where Entity_MemberMap_Id = @Entity_MemberMap_Id @Entity_MemberMap_Id=13", sql);
        }

        // DB_Delete_EntityLanguageMap_Data audits (D) and deletes each entity/language pair of two comma lists;
        // DB_Delete_Entity_Application_Access_Data deletes each access id of a comma list.
        [Fact]
        public void LanguageMapAndApplicationAccess_Deletes()
        {
            // The entity list 5,6 and the language list 2,3 pair by position. The asserts find the
            // last pair, 6 with 3.
            var (status, languages) = Call("PelroRio_EntityLanguageMapping", "IPelroRio_EntityLanguageMapping", "DB_Delete_EntityLanguageMap_Data",
                "<I_Entity_Id>5,6</I_Entity_Id><I_Language_Id>2,3</I_Language_Id><UserID>ops</UserID><IP>10.0.0.1</IP>");
            // The last access id of 4,9 is bound as @delArray.
            var (_, access) = Call("EntityApplicationAccessService", "IEntityApplicationAccess", "DB_Delete_Entity_Application_Access_Data", "<I_EAA_Id>4,9</I_EAA_Id>");

            Assert.True(status == 200, languages);
            Assert.Contains(">true<", languages);
            Assert.Contains(">true<", access);
            string sql = _b.SqlOutput;
            Assert.Contains("Where Entity_Id = @myarray And Language_Id=@myarray1 @myarray=6 @myarray1=3", sql);
            Assert.Contains("entity_language_map_log", sql);
            Assert.Contains("where EAA_Id = @delArray @delArray=9", sql);
        }

        // Source_System_Master_Rpt: the entity's audit rows of the kinds asked for, by one login (or All), in a date range when asked.
        [Fact]
        public void SourceSystem_Report_ReadsTheEntitysAuditRows()
        {
            // Two log rows by the same login: MX of entity 5 and CAL of entity 6. All with dates
            // keeps MX; another login keeps neither.
            _b.Rows("Source_System_Master_log", "AuditID,SSM_Code,SSM_Entity_ID:bigint,AuditActionBy", "1,MX,5,ops", "2,CAL,6,ops");
            // Rpt asks for entity 5's inserts and new update images, with the login and the date
            // flag varying.
            string Rpt(string login, string dated) => "<I_lngEntity>5</I_lngEntity><I_strLogin>" + login + "</I_strLogin><I_From_Date>01 Jan 2026</I_From_Date><I_To_Date>31 Dec 2026</I_To_Date>"
                + "<I_blnDateFlag>" + dated + "</I_blnDateFlag><I_blnInsertFlag>true</I_blnInsertFlag><I_blnDeleteFlag>false</I_blnDeleteFlag><I_blnUpdateOldFlag>false</I_blnUpdateOldFlag><I_blnUpdateNewFlag>true</I_blnUpdateNewFlag>";

            var (status, rows) = Call("SourceSystemService", "ISourceSystemService", "Source_System_Master_Rpt", Rpt("All", "true"));
            var (_, other) = Call("SourceSystemService", "ISourceSystemService", "Source_System_Master_Rpt", Rpt("bob", "false"));

            Assert.True(status == 200, rows);
            Assert.Contains("SSM_Code>MX<", rows);
            Assert.DoesNotContain("CAL", rows);
            Assert.DoesNotContain("MX", other);
            string sql = _b.SqlOutput;
            Assert.Contains("AND IUDType + Old_New_Flag in  (' ', 'IN','UN', ' ')", sql);
            // The range converts the text dates with SQL Server style 106.
            Assert.Contains("BETWEEN CONVERT(smalldatetime,@I_From_Date ,106)", sql);
            Assert.Contains("AND  AuditActionBy = @I_strLogin", sql);
        }

        // Currency basis rows: Get_Entity_CCY_IDs fills each row's entity and currency ids from their names; Delete_Row_ECB audits (D)
        // and deletes each row by its id.
        [Fact]
        public void CurrencyBasis_IdsAndDelete()
        {
            _b.Rows("Entity_Master", "entity_id:int,entity_name", "5,Bank1");
            _b.Rows("AssetDef", "ID:int,Code", "31,EUR");
            // Binds the d prefix to the currency basis data contract namespace.
            const string Ns = "xmlns:d=\"http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.EntityCCYBasis\"";

            // Bank1 maps to entity id 5 and EUR to asset id 31, and both ids are filled onto the
            // row.
            var (status, ids) = Call("PelroRio_EntityCCyBasis", "IPelroRio_EntityCCyBasis", "Get_Entity_CCY_IDs",
                "<ecb_struct_array " + Ns + "><d:ECB><d:CCY>EUR</d:CCY><d:ENTITY>Bank1</d:ENTITY></d:ECB></ecb_struct_array>");
            var (_, deleted) = Call("PelroRio_EntityCCyBasis", "IPelroRio_EntityCCyBasis", "Delete_Row_ECB",
                "<UserID>ops</UserID><IP>10.0.0.1</IP><objAarray_ECB " + Ns + "><d:ECB><d:EntCcy_Id>14</d:EntCcy_Id></d:ECB></objAarray_ECB>");

            Assert.True(status == 200, ids);
            Assert.Contains("CCY_ID>31<", ids);
            Assert.Contains("ENTITY_ID>5<", ids);
            Assert.Contains(">true<", deleted);
            string sql = _b.SqlOutput;
            Assert.Contains("WHERE entity_name = @entity_name @entity_name=Bank1", sql);
            Assert.Contains("WHERE EntCCY_Id = @Entity_CCY_Id @Entity_CCY_Id=14", sql);
            // Row id 14 is bound for the delete and again as the audit's @I_EntCCY_Id.
            Assert.Contains("@I_EntCCY_Id=14", sql);
        }

        // DB_InsertUpdateDelete_Event_Master: an insert takes the next event id and audits it (I); a delete audits (D) and deletes each
        // event given; each answers true once written and audited.
        [Fact]
        public void EventMaster_InsertAndDelete()
        {
            _b.Rows("COLUMNPROPERTY", "IsIdentity:int", "0");
            // NEXTID 4 becomes the new event id as it stands, with nothing added.
            _b.Rows("Event_Master", "NEXTID:int", "4");
            // Binds the d prefix to the event master data contract namespace.
            const string Ns = "xmlns:d=\"http://schemas.datacontract.org/2004/07/PelroRio.DataContract.EventMasterContract\"";

            var (status, inserted) = Call("PelroRio_EventMaster", "IPelroRio_EventMaster", "DB_InsertUpdateDelete_Event_Master", "<strMode>Insert</strMode><UserID>ops</UserID><IP>10.0.0.1</IP>"
                + "<I_udtEvent_Master " + Ns + "><d:PelroRio_EventMasterContract><d:EventCode>BK</d:EventCode><d:EventName>Buyer's kit</d:EventName></d:PelroRio_EventMasterContract></I_udtEvent_Master>");
            var (_, deleted) = Call("PelroRio_EventMaster", "IPelroRio_EventMaster", "DB_InsertUpdateDelete_Event_Master", "<strMode>Delete</strMode><UserID>ops</UserID><IP>10.0.0.1</IP>"
                + "<I_udtEvent_Master " + Ns + "><d:PelroRio_EventMasterContract><d:EventId>7</d:EventId></d:PelroRio_EventMasterContract></I_udtEvent_Master>");

            Assert.True(status == 200, inserted);
            Assert.Contains(">true<", inserted);
            Assert.Contains(">true<", deleted);
            string sql = _b.SqlOutput;
            // The event name's apostrophe is doubled inside the inline literal, so the name
            // reaches the table unbroken.
            Assert.Contains("(Event_Id,Event_Code,Event_Name,Created_At,Created_By) Values ( 4,'BK','Buyer''s kit', getDate(),'ops')", sql);
            Assert.Contains("@strIUDFlag=I @strOldNewFlag=N @UserID=ops @IP=10.0.0.1 @I_Event_Id=4", sql);
            Assert.Contains("@strIUDFlag=D @strOldNewFlag=O @UserID=ops @IP=10.0.0.1 @I_Event_Id=7", sql);
            // The delete writes id 7 into its WHERE clause.
            Assert.Contains("Where Event_Id=7", sql);
        }

        // DB_InsertUpdateDelete_Event_CustomerType (update): the type's old image is logged (UO) before the update, the new one (UN) after it.
        [Fact]
        public void CustomerType_Update_LogsTheOldImageBeforeTheUpdate()
        {
            // Binds the d prefix to the entity mapping data contract namespace.
            const string Ns = "xmlns:d=\"http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.EntityMapping.FX\"";
            // The SQL length before the call marks where this test's statements begin.
            int from = _b.SqlOutput.Length;

            var (status, body) = Call("PelroRioEntityCustomerType", "IPelroRioEntityCustomerType", "DB_InsertUpdateDelete_Event_CustomerType", "<I_AppMode>Update</I_AppMode>"
                + "<I_udtCustomer_Type " + Ns + "><d:mCustomer_Type>PRIVATE</d:mCustomer_Type><d:mCustomer_Type_Id>3</d:mCustomer_Type_Id><d:mDescription>Private</d:mDescription>"
                + "<d:mEntity_MemberMap_Id>9</d:mEntity_MemberMap_Id><d:mIndividualNonIndividualCombined>I</d:mIndividualNonIndividualCombined></I_udtCustomer_Type>"
                + "<CustomerType_StrUseDynamicCustomer " + Ns + "/><strUserID>ops</strUserID><ip_address>10.0.0.1</ip_address>");

            Assert.True(status == 200, body);
            // Splitting into lines lets the positions of the old log, the update and the new log
            // be compared.
            var lines = new System.Collections.Generic.List<string>(_b.SqlOutput.Substring(from).Split('\n'));
            int old = lines.FindIndex(l => l.Contains("..Customer_Types_Log") && l.Contains("@strOldNewFlag=O"));
            int update = lines.FindIndex(l => l.Contains("Customer_Type=@Customer_Type"));
            int fresh = lines.FindIndex(l => l.Contains("..Customer_Types_Log") && l.Contains("@strOldNewFlag=N"));
            // Also demands old >= 0, since FindIndex answers -1 when no line matches.
            Assert.True(old >= 0 && old < update && update < fresh, string.Join("\n", lines));
        }

        // DB_InsertUpdate_Entity_Application_Access: an insert takes the next access id; an update updates each row given.
        [Fact]
        public void ApplicationAccess_InsertTakesTheNextIdAndUpdateUpdatesEachRow()
        {
            _b.Rows("COLUMNPROPERTY", "IsIdentity:int", "0");
            // MAXVAL 8 gives the new access id 9.
            _b.Rows("entity_application_access", "MAXVAL:int", "8");

            var (status, inserted) = Call("EntityApplicationAccessService", "IEntityApplicationAccess", "DB_InsertUpdate_Entity_Application_Access",
                "<I_AppMode>Insert</I_AppMode><I_udtEntity_Application_Access xmlns:d=\"http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.EntityApplicationAccess\"><d:Application_Access>"
                + "<d:eaa_active_yn>Y</d:eaa_active_yn><d:eaa_app_id>3</d:eaa_app_id><d:eaa_created_by>ops</d:eaa_created_by><d:eaa_entity_id>5</d:eaa_entity_id></d:Application_Access></I_udtEntity_Application_Access>");

            Assert.True(status == 200, inserted);
            Assert.Contains(">true<", inserted);
            Assert.Contains("Values ( 9,@eaa_entity_id,@eaa_app_id,@eaa_active_yn,getDate(),@eaa_created_by) @eaa_entity_id=5 @eaa_app_id=3 @eaa_active_yn=Y @eaa_created_by=ops", _b.SqlOutput);

            // Two rows, ids 11 and 12, each updated with its own app id; no seeded row is needed.
            string Row(string id, string app) => "<d:Application_Access><d:eaa_active_yn>N</d:eaa_active_yn><d:eaa_app_id>" + app + "</d:eaa_app_id><d:eaa_entity_id>5</d:eaa_entity_id>"
                + "<d:eaa_id>" + id + "</d:eaa_id><d:eaa_updated_by>ops</d:eaa_updated_by></d:Application_Access>";
            var (_, updated) = Call("EntityApplicationAccessService", "IEntityApplicationAccess", "DB_InsertUpdate_Entity_Application_Access",
                "<I_AppMode>Update</I_AppMode><I_udtEntity_Application_Access xmlns:d=\"http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.EntityApplicationAccess\">" + Row("11", "3") + Row("12", "4") + "</I_udtEntity_Application_Access>");

            Assert.Contains(">true<", updated);
            string sql = _b.SqlOutput;
            Assert.Contains("@eaa_app_id=3 @eaa_active_yn=N @eaa_updated_by=ops @eaa_id=11", sql);
            Assert.Contains("@eaa_app_id=4 @eaa_active_yn=N @eaa_updated_by=ops @eaa_id=12", sql);
        }

        // DB_Delete_EntityLanguageEvent audits (D) and deletes each document map id of a comma list.
        [Fact]
        public void LanguageEvent_Delete_AuditsAndDeletesEachId()
        {
            // Binds the d prefix to the language event data contract namespace.
            const string Ns = "xmlns:d=\"http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.EntityLanguageEvent\"";

            // Ids 3,4 sit in one string member of the contract. The asserts find the audit of 3
            // and the delete of 4.
            var (status, deleted) = LangEvent("DB_Delete_EntityLanguageEvent", "<UserID>ops</UserID><CurrentHostIPAddress>10.0.0.1</CurrentHostIPAddress>"
                + "<I_TDP_Id " + Ns + "><d:strTDP_Id>3,4</d:strTDP_Id></I_TDP_Id><I_EntityLangEvent " + Ns + "/>");

            Assert.True(status == 200, deleted);
            Assert.Contains(">true<", deleted);
            string sql = _b.SqlOutput;
            Assert.Contains("@strIUDFlag=D @strOldNewFlag=O @UserID=ops @CurrentHostIPAddress=10.0.0.1 @I_TDP_Id=3", sql);
            Assert.Contains("Where TDP_Id = @TDP_Id @TDP_Id=4", sql);
        }

        // DB_Get_EntityLanguageEvent_Data: the document maps of the entity, language, template, event and product, of the issuer type
        // given where the entity says so.
        [Fact]
        public void LanguageEvent_Data_OfTheKeysAndIssuerType()
        {
            // Rows 3 and 4 share every key with entity 5 and differ only in issuer type; row 5 is
            // entity 6's. With the issuer type in use and BANK asked, row 3 alone comes back.
            _b.Rows("template_document_map", "TDP_Id,tdp_entity_id:int,tdp_language_Id:int,tdp_template_id:int,tdp_event_id:int,tdp_product_id:int,Issuer_Type",
                "3,5,1,7,2,4,BANK", "4,5,1,7,2,4,CORP", "5,6,1,7,2,4,BANK");

            var (status, maps) = LangEvent("DB_Get_EntityLanguageEvent_Data", "<I_Entity_Id>5</I_Entity_Id><I_Language_Id>1</I_Language_Id><I_Template_Id>7</I_Template_Id><I_Event_Id>2</I_Event_Id>"
                + "<I_Product_Id>4</I_Product_Id><I_Order_Entry_Type></I_Order_Entry_Type><I_Fixing_Source_Id>0</I_Fixing_Source_Id><I_Issuer_Type>BANK</I_Issuer_Type><I_FX_RateSet_Id></I_FX_RateSet_Id>"
                + "<I_Underlying></I_Underlying><I_Party></I_Party><I_EntityLangEvent xmlns:d=\"http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.EntityLanguageEvent\">"
                + "<d:strUse_Issuer_Type_In_Docgen>YES</d:strUse_Issuer_Type_In_Docgen></I_EntityLangEvent>");

            Assert.True(status == 200, maps);
            Assert.Contains("TDP_Id>3<", maps);
            Assert.DoesNotContain("TDP_Id>4<", maps);
            Assert.DoesNotContain("TDP_Id>5<", maps);
            Assert.Contains("And tdp_event_id = @I_Event_Id And tdp_product_id = @I_Product_Id And Issuer_Type = @I_Issuer_Type @I_Entity_Id=5", _b.SqlOutput);
        }

        // DB_InsertUpdate_Entity_Language_Map (insert): the entity's new language link, audited (I).
        [Fact]
        public void LanguageMap_Insert_AddsTheLinkAndAuditsIt()
        {
            var (status, inserted) = Call("PelroRio_EntityLanguageMapping", "IPelroRio_EntityLanguageMapping", "DB_InsertUpdate_Entity_Language_Map",
                "<I_AppMode>Insert</I_AppMode><UserID>ops</UserID><IP>10.0.0.1</IP><I_udtEntity_Language_Map xmlns:d=\"http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.EntityLanguageMapping\">"
                + "<d:Entity_Language_Map><d:New_Entity_Id>5</d:New_Entity_Id><d:New_Language_Id>2</d:New_Language_Id></d:Entity_Language_Map></I_udtEntity_Language_Map>");

            Assert.True(status == 200, inserted);
            Assert.Contains(">true<", inserted);
            string sql = _b.SqlOutput;
            // The insert binds the new entity 5, the new language 2 and the user.
            Assert.Contains("Values ( @New_Entity_Id,@New_Language_Id, getDate(),@UserID) @New_Entity_Id=5 @New_Language_Id=2 @UserID=ops", sql);
            Assert.Contains("entity_language_map_log", sql);
        }

        // DB_InsertUpdate_Entity_Master: an insert takes the next Entity_Id and is audited (I); an update audits the old row (UO),
        // updates by id and audits the new one (UN).
        [Fact]
        public void EntityMaster_InsertUpdate_AuditsEachWrite()
        {
            // The stored Entity_Id 9 gives the insert 9 + 1 = 10, which is used for both the row
            // and the audit.
            _b.Rows("Entity_Master", "Entity_Id:int", "9");
            _b.Rows("COLUMNPROPERTY", "IsIdentity:int", "0");
            // E fills every entity field. Entity_ID is empty for the insert and 7 for the update.
            string E(string id) => "<I_udtEntity_Master xmlns:d=\"http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.EntityMasterMainContract\"><d:Entity_Master>"
                + "<d:Active>Y</d:Active><d:Alias>B3</d:Alias><d:CCY>EUR</d:CCY><d:Code>E3</d:Code><d:Entity_ID>" + id + "</d:Entity_ID><d:MapType>M</d:MapType>"
                + "<d:Misc11>a</d:Misc11><d:Misc12>b</d:Misc12><d:Misc13>c</d:Misc13><d:Name>Bank3</d:Name><d:ParentKey>5</d:ParentKey><d:Rateset>RS1</d:Rateset>"
                + "<d:Verified>Y</d:Verified><d:Volset_Name>VS1</d:Volset_Name></d:Entity_Master></I_udtEntity_Master>";
            // Client address and user, shared by both calls.
            const string Who = "<CurrentHostIPAddress>10.0.0.1</CurrentHostIPAddress><UserID>ops</UserID>";

            var (status, inserted) = Master("DB_InsertUpdate_Entity_Master", "<I_AppMode>Insert</I_AppMode>" + Who + E(""));
            string insertSql = _b.SqlOutput;
            var (_, updated) = Master("DB_InsertUpdate_Entity_Master", "<I_AppMode>Update</I_AppMode>" + Who + E("7"));
            string updateSql = _b.SqlOutput.Substring(insertSql.Length);

            Assert.True(status == 200, inserted);
            Assert.Contains(">true<", inserted);
            Assert.Contains(">true<", updated);
            Assert.Contains("Values (10,@Code,@Name", insertSql);
            Assert.Contains("@Code=E3 @Name=Bank3", insertSql);
            Assert.Contains("@strIUDFlag=I @strOldNewFlag=N", insertSql);
            Assert.Contains("@I_Entity_Id=10", insertSql);
            Assert.Contains("where entity_id=@Entity_ID", updateSql);
            Assert.Contains("@Entity_ID=7", updateSql);
            Assert.Contains("@strIUDFlag=U @strOldNewFlag=O", updateSql);
            Assert.Contains("@strIUDFlag=U @strOldNewFlag=N", updateSql);
        }

        // DB_InsertUpdate_Template_Master: an insert takes the next Template_Id and is audited (I); an update of the name
        // (asset class columns off) is audited before and after (UO, UN).
        [Fact]
        public void TemplateMaster_InsertUpdate_AuditsEachWrite()
        {
            // The stored Template_Id 4 gives the new template 5.
            _b.Rows("Template_Master", "Template_Id:int", "4");
            _b.Rows("COLUMNPROPERTY", "IsIdentity:int", "0");
            // T sends code, creator and name, with only the template id varying.
            string T(string id) => "<I_udtTemplate_Master xmlns:d=\"http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.EntityMaster\"><d:Template_Master_New>"
                + "<d:Code>FXO</d:Code><d:Created_By>ops</d:Created_By><d:Name>FX Option</d:Name><d:Template_Id>" + id + "</d:Template_Id></d:Template_Master_New></I_udtTemplate_Master>";
            // ShowAssetClassInTemplateMaster NO is sent with both calls.
            const string Rest = "<ip_address>10.0.0.1</ip_address><UserID>ops</UserID><TempStrings xmlns:d=\"http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.EntityMaster\">"
                + "<d:ShowAssetClassInTemplateMaster>NO</d:ShowAssetClassInTemplateMaster></TempStrings>";

            var (status, inserted) = Template("DB_InsertUpdate_Template_Master", "<I_AppMode>Insert</I_AppMode>" + T("") + Rest);
            string insertSql = _b.SqlOutput;
            var (_, updated) = Template("DB_InsertUpdate_Template_Master", "<I_AppMode>Update</I_AppMode>" + T("3") + Rest);
            string updateSql = _b.SqlOutput.Substring(insertSql.Length);

            Assert.True(status == 200, inserted);
            Assert.Contains(">true<", inserted);
            Assert.Contains(">true<", updated);
            Assert.Contains("@intTemplate_Id=5 @Code=FXO @Name=FX Option @Created_By=ops", insertSql);
            Assert.Contains("@strIUDFlag=I @strOldNewFlag=N", insertSql);
            Assert.Contains("Template_Name=@Name", updateSql);
            // With asset class columns off, the update sets the name but not the code.
            Assert.DoesNotContain("Template_Code= @Code", updateSql);
            Assert.Contains("@Template_Id=3", updateSql);
            Assert.Contains("@strIUDFlag=U @strOldNewFlag=O", updateSql);
            Assert.Contains("@strIUDFlag=U @strOldNewFlag=N", updateSql);
        }

        // DB_InsertUpdate_EntityLanguageEvent: an insert adds the document map and audits the last TDP_Id (I); an update audits
        // the old row, updates by TDP_Id and audits the new one.
        [Fact]
        public void LanguageEvent_InsertUpdate_AuditsEachWrite()
        {
            // The stored TDP_Id 12 is audited after the insert as it stands, with nothing added.
            _b.Rows("Template_Document_Map", "TDP_Id:int", "12");
            const string Ns = "xmlns:d=\"http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.EntityLanguageEvent\"";
            // M builds one document map of entity 5, language 1, template 7, event 2 and product
            // 4. tdp is spliced in as raw XML, empty for the insert.
            string M(string tdp) => "<I_udtEntityLanguageEvent " + Ns + "><d:EntityLanguageEvents><d:AutoMailYN>N</d:AutoMailYN><d:Entity_Id>5</d:Entity_Id>"
                + "<d:Event_Id>2</d:Event_Id><d:Language_Id>1</d:Language_Id><d:MailDelivery>E</d:MailDelivery><d:MailSentTo>ops</d:MailSentTo>"
                + "<d:OutputFileExtension>pdf</d:OutputFileExtension><d:OutputFilePath>out</d:OutputFilePath><d:Product_Id>4</d:Product_Id><d:SingleBatch>N</d:SingleBatch>"
                + "<d:SourceFileExtension>docx</d:SourceFileExtension><d:SourceFilePath>src</d:SourceFilePath>" + tdp + "<d:Template_Id>7</d:Template_Id>"
                + "</d:EntityLanguageEvents></I_udtEntityLanguageEvent><I_EntityLangEvent " + Ns + "/>";
            // Client address and user, shared by both calls.
            const string Who = "<CurrentHostIPAddress>10.0.0.1</CurrentHostIPAddress><UserID>ops</UserID>";

            var (status, inserted) = LangEvent("DB_InsertUpdate_EntityLanguageEvent", Who + "<I_AppMode>Insert</I_AppMode>" + M(""));
            string insertSql = _b.SqlOutput;
            var (_, updated) = LangEvent("DB_InsertUpdate_EntityLanguageEvent", Who + "<I_AppMode>Update</I_AppMode>" + M("<d:TDP_Id>3</d:TDP_Id>"));
            string updateSql = _b.SqlOutput.Substring(insertSql.Length);

            Assert.True(status == 200, inserted);
            Assert.Contains(">true<", inserted);
            Assert.Contains(">true<", updated);
            Assert.Contains("Template_Document_Map with (rowlock) ( TDP_Entity_Id", insertSql);
            Assert.Contains("@Entity_Id=5 @Language_Id=1 @Template_Id=7 @Event_Id=2 @Product_Id=4", insertSql);
            Assert.Contains("@strIUDFlag=I @strOldNewFlag=N", insertSql);
            Assert.Contains("@I_TDP_Id=12", insertSql);
            Assert.Contains("Where TDP_Id=@TDP_Id", updateSql);
            Assert.Contains("@TDP_Id=3", updateSql);
            Assert.Contains("@strIUDFlag=U @strOldNewFlag=O", updateSql);
            Assert.Contains("@strIUDFlag=U @strOldNewFlag=N", updateSql);
        }

        // Save_Row_ECB: an add takes the next EntCCY_Id, reads the new row's id back by entity, currency and basis and audits it (I);
        // an edit audits the old row (UO), updates it by id and audits the new one (UN).
        [Fact]
        public void CurrencyBasis_Save_AddsOrEditsAndAudits()
        {
            _b.Rows("COLUMNPROPERTY", "IsIdentity:int", "0");
            // Row 13 of entity 5, currency 31 and basis 365 is stored. The add takes 13 + 1 = 14,
            // then reads back by entity, currency and basis and finds 13 for its audit.
            _b.Rows("Entity_CCY_Basis", "EntCCY_Id:int,Entity_Id:int,CCY_Id:int,Basis:int", "13,5,31,365");
            // Binds the d prefix to the currency basis data contract namespace.
            const string Ns = "xmlns:d=\"http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.EntityCCYBasis\"";
            // Body sends one basis row with only the mode and id varying, with the leap-year
            // setting NO.
            string Body(string mode, int id) => "<I_mode>" + mode + "</I_mode><UserID>ops</UserID><IP>10.0.0.1</IP><objAarray_ECB " + Ns + "><d:ECB><d:BASIS>365</d:BASIS>"
                + "<d:CCY_ID>31</d:CCY_ID><d:ENTITY_ID>5</d:ENTITY_ID><d:EntCcy_Id>" + id + "</d:EntCcy_Id><d:LEAPYEAR_BASIS>366</d:LEAPYEAR_BASIS></d:ECB></objAarray_ECB>"
                + "<strConfig_CalculateSplitInterestWihtSpecialLeapyearBasis " + Ns + "><d:strConfig_CalculateSplitInterestWihtSpecialLeapyearBasis>NO"
                + "</d:strConfig_CalculateSplitInterestWihtSpecialLeapyearBasis></strConfig_CalculateSplitInterestWihtSpecialLeapyearBasis>";

            var (status, added) = Call("PelroRio_EntityCCyBasis", "IPelroRio_EntityCCyBasis", "Save_Row_ECB", Body("Add", 0));
            string addSql = _b.SqlOutput;
            var (_, edited) = Call("PelroRio_EntityCCyBasis", "IPelroRio_EntityCCyBasis", "Save_Row_ECB", Body("Edit", 13));
            string editSql = _b.SqlOutput.Substring(addSql.Length);

            Assert.True(status == 200, added);
            Assert.Contains(">true<", added);
            Assert.Contains(">true<", edited);
            Assert.Contains("(EntCCY_Id,Entity_Id,CCY_Id,Basis) VALUES(14,@ENTITY_ID,@CCY_ID,@BASIS)", addSql);
            Assert.Contains("@I_EntCCY_Id=13", addSql);
            Assert.Contains("Basis = @BASIS WHERE EntCcy_Id = @EntCcy_Id", editSql);
            // With the leap-year setting NO, the edit leaves Leapyear_Basis out of its SET list.
            Assert.DoesNotContain("Leapyear_Basis =", editSql);
            Assert.Contains("@EntCcy_Id=13", editSql);
            Assert.Contains("@strIUDFlag=U @strOldNewFlag=N", editSql);
        }

        // Save_Row_EntityACDef: an insert takes the next AC_Type_ID; an update changes a type whose code stays, and keeps one whose
        // code would change while deals use it.
        [Fact]
        public void EntityAccount_Save_InsertsAndUpdatesTheTypesNoDealUses()
        {
            _b.Rows("COLUMNPROPERTY", "IsIdentity:int", "0");
            // The stored type 8 gives the insert 8 + 1 = 9.
            _b.Rows("ACTypeDefinition", "AC_Type_ID:bigint", "8");
            // Deal D1 uses type 9.
            _b.Rows("DealsAccounts", "Deal_No,AC_Type_ID:bigint", "D1,9");
            // Row builds one Cash account type of entity 5 from its id and code.
            string Row(int id, string code) => "<d:EntityAccount_Delete_Row_Entity_Account><d:AC_Type_Desc>Cash</d:AC_Type_Desc><d:AC_Type_ID>" + id + "</d:AC_Type_ID>"
                + "<d:Ac_Type_Code>" + code + "</d:Ac_Type_Code><d:ActiveYN>Y</d:ActiveYN><d:Entity_Id>5</d:Entity_Id></d:EntityAccount_Delete_Row_Entity_Account>";
            const string Ns = "xmlns:d=\"http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.EntityMapping.FX\"";
            // Both account settings are NO.
            const string Def = "<strUserID>ops</strUserID><objAccDef " + Ns + "><d:strConfig_EnableACCategoryInACCDEF>NO</d:strConfig_EnableACCategoryInACCDEF>"
                + "<d:strConfig_Show_Thick_Thin_Client_Visibilty>NO</d:strConfig_Show_Thick_Thin_Client_Visibilty></objAccDef>";

            var (status, inserted) = Call("FXEntityACDef", "IEntityACDef", "Save_Row_EntityACDef",
                "<I_AppMode>Insert</I_AppMode><objArray_Entity_Account " + Ns + ">" + Row(0, "CASH") + "</objArray_Entity_Account>" + Def);
            string insertSql = _b.SqlOutput;
            // Seeded again before the update: type 7 with code CASH and type 9 with OLD.
            _b.Rows("ACTypeDefinition", "AC_Type_Code,AC_Type_ID:bigint", "CASH,7", "OLD,9");
            // Type 7 keeps CASH and is updated. Type 9 would go from OLD to NEW while a deal uses
            // it, so only its use check runs and NEW is never bound.
            var (_, updated) = Call("FXEntityACDef", "IEntityACDef", "Save_Row_EntityACDef",
                "<I_AppMode>Update</I_AppMode><objArray_Entity_Account " + Ns + ">" + Row(7, "CASH") + Row(9, "NEW") + "</objArray_Entity_Account>" + Def);
            string updateSql = _b.SqlOutput.Substring(insertSql.Length);

            Assert.True(status == 200, inserted);
            Assert.Contains(">true<", inserted);
            Assert.Contains(">true<", updated);
            Assert.Contains("VALUES ( 9, @entity_id,@AC_Type_Code", insertSql);
            Assert.Contains("@AC_Type_Code=CASH", insertSql);
            Assert.Contains("WHERE AC_Type_ID = @AC_Type_ID @AC_Type_Code=CASH", updateSql);
            Assert.Contains("AND ACD.AC_Type_ID = @AC_Type_ID @entity_id=5 @AC_Type_ID=9", updateSql);
            Assert.DoesNotContain("@AC_Type_Code=NEW", updateSql);
        }

        // InserUpdateTaxMapping: a TaxId of 0 inserts the mapping under the entity's code and, where TaxId is no identity, the id
        // given; any other updates that mapping.
        [Fact]
        public void EntityMaster_TaxMapping_InsertsNewAndUpdatesStored()
        {
            _b.Rows("COLUMNPROPERTY", "IsIdentity:int", "0");
            // Entity 5 has code E1 and name Bank1.
            _b.Rows("entity_master", "Entity_id:int,Entity_Code,entity_name", "5,E1,Bank1");
            _b.Rows("GETDATE", "Now:datetime", "2026-03-05 10:00:00");
            // Tax builds one WHT mapping of entity 5 on underlying type EQ, with only the id and
            // rate varying.
            string Tax(int id, string rate) => "<d:Entity_TaxMappingContract><d:CreatedBy>ops</d:CreatedBy><d:Entity_Code>E1</d:Entity_Code><d:Entity_Id>5</d:Entity_Id>"
                + "<d:Entity_Name>Bank1</d:Entity_Name><d:TaxID>" + id + "</d:TaxID><d:Tax_Rate>" + rate + "</d:Tax_Rate><d:Tax_Type>WHT</d:Tax_Type>"
                + "<d:Tax_UnderLined_Type>EQ</d:Tax_UnderLined_Type></d:Entity_TaxMappingContract>";

            // Tax id 0 inserts at rate 10, and tax id 4 updates to rate 12.
            var (status, saved) = Master("InserUpdateTaxMapping", "<arrayobj xmlns:d=\"http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.EntityMapping.FX\">"
                + Tax(0, "10") + Tax(4, "12") + "</arrayobj><DBFlag>I</DBFlag>");

            Assert.True(status == 200, saved);
            Assert.Contains("InserUpdateTaxMappingResult>true<", saved);
            string sql = _b.SqlOutput;
            Assert.Contains("SQL INSERT INTO Entity_Tax_Master(", sql);
            // The inline values begin with TaxID 0, entity 5, E1, Bank1, WHT and rate '10'.
            Assert.Contains("Tax_Threshold)values(0,'5','E1','Bank1','WHT','','10',12,", sql);
            Assert.Contains("Tax_Rate='12',", sql);
            // The update keys on the tax id, the entity and underlying type EQ.
            Assert.Contains("Where TaxID ='4' AND Entity_ID ='5' AND Tax_Underlined_Type ='EQ'", sql);
        }

        // DB_InsertUpdateDelete_Customer_Id_Format_Data: an insert adds the document type under the next id and its DT member map row,
        // each audited (I); a delete audits both (D) and deletes them by id.
        [Fact]
        public void CustomerIdFormat_InsertAndDelete_WriteTheTypeAndItsMapRow()
        {
            _b.Rows("COLUMNPROPERTY", "IsIdentity:int", "0");
            // The stored id 42 becomes the new document id as it stands.
            _b.Rows("Identity_Document_Types", "Identity_Doc_Id:int", "42");
            // The stored map id 8 becomes the map row's id in the same way.
            _b.Rows("entity_member_map", "entity_membermap_id:int", "8");
            // Body sends a PASS format of entity 5, with only the mode, the document id and the
            // map id varying.
            string Body(string mode, int id, int map) => "<I_AppMode>" + mode + "</I_AppMode><I_udtCustomer_Id_Format xmlns:d=\"http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.EntityMapping.FX\">"
                + "<d:Description>Passport</d:Description><d:Doc_Format_No>A9</d:Doc_Format_No><d:Doc_Format_No_Type>AN</d:Doc_Format_No_Type><d:Document_Type>PASS</d:Document_Type>"
                + "<d:Entity_Id>5</d:Entity_Id><d:Entity_MemberMap_Id>" + map + "</d:Entity_MemberMap_Id><d:IdType1>T1</d:IdType1><d:IdType2>T2</d:IdType2>"
                + "<d:Identity_Doc_Id>" + id + "</d:Identity_Doc_Id><d:IndividualNonIndividual>I</d:IndividualNonIndividual></I_udtCustomer_Id_Format>"
                + "<UserID>ops</UserID><ipAddress>10.0.0.1</ipAddress>";

            var (status, inserted) = Call("PelrorioEntityCustomerId", "IPelrorioEntityCustomerId", "DB_InsertUpdateDelete_Customer_Id_Format_Data", Body("Insert", 0, 0));
            string insertSql = _b.SqlOutput;
            var (_, deleted) = Call("PelrorioEntityCustomerId", "IPelrorioEntityCustomerId", "DB_InsertUpdateDelete_Customer_Id_Format_Data", Body("Delete", 42, 8));
            string deleteSql = _b.SqlOutput.Substring(insertSql.Length);

            Assert.True(status == 200, inserted);
            // The delete's reply is checked only for its response element.
            Assert.True(deleted.Contains("Response"), deleted);
            Assert.Contains("@intDocId=42 @entity_id=5 @Id_Doc_Type=PASS", insertSql);
            Assert.Contains("@Misc3=T1 @Misc4=T2", insertSql);
            Assert.Contains("'DT') @intEntMemberMap_Id=8 @entity_id=5", insertSql);
            Assert.Contains("@I_strOperation=I @I_Identity_Id=42", insertSql);
            Assert.Contains("@I_strOperation=D @I_Identity_Id=42", deleteSql);
            Assert.Contains("WHERE Identity_Doc_Id=@Identity_Doc_Id @Identity_Doc_Id=42", deleteSql);
            Assert.Contains("WHERE entity_membermap_id=@Entity_MemberMap_Id @Entity_MemberMap_Id=8", deleteSql);
        }

        // DB_InsertUpdateDelete_Event_CustomerType: an insert adds the type under the next id and its CT member map row, each audited;
        // a delete audits both and deletes them by id.
        [Fact]
        public void CustomerType_InsertAndDelete_WriteTheTypeAndItsMapRow()
        {
            _b.Rows("COLUMNPROPERTY", "IsIdentity:int", "0");
            // The stored type id 7 and map id 8 are bound as they stand for the insert, and the
            // delete sends the same 7 and 8.
            _b.Rows("Customer_Types", "Customer_Type_Id:int", "7");
            _b.Rows("entity_member_map", "entity_membermap_id:int", "8");
            // Body sends a RETAIL type of entity 5, with only the mode, the type id and the map id
            // varying.
            string Body(string mode, int id, int map) => "<I_AppMode>" + mode + "</I_AppMode><I_udtCustomer_Type xmlns:d=\"http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.EntityMapping.FX\">"
                + "<d:mCustomer_Type>RETAIL</d:mCustomer_Type><d:mCustomer_Type_Id>" + id + "</d:mCustomer_Type_Id><d:mDescription>Retail clients</d:mDescription><d:mEntity_Id>5</d:mEntity_Id>"
                + "<d:mEntity_MemberMap_Id>" + map + "</d:mEntity_MemberMap_Id><d:mIndividualNonIndividualCombined>I</d:mIndividualNonIndividualCombined></I_udtCustomer_Type>"
                + "<CustomerType_StrUseDynamicCustomer xmlns:d=\"http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.EntityMapping.FX\"/><strUserID>ops</strUserID><ip_address>10.0.0.1</ip_address>";

            var (status, inserted) = Call("PelroRioEntityCustomerType", "IPelroRioEntityCustomerType", "DB_InsertUpdateDelete_Event_CustomerType", Body("Insert", 0, 0));
            string insertSql = _b.SqlOutput;
            var (_, deleted) = Call("PelroRioEntityCustomerType", "IPelroRioEntityCustomerType", "DB_InsertUpdateDelete_Event_CustomerType", Body("Delete", 7, 8));
            string deleteSql = _b.SqlOutput.Substring(insertSql.Length);

            Assert.True(status == 200, inserted);
            Assert.True(deleted.Contains("Response"), deleted);
            Assert.Contains("@strUserID=ops @Entity_Id=5 @Customer_Type=RETAIL", insertSql);
            Assert.Contains("@intCustomer_Type_Id=7", insertSql);
            Assert.Contains("@Entity_Id ,@Member_Id ,'CT') @Entity_MemberMap_Id=8 @Entity_Id=5 @Member_Id=RETAIL", insertSql);
            Assert.Contains("WHERE Customer_Type_Id=@intCustomer_Type_Id @intCustomer_Type_Id=7", deleteSql);
            Assert.Contains("WHERE entity_membermap_id=@Entity_MemberMap_Id @Entity_MemberMap_Id=8", deleteSql);
        }

        // DB_Insert_Entity_Product (from the array's second element): a mapping of the entity's product that stands is logged (old and
        // new rows) and updated; a new one is logged and inserted under the next EPM_ID. DB_IU_EPM_Log alone logs an insert.
        [Fact]
        public void ProductMaster_EntityProducts_UpdatedOrInsertedAfterTheirLog()
        {
            // Entity 5 maps product 4 under EPM_ID 2; products 1 and 6 are not mapped.
            _b.Rows("Entity_Product_Mapping", "EPM_ID:int,EPM_ProductId:int,EPM_EntityId:int", "2,4,5");
            // Entity_Product_Mapping_Log is listed as a user table, so it is found for logging.
            _b.Rows("sysobjects", "name,xtype", "Entity_Product_Mapping_Log,U");
            // Map builds one active mapping of entity 5 for the given product.
            string Map(int product) => "<d:Entity_Product_Map><d:EPM_ActiveYN>Y</d:EPM_ActiveYN><d:EPM_AutoSubscribeYN>N</d:EPM_AutoSubscribeYN><d:EPM_EntityId>5</d:EPM_EntityId>"
                + "<d:EPM_ProductId>" + product + "</d:EPM_ProductId></d:Entity_Product_Map>";
            const string Ns = "xmlns:d=\"http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.ProductMaster\"";

            // Three maps are sent, 1, 4 and 6. The save starts at the second, so product 1 is
            // never written, 4 is updated with its old and new rows logged, and 6 is inserted.
            var (status, saved) = Product("DB_Insert_Entity_Product", "<I_udtEntityProduct " + Ns + ">" + Map(1) + Map(4) + Map(6) + "</I_udtEntityProduct>"
                + "<ip_address>10.0.0.1</ip_address><strUserID>ops</strUserID><I_SelectedEId>5</I_SelectedEId><I_UpdateId></I_UpdateId><I_ProductTag></I_ProductTag>");
            string saveSql = _b.SqlOutput;
            var (_, logged) = Product("DB_IU_EPM_Log", "<I_EPM_Data " + Ns + ">" + Map(6) + "</I_EPM_Data><ip_address>10.0.0.1</ip_address><strUserID>ops</strUserID>"
                + "<strIUDType>I</strIUDType><i>0</i><I_BandMode></I_BandMode>");
            string logSql = _b.SqlOutput.Substring(saveSql.Length);

            Assert.True(status == 200, saved);
            Assert.Contains(">true<", saved);
            Assert.Contains(">true<", logged);
            Assert.DoesNotContain("EPM_ProductId =1", saveSql);
            Assert.Contains("'O' As Old_New_Flag", saveSql);
            Assert.Contains("EPM_ID='2')", saveSql);
            Assert.Contains("UPDATE Entity_Product_Mapping SET  EPM_AutoSubscribeYN ='N' ,EPM_ActiveYN ='Y' WHERE EPM_ProductId =4 AND EPM_EntityId='5'", saveSql);
            // Product 6 gets EPM_ID 3, one more than the stored 2.
            Assert.Contains("VALUES (3, 5 , 6 ,'N','Y')", saveSql);
            Assert.Contains("INSERT INTO Entity_Product_Mapping_Log", logSql);
            // The log call writes entity 5, product 6 and the two flags.
            Assert.Contains("'5', '6', 'N', 'Y',", logSql);
        }

        // Cancellation_Reason_Setup_Rpt: the log rows of the entity, of the kinds asked (here inserts), of any login for "All".
        [Fact]
        public void ReasonSetup_Report_ReadsTheEntitysLogOfTheKindsAsked()
        {
            // Late belongs to entity 5 and Dup to entity 6.
            _b.Rows("Cancellation_Reason_Log", "ID:bigint,Unverified_Cancel_Reason,Entity,AuditActionBy", "1,Late,5,ops", "2,Dup,6,ops");

            var (status, rows) = Reason("Cancellation_Reason_Setup_Rpt", "<I_lngEntity>5</I_lngEntity><I_strLogin>All</I_strLogin><I_From_Date></I_From_Date><I_To_Date></I_To_Date>"
                + "<I_blnDateFlag>false</I_blnDateFlag><I_blnInsertFlag>true</I_blnInsertFlag><I_blnDeleteFlag>false</I_blnDeleteFlag><I_blnUpdateOldFlag>false</I_blnUpdateOldFlag>"
                + "<I_blnUpdateNewFlag>false</I_blnUpdateNewFlag>");

            Assert.True(status == 200, rows);
            Assert.Contains(">Late<", rows);
            Assert.DoesNotContain("Dup", rows);
            string sql = _b.SqlOutput;
            // Only inserts are asked for, so 'IN' sits between two blanks in the list.
            Assert.Contains("Entity = '5'  AND IUDType + Old_New_Flag in  (' ', 'IN', ' ')", sql);
            // With the login All, no AuditActionBy filter is added.
            Assert.DoesNotContain("AuditActionBy = @I_strLogin", sql);
        }

        // Check_Duplicate_ECBRecord counts the entity's rows of the currency (Count(EntCCY_Id)); in Edit mode only those of the same basis.
        [Fact]
        public void CurrencyBasis_CheckDuplicate_OnEditOnlyTheSameBasis()
        {
            // Entity 5 holds currency 31 at basis 360. Add with 365 counts every row of the
            // currency and finds one (true); Edit counts only basis 365 and finds none (false).
            _b.Rows("Entity_CCY_Basis", "EntCCY_Id:int,Entity_Id,CCY_Id,Basis", "14,5,31,360");
            string Ecb(string mode, int basis) => "<ecb_struct_array xmlns:d=\"http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.EntityCCYBasis\"><d:ECB><d:BASIS>" + basis
                + "</d:BASIS><d:CCY_ID>31</d:CCY_ID><d:ENTITY_ID>5</d:ENTITY_ID></d:ECB></ecb_struct_array><mode>" + mode + "</mode>";

            var (status, added) = Call("PelroRio_EntityCCyBasis", "IPelroRio_EntityCCyBasis", "Check_Duplicate_ECBRecord", Ecb("Add", 365));
            var (_, edited) = Call("PelroRio_EntityCCyBasis", "IPelroRio_EntityCCyBasis", "Check_Duplicate_ECBRecord", Ecb("Edit", 365));

            Assert.True(status == 200, added);
            Assert.Contains("Check_Duplicate_ECBRecordResult>true<", added);
            Assert.Contains("Check_Duplicate_ECBRecordResult>false<", edited);
            Assert.Contains("AND Basis =@BASIS", _b.SqlOutput);
        }

        // Check_Duplicate_Entity_ACType: true where the entity already has an account type of the code (Count(AC_Type_Id)).
        [Fact]
        public void AccountDefinition_CheckDuplicateType_OfTheEntitysCode()
        {
            _b.Rows("ACTypeDefinition", "Entity_Id,AC_Type_Code,AC_Type_Id:int", "5,NOSTRO,1");
            // ACTypeID 2 is sent and that id is left out of the count, so stored id 1 with NOSTRO
            // counts (true) and VOSTRO counts none (false).
            string Type(string code) => "<strAC_Type_Code>" + code + "</strAC_Type_Code><Entity_ID>5</Entity_ID><ACTypeID>2</ACTypeID>";

            var (status, dup) = Call("FXEntityACDef", "IEntityACDef", "Check_Duplicate_Entity_ACType", Type("NOSTRO"));
            var (_, fresh) = Call("FXEntityACDef", "IEntityACDef", "Check_Duplicate_Entity_ACType", Type("VOSTRO"));

            Assert.True(status == 200, dup);
            Assert.Contains("Check_Duplicate_Entity_ACTypeResult>true<", dup);
            Assert.Contains("Check_Duplicate_Entity_ACTypeResult>false<", fresh);
            Assert.Contains("AC_Type_Id <> @ACTypeID", _b.SqlOutput);
        }

        // Save_CustomerBookDealDetails: a row whose PairID the setup holds is updated, one without an id inserted, in one batch.
        [Fact]
        public void CustomerBookDeal_Save_UpdatesKnownIdsAndInsertsNew()
        {
            _b.Rows("FX_CustomerBookDeal_Setup", "CBD_ID:bigint,CBD_Pair", "4,EURUSD");
            // The column names of the DataSet table, in the order in which Row pairs them with
            // values.
            string[] cols = { "PairID", "FX_x0020_Type", "Resident_x0020_Y_x002F_N", "Type", "Pair", "Allowed_x0020_Y_x002F_N", "Active_x0020_Y_x002F_N" };
            // Row builds one R element, matching each column with the value at the same position.
            string Row(params string[] v) => "<R>" + string.Concat(System.Linq.Enumerable.Select(cols, (c, i) => "<" + c + ">" + v[i] + "</" + c + ">")) + "</R>";
            // table is a DataSet written as XML: an inline schema with every column a string, then
            // a diffgram holding two rows. Row one has PairID 4, which the set-up holds; row two
            // has no PairID.
            string table = "<dtSavedetails><xs:schema id=\"S\" xmlns:xs=\"http://www.w3.org/2001/XMLSchema\" xmlns:msdata=\"urn:schemas-microsoft-com:xml-msdata\"><xs:element name=\"S\" msdata:IsDataSet=\"true\" msdata:MainDataTable=\"R\">"
                + "<xs:complexType><xs:choice maxOccurs=\"unbounded\"><xs:element name=\"R\"><xs:complexType><xs:sequence>"
                + string.Concat(System.Linq.Enumerable.Select(cols, c => "<xs:element name=\"" + c + "\" type=\"xs:string\" minOccurs=\"0\"/>"))
                + "</xs:sequence></xs:complexType></xs:element></xs:choice></xs:complexType></xs:element></xs:schema><diffgr:diffgram xmlns:diffgr=\"urn:schemas-microsoft-com:xml-diffgram-v1\"><S xmlns=\"\">"
                + Row("4", "SPOT", "Y", "RETAIL", "EURUSD", "Y", "N") + Row("", "FWD", "N", "CORP", "USDJPY", "N", "Y") + "</S></diffgr:diffgram></dtSavedetails>";

            var (status, saved) = Call("FX_CustomerBookDeal", "IFX_CustomerBookDeal", "Save_CustomerBookDealDetails", table);

            Assert.True(status == 200, saved);
            Assert.Contains("Save_CustomerBookDealDetailsResult>Db_Successful<", saved);
            string sql = _b.SqlOutput;
            Assert.Contains("CBD_FX_Type = 'SPOT'", sql);
            Assert.Contains("WHERE CBD_ID = '4'", sql);
            // Whitespace runs are collapsed before the search, so the statement's layout does not
            // matter. The inserted values are row two's, in column order after PairID.
            Assert.Contains("VALUES ( 'FWD' ,'N' ,'CORP' ,'USDJPY' ,'N' ,'Y')", System.Text.RegularExpressions.Regex.Replace(sql, @"\s+", " "));
        }

        // The three audit writes, called as operations: each uses the accessor that its caller (an insert, update or delete, tested
        // above) has opened, so alone it has none and answers false before any SQL.
        [Fact]
        public void AuditTrails_CalledAlone_AnswerFalseWithoutSql()
        {
            // Each audit operation is called on its own with a full set of arguments, and all
            // three answer false.
            var (status, language) = Language("DB_Audit_Trail_Language_Master", "<I_strOperation>I</I_strOperation><I_Language_Id>3</I_Language_Id><AppUser>ops</AppUser><I_Language_Name>Lao</I_Language_Name><ip_address>127.0.0.1</ip_address>");
            var (_, master) = Master("Get_Audit_Trail_Entity_Master", "<I_strOperation>I</I_strOperation><I_Entity_Id>5</I_Entity_Id><CurrentHostIPAddress>127.0.0.1</CurrentHostIPAddress><UserID>ops</UserID>");
            var (_, langEvent) = LangEvent("Get_Audit_Trail_EntityLanguageEvent", "<UserID>ops</UserID><I_strOperation>I</I_strOperation><I_TDP_Id>3</I_TDP_Id><CurrentHostIPAddress>127.0.0.1</CurrentHostIPAddress>");

            Assert.True(status == 200, language);
            Assert.Contains("DB_Audit_Trail_Language_MasterResult>false<", language);
            Assert.Contains("Get_Audit_Trail_Entity_MasterResult>false<", master);
            Assert.Contains("Get_Audit_Trail_EntityLanguageEventResult>false<", langEvent);
            // No _Log table appears anywhere in the SQL, so none of the three calls wrote.
            Assert.DoesNotContain("_Log", _b.SqlOutput);
        }
    }
}
