/*
 * Carries the filter for a deal business-exception query: a field name, a date range, an entity
 * and a deal number, serialized in Order 1 to 5.
 */
using System;
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.DealEntry.FX
{
    [DataContract]
    public class DealBuisnessExceptionsRequest
    {
        [DataMember(Order = 1)]
        public string FieldName { get; set; }
        /// <summary>
        /// FromDate and ToDate are non-nullable, so an unset one serializes as DateTime.MinValue
        /// rather than being left out.
        /// </summary>
        [DataMember(Order = 2)]
        public DateTime FromDate { get; set; }
        [DataMember(Order = 3)]
        public DateTime ToDate { get; set; }
        [DataMember(Order = 4)]
        public string EntityID { get; set; }
        [DataMember(Order = 5)]
        public string DealNo { get; set; }
    }
}
