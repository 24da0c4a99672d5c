/*
 * Data contract wrapping one filter value as a string under FilterValue.
 */
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.WorkflowBlotterMetadata
{
    [DataContract]
    public class DC_MoreFiltersValues
    {
        [DataMember]
        public string FilterValue { get; set; }
    }
}
