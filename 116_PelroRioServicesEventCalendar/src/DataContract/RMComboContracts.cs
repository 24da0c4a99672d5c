/*
 * Pairs a long DealerID with DealerName. The id is cased differently from RMContracts.DealerId, so
 * the two serialize under different names.
 */
using System.Runtime.Serialization;
using System.ServiceModel;

namespace PelroRio.Services.EventCalendar.DataContract
{
     [DataContract]
    public class RMComboContracts
    {
         [DataMember]
         public long DealerID { get; set; }

         [DataMember]
         public string DealerName { get; set; }
    }
}
