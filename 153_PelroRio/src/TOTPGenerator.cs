/*
 * Produces time-based one-time passwords from a secret key. The static constructor reads the hash
 * algorithm, code length and interval once from the OTP INI section, and GenerateOTP builds a new
 * Totp with those cached values on every call. An unsupported algorithm makes the static
 * constructor throw, which surfaces as a TypeInitializationException on the class's first use.
 */
using System;
using System.Data;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;
using System.Text;
using PelroRio.SVCLib.Core.Util;
using PelroRio.NDLib.OTP;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

namespace PelroRio
{
    internal class TOTPGenerator
    {
        private static HashMode _OTPHashAlgorithm;
        private static int _OTPLength;
        private static int _OTPInterval;

        public TOTPGenerator()
        {
        }

        static TOTPGenerator()
        {
            _OTPHashAlgorithm = GetOTPHashAlgorithm();
            _OTPLength = GetOTPLength();
            _OTPInterval = GetOTPInterval();
        }

        private static HashMode OTPHashAlgorithm
        {
            get => _OTPHashAlgorithm;
        }

        private static int OTPLength
        {
            get => _OTPLength;
        }

        private static int OTPInterval
        {
            get => _OTPInterval;
        }

        private static HashMode GetOTPHashAlgorithm()
        {
            // Defaults to SHA256 and is compared upper-cased, so "sha512" is accepted; any other
            // name, such as "MD5", throws.
            string hashAlgorithm = PELRORIO_INI_READER.Instance().Read("OTP", "OTPHashAlgorithm", "SHA256").Trim().ToUpper();
            if (Operators.CompareString(hashAlgorithm, "SHA1", false) == 0)
            {
                return HashMode.Sha1;
            }

            if (Operators.CompareString(hashAlgorithm, "SHA256", false) == 0)
            {
                return HashMode.Sha256;
            }

            if (Operators.CompareString(hashAlgorithm, "SHA512", false) == 0)
            {
                return HashMode.Sha512;
            }

            throw new NotSupportedException("Password hash algorithm [" + hashAlgorithm + "] is not supported by PelroRio OTP generator!");
        }

        private static int GetOTPLength()
        {
            int otpLength = 6;
            if (!int.TryParse(PELRORIO_INI_READER.Instance().Read("OTP", "OTPSize", ""), out otpLength))
            {
                otpLength = 6;
            }

            // Values outside 4 to 10, such as 12, fall back to 6, as does a missing or non-numeric
            // value.
            if ((otpLength < 4) || (otpLength > 10))
            {
                otpLength = 6;
            }

            return otpLength;
        }

        private static int GetOTPInterval()
        {
            int otpInterval = 30;
            if (!int.TryParse(PELRORIO_INI_READER.Instance().Read("OTP", "OTPInterval", ""), out otpInterval))
            {
                otpInterval = 30;
            }

            // Seconds per time step; values outside 15 to 300 fall back to 30.
            if ((otpInterval < 15) || (otpInterval > 300))
            {
                otpInterval = 30;
            }

            return otpInterval;
        }

        internal static string GenerateOTP(string SecretKey)
        {
            try
            {
                // The Base64 round trip returns the same bytes it started from, so the key is the
                // UTF-16LE encoding of the secret: "AB" gives 41 00 42 00. A null secret throws
                // here.
                string s = Convert.ToBase64String(Encoding.Unicode.GetBytes(SecretKey));
                byte[] key = Convert.FromBase64String(s);
                return new Totp(key, OTPHashAlgorithm, OTPInterval, OTPLength).Prover.ComputeOTP();
            }
            catch (Exception exception)
            {
                ProjectData.SetProjectError(exception);
                throw;
            }
        }
    }
}
