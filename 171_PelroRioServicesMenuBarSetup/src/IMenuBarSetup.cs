using System.Linq;
using System.ServiceModel;
using PelroRio.Services.MenuBarSetup.DataContract;

namespace PelroRio.Services.MenuBarSetup
{
    [ServiceContract]
    public interface IMenuBarSetup
    {
        /// <summary>
        /// This Method used to get Menu Names from DataBase
        /// </summary>
        [OperationContract]
        MenuHeadersData[] GetMenuHeaders();

        /// <summary>
        /// This Method used to get All Page Names
        /// </summary>
        [OperationContract]
        PageNameData[] GetAllPageNames();

        /// <summary>
        /// This Method used to get Page Info from DataBase
        /// </summary>
        [OperationContract]
        PageInfoData[] GetPageInfo();

        /// <summary>
        /// This method used to update Menu Headers
        /// </summary>
        [OperationContract]
        bool UpdateMenuHeaders(UDT_MenuHeadersData[] oChangedHeadersList);

        /// <summary>
        /// This method used to update Page Info
        /// </summary>
        [OperationContract]
        bool UpdatePageInfo(UDT_PageInfoData[] oChangedPagesList);
        [OperationContract]
        UDT_MenuDetailFiltered[] DB_GetFilteredPageNames(string strmenu);
    }
}
