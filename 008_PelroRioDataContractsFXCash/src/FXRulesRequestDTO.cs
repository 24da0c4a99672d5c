/*
 * Collects the deal inputs a rule check needs: both currencies and the direction, both notionals,
 * tenor in days, customer, dealer, book, product, rate set, investor flag, transaction type,
 * entity and login. Members serialize in the numbered order shown.
 */
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.FXCash
{
    [DataContract(Namespace = "http://PelroRio/DataContracts/27/APR/2018/FXRulesRequestDTO")]
    public class FXRulesRequestDTO
    {
        [DataMember(Order = 1)]
        public string DepositCcy { set; get; }

        [DataMember(Order = 2)]
        public string AlternateCcy { set; get; }

        [DataMember(Order = 3)]
        public string Direction { set; get; }

        /// <summary>
        /// Notionals are double values; as with TenorDays and EntityID, a caller that omits them
        /// sends zero rather than null.
        /// </summary>
        [DataMember(Order = 4)]
        public double Ccy1Notional { set; get; }

        [DataMember(Order = 5)]
        public double Ccy2Notional { set; get; }

        [DataMember(Order = 6)]
        public long TenorDays { set; get; }

        [DataMember(Order = 7)]
        public string CustomerName { set; get; }

        [DataMember(Order = 8)]
        public string DealerName { set; get; }

        [DataMember(Order = 9)]
        public string BookName { set; get; }

        [DataMember(Order = 10)]
        public string ProductCode { set; get; }

        [DataMember(Order = 11)]
        public string RateSetCode { set; get; }

        /// <summary>
        /// The investor flag is a string, not a bool, and this contract does not fix which values
        /// it accepts.
        /// </summary>
        [DataMember(Order = 12)]
        public string Accredited_Investor_YN { set; get; }

        [DataMember(Order = 13)]
        public string TransactionType { set; get; }

        [DataMember(Order = 14)]
        public long EntityID { set; get; }

        [DataMember(Order = 15)]
        public string LoginId { set; get; }



    }
}
