using Xunit;

namespace BackEnd.Tests
{
    /// <summary>165_PelroRio: the entity and FX set-up services, as the host hosts them.</summary>
    [Collection("BackEnd")]
    public class PelroRio165Tests
    {
        private readonly BackEndFixture _b;

        public PelroRio165Tests(BackEndFixture b)
        {
            _b = b;
        }

        private (int Status, string Body) Call(string service, string contract, string operation, string body)
        {
            var (status, answer) = _b.Soap(_b.Address("165_PelroRio", service), contract, operation, body);
            return ((int)status, answer);
        }

        private (int Status, string Body) Master(string operation, string body = "")
        {
            return Call("PelroRio_EntityMaster", "IPelroRio_EntityMaster", operation, body);
        }

        // Entity master look-ups, each a SELECT mapped onto its contract: DB_Get_Rateset (active rate sets),
        // DB_Get_Volset, DB_Get_CCY (the definition database's asset codes), DB_Get_Parent_Entity.
        [Fact]
        public void EntityMaster_LookUps_MapTheirTablesRows()
        {
            _b.Rows("rateset_master", "rateset_name,rateset_id,activeyn", "RS1,11,Y", "RS2,12,N");
            _b.Rows("volset_master", "volset_name,volset_id,activeyn", "VS1,21,Y");
            _b.Rows("AssetDef", "Code,TypeAsset", "EUR,FX");
            _b.Rows("entity_master", "entity_name,entity_id,activeYN,VerifyYN", "Bank1,5,Y,Y", "Bank2,6,N,Y");

            var (status, rates) = Master("DB_Get_Rateset");
            var (_, vols) = Master("DB_Get_Volset");
            var (_, ccys) = Master("DB_Get_CCY");
            var (_, parents) = Master("DB_Get_Parent_Entity");

            Assert.True(status == 200, rates);
            Assert.Contains("rateset_name>RS1<", rates);
            Assert.DoesNotContain("RS2", rates);
            Assert.Contains("Volset_name>VS1<", vols);
            Assert.Contains("Code>EUR<", ccys);
            Assert.Contains("entity_name>Bank1<", parents);
            Assert.DoesNotContain("Bank2", parents);
            Assert.Contains("FROM PelroRioDefinition..AssetDef", _b.SqlOutput);
        }

        // The master's rows, filtered by code when one is given; none answers an empty list.
        [Fact]
        public void EntityMaster_Data_FilteredByCode()
        {
            _b.Rows("entity_master", "entity_code,entity_name,Rateset_name,entity_id", "E1,Bank1,RS1,5", "E2,Bank2,RS1,6");

            var (status, one) = Master("DB_Get_Entity_Master_Data", "<I_Code>E2</I_Code><I_Name></I_Name>");

            Assert.True(status == 200, one);
            Assert.Contains("entity_name>Bank2<", one);
            Assert.DoesNotContain("Bank1", one);
            Assert.Contains("And Entity_Code=@I_Code", _b.SqlOutput);
        }

        // The duplicate check of a code and name: true only when the master holds the pair.
        [Fact]
        public void EntityMaster_CheckDuplicate_TrueOnlyForTheStoredPair()
        {
            _b.Rows("Entity_master", "entity_code,entity_name", "E1,Bank1");

            var (status, dup) = Master("CheckDuplicateEntityMaster", "<entityCode>E1</entityCode><entityName>Bank1</entityName>");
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
            var (status, deleted) = Master("DB_Delete_Entity_Master_Data", "<CurrentHostIPAddress>127.0.0.1</CurrentHostIPAddress><UserID>ops</UserID><I_Entity_Id>5,6</I_Entity_Id>");
            var (_, switched) = Master("DB_Activate_Deactivate", "<I_Entity_Id>7</I_Entity_Id><I_ActiveDeactivate>Y</I_ActiveDeactivate><UserID>ops</UserID><CurrentHostIPAddress>127.0.0.1</CurrentHostIPAddress>");

            Assert.True(status == 200, deleted);
            Assert.Contains("DB_Delete_Entity_Master_DataResult>true<", deleted);
            Assert.Contains("DB_Activate_DeactivateResult>true<", switched);
            string sql = _b.SqlOutput;
            Assert.Contains("Delete from PelroRioCommon..Entity_Master with (rowlock) Where Entity_Id = @myarray", sql);
            Assert.Contains("@myarray=6", sql);
            Assert.Contains("SET ActiveYN ='N'", sql);
            Assert.Contains("Entity_Master_Log", sql);
        }

        private (int Status, string Body) Ess(string operation, string body = "")
        {
            return Call("EntitySystemState", "IEntitySystemState", operation, body);
        }

        // System state look-ups: GetRatesets (active FX rate sets), DB_Get_Trading_Time (each entity's trading hours),
        // DB_Get_Entity_Details (the entities mapped to a login).
        [Fact]
        public void SystemState_LookUps_MapTheirRows()
        {
            _b.Rows("FX_RateSet_Master", "RatesetID:int,RatesetDisplayName,FXActiveYN", "3,Spot,Y", "4,Old,N");
            _b.Rows("Entity_TimeZone_Master", "ETM_EntityID:bigint,ETM_Trading_StartTime,ETM_Trading_EndTime", "5,08:00,17:00");
            _b.Rows("Entity_Member_Map", "Member_ID,Entity_ID,Entity_Name,Member_Type", "ops,5,Bank1,L", "bob,6,Bank2,L");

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

        private (int Status, string Body) Product(string operation, string body = "")
        {
            return Call("PelroRio_ProductMaster", "IProductMaster", operation, body);
        }

        // Product master reads: DB_GetActive_Products, DB_GetInternalProductClass (Common_Data), and
        // DB_GetProduct_Informations, whose flag adds the document type column.
        [Fact]
        public void ProductMaster_Reads_MapTheProductClassRows()
        {
            _b.Rows("Product_Class", "Product_Id:int,Product_Name,ProductId:bigint,ProductCode,ProductName,ProductDocumentType", "4,FX Spot,4,FXS,FX Spot,TS");
            _b.Rows("Common_Data", "Data_Value,Data_Type", "FX,Internal_Product_Class", "X,Other");

            var (status, active) = Product("DB_GetActive_Products");
            var (_, classes) = Product("DB_GetInternalProductClass");
            var (_, plain) = Product("DB_GetProduct_Informations", "<flag>false</flag>");
            var (_, withType) = Product("DB_GetProduct_Informations", "<flag>true</flag>");

            Assert.True(status == 200, active);
            Assert.Contains("Product_Name>FX Spot<", active);
            Assert.Contains("Data_Value>FX<", classes);
            Assert.DoesNotContain(">X<", classes);
            Assert.Contains("ProductCode>FXS<", plain);
            Assert.Contains("ProductDocumentType>TS<", withType);
            string sql = _b.SqlOutput;
            Assert.Contains("CustomerExcludeInclude  FROM PelroRioCommon..Product_Class", sql);
            Assert.Contains(",Product_Document_Type as [ProductDocumentType]", sql);
        }

        // The delete of a comma list of product ids, each quoted.
        [Fact]
        public void ProductMaster_Delete_QuotesEachId()
        {
            var (status, deleted) = Product("DB_DeleteProduct_Informations", "<sProductIds>3,7</sProductIds>");

            Assert.True(status == 200, deleted);
            Assert.Contains("DB_DeleteProduct_InformationsResult>true<", deleted);
            Assert.Contains("Product_Class WHERE Product_Id IN ('3','7')", _b.SqlOutput);
        }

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
            _b.Rows("Source_System_Master", "SSM_ID:int,SSM_Code,SSM_Entity_Id", "1,MX,5");

            var (status, stored) = Call("SourceSystemService", "ISourceSystemService", "insert_Update_Data", SourceSystem("MX"));
            var (_, added) = Call("SourceSystemService", "ISourceSystemService", "insert_Update_Data", SourceSystem("CAL"));

            Assert.True(status == 200, stored);
            Assert.Contains("insert_Update_DataResult>Exist<", stored);
            Assert.Contains("insert_Update_DataResult>I<", added);
            Assert.Contains("insert into PelroRioCommon..source_system_master (SSM_Code", _b.SqlOutput);
        }

        private (int Status, string Body) Reason(string operation, string body)
        {
            return Call("ReasonSetup", "IReasonSetup", operation, body);
        }

        // The reason grid and the reason check read the table of their mode: cancellation reasons or limit descriptions.
        [Fact]
        public void ReasonSetup_GridAndCheck_ReadTheTableOfTheMode()
        {
            _b.Rows("Cancellation_Reason", "ID:int,Unverified_Cancel_Reason", "1,Client asked");
            _b.Rows("LimitDescriptiveFieldsSetting", "ID:int,Description,Code", "2,Desk limit,DL");

            var (status, cancels) = Reason("DisplayGridData", "<mode>Cancellation</mode>");
            var (_, descriptions) = Reason("DisplayGridData", "<mode>Description</mode>");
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
            var (status, marked) = Reason("DeleteReason", "<mode>CANCELLATION</mode><Code>4</Code>");
            var (_, deleted) = Reason("DeleteReason", "<mode>DESCRIPTION</mode><Code>5</Code>");

            Assert.True(status == 200, marked);
            Assert.Contains("DeleteReasonResult>true<", marked);
            Assert.Contains("DeleteReasonResult>true<", deleted);
            string sql = _b.SqlOutput;
            Assert.Contains("SET DeletedYN = 'Y'", sql);
            Assert.Contains("Delete from PelroRioCommon..[LimitDescriptiveFieldsSetting]", sql);
            Assert.Contains("@Code=5", sql);
        }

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
            Assert.Contains("where ID='1'", _b.SqlOutput);
        }

        // The currency duplicate check counts a code's pairs: on the group, the pair given only; else any pair of the code.
        [Fact]
        public void PromotionCode_CheckDuplicateCcy_CountsThePairOnlyOnTheGroup()
        {
            _b.Rows("Promotion_Code_Ccy", "PC_ID,CCY_Pair", "1,EURUSD");

            var (status, pair) = Promo("CheckDuplicatePromoCodeCcy", "<PC_ID>1</PC_ID><Ccypair>USDJPY</Ccypair><chkONGrp>true</chkONGrp>");
            var (_, code) = Promo("CheckDuplicatePromoCodeCcy", "<PC_ID>1</PC_ID><Ccypair>USDJPY</Ccypair><chkONGrp>false</chkONGrp>");

            Assert.True(status == 200, pair);
            Assert.Contains("CheckDuplicatePromoCodeCcyResult>false<", pair);
            Assert.Contains("CheckDuplicatePromoCodeCcyResult>true<", code);
        }

        private (int Status, string Body) ConfigView(string operation, string body)
        {
            return Call("Pelrorio_CFGVIEW", "IPelrorio_CFGVIEW", operation, body);
        }

        // The configuration viewer's id look-ups (entity by name, setting by name, each upper-cased; 0 when none).
        [Fact]
        public void ConfigView_IdLookUps_AnswerTheIdOrZero()
        {
            _b.Rows("entity_master", "entity_id:int,entity_name", "5,BANK1");

            var (status, entity) = ConfigView("DB_Get_Entity_Id", "<I_Entity_Name> bank1 </I_Entity_Name>");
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
            int update = sql.IndexOf("Default_Value=@I_Config_Value");
            Assert.True(update > 0, sql);
            Assert.Contains("@I_Config_Value=Y", sql);
            Assert.True(sql.IndexOf("config_settings_log") < update && sql.LastIndexOf("config_settings_log") > update, sql);
        }

        // An entity pair is a duplicate on insert when the entity, type, pair and product stand; on update
        // only when its priority and allowed flag are the same too.
        [Fact]
        public void EntityPair_IsDuplicate_ComparesPriorityOnlyOnUpdate()
        {
            _b.Rows("Entity_Tradable_Pair", "Entity_Name,Pair_Type,Cross_Pair,Priority,Allowed_YN,Product_Id", "Bank1,D,EURUSD,1,Y,4");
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
            _b.Rows("RATESET_MASTER", "RateSet_Id:bigint,RateSet_Name,CreatedBy,ACTIVEYN", "1,Retail,ops,Y", "2,Gone,ops,N");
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
            string officer = "<strAddQueue xmlns:d=\"http://schemas.datacontract.org/2004/07/PelroRio.DataContract.CreditOfficer\"><d:CreditOfficerDetail>"
                + "<d:CreatedBy>ops</d:CreatedBy><d:EmailId>bo@bank.test</d:EmailId><d:Eng_Name>Bo Chan</d:Eng_Name>"
                + "<d:OfficerCode>CO2</d:OfficerCode></d:CreditOfficerDetail></strAddQueue>";

            var (status, list) = Call("CreditOfficer", "ICreditOfficer", "DisplayCreditOfficer", "");
            var (_, inserted) = Call("CreditOfficer", "ICreditOfficer", "InsertCreditOfficer", officer);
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
            _b.Rows("Quote_Validity_Time_By_DealType", "EntityID:bigint,Channel,DealType,RFQ_Time:int", "5,WEB,SPOT,30", "5,API,FWD,45");
            _b.Rows("Product_Class", "Product_ID:bigint,Product_Code,Product,Internal_Product_Class", "4,FXS,FXS  ( FX Spot ),FX", "9,BND,Bond,B");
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
            _b.Rows("Threshold_RuleID_Setup", "THR_RuleID:bigint,THR_ActionType,THR_Product,THR_UID,THR_RateSet_Name", "3,B,FXS,ops,Retail");
            string Rule(int id) => "<objThresholdRule xmlns:d=\"http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Threshold\">"
                + "<d:THR_ActionType>B</d:THR_ActionType><d:THR_Product>FXS</d:THR_Product><d:THR_RateSet_Name>Retail</d:THR_RateSet_Name>"
                + "<d:THR_RuleID>" + id + "</d:THR_RuleID><d:THR_UID>ops</d:THR_UID></objThresholdRule>";

            var (status, stored) = Call("FX_Threshold_Setup", "IFX_Threshold_Setup", "Insert_Threshold_RuleID", Rule(3));
            Assert.DoesNotContain("INSERT INTO", _b.SqlOutput);
            var (_, added) = Call("FX_Threshold_Setup", "IFX_Threshold_Setup", "Insert_Threshold_RuleID", Rule(7));

            Assert.True(status == 200, stored);
            Assert.DoesNotContain("Insert_Threshold_RuleIDResult>", stored);
            Assert.Contains("Insert_Threshold_RuleIDResult>3<", added);
            Assert.Contains("@THR_RuleID=7", _b.SqlOutput);
        }

        // The business date: an entity's trade date rows; setting it where the entity keeps no time zone succeeds with
        // nothing to roll over (002's Db_Successful is the service's success).
        [Fact]
        public void BusinessDate_ReadAndSetWithoutTimeZone()
        {
            _b.Rows("PELRORIO_TRADE_DATE", "FTD_ID:bigint,FTD_Entity_ID:bigint,FTD_Transaction_Date", "1,5,14-Dec-2026", "2,6,13-Dec-2026");

            var (status, dates) = Call("BusinessDate", "IBusinessDate", "GetBusinessDate", "<Entity_ID>5</Entity_ID>");
            var (_, set) = Call("BusinessDate", "IBusinessDate", "SetBusinessDate", "<Entity_ID>5</Entity_ID><ApplicationMode>BZDTUP</ApplicationMode><FTD/>");

            Assert.True(status == 200, dates);
            Assert.Contains("FTD_Transaction_Date>14-Dec-2026<", dates);
            Assert.DoesNotContain("13-Dec-2026", dates);
            Assert.Contains("SetBusinessDateResult>true<", set);
        }

        // Customer book deals: the FX customer types (Common_Data) and the delete of a list of ids, answered as success.
        [Fact]
        public void CustomerBookDeal_TypesAndDelete()
        {
            _b.Rows("Common_Data", "Data_Value,Data_Type", "RETAIL,FX_Customer_Type", "X,Other");

            var (status, types) = Call("FX_CustomerBookDeal", "IFX_CustomerBookDeal", "Get_FX_CustomerType", "");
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
            _b.Rows("Identity_Document_Types", "Id_Doc_Type,Entity_Id", "PASS,5");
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
            _b.Rows("Purpose_Code", "Purpose_Code:bigint,Limit_Purpose", "101,TRADE");
            string Item(int code, string side) => "<d:PurposeCode_Data><d:Allow_FWC_YN>Y</d:Allow_FWC_YN><d:Buy_sell_Purpose>" + side + "</d:Buy_sell_Purpose>"
                + "<d:Description>d" + code + "</d:Description><d:EnglishDescription>Trade</d:EnglishDescription><d:Limit_Purpose>TRADE</d:Limit_Purpose>"
                + "<d:Purpose_Code>" + code + "</d:Purpose_Code></d:PurposeCode_Data>";
            string body = "<objSavedata xmlns:d=\"http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.PurposeCode\">" + Item(101, "Both") + Item(202, "Buy")
                + "</objSavedata><UserID>ops</UserID>";

            var (status, saved) = Call("FX_PurposeCode_Setup", "IFX_PurposeCode_Setup", "Save_PuposeCodeDetails", body);

            Assert.True(status == 200, saved);
            Assert.Contains("Save_PuposeCodeDetailsResult>true<", saved);
            string sql = _b.SqlOutput;
            Assert.Contains(",Buy_sell_Purpose ='BS'", sql);
            Assert.Contains("@Description=d101", sql);
            Assert.Contains("INSERT INTO PelroRioCommon..Purpose_code", sql);
            Assert.Contains(",'B'", sql);
            Assert.Contains("@Description=d202", sql);
        }

        private (int Status, string Body) LangEvent(string operation, string body = "")
        {
            return Call("PelroRio_EntityLanguageEvent", "IPelroRio_EntityLanguageEvent", operation, body);
        }

        // Entity language event look-ups: DB_Get_Product_Details, DB_Get_Template_Master, DB_Get_Template_Code (by id,
        // "" when none) and DB_Get_Event_Master (one event by id).
        [Fact]
        public void LanguageEvent_LookUps_ReadTheirTables()
        {
            _b.Rows("product_class", "product_id:bigint,product_code,product_name", "4,FXS,FX Spot");
            _b.Rows("template_master", "template_Id:int,template_name,template_code", "7,Confirm,CNF");
            _b.Rows("event_master", "event_Id:int,event_name", "1,Booked", "2,Cancelled");

            var (status, products) = LangEvent("DB_Get_Product_Details");
            var (_, templates) = LangEvent("DB_Get_Template_Master");
            var (_, code) = LangEvent("DB_Get_Template_Code", "<I_Template_Id>7</I_Template_Id>");
            var (_, none) = LangEvent("DB_Get_Template_Code", "<I_Template_Id>8</I_Template_Id>");
            var (_, events) = LangEvent("DB_Get_Event_Master", "<I_All></I_All><I_Event_Id>2</I_Event_Id>");

            Assert.True(status == 200, products);
            Assert.Contains(">FX Spot<", products);
            Assert.Contains(">Confirm<", templates);
            Assert.Contains("DB_Get_Template_CodeResult>CNF<", code);
            Assert.DoesNotContain("CNF", none);
            Assert.Contains(">Cancelled<", events);
            Assert.DoesNotContain("Booked", events);
        }

        // The currency basis's entity list: with backward compatibility on, SysAdm sees every active verified entity and
        // another user the entities mapped to it; off, the active mapped entities.
        [Fact]
        public void CcyBasis_EntityList_ByCompatibilityAndUser()
        {
            _b.Rows("Entity_Master", "Entity_ID:bigint,Entity_Name,activeyn,verifyyn", "5,Bank1,Y,Y", "6,Bank2,Y,N");
            string Body(string user, string flag) => "<UserName>" + user + "</UserName><strCcyBasisenablebackwardcompatibility xmlns:d=\"http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.EntityCCYBasis\">"
                + "<d:strCcyBasisenablebackwardcompatibility>" + flag + "</d:strCcyBasisenablebackwardcompatibility></strCcyBasisenablebackwardcompatibility><CSV_MappedEntities>5,6</CSV_MappedEntities>";

            var (status, admin) = Call("PelroRio_EntityCCyBasis", "IPelroRio_EntityCCyBasis", "GetComboCollectionForEntity", Body("sysadm", "Y"));
            string adminSql = _b.SqlOutput;
            var (_, user) = Call("PelroRio_EntityCCyBasis", "IPelroRio_EntityCCyBasis", "GetComboCollectionForEntity", Body("ops", "Y"));
            var (_, off) = Call("PelroRio_EntityCCyBasis", "IPelroRio_EntityCCyBasis", "GetComboCollectionForEntity", Body("ops", "N"));

            Assert.True(status == 200, admin);
            Assert.Contains(">Bank1<", admin);
            Assert.DoesNotContain("Bank2", admin);
            Assert.Contains("where activeyn='y' and verifyyn='y'", adminSql);
            Assert.Contains(">Bank2<", user);
            Assert.Contains(">Bank2<", off);
            Assert.Contains("WHERE ActiveYN = 'Y' and entity_code not in", _b.SqlOutput);
        }

        // The FX cash pricer (DCD database): an entity's fields of a mode, and the duplicate check that answers true
        // (free to save) only when no other row of the entity and mode has the field name.
        [Fact]
        public void FxCashPricer_DetailAndDuplicateCheck()
        {
            _b.Rows("FXCASHPricerMetaDATA", "ID:int,FieldName,Mode,EntityID:bigint", "1,Spot,M,5", "2,Fwd,A,5");

            var (status, detail) = Call("FxCashPricer", "IFxCashPricer", "GetFxCashPricerDetail", "<EntityId>5</EntityId><Mode>M</Mode><PageNumber>1</PageNumber><PageSize>20</PageSize><SearchText></SearchText>");
            var (_, taken) = Call("FxCashPricer", "IFxCashPricer", "CheckDuplicateRecords", "<FieldName>Spot</FieldName><Mode>M</Mode><EntityID>5</EntityID><ID></ID>");
            var (_, free) = Call("FxCashPricer", "IFxCashPricer", "CheckDuplicateRecords", "<FieldName>Swap</FieldName><Mode>M</Mode><EntityID>5</EntityID><ID></ID>");

            Assert.True(status == 200, detail);
            Assert.Contains(">Spot<", detail);
            Assert.DoesNotContain("Fwd", detail);
            Assert.Contains("CheckDuplicateRecordsResult>false<", taken);
            Assert.Contains("CheckDuplicateRecordsResult>true<", free);
            Assert.Contains("FROM PelroRioDCD..FXCASHPricerMetaDATA", _b.SqlOutput);
        }
    }
}
