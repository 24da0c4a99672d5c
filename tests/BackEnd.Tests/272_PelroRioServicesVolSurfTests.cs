using Xunit;

namespace BackEnd.Tests
{
    /// <summary>272_PelroRioServicesVolSurf, as the host hosts it.</summary>
    [Collection("BackEnd")]
    public class VolSurfServicesTests
    {
        private const string Part = "272_PelroRioServicesVolSurf";
        private readonly BackEndFixture _b;

        public VolSurfServicesTests(BackEndFixture b)
        {
            _b = b;
        }

        [Fact]
        public void HostOpensEveryServiceOfThePart()
        {
            System.IO.File.WriteAllText("/tmp/y2/host.txt", _b.HostOutput);
            foreach (var service in new[] { "Common", "CurrencyPair", "SpecialDays", "VolQuery" })
            {
                Assert.Contains(_b.Address(Part, service), _b.HostOutput);
            }
        }
    }
}
