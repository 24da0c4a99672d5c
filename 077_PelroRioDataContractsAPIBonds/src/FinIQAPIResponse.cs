/*
 * Builds a common response with a status, a text code, a message and an optional remark through
 * six constructor overloads. Each overload takes either a ready code string or a response code
 * enum. An enum code becomes the decimal text of its integer value. The overloads that add a
 * message or remark chain to the string-code constructor.
 */
namespace PelroRio.DataContracts.APIBonds
{
    public class FinIQAPIResponse : PelroRioCommonResponse

    {
        #region Constructors

        public FinIQAPIResponse(PelroRioProcessStatus ProcessStatus)
        {
            this.Status = ProcessStatus;
            // Only the succeed status maps to "0000", and any other status gets "1000". Remark is
            // left null here.
            this.Code = ProcessStatus == PelroRioProcessStatus.Succeed ? "0000" : "1000";
            this.ResponseMessage = string.Empty;
        }

        public FinIQAPIResponse(PelroRioProcessStatus ProcessStatus, PelroRioResponseCode oResponseCode)
        {
            this.Status = ProcessStatus;
            // The enum is rendered without padding, so a member with value 7 becomes "7", not a
            // four-digit form.
            this.Code = ((int)oResponseCode).ToString();
            this.ResponseMessage = string.Empty;
            this.Remark = string.Empty;
        }

        /// <summary>
        /// Remark stays null unless a four-argument overload sets it after this body runs.
        /// </summary>
        public FinIQAPIResponse(PelroRioProcessStatus ProcessStatus, string ResponseCode, string ResponseMessage)
        {
            this.Status = ProcessStatus;
            this.Code = ResponseCode;
            this.ResponseMessage = ResponseMessage;
        }

        public FinIQAPIResponse(PelroRioProcessStatus ProcessStatus, string ResponseCode, string ResponseMessage, string Remark)
            : this(ProcessStatus, ResponseCode, ResponseMessage)
        {
            this.Remark = Remark;
        }

        public FinIQAPIResponse(PelroRioProcessStatus ProcessStatus, PelroRioResponseCode oResponseCode, string ResponseMessage)
            : this(ProcessStatus, ((int)oResponseCode).ToString(), ResponseMessage)
        {
        }

        public FinIQAPIResponse(PelroRioProcessStatus ProcessStatus, PelroRioResponseCode oResponseCode, string ResponseMessage, string Remark)
            : this(ProcessStatus, ((int)oResponseCode).ToString(), ResponseMessage)
        {
            this.Remark = Remark;
        }

        #endregion Constructors

        #region Public Properties

        public string Code { get; set; }
        public string Remark { get; set; }

        #endregion Public Properties
    }
}
