/*
 * Declares two WCF data contracts, each an ID and CODE string pair; the service returns them as
 * arrays from Get_Currency_Pairs and Get_Any_Currency.
 */
using System.Runtime.Serialization;

namespace Pelrorio.Services.SystemTimezone.DataContracts
{
    [DataContract]
    public class DC_CrossDef
    {
        [DataMember]
           public string ID { get; set; }
        [DataMember]
           public string CODE { get; set; }

    }


      [DataContract]
      public  class DC_AssetDef
    {
           [DataMember]
            public string ID { get; set; }
           [DataMember]
           public string CODE { get; set; }

    }
    
}
