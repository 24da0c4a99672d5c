/*
 * Gathers a deal summary into one object: product, direction, pair, notional, option and strike
 * terms, barrier, the KI settings, loss caps, targets and KOITMEvents. Every member is a string,
 * including amounts and rates such as Notional, Strike and KIRate. Formatting and parsing are
 * therefore left to whoever builds or reads the summary.
 */
using System.Runtime.Serialization;

namespace PelroRio.Service.FXCommonFunction.DataContract
{
    public class DC_ReqSummary
    {
        [DataMember(Order = 1)]
        public string ProductCode { get; set; }
        [DataMember(Order = 2)]
        public string BSdirection { get; set; }
        [DataMember(Order = 3)]
        public string ccypair { get; set; }
        /// <summary>
        /// Notional is text, not a number: "1,000,000" and "1000000" are kept exactly as sent, so a
        /// reader must parse with the format the sender used.
        /// </summary>
        [DataMember(Order = 4)]
        public string Notional { get; set; }
        [DataMember(Order = 5)]
        public string LeverageFactor { get; set; }
        [DataMember(Order = 6)]
        public string OptionType { get; set; }
        [DataMember(Order = 7)]
        public string CallPut { get; set; }
        [DataMember(Order = 8)]
        public string Invccy { get; set; }
        [DataMember(Order = 9)]
        public string Strike { get; set; }
        [DataMember(Order = 10)]
        public string barrier { get; set; }
        [DataMember(Order = 11)]
        public string KIStyle { get; set; }
        [DataMember(Order = 12)]
        public string KIRate { get; set; }
        [DataMember(Order = 13)]
        public string FixSetFreq { get; set; }
        [DataMember(Order = 14)]
        public string GuarStrike { get; set; }
        [DataMember(Order = 15)]
        public string GuarPeriod { get; set; }
        /// <summary>
        /// LowerStrike and UpperStrike, like LowerKI and UpperKI below, are independent strings;
        /// this class enforces no ordering between the lower and upper values.
        /// </summary>
        [DataMember(Order = 16)]
        public string LowerStrike { get; set; }
        [DataMember(Order = 17)]
        public string UpperStrike { get; set; }
        /// <summary>
        /// CappedLoss and cappedLossAmt are separate strings, so one can be sent without the other;
        /// nothing here ties them together.
        /// </summary>
        [DataMember(Order = 18)]
        public string CappedLoss { get; set; }
        [DataMember(Order = 19)]
        public string cappedLossAmt { get; set; }
        [DataMember(Order = 20)]
        public string LowerKI { get; set; }
        [DataMember(Order = 21)]
        public string UpperKI { get; set; }
        [DataMember(Order = 22)]
        public string TargetGainUnit { get; set; }
        [DataMember(Order = 22)]
        public string kbf { get; set; }
        [DataMember(Order = 24)]
        public string TargetinPips { get; set; }
        [DataMember(Order = 25)]
        public string KOITMEvents { get; set; }
    }
}
