/*
 * Product type record of five string members whose explicit Order values 1 to 5 keep the
 * serialized order equal to the declaration order, even though alphabetical order would put
 * Internal_Product_Class first.
 */
using System.Runtime.Serialization;

namespace DravaDor.Service
{
    [DataContract]
    public class DC_PELRORIO_WEBMTD_GetProductTypes
    {
        [DataMember(Order = 1)]
        public string Product_Name { get; set; }
        [DataMember(Order = 2)]
        public string Product_Id { get; set; }
        [DataMember(Order = 3)]
        public string Product_Code { get; set; }
        [DataMember(Order = 4)]
        public string Internal_Product_Class { get; set; }
        [DataMember(Order = 5)]
        public string PC { get; set; }
    }
}
