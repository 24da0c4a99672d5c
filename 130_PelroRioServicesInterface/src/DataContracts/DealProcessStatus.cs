namespace PelroRio.Services.Interface.DataContracts
{
    /// <summary>
    /// The processing status of one deal in a FinIQSTPProcessorResponse.
    /// </summary>
    public class DealProcessStatus
    {
        public string DealNo { get; set; }

        public string Status { get; set; }

        public string ErrorCode { get; set; }

        public string ErrorMessage { get; set; }

        public string RequestContent { get; set; }
    }
}
