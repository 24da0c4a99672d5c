/*
 * Declares an internal WCF contract for templates and their links to schemes and products. Lookups
 * move between scheme aliases, scheme codes, template IDs and codes, and product IDs and codes.
 * Duplicate checks guard template codes and names. Writes insert or update a template, a
 * scheme-template mapping and product details, each taking the acting login where shown.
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
    interface ITemplate
    {
        [OperationContract]
        DC_GetSchemeAlias[] GetSchemeAlias();

        [OperationContract]
        DC_GetAssetClass[] GetAssetClass();

        [OperationContract]
        DC_GetTemplateDetails[] GetTemplateDetails(string TemplateID);

        [OperationContract]
        DC_GetSchemeCode[] GetSchemeCode(string TemplateID);

        /// <summary>
        /// Returns the same DC_GetSchemeAlias type as the parameterless GetSchemeAlias but takes a
        /// scheme code.
        /// </summary>
        [OperationContract]
        DC_GetSchemeAlias[] GetSchemeAlias_FromSchCode(string Scheme_Code);

        [OperationContract]
        bool CheckTemplateDupt(string TemplateCode, string TemplateName); 

        /// <summary>
        /// Takes a template ID besides the name, while CheckTemplateDupt takes a template code and
        /// name.
        /// </summary>
        [OperationContract]
        bool CheckTemplateNameDupt(string TemplateName, string TemplateID);

        [OperationContract]
        DC_GetMaxSchemeCode[] GetSchemeCode_FrmSchAlias(string Scheme_Alias);

        [OperationContract]
        bool InsertNewTemplate(DC_GetTemplateDetails structDB, string TemplateID, string LoginID);

        [OperationContract]
        bool UpdateTemplate(DC_GetTemplateDetails structDB, string TemplateID, string LoginID);

        [OperationContract]
        DC_GetTemplateID[] GetTemplateID(string Template_Code);

        /// <summary>
        /// Takes no argument and returns DC_GetMaxID items, the same type GetSTID uses for a
        /// template's IDs.
        /// </summary>
        [OperationContract]
        DC_GetMaxID[] GetMaxID(); 

        /// <summary>
        /// The mapping's ID is passed in by the caller as maxID rather than returned, next to
        /// template, scheme and login.
        /// </summary>
        [OperationContract]
        bool Insert_SchemeTemplateMapping(string maxID, string TemplateID, string SchemeCode, string LoginID);

        [OperationContract]
        DC_GetMaxID[] GetSTID(string TemplateID);

        /// <summary>
        /// Keyed by an ST_ID string; GetSTID is the operation here that returns IDs for a given
        /// template.
        /// </summary>
        [OperationContract]
        bool Update_SchemeTemplateMapping(string ST_ID, string TemplateID, string SchemeCode, string LoginID);

        [OperationContract]
        DC_GetTemplateCode[] GetTemplateCode(string Template_id);

        [OperationContract]
        DC_GetProductId[] GetProductId(string productCode);

        [OperationContract]
        bool InsertProductDetails(DC_GetProductDetails structDB, string LoginID);

        [OperationContract]
        DC_GetProductCode[] GetProductCode(string SchemeAlias);

        [OperationContract]
        bool CheckProductClass(string productCode);
    }
}
