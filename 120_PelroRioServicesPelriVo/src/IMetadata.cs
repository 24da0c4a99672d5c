/*
 * Declares an internal WCF contract over template field metadata. Get_Metadata reads a template's
 * fields, Get_LAYOUT takes a template and a field name, Get_CommonData takes a common-data
 * reference, and DB_Update_Metadata writes a field's settings back.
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
    interface IMetadata
    {
        [OperationContract]
        Metadata_Details[] Get_Metadata(string Template_ID);

        [OperationContract]
        Layout_Details[] Get_LAYOUT(string Template_ID, string field_name);

        [OperationContract]
        CommonData_Details[] Get_CommonData(string comDataRef);

        /// <summary>
        /// All twelve parameters are strings in a fixed positional order, so swapping two arguments
        /// still compiles; callers must keep the order exactly.
        /// </summary>
        [OperationContract]
        bool DB_Update_Metadata(string template_id, string field_name, string field_display_name, string field_PelroRio_Type, string field_Default_Value, string field_Reference, string field_Visibilty, string field_Position, string colDataType, string ListofValues, string LoginID,string customTabRef);

    
    }
}
