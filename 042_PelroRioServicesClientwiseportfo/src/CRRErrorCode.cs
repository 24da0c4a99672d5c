/*
 * Defines the result codes returned by the CRR calculation service, grouped by numeric range: 1xxx
 * for missing request fields, 2xxx for token checks, 3xxx for HTTP header and body problems, and
 * 4xxx for calculation and storage failures. The remaining codes are 0 for success, -1 for an
 * unset value and 9999 for an unexpected exception.
 */
using System.Runtime.Serialization;

namespace PelroRio.Services.Clientwiseportfolioholding
{
    /// <summary>
    /// EnumMember is given no Value, so each member is serialized by its name, and renaming a
    /// member changes what clients receive even if its number stays the same.
    /// </summary>
    [DataContractAttribute]
    public enum CRRErrorCode
    {
        [EnumMember]
        NotSet = -1,

        [EnumMember]
        Success = 0,

        // Request validation errors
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

        // Authentication error
        [EnumMember]
        No_authentication_token_found = 2001,

        [EnumMember]
        Invalid_Token = 2002,

        [EnumMember]
        Error_in_Token_verification = 2003,

        // HTTP header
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

        // Calculate CRR errors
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

        // Misc
        [EnumMember]
        PelroRio_Exception = 9999
    }
}
