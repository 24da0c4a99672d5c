/*
 * Data contract for one login row with L_ID, U_ID and Active; the names match DB_GetLoginGroup's
 * columns, where Active is cast to text.
 */
using System.Runtime.Serialization;

namespace PelroRio.DataContract.LoginCustomer
{
    [DataContract]
    public class DC_Login
    {
        [DataMember(Name = "L_ID", IsRequired = true, Order = 0)]
        public string L_ID { get; set; }

        [DataMember(Name = "U_ID", IsRequired = true, Order = 1)]
        public string U_ID { get; set; }

        [DataMember(Name = "Active", IsRequired = true, Order = 2)]
        public string Active { get; set; }
    }
}
