/*
 * Serializable record of one currency pair's current and previous spot bid and ask rates, with
 * their update times. DataMember Order fixes the serialized member sequence. Its Spot_ property
 * names match the column aliases used in FetchAllSpotRates where both exist.
 */
using System;
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.FXCashRates
{
    /// <summary>
    /// FXAllSpotRateDTO
    /// </summary>
    [DataContract(Namespace = "http://PelroRio/DataContracts/20/MAR/2018/FXAllSpotDTO")]
    public class FXAllSpotDTO
    {
        [DataMember(Order = 1)] public string Spot_CurrencyPair { get; set; }

        [DataMember(Order = 2)] public double Spot_BidRate { get; set; }

        [DataMember(Order = 3)] public double Spot_AskRate { get; set; }

        [DataMember(Order = 4)] public DateTime Spot_UpdatedAt { get; set; }

        [DataMember(Order = 5)] public DateTime Spot_PreviousUpdatedAt { get; set; }

        [DataMember(Order = 6)] public double Spot_PreviousBidRate { get; set; }

        [DataMember(Order = 7)] public double Spot_PreviousAskRate { get; set; }


    }
}
