/*
 * Describes one product column. It uses the lowercase wire names name, id, template_id and
 * field_name plus DisplayColumn, and id and template_id are longs.
 */
using System.Runtime.Serialization;
using System.ServiceModel;

namespace PelroRio.Services.EventCalendar.DataContract
{
     [DataContract]
    public class ProductColumnNameContracts
    {
         [DataMember]
         public string name { get; set; }
         
         [DataMember]
         public long id { get; set; }

         [DataMember]
         public long template_id { get; set; }

         [DataMember]
         public string field_name { get; set; }

         [DataMember]
         public string DisplayColumn { get; set; }
    }    
}
