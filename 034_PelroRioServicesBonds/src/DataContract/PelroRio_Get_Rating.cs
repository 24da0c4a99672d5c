/*
 * Carries one rating row: its code as text plus an integer ID and an integer rank.
 */
using System.Runtime.Serialization;

namespace PelroRio.Services.Bonds.DataContract
{
    [DataContract]
    public class PelroRio_Get_Rating
    {
        [DataMember]
        public string Rating_Code { get; set; }
        [DataMember]
        public int Rating_Id { get; set; }
        [DataMember]
        public int Rating_Rank { get; set; }



    }
}
