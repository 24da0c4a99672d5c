/*
 * Defines a product search result row and the parameters for requesting such rows, and neither
 * type holds any logic.
 */
using System.Runtime.Serialization;
using System.ServiceModel;

namespace PelroRio.Services.EventCalendar.DataContract
{
     [DataContract]
    public class FillProductSearchGridContracts
    {
         [DataMember]
         public string Product_Name { get; set; }

         [DataMember]
         public long Note_Master_ID { get; set; }

         /// <summary>
         /// Length is typed as a string, not a number.
         /// </summary>
         [DataMember]
         public string Length{ get; set; }
    }
     /// <summary>
     /// All three search parameters are strings, including TemplateID.
     /// </summary>
     [DataContract]
     public class ParamterForProductSearchContracts
     {
         [DataMember]
         public string SchemeName { get; set; }

         [DataMember]
         public string TemplateID { get; set; }

         [DataMember]
         public string TxtSearch { get; set; }
     }
}
