/*
 * Defines two small contracts: a template with a long id, a code and a name, and RMContracts with
 * a dealer id and a name.
 */
using System.Runtime.Serialization;
using System.ServiceModel;

namespace PelroRio.Services.EventCalendar.DataContract
{
     [DataContract]
    public class TemplateContracts
    {
         [DataMember]
         public long Template_ID { get; set; }

         [DataMember]
         public string Template_Code { get; set; }

         [DataMember]
         public string Template_Name { get; set; }
    }
     [DataContract]
    public class RMContracts
     {
         /// <summary>
         /// DealerId here is cased differently from RMComboContracts.DealerID, so the two serialize
         /// under different element names.
         /// </summary>
         [DataMember]
         public long DealerId { get; set; }

         [DataMember]
         public string DealerName { get; set; }
     }
}
