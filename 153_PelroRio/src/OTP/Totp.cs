using System;
using System.Security.Cryptography;

namespace PelroRio.NDLib.OTP
{
    /// <summary>
    /// Time-based one-time password (RFC 6238) over a secret key: the HMAC of the number of
    /// intervals since the Unix epoch, truncated to the given number of digits (RFC 4226).
    /// </summary>
    public class Totp
    {
        private readonly byte[] _Key;
        private readonly HashMode _Mode;
        private readonly int _Step;
        private readonly int _Size;

        public Totp(byte[] SecretKey, HashMode Mode, int Step, int Size)
        {
            _Key = SecretKey;
            _Mode = Mode;
            _Step = Step;
            _Size = Size;
        }

        public OtpProver Prover
        {
            get => new OtpProver(this);
        }

        /// <summary>
        /// Computes the password of the current interval.
        /// </summary>
        public class OtpProver
        {
            private readonly Totp _Totp;

            internal OtpProver(Totp Totp)
            {
                _Totp = Totp;
            }

            public string ComputeOTP()
            {
                long counter = DateTimeOffset.UtcNow.ToUnixTimeSeconds() / _Totp._Step;
                byte[] data = BitConverter.GetBytes(counter);
                if (BitConverter.IsLittleEndian)
                    Array.Reverse(data);
                byte[] hash;
                using (HMAC hmac = _Totp._Mode == HashMode.Sha512 ? new HMACSHA512(_Totp._Key) : _Totp._Mode == HashMode.Sha256 ? (HMAC)new HMACSHA256(_Totp._Key) : new HMACSHA1(_Totp._Key))
                    hash = hmac.ComputeHash(data);
                int offset = hash[hash.Length - 1] & 0x0F;
                long code = ((hash[offset] & 0x7F) << 24) | (hash[offset + 1] << 16) | (hash[offset + 2] << 8) | hash[offset + 3];
                return (code % (long)Math.Pow(10, _Totp._Size)).ToString().PadLeft(_Totp._Size, '0');
            }
        }
    }
}
