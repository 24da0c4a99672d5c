/*
 * Data contract pairing an event code with its name, both strings left null when not sent.
 */
using System.Runtime.Serialization;
using System.ServiceModel;

namespace PelroRio.Services.Bonds.DataContract
{
    [DataContract]
    public class PelroRio_Event_Master
    {
        [DataMember]
        public string Event_Code
        {
            get;
            set;
        }

        [DataMember]
        public string Event_Name
        {
            get;
            set;
        }

    }
}
