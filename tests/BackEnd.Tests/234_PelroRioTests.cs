using Xunit;

namespace BackEnd.Tests
{
    /// <summary>
    /// 234_PelroRio: the SSI import service, as the host hosts it.
    /// </summary>
    [Collection("BackEnd")]
    public class SSIImportTests
    {
        private readonly BackEndFixture _b;

        public SSIImportTests(BackEndFixture b)
        {
            _b = b;
        }

        // The export window's label: the first cell of the count of today's exports in the interface file monitor.
        [Fact]
        public void H_Window_AnswersTheLabelOfTodaysExports()
        {
            _b.Rows("Limit_Interface_File_Monitor", "Label", "W3");

            var (status, body) = _b.Soap(_b.Address("234_PelroRio", "ServiceSSIImport"), "ISSIImport", "H_Window", "");

            Assert.True(status == System.Net.HttpStatusCode.OK, body);
            Assert.Contains("H_WindowResult>W3<", body);
            Assert.Contains("from Limit_Interface_File_Monitor where convert(date,exported_at)=convert(date,getdate())", _b.SqlOutput);
        }
    }
}
