/*
 * Data contract pairing a numeric template code with its name, with the code serialized first.
 */
using System.Runtime.Serialization;

namespace PelroRio.Service.RuleProcessing
{
    [DataContract]
    public class TemplateDetails
    {
		[DataMember(Order = 1)]
        public long Template_Code { get; set; }

		[DataMember(Order = 2)]
        public string Template_Name { get; set; }
    }
}
