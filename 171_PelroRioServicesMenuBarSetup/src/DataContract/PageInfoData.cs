/*
 * Carries one page row from GetPageInfo. App_Name holds the joined name|order text built by the
 * query, and App_Menu_Order holds the order as a string.
 */
using System.Runtime.Serialization;

namespace PelroRio.Services.MenuBarSetup.DataContract
{
    /// <summary>
    /// Class for Page Information
    /// </summary>
    [DataContract]
    public class PageInfoData
    {
        [DataMember(Order = 1)]
        public string App_Name { set; get; }

        [DataMember(Order = 2)]
        public string App_MenuHeader_Caption { set; get; }

        [DataMember(Order = 3)]
        public string App_Menu_Order { set; get; }

        [DataMember(Order = 4)]
        public string App_Id { set; get; }
    }
}
