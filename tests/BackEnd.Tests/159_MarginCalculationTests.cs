using System.Data;
using Xunit;

namespace BackEnd.Tests
{
    /// <summary>
    /// 159_MarginCalculation: the margin calculation library; no part calls it and it is not hosted, so its one job is called
    /// directly.
    /// </summary>
    public class MarginCalculationTests
    {
        // Each facility type is computed (a single-row SMF and CRD here: 37.5 OK and 55 MARGIN EXCEEDED against MOF 50 and a
        // margin call at 0.1), then every row but the last takes the last row's limits.
        [Fact]
        public void Web_MarginCalculation_ComputesEveryFacilityTypeThenCopiesTheLastRowsLimitsDown()
        {
            var dt = new DataTable();
            foreach (string column in new[] { "Customer_ID", "Drawing_Limit", "LimitAmountSGD", "TotalExposureAmountSGD", "Revised_Collateral", "MOF", "Revised_MOF", "Cash_TopUp", "Sec_TopUp", "Sec_SellDown" })
                dt.Columns.Add(column, typeof(double));
            foreach (string column in new[] { "FacType", "Margin_Call", "Marginstatus" })
                dt.Columns.Add(column, typeof(string));
            dt.Rows.Add(1, 40000, 100000, -30000, 80000, 50, 0, 0, 0, 0, "SMF");
            dt.Rows.Add(1, 20000, 50000, -22000, 40000, 50, 0, 0, 0, 0, "CRD");

            new MarginCalculation.MarginCalculation().Web_MarginCalculation(ref dt, "0.1", "0.2", true);

            Assert.Equal(37.5, dt.Rows[0]["Revised_MOF"]);
            Assert.Equal("OK", dt.Rows[0]["Margin_Call"]);
            Assert.Equal(55d, dt.Rows[1]["Revised_MOF"]);
            Assert.Equal("MARGIN EXCEEDED", dt.Rows[1]["Margin_Call"]);
            Assert.Equal(2000d, dt.Rows[1]["Cash_TopUp"]);
            Assert.Equal(28000d, dt.Rows[1]["CashWithdrawLimit"]);
            Assert.Equal(28000d, dt.Rows[0]["CashWithdrawLimit"]);
            Assert.Equal(50000d, dt.Rows[0]["TotalDrawingLimit"]);
        }
    }
}
