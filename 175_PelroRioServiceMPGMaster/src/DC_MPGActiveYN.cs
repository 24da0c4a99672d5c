using System.Runtime.Serialization;

namespace PelroRio.Service.MPG_Master
{
    /// <summary>
    /// A parent level's active flag, as ActivateDeactivateParent sets it.
    /// </summary>
    [DataContract]
    public class DC_MPGActiveYN
    {
        [DataMember]
        public long BPLM_Id { get; set; }

        [DataMember]
        public string BPLM_Active_YN { get; set; }
    }
}
