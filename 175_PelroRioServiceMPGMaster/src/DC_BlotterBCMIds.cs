using System.Runtime.Serialization;

namespace PelroRio.Service.MPG_Master
{
    /// <summary>
    /// A blotter's id and long name, as DB_GetBlotterBCMId selects them.
    /// </summary>
    [DataContract]
    public class DC_BlotterBCMIds
    {
        [DataMember]
        public string BCM_ID { get; set; }

        [DataMember]
        public string BCM_long_name { get; set; }
    }
}
