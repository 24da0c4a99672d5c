/*
 * Declares the WCF contract for a template's field layout. It reads headers, row and column counts
 * and fields, and saves a field's sequence, row and column as well as column header text.
 * Update_AllNull and Verify_Fields each take only a template identifier, and counts and indexes
 * travel as strings.
 */
using System;
using System.ServiceModel;
using PelroRio.NDLib.Core.ExtendedMethods;

namespace PelroRio.Services.PelriVo
{
    [ServiceContract]
    interface IEVTFIX
    {
        [OperationContract]
        evtfix_headers[] Get_evtfix_headers(string Template_ID);

        [OperationContract]
        evtfix_rows_col[] Get_evtfix_RowsColCount(string Template_ID);

        [OperationContract]
        evtfix_Field[] Get_evtfix_Fields(string Template_ID);

        [OperationContract]
        Boolean Update_UDF_Meta_Data(string Sequence_No, string field_Name, string TempalteID, string rowCnt, string colCnt);

        [OperationContract]
        Boolean Save_Layout_Headers(string strHeaderText, string clmnIndex, string strTemplateId);

        [OperationContract]
        Boolean Update_AllNull(string Templateid);

        [OperationContract]
        Boolean Verify_Fields(string Templateid);
    }
}
