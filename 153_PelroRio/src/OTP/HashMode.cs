namespace PelroRio.NDLib.OTP
{
    /// <summary>
    /// The HMAC hash a time-based one-time password is computed with.
    /// </summary>
    public enum HashMode
    {
        Sha1,
        Sha256,
        Sha512
    }
}
