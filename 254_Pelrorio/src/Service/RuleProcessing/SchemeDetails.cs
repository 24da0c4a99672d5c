/*
 * Data contract pairing a numeric scheme code with its name, with the code serialized first.
 */
using System.Runtime.Serialization;

namespace PelroRio.Service.RuleProcessing
{
    [DataContract]
    public class SchemeDetails
    {
		[DataMember(Order = 1)]
        public long Scheme_Code { get; set; }

		[DataMember(Order = 2)]
        public string Scheme_Name { get; set; }
    }
}
