/*
 * Declares the same two string members as KYCLinkRuleInput, in reverse declaration order. Without
 * Order values, both contracts serialize alphabetically, with PKL_Link_Ids first.
 */
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.Static.CustomerAccount
{
    [DataContract]
    public class KYCLinkRuleResponse
    {
        [DataMember]
        public string PKL_Link_Ids { get; set; }
        [DataMember]
        public string Scheme_Code { get; set; }
    }
}
