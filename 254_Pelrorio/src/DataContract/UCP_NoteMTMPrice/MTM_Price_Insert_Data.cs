/*
 * Carries a new price entry for a note: bid, ask, updating user and price date, all as strings.
 */
using System.Runtime.Serialization;
using System.ServiceModel;

namespace PelroRio.DataContract.UCP_NoteMTMPrice
{
    [DataContract]
    public class MTM_Price_Insert_Data
    {
        [DataMember(Order = 1)]
        public string NMPH_Note_Master_Id { get; set; }

        [DataMember(Order = 2)]
        public string Bid_Price { get; set; }

        [DataMember(Order = 3)]
        public string Ask_Price { get; set; }

        [DataMember(Order = 4)]
        public string Updated_By { get; set; }

        /// <summary>
        /// Unlike NMPH_Price_Date in MTM_Price_Data, the price date here is a string, so the sender
        /// sets its format.
        /// </summary>
        [DataMember(Order = 5)]
        public string NMPH_Price_Date { get; set; }
    }
}
