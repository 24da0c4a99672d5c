/*
 * Extends the common response with a code and a remark, set through constructors that take a
 * process status and then either derive the code or take it as given. The enum-based overloads
 * turn the response code into its numeric text and chain to the string overload, so every
 * constructor sets both Status and Code.
 */
using PelroRio.DataContracts.Common;
using PelroRio.DataContracts.Enums.Com;

namespace PelroRio.DataContracts.FXCash
{
    public class FinIQAPIResponse : PelroRioCommonResponse
    {

        /// <summary>
        /// Only Completed maps to the code 0000; any other status yields 1000. Remark is left unset
        /// here.
        /// </summary>
        public FinIQAPIResponse(PelroRioProcessStatus ProcessStatus)
        {
            this.Status = ProcessStatus;

            this.Code = ProcessStatus == PelroRioProcessStatus.Completed ? "0000" : "1000";
            this.ResponseMessage = string.Empty;
        }

        /// <summary>
        /// Unlike the status-only overload, this one also sets Remark to an empty string.
        /// </summary>
        public FinIQAPIResponse(PelroRioProcessStatus ProcessStatus, PelroRioResponseCode oResponseCode)
        {
            this.Status = ProcessStatus;

            // The enum's numeric value becomes the code text, so renumbering PelroRioResponseCode
            // changes codes seen by clients.
            this.Code = ((int)oResponseCode).ToString();
            this.ResponseMessage = string.Empty;
            this.Remark = string.Empty;
        }



        public FinIQAPIResponse(PelroRioProcessStatus ProcessStatus, string ResponseCode, string ResponseMessage)
        {
            this.Status = ProcessStatus;
            this.Code = ResponseCode;
            this.ResponseMessage = ResponseMessage;
        }



        /// <summary>
        /// Chains to the three-argument constructor, then adds the remark; the last enum overload
        /// below follows the same path.
        /// </summary>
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


        public string Code { set; get; }

        public string Remark { set; get; }
    }
}
