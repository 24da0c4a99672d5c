using Xunit;

namespace BackEnd.Tests
{
    /// <summary>
    /// 016_PelroRioNDLibBrarariaService, as the host hosts it. The messaging native library
    /// (libtalvovio) is not on this machine, so its jobs reach their failure results only.
    /// </summary>
    [Collection("BackEnd")]
    public class BrarariaServiceTests
    {
        private const string Part = "016_PelroRioNDLibBrarariaService";
        private const string Data = "<PropertyData xmlns:a=\"http://schemas.datacontract.org/2004/07/PelroRio.NDLib.BrarariaService\">"
            + "<a:Destination>Queue</a:Destination><a:NumberOfRetry>1</a:NumberOfRetry><a:PortNo>55555</a:PortNo><a:QueueName>Q1</a:QueueName>"
            + "<a:RequestMessageContent>hello</a:RequestMessageContent><a:STP_Deal_No>D1</a:STP_Deal_No><a:ServerAddress>127.0.0.1</a:ServerAddress></PropertyData>";
        private readonly BackEndFixture _b;

        public BrarariaServiceTests(BackEndFixture b)
        {
            _b = b;
        }

        [Fact]
        public void AsyncPutMessage_WithoutTheMessagingLibrary_AnswersNotExported()
        {
            var (status, body) = _b.Soap(_b.Address(Part, "BrarariaService"), "IBrarariaService", "AsyncPutMessage", Data);
            Assert.True(200 == (int)status, body);
            Assert.Contains("isPutSuccessful>false<", body);
            Assert.Contains(">Failed to export message on brararia topic/queue.</Message>", body);
        }

        [Fact]
        public void AsyncGetMessage_WithoutTheMessagingLibrary_FailsWithTheMessagingError()
        {
            var (status, body) = _b.Soap(_b.Address(Part, "BrarariaService"), "IBrarariaService", "AsyncGetMessage", Data);
            // The response carries the messaging library's FatalErrorException as exceptionDetails
            // (declared System.Exception), which the serializer refuses: the caller gets a fault.
            Assert.Equal(500, (int)status);
            Assert.Contains("BrireRen.Talvovio.Messaging.FatalErrorException", body);
        }
    }
}
