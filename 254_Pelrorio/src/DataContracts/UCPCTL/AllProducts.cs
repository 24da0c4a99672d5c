/*
 * Carries one product-template row as five strings; with no Order set, DataContractSerializer
 * writes them alphabetically, so Template_Code comes before Template_ID, which comes before
 * Template_Name.
 */
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.UCPCTL
{
    [DataContract]
    public class AllProducts
    {
        [DataMember]
        public string Product_Id { get; set; }

        [DataMember]
        public string Scheme_Code { get; set; }

        [DataMember]
        public string Template_Name { get; set; }

        [DataMember]
        public string Template_ID { get; set; }

        [DataMember]
        public string Template_Code { get; set; }
    }
}
