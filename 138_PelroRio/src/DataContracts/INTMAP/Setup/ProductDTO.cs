/*
 * Carries one product as a data contract: a numeric id plus a code and a name, serialized in that
 * order. An unset id serializes as 0 and unset strings as null.
 */
using System;
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.INTMAP.Setup
{
    /// <summary>
    /// Data Transfer Object for ProductDTO
    /// </summary>
    [DataContract(Namespace = "http://PelroRio.com/Services/INTMAP/Setup/Product")]
    public class ProductDTO
    {
        [DataMember(Order = 1)]
        public long Product_Id { get; set; }
        [DataMember(Order = 2)]
        public string Product_Code { get; set; }
        [DataMember(Order = 3)]
        public string Product_Name { get; set; }


    }
}
