/*
 * Carries one customer's type, external id, external key and name, the four columns
 * DB_GetCustomerDetails selects, as required members serialized in that order.
 */
using System.Runtime.Serialization;

namespace PelroRio.Services.CustomerKYCDocumentCheck
{
    public class DC_GetCustomerDetails
    {
        [DataMember(Name = "customertype", IsRequired = true, Order = 0)]
        public string customertype { get; set; }
        [DataMember(Name = "externalid", IsRequired = true, Order = 1)]
        public string externalid { get; set; }
        [DataMember(Name = "externalkey", IsRequired = true, Order = 2)]
        public string externalkey { get; set; }
        [DataMember(Name = "CustomerName", IsRequired = true, Order = 3)]
        public string CustomerName { get; set; }


    }
}
