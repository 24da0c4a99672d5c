/*
 * One barrier entry pairs a display name with an option type code, plus a status flag that
 * defaults to false.
 */
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.PelroRio_GetAll_Market_Data
{
    [DataContract()]
    public class BarrierTypes_Response
    {
        [DataMember]
        public string DisplayName { get; set; }
        [DataMember]
        public string OptionTypeCode { get; set; }
        [DataMember]
        public bool ResponseStatus { get; set; }
    }
}
