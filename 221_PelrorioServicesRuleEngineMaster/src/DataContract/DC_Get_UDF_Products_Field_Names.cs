/*
 * Data contract holding a single required string, UA_FIELD_NAME, at Order 0.
 */
using System.Runtime.Serialization;

namespace Pelrorio.Services.RuleEngineMaster.DataContract
{
    [DataContract]
    public class DC_Get_UDF_Products_Field_Names
    {
        [DataMember(Name = "UA_FIELD_NAME", IsRequired = true, Order = 0)]
        public string UA_FIELD_NAME { get; set; }
    }
}
