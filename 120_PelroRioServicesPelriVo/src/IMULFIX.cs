/*
 * Declares an internal WCF contract for MULFIX layouts keyed by template ID. Three reads return
 * headers, row and column counts, and fields. Three writes update UDF metadata for a field, save
 * header text at a column index, and run Update_AllNull for a template, each answering with a
 * bool.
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
    interface IMULFIX
    {
        [OperationContract]
        mulfix_headers[] Get_MULFIX_headers(string Template_ID);

        [OperationContract]
        mulfix_rows_col[] Get_MULFIX_RowsColCount(string Template_ID);

        [OperationContract]
        mulfix_Field[] Get_MULFIX_Fields(string Template_ID);

        /// <summary>
        /// Sequence number, row count and column count all travel as strings, so callers convert
        /// numbers before calling.
        /// </summary>
        [OperationContract]
        bool Update_UDF_Meta_Data(string Sequence_No, string field_Name, string TempalteID, string rowCnt, string colCnt);

        [OperationContract]
        bool Save_Layout_Headers(string strHeaderText, string clmnIndex, string strTemplateId);

        [OperationContract]
        bool Update_AllNull(string Templateid);
    }
}
