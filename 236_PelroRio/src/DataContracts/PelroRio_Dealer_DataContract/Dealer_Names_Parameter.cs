#region Directives
using System.Runtime.Serialization;
#endregion
namespace PelroRio.DataContracts.PelroRio_Dealer_DataContract
{
   #region Types
   /// <summary>
   /// Holds the value the Dealer Names administration table data for DataContract.
   /// </summary>
   [DataContract(Name = "Dealer_Names_Parameter")]
   public class Dealer_Names_Parameter
   {
      /// <summary>
      /// Returns and Sets value of DealerId
      /// </summary>
      [DataMember(Name = "DealerId", Order = 1)]
      public long DealerId
      {
         // DealerId is not required; an absent element yields 0.
         get;
         set;
      }

      /// <summary>
      /// Returns and Sets value of DealerName
      /// </summary>
      [DataMember(Name = "DealerName", Order = 2)]
      public string DealerName
      {
         get;
         set;
      }

		/// <summary>
		/// Returns and Sets value of Misc3
		/// </summary>
		[DataMember(Name = "Misc3", Order = 3)]
		public string Misc3
		{
			get;
			set;
		}

        /// <summary>
		/// Returns and Sets value of DealerUserName
		/// </summary>
		[DataMember(Name = "DealerUserName", Order = 4)]
		public string DealerUserName
        {
			get;
			set;
		}
    }
   #endregion
}
