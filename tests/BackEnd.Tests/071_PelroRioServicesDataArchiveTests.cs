/*
 * Checks that DB_ArchiveTable on the data archive SOAP service answers true and runs the
 * housekeeping procedure, passing the day count of 30 and the login through unchanged as the
 * procedure's parameters.
 */
using Xunit;

namespace BackEnd.Tests
{
    /// <summary>071_PelroRioServicesDataArchive: the data archive service (SOAP), as the host hosts it.</summary>
    [Collection("BackEnd")]
    public class DataArchiveServiceTests
    {
        private readonly BackEndFixture _b;

        public DataArchiveServiceTests(BackEndFixture b)
        {
            _b = b;
        }

        [Fact]
        public void DB_ArchiveTable_RunsTheHousekeepingProcedure()
        {
            var (status, body) = _b.Soap(_b.Address("071_PelroRioServicesDataArchive", "DataArchiveService"), "IDataArchiveService", "DB_ArchiveTable", "<dayCount>30</dayCount><loginID>amy</loginID>");
            Assert.True(200 == (int)status, body);
            Assert.Contains("DB_ArchiveTableResult>true<", body);
            Assert.Contains("EXEC usp_DCD_FXO_Transaction_HouseKeeping @TransactionArchiveDays=30 @loginID=amy", _b.SqlOutput);
        }
    }
}
