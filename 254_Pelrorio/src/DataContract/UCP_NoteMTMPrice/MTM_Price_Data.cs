/*
 * Returns one stored bid and ask price entry for a note, with its price date, last update time and
 * the user who updated it.
 */
using System;
using System.Runtime.Serialization;
using System.ServiceModel;

namespace PelroRio.DataContract.UCP_NoteMTMPrice
{
    [DataContract]
    public class MTM_Price_Data
    {
        [DataMember(Order = 1)]
        public string NMPH_ID { get; set; }

        [DataMember(Order = 2)]
        public string NMPH_Note_Master_Id { get; set; }

        /// <summary>
        /// The price date and update time are DateTime values while the bid and ask prices stay
        /// strings, so the receiver must parse the prices.
        /// </summary>
        [DataMember(Order = 3)]
        public DateTime NMPH_Price_Date { get; set; }

        [DataMember(Order = 4)]
        public string NMPH_Bid_Price { get; set; }

        [DataMember(Order = 5)]
        public string NMPH_Ask_Price { get; set; }

        [DataMember(Order = 6)]
        public DateTime NMPH_Updated_At { get; set; }

        [DataMember(Order = 7)]
        public string NMPH_Updated_By { get; set; }
    }
}
