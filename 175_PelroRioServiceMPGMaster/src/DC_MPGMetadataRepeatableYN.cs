using System.Runtime.Serialization;

namespace PelroRio.Service.MPG_Master
{
    /// <summary>
    /// A blotter's repeatable flag, as ActivateDeactivate_RepeatableYN_MPGMetadataRecords sets it.
    /// </summary>
    [DataContract]
    public class DC_MPGMetadataRepeatableYN
    {
        [DataMember]
        public long BlotterCode { get; set; }

        [DataMember]
        public string Repeatable_YN { get; set; }
    }
}
