using Xunit;

namespace BackEnd.Tests
{
    /// <summary>248_PelroRioServicesTwoWayMap: the two-way map screen's service (TwoWayMap), as the host hosts it.</summary>
    [Collection("BackEnd")]
    public class ServicesTwoWayMapTests
    {
        private readonly BackEndFixture _b;

        public ServicesTwoWayMapTests(BackEndFixture b)
        {
            _b = b;
        }

        private (System.Net.HttpStatusCode, string) Call(string operation, string body = "")
        {
            return _b.Soap(_b.Address("248_PelroRioServicesTwoWayMap", "TwoWayMap"), "ITwoWayMap", operation, body);
        }

        [Fact]
        public void Get_Fill_DataGrid_InBuyerModeKeepsTheBuyersPairings()
        {
            _b.Rows("Two_Way_Map", "id,Price_Provider,Buyer_Entity,Product,DeptName", "1,UBS,Alpha,FXD,Sales", "2,HSBC,Beta,FXD,Desk");

            var (status, body) = Call("Get_Fill_DataGrid", "<strMode>BUYER</strMode><strIssuerbuyerEntity>Beta</strIssuerbuyerEntity><strAppUser>ops</strAppUser>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("Price_Provider>HSBC<", body);
            Assert.DoesNotContain("UBS", body);
            Assert.Contains("Where Buyer_Entity = @strIssuerbuyerEntity", _b.SqlOutput);
        }

        [Fact]
        public void Get_Delete_DeletesThePairingById()
        {
            var (status, body) = Call("Get_Delete", "<ID>9</ID>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("Get_DeleteResult>true<", body);
            Assert.Contains("@ID=9", _b.SqlOutput);
        }
    }
}
