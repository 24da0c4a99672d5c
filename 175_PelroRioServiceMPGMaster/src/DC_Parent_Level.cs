/*
 * Pairs an int BPLM_Id with its BPLM_Long_Name, written in Order 1 then 2.
 */
using System.Runtime.Serialization;
using System.ServiceModel;

namespace PelroRio.Service.MPG_Master
{
    [DataContract]
    public class DC_Parent_Level
    {
        [DataMember(Order = 1)]
        public int BPLM_Id { get; set; }
        [DataMember(Order = 2)]
        public string BPLM_Long_Name { get; set; }
    }
}
