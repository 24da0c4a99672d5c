/*
 * Runs the customer details SOAP service through the shared fixture: each test seeds rows, calls
 * one operation through Call, then checks the status, fragments of the SOAP body and the SQL text
 * the fixture recorded in SqlOutput.
 */
using Xunit;

namespace BackEnd.Tests
{
    /// <summary>059_PelroRioServicesCustomerDetails: the customer details service (SOAP), as the host hosts it.</summary>
    [Collection("BackEnd")]
    public class CustomerDetailsTests
    {
        /// <summary>
        /// Name of the hosted part; Address combines it with the service name to locate the
        /// endpoint.
        /// </summary>
        private const string Part = "059_PelroRioServicesCustomerDetails";
        private readonly BackEndFixture _b;

        public CustomerDetailsTests(BackEndFixture b)
        {
            _b = b;
        }

        /// <summary>
        /// Posts the operation to the ICustomerDetails contract and turns the status into an int,
        /// so asserts compare it with plain numbers such as 200 or 500.
        /// </summary>
        private (int Status, string Body) Call(string operation, string body)
        {
            var (status, answer) = _b.Soap(_b.Address(Part, "CustomerDetails"), "ICustomerDetails", operation, body);
            return ((int)status, answer);
        }

        [Fact]
        public void TransactionDetails_AreTheCustomersNoteDeals()
        {
            _b.Rows("Note_Deals", "Customer_Id,Note_Deal_Id,Note_Ref,Nominal_Amt:decimal,Template_Name,RM_Name", "C1,7,NR7,1500.5,ELN,", "C2,8,NR8,9,DCI,Bob");

            // The id is sent with spaces around it; the SqlOutput assert below finds
            // @Customer_Id=C1, so it is trimmed before it reaches the query.
            var (status, body) = Call("DB_Get_Transaction_Details", "<Customer_Id> C1 </Customer_Id>");

            Assert.Equal(200, status);
            Assert.Contains("Note_Ref>NR7<", body);
            Assert.Contains("Nominal_Amt>1500.5<", body);
            // NR8 belongs to C2, so its absence shows the rows are filtered by customer.
            Assert.DoesNotContain("NR8", body);
            Assert.Contains("@Customer_Id=C1", _b.SqlOutput);
        }

        [Fact]
        public void CustomerName_IsTheCustomersOrEmptyWhenUnknown()
        {
            _b.Rows("CustomerDetails", "CustomerName,CustomerId", "Jane Roe,C1");

            Assert.Contains("DB_Get_CustomerNameResult>Jane Roe<", Call("DB_Get_CustomerName", "<CustomerId>C1</CustomerId>").Body);
            // An unknown id yields an empty result, which may be written as a self-closing or an
            // open-and-close element; the pattern accepts both.
            Assert.Matches("<DB_Get_CustomerNameResult\\s*/>|<DB_Get_CustomerNameResult></DB_Get_CustomerNameResult>", Call("DB_Get_CustomerName", "<CustomerId>C9</CustomerId>").Body);
            // No customer id: a fault, not an answer.
            var (status, fault) = Call("DB_Get_CustomerName", "");
            Assert.Equal(500, status);
            Assert.Contains("s:Fault", fault);
        }

        [Fact]
        public void SSIDefaults_AreTheCustomersSSIDefinitions()
        {
            _b.Rows("SSIDefinition", "CustomerId,Product,AccountNo,ActivationFlag,FacDesc", "C1,FX,ACC1,Active,Facility 1");

            var (status, body) = Call("DB_Get_SSIDefault_Details", "<CustomerId>C1</CustomerId>");

            Assert.Equal(200, status);
            Assert.Contains("AccountNo>ACC1<", body);
            Assert.Contains("FacDesc>Facility 1<", body);
            Assert.Contains("@CustomerId=C1", _b.SqlOutput);
        }

        [Fact]
        public void ReadAllProductAllEvent_SendsTheFiltersToTheProcedureAndFailsOnABadRow()
        {
            _b.Rows("USP_EventCalendar_ReadAllProductAllEvent_Customer", "Series_NO,Day:int,Event_Name", "S1,3,Coupon");
            // The filters sit in the data contract namespace under prefix a, with members in
            // alphabetical order, the default order of a data contract.
            string body = "<oParameterForReadAllProductAllEventContracts xmlns:a=\"http://schemas.datacontract.org/2004/07/PelroRio.Services.Customer_Details\">"
                + "<a:EntityID>5</a:EntityID><a:FromDate>2026-03-05T00:00:00</a:FromDate><a:ProductName>ELN</a:ProductName><a:ToDate>2026-04-30T00:00:00</a:ToDate>"
                + "</oParameterForReadAllProductAllEventContracts>";

            var (status, answer) = Call("ReadAllProductAllEvent", body);

            Assert.Equal(200, status);
            Assert.Contains("Day>3<", answer);
            Assert.Contains("Event_Name>Coupon<", answer);
            Assert.Contains("EXEC USP_EventCalendar_ReadAllProductAllEvent_Customer @ProductName=ELN", _b.SqlOutput);
            // The ISO timestamps of the request reach the procedure as day, abbreviated month and
            // year, with EntityID passed last.
            Assert.Contains("@FromDate=05-Mar-2026 @ToDate=30-Apr-2026 @EntityID=5", _b.SqlOutput);

            // A Day that is no number fails the mapping.
            _b.Rows("USP_EventCalendar_ReadAllProductAllEvent_Customer", "Series_NO,Day,Event_Name", "S1,x,Coupon");
            (status, answer) = Call("ReadAllProductAllEvent", body);
            // Reseeded without the int type, Day holds x, which cannot become a number, so the
            // call ends in a SOAP fault with status 500.
            Assert.Equal(500, status);
            Assert.Contains("s:Fault", answer);
        }
    }
}
