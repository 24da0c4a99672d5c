/*
 * Data contract with three strings for a portfolio, an instruction ID and a facility description;
 * the lowercase portfolio member keeps that exact, case-sensitive serialized name.
 */
using System.Data.Sql;
using System.Data.SqlClient;
using System.Runtime.Serialization;

namespace PelroRio.Services.Bonds.OrderEntry.DataContract
{
    [DataContract]
    public class PelroRio_Bonds_Cust_Portfolio
    {
        [DataMember]
        public string portfolio { get; set; }
        [DataMember]
        public string InstructionID { get; set;}
        [DataMember]
        public string Facility_Description { get; set; }

    }
}
