/*
 * Carries one row of the customer document-generation result to WCF clients. Each of the five
 * string properties is a DataMember, so the DataContractSerializer includes it. CusDocGen builds
 * an array of these from DB_Get_CustomerDocGenerated's table.
 */
namespace PelroRio.Services.CustomerDocGeneration.DataContract
{
    [System.Runtime.Serialization.DataContractAttribute]
    public class GetCustomerDocGeneratedDTO
    {

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Product { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string DOCUMENT { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Generated_At { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Generated_By { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Note_Ref_ID { get; set; }

    }


}
