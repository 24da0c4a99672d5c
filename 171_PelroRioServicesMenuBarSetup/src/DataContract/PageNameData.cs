using System.Runtime.Serialization;

namespace PelroRio.Services.MenuBarSetup.DataContract
{
    /// <summary>
    /// Class for Page Name Information
    /// </summary>
    [DataContract]
    public class PageNameData
    {
        [DataMember(Order = 1)]
        public string App_Name { set; get; }
        
    }
}
