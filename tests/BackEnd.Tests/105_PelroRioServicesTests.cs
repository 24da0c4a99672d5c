using Xunit;

namespace BackEnd.Tests
{
    /// <summary>105_PelroRioServices (ELN pool order filling), as the host hosts it.</summary>
    [Collection("BackEnd")]
    public class ELNPoolOrderFillingTests
    {
        private const string Part = "105_PelroRioServices";
        private readonly BackEndFixture _b;

        public ELNPoolOrderFillingTests(BackEndFixture b)
        {
            _b = b;
        }

        [Fact]
        public void Get_OrderPool_Limits_TakesThePoolsSizesAndItsFilledOrders()
        {
            _b.Rows("ELN_Pool_Order_Filling", "TotalOrderAmount:decimal,TotalOrderCount:int,EPOF_OrderPoolId", "350000,3,P9");
            _b.Rows("ELN_Order_Pool", "EOP_Min_Increment_Size:decimal,EOP_Max_Pool_Size:decimal,EOP_Min_Order_Size:decimal", "10000,1000000,50000");

            var (status, body) = _b.Soap(_b.Address(Part, "ELNPoolOrderFilling"), "IELNPoolOrderFilling", "Get_OrderPool_Limits",
                "<orderPoolID>P9</orderPoolID>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("incrementAmt>10000<", body);
            Assert.Contains("maxLength>1000000<", body);
            Assert.Contains("minLength>50000<", body);
            Assert.Contains("orderCount>3<", body);
            Assert.Contains("totalOrderAmount>350000<", body);
        }
    }
}
