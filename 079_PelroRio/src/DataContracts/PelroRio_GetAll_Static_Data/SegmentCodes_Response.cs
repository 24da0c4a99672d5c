/*
 * Returns one segment as an id and code pair of strings, each keyed on the wire by its property
 * name.
 */
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.PelroRio_GetAll_Static_Data
{
    [DataContract()]
    public class SegmentCodes_Response
    {
        [DataMember()]
        public string SEG_ID { get; set; }

        [DataMember()]
        public string SEG_Code { get; set; }
    }
}
