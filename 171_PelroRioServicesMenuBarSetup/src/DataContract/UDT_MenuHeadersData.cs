/*
 * Pairs a caption to find with the caption to write; every row whose caption equals the old value
 * is renamed to the new one.
 */
using System.Runtime.Serialization;

namespace PelroRio.Services.MenuBarSetup.DataContract
{
    /// <summary>
    /// Class for Changed Menu Header Information
    /// </summary>
    [DataContract]
    public class UDT_MenuHeadersData
    {

        [DataMember(Order = 1)]
        public string Old_App_MenuHeader_Caption { set; get; }

        [DataMember(Order = 2)]
        public string New_App_MenuHeader_Caption { set; get; }
        
    }

}
