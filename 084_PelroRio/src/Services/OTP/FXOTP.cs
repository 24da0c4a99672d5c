namespace PelroRio.Services.OTP
{
    /// <summary>
    /// The LIMIT one-time password service (IFXOTP): hands the request on to Authentication.
    /// </summary>
    public class FXOTP : IFXOTP
    {
        public OTPResp GetlimitOTP(OTPReq OTPRequestIN)
        {
            return new Authentication().DB_GetLimitOTP(OTPRequestIN);
        }
    }
}
