/*
 * Carries a request for one note's prices, with the From_Date and To_Date range bounds passed as
 * strings rather than DateTime values.
 */
using System.Runtime.Serialization;
using System.ServiceModel;

namespace PelroRio.DataContract.UCP_NoteMTMPrice
{
    [DataContract]
    public class MTM_Price_Input_Data
    {
        [DataMember(Order = 1)]
        public string NMPH_Note_Master_Id { get; set; }

        [DataMember(Order = 2)]
        public string From_Date { get; set; }

        [DataMember(Order = 3)]
        public string To_Date { get; set; }

    }
}
