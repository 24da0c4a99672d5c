/*
 * Declares the WCF service contract for the RFQ log. Each method is an operation that returns an
 * array of data contracts. Together they cover the long and short log queries, the column
 * configuration for each, and lookup lists of RM names, login IDs and products. Filters such as
 * dates, entity and status are passed as strings.
 */
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Runtime.Serialization;
using System.ServiceModel;
#region DataContract Paths
using PelroRio.Services.RFQLog.DataContract;
#endregion
namespace PelroRio.Services.RFQLog
{
    [ServiceContract]
    internal interface IRFQLog
    {

        [OperationContract]
        DC_RfqLog_Long_DataOutput[] DB_Get_DCDRfqLog_Long_Data_SP(DC_RfqLog_Long_Data objinputRfqLog_Long_Data);

        [OperationContract]
        DC_RMName[] DB_Get_RMName(string strEnableMultiEntity, string strEntity, string strUserID, bool strchkAllRM);

        [OperationContract]
        DC_LoginID[] DB_Get_LoginID(string strEnableMultiEntity, string strEntityID);

        /// <summary>
        /// The config operations take the login ID after the entity. The data operations take
        /// I_LoginID in third place and add strDealNo. No Name is set on any operation, so the
        /// method and parameter names form the message contract, and renaming them breaks existing
        /// callers.
        /// </summary>
        [OperationContract]
        DC_DCDRfqLog_Short_Data_config[] Get_DCDRfqLog_Short_Data_config(string I_strRM, string I_Record_Status, string I_FromDate, string I_ToDate, string strEntity, string strloginid, string strGlobalServerDate, string strProductID);

        [OperationContract]
        DC_DCDRfqLog_Short_Data[] Get_DCDRfqLog_Short_Data(string I_strRM, string I_Record_Status, string I_LoginID, string I_FromDate, string I_ToDate, string strEntity, string strGlobalServerDate, string strDealNo, string strProductID);

        [OperationContract]
        DC_DCDRfqLog_Long_Data_config[] Get_DCDRfqLog_Long_Data_config(string I_strRM, string I_Record_Status, string I_FromDate, string I_ToDate, string strEntity, string strLoginID, string strGlobalServerDate, string strProductID);

        [OperationContract]
        DC_DCDRfqLog_Long_Data[] Get_DCDRfqLog_Long_Data(string I_strRM, string I_Record_Status, string I_LoginID, string I_FromDate, string I_ToDate, string strEntity, string strGlobalServerDate, string strDealNo, string strProductID);

        [OperationContract]
        DC_ProductList[] Get_ProductList();

    }
}
