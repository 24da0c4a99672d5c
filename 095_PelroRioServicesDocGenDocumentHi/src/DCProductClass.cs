/*
 * Data contract pairing a required integer id with a required name, sent on the wire as ProductId
 * and ProductName.
 */
using System;
using System.Runtime.Serialization;

namespace PelroRio.Services.DocGen.DocumentHistory
{
    [DataContract(
     Name = "DCProductClass")]
    public class DCProductClass
    {
        [DataMember(Order = 1, IsRequired = true, Name = "ProductId")]
        public Int32 Product_Id { get; set; }

        [DataMember(Order = 2, IsRequired = true, Name = "ProductName")]
        public String Product_Name { get; set; }
    }
}
