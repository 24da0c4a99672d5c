/*
 * Pairs product data (name, id, agreement date, active flag, internal class) with the customer id
 * and name and the entity name. Every member is IsRequired, so all eight elements must be present
 * when deserializing.
 */
namespace PelroRio.Services.ProductMapping.DataContract
{
   using System.Runtime.Serialization;

   /// <summary>dbo.FN_Get_CustomerProduct product mapping data contract.</summary>
   [DataContract()]
   public class DC_Get_CustomerProduct
   {
      [DataMember(Name = "Product_Name", IsRequired = true, Order = 0)]
      public string       Product_Name {get; set;}     // Product_Name

      [DataMember(Name = "Product_Id", IsRequired = true, Order = 1)]
      public long         Product_Id {get; set;}       // Product_Id

      /// <summary>
      /// Required and not nullable, so the element must exist and parse as a valid date.
      /// </summary>
      [DataMember(Name = "CP_Agreement_Date", IsRequired = true, Order = 2)]
      public System.DateTime CP_Agreement_Date {get; set;}  // CP_Agreement_Date

      [DataMember(Name = "CP_Active_YN", IsRequired = true, Order = 3)]
      public string       CP_Active_YN {get; set;}      // CP_Active_YN

      /// <summary>
      /// Order jumps from 3 to 5. Gaps are allowed and only relative order counts, so this still
      /// follows CP_Active_YN.
      /// </summary>
      [DataMember(Name = "Internal_Product_Class", IsRequired = true, Order = 5)]
      public string       Internal_Product_Class {get; set;}      // Internal_Product_Class 

      [DataMember(Name = "CustomerId", IsRequired = true, Order = 6)]
      public long CustomerId { get; set; }

      [DataMember(Name = "CustomerName", IsRequired = true, Order = 7)]
      public string CustomerName {get; set; }

      [DataMember(Name = "Entity_Name", IsRequired = true, Order = 8)]
      public string Entity_Name { get; set; }

   }
}
