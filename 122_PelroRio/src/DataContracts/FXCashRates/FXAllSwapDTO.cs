/*
 * Serializable record of swap points for one currency pair and tenor: bid and ask points, point
 * shift, tenor code and days, swap-points code, and current and previous update times. DataMember
 * Order fixes the serialized member sequence, so changing the numbers changes the contract.
 */
using System;
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.FXCashRates
{
    /// <summary>
    /// FXAllSwapRateDTO
    /// </summary>
    [DataContract(Namespace = "http://PelroRio/DataContracts/20/MAR/2018/FXAllSwapDTO")]
    public class FXAllSwapDTO
    {
        [DataMember(Order = 1)] public string Swap_CurrencyPair { get; set; }

        [DataMember(Order = 2)] public double Swap_BidPoints { get; set; }

        [DataMember(Order = 3)] public double Swap_AskPoints { get; set; }

        [DataMember(Order = 4)] public int Swap_PointShift { get; set; }

        [DataMember(Order = 5)] public DateTime Swap_UpdatedAt { get; set; }

        [DataMember(Order = 6)] public DateTime Swap_PreviousUpdatedAt { get; set; }

        [DataMember(Order = 7)] public string Swap_TenorCode { get; set; }

        [DataMember(Order = 8)] public int Swap_TenorDays { get; set; }

        [DataMember(Order = 9)] public string Swap_SwapPointsCode { get; set; }
    }
}
