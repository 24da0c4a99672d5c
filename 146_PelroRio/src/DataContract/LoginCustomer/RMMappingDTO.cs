/*
 * Data contract for a login-to-RM mapping row; its members match the LoginID, RmName and RM_ID
 * columns of DBGetMappingRM and DBGetMappingRMSearch.
 */
using System.Runtime.Serialization;

namespace PelroRio.DataContract.LoginCustomer
{
    [DataContract]
    public class RMMappingDTO
    {
        [DataMember(Name = "LoginID", IsRequired = true, Order = 0)]
        public string LoginID { get; set; }

        [DataMember(Name = "RmName", IsRequired = true, Order = 1)]
        public string RmName { get; set; }

        [DataMember(Name = "RM_ID  ", IsRequired = true, Order = 2)]
        public string RM_ID { get; set; }
    }
}
