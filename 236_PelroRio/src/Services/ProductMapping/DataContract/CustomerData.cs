/*
 * Bundles five objects from the CustomerAccount contracts into one serializable message. Each
 * member uses a bare DataMember(), so its element takes the property's name. With no Order set,
 * the members are serialized alphabetically rather than in declared order.
 */
#region Directives

using DC = PelroRio.DataContracts.Static.CustomerAccount;
using System.Runtime.Serialization;
#endregion 

namespace PelroRio.Services.ProductMapping.DataContract
{
   /// <summary>
   ///  data Contract for holding customer data Module
   /// </summary>
   [DataContract()]
   public class CustomerData
   {
      /// <summary>
      /// Renaming any property here changes its element name on the wire.
      /// </summary>
      [DataMember()]
      public DC.CustomerAccountHolderData CustomerAccountHolder
      {
         get;
         set;
      }

      [DataMember()]
      public DC.CustomerDocIdDetails CustomerDocDetails
      {
         get;
         set;
      }

      [DataMember()]
      public DC.CustomerManagerData CustManagerData
      {
         get;
         set;
      }

      [DataMember()]
      public DC.Customer_Account_Mapping Customer_Account_Mapping
      {
         get;
         set;
      }

      [DataMember()]
      public DC.CustomerDetails CustomerDetail
      {
         get;
         set;
      }
   }
}
