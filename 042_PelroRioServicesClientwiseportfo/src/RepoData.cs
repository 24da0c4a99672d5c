/*
 * Data contract for repo results: available nominal, amount borrowed, repurchase amount, repo
 * interest and bank PnL, each as a string.
 */
using System.Runtime.Serialization;

namespace PelroRio.Services.Clientwiseportfolioholding
{
    [DataContract]
    public class RepoData
    {
        [DataMember]
        public string AvailableNominal { get; set; }

        [DataMember]
        public string AmountBorrowed { get; set; }

        [DataMember]
        public string RepurchaseAmount { get; set; }

        [DataMember]
        public string RepoInterest { get; set; }

        [DataMember]
        public string BankPnL { get; set; }
    }
}
