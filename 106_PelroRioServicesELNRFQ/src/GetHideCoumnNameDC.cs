/*
 * Serializable data contract of four string values; only members marked as data members are
 * serialized, each under its property name as written.
 */
using System.Runtime.Serialization;

namespace PelroRio.Services.ELNRFQ
{
    [DataContract]
    public class GetHideCoumnNameDC
    {
        [DataMember]
        public string EntityID { get; set; }
        [DataMember]
        public string ProductName { get; set; }
        [DataMember]
        public string Mode { get; set; }
        [DataMember]
        public string HideColumnName { get; set; }
    }
}
