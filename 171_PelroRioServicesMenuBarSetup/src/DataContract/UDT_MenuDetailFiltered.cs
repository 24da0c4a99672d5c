/*
 * Carries one row of the filtered page query: a page's App_Id and its menu order, both as text.
 */
using System.Runtime.Serialization;

namespace PelroRio.Services.MenuBarSetup.DataContract
{
    [DataContract]
    public class UDT_MenuDetailFiltered
    {

        [DataMember(Order = 1)]
        public string App_Id { set; get; }
       
        [DataMember(Order = 2)]
        public string App_Menu_Order { set; get; }

    }
}
