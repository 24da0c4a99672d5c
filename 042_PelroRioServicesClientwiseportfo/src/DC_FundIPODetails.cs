/*
 * Data contract describing a fund IPO product: its name, note master ID, currency, ISIN, fund
 * code, issuer, creation time and umbrella.
 */
using System.Runtime.Serialization;

namespace PelroRio.Services.Clientwiseportfolioholding
{
    [DataContract]
    public class DC_FundIPODetails
    {
        [DataMember]
        public string Product_Name { get; set; }

        [DataMember]
        public string Note_Master_ID { get; set; }

        [DataMember]
        public string Currency { get; set; }

        [DataMember]
        public string ISIN { get; set; }

        [DataMember]
        public string FundCode { get; set; }

        [DataMember]
        public string Issuer { get; set; }

        /// <summary>
        /// CreatedAt is a string, not a DateTime, so its format is whatever the writer produced.
        /// </summary>
        [DataMember]
        public string CreatedAt { get; set; }


        [DataMember]
        public string FundUmbrella { get; set; }

    }
}
