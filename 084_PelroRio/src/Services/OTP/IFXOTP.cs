/*
 * Exposes a single operation that takes an OTPReq and returns an OTPResp.
 */
using System.ServiceModel;
using System.Data.SqlClient;

using PelroRio.SVCLib.Core;


namespace PelroRio.Services.OTP
{
    [ServiceContract()]
    public interface IFXOTP
    {
        [OperationContract()]
        OTPResp GetlimitOTP(OTPReq OTPRequestIN);
    }
}
