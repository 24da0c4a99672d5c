using System.Runtime.Serialization;

namespace PelroRio.Service.MPG_Master
{
    /// <summary>
    /// A button of MPG_Button_Master, as DB_GetZoomBtnId selects it.
    /// </summary>
    [DataContract]
    public class DC_MPGButtonIds
    {
        [DataMember]
        public string Button_Id { get; set; }

        [DataMember]
        public string Button_Caption { get; set; }
    }
}
