/*
 * Data contract holding a template's code and id together with its template-level and deal-level
 * rule text, each kept in raw and parsed string form.
 */
using System.Runtime.Serialization;


namespace PelroRio.Service.RuleProcessing
{
    [DataContract]
    public class DC_RuleDetails
    {
        [DataMember]
        public string Template_Code { get; set; }

        [DataMember]
        public int Template_Id { get; set; }

        [DataMember]
        public string TemplateRule { get; set; }

        [DataMember]
        public string DealLevelRule { get; set; }

        [DataMember]
        public string TemplateRuleParsed { get; set; }

        [DataMember]
        public string DealLevelRuleParsed { get; set; }
    }
}
