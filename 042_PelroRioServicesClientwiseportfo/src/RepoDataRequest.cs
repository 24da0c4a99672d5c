/*
 * Data contract for the inputs of a repo calculation: customer and portfolio, nominal, rate,
 * spread, haircut, tenor, settlement type, purchase date and pay day convention.
 */
using System.Runtime.Serialization;

namespace PelroRio.Services.Clientwiseportfolioholding
{
    [DataContract]
    public class RepoDataRequest
    {
        [DataMember]
        public string LongName { get; set; }

        [DataMember]
        public string Portfolio { get; set; }
        [DataMember]
        public string CustID { get; set; }

        /// <summary>
        /// Every input, numbers and dates included, is a string, so parsing and validation happen
        /// wherever the request is consumed.
        /// </summary>
        [DataMember]
        public string NominalAmt { get; set; }
        [DataMember]
        public string RepoRate { get; set; }

        [DataMember]
        public string Spread { get; set; }
        [DataMember]
        public string Haircut { get; set; }

        [DataMember]
        public string Tenor { get; set; }
        [DataMember]
        public string SettlementType { get; set; }

        [DataMember]
        public string PurchaseDate { get; set; }
        [DataMember]
        public string PayDayConvention { get; set; }
    }
}
