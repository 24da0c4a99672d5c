/*
 * Data contract naming one product by three strings, ID, code and name; each is optional on the
 * wire and stays null when absent.
 */
using System.Data.Sql;
using System.Data.SqlClient;
using System.Runtime.Serialization;


namespace PelroRio.Services.Bonds.OrderEntry.DataContract
{
    [DataContract]
    public class PelroRio_Bonds_Product_Class_Details
    {
        [DataMember]
        public string Product_Id { get; set; }

        [DataMember]
        public string Product_Code { get; set; }

        [DataMember]
        public string Product_Name { get; set; }
    }
}
