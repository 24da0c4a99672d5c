/*
 * Repeats the button-master fields and adds a UserPermission string alongside them. Since no
 * member sets Order, elements are written alphabetically by name, not in the order declared.
 */
using System.Runtime.Serialization;
using System.ServiceModel;

namespace PelroRio.Service.MPG_Master
{
    [DataContract]
    public class DC_MPG_ButtonMasterWithUsers
    {
        [DataMember]
        public long Button_Id
        { get; set; }

        [DataMember]
        public string Button_Code
        { get; set; }

        [DataMember]
        public string Button_Caption
        { get; set; }

        [DataMember]
        public long Display_Priority
        { get; set; }

        [DataMember]
        public string Created_At
        { get; set; }

        [DataMember]
        public string Created_By
        { get; set; }

        [DataMember]
        public string Button_Active_YN
        { get; set; }

        [DataMember]
        public string UserPermission
        { get; set; }
    }
}
