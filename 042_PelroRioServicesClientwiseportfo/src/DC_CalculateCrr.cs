/*
 * Defines the response side of the CRR calculation API and its shared parts: a header with the
 * caller's identity and timing fields, a body carrying the CRR value and a reference ID, and a
 * trailer carrying a numeric code with its text. Error texts live in a static dictionary keyed by
 * CRRErrorCode, filled once when the class is first used. GetErrorInfo turns a code into the
 * code/text pair that a Trailer is built from. A new response therefore carries the NotSet entry
 * in its trailer until the trailer is replaced.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace PelroRio.Services.Clientwiseportfolioholding
{
    [DataContract]
    public class CRRResponse
    {
        /// <summary>
        /// Every part is created here, so a new response serializes with an empty body and the
        /// NotSet code rather than null members.
        /// </summary>
        public CRRResponse()
        {
            PelroRioResponseHeader = new Header();
            CRRCalculationResponse = new ResponseBody();
            PelroRioResponseTrailer = new Trailer(CRRAPIErrorDictionary.GetErrorInfo(CRRErrorCode.NotSet));
        }

        [DataMember]
        public Header PelroRioResponseHeader { get; set; }

        [DataMember]
        public ResponseBody CRRCalculationResponse { get; set; }

        [DataMember]
        public Trailer PelroRioResponseTrailer { get; set; }
    }

    [DataContract]
    public class Header
    {
        /// <summary>
        /// Strings start empty and EntityID starts at zero, so an unset field serializes as blank
        /// rather than null. RequestAt takes the local clock time at construction, not a
        /// caller-supplied time.
        /// </summary>
        public Header()
        {
            EntityCode = "";
            EntityID = 0;
            LoginID = "";
            MachineIP = "";
            RequestAt = DateTime.Now;
            SourceSystem = "";
            ExternalRequestID = "";
            Token = "";
        }

        [DataMember]
        public string EntityCode { get; set; }

        [DataMember]
        public int EntityID { get; set; }

        [DataMember]
        public string LoginID { get; set; }

        [DataMember]
        public string MachineIP { get; set; }

        [DataMember]
        public DateTime RequestAt { get; set; }

        [DataMember]
        public string SourceSystem { get; set; }

        [DataMember]
        public string ExternalRequestID { get; set; }

        [DataMember]
        public string Token { get; set; }
    }

    [DataContract]
    public class Trailer
    {
        /// <summary>
        /// Code and Description can only be set through these internal constructors, since their
        /// setters are private; ResponseAt is the local time at which the trailer is built.
        /// </summary>
        internal Trailer(string desc, int code)
        {
            Code = code;
            Description = desc;
            ResponseAt = DateTime.Now;
        }

        /// <summary>
        /// Converts the enum key to its underlying integer for Code and takes the dictionary text
        /// as Description.
        /// </summary>
        internal Trailer(KeyValuePair<CRRErrorCode, string> keyValuePair) : this(keyValuePair.Value, Convert.ToInt32(keyValuePair.Key)) { }

        [DataMember]
        public string Description { get; private set; }

        [DataMember]
        public int Code { get; private set; }

        [DataMember]
        public DateTime ResponseAt { get; private set; }
    }

    [DataContract]
    public class ResponseBody
    {
        [DataMember]
        public string CRR;

        [DataMember]
        public string PelroRioRefID;

        /// <summary>
        /// Both fields start as empty strings, so the body serializes blanks when no result has
        /// been written.
        /// </summary>
        public ResponseBody()
        {
            CRR = string.Empty;
            PelroRioRefID = string.Empty;
        }
    }

    static class CRRAPIErrorDictionary
    {
        /// <summary>
        /// ConcurrentDictionary lets GetErrorInfo read from any thread; entries are only added by
        /// FillErrorData, which runs from the static constructor.
        /// </summary>
        static ConcurrentDictionary<CRRErrorCode, string> APIErrors;
        /// <summary>
        /// Runs once before the first member access, so the dictionary is full before any lookup.
        /// </summary>
        static CRRAPIErrorDictionary()
        {
            APIErrors = new ConcurrentDictionary<CRRErrorCode, string>();
            FillErrorData();
        }

        /// <summary>
        /// TryAdd keeps the first text if a code were added twice, so each code maps to exactly one
        /// description.
        /// </summary>
        private static void FillErrorData()
        {
            APIErrors.TryAdd(CRRErrorCode.NotSet,
                "Not set");
            APIErrors.TryAdd(CRRErrorCode.Success,
                "Success");
            APIErrors.TryAdd(CRRErrorCode.Entity_Code_null_or_blank,
                "Entity Code null or blank");
            APIErrors.TryAdd(CRRErrorCode.Entity_ID_null_or_blank,
                "Entity ID null or blank");
            APIErrors.TryAdd(CRRErrorCode.External_Request_ID_null_or_blank,
                "External Request ID null or blank");
            APIErrors.TryAdd(CRRErrorCode.LoginID_null_or_blank,
                "LoginID null or blank");
            APIErrors.TryAdd(CRRErrorCode.RequestAt_null_or_blank,
                "RequestAt null or blank");
            APIErrors.TryAdd(CRRErrorCode.SourceSystem_null_or_blank,
                "SourceSystem null or blank");
            APIErrors.TryAdd(CRRErrorCode.No_authentication_token_found,
                "No authentication token found");
            APIErrors.TryAdd(CRRErrorCode.Invalid_Token,
                "Invalid Token");
            APIErrors.TryAdd(CRRErrorCode.Error_in_Token_verification,
                "Error in Token verification");
            APIErrors.TryAdd(CRRErrorCode.Header_not_found,
                "Header not found");
            APIErrors.TryAdd(CRRErrorCode.No_Request_Body,
                "No Request Body");
            APIErrors.TryAdd(CRRErrorCode.No_Data_in_Request_Body,
                "No Data in Request Body");
            APIErrors.TryAdd(CRRErrorCode.No_content_in_request,
                "No content in request");
            APIErrors.TryAdd(CRRErrorCode.Incomplete_Request_Body,
                "Incomplete Request Body");
            APIErrors.TryAdd(CRRErrorCode.Template_code_found_blank_please_check_config,
                "Template code found blank please check config");
            APIErrors.TryAdd(CRRErrorCode.Error_in_Notemaster_Generation,
                "Error in Notemaster Generation");
            APIErrors.TryAdd(CRRErrorCode.No_data_found_in_Fetch_CRR_Result,
                "No data found in Fetch CRR Result");
            APIErrors.TryAdd(CRRErrorCode.CRR_calculation_result_in_blank_value,
                "CRR calculation result in blank value");
            APIErrors.TryAdd(CRRErrorCode.No_data_returned_during_Notemaster_Generation,
                "No data returned during Notemaster Generation");
            APIErrors.TryAdd(CRRErrorCode.Stored_JSON_request_body_is_null_or_empty,
                "Stored JSON request body is null or empty");
            APIErrors.TryAdd(CRRErrorCode.Stored_CRR_is_null_or_empty,
                "Stored CRR is null or empty");
            APIErrors.TryAdd(CRRErrorCode.PelroRio_Exception,
                "PelroRio exception");
        }

        /// <summary>
        /// A code with no entry is reported as PelroRio_Exception, with the unknown code in the
        /// text instead of a throw.
        /// </summary>
        internal static KeyValuePair<CRRErrorCode, string> GetErrorInfo(CRRErrorCode Key)
        {
            string codedetail = string.Empty;
            if (APIErrors.TryGetValue(Key, out codedetail))
                return new KeyValuePair<CRRErrorCode, string>(Key, codedetail);

            // For a value the enum does not define, for example one cast from an integer outside
            // its members, the interpolated text shows that number in the brackets.
            return new KeyValuePair<CRRErrorCode, string>(CRRErrorCode.PelroRio_Exception, $"Invalid error code [{Key}]");
        }
    }
}
