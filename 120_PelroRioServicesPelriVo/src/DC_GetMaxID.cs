/*
 * Carries one string ID value, serialized under the name ST_ID.
 */
namespace PelroRio.Services.PelriVo
{
    using System.Runtime.Serialization;

    [DataContract]
    public class DC_GetMaxID
    {
        [DataMember(Order = 1)]
        public string ST_ID { get; set; }
    }
}
