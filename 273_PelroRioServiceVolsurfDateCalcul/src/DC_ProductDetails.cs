/*
 * Describes one product by its id, code and name, all as strings, with members serialized
 * alphabetically.
 */
using System.Runtime.Serialization;

namespace PelroRio.Service.VolsurfDateCalculation
{
    [DataContract]
    public class DC_ProductDetails
    {
        [DataMember]
        public string Product_Id { get; set; }

        [DataMember]
        public string Product_Code { get; set; }

        [DataMember]
        public string Product_Name { get; set; }
    }
}
