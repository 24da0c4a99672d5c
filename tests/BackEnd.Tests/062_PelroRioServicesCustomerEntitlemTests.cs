using System.Net;
using System.Text;
using System.Threading.Tasks;
using Xunit;

namespace BackEnd.Tests
{
    /// <summary>062_PelroRioServicesCustomerEntitlem: the customer entitlement service (SOAP), as the host hosts it.</summary>
    [Collection("BackEnd")]
    public class CustomerEntitlementTests
    {
        private const string Part = "062_PelroRioServicesCustomerEntitlem";
        private readonly BackEndFixture _b;

        public CustomerEntitlementTests(BackEndFixture b)
        {
            _b = b;
            // SG takes the entitlement source (CDE) by default; HK the older list API.
            _b.Rows("entity_master", "entity_id:int,entity_alias", "5,SG", "7,HK");
            _b.Settings("Use_External_Customer_Source_CDE,NO,7,YES");
        }

        private string Call(string operation, string bookCenter, string customer, string url, string devMode = "N", string allowNew = "N")
        {
            string body = "<RequestID>R1</RequestID><ExternalID>ext1</ExternalID><UserID>U1</UserID><BookCenter>" + bookCenter + "</BookCenter><CustomerCode>" + customer
                + "</CustomerCode><strCust_GroupName>CG</strCust_GroupName><strLRCIMP_AppendCustBookToCustName>N</strLRCIMP_AppendCustBookToCustName><strRM_GroupName>RG</strRM_GroupName>"
                + "<ip_address>10.0.0.1</ip_address><certificatePath></certificatePath><strCustomerEntitlementURL>" + url + "</strCustomerEntitlementURL><EnableDevMode>" + devMode
                + "</EnableDevMode><AllowToCreateNewCustomer>" + allowNew + "</AllowToCreateNewCustomer>";
            var (status, answer) = _b.Soap(_b.Address(Part, "CustomerEntitlementService"), "ICustomerEntitlement", operation, body);
            Assert.True(200 == (int)status, answer);
            return answer;
        }

        // The entitlement source answers for the customer of the path; the first value's hasEntitlement Y entitles. Each call
        // is answered: the calls before it close their answers (kept alive, two held connections fill the per-host limit).
        [Theory]
        [InlineData("Y", "Result>Successful<")]
        [InlineData("N", "Result>UnSuccessful<")]
        public void CustomerEntitlement_AsksTheEntitlementSource(string has, string expected)
        {
            var listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:18471/cde/");
            listener.Start();
            string asked = null;
            Task serve = Task.Run(() =>
            {
                for (int n = 0; n < 3; n++)
                {
                    var context = listener.GetContext();
                    asked = context.Request.RawUrl;
                    byte[] json = Encoding.UTF8.GetBytes("{\"value\":[{\"hasEntitlement\":\"" + has + "\"}],\"hasError\":false}");
                    context.Response.ContentLength64 = json.Length;
                    context.Response.OutputStream.Write(json, 0, json.Length);
                    context.Response.Close();
                }
            });
            try
            {
                for (int n = 0; n < 3; n++) Assert.Contains(expected, Call("Get_Customer_Entitlement", "SG", "C 1", "http://127.0.0.1:18471/cde"));
                Assert.True(serve.Wait(5000));
                Assert.Equal("/cde/C%201?&lanid=ext1&bookingcenter=SG", asked);
            }
            finally
            {
                listener.Close();
            }
        }

        // No URL: said so; a customerdata URL: the RM access string, without a call (also through the asynchronous operation).
        [Fact]
        public void CustomerEntitlement_NoUrlAndRMAccess()
        {
            Assert.Contains("Result>Customer Entitlement URL  not specified.<", Call("Get_Customer_Entitlement", "SG", "C1", ""));
            Assert.Contains("Result>7875|ext1|SG|active<", Call("Get_Customer_Entitlement", "SG", "C1", "http://127.0.0.1:1/customerdata"));
            Assert.Contains("ServiceAsyncMethodResult>7875|ext1|SG|active<", Call("ServiceAsyncMethod", "SG", "C1", "http://127.0.0.1:1/customerdata"));
            // An unknown booking centre fails the request.
            Assert.Contains("Result>UnSuccessful<", Call("Get_Customer_Entitlement", "XX", "C1", "http://127.0.0.1:1/cde"));
        }

        // The older API in dev mode, for one customer: a customer mapped to the user is granted and the login mapped to its RM group;
        // one not mapped (and no new customers allowed) is not present.
        [Fact]
        public void CustomerEntitlement_DevModeMapsTheLoginToTheCustomersRMGroup()
        {
            _b.Rows("RM_Customer_Group_Map", "CustomerName,CustomerID,Rel_Manager_Name", "C1,11,U1");
            _b.Rows("RM_Group_Details", "RM_Group_Key,DealerId:bigint,DealerName,Rel_Manager_Name", "K1,42,C1,C1");

            Assert.Contains("Result>Successful.<", Call("Get_Customer_Entitlement", "HK", "C1", "http://127.0.0.1:1/ent", "Y"));
            Assert.Contains("Values(@UserId,@CustomerCode,@RM_Group_Key,@RM_Id )   END @UserId=U1 @CustomerCode=C1 @RM_Group_Key=K1 @RM_Id=42", _b.SqlOutput);

            Assert.Contains("Result>No Customer present.<", Call("Get_Customer_Entitlement", "HK", "C2", "http://127.0.0.1:1/ent", "Y"));
        }

        [Fact]
        public void LastUpdatedEntitlement_IsTheLoginRefreshedToday()
        {
            _b.Rows("LoginQueueManager", "LoginID,Entitlement_Updated_At", "U1,2026-03-05");

            var (_, body) = _b.Soap(_b.Address(Part, "CustomerEntitlementService"), "ICustomerEntitlement", "Get_LastUpdated_Entitlement", "<strLoginId>U1</strLoginId>");
            Assert.Contains("Get_LastUpdated_EntitlementResult>U1<", body);
            Assert.Contains("CONVERT(DATE,Entitlement_Updated_At)=Convert(date,getdate()) @LoginId=U1", _b.SqlOutput);

            (_, body) = _b.Soap(_b.Address(Part, "CustomerEntitlementService"), "ICustomerEntitlement", "Get_LastUpdated_Entitlement", "<strLoginId>U2</strLoginId>");
            Assert.Matches("<Get_LastUpdated_EntitlementResult\\s*/>|<Get_LastUpdated_EntitlementResult></Get_LastUpdated_EntitlementResult>", body);
        }
    }
}
