/*
 * Pairs a left blotter column with a right blotter column in the blotter given by
 * Right_Blotter_BCM_Id, stating each side's data type. It adds a comparator string, a long
 * priority, and Width and Height kept as strings. No member sets Order, so elements are written
 * alphabetically by name.
 */
using System.Runtime.Serialization;
using System.ServiceModel;

namespace PelroRio.Service.MPG_Master
{
    [DataContract]
    public class DC_ZoomViewDetails
    {
        [DataMember]
        public string Left_Blotter_Column
        { get; set; }
        [DataMember]
        public string Left_Blotter_Column_DataType
        { get; set; }
        [DataMember]
        public string New_Object
        { get; set; }
        [DataMember]
        public long Right_Blotter_BCM_Id
        { get; set; }
        [DataMember]
        public string Right_Blotter_Column
        { get; set; }
        [DataMember]
        public string Right_Blotter_Column_DataType
        { get; set; }
        [DataMember]
        public long priority
        { get; set; }
        [DataMember]
        public string Width
        { get; set; }
        [DataMember]
        public string Height
        { get; set; }
        [DataMember]
        public string Blotter_Column_Comparator
        { get; set; }
    }
}
