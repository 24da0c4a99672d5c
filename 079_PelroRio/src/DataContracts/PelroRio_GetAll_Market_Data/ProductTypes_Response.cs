/*
 * One product type entry giving name, ID, code and internal product class as strings, plus a
 * status flag that is false when not supplied.
 */
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.PelroRio_GetAll_Market_Data
{
    [DataContract()]
    public class ProductTypes_Response
    {
        [DataMember]
        public string Product_Name { get; set; }
        [DataMember]
        public string Product_Id { get; set; }
        [DataMember]
        public string Product_Code { get; set; }
        [DataMember]
        public string Internal_Product_Class { get; set; }
        [DataMember]
        public bool ResponseStatus { get; set; }
    }
}
