/*
 * Declares the WCF contract for the static access matrix. It covers lookups of user groups,
 * products, schemes and templates, reads of the saved settings for a user group and type, and one
 * operation that saves a whole matrix row.
 */
using PelroRio.Services.UCPSetUp.DataContract;
using System.ServiceModel;

namespace PelroRio.Services.UCP.ServiceContract
{
    /// <summary>
    /// Service contract of the static access matrix (written from UCP_StaticAccessMatrix, which implements it: its public operations).
    /// </summary>
    [ServiceContract]
    public interface IUCP_StaticAcessMatrix
    {
        [OperationContract]
        UserGroups[] getUserGroup();

        [OperationContract]
        StaticAccessMatrix[] GetStaticData(string UserGroup, string sType);

        /// <summary>
        /// Each setting, including flags, colours and captions, is its own string parameter, so
        /// arguments match by position. Adding a setting changes the operation signature, and
        /// clients must then update their proxies.
        /// </summary>
        [OperationContract]
        bool InsertUpdateStaticAccessMatrix(string UserGroup, string ApplicationGroup, string ButtonVisiblity, string HedgingTypeVisiblity, string DefaultHedgingType, string DraftButtonColor, string SaveButtonColor, string RepriceButtonColor, string SimulationButtonColor, string ModuleID, string SchemeCode, string TemplateID, string sButtonReadOnly, string sButtonDraftCation, string sButtonSaveCaption, string sButtonRepriceCaption, string sButtonSimulationCaption, string sLabelModuleText, string sLabelAssetClassText, string sLabelProductText, string sLabelSubTemplateText, string sLabelHedgingTypeText, string sShowRemark, string sDefaultModule, string sDefaultScheme, string sDefaultTemplate, string sLabelEntity, string sButtonSequence, string sLabelVisibility, string sLabelReadOnly, string sShowPayoffGraph, string sShowTabsVisiblity, string sButtonClearCaption, string MultiUCP_TemplateID, string sDefaultMultiUCPTemplate, string UserControlID, string sDefaultUserControl, string sPostcardID, string sDefaultPostcard, string sType, string sTarget_Value, string sShowPelroRioLogo);

        [OperationContract]
        ProductDetails[] getProductDetails();

        [OperationContract]
        SchemeDetails[] getSchemeDetails(string ModuleID);

        [OperationContract]
        TemplateDetails[] getTemplateDetails(string schemeCode);

        /// <summary>
        /// Returns the count as a string, not a number, so a caller that needs a number has to
        /// parse it. Get_TemplateCount does the same.
        /// </summary>
        [OperationContract]
        string Get_SchemeCount(string ModuleID);

        [OperationContract]
        string Get_TemplateCount(string SchemeID);
    }
}
