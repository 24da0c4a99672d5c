/*
 * Exercises the underlying setup SOAP service through the shared BackEnd fixture, each fact
 * covering one operation or a related group of them. A fact seeds table or procedure rows with
 * _b.Rows, sends an operation through Call, and then checks the raw answer text. Call posts the
 * body to the IUnderlyingSetup contract and requires HTTP 200. Writes are checked by searching
 * _b.SqlOutput for statement text and logged parameter values, so the assertions pin both the SQL
 * wording and values derived from the seeded rows, such as a next ID one above a seeded MAXVAL.
 * Matching is by substring, so namespace prefixes in the answer do not matter, but spacing inside
 * the asserted SQL does.
 */
using Xunit;

namespace BackEnd.Tests
{
    /// <summary>264_PelroRioServicesUnderlyingSetup: the underlying setup service (UnderlyingSetupService), as the host hosts it.</summary>
    [Collection("BackEnd")]
    public class UnderlyingSetupTests
    {
        /// <summary>
        /// Declares the prefix a for the service's data contract namespace. Bodies splice it into a
        /// parameter element so the a:-prefixed members inside bind to the contract type; facts
        /// that send types of the market services contract declare that namespace inline instead.
        /// </summary>
        private const string Dc = "xmlns:a=\"http://schemas.datacontract.org/2004/07/PelroRio.Services.UnderlyingSetup\"";
        /// <summary>
        /// The collection fixture shared by the classes of the BackEnd collection; it gives the
        /// service address, seeds rows and exposes the SQL text the assertions read.
        /// </summary>
        private readonly BackEndFixture _b;

        /// <summary>
        /// xUnit passes the single fixture instance of the BackEnd collection to each instance of
        /// this class.
        /// </summary>
        public UnderlyingSetupTests(BackEndFixture b)
        {
            _b = b;
        }

        /// <summary>
        /// Sends one operation to UnderlyingSetupService and returns the raw SOAP response text.
        /// body holds only the parameter elements of the operation, in the names the contract
        /// expects, or is empty for operations that take none.
        /// </summary>
        private string Call(string operation, string body)
        {
            var (status, answer) = _b.Soap(_b.Address("264_PelroRioServicesUnderlyingSetup", "UnderlyingSetupService"), "IUnderlyingSetup", operation, body);
            // A fault or any other status stops the fact here, with the response text as the
            // failure message so the fault detail shows in the output.
            Assert.True(200 == (int)status, answer);
            // Callers match fragments such as Result>true< or :Code>X<, which hold whatever
            // namespace prefix the serializer chose.
            return answer;
        }

        /// <summary>
        /// The maker-checker flag updates of an AssetDef row: DB_ActDeactAssetDef (D is stored as 0, anything else as 1, the activation
        /// flag with it: it tested the stored flag for A, so it was always 0),
        /// DB_ActDeactAssetDef_EQC (the same, in a transaction), DB_ActivateDeactivateAssetDef (the flag as given),
        /// Update_RejectFlagAssetDef_MIDENO and Update_VerifiyFlagAssetDef (N leaves the row pending, anything else verified).
        /// </summary>
        [Fact]
        public void AssetDefFlagUpdates_SetTheFlagsOfTheRow()
        {
            // Each call gets a distinct ID so its logged parameters can be told apart below: 9 and
            // 7702 for the two flag values of DB_ActDeactAssetDef, 8 for the _EQC form, 7 for the
            // as-given form, 6 for the reject and 5 for the verify.
            Assert.Contains("Result>true<", Call("DB_ActDeactAssetDef", "<intID>9</intID><strADFlag>D</strADFlag>"));
            Assert.Contains("Result>true<", Call("DB_ActDeactAssetDef", "<intID>7702</intID><strADFlag>A</strADFlag>"));
            Assert.Contains("Result>true<", Call("DB_ActDeactAssetDef_EQC", "<intID>8</intID><strADFlag>A</strADFlag>"));
            Assert.Contains("Result>true<", Call("DB_ActivateDeactivateAssetDef", "<intID>7</intID><strADFlag>A</strADFlag>"));
            Assert.Contains("Result>true<", Call("Update_RejectFlagAssetDef_MIDENO", "<intID>6</intID><Rejected_YN>Y</Rejected_YN><Rejected_At>today</Rejected_At><Rejected_By>chk</Rejected_By>"));
            Assert.Contains("Result>true<", Call("Update_VerifiyFlagAssetDef", "<intID>5</intID><strverifyFlag>N</strverifyFlag><strUserID>chk</strUserID>"));

            string sql = _b.SqlOutput;
            // The statement text is matched literally, spacing around WHERE included, and both
            // ActivationFlag literals must appear, one for each flag value sent.
            Assert.Contains("SET MakerActiveYN = @strADFlag , ActivationFlag = '0' , IsVerify = 'N'WHERE ID = @intID", sql);
            Assert.Contains("@strADFlag=0 @intID=9", sql);
            Assert.Contains("SET MakerActiveYN = @strADFlag , ActivationFlag = '1' , IsVerify = 'N'WHERE ID = @intID", sql);
            Assert.Contains("@strADFlag=1 @intID=7702", sql);
            Assert.Contains("@strADFlag=1 @intID=8", sql);
            // ID 7 keeps the letter A, unlike the translated 1 logged for IDs 7702 and 8.
            Assert.Contains("@strADFlag=A @intID=7", sql);
            Assert.Contains("SET Rejected_YN= @Rejected_YN,Rejected_At = @Rejected_At ,Rejected_By = @Rejected_By WHERE ID = @intID", sql);
            Assert.Contains("@intID=6 @Rejected_YN=Y", sql);
            // The verify call sent N, so the log carries @strPending=P, with the checker's user ID
            // bound as @Verified_By.
            Assert.Contains("@strverifyFlag=N @strPending=P @intID=5 @Verified_By=chk", sql);
        }

        /// <summary>The lists of the common data by type: getMarketType, getAssetType, GetCity, GetSubSector and GetAssetGroupDetails_PairCrosses.</summary>
        [Fact]
        public void CommonDataLists_AnswerTheRowsOfTheirType()
        {
            // Each Common_Data row carries the Data_Type that the lists filter on; one row per
            // type lets each call be shown to pick only its own.
            _b.Rows("Common_Data", "Code,Value,Data_Type", "EQ,1,Market_Type", "Stock,1,Asset_Class", "Paris,,City", "Banks,,Sub_Sector", ",Growth,Asset_Group");
            // A sysobjects row naming Common_Data is seeded too, so a lookup of that table name
            // there finds a row.
            _b.Rows("sysobjects", "name", "Common_Data");

            Assert.Contains(":Code>EQ<", Call("getMarketType", ""));
            Assert.Contains(":Code>Stock<", Call("getAssetType", ""));
            Assert.Contains(":Code>Paris<", Call("GetCity", ""));
            Assert.Contains(":Code>Banks<", Call("GetSubSector", ""));
            // The Asset_Group row has an empty Code and is recognised by its Value. The absence of
            // Paris, the City row, shows this list is limited to its own type.
            string groups = Call("GetAssetGroupDetails_PairCrosses", "");
            Assert.Contains(":Value>Growth<", groups);
            Assert.DoesNotContain("Paris", groups);
        }

        /// <summary>
        /// DB_GetFXRate reads the single seeded USD to SGD spot rate. Asked in that direction it
        /// answers 1.25; asked in reverse it answers 1 / 1.25 = 0.8; for a currency against itself
        /// it answers 1, even though no EUR row is seeded.
        /// </summary>
        [Fact]
        public void DB_GetFXRate_TakesTheDirectRateOrInvertsTheReverseOne()
        {
            // Only one direction is stored, so the reverse lookup has to derive its answer from
            // this row.
            _b.Rows("RatesSpotRates", "DepositCurrency,AlternateCurrency,CurrencySpotRate:decimal", "USD,SGD,1.25");

            Assert.Contains("DB_GetFXRateResult>1.25<", Call("DB_GetFXRate", "<strCcy1>USD</strCcy1><strCcy2>SGD</strCcy2>"));
            Assert.Contains("DB_GetFXRateResult>0.8<", Call("DB_GetFXRate", "<strCcy1>SGD</strCcy1><strCcy2>USD</strCcy2>"));
            Assert.Contains("DB_GetFXRateResult>1<", Call("DB_GetFXRate", "<strCcy1>EUR</strCcy1><strCcy2>EUR</strCcy2>"));
        }

        /// <summary>
        /// GetAllAssetDeatils_AssetDef_EQC passes its filters to USPGetUnderlyingSetupDetails and
        /// answers the rows the procedure yields.
        /// </summary>
        [Fact]
        public void GetAllAssetDeatils_AssetDef_EQC_PagesTheProcedureRows()
        {
            _b.Rows("USPGetUnderlyingSetupDetails", "ID:bigint,Code,LongName", "3,AAPL,Apple Inc");

            string body = Call("GetAllAssetDeatils_AssetDef_EQC", "<isMakerModeON>Y</isMakerModeON><StrViewData>ALL</StrViewData><filter>EQ</filter><Pageno>2</Pageno><RowsPerPage>50</RowsPerPage>");

            Assert.Contains(":Code>AAPL<", body);
            // Pageno is bound as @PageCount and RowsPerPage as @PageSize, so page 2 of 50 rows is
            // logged as @PageCount=2 @PageSize=50.
            Assert.Contains("USPGetUnderlyingSetupDetails @isMakerModeON=Y @StrViewData=ALL @filter=EQ @PageCount=2 @PageSize=50", _b.SqlOutput);
        }

        [Fact]
        public void DB_InsertUpdate_DCDAssets_InsertsWithTheNextIdOrUpdatesByTicker()
        {
            // MAXVAL 41 is the highest Assets ID the insert sees, so the new row is expected to
            // take 42.
            _b.Rows("Assets", "MAXVAL:int", "41");

            Assert.Contains("Result>true<", Call("DB_InsertUpdate_DCDAssets", "<I_InsertUpdateType>I</I_InsertUpdateType><I_strCode>AAPL</I_strCode><I_strName>Apple</I_strName><I_strAssetType>EQ</I_strAssetType>"));
            Assert.Contains("Result>true<", Call("DB_InsertUpdate_DCDAssets", "<I_InsertUpdateType>U</I_InsertUpdateType><I_strCode>MSFT</I_strCode><I_strName>Microsoft</I_strName><I_strAssetType>EQ</I_strAssetType>"));

            string sql = _b.SqlOutput;
            // The insert fixes the last two columns as the literals 'MANNUAL' and 0; only the ID,
            // name, type and code are parameters.
            Assert.Contains("VALUES (@lngAssetId,@I_strName,@I_strAssetType,@I_strCode,'MANNUAL',0)", sql);
            Assert.Contains("@lngAssetId=42 @I_strName=Apple", sql);
            Assert.Contains("WHERE PriceTicker =@I_strCode", sql);
            // The update path still binds @lngAssetId, with the value 0.
            Assert.Contains("@lngAssetId=0 @I_strName=Microsoft @I_strAssetType=EQ @I_strCode=MSFT", sql);
        }

        /// <summary>The asset variations by USP_ManageAssetAttributes: GetAssetVariation (1), AddAssetVariation (2), UpdateAssetVariation (3), DeleteAssetVariation (4).</summary>
        [Fact]
        public void AssetVariations_CallTheProcedureWithTheirOperation()
        {
            // This procedure row answers GetAssetVariation; EntityCode is typed int, so the answer
            // carries 2 as a number.
            _b.Rows("USP_ManageAssetAttributes", "ID:int,EntityCode:int,MurexCode,AssetCode,RIC,BloombergCode", "4,2,MX1,AAPL,AAPL.O,AAPL US");
            // The contract members are written in alphabetical order, the default member order a
            // data contract serializer reads, so reordering them can leave members unset.
            string variation = "<a:AssetCode>AAPL</a:AssetCode><a:BloombergCode>AAPL US</a:BloombergCode><a:EntityCode>2</a:EntityCode><a:ID>4</a:ID><a:MurexCode>MX1</a:MurexCode><a:RIC>AAPL.O</a:RIC>";

            string read = Call("GetAssetVariation", "<MurexCode>MX1</MurexCode>");
            Assert.Contains(":RIC>AAPL.O<", read);
            Assert.Contains(":EntityCode>2<", read);
            Assert.Contains("Result>true<", Call("AddAssetVariation", "<assetVariations " + Dc + ">" + variation + "</assetVariations>"));
            Assert.Contains("Result>true<", Call("UpdateAssetVariation", "<assetVariations " + Dc + ">" + variation + "</assetVariations>"));
            Assert.Contains("Result>true<", Call("DeleteAssetVariation", "<ID>4</ID>"));

            string sql = _b.SqlOutput;
            // Each operation sends only its own parameters plus its Operation number. The add
            // sends every code but no ID, the update sends the ID but neither EntityCode nor the
            // lookup code, and the delete sends only the ID. Two members are renamed on the way,
            // as @BBGCode and @RICCode.
            Assert.Contains("USP_ManageAssetAttributes @MurexCode=MX1 @Operation=1", sql);
            Assert.Contains("USP_ManageAssetAttributes @EntityCode=2 @AssetCode=AAPL @BBGCode=AAPL US @RICCode=AAPL.O @MurexCode=MX1 @Operation=2", sql);
            Assert.Contains("USP_ManageAssetAttributes @AssetCode=AAPL @BBGCode=AAPL US @RICCode=AAPL.O @ID=4 @Operation=3", sql);
            Assert.Contains("USP_ManageAssetAttributes @ID=4 @Operation=4", sql);
        }

        /// <summary>
        /// GetIPOShareDetails reads the Note_Master row of an EQ note whose Exotic_Misc5 equals
        /// sCode. It answers the dates as text: a two-digit day, a three-letter month name and a
        /// four-digit year, joined by hyphens.
        /// </summary>
        [Fact]
        public void GetIPOShareDetails_FormatsTheDatesOfTheNote()
        {
            _b.Rows("Note_Master", "PrimaryMarket,OpenDate:datetime,CloseDate:datetime,MinPrice,MaxPrice,IssuePrice,PriceList,SettlementDate:datetime,Exotic_Misc5",
                "Y,2026-03-02,2026-03-05,9.5,10.5,10,N,2026-03-09,IPO1");

            string body = Call("GetIPOShareDetails", "<sCode>IPO1</sCode>");

            Assert.Contains("CloseDate>05-Mar-2026<", body);
            // The issue price is expected back unchanged as 10.
            Assert.Contains("IssuePrice>10<", body);
            Assert.Contains("SettlementDate>09-Mar-2026<", body);
            Assert.Contains("WHERE type = 'EQ' and Exotic_Misc5 = @Code", _b.SqlOutput);
            Assert.Contains("@Code=IPO1", _b.SqlOutput);
        }

        /// <summary>
        /// GetEntityCodes hands LoginID and EntityID to UCP_Get_EntityCodes_UnderlyingSetup and
        /// answers its EntityCodes rows.
        /// </summary>
        [Fact]
        public void GetEntityCodes_AnswersTheProcedureRows()
        {
            _b.Rows("UCP_Get_EntityCodes_UnderlyingSetup", "EntityCodes", "E01");

            Assert.Contains(":EntityCodes>E01<", Call("GetEntityCodes", "<LoginID>ops</LoginID><EntityID>3</EntityID>"));
            Assert.Contains("UCP_Get_EntityCodes_UnderlyingSetup @LoginID=ops @EntityID=3", _b.SqlOutput);
        }

        [Fact]
        public void GetAssetDeatilsWithFilter_AssetDef_EQC_SendsTheFiltersEmptyWhereNotGiven()
        {
            _b.Rows("USPGetUnderlyingSetupDetails", "ID:bigint,Code,TypeMarket", "3,AAPL,EQ");

            string body = Call("GetAssetDeatilsWithFilter_AssetDef_EQC", "<MarketType>EQ</MarketType><AssetType>Stock</AssetType><strActiveFlag>1</strActiveFlag><Code>AA</Code><isMakerModeON>N</isMakerModeON><StrViewData>ALL</StrViewData><ISIN>US0378</ISIN>");

            Assert.Contains(":TypeMarket>EQ<", body);
            // Code is sent as @SearchString and strActiveFlag as @ActivationFlag. AssetCode, the
            // other code fields, Sector and SubSector are absent from the request, yet they are
            // bound as empty strings rather than left out, so the procedure receives every
            // parameter.
            Assert.Contains("USPGetUnderlyingSetupDetails @isMakerModeON=N @StrViewData=ALL @TypeMarket=EQ @TypeAsset=Stock @SearchString=AA @ActivationFlag=1 @AssetCode= @MurexCode= @BloombergCode= @RICCode= @ISIN=US0378 @Sector= @SubSector=", _b.SqlOutput);
        }

        /// <summary>
        /// The lists read from other tables: GetQuotedAgainst (active FX assets), GetCountry, GetIndustrySector, GetSectorFieldData and
        /// GetStockTypeFieldData (Common_Data by type), DB_EquityClassMaster, DB_GetVolTheme (by entity) and GetNoteExchange_AssetDef (USP_GetExchangeName).
        /// </summary>
        [Fact]
        public void OtherLists_AnswerTheRowsTheirQueriesKeep()
        {
            // A sysobjects row is seeded so any table-name lookup these lists make finds a row.
            _b.Rows("sysobjects", "name", "any");
            // Only EUR is both FX and active, so GetQuotedAgainst must leave out both the EQ row
            // and the FX row with ActivationFlag 0.
            _b.Rows("assetdef", "Code,TypeAsset,TypeMarket,ActivationFlag", "EUR,FX,FX,1", "AAPL,EQ,EQ,1", "GBP,FX,FX,0");
            // Countries are kept when Active_YN_Flag is Y, so only the first row reaches
            // GetCountry.
            _b.Rows("country_Master", "Code,Value,Active_YN_Flag", "SG,Singapore,Y", "XX,Gone,N");
            // One table holds three types: Industry feeds GetIndustrySector, Sector feeds
            // GetSectorFieldData, and Share_Type feeds GetStockTypeFieldData, whose answer also
            // carries Misc3.
            _b.Rows("Common_Data", "Code,Value,Misc3,Data_Type", "Energy,,,Industry", "Tech,,,Sector", "ORD,Ordinary,O1,Share_Type");
            // ECM_Active_YN N drops the second class; the float risk score is expected back as
            // 2.5.
            _b.Rows("Equity_Class_Master", "ECM_Class_Name,ECM_Risk_Score:float,ECM_Active_YN", "Large Cap,2.5,Y", "Old,1,N");
            // Themes are picked by VTM_Entity_Id, so entity 2 answers Value 5 only, and the entity
            // 1 row coded Growth must not appear.
            _b.Rows("VolTheme_Master", "Value,Code,ActiveYN,VTM_Entity_Id", "4,Growth,Y,1", "5,Value,Y,2");
            // GetNoteExchange_AssetDef answers the USP_GetExchangeName rows as Code and Value
            // pairs.
            _b.Rows("USP_GetExchangeName", "Code,Value", "SGX,Singapore Exchange");

            string quoted = Call("GetQuotedAgainst", "");
            Assert.Contains(":Code>EUR<", quoted);
            Assert.DoesNotContain("AAPL", quoted);
            Assert.DoesNotContain("GBP", quoted);
            string countries = Call("GetCountry", "");
            Assert.Contains(":Value>Singapore<", countries);
            Assert.DoesNotContain("Gone", countries);
            Assert.Contains(":Code>Energy<", Call("GetIndustrySector", ""));
            Assert.Contains(":Code>Tech<", Call("GetSectorFieldData", ""));
            string shares = Call("GetStockTypeFieldData", "");
            Assert.Contains(":Misc3>O1<", shares);
            Assert.DoesNotContain("Tech", shares);
            string classes = Call("DB_EquityClassMaster", "");
            Assert.Contains(":ECM_Risk_Score>2.5<", classes);
            Assert.DoesNotContain("Old", classes);
            string themes = Call("DB_GetVolTheme", "<StrEntityID>2</StrEntityID>");
            Assert.Contains(":Value>5<", themes);
            Assert.DoesNotContain("Growth", themes);
            Assert.Contains(":Value>Singapore Exchange<", Call("GetNoteExchange_AssetDef", ""));
        }

        /// <summary>
        /// GetAssetDeatils_EQC takes its filter as SQL condition text. The log shows that text
        /// verbatim ahead of ORDER BY ID ASC, and only the EQ row comes back.
        /// </summary>
        [Fact]
        public void GetAssetDeatils_EQC_ReadsTheAssetsTheFilterKeeps()
        {
            _b.Rows("AssetDef", "ID:bigint,Code,TypeAsset", "1,AAPL,EQ", "2,EUR,FX");

            string body = Call("GetAssetDeatils_EQC", "<filter>TypeAsset = 'EQ'</filter>");

            Assert.Contains(":Code>AAPL<", body);
            Assert.DoesNotContain("EUR", body);
            Assert.Contains("TypeAsset = 'EQ' ORDER BY ID ASC", _b.SqlOutput);
        }

        /// <summary>
        /// The lookups of a pair or asset by its code: DB_Read_CrossDef_CcyPair_Data and DB_Get_CrossDef_CcyPair_Id (CrossDef),
        /// DB_Get_AssetDef_CcyPair_Id and DB_GetVolThemeCodeForCrossdef (AssetDef).
        /// </summary>
        [Fact]
        public void CodeLookups_AnswerTheRowsOfTheCode()
        {
            // A sysobjects row names AssetDef, so a lookup of that table name there finds it.
            _b.Rows("sysobjects", "name", "AssetDef");
            // The two pairs share USD, so each lookup must match the whole pair code rather than
            // one currency.
            _b.Rows("CrossDef", "ID:bigint,Code,Asset1,Asset2", "7,EURUSD,EUR,USD", "8,USDJPY,USD,JPY");
            // Value 12 belongs to the first asset code and 13 to the second; the lookups below are
            // told apart by which value they answer.
            _b.Rows("AssetDef", "Code,Value", "AAPL,12", "MSFT,13");

            string pair = Call("DB_Read_CrossDef_CcyPair_Data", "<I_strPair>EURUSD</I_strPair>");
            Assert.Contains(":Asset2>USD<", pair);
            Assert.DoesNotContain("JPY", pair);
            Assert.Contains(":Code>USDJPY<", Call("DB_Get_CrossDef_CcyPair_Id", "<I_strCcyPair>USDJPY</I_strCcyPair>"));
            // An unknown pair answers with no Code element rather than a fault.
            Assert.DoesNotContain(":Code>", Call("DB_Get_CrossDef_CcyPair_Id", "<I_strCcyPair>GBPUSD</I_strCcyPair>"));
            string asset = Call("DB_Get_AssetDef_CcyPair_Id", "<strAssetDef>MSFT</strAssetDef>");
            Assert.Contains(":Value>13<", asset);
            Assert.DoesNotContain(">12<", asset);
            // Both codes satisfy the OR condition asserted below, and the answer carries the first
            // row's 12.
            Assert.Contains(":Value>12<", Call("DB_GetVolThemeCodeForCrossdef", "<strAsset1>AAPL</strAsset1><StrAsset2>MSFT</StrAsset2>"));

            string sql = _b.SqlOutput;
            Assert.Contains("SELECT Id as Code FROM PelroRioDefinition..CrossDef", sql);
            Assert.Contains("SELECT Id as value FROM PelroRioDefinition..AssetDef", sql);
            // ActivationFlag=1 limits the match to active assets.
            Assert.Contains("where (Code= @strAsset1  or  Code= @StrAsset2)  and ActivationFlag=1", sql);
            Assert.Contains("@strAsset1=AAPL @strAsset2=MSFT", sql);
        }

        /// <summary>
        /// The existence checks: GetIsColumnExists_AssetDef (SysColumns), IsValueExistDefinitionDBName, IsValueExistForAliasDefinitionDBName,
        /// IsValueExistForAliasRatesDBName and IsValueExistForAliasDCDDBName (the value in the table of their database, the row of the ID left out).
        /// </summary>
        [Fact]
        public void ExistenceChecks_FindTheValueInTheirTable()
        {
            // SysColumns holds LTV in capitals, yet the lookup of ltv below answers true, so the
            // column check does not depend on case.
            _b.Rows("SysColumns", "COLUMN_NAME", "LTV");
            _b.Rows("AssetDef", "Code,ID:int", "AAPL,1");
            _b.Rows("Pairs", "Code,ID:int", "EURUSD,2");
            _b.Rows("Assets", "PriceTicker,ID:int", "MSFT,3");
            // Every alias check sends I_strFieldIdValue 9, an ID none of the seeded rows has. The
            // excluding condition therefore drops nothing, and only the value decides the answer.
            string Check(string op, string table, string field, string value) =>
                Call(op, "<I_strDBName>x</I_strDBName><I_strTableName>" + table + "</I_strTableName><I_strFieldName>" + field + "</I_strFieldName><I_strFieldValue>" + value + "</I_strFieldValue><I_strFieldIdValue>9</I_strFieldIdValue>");

            Assert.Contains("Result>true<", Call("GetIsColumnExists_AssetDef", "<strTblName>AssetDef</strTblName><strFieldName>ltv</strFieldName>"));
            Assert.Contains("Result>false<", Call("GetIsColumnExists_AssetDef", "<strTblName>AssetDef</strTblName><strFieldName>Other</strFieldName>"));
            // IsValueExistDefinitionDBName takes no ID element, so any row holding the value makes
            // it true.
            Assert.Contains("Result>true<", Call("IsValueExistDefinitionDBName", "<I_strDBName>x</I_strDBName><I_strTableName>AssetDef</I_strTableName><I_strFieldName>Code</I_strFieldName><I_strFieldValue>AAPL</I_strFieldValue>"));
            Assert.Contains("Result>true<", Check("IsValueExistForAliasDefinitionDBName", "AssetDef", "Code", "AAPL"));
            // No AssetDef row holds the second code, so the check answers false.
            Assert.Contains("Result>false<", Check("IsValueExistForAliasDefinitionDBName", "AssetDef", "Code", "MSFT"));
            Assert.Contains("Result>true<", Check("IsValueExistForAliasRatesDBName", "Pairs", "Code", "EURUSD"));
            // Each check looks only in its own table: the equity code is not in Pairs.
            Assert.Contains("Result>false<", Check("IsValueExistForAliasRatesDBName", "Pairs", "Code", "AAPL"));
            Assert.Contains("Result>true<", Check("IsValueExistForAliasDCDDBName", "Assets", "PriceTicker", "MSFT"));

            string sql = _b.SqlOutput;
            // Table and field names are spliced into the text in square brackets, while the value
            // is a parameter. Each alias method reads its own database: Definition, Rates or DCD.
            Assert.Contains("SELECT [Code] FROM PelroRioDefinition..[AssetDef] WITH (NOLOCK) WHERE [Code] = @I_strFieldValue", sql);
            Assert.Contains("FROM PelroRioRates..Pairs", sql);
            Assert.Contains("AND ID <> @I_strFieldIdValue", sql);
            Assert.Contains("@I_strFieldValue=EURUSD @I_strFieldIdValue=9", sql);
            Assert.Contains("FROM PelroRioDCD..Assets", sql);
        }

        /// <summary>The rate rows of a pair: DB_InsertUpdate_RatesSpotBidAsk and InsertUpdate_RatesSpotRate_PairCrosses, each inserting (with the next ID) or updating by the pair.</summary>
        [Fact]
        public void RateWrites_InsertOrUpdateThePairsRates()
        {
            // MAXVAL 5 makes the next bid-ask ID 6.
            _b.Rows("Ratesspotbidask", "MAXVAL:int", "5");
            // IsIdentity 0 reports the ID column as no identity, so the inserts draw the next ID
            // from MAXVAL.
            _b.Rows("COLUMNPROPERTY", "IsIdentity:int", "0");
            // The pair is a type of the market services contract, so it declares that namespace
            // itself instead of using Dc.
            string pair = "<mUdf_CrossDef xmlns:a=\"http://schemas.datacontract.org/2004/07/PelroRio.Services.MarketServices.DataContract\"><a:Asset1>EUR</a:Asset1><a:Asset2>USD</a:Asset2><a:Code>EURUSD</a:Code><a:ID>7</a:ID><a:RateCurrent>1.25</a:RateCurrent></mUdf_CrossDef>";

            // DB_InsertUpdate_RatesSpotBidAsk answers the number 1, where the other writes here
            // answer true.
            Assert.Contains("Result>1<", Call("DB_InsertUpdate_RatesSpotBidAsk", "<I_InsertUpdateType>I</I_InsertUpdateType>" + pair));
            Assert.Contains("Result>1<", Call("DB_InsertUpdate_RatesSpotBidAsk", "<I_InsertUpdateType>U</I_InsertUpdateType>" + pair));
            Assert.Contains("Result>true<", Call("InsertUpdate_RatesSpotRate_PairCrosses", "<I_InsertUpdateType>I</I_InsertUpdateType>" + pair));
            Assert.Contains("Result>true<", Call("InsertUpdate_RatesSpotRate_PairCrosses", "<I_InsertUpdateType>U</I_InsertUpdateType>" + pair));

            string sql = _b.SqlOutput;
            // The insert binds RateCurrent as the bid quote together with the pair code, and the
            // drawn ID 6 is logged after them. The update sets the bid quote by PairCode.
            Assert.Contains("SpotBidQuote, PairCode) VALUES (@lngID, @RateCurrent, @Code) @RateCurrent=1.25 @Code=EURUSD @lngID=6", sql);
            Assert.Contains("SET SpotBidQuote=@RateCurrent WHERE PairCode=@Code @RateCurrent=1.25 @Code=EURUSD", sql);
            // InsertUpdate_RatesSpotRate_PairCrosses binds the pair's own ID 7 with its rate and
            // both currencies, and its update matches on CurrencyPairMnemonic.
            Assert.Contains("@ID=7 @RateCurrent=1.25", sql);
            Assert.Contains("@Asset1=EUR @Asset2=USD @Code=EURUSD", sql);
            Assert.Contains("WHERE CurrencyPairMnemonic= @Code", sql);
        }

        /// <summary>The DCD currency rows: DB_InsertUpdate_DCD_CurrencyDetails (by mnemonic) and DB_InsertUpdate_DCD_CurrencyPair (by both currencies) update a row that stands, else insert with the next ID.</summary>
        [Fact]
        public void DcdCurrencyWrites_UpdateTheRowThatStandsElseInsert()
        {
            // One seeded row serves both reads: MAXVAL 41 gives the next ID 42, and the mnemonic
            // SGD marks the currency that already stands.
            _b.Rows("CurrencyDetails", "MAXVAL:int,CurrencyMnemonic", "41,SGD");
            // In the same way, MAXVAL 3 gives the next ID 4, and USD with SGD is the pair that
            // already stands.
            _b.Rows("CurrencyPair", "MAXVAL:int,CurrencyDeposit,CurrencyAlternate", "3,USD,SGD");
            string Details(string ccy) => Call("DB_InsertUpdate_DCD_CurrencyDetails", "<strCurrencyName>Dollar</strCurrencyName><strCurrencyMnemonic>" + ccy + "</strCurrencyMnemonic><strCurrencyUnit>1</strCurrencyUnit><strCurrencyDaysInYear>365</strCurrencyDaysInYear><strCurrencyActivationFlag>1</strCurrencyActivationFlag>");
            string Pair(string deposit, string alternate) => Call("DB_InsertUpdate_DCD_CurrencyPair", "<strCurrencyPairId>0</strCurrencyPairId><strCurrencyDeposit>" + deposit + "</strCurrencyDeposit><strCurrencyAlternate>" + alternate + "</strCurrencyAlternate><strCurrencyPairActivationFlag>1</strCurrencyPairActivationFlag>");

            // SGD and USD/SGD take the update path; AUD and EUR/USD take the insert path.
            Assert.Contains("Result>true<", Details("SGD"));
            Assert.Contains("Result>true<", Details("AUD"));
            Assert.Contains("Result>true<", Pair("USD", "SGD"));
            Assert.Contains("Result>true<", Pair("EUR", "USD"));

            string sql = _b.SqlOutput;
            // The next ID is drawn and logged on both paths, the update included, with a space
            // after @strNextID= that the match depends on.
            Assert.Contains("WHERE CurrencyMnemonic =@strCurrencyMnemonic @strNextID= 42 @strCurrencyName=Dollar @strCurrencyMnemonic=SGD", sql);
            Assert.Contains("@strNextID= 42 @strCurrencyName=Dollar @strCurrencyMnemonic=AUD", sql);
            Assert.Contains("WHERE CurrencyDeposit = @strCurrencyDeposit AND CurrencyAlternate = @strCurrencyAlternate @strNextID= 4 @strCurrencyDeposit=USD", sql);
            Assert.Contains("VALUES ( @strNextID  ,@strCurrencyDeposit ,@strCurrencyAlternate ,@strCurrencyPairActivationFlag ) @strNextID= 4 @strCurrencyDeposit=EUR", sql);
        }

        [Fact]
        public void DB_InsertUpdateEQTables_SendsTheAssetAsTheProceduresTable()
        {
            // objData is sent as the table-valued parameter of USPUnderlyingSetup, with sUserId
            // and sEntityId bound as @UserId and @EntityId.
            Assert.Contains("Result>true<", Call("DB_InsertUpdateEQTables", "<objData " + Dc + "><a:Code>AAPL</a:Code><a:LongName>Apple</a:LongName></objData><sUserId>ops</sUserId><sEntityId>3</sEntityId>"));

            string sql = _b.SqlOutput;
            Assert.Contains("USPUnderlyingSetup @UDTUnderlyingSetup=[TVP", sql);
            // The row values of the table parameter are logged joined by a comma and a space.
            Assert.Contains("AAPL, Apple", sql);
            Assert.Contains("@UserId=ops @EntityId=3", sql);
        }

        /// <summary>
        /// UpdateUnderlyings writes the additional fields through a table-valued parameter. It
        /// replaces the MaxMaturity it is given with the maturities list, joined as Product:Tenor
        /// pairs separated by commas.
        /// </summary>
        [Fact]
        public void UpdateUnderlyings_JoinsTheMaturitiesIntoMaxMaturity()
        {
            Assert.Contains("Result>true<", Call("UpdateUnderlyings", "<fields " + Dc + "><a:AssetCode>AAPL</a:AssetCode><a:MaxMaturity>old</a:MaxMaturity></fields><maturities " + Dc + ">"
                + "<a:DC_MaxMaturityForUnderlyings><a:Product>EQD</a:Product><a:Tenor>1m</a:Tenor></a:DC_MaxMaturityForUnderlyings><a:DC_MaxMaturityForUnderlyings><a:Product>FCN</a:Product><a:Tenor>3m</a:Tenor></a:DC_MaxMaturityForUnderlyings></maturities>"));

            string sql = _b.SqlOutput;
            Assert.Contains("USPUnderlyingSetup_AdditionalFields @UDT=[TVP", sql);
            // The two entries, EQD with 1m and FCN with 3m, join into EQD:1m,FCN:3m in the order
            // sent, and the given value old must be gone.
            Assert.Contains("EQD:1m,FCN:3m", sql);
            Assert.DoesNotContain("old", sql);
        }

        /// <summary>
        /// DB_Insert_QuotepadUnderlyings parses the content array of the JSON and sends the rows it
        /// keeps as one table-valued parameter.
        /// </summary>
        [Fact]
        public void DB_Insert_QuotepadUnderlyings_SendsTheTickedRowsWithTheirFlagsAndMaturities()
        {
            // The first row is kept. The second is dropped for its empty ticker and the third for
            // lacking DES_MX_QTPD, so neither row's name may reach the log.
            string json = "{\"content\":[{\"ticker\":\"AAPL\",\"DES_MX_QTPD\":\"Apple\",\"MAX_MATURITY_AUTOCALL\":\"5Y\",\"MAX_MATURITY_TWIN_WIN\":\"2Y\",\"IS_BLACKLISTED\":\"true\",\"IS_TEMPORAL_BLACKLISTED\":\"false\",\"MANUAL\":\"true\"},"
                + "{\"ticker\":\"\",\"FULL_NAME\":\"NoTicker\"},{\"ticker\":\"MSFT\",\"FULL_NAME\":\"NoDescription\"}]}";

            // SecurityElement.Escape turns the quotes and other XML characters into entities, so
            // the JSON travels as the text of a single element.
            Assert.Contains("Result>true<", Call("DB_Insert_QuotepadUnderlyings", "<responseJSON>" + System.Security.SecurityElement.Escape(json) + "</responseJSON>"));

            string sql = _b.SqlOutput;
            Assert.Contains("DORNETEC_Insert_Update_UnderlyingsData @UDT_DORNETEC_QuotepadUnderlyingsData=[TVP", sql);
            // The maturity fields of a row are joined as NAME : value pairs separated by commas.
            Assert.Contains("MAX_MATURITY_AUTOCALL : 5Y,MAX_MATURITY_TWIN_WIN : 2Y", sql);
            Assert.DoesNotContain("NoTicker", sql);
            Assert.DoesNotContain("NoDescription", sql);
        }


        /// <summary>
        /// InsertUpdate_PairCrosses inserts a CrossDef row with the next ID, MAXVAL 17 plus one
        /// giving 18, or updates the row whose Code matches.
        /// </summary>
        [Fact]
        public void InsertUpdate_PairCrosses_InsertsWithTheNextIdOrUpdatesByCode()
        {
            // IsIdentity 0 makes the insert draw its ID from MAXVAL rather than leave it to the
            // table.
            _b.Rows("COLUMNPROPERTY", "IsIdentity:int", "0");
            _b.Rows("CrossDef", "MAXVAL:int", "17");
            string Save(string type) => Call("InsertUpdate_PairCrosses", "<strShowCutOffTimeOnCrodssDef>N</strShowCutOffTimeOnCrodssDef><strFXBOS_ShowAdditional_Fields_For_EQ_AssetType>N</strFXBOS_ShowAdditional_Fields_For_EQ_AssetType>"
                + "<strCaptureExternalOptionPositionSystemStaticField1>N</strCaptureExternalOptionPositionSystemStaticField1><strCaptureExternalCodeForYearBasis>N</strCaptureExternalCodeForYearBasis><strUsePairLevelDeltaHedgeSpotSpread>N</strUsePairLevelDeltaHedgeSpotSpread>"
                + "<I_InsertUpdateType>" + type + "</I_InsertUpdateType><IUdt_CrossDef xmlns:a=\"http://schemas.datacontract.org/2004/07/PelroRio.Services.MarketServices.DataContract\"><a:Asset1>EUR</a:Asset1><a:Asset2>USD</a:Asset2><a:Code>EURUSD</a:Code></IUdt_CrossDef>"
                + "<lngCDId>0</lngCDId><UseSpotTwoWayQuote>N</UseSpotTwoWayQuote><strUseNDFField>N</strUseNDFField>");

            Assert.Contains("Result>true<", Save("I"));
            Assert.Contains("Result>true<", Save("U"));

            string sql = _b.SqlOutput;
            Assert.Contains("INSERT INTO PelroRioDefinition..CrossDef", sql);
            Assert.Contains("@lngID=18", sql);
            Assert.Contains("UPDATE PelroRioDefinition..CrossDef", sql);
            Assert.Contains("Code = @Code", sql);
        }

        /// <summary>
        /// DB_Update_AssetDef_Log_EQC copies the AssetDef row of the given ID into AssetDef_Log,
        /// and answers false when no such row exists.
        /// </summary>
        [Fact]
        public void DB_Update_AssetDef_Log_EQC_LogsTheRowOfTheIdWithTheNextSequence()
        {
            // The header Industry\Sector is read from the row and bound as @IndustrySector; the
            // only row has ID 9.
            _b.Rows("AssetDef", "ID:int,Code,LongName,SettlementRealTime,AlternateIdentifierNumeric,DisplayPriority,DisplayColor,FixedHolidayMonday,FixedHolidayTuesday,FixedHolidayWednesday,FixedHolidayThursday,"
                + "IsVerify,Verified_By,Verified_At,Asset_Group,ISIN_Code,Suspension_YN,Bloomberg_Code,AssetExemption,MakerActiveYN,Industry\\Sector", "9,AAPL,Apple,1,0,1,1,0,0,0,0,Y,chk,2026-01-02,Growth,US0378,N,AAPL US,N,Y,Software");
            // MAXVAL 30 gives AuditID 31, and Cnt 2 gives the next sequence number 3.
            _b.Rows("AssetDef_Log", "MAXVAL:int,Cnt:int", "30,2");
            string Log(string id) => Call("DB_Update_AssetDef_Log_EQC", "<ID>" + id + "</ID><strIUDType>UO</strIUDType><strCurrentHostIPAddress>127.0.0.1</strCurrentHostIPAddress><StrUserID>ops</StrUserID><StrNowDate>2026-03-02 10:15:00</StrNowDate>");

            Assert.Contains("Result>true<", Log("9"));
            // ID 5 matches no AssetDef row, so the answer is false.
            Assert.Contains("Result>false<", Log("5"));

            string sql = _b.SqlOutput;
            Assert.Contains("INSERT INTO PelroRioDefinition..AssetDef_Log", sql);
            Assert.Contains("@AuditID=31 @ID=9 @Code=AAPL @LongName=Apple", sql);
            // StrNowDate is split into a date and a time, with milliseconds appended to the time,
            // and strIUDType UO is logged as @strOldNewFlag=O.
            Assert.Contains("@strDate2=2026-03-02 @strTime2=10:15:00.000 @strOldNewFlag=O @strSequenceId=3 @strCurrentHostIPAddress=127.0.0.1", sql);
            Assert.Contains("@IndustrySector=Software", sql);
        }

        /// <summary>InsertUpdateAssetDefDeatis_AssetDef_EQC: inserts with the next ID (pending under maker-checker) or updates by ID and code, then sends the asset's additional details.</summary>
        [Fact]
        public void InsertUpdateAssetDefDeatis_AssetDef_EQC_SavesTheAssetThenItsDetails()
        {
            // IsIdentity 0 and MAXVAL 41 make the insert take ID 42.
            _b.Rows("COLUMNPROPERTY", "IsIdentity:int", "0");
            _b.Rows("AssetDef", "MAXVAL:int", "41");
            string Save(string type, string makerChecker, string entity) => Call("InsertUpdateAssetDefDeatis_AssetDef_EQC", "<ShowExtraFieldforChineasesupport>N</ShowExtraFieldforChineasesupport><strUseNDFField>N</strUseNDFField><I_InsertUpdateType>" + type
                + "</I_InsertUpdateType><IUdt_AssetDef " + Dc + "><a:AlternateLongName>Alt</a:AlternateLongName><a:BloombergCode>BB</a:BloombergCode><a:Code>AAPL</a:Code><a:Equity_Asset_Class>Large</a:Equity_Asset_Class><a:Equity_Risk_Score>3</a:Equity_Risk_Score><a:ID>9</a:ID><a:ISINCode>US1</a:ISINCode><a:LongName>Apple</a:LongName><a:TypeAsset>EQ</a:TypeAsset><a:TypeMarket>EQ</a:TypeMarket></IUdt_AssetDef><StrUseMakerCheckerInAssetDef>"
                + makerChecker + "</StrUseMakerCheckerInAssetDef><userID>ops</userID>" + entity);

            // The insert runs with maker-checker Y, which adds the verify and pending columns. The
            // update runs with maker-checker N and an EntityId element.
            Assert.Contains("Result>true<", Save("I", "Y", ""));
            Assert.Contains("Result>true<", Save("U", "N", "<EntityId>5</EntityId>"));

            string sql = _b.SqlOutput;
            Assert.Contains("IsVerify, Verified_By, Verified_At, IsPending", sql);
            Assert.Contains("@lngID=42 @Code=AAPL", sql);
            // The update matches on both ID and Code.
            Assert.Contains("AND Code=@Code", sql);
            Assert.Contains("USPAssetAdditionalDetails @UDTUnderlyingSetup=[TVP", sql);
            // Without an EntityId element the additional details are sent with EntityId 4; with
            // one, the given 5 is sent.
            Assert.Contains("@UserId=ops @EntityId=4", sql);
            Assert.Contains("@UserId=ops @EntityId=5", sql);
        }

        /// <summary>InsertUpdateAssetDefDetails_Collateral_AssetDef: an update of the asset by ID and code, then its security master
        /// (a bond, Misc1 B, as NB; no LTV as 0) and lending ratio (no LTV as 100) where the security stands, then its additional details.</summary>
        [Fact]
        public void InsertUpdateAssetDefDetails_Collateral_AssetDef_UpdatesTheAssetAndItsCollateral()
        {
            // The security master already holds the asset's code, so its row is updated rather
            // than inserted.
            _b.Rows("Coll_Security_Master", "SCS_Code", "AAPL");

            Assert.Contains("Result>true<", Call("InsertUpdateAssetDefDetails_Collateral_AssetDef", "<ShowExtraFieldforChineasesupport>N</ShowExtraFieldforChineasesupport><strUseNDFField>N</strUseNDFField><I_InsertUpdateType>U</I_InsertUpdateType><IUdt_AssetDef " + Dc
                + "><a:AlternateLongName>Alt</a:AlternateLongName><a:BloombergCode>BB</a:BloombergCode><a:Code>AAPL</a:Code><a:Equity_Asset_Class>Large</a:Equity_Asset_Class><a:Equity_Risk_Score>3</a:Equity_Risk_Score><a:ID>9</a:ID><a:LongName>Apple</a:LongName><a:Misc1>B</a:Misc1><a:QuotedAgainst>USD</a:QuotedAgainst><a:Sector>Tech</a:Sector><a:TypeAsset>EQ</a:TypeAsset><a:TypeMarket>EQ</a:TypeMarket></IUdt_AssetDef>"
                + "<Global_Server_Date>2026-03-02 10:15:00</Global_Server_Date><userID>ops</userID><strLendingRatioYN_HLBS>N</strLendingRatioYN_HLBS>"));

            string sql = _b.SqlOutput;
            Assert.Contains("ID= @ID AND Code=@Code", sql);
            // Global_Server_Date goes into the statement text itself, with milliseconds appended,
            // rather than as a parameter.
            Assert.Contains("EditedAt='2026-03-02 10:15:00.000'", sql);
            Assert.Contains("CM_CollateralType = 'NB'", sql);
            // No LTV member is sent, so the security master gets LTV 0 and the lending ratio's
            // Initial gets 100, each matched by Code.
            Assert.Contains("@Code=AAPL @LTV=0", sql);
            Assert.Contains("Initial = @LTV WHERE  Code=@Code", sql);
            Assert.Contains("@userID=ops @Code=AAPL @LTV=100", sql);
            Assert.Contains("USPAssetAdditionalDetails @UDTUnderlyingSetup=[TVP", sql);
        }

        /// <summary>InsertUpdateAssetDefDetails_Collateral_AssetDef: an asset with no sector, asset class or alternate name is updated, and its
        /// security master row, not yet there, is inserted with the next SM_ID where SM_ID is no identity.</summary>
        [Fact]
        public void InsertUpdateAssetDefDetails_Collateral_AssetDef_InsertsTheNewSecurityWithTheNextId()
        {
            _b.Rows("COLUMNPROPERTY", "IsIdentity:int", "0");
            // The only security master row holds another code, so the sent asset is inserted with
            // SM_ID of MAXVAL 7 plus one, giving 8.
            _b.Rows("Coll_Security_Master", "MAXVAL:int,SCS_Code", "7,MSFT");

            Assert.Contains("Result>true<", Call("InsertUpdateAssetDefDetails_Collateral_AssetDef", "<ShowExtraFieldforChineasesupport>N</ShowExtraFieldforChineasesupport><strUseNDFField>N</strUseNDFField><I_InsertUpdateType>U</I_InsertUpdateType><IUdt_AssetDef " + Dc
                + "><a:BloombergCode>BB</a:BloombergCode><a:Code>AAPL</a:Code><a:Equity_Risk_Score>3</a:Equity_Risk_Score><a:ID>9</a:ID><a:LongName>Apple</a:LongName><a:QuotedAgainst>USD</a:QuotedAgainst><a:TypeAsset>EQ</a:TypeAsset><a:TypeMarket>EQ</a:TypeMarket></IUdt_AssetDef>"
                + "<Global_Server_Date>2026-03-02 10:15:00</Global_Server_Date><userID>ops</userID><strLendingRatioYN_HLBS>N</strLendingRatioYN_HLBS>"));

            string sql = _b.SqlOutput;
            Assert.Contains("@SM_ID,@Code", sql);
            Assert.Contains("@SM_ID=8", sql);
        }

        /// <summary>tempDCAssetDef_EQC answers the asset it is given.</summary>
        [Fact]
        public void TempDCAssetDef_EQC_AnswersTheAssetGiven()
        {
            // The answer is the given asset returned with its Code; no SQL is checked.
            Assert.Contains("Code>AAPL<", Call("tempDCAssetDef_EQC", "<IUdt_AssetDef " + Dc + "><a:Code>AAPL</a:Code></IUdt_AssetDef>"));
        }
    }
}
