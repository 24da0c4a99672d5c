/*
 * Two-string data contract pairing an account number with a currency text; both are copied as
 * sent, and an absent element leaves null.
 */
using System.Data.Sql;
using System.Data.SqlClient;
using System.Runtime.Serialization;

namespace PelroRio.Services.Bonds.OrderEntry.DataContract
{
    [DataContract]
    public class PelroRio_Bonds_Cust_Account_Numbers
    {
        [DataMember]
        public string AccountNo { get; set; }
        [DataMember]
        public string SICurrency { get; set; }

    }
}
