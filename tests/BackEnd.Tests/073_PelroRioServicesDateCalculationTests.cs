using Xunit;

namespace BackEnd.Tests
{
    /// <summary>073_PelroRioServicesDateCalculation, as the host hosts it.</summary>
    [Collection("BackEnd")]
    public class DateCalculationTests
    {
        private const string Part = "073_PelroRioServicesDateCalculation";
        private readonly BackEndFixture _b;

        public DateCalculationTests(BackEndFixture b)
        {
            _b = b;
        }

        [Fact]
        public void HostOpensEveryServiceOfThePart()
        {
            foreach (var service in new[] { "DateCalculationWrapper", "PelroRio_DateCalculations", "Service1" })
            {
                Assert.Contains(_b.Address(Part, service), _b.HostOutput);
            }
        }

        [Fact]
        public void Service1_GetData_EchoesTheValue()
        {
            var (status, body) = _b.Soap(_b.Address(Part, "Service1"), "IService1", "GetData", "<value>42</value>");
            Assert.Equal(200, (int)status);
            Assert.Contains("<GetDataResult>You entered: 42</GetDataResult>", body);
        }

        [Fact]
        public void Service1_GetDataUsingDataContract_AppendsSuffixOnlyWhenAsked()
        {
            const string dc = "xmlns:a=\"http://schemas.datacontract.org/2004/07/PelroRio.Services.Date_Calculation\"";
            var (_, on) = _b.Soap(_b.Address(Part, "Service1"), "IService1", "GetDataUsingDataContract",
                "<composite " + dc + "><a:BoolValue>true</a:BoolValue><a:StringValue>x</a:StringValue></composite>");
            var (_, off) = _b.Soap(_b.Address(Part, "Service1"), "IService1", "GetDataUsingDataContract",
                "<composite " + dc + "><a:BoolValue>false</a:BoolValue><a:StringValue>x</a:StringValue></composite>");
            Assert.Contains("StringValue>xSuffix<", on);
            Assert.Contains("StringValue>x<", off);
        }
    }
}
