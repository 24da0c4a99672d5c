/*
 * Data contract tying a product and an event to a template name, all three as strings.
 */
using System.Runtime.Serialization;

namespace PelroRio.Services.Clientwiseportfolioholding
{
    [DataContract]
    public class TempDetails
    {
        [DataMember]
        public string product { get; set; }

        [DataMember]
        public string Event { get; set; }

        [DataMember]
        public string Template { get; set; }
    }
}
