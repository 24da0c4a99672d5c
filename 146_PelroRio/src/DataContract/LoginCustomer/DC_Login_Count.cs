/*
 * Data contract for one login-count row; Count, Date and apUser all travel as strings and line up
 * with DB_GetLoginUser_Count's output columns.
 */
using System.Runtime.Serialization;

namespace PelroRio.DataContract.LoginCustomer
{
    [DataContract]
    public class DC_Login_Count
    {
        [DataMember(Name = "Count", IsRequired = true, Order = 0)]
        public string Count { get; set; }

        [DataMember(Name = "Date", IsRequired = true, Order = 1)]
        public string Date { get; set; }

        [DataMember(Name = "apUser", IsRequired = true, Order = 2)]
        public string apUser { get; set; }
    }
}
