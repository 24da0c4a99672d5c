/*
 * Defines a single-string value row and the parameter set used to request it.
 */
using System.Runtime.Serialization;
using System.ServiceModel;

namespace PelroRio.Services.EventCalendar.DataContract
{
     [DataContract]
    public class ProductColumnValueContracts
    {
         [DataMember]
         public string Misc1 { get; set; }
    }
    /// <summary>
    /// TemplateID, TemplateSrNo and TemplateCode are all strings here, while
    /// ProductDetailsInfoContracts holds the template id and serial number as longs.
    /// </summary>
    [DataContract]
    public class ParameterProductColumnValueContracts
    {
         [DataMember]
         public string TemplateID { get; set; }

         [DataMember]
         public string TemplateSrNo { get; set; }

         [DataMember]
         public string TemplateCode { get; set; }
    }
}
