/*
 * Pairs a product name with a field name, both as text, in Order 1 then 2.
 */
using System.Runtime.Serialization;
namespace PelroRio.Service.FXCommonFunction
{
    public class DC_MandatoryFields
    {
        [DataMember(Order = 1)]
        public string Product_Name { get; set; }
        [DataMember(Order = 2)]
        public string Field_Name { get; set; }
    }
}
