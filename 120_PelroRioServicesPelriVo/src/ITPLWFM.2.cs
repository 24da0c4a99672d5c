/*
 * Declares a public WCF contract for mapping templates to workflow types. It fetches workflow
 * types by super type and config, reads the mapped types for a template and object type, and reads
 * common data by type. It also saves a mapping and adds a workflow type master entry.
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
    public interface ITPLWFM
    { 
        [OperationContract]
        WFTypeMaster[] FetchWorkFlowTypesforTPLWFM(string SuperType, string Config);

        [OperationContract]
        string MappedTemplateWorkFlowTypes(string TemplateId, string objectType, string WflTypeId);


        [OperationContract]
        CommonData[] CommonData(string DataType);

        /// <summary>
        /// Workflow type IDs and codes arrive as two separate arrays; nothing in the signature ties
        /// their lengths or order together.
        /// </summary>
        [OperationContract]
        bool SaveTemplateWorkFlowMapping(string TemplateId, string[] WorkflowTypeID, string[] WorkflowCode, string SuperType, string Config, string Login, string objectType);

        [OperationContract]
        string InsertIntoWorkflowTypeMaster(string WflCode, string WflTitle, string WflSuperType, string UserId);
    }
}
