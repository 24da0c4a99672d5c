/*
 * Carries the input for adding a combined-column pairing: the two column ids and names plus
 * Created_by. Members are serialized in their Order sequence 1 to 5 rather than alphabetically.
 */
using System.Runtime.Serialization;
using System.ServiceModel;

namespace PelroRio.Service.MPG_Master
{
    [DataContract]
    public class DC_InsertCombineColumn
    {
        [DataMember(Order = 1)]
        public long ColumnId
        { get; set; }

        [DataMember(Order = 2)]
        public string Column_Name
        { get; set; }

        [DataMember(Order = 3)]
        public long Combine_Col_ID
        { get; set; }

        [DataMember(Order = 4)]
        public string Combine_Column_Name
        { get; set; }

        [DataMember(Order = 5)]
        public string Created_by
        { get; set; }
    }
}
