/*
 * Describes one changed page with its old and new caption and its old and new order. An array of
 * these is converted to a DataTable and passed to the stored procedure USP_MenuSetUpPageInfo as
 * one table parameter.
 */
using System.Runtime.Serialization;

namespace PelroRio.Services.MenuBarSetup.DataContract
{
    /// <summary>
    /// Class for Changed Page Information
    /// </summary>
    [DataContract]
    public class UDT_PageInfoData
    {
        [DataMember(Order = 1)]
        public string App_Name { set; get; }

        [DataMember(Order = 2)]
        public string Old_App_MenuHeader_Caption { set; get; }

        [DataMember(Order = 3)]
        public string New_App_MenuHeader_Caption { set; get; }

        [DataMember(Order = 4)]
        public string Old_App_Menu_Order { set; get; }

        [DataMember(Order = 5)]
        public string New_App_Menu_Order { set; get; }

        [DataMember(Order = 6)]
        public string App_Id { set; get; }
    }
}
