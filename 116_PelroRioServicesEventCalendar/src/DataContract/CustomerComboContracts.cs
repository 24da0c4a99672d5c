/*
 * Carries one customer as a serializable id and name pair, with the id held as a long.
 */
using System.Runtime.Serialization;
using System.ServiceModel;

namespace PelroRio.Services.EventCalendar.DataContract
{
     [DataContract]
    public class CustomerComboContracts
    {
         [DataMember]
         public long CustomerID { get; set; }

         [DataMember]
         public string CustomerName { get; set; }
    }
}
