/*
 * Returns calculated dates for one currency pair and tenor code: spot, value, fixing and maturity,
 * each as a string. Alongside them sit a Rev_ set of the same four dates and three day counts,
 * each with a Rev_ partner. Every member is text, so the dates and counts reach the caller in
 * whatever form they were set.
 */
using System.Runtime.Serialization;

namespace PelroRio.Service.VolsurfDateCalculation
{
    [DataContract]
    public class DC_DateCalculationResponseForPublishMatrix
    {
        [DataMember]
        public string CurrencyPair { get; set; }
        [DataMember]
        public string TenorCode { get; set; }
        [DataMember]
        public string SpotDate { get; set; }
        [DataMember]
        public string ValueDate { get; set; }
        [DataMember]
        public string FixingDate { get; set; }
        [DataMember]
        public string MaturityDate { get; set; }

        /// <summary>
        /// The Rev_ members mirror SpotDate through MaturityDate one for one. A change to one of
        /// the date names usually needs the matching Rev_ name changed as well.
        /// </summary>
        [DataMember]
        public string Rev_SpotDate { get; set; }
        [DataMember]
        public string Rev_ValueDate { get; set; }
        [DataMember]
        public string Rev_FixingDate { get; set; }
        [DataMember]
        public string Rev_MaturityDate { get; set; }         
        /// <summary>
        /// The day counts are strings here, whereas the yield-curve and board-rate responses carry
        /// their day counts as float.
        /// </summary>
        [DataMember]
        public string FixingDays { get; set; }
        [DataMember]
        public string ForwardDays { get; set; }
        [DataMember]
        public string DepositDays { get; set; }
        [DataMember]
        public string Rev_FixingDays { get; set; }
        [DataMember]
        public string Rev_ForwardDays { get; set; }
        [DataMember]
        public string Rev_DepositDays { get; set; }
    }
}
