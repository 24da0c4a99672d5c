/*
 * Holds one template's static setup: template, product and scheme ids and names, a scheme alias, a
 * sub-template id, a hedging type, a template serial number and an application user name, with all
 * twelve required on the wire.
 */
using System.Runtime.Serialization;
using System.ServiceModel;

namespace PelroRio.DataContract.UCP_Trace
{ 
    /// <summary>
    /// The five int members default to 0 when unset and are still written, so a missing value
    /// reaches the receiver as 0 instead of failing the IsRequired check.
    /// </summary>
    [DataContract]
     public class StaticData
    {
        [DataMember(Order = 1, IsRequired = true)]
        public int Template_ID { set; get; }
        [DataMember(Order = 2, IsRequired = true)]
        public int Product_Id { set; get; }
        [DataMember(Order = 3, IsRequired = true)]
        public int Scheme_code { set; get; }
        [DataMember(Order = 4, IsRequired = true)]
        public string Template_Name { set; get; }
        [DataMember(Order = 5, IsRequired = true)]
        public string Template_Code { set; get; }
        [DataMember(Order = 6, IsRequired = true)]
        public string Scheme_Alias { set; get; }
        [DataMember(Order = 7, IsRequired = true)]
        public string Product_Name { set; get; }
        [DataMember(Order = 8, IsRequired = true)]
        public string Scheme_Name { set; get; }
        [DataMember(Order = 9, IsRequired = true)]
        public int SubTemplateId { set; get; }
        [DataMember(Order = 10, IsRequired = true)]
        public string Hedging_Type { set; get; }
        [DataMember(Order = 11, IsRequired = true)]
        public int Template_Sr_No { set; get; }
        [DataMember(Order = 12, IsRequired = true)]
        public string TM_AppUserName { set; get; }
    }
}
