/*
 * Pairs two integer IDs, TEMPLATE_ID and NOTE_MASTER_ID, with the string Template_Name. Each
 * attribute gives a wire name equal to its property name and Orders 0 to 2.
 */
using System.Runtime.Serialization;

namespace Pelrorio.Services.RuleEngineMaster.DataContract
{
    public class DC_GetTemplateName
    {
        [DataMember(Name = "TEMPLATE_ID", IsRequired = true, Order = 0)]
        public int TEMPLATE_ID { get; set; }

        [DataMember(Name = "NOTE_MASTER_ID", IsRequired = true, Order = 1)]
        public int NOTE_MASTER_ID { get; set; }

        [DataMember(Name = "Template_Name", IsRequired = true, Order = 2)]
        public string Template_Name { get; set; }
    }
}
