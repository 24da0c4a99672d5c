/*
 * Data contract for a user group row whose three members match the LoginGroup, LoginGroupName and
 * Role aliases returned by DBGetLoginGroupRM.
 */
using System.Runtime.Serialization;

namespace PelroRio.DataContract.LoginCustomer
{
    [DataContract]
    public class LoginGroupDTO
    {
        [DataMember(Name = "LoginGroup", IsRequired = true, Order = 0)]
        public string LoginGroup { get; set; }

        [DataMember(Name = "LoginGroupName", IsRequired = true, Order = 1)]
        public string LoginGroupName { get; set; }

        [DataMember(Name = "Role", IsRequired = true, Order = 2)]
        public string Role { get; set; }
    }
}
