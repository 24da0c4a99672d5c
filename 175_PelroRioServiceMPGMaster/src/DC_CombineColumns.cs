/*
 * Carries one column's id and name together with a second column id and name under the Combine_
 * prefix, plus a CC_ID, all as plain settable properties.
 */
using System.Runtime.Serialization;
using System.ServiceModel;

namespace PelroRio.Service.MPG_Master
{
    public class DC_CombineColumns
    {
        [DataMember]
        public long CC_ID
        { get; set; }

        [DataMember]
        public long ColumnId
        { get; set; }

        [DataMember]
        public string Column_Name
        { get; set; }

        [DataMember]
        public long Combine_Col_ID
        { get; set; }

        [DataMember]
        public string Combine_Column_Name
        { get; set; }
    }
}
