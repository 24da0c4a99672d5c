/*
 * Describes one zoom button: its long id, caption, display priority and a New_Object string. With
 * no Order set, elements are written alphabetically by name.
 */
using System.Runtime.Serialization;
using System.ServiceModel;

namespace PelroRio.Service.MPG_Master
{
    [DataContract]
    public class DC_ZoomButtonDetails
    {
        [DataMember]
        public long Zoom_Button_Id
        { get; set; }

        [DataMember]
        public string Button_Caption
        { get; set; }

        [DataMember]
        public long Display_Priority
        { get; set; }

        [DataMember]
        public string New_Object
        { get; set; }
    }
}
