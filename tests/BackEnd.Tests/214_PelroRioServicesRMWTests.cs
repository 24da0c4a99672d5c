using Xunit;

namespace BackEnd.Tests
{
    /// <summary>
    /// 214_PelroRioServicesRMW: the workbench services as the host hosts them: RMW (SOAP: look-ups, product lists, likes,
    /// folders, filters, metadata) and RMW_JSON (webHttp). 215's bond screener, built in the same project, has its own file.
    /// </summary>
    [Collection("BackEnd")]
    public class RMWTests
    {
        private readonly BackEndFixture _b;

        public RMWTests(BackEndFixture b)
        {
            _b = b;
        }

        private (int Status, string Body) Call(string operation, string body)
        {
            var (status, answer) = _b.Soap(_b.Address("214_PelroRioServicesRMW", "RMW"), "IRMW", operation, body);
            return ((int)status, answer);
        }

        // The reads that hand one procedure's rows on: getWBTGroupsForLogin, getWBTgroupMembers, GetRMWLayoutCodes,
        // GetFolderInfo_Reco, GetFolderInfo_Popular, GetRMWFiltersMetadataFields, GetRMWSortingMetadataFields,
        // GetRMWAdditionalDataTypeInfo (the template id trimmed), GetDocumentDetails.
        [Theory]
        [InlineData("getWBTGroupsForLogin", "<login>L1</login>", "usp_Get_WBTGroupsFromLoginGroup @login=L1", "Group_Code")]
        [InlineData("getWBTgroupMembers", "<groupCode>G1</groupCode><login>L1</login>", "usp_Get_WBTGroupMembers @groupCode=G1", "Template_Code")]
        [InlineData("GetRMWLayoutCodes", "", "USP_GetRMWLayoutCodes", "LayoutCode")]
        [InlineData("GetFolderInfo_Reco", "", "USP_GetFolder_Reco", "Folder_Name_Type")]
        [InlineData("GetFolderInfo_Popular", "", "USP_GetFolder_Popular", "Folder_Name_Type")]
        [InlineData("GetRMWFiltersMetadataFields", "<TemplateId> 7 </TemplateId>", "USP_GetRMWFiltersMetadataFields @TemplateId=7", "RFM_Target_Field")]
        [InlineData("GetRMWSortingMetadataFields", "<TemplateId> 7 </TemplateId>", "USP_GetRMWSortingMetadataFields @TemplateId=7", "RSM_Target_Field")]
        [InlineData("GetRMWAdditionalDataTypeInfo", "<TemplateId> 7 </TemplateId>", "USP_GetRMWAdditionalDataTypeInfo @TemplateId=7", "RADT_DataType")]
        [InlineData("GetDocumentDetails", "<NoteMasterID>N1</NoteMasterID><DocType>TS</DocType>", "USP_GetWorkbenchDocuments @NoteMasterID=N1 @DocType=TS", "DGT_ID")]
        public void ProcedureReads_HandTheRowsOn(string operation, string args, string sql, string member)
        {
            _b.Rows(sql.Split(' ')[0], member, "42");

            var (status, body) = Call(operation, args);

            Assert.True(status == 200, body);
            Assert.Contains(member + ">42<", body);
            Assert.Contains(sql, _b.SqlOutput);
        }

        // The look-ups of plain tables: FillCustomerTiers and FillAssetClasses (their Common_Data type's values), FillCcy (AssetDef's FX assets).
        [Theory]
        [InlineData("FillCustomerTiers", "Common_Data", "Data_Type,Data_Value", "Customer_Tier,Gold", "Data_Value>Gold<")]
        [InlineData("FillAssetClasses", "Common_Data", "Data_Type,Data_Value", "Market_Type,Equity", "Data_Value>Equity<")]
        [InlineData("FillCcy", "AssetDef", "ID:bigint,Code,TypeMarket,TypeAsset", "1,EUR,FX,FX", "Code>EUR<")]
        public void TableLookups_ReadTheirRows(string operation, string table, string header, string row, string expected)
        {
            _b.Rows(table, header, row);

            var (status, body) = Call(operation, "");

            Assert.True(status == 200, body);
            Assert.Contains(expected, body);
        }

        // FillCcy answers null, not an empty table, when there is no currency: the service faults.
        [Fact]
        public void FillCcy_NoCurrency_Faults()
        {
            var (status, _) = Call("FillCcy", "");

            Assert.Equal(500, status);
        }

        // The schemes (215's copy of DB_FillSchemes, with the favourites filter): "N" lists every scheme, else only the login's favourites.
        [Fact]
        public void FillSchemes_FavouritesFilterTheLoginsSchemes()
        {
            _b.Rows("Scheme_Codes", "Scheme_Code:bigint,Scheme_Name,Scheme_Alias", "3,ELN,ELN");

            var (status, all) = Call("FillSchemes", "<strLoginID>U1</strLoginID><strLoginFavourite>N</strLoginFavourite>");
            string allSql = _b.SqlOutput;
            _b.ClearRows();
            Call("FillSchemes", "<strLoginID>U1</strLoginID><strLoginFavourite>Y</strLoginFavourite>");

            Assert.True(status == 200, all);
            Assert.Contains("Scheme_Name>ELN<", all);
            Assert.DoesNotContain("Login_Favourites", allSql);
            Assert.Contains("LF_Filter_Type = 'Scheme'", _b.SqlOutput);
            Assert.Contains("@strLoginID=U1", _b.SqlOutput);
        }

        // A filter name is a duplicate where a saved filter has it (the name trimmed).
        [Fact]
        public void Check_Duplicate_Filters_ByTheTrimmedName()
        {
            _b.Rows("Get_Filters", "GF_ID:int,GF_Filter_Name", "1,Mine");

            Assert.Contains(">true<", Call("Check_Duplicate_Filters", "<I_strFileName> Mine </I_strFileName>").Body);
            Assert.Contains(">false<", Call("Check_Duplicate_Filters", "<I_strFileName>Other</I_strFileName>").Body);
        }

        // RMW_JSON (webHttp): a template's metadata fields from its procedure, the two per-field columns added empty.
        [Fact]
        public void Json_GetRMWMetadataFields_ReadsTheTemplatesFields()
        {
            _b.Rows("USP_GetRMWMetadataFields", "FieldDisplayName,FieldVisibleYN", "Coupon,Y");

            var (status, body) = _b.PostJson(_b.Address("214_PelroRioServicesRMW", "RMW_JSON") + "/GetRMWMetadataFields", "{\"TemplateId\":\" 7 \"}");

            Assert.True(status == System.Net.HttpStatusCode.OK, body);
            Assert.Contains("\"FieldDisplayName\":\"Coupon\"", body);
            Assert.Contains("USP_GetRMWMetadataFields @TemplateId=7", _b.SqlOutput);
        }
    }
}
