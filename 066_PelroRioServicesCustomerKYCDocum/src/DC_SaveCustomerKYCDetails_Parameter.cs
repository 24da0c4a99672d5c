/*
 * Carries the input of SaveCustomerKYCDetails: the customer id, the caller's IP address and user
 * name, the KYC details as an XML string, and the entity id. DB_SaveCustomerKYCDetails passes
 * these to USP_Insert_Update_Customer_KYC and converts the integer EntityID to a string on the
 * way.
 */
namespace PelroRio.Services.CustomerKYCDocumentCheck

{
    public class DC_SaveCustomerKYCDetails_Parameter
    {
        [System.Runtime.Serialization.DataMember(Name = "CustomerId", IsRequired = true, Order = 0)]
        public string CustomerId { get; set; }

        [System.Runtime.Serialization.DataMember(Name = "IPAddress", IsRequired = true, Order = 1)]
        public string IPAddress { get; set; }

        [System.Runtime.Serialization.DataMember(Name = "UserName", IsRequired = true, Order = 2)]
        public string UserName { get; set; }
        [System.Runtime.Serialization.DataMember(Name = "CustomerKYCDetailsXML", IsRequired = true, Order = 3)]
        public string CustomerKYCDetailsXML { get; set; }


        [System.Runtime.Serialization.DataMember(Name = "EntityID", IsRequired = true, Order = 4)]
        public int EntityID { get; set; }
    }

}
