using Xunit;

namespace BackEnd.Tests
{
    /// <summary>044_PelroRioServices and 028_PelroRioServicesAuthentication, as the host hosts them.</summary>
    [Collection("BackEnd")]
    public class PelroRioServicesTests
    {
        private const string Part = "044_PelroRioServices";
        private readonly BackEndFixture _b;

        public PelroRioServicesTests(BackEndFixture b)
        {
            _b = b;
        }

        [Fact]
        public void HostOpensEveryServiceOfTheParts()
        {
            foreach (var service in new[] { "CVPDataService", "LibraryMethodsService", "PelroRioConfigurationProviderService", "PelroRioCryptographicService", "FinIQINTMAPService", "MarketAssetDataService", "PelroRioTimeZoneService" })
            {
                Assert.Contains(_b.Address(Part, service), _b.HostOutput);
            }
            Assert.Contains(_b.Address("028_PelroRioServicesAuthentication", "AuthenticationService"), _b.HostOutput);
        }
    }
}
