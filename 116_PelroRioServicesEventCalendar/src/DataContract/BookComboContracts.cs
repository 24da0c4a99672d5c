/*
 * Carries one book as a serializable id and name pair; only the two [DataMember] properties are
 * serialized.
 */
using System.Runtime.Serialization;
using System.ServiceModel;

namespace PelroRio.Services.EventCalendar.DataContract
{
     [DataContract]
    public class BookComboContracts
    {
         [DataMember]
         public long BookID { get; set; }

         [DataMember]
         public string BookName { get; set; }
    }
}
