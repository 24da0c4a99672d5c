/*
 * Carries a product's note master id together with its template id, template serial number and
 * template code. The first three are longs and the code is a string.
 */
using System.Runtime.Serialization;
using System.ServiceModel;

namespace PelroRio.Services.EventCalendar.DataContract
{
     [DataContract]
    public class ProductDetailsInfoContracts
    {
         [DataMember]
         public long note_master_ID { get; set; }

         [DataMember]
         public long template_ID { get; set; }

         [DataMember]
         public long template_Sr_No { get; set; }

         [DataMember]
         public string template_Code { get; set; }
    }
}
