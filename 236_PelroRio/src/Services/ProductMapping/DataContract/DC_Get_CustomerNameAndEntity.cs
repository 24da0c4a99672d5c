/*
 * Carries an entity name and id, a customer name and id, and a customer-entity id. Every member is
 * IsRequired, so a message missing any of the five elements fails to deserialize instead of taking
 * defaults.
 */
namespace PelroRio.Services.ProductMapping.DataContract
{
    using System.Runtime.Serialization;

    /// <summary>This data contract contains the fields used for passing data to FN_Get_CustomerNameAndEntity</summary>
    [DataContract()]
    public class DC_Get_CustomerNameAndEntity
    {
        [DataMember(Name = "Entity_Name", IsRequired = true, Order = 0)]
        public string Entity_Name {get; set;}

        [DataMember(Name = "Entity_Id", IsRequired = true, Order = 1)]
        public long Entity_Id {get; set;}

        [DataMember(Name = "CustomerName", IsRequired = true, Order = 2)]
        public string CustomerName {get; set;}

        [DataMember(Name = "CustomerID", IsRequired = true, Order = 3)]
        public long CustomerID {get; set;}

        [DataMember(Name = "Customer_Entity_Id", IsRequired = true, Order = 4)]
        public long Customer_Entity_Id {get; set;}
    }
}
