/*
 * Carries only a rating's integer rank, without its code or ID.
 */
using System.Runtime.Serialization;

namespace PelroRio.Services.Bonds.DataContract
{
    [DataContract]
    public class PelroRio_Get_Rating_Rank
    {
        [DataMember]
        public int Rating_Rank { get; set; }



    }
}
