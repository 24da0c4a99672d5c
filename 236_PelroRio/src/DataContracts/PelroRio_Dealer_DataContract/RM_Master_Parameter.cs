#region Directives
using System.Runtime.Serialization;
#endregion
namespace PelroRio.DataContracts.PelroRio_Dealer_DataContract
{
   #region Types

   /// <summary>
   /// Holds the value the RM_Master administration table data for DataContract.
   /// </summary>
   [DataContract(Name = "RM_Master_Parameter")]
   public class RM_Master_Parameter
   {
      /// <summary>
      /// Returns and Sets value of RCM_ID
      /// </summary>
      [DataMember(Name = "RCM_ID", Order = 1)]
      public long RCM_ID
      {
         // RCM_ID is a long and not required, so a missing element reads as 0.
         get;
         set;
      }

      /// <summary>
      /// Returns and Sets value of RCM_Name
      /// </summary>
      [DataMember(Name = "RCM_Name", Order = 2)]
      public string RCM_Name
      {
         get;
         set;
      }    
   }
   #endregion
}
