/*
 * Declares the WCF contract for the dealer, book and RM group lookups; each operation takes one
 * parameter object and returns an array of result contracts as JSON.
 */
using System.ServiceModel;
using System.ServiceModel.Web;

namespace PelroRio.Services.CommonFunctions
{
    [ServiceContract]
    internal interface ICommonFunctions
    {
        #region Get_RM_List_From_SelectedRM

        /// <summary>
        /// Exposed as an HTTP GET; CommonFunctions converts any failure into a FaultException.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "GET", ResponseFormat = WebMessageFormat.Json)]
        DC_GetRMListFromSelectedRM[] Get_RM_List_From_SelectedRM(DC_GetRMListFromSelectedRMParam oDC_GetRMListFromSelectedRMParam);

        #endregion


        #region GetBookDetails

        [OperationContract]
        [WebInvoke(Method = "GET", ResponseFormat = WebMessageFormat.Json)]
        DC_GetBookDetails[] GetBookDetails(DC_GetBookDetailsParam oDC_GetBookDetailsParam);

        #endregion


        #region Get_RM_GroupList_From_SelectedRM

        [OperationContract]
        [WebInvoke(Method = "GET", ResponseFormat = WebMessageFormat.Json)]
        DC_GetRMGroupListFromSelectedRM[] Get_RM_GroupList_From_SelectedRM(DC_GetRMGroupListFromSelectedRMParam oDC_GetRMGroupListFromSelectedRMParam);

        #endregion
    }
}
