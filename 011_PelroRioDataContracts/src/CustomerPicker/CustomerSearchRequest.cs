/*
 * Pairs a search query with a set of picker parameters as the two body members of one WCF request
 * message.
 */
namespace PelroRio.DataContracts.CustomerPicker
{
    [global::System.ServiceModel.MessageContract(WrapperNamespace = "http://PelroRio/DataContracts/CustomerPicker/15/SEP/2015/CustomerSearchRequest/")]
    public class CustomerSearchRequest
    {
        private CustomerSearchQuery _SearchQuery;

        private CustomerPickerParams _PickerParameters;

        /// <summary>
        /// Both members stay null until assigned; only a CustomerPickerParams built with its own
        /// constructor brings that class's defaults along.
        /// </summary>
        public CustomerSearchRequest()
        {
        }

        [global::System.ServiceModel.MessageBodyMemberAttribute()]
        public CustomerSearchQuery SearchQuery
        {
            get
            {
                return this._SearchQuery;
            }
            set
            {
                this._SearchQuery = value;
            }
        }

        [global::System.ServiceModel.MessageBodyMemberAttribute()]
        public CustomerPickerParams PickerParameters
        {
            get
            {
                return this._PickerParameters;
            }
            set
            {
                this._PickerParameters = value;
            }
        }
    }

}
