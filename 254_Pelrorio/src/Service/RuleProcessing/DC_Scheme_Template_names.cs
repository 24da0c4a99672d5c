/*
 * Data contract pairing a template name with a scheme name. Order puts template_name first when
 * serialized.
 */
using System.Runtime.Serialization;

namespace PelroRio.Service.RuleProcessing
{

    [DataContract]
    public class DC_Scheme_Template_names
    {
		[DataMember(Order = 1)]
        public string template_name { get; set; }

		[DataMember(Order = 2)]
        public string Scheme_name { get; set; }

	}
}
