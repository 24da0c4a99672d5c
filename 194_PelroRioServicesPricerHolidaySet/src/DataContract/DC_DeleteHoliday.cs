/*
 * Carries the fields needed to delete holiday settings: a date mode plus entity and product
 * identifiers. Each field must be present when a message is deserialized.
 */
using System.Runtime.Serialization;
namespace PelroRio.Services.PricerHolidaySetting.DataContract
{
    [DataContract]
    public class DC_DeleteHoliday
    {
        [DataMember(Name = "DateMode", IsRequired = true, Order = 0)]
        public string DateMode { get; set; }
        [DataMember(Name = "entityid", IsRequired = true, Order = 1)]
        public string entityid { get; set; }
        [DataMember(Name = "Product_Id", IsRequired = true, Order = 1)]
        public string Product_Id { get; set; }
    }
}
