/*
 * Numeric result codes, such as the one ValidateHeader returns; DataContract and EnumMember let
 * WCF serialize each member. Codes are grouped by range: 1001–1006 for missing header fields,
 * 2001–2003 for token failures, 3001–3005 for missing header or body content, 4001–4007 for
 * generation and stored-data failures, and 9999 for an unexpected exception.
 */
using System.Runtime.Serialization;

namespace PelroRio.Services.Authentication
{
    [DataContract]
    public enum ErrorCode : int
    {
#region Common
        /// <summary>
        /// NotSet (-1) is separate from Success (0), so an unassigned result is not read as
        /// success.
        /// </summary>
        [EnumMember]
        NotSet = -1,
        [EnumMember]
        Success = 0,
        [EnumMember]
        Entity_Code_null_or_blank = 1001,
        [EnumMember]
        Entity_ID_null_or_blank = 1002,
        [EnumMember]
        External_Request_ID_null_or_blank = 1003,
        [EnumMember]
        LoginID_null_or_blank = 1004,
        [EnumMember]
        RequestAt_null_or_blank = 1005,
        [EnumMember]
        SourceSystem_null_or_blank = 1006,
        #endregion

        [EnumMember]
        No_authentication_token_found = 2001,
        [EnumMember]
        Invalid_Token = 2002,
        [EnumMember]
        Error_in_Token_verification = 2003,

        [EnumMember]
        Header_not_found = 3001,
        [EnumMember]
        No_Request_Body = 3002,
        [EnumMember]
        No_Data_in_Request_Body = 3003,
        [EnumMember]
        No_content_in_request = 3004,
        [EnumMember]
        Incomplete_Request_Body = 3005,

        [EnumMember]
        Template_code_found_blank_please_check_config = 4001,

        [EnumMember]
        Error_in_Notemaster_Generation = 4002,

        [EnumMember]
        No_data_found_in_Fetch_CRR_Result = 4003,

        [EnumMember]
        CRR_calculation_result_in_blank_value = 4004,

        [EnumMember]
        No_data_returned_during_Notemaster_Generation = 4005,

        [EnumMember]
        Stored_JSON_request_body_is_null_or_empty = 4006,

        [EnumMember]
        Stored_CRR_is_null_or_empty = 4007,

        [EnumMember]
        PelroRio_Exception = 9999
    }
}
