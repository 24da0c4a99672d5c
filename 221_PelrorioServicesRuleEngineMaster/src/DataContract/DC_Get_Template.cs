/*
 * Data contract of an integer TEMPLATE_ID followed by the strings TEMPLATE_CODE and TEMPLATE_NAME.
 * All three are required, so a payload missing any one of them fails to deserialize.
 */
using System.Runtime.Serialization;

namespace Pelrorio.Services.RuleEngineMaster.DataContract
{
    [DataContract]
    public class DC_Get_Template
    {
        [DataMember(Name = "TEMPLATE_ID", IsRequired = true, Order = 0)]
        public int TEMPLATE_ID { get; set; }
        [DataMember(Name = "TEMPLATE_CODE", IsRequired = true, Order = 1)]
        public 	string TEMPLATE_CODE { get; set; }
        [DataMember(Name = "TEMPLATE_NAME", IsRequired = true, Order = 2)]
        public string TEMPLATE_NAME { get; set;}

    }
}
