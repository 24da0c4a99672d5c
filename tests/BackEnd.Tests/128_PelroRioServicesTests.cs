/*
 * Checks that InvokeExternalAPIResponse finds its setup row by event, product, template and
 * entity, then calls that row's procedure. The procedure gets the raw JSON or the JSON flattened
 * into key/value pairs, depending on the USE_STP_JsonToDataContractDynamicForResponse setting.
 * xUnit builds a new instance for each test, so the constructor seeds the setup row before every
 * one.
 */
using Xunit;

namespace BackEnd.Tests
{
    /// <summary>128_PelroRioServices: the external API response service (on 021's API response process), as the host hosts it.</summary>
    [Collection("BackEnd")]
    public class ExternalApiResponseTests
    {
        private const string Flatten = "USE_STP_JsonToDataContractDynamicForResponse";
        private readonly BackEndFixture _b;

        public ExternalApiResponseTests(BackEndFixture b)
        {
            _b = b;
            // ORD_EXT, 3, 4 and 1 match the EventCode, ProductID, TemplateID and EntityID that
            // Invoke sends, and usp_OrderExt is the procedure the assertions look for.
            _b.Rows("API_Response_Setup", "API_Event_Code,API_Product_ID:int,API_Template_ID:int,API_Entity_ID:int,API_Function_Type,API_Function_Name,API_DB_Name",
                "ORD_EXT,3,4,1,Stored Procedure,usp_OrderExt,PELRORIO COMMON");
            // Only the Key and Value columns are seeded; the flattening test expects its pairs in
            // a UDT_APIResponse table parameter.
            _b.Rows("UDT_APIResponse", "Key,Value");
        }

        private (System.Net.HttpStatusCode, string) Invoke(string json)
        {
            // SecurityElement.Escape turns quotes, ampersands and angle brackets into XML
            // entities, so the JSON travels intact as the text of JsonString.
            return _b.Soap(_b.Address("128_PelroRioServices", "PelroRioExternalAPIResponse"), "IPelroRioExternalAPIResponse", "InvokeExternalAPIResponse",
                "<EventCode>ORD_EXT</EventCode><TemplateID>4</TemplateID><ProductID>3</ProductID><EntityID>1</EntityID><JsonString>"
                + System.Security.SecurityElement.Escape(json) + "</JsonString><TransactionID>T9</TransactionID>");
        }

        [Fact]
        public void InvokeExternalAPIResponse_PassesTheRawJsonWhenNotFlattening()
        {
            _b.Settings(Flatten + ",N,0,N", "USE_STPA,No,0,No");

            var (status, body) = Invoke("{\"OrderID\":90}");

            Assert.True(200 == (int)status, body);
            Assert.Contains("InvokeExternalAPIResponseResult>true<", body);
            Assert.Contains("usp_OrderExt @JSONString={\"OrderID\":90}", _b.SqlOutput);
        }

        [Fact]
        public void InvokeExternalAPIResponse_Flattening_SendsThePairsWithNestedMarkers()
        {
            _b.Settings(Flatten + ",Y,0,N");

            // Traced: a gives (a, 1); the object b gives (b, Nested), then (c, x); the array t
            // gives (t, Nested), then (t, 2) for its scalar and (e, 3) for the object inside it.
            // Array scalars keep the array's key, while object members keep their own.
            var (status, body) = Invoke("{\"a\":1,\"b\":{\"c\":\"x\"},\"t\":[2,{\"e\":3}],\"n\":null}");

            Assert.True(200 == (int)status, body);
            Assert.Contains("InvokeExternalAPIResponseResult>true<", body);
            // The expected text stops after "(n, ", so the value written for a JSON null is not
            // pinned.
            Assert.Contains("usp_OrderExt @dtGenericAPIResponse=[TVP dbo.UDT_APIResponse: (a, 1); (b, Nested); (c, x); (t, Nested); (t, 2); (e, 3); (n, ", _b.SqlOutput);
        }

        [Fact]
        public void InvokeExternalAPIResponse_AnswersFalseWhenTheJsonIsNoObject()
        {
            _b.Settings(Flatten + ",N,0,N", "USE_STPA,Yes,0,No");

            // A top-level array is no JSON object, so the reply is false and usp_OrderExt is never
            // called.
            var (status, body) = Invoke("[1,2]");

            Assert.True(200 == (int)status, body);
            Assert.Contains("InvokeExternalAPIResponseResult>false<", body);
            Assert.DoesNotContain("usp_OrderExt", _b.SqlOutput);
        }
    }
}
