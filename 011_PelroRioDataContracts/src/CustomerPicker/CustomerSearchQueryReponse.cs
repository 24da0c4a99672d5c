/*
 * Carries the outcome of a customer search back as a WCF message contract: a success flag, a
 * failure message, an array of result records and two integer counts, each sent as its own message
 * body member.
 */
namespace PelroRio.DataContracts.CustomerPicker
{
    [global::System.ServiceModel.MessageContract(WrapperNamespace = "http://PelroRio/DataContracts/CustomerPicker/15/SEP/2015/CustomerSearchQueryReponse/")]
    public class CustomerSearchQueryReponse
    {
        private bool _Success;

        private string _FailureMessage;

        private CustomerSearchResultDTO[] _Result;

        private int _TotalMatches;

        private int _PageSize;

        /// <summary>
        /// Leaves every field at its CLR default, so a new response reads as Success false,
        /// FailureMessage and Result null, and both counts zero until the sender fills them.
        /// </summary>
        public CustomerSearchQueryReponse()
        {
        }

        [global::System.ServiceModel.MessageBodyMemberAttribute()]
        public bool Success
        {
            get
            {
                return this._Success;
            }
            set
            {
                this._Success = value;
            }
        }

        [global::System.ServiceModel.MessageBodyMemberAttribute()]
        public string FailureMessage
        {
            get
            {
                return this._FailureMessage;
            }
            set
            {
                this._FailureMessage = value;
            }
        }

        [global::System.ServiceModel.MessageBodyMemberAttribute()]
        public CustomerSearchResultDTO[] Result
        {
            get
            {
                return this._Result;
            }
            set
            {
                this._Result = value;
            }
        }

        /// <summary>
        /// Nothing here ties TotalMatches or PageSize to Result.Length; each is an independent
        /// value set by whoever builds the response.
        /// </summary>
        [global::System.ServiceModel.MessageBodyMemberAttribute()]
        public int TotalMatches
        {
            get
            {
                return this._TotalMatches;
            }
            set
            {
                this._TotalMatches = value;
            }
        }

        [global::System.ServiceModel.MessageBodyMemberAttribute()]
        public int PageSize
        {
            get
            {
                return this._PageSize;
            }
            set
            {
                this._PageSize = value;
            }
        }
    }

}
