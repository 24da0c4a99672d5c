/*
 * Exercises the customer document generation SOAP service: the list of documents a procedure
 * returns for a customer, and the stored files of the customer's deals. Call fails the test on any
 * status but 200, so each test only checks the body and the captured SQL.
 */
using Xunit;

namespace BackEnd.Tests
{
    /// <summary>061_PelroRioServicesCustomerDocGener: the customer document generation service (SOAP), as the host hosts it.</summary>
    [Collection("BackEnd")]
    public class CusDocGenTests
    {
        private const string Part = "061_PelroRioServicesCustomerDocGener";
        private readonly BackEndFixture _b;

        public CusDocGenTests(BackEndFixture b)
        {
            _b = b;
        }

        /// <summary>
        /// The answer is passed as the assert message, so a fault body shows up in the test output.
        /// </summary>
        private string Call(string operation, string body)
        {
            var (status, answer) = _b.Soap(_b.Address(Part, "CusDocGen"), "ICustDocGen", operation, body);
            Assert.True(200 == (int)status, answer);
            return answer;
        }

        // The documents generated for a customer, from the procedure, which is given the filters and the databases' names; none: no list.
        [Fact]
        public void CustomerDocGenerated_AreTheProceduresRowsOrNone()
        {
            const string body = "<PF_Folder_Name>PF1</PF_Folder_Name><I_FromDate>01-Mar-2026</I_FromDate><I_Todate>31-Mar-2026</I_Todate><I_Entity_Id>5</I_Entity_Id><Cust_Id>C1</Cust_Id><serverName>srv</serverName>";
            // Before rows are seeded for the procedure, the result element is marked nil, meaning
            // no list rather than an empty one.
            Assert.Matches("<GetCustomerDocGeneratedResult [^>]*nil=\"true\"", Call("GetCustomerDocGenerated", body));

            _b.Rows("CAB_CustomerDocGenerated", "Product,DOCUMENT,Note_Ref_ID", "ELN,Termsheet,N7");
            string answer = Call("GetCustomerDocGenerated", body);

            Assert.Contains("DOCUMENT>Termsheet<", answer);
            Assert.Contains("Note_Ref_ID>N7<", answer);
            // The procedure gets the server name, customer, entity, folder and both dates in this
            // order, then the collateral database name, whose value is not checked.
            Assert.Contains("EXEC CAB_CustomerDocGenerated @ServerName=srv @CustomerID=C1 @Entity_ID=5 @PF_Folder_Name=PF1 @fromDate=01-Mar-2026 @toDate=31-Mar-2026 @DB_Collateral=", _b.SqlOutput);
        }

        // The files of the customer's deals, with their bytes.
        [Fact]
        public void FileDetails_AreTheCustomersFiles()
        {
            _b.Rows("DocGen_Tracking", "Customer_id,GeneratedFileBytes:varbinary,GeneratedFileExtension,PrimaryTransactionNumber", "C1,0x414243,pdf,N7", "C2,0x44,doc,N8");

            string answer = Call("GetFileDetails", "<customerid>C1</customerid>");

            // Binary columns come back base64-encoded: the three bytes 0x41 0x42 0x43 become QUJD.
            Assert.Contains("GeneratedFileBytes>QUJD<", answer);
            Assert.Contains("PrimaryTransactionNumber>N7<", answer);
            Assert.DoesNotContain("N8", answer);
            Assert.Contains("@CustomerID=C1", _b.SqlOutput);
        }
    }
}
