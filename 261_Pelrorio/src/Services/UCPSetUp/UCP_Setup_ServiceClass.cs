using System;
using System.Linq;
using System.Data;
using PelroRio.Services.UCPSetUp.DataContract;
using PelroRio.Services.UCPSetUp.DB_Provider;
using PelroRio.NDLib.Core.ExtendedMethods;
using PelroRio.SVCLib.Core.Com;
using PelroRio.Services.UCP.ServiceContract;

namespace PelroRio.Services.UCPSetUp
{
    /// <summary>
    /// Empty class with only a default constructor.
    /// </summary>
    public class Class1
    {
        public Class1() { }
    }

    #region StaticAccessMatrix
    /// <summary>
    /// Purpose : To give services fpr static access matrix
    /// </summary>
    public class UCP_StaticAccessMatrix : IUCP_StaticAcessMatrix
    {
        DB_UCP_StaticAccessMatrix oDB;

        #region Constructor
        public UCP_StaticAccessMatrix()
        {
            oDB = new DB_UCP_StaticAccessMatrix();
        }
        #endregion
        #region "Interface Implement"
        /// <summary>
        /// To get user group from db and fill in combo
        /// </summary>
        public UserGroups[] getUserGroup()
        {
            // Never used; the result comes straight from the database layer.
            DataTable oDT = new DataTable();
            try
            {

                // Any failure, including from the row-to-object mapping, is wrapped in
                // PelroRioServiceException before leaving the service.
                return oDB.DB_GetUserGroup().ToList<UserGroups>().ToArray(); // comon fn defn in ND LIB
            }
            catch (Exception ex)
            { throw new PelroRioServiceException(ex); }
        }

        /// <summary>
        /// To get static access matrix data for the user group
        /// </summary>
        public StaticAccessMatrix[] GetStaticData(string UserGroup, string sType)
        {

            try
            {
               return oDB.DB_GetStaticData(UserGroup, sType).ToList<StaticAccessMatrix>().ToArray(); // comon fn defn in ND LIB
            }
            catch (Exception ex)
            { throw new PelroRioServiceException(ex); }
        }

        /// <summary>
        /// To Insert/Update Static Access Matrix details
        /// </summary>
        public bool InsertUpdateStaticAccessMatrix(string UserGroup, string ApplicationGroup, string ButtonVisiblity, string HedgingTypeVisiblity, string DefaultHedgingType,
            string DraftButtonColor, string SaveButtonColor, string RepriceButtonColor, string SimulationButtonColor,
            string ModuleID, string SchemeCode, string TemplateID, string sButtonReadOnly,
            string sButtonDraftCation, string sButtonSaveCaption, string sButtonRepriceCaption, string sButtonSimulationCaption,
            string sLabelModuleText, string sLabelAssetClassText, string sLabelProductText, string sLabelSubTemplateText,
            string sLabelHedgingTypeText, string sShowRemark, string sDefaultModule, string sDefaultScheme, string sDefaultTemplate, string sLabelEntity,
            string sButtonSequence, string sLabelVisibility, string sLabelReadOnly, string sShowPayoffGraph, string sShowTabsVisiblity,
            string sButtonClearCaption, string MultiUCP_TemplateID, string sDefaultMultiUCPTemplate, string UserControlID,
            string sDefaultUserControl, string sPostcardID, string sDefaultPostcard, string sType, string sTarget_Value, string sShowPelroRioLogo)
        {
            try
            {
                return oDB.DB_UpdateStaticData(UserGroup, ApplicationGroup, ButtonVisiblity, HedgingTypeVisiblity, DefaultHedgingType, DraftButtonColor,
                    SaveButtonColor, RepriceButtonColor, SimulationButtonColor, ModuleID, SchemeCode, TemplateID, sButtonReadOnly,
                    sButtonDraftCation, sButtonSaveCaption, sButtonRepriceCaption, sButtonSimulationCaption, sLabelModuleText,
                    sLabelAssetClassText, sLabelProductText, sLabelSubTemplateText, sLabelHedgingTypeText, sShowRemark, sDefaultModule,
                    sDefaultScheme, sDefaultTemplate, sLabelEntity, sButtonSequence, sLabelVisibility, sLabelReadOnly, sShowPayoffGraph,
                    sShowTabsVisiblity, sButtonClearCaption, MultiUCP_TemplateID, sDefaultMultiUCPTemplate, UserControlID, sDefaultUserControl,
                    sPostcardID, sDefaultPostcard, sType, sTarget_Value, sShowPelroRioLogo);
            }
            catch (Exception ex)
            { throw new PelroRioServiceException(ex); }
        }

        /// <summary>
        /// To get Product dropdown data for the grid
        /// </summary>
        public ProductDetails[] getProductDetails()
        {
            try
            { 
                return oDB.GetProductClass().ToList<ProductDetails>().ToArray();
            }
            catch (Exception ex)
            { throw new PelroRioServiceException(ex); }
        }

        /// <summary>
        /// To get Scheme dropdown data for the grid
        /// </summary>
        public SchemeDetails[] getSchemeDetails(string ModuleID)
        {
            try
            {
                return oDB.DB_Get_Scheme_Codes(ModuleID).ToList<SchemeDetails>().ToArray();
            }
            catch (Exception ex)
            { throw new PelroRioServiceException(ex); }
        }

        /// <summary>
        /// To get Template dropdown data for the grid
        /// </summary>
        public TemplateDetails[] getTemplateDetails(string schemeCode)
        {
            try
            { 
                return oDB.DB_Get_Template(schemeCode).ToList<TemplateDetails>().ToArray();
            }
            catch (Exception ex)
            { throw new PelroRioServiceException(ex); }
        }

        /// <summary>
        /// To get count of schemes under the selected module
        /// </summary>
        public string Get_SchemeCount(string ModuleID)
        {
            try
            {
                return oDB.DB_Get_SchemeCount(ModuleID);
            }
            catch (Exception ex)
            { throw new PelroRioServiceException(ex); }
        }

        /// <summary>
        /// To get count of templates under the selected scheme
        /// </summary>
        public string Get_TemplateCount(string SchemeID)
        {
            try
            {
                return oDB.DB_Get_TemplateCount(SchemeID);
            }
            catch (Exception ex)
            { throw new PelroRioServiceException(ex); }
        }
        #endregion
    }
    #endregion
}
