/*
 * Holds three rating strings as a serializable data contract, and unset members stay null when
 * sent.
 */
using System.Runtime.Serialization;

namespace PelroRio.Services.ELNRFQ
{
    [DataContract]
    public class MoodysRatingForMailDC
    {
        [DataMember]
        public string MoodysRating { get; set; }

        [DataMember]
        public string SnPRating { get; set; }

        [DataMember]
        public string FitchRating { get; set; }
    }
}
