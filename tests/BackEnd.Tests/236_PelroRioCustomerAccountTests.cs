using Xunit;

namespace BackEnd.Tests
{
    /// <summary>236_PelroRio's CustomerAccount service and CustomerRMSetup's operations with no web attribute (POSTed with a wrapped JSON body).</summary>
    [Collection("BackEnd")]
    public class CustomerAccountTests
    {
        private const string Part = "236_PelroRio";
        private readonly BackEndFixture _b;

        public CustomerAccountTests(BackEndFixture b)
        {
            _b = b;
        }

        private (System.Net.HttpStatusCode, string) Post(string service, string operation, string json)
        {
            return _b.PostJson(_b.Address(Part, service) + "/" + operation, json);
        }

        [Fact]
        public void DB_Get_Cust_Type_TrimsAndUpperCasesTheDocTypeAndAnswersTheRows()
        {
            // Family: CustomerAccount lookups that run one SELECT and return its rows (DB_Get_LOV_Mapping, Get_Issuer_Names, Read_Product_Name, ...).
            _b.Rows("Identity_Document_Types", "Misc1", "INDIVIDUAL");

            var (status, body) = Post("CustomerAccount", "DB_Get_Cust_Type", "{\"I_DocType\":\" pp \",\"strEntityId\":\"3\"}");

            Assert.True(200 == (int)status, body);
            Assert.Contains("INDIVIDUAL", body);
            Assert.Contains("@I_DocType=PP @strEntityId=3", _b.SqlOutput);
        }

        [Fact]
        public void FetchCIF_AnswersTheFirstCellOrZero()
        {
            // Family: lookups answering the first cell of one SELECT, or a default (GetCustomerBookName, Get_CommonDataMiscValue, Get_FacilityLinkNo).
            _b.Rows("CustomerDetails_Misc", "CDM_External_Id_1,CDM_customer_Id", "CIF9,501");
            var (status, body) = Post("CustomerAccount", "FetchCIF", "\"501\"");
            Assert.True(200 == (int)status, body);
            Assert.Contains(">CIF9<", body);

            _b.Rows("CustomerDetails_Misc", "CDM_External_Id_1,CDM_customer_Id");
            (status, body) = Post("CustomerAccount", "FetchCIF", "\"502\"");
            Assert.Contains(">0<", body);
        }

        [Fact]
        public void CifAndAccountChecks_AnswerWhetherARowMatches()
        {
            // CheckSingleCustomerByCIFNo and CheckDuplicateAccountNumberForCustomer: a row means true; CHECK_DUPLICATE_ELIACCNO: a row means taken (false).
            _b.Rows("CustomerDetails", "CustomerID,CDM_External_Id_1", "501,CIF9");
            _b.Rows("SSIDefinition", "AccountNo", "AC-1");
            _b.Rows("CustomerDetails_Misc", "CDM_AIO_Account_No", "ELI-1");

            Assert.Contains(">true<", Post("CustomerAccount", "CheckSingleCustomerByCIFNo", "\"CIF9\"").Item2);
            Assert.Contains(">true<", Post("CustomerAccount", "CheckDuplicateAccountNumberForCustomer", "{\"AccountNo\":\"AC-1\",\"EntityID\":\"3\"}").Item2);
            Assert.Contains(">false<", Post("CustomerAccount", "CHECK_DUPLICATE_ELIACCNO", "\"ELI-1\"").Item2);
            Assert.Contains("@eliaccno=ELI-1", _b.SqlOutput);
        }

        [Fact]
        public void DB_Read_ALL_Acc_Nos_FiltersOnlyOnTheGivenCurrencyAndType()
        {
            _b.Rows("SSI_Info", "AccNo", "ACC-7", "ACC-8");

            var (status, body) = Post("CustomerAccount", "DB_Read_ALL_Acc_Nos", "{\"I_CustomerID\":\"501\",\"I_strCcy\":\"USD\",\"I_strAccType\":\"\"}");

            Assert.True(200 == (int)status, body);
            Assert.Contains(">ACC-7<", body);
            string sql = _b.SqlOutput;
            Assert.Contains("and SI.Ccy = @I_strCcy", sql);
            Assert.DoesNotContain("SI.AccCode = @I_strAccType", sql);
        }

        [Fact]
        public void DB_Bulk_Insert_CustomerSSI_WritesEveryElementUnderItsOwnNewId()
        {
            _b.Rows("SSIDefinition", "InstructionID:int", "41");
            const string ssi = "{{\"CustomerId\":{0},\"SICurrency\":\"{1}\",\"SIRule\":\"R\",\"ActivationFlag\":\"1\",\"StartDate\":\"\\/Date(1767225600000)\\/\",\"EndDate\":\"\\/Date(1767225600000)\\/\"}}";
            string json = "{\"IUOption\":{0},\"SSIDetailsResponse\":[" + string.Format(ssi, 501, "USD") + "," + string.Format(ssi, 502, "EUR")
                + "],\"UserID\":\"U1\",\"GlobalServerDate\":\"02-Jan-2026\",\"IPAddress\":\"1.2.3.4\",\"CustomerDetails\":{}}";

            var (status, body) = Post("CustomerAccount", "DB_Bulk_Insert_CustomerSSI", json.Replace("{0}", "0"));

            Assert.True(200 == (int)status, body);
            Assert.Contains(">true<", body);
            string sql = _b.SqlOutput;
            Assert.Contains("@InstructionID=42 @CustomerId=501 @SICurrency=USD", sql);
            Assert.Contains("@InstructionID=42 @CustomerId=502 @SICurrency=EUR", sql);

            (status, body) = Post("CustomerAccount", "DB_Bulk_Insert_CustomerSSI", json.Replace("{0}", "1"));
            Assert.True(200 == (int)status, body);
            Assert.Contains("@SICurrency=EUR", _b.SqlOutput);
        }

        [Fact]
        public void CustomerRMSetup_Get_RM_FiltersOnAPositiveEntity()
        {
            // Family: CustomerRMSetup reads that return the rows of one query (Find_RMGroups, Read_RM_Names_FOR_Mapping, Get_Mapped_Customer_RM_Groups, ...).
            _b.Rows("DealerDetails", "DealerId:int,DealerName", "3,Ravi");

            var (status, body) = Post("CustomerRMSetup", "Get_RM", "5");

            Assert.True(200 == (int)status, body);
            Assert.Contains("Ravi", body);
            Assert.Contains("AND Dealer_Entity_Id=5", _b.SqlOutput);
        }

        [Fact]
        public void CustomerRMSetup_Get_Identity_AnswersWhetherOneIdentityColumnMatches()
        {
            _b.Rows("COLUMNPROPERTY", "IsIdentity:int", "1");

            var (status, body) = Post("CustomerRMSetup", "Get_Identity", "{\"Tablename\":\"RM_Group_Master\",\"ColumnName\":\"RM_Group_Key\"}");

            Assert.True(200 == (int)status, body);
            Assert.Contains(">true<", body);
            Assert.Contains("COLUMNPROPERTY( OBJECT_ID(@TableName),@FieldName,'IsIdentity') @TableName=RM_Group_Master @FieldName=RM_Group_Key", _b.SqlOutput);
        }
    }
}
