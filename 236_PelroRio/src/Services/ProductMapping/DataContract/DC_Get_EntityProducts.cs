/*
 * Carries a product id and name, the mapping's entity and product ids, two string flags and an
 * internal product class. All seven are IsRequired and written in Order 0 to 6.
 */
namespace PelroRio.Services.ProductMapping.DataContract
{
   using System.Runtime.Serialization;

   /// <summary>dbo.FN_Get_EntityProducts product mapping data contract.</summary>
   [DataContract()]
   public class DC_Get_EntityProducts
   {
      [DataMember(Name = "Product_Id", IsRequired = true, Order = 0)]
      public long         Product_Id {get; set;}           // Product_Id

      /// <summary>
      /// Kept as a string, so how its value is read is left to the consuming code.
      /// </summary>
      [DataMember(Name = "EPM_AutoSubscribeYN", IsRequired = true, Order = 1)]
      public string       EPM_AutoSubscribeYN {get; set;}  // EPM_AutoSubscribeYN

      [DataMember(Name = "EPM_EntityId", IsRequired = true, Order = 2)]
      public long         EPM_EntityId {get; set;}         // EPM_EntityId

      /// <summary>
      /// A separate long from Product_Id. This contract keeps both and nothing here forces them to
      /// match.
      /// </summary>
      [DataMember(Name = "EPM_productId", IsRequired = true, Order = 3)]
      public long         EPM_productId {get; set;}        // EPM_productId

      [DataMember(Name = "EPM_ActiveYN", IsRequired = true, Order = 4)]
      public string       EPM_ActiveYN {get; set;}         // EPM_ActiveYN

      [DataMember(Name = "Product_Name", IsRequired = true, Order = 5)]
      public string       Product_Name {get; set;}         // Product_Name


		[DataMember(Name = "Internal_Product_Class", IsRequired = true, Order = 6)]
		public string Internal_Product_Class {get; set;}      // Internal_Product_Class 
   }
}
