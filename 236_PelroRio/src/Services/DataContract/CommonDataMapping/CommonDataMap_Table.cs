/*
 * Carries one row of a common data map for the data contract serializer: a long CDM_ID and two
 * string values, written in Order 1 to 3.
 */
#region Directives
using System.Runtime.Serialization;
using Microsoft.CSharp.RuntimeBinder;
using System.ServiceModel;
#endregion

namespace PelroRio.Services.DataContract.CommonDataMapping
{
   /// <summary>
   /// Holds the value the CommonDataMap_Table table data for DataContract.
   /// </summary>
   [DataContract(Name = "CommonDataMap_Table")]
   public class CommonDataMap_Table
   {
      #region Properties
      /// <summary>
      /// Not IsRequired, so a message without this element deserializes with CDM_ID left at 0.
      /// </summary>
      [DataMember(Name = "CDM_ID", Order = 1)]
      public long     CDM_ID { get; set; } //  CDM_ID

      [DataMember(Name = "Data_Value_Left", Order = 2)]
      public string Data_Value_Left { get; set; } // Data_Value_Left

      [DataMember(Name = "Data_Value_Map", Order = 3)]
      public string Data_Value_Map { get; set; } // Data_Value_Map
		#endregion
	}
}
