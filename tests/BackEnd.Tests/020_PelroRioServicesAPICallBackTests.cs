using Xunit;

namespace BackEnd.Tests
{
    /// <summary>020_PelroRioServicesAPICallBack: the API callback service (APICallBack, webHttp), as the host hosts it.</summary>
    [Collection("BackEnd")]
    public class APICallBackTests
    {
        private readonly BackEndFixture _b;

        public APICallBackTests(BackEndFixture b)
        {
            _b = b;
        }

        // CallBackAPI can't run on this Mono (README); a JSON object body, which Mono's formatter can't read, costs one fault, not the host.
        [Fact]
        public void CallBackAPI_AJsonObjectIsAnsweredWithAFaultAndTheOtherServicesKeepAnswering()
        {
            var (status, _) = _b.PostJson(_b.Address("020_PelroRioServicesAPICallBack", "APICallBack") + "/CallBackAPI/FX/SOLAR_Booking/ENT9", "{\"Ref\":\"CB-771\",\"Status\":\"Done\"}");

            Assert.Equal(500, (int)status);
            var (after, body) = _b.Soap(_b.Address("073_PelroRioServicesDateCalculation", "Service1"), "IService1", "GetData", "<value>42</value>");
            Assert.Equal(200, (int)after);
            Assert.Contains("You entered: 42", body);
        }
    }
}
