using System.Runtime.Serialization;

namespace PelroRio.Services.MenuBarSetup.DataContract
{
    /// <summary>
    /// Class for Menu Header Information
    /// </summary>
    [DataContract]
    public class MenuHeadersData
    {
        [DataMember(Order = 1)]
        public string App_MenuHeader_Caption { set; get; }

    }
}
