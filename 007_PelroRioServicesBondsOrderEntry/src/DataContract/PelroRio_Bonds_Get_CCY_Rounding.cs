/*
 * Data contract with two long counts, DecimalAmount and DecimalRate; being non-nullable, an absent
 * element deserializes as zero rather than null.
 */
using System.Data.Sql;
using System.Data.SqlClient;
using System.Runtime.Serialization;

namespace PelroRio.Services.Bonds.OrderEntry.DataContract
{
  [DataContract]
    public class PelroRio_Bonds_Get_CCY_Rounding
    {
        [DataMember]
        public long DecimalAmount { get; set; }
        [DataMember]
        public long DecimalRate { get; set; }

    }
}
