/*
 * Declares the WCF contract for the GL tab. It fills GL and rule grids, looks up product and
 * template codes and rule details, checks system status, and saves GL entries. Because no
 * data-contract namespace is imported, GL_Grid_Details and the other types must resolve from
 * PelroRio.Services.UCP_GL or its enclosing namespaces.
 */
using System.ServiceModel;

namespace PelroRio.Services.UCP_GL
{
    #region Serivce Interface
    [ServiceContract]
    public interface IUCP_GLTab
    {
        [OperationContract]
        GL_Grid_Details[] Fill_GL_Grid(string notemasterId, string strDealSource);

        [OperationContract]
        GL_Grid_Rule_Master[] Fill_Grid_GL_Rule_Master(string ProdCode, string SchemeId);

        [OperationContract]
        string Get_Product_Code(string strTemplateId);

        [OperationContract]
        Rule_Details[] Get_Rule_Details(string strRuleId, string strSchemeId, string strProdCode, string strEntityID);

        [OperationContract]
        Entity_System_State[] Check_System_OnlineStatus(string entityID);

        /// <summary>
        /// All entries are saved through a single Save_GL_Ooutput_Entries object, not an array.
        /// </summary>
        [OperationContract]
        bool Save_GL_Entries(Save_GL_Ooutput_Entries ObjSave_GL_Ooutput_Entries);

        [OperationContract]
        string Get_Template_Code(string strTemplateID);

        [OperationContract]
        Get_GLSONL_Parameters[] Get_GLSONL_Params(string NoteMasterId);
    }
    #endregion
}
