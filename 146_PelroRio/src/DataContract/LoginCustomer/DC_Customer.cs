/*
 * Serializable customer record with id, name, group and activation flag, matching the columns
 * DB_GetCustomerGroup selects; each member is required, so deserializing data without one fails.
 */
using System.Runtime.Serialization;

namespace PelroRio.DataContract.LoginCustomer
{
    [DataContract]
    public class DC_Customer
    {
        [DataMember(Name = "CustomerId", IsRequired = true, Order = 0)]
        public long CustomerId { get; set; }

        [DataMember(Name = "CustomerName", IsRequired = true, Order = 1)]
        public string CustomerName { get; set; }

        [DataMember(Name = "CustomerGroup", IsRequired = true, Order = 2)]
        public string CustomerGroup { get; set; }

        [DataMember(Name = "CustomerActivationFlag", IsRequired = true, Order = 3)]
        public string CustomerActivationFlag { get; set; }
    }
}
