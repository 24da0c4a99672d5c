/*
 * Data contract for one Common_Data lookup row, used for both workflow and document object types.
 */
using System.Runtime.Serialization;
using System.ServiceModel;

namespace PelroRio.Services.WorkflowDocMapping
{
    [DataContract]
    public class DC_FillObjectType
    {
        [DataMember]
        public string Data_Type { get; set; }

        [DataMember]
        public string Data_Value { get; set; }
    }
}
