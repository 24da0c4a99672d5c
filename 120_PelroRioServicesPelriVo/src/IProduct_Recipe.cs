/*
 * Declares a public WCF contract for product recipes built from building blocks. Its reads return
 * building blocks, scheme codes for a module, metadata for a template, application type and UDF
 * search, recipe data for a template, and mapped fields. Two writes insert or update the parent
 * and child recipe mappings from arrays. Several reads share one key made of template ID, mode,
 * child template ID, child template sequence and ROH mode.
 */
using System.Web;
using System.Web.Services;
using System.Web.Script.Services;
using System.Web.Script.Serialization;
using System.Runtime.Serialization.Json;
using System.ServiceModel.Web;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;
using System.Data.OleDb;
using System.Data.SqlClient;

namespace PelroRio.Services.PelriVo
{
    [ServiceContract]
    public interface IProduct_Recipe
    {
        [OperationContract]
        UCP_Building_Blocks_Get_Data[] Get_Building_Blocks(string strTemplateId, string mode, string childTemplateId, string childTemplateSeq, string ROHmode);

        [OperationContract]
        ucp_Scheme_codes[] Get_Scheme_Codes(string moduleid);

        [OperationContract]
        ucp_meta_data1[] Metadata1_Details(string templateID, string sApplicationtype, string UDFsearch);

        [OperationContract]
        UCP_Db_Get_CM_Templ_Scheme[] GetProductRecipeData(string templateid);

        /// <summary>
        /// The mapped-field reads take the shared five-part key plus sID, so callers pass all six
        /// strings in this order.
        /// </summary>
        [OperationContract]
        DC_GetMappedFieldsOfPR[] GetMappedFieldOfPR(string strTemplateId, string mode, string childTemplateId, string childTemplateSeq, string ROHmode, string sID);

        /// <summary>
        /// Named for the parent but returns the same DC_GetMappedChildUDFFieldOfPR element type as
        /// GetMappedChildUDFFieldOfPR, so one client type serves both lists.
        /// </summary>
        [OperationContract]
        DC_GetMappedChildUDFFieldOfPR[] GetMappedParentUDFFieldOfPR(string strTemplateId, string mode, string childTemplateId, string childTemplateSeq, string ROHmode, string sID);

        [OperationContract]
        DC_GetMappedChildUDFFieldOfPR[] GetMappedChildUDFFieldOfPR(string strTemplateId, string mode, string childTemplateId, string childTemplateSeq, string ROHmode, string sID);

        [OperationContract]
        bool InsertUpdateProductRecipeParent(UCP_Building_Blocks_Insert_Update_Data[] Struct_Mapping);
     
        [OperationContract]
        bool InsertUpdateProductRecipeChild(UCP_Building_Blocks_Insert_Update_Data_Child[] Struct_Mapping);
    }
}
