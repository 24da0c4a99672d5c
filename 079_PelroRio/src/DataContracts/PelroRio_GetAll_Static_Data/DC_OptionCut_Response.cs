/*
 * Returns one option cut with its time string. Order fixes the sequence of these two members on
 * the wire.
 */
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.PelroRio_GetAll_Static_Data
{
    [DataContract()]
    public class DC_OptionCut_Response
    {
        [DataMember(Order = 1)]
        public string OptionCut { get; set; }

        [DataMember(Order = 2)]
        public string Cut_Time_AMPM { get; set; }
    }
}
