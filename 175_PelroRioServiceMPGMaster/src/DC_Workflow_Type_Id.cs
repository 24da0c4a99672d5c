/*
 * Pairs an int WTM_ID with its WTM_Code string, written in Order 1 then 2.
 */
using System.Runtime.Serialization;
using System.ServiceModel;

namespace PelroRio.Service.MPG_Master
{
    [DataContract]
    public class DC_Workflow_Type_Id
    {
        [DataMember(Order = 1)]
        public int WTM_ID { get; set; }
        [DataMember(Order = 2)]
        public string WTM_Code { get; set; }
    }
}
