using Xunit;

namespace BackEnd.Tests
{
    /// <summary>264_PelroRioServicesUnderlyingSetup: the underlying setup service (UnderlyingSetupService), as the host hosts it.</summary>
    [Collection("BackEnd")]
    public class UnderlyingSetupTests
    {
        private const string Dc = "xmlns:a=\"http://schemas.datacontract.org/2004/07/PelroRio.Services.UnderlyingSetup\"";
        private readonly BackEndFixture _b;

        public UnderlyingSetupTests(BackEndFixture b)
        {
            _b = b;
        }

        private string Call(string operation, string body)
        {
            var (status, answer) = _b.Soap(_b.Address("264_PelroRioServicesUnderlyingSetup", "UnderlyingSetupService"), "IUnderlyingSetup", operation, body);
            Assert.True(200 == (int)status, answer);
            return answer;
        }

        /// <summary>
        /// The maker-checker flag updates of an AssetDef row: DB_ActDeactAssetDef (D is stored as 0, anything else as 1),
        /// DB_ActDeactAssetDef_EQC (the same, in a transaction), DB_ActivateDeactivateAssetDef (the flag as given),
        /// Update_RejectFlagAssetDef_MIDENO and Update_VerifiyFlagAssetDef (N leaves the row pending, anything else verified).
        /// </summary>
        [Fact]
        public void AssetDefFlagUpdates_SetTheFlagsOfTheRow()
        {
            Assert.Contains("Result>true<", Call("DB_ActDeactAssetDef", "<intID>9</intID><strADFlag>D</strADFlag>"));
            Assert.Contains("Result>true<", Call("DB_ActDeactAssetDef_EQC", "<intID>8</intID><strADFlag>A</strADFlag>"));
            Assert.Contains("Result>true<", Call("DB_ActivateDeactivateAssetDef", "<intID>7</intID><strADFlag>A</strADFlag>"));
            Assert.Contains("Result>true<", Call("Update_RejectFlagAssetDef_MIDENO", "<intID>6</intID><Rejected_YN>Y</Rejected_YN><Rejected_At>today</Rejected_At><Rejected_By>chk</Rejected_By>"));
            Assert.Contains("Result>true<", Call("Update_VerifiyFlagAssetDef", "<intID>5</intID><strverifyFlag>N</strverifyFlag><strUserID>chk</strUserID>"));

            string sql = _b.SqlOutput;
            Assert.Contains("SET MakerActiveYN = @strADFlag , ActivationFlag = '0' , IsVerify = 'N'WHERE ID = @intID", sql);
            Assert.Contains("@strADFlag=0 @intID=9", sql);
            Assert.Contains("@strADFlag=1 @intID=8", sql);
            Assert.Contains("@strADFlag=A @intID=7", sql);
            Assert.Contains("SET Rejected_YN= @Rejected_YN,Rejected_At = @Rejected_At ,Rejected_By = @Rejected_By WHERE ID = @intID", sql);
            Assert.Contains("@intID=6 @Rejected_YN=Y", sql);
            Assert.Contains("@strverifyFlag=N @strPending=P @intID=5 @Verified_By=chk", sql);
        }

        /// <summary>The lists of the common data by type: getMarketType, getAssetType, GetCity, GetSubSector and GetAssetGroupDetails_PairCrosses.</summary>
        [Fact]
        public void CommonDataLists_AnswerTheRowsOfTheirType()
        {
            _b.Rows("Common_Data", "Code,Value,Data_Type", "EQ,1,Market_Type", "Stock,1,Asset_Class", "Paris,,City", "Banks,,Sub_Sector", ",Growth,Asset_Group");
            _b.Rows("sysobjects", "name", "Common_Data");

            Assert.Contains(":Code>EQ<", Call("getMarketType", ""));
            Assert.Contains(":Code>Stock<", Call("getAssetType", ""));
            Assert.Contains(":Code>Paris<", Call("GetCity", ""));
            Assert.Contains(":Code>Banks<", Call("GetSubSector", ""));
            string groups = Call("GetAssetGroupDetails_PairCrosses", "");
            Assert.Contains(":Value>Growth<", groups);
            Assert.DoesNotContain("Paris", groups);
        }

        [Fact]
        public void DB_GetFXRate_TakesTheDirectRateOrInvertsTheReverseOne()
        {
            _b.Rows("RatesSpotRates", "DepositCurrency,AlternateCurrency,CurrencySpotRate:decimal", "USD,SGD,1.25");

            Assert.Contains("DB_GetFXRateResult>1.25<", Call("DB_GetFXRate", "<strCcy1>USD</strCcy1><strCcy2>SGD</strCcy2>"));
            Assert.Contains("DB_GetFXRateResult>0.8<", Call("DB_GetFXRate", "<strCcy1>SGD</strCcy1><strCcy2>USD</strCcy2>"));
            Assert.Contains("DB_GetFXRateResult>1<", Call("DB_GetFXRate", "<strCcy1>EUR</strCcy1><strCcy2>EUR</strCcy2>"));
        }

        [Fact]
        public void GetAllAssetDeatils_AssetDef_EQC_PagesTheProcedureRows()
        {
            _b.Rows("USPGetUnderlyingSetupDetails", "ID:bigint,Code,LongName", "3,AAPL,Apple Inc");

            string body = Call("GetAllAssetDeatils_AssetDef_EQC", "<isMakerModeON>Y</isMakerModeON><StrViewData>ALL</StrViewData><filter>EQ</filter><Pageno>2</Pageno><RowsPerPage>50</RowsPerPage>");

            Assert.Contains(":Code>AAPL<", body);
            Assert.Contains("USPGetUnderlyingSetupDetails @isMakerModeON=Y @StrViewData=ALL @filter=EQ @PageCount=2 @PageSize=50", _b.SqlOutput);
        }

        [Fact]
        public void DB_InsertUpdate_DCDAssets_InsertsWithTheNextIdOrUpdatesByTicker()
        {
            _b.Rows("Assets", "MAXVAL:int", "41");

            Assert.Contains("Result>true<", Call("DB_InsertUpdate_DCDAssets", "<I_InsertUpdateType>I</I_InsertUpdateType><I_strCode>AAPL</I_strCode><I_strName>Apple</I_strName><I_strAssetType>EQ</I_strAssetType>"));
            Assert.Contains("Result>true<", Call("DB_InsertUpdate_DCDAssets", "<I_InsertUpdateType>U</I_InsertUpdateType><I_strCode>MSFT</I_strCode><I_strName>Microsoft</I_strName><I_strAssetType>EQ</I_strAssetType>"));

            string sql = _b.SqlOutput;
            Assert.Contains("VALUES (@lngAssetId,@I_strName,@I_strAssetType,@I_strCode,'MANNUAL',0)", sql);
            Assert.Contains("@lngAssetId=42 @I_strName=Apple", sql);
            Assert.Contains("WHERE PriceTicker =@I_strCode", sql);
            Assert.Contains("@lngAssetId=0 @I_strName=Microsoft @I_strAssetType=EQ @I_strCode=MSFT", sql);
        }

        /// <summary>The asset variations by USP_ManageAssetAttributes: GetAssetVariation (1), AddAssetVariation (2), UpdateAssetVariation (3), DeleteAssetVariation (4).</summary>
        [Fact]
        public void AssetVariations_CallTheProcedureWithTheirOperation()
        {
            _b.Rows("USP_ManageAssetAttributes", "ID:int,EntityCode:int,MurexCode,AssetCode,RIC,BloombergCode", "4,2,MX1,AAPL,AAPL.O,AAPL US");
            string variation = "<a:AssetCode>AAPL</a:AssetCode><a:BloombergCode>AAPL US</a:BloombergCode><a:EntityCode>2</a:EntityCode><a:ID>4</a:ID><a:MurexCode>MX1</a:MurexCode><a:RIC>AAPL.O</a:RIC>";

            string read = Call("GetAssetVariation", "<MurexCode>MX1</MurexCode>");
            Assert.Contains(":RIC>AAPL.O<", read);
            Assert.Contains(":EntityCode>2<", read);
            Assert.Contains("Result>true<", Call("AddAssetVariation", "<assetVariations " + Dc + ">" + variation + "</assetVariations>"));
            Assert.Contains("Result>true<", Call("UpdateAssetVariation", "<assetVariations " + Dc + ">" + variation + "</assetVariations>"));
            Assert.Contains("Result>true<", Call("DeleteAssetVariation", "<ID>4</ID>"));

            string sql = _b.SqlOutput;
            Assert.Contains("USP_ManageAssetAttributes @MurexCode=MX1 @Operation=1", sql);
            Assert.Contains("USP_ManageAssetAttributes @EntityCode=2 @AssetCode=AAPL @BBGCode=AAPL US @RICCode=AAPL.O @MurexCode=MX1 @Operation=2", sql);
            Assert.Contains("USP_ManageAssetAttributes @AssetCode=AAPL @BBGCode=AAPL US @RICCode=AAPL.O @ID=4 @Operation=3", sql);
            Assert.Contains("USP_ManageAssetAttributes @ID=4 @Operation=4", sql);
        }

        [Fact]
        public void GetIPOShareDetails_FormatsTheDatesOfTheNote()
        {
            _b.Rows("Note_Master", "PrimaryMarket,OpenDate:datetime,CloseDate:datetime,MinPrice,MaxPrice,IssuePrice,PriceList,SettlementDate:datetime,Exotic_Misc5",
                "Y,2026-03-02,2026-03-05,9.5,10.5,10,N,2026-03-09,IPO1");

            string body = Call("GetIPOShareDetails", "<sCode>IPO1</sCode>");

            Assert.Contains("CloseDate>05-Mar-2026<", body);
            Assert.Contains("IssuePrice>10<", body);
            Assert.Contains("SettlementDate>09-Mar-2026<", body);
            Assert.Contains("WHERE type = 'EQ' and Exotic_Misc5 = @Code", _b.SqlOutput);
            Assert.Contains("@Code=IPO1", _b.SqlOutput);
        }

        [Fact]
        public void GetEntityCodes_AnswersTheProcedureRows()
        {
            _b.Rows("UCP_Get_EntityCodes_UnderlyingSetup", "EntityCodes", "E01");

            Assert.Contains(":EntityCodes>E01<", Call("GetEntityCodes", "<LoginID>ops</LoginID><EntityID>3</EntityID>"));
            Assert.Contains("UCP_Get_EntityCodes_UnderlyingSetup @LoginID=ops @EntityID=3", _b.SqlOutput);
        }
    }
}
