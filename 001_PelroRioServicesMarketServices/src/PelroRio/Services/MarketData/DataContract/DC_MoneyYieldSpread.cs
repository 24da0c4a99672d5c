/*
 * Declares an internal class with no members, so it holds no data and does nothing.
 */
namespace PelroRio.Services.MarketData.DataContract
{
    class DC_MoneyYieldSpread
    {
    }
}
