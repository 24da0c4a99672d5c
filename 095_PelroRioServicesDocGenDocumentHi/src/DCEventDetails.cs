/*
 * Data contract of two strings returned by GetEventDetails; the explicit wire names keep the
 * contract fixed even if a property is renamed.
 */
using System.Runtime.Serialization;

namespace PelroRio.Services.DocGen.DocumentHistory
{
    [DataContract(
     Name = "DCEventDetails")]
    public class DCEventDetails
    {
        [DataMember(
          Order = 1,
          Name = "EventId")]
        public string EventId { get; set; }

        [DataMember(
         Order = 2,
         Name = "EventName")]
        public string EventName { get; set; }
    }
}
