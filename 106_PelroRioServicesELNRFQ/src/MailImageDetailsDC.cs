/*
 * Data contract carrying an image ID, its path and an error message, each left null when absent
 * from the message.
 */
using System.Runtime.Serialization;

namespace PelroRio.Services.ELNRFQ
{
    [DataContract]
    public class MailImageDetailsDC
    {
        [DataMember]
        public string imageID { get; set; }

        [DataMember]
        public string imagePath { get; set; }

        [DataMember]
        public string ErrMsg { get; set; }
    }
}
