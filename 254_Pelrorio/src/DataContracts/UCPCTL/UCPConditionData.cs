/*
 * Ties a product, scheme and template id to two URL strings. Member names are case-sensitive on
 * the wire, so Template_Id here does not match Template_ID in the other contracts.
 */
using System.Dynamic;
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.UCPCTL
{
    [DataContract]
    public class UCPConditionData
    {
        [DataMember(Order=1)]
        public string Product_Id { get; set; }

        [DataMember(Order=2)]
        public string Scheme_Code { get; set; }

        [DataMember(Order=3)]
        public string Template_Id { get; set; }

        [DataMember(Order=4)]
        public string WFLURL { get; set; }

        [DataMember(Order=5)]
        public string PRDURL { get; set; }
    }
}
