/*
 * Data contract holding a single required string, Product_Name, at Order 0.
 */
using System.Runtime.Serialization;

namespace Pelrorio.Services.RuleEngineMaster.DataContract
{
    [DataContract]
    public class DC_GetProductName
    {
        [DataMember(Name = "Product_Name", IsRequired = true, Order = 0)]
        public string Product_Name { get; set; }
    }
}
