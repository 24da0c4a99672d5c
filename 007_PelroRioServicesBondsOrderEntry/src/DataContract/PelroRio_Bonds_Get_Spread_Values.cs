/*
 * Data contract carrying minimum and maximum spread percentages and bid and ask spreads, all as
 * strings, so this type enforces no numeric format or range.
 */
using System.Data.Sql;
using System.Data.SqlClient;
using System.Runtime.Serialization;

namespace PelroRio.Services.Bonds.OrderEntry.DataContract
{
    [DataContract]
    public class PelroRio_Bonds_Get_Spread_Values
    {
        [DataMember]
        public string Min_Spread_Percentage { get; set; }
        [DataMember]
        public string Max_Spread_Percentage { get; set; }
        [DataMember]
        public string Bid_Spread { get; set; }

        [DataMember]
        public string Ask_Spread { get; set; }

    }
}
