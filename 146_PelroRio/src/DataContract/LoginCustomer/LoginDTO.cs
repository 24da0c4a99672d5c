/*
 * Data contract for a login entry whose members are named like the aliases DBGetLoginInfoRM
 * selects: LoginID, loginGroup, LoginName and Active. Each is required, so deserializing data
 * lacking one fails.
 */
using System.Runtime.Serialization;

namespace PelroRio.DataContract.LoginCustomer
{
    [DataContract]
    public class LoginDTO
    {
        [DataMember(Name = "LoginID", IsRequired = true, Order = 0)]
        public string LoginID { get; set; }

        [DataMember(Name = "loginGroup", IsRequired = true, Order = 1)]
        public string loginGroup { get; set; }

        [DataMember(Name = "LoginName ", IsRequired = true, Order = 2)]
        public string LoginName { get; set; }

        [DataMember(Name = "Active  ", IsRequired = true, Order = 3)]
        public string Active { get; set; }
    }    
}
