/*
 * Carries product class, product id and agreement date, all as strings, so readers must parse the
 * id and date themselves. Each of the three is IsRequired.
 */
namespace PelroRio.Services.ProductMapping.DataContract
{
   using System.Runtime.Serialization;


   /// <summary>Product Info data Contract.</summary>
   [DataContract()]
   public class DC_PelroRio_Product_Info
   {
      [DataMember(Name = "Product_Class", IsRequired = true, Order = 0)]
      public string       Product_Class {get; set;}

      [DataMember(Name = "Product_Id", IsRequired = true, Order = 1)]
      public string       Product_Id {get; set;}

      [DataMember(Name = "CP_Agreement_Date", IsRequired = true, Order = 2)]
      public string       CP_Agreement_Date {get; set;}
   }    
}
