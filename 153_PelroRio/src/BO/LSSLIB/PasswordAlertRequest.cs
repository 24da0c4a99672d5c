/*
 * Holds the inputs for a password alert (the user, the password, a recipient e-mail list and an
 * opaque input object). The response pairs that request with a success flag and error text.
 */
namespace PelroRio.BO.LSSLIB
{
    sealed internal class PasswordAlertRequest
    {
        public string UserToAlert;
        public string UserPassword;
        public string RecepientEmailAddressList;

        public object AutomatorInputObject;

    }

    sealed internal class PasswordAlertResponse
    {
        public PasswordAlertRequest AutomatorRequest;
        public bool Success;
        public string ErrorMessage;

        internal PasswordAlertResponse(PasswordAlertRequest oReq, bool bSuccess, string sErrorMessage)
        {
            AutomatorRequest = oReq;
            Success = bSuccess;
            ErrorMessage = sErrorMessage;
        }
    }
}
