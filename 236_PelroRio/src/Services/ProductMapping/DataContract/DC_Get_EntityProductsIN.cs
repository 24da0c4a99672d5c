/*
 * Groups customer and entity ids and two configuration switches, all as strings, plus one bool
 * flag. All five members are IsRequired.
 */
namespace PelroRio.Services.ProductMapping.DataContract
{
    using System.Runtime.Serialization;

    /// <summary>dbo.FN_Get_EntityProducts product mapping data contract.</summary>
    [DataContract()]
   public class DC_Get_EntityProductsIN
   {
      [DataMember(Name = "CustomerId", IsRequired = true, Order = 0)]
      public string       CustomerId {get; set;}

      [DataMember(Name = "EntityId", IsRequired = true, Order = 1)]
      public string       EntityId {get; set;}

      [DataMember(Name = "AllowDynamicCustomerProductMapping", IsRequired = true, Order = 2)]
      public string       AllowDynamicCustomerProductMapping {get; set;}

      [DataMember(Name = "IsMultiEntityEnabled", IsRequired = true, Order = 3)]
      public string       IsMultiEntityEnabled {get; set;}

      /// <summary>
      /// A bool, unlike the string switches above. A missing element fails deserialization rather
      /// than defaulting to false.
      /// </summary>
      [DataMember(Name = "bCP_Active_YN", IsRequired = true, Order = 4)]
      public bool         bCP_Active_YN {get; set;}
   }
}
