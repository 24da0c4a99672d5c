/*
 * Exercises the customer KYC document check SOAP service through the shared BackEnd fixture. Each
 * test seeds table or procedure rows with Rows, sends one operation through Call, then checks both
 * the response body and the SQL text recorded in SqlOutput. Call wraps Send and fails the test
 * with the response body as its message unless the status is 200, so assertions only ever see
 * successful answers. Bodies that carry a parameter object write its members as d: elements in the
 * data-contract namespace held in Dc. The plain operations take bare elements instead.
 */
using Xunit;

namespace BackEnd.Tests
{
    /// <summary>066_PelroRioServicesCustomerKYCDocum: the customer KYC document check service (SOAP), as the host hosts it.</summary>
    [Collection("BackEnd")]
    public class CustomerKYCDocumentCheckTests
    {
        /// <summary>
        /// Part and the service name are passed to Address to form the endpoint of every call in
        /// this class.
        /// </summary>
        private const string Part = "066_PelroRioServicesCustomerKYCDocum";
        /// <summary>
        /// Declares the d prefix for the data-contract namespace; parameter objects qualify each of
        /// their members with it.
        /// </summary>
        private const string Dc = "xmlns:d=\"http://schemas.datacontract.org/2004/07/PelroRio.Services.CustomerKYCDocumentCheck\"";
        private readonly BackEndFixture _b;

        public CustomerKYCDocumentCheckTests(BackEndFixture b)
        {
            _b = b;
        }

        /// <summary>
        /// Send converts the HTTP status to an int and hands back the raw body with it, so a caller
        /// could inspect a failing answer itself.
        /// </summary>
        private (int Status, string Body) Send(string operation, string body)
        {
            var (status, answer) = _b.Soap(_b.Address(Part, "CustomerKYCDocumentCheck"), "ICustomerKYCDocumentCheck", operation, body);
            return ((int)status, answer);
        }

        private string Call(string operation, string body)
        {
            var (status, answer) = Send(operation, body);
            // Passing the answer as the message puts a fault body into the test output whenever
            // the status is not 200.
            Assert.True(200 == status, answer);
            return answer;
        }

        [Fact]
        public void GetProductData_ReadsTheProductClasses()
        {
            // The :bigint suffix on the header gives Product_ID its column type, and the response
            // names the member Product_Id, so the check is on the contract name, not on the
            // column.
            _b.Rows("Product_Class", "Product_Code,Product_Name,Product_ID:bigint", "ELN,Equity Linked Note,7");
            string body = Call("GetProductData", "");
            Assert.Contains("Product_Name>Equity Linked Note<", body);
            Assert.Contains("Product_Id>7<", body);
            // The '..Product_Class' text shows the query reaches the table through a
            // database-qualified name with the schema part left empty.
            Assert.Contains("..Product_Class", _b.SqlOutput);
        }

        // The check's kind and signing authority go to the procedure in capitals; its rows come back mapped by column name.
        [Fact]
        public void GetCustomerKYCDocumentDetails_SendsTheCheckAndMapsItsRows()
        {
            _b.Rows("usp_Customer_Eligibility_Document_Check", "PKL_Type,PKL_Id,Eligible_YN,Failed_Reason", "KYC,3,N,Expired");
            string body = Call("GetCustomerKYCDocumentDetails", "<GetCustomerKYCData_Parameter " + Dc + "><d:ApplicableTo>account</d:ApplicableTo>"
                + "<d:CustomerPAN>P1</d:CustomerPAN><d:EntityId>5</d:EntityId><d:ProductId>7</d:ProductId><d:SignAuth>either</d:SignAuth></GetCustomerKYCData_Parameter>");
            Assert.Contains("PKL_Id>3<", body);
            Assert.Contains("Failed_Reason>Expired<", body);
            // The whole EXEC line is matched, so the parameter order, the fixed EDIT screen mode,
            // the PAN passed as CusElgId and the empty CIFToCheck are all pinned by this test.
            Assert.Contains("EXEC usp_Customer_Eligibility_Document_Check @ScreenMode=EDIT @ApplicableTo =ACCOUNT @CusElgId=P1 @SignAuth=EITHER @ProductId=7 @EntityId=5 @CIFToCheck=", _b.SqlOutput);
        }

        [Fact]
        public void GetCustomerDetails_ReadsTheCustomerOfThePAN()
        {
            // Two customers are seeded so that the DoesNotContain check proves the query filters
            // by the PAN instead of returning the whole table.
            _b.Rows("customerdetails", "CustomerId,customertype,externalid,externalkey,CustomerName", "P1,I,E1,K1,Jane", "P2,C,E2,K2,Acme");
            string body = Call("GetCustomerDetails", "<CustomerPAN>P1</CustomerPAN>");
            Assert.Contains(">Jane<", body);
            Assert.DoesNotContain(">Acme<", body);
        }

        [Fact]
        public void SaveCustomerKYCDetails_SendsTheDetailsToTheProcedure()
        {
            // The KYC XML travels escaped inside its element and reaches the procedure unescaped,
            // as the @xmlCustKYC value in the EXEC line shows.
            string body = Call("SaveCustomerKYCDetails", "<SaveCustomerKYCDetails_Parameter " + Dc + "><d:CustomerId>P1</d:CustomerId><d:CustomerKYCDetailsXML>&lt;KYC/&gt;</d:CustomerKYCDetailsXML>"
                + "<d:EntityID>5</d:EntityID><d:IPAddress>10.0.0.1</d:IPAddress><d:UserName>amy</d:UserName></SaveCustomerKYCDetails_Parameter>");
            Assert.Contains("SaveCustomerKYCDetailsResult>true<", body);
            Assert.Contains("EXEC USP_Insert_Update_Customer_KYC @xmlCustKYC=<KYC/> @CustomerId =P1 @IPAddress=10.0.0.1 @UserName=amy @EntityID=5 @Success=10", _b.SqlOutput);
        }

        // The customer's first-time verification flag and the entity's home currency: the value, or "" for a NULL or no row.
        [Theory]
        [InlineData("GetCustomerDetails_Verified", "<CustomerPAN>P1</CustomerPAN>", "CustomerDetails_Misc", "CDM_Customer_ID,CDM_Verified_For_FirstTime", "P1,Y", "P2,")]
        [InlineData("Getentityhome_ccy", "<EntityId>5</EntityId>", "entity_master", "entity_id,entity_home_ccy", "5,Y", "6,")]
        public void SingleValueReads_GiveTheValueOrBlank(string operation, string body, string table, string header, string row, string nullRow)
        {
            // Trace for the customer case: with nothing seeded the result element is empty; after
            // seeding P1 with Y and P2 with a blank flag, P1 reads Y.
            string result = "<" + operation + "Result>";
            Assert.Contains(result + "</", Call(operation, body));
            _b.Rows(table, header, row, nullRow);
            Assert.Contains(result + "Y<", Call(operation, body));
            // The Replace calls turn the other key's blank row into a row for the queried key (P2
            // to P1, 6 to 5), so the third call reads a NULL value rather than finding no row.
            _b.Rows(table, header, nullRow.Replace("P2", "P1").Replace("6,", "5,"));
            Assert.Contains(result + "</", Call(operation, body));
        }

        // Mapped when no product KYC item that can't be overridden counts against the product.
        [Fact]
        public void GetCustomerProductMapped_IsTrueOnlyWhenNoItemCounts()
        {
            string body = "<Customer_Id>11</Customer_Id><Product_ID>7</Product_ID><EntityId>5</EntityId>";
            Assert.Contains("GetCustomerProductMappedResult>true<", Call("GetCustomerProductMapped", body));
            // A single KYC item for product 7 is enough to turn the result false.
            _b.Rows("product_kyc_list", "PKL_ID:int,Product_ID:int", "1,7");
            Assert.Contains("GetCustomerProductMappedResult>false<", Call("GetCustomerProductMapped", body));
            // Only the bound parameter values are checked here, not the query text.
            Assert.Contains("@Customer_Id=11 @Product_ID=7 @EntityId=5", _b.SqlOutput);
        }
    }
}
