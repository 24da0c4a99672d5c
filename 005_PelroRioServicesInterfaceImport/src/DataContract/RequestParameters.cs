/*
 * Carries the inputs of an import request as a data contract, and each member's Order fixes its
 * place in the serialized form. IntMapSetttings filters cached setups by TemplateCode, EvenCode,
 * ProductCode (a ':'-separated list) and EntityId. When IsAllEntityFlag is "Y", it sends
 * CSVMappedEntity to the database instead of EntityId.
 */
using System.Runtime.Serialization;


namespace PelroRio.Services.InterfaceImport.DataContract
{
    [DataContract]
    public class RequestParameters
    {
        [DataMember(Order = 1)]
        public  string LoginId { get; set; }
       [DataMember(Order = 2)]
        public int EntityId { get; set; }
        [DataMember(Order = 3)]
        public string CSVMappedEntity { get; set; }
        [DataMember(Order = 4)]
        public string ProductCode { get; set; }
        [DataMember(Order = 5)]
        public string BusinessDate { get; set; }

        [DataMember(Order = 6)]
        public string TemplateCode { get; set; }
        [DataMember(Order = 7)]
        public string EvenCode { get; set; }
        [DataMember(Order = 8)]
        public string CallingMode { get; set; }
        [DataMember(Order = 9)]
        public string IsAllEntityFlag { get; set; }
        [DataMember(Order = 10)]
        public string TemplateMode { get; set; }
        [DataMember(Order = 11)]
        public string UCPTemplateCode { get; set; }
    }
}
