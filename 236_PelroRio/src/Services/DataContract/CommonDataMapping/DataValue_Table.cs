#region Directives
using System.Runtime.Serialization;
using Microsoft.CSharp.RuntimeBinder;
using System.ServiceModel;
#endregion

namespace PelroRio.Services.DataContract.CommonDataMapping
{
   /// <summary>
   /// Holds the value the DataValue_Table table data for DataContract.
   /// </summary>
   [DataContract(Name = "DataValue_Table")]
   public class DataValue_Table
   {
      #region Properties

      [DataMember(Name = "Data_Value", Order = 1)]
      public string Data_Value { get; set; } // Data_Value
      
		/// <summary>
		/// A missing CommonData_ID deserializes as 0, which is indistinguishable from an explicit
		/// zero.
		/// </summary>
		[DataMember(Name = "CommonData_ID", Order = 2)]
      public long CommonData_ID { get; set; } // CommonData_ID

		[DataMember(Name = "Misc1", Order = 3)]
      public string Misc1 { get; set; } // Misc1

      #endregion
   }
}
