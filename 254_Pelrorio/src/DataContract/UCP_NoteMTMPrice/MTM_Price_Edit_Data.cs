/*
 * Carries an edit to an existing price entry: it names the entry by NMPH_ID and supplies new bid
 * and ask prices and the updating user.
 */
using System.Runtime.Serialization;
using System.ServiceModel;

namespace PelroRio.DataContract.UCP_NoteMTMPrice
{
    [DataContract]
    public class MTM_Price_Edit_Data
    {
        [DataMember(Order = 1)]
        public string NMPH_ID { get; set; }

        [DataMember(Order = 2)]
        public string Bid_Price { get; set; }

        [DataMember(Order = 3)]
        public string Ask_Price { get; set; }

        [DataMember(Order = 4)]
        public string Updated_By { get; set; }
    }
}
