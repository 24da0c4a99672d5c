/*
 * Describes one product as three strings: internal class, name and code, serialized in that order.
 * Each member sets Name explicitly, so renaming a property leaves its wire name unchanged.
 */
using System.Runtime.Serialization;
namespace PelroRio.Services.RuleSpread.DataContract
{
    [DataContract(Name = "DC_Get_ProductCode")]
    public class DC_Get_ProductCode
    {
        [DataMember(Name = "Internal_Product_Class", Order = 1)]
        public string Internal_Product_Class { get; set; }
        [DataMember(Name = "Product_Name", Order = 2)]
        public string Product_Name { get; set; }
        [DataMember(Name = "Product_Code", Order = 3)]
        public string Product_Code { get; set; }
    }
}
