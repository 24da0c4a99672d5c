/*
 * Parameters for application login users, whose hash algorithm is read from
 * Backend/HashAlgorithmForApplicationUserPassword on every access. Unlike the base class, it also
 * accepts PBKDF2.
 */
using System;
using PelroRio.SVCLib.Core.Util;

namespace PelroRio.SVCLib.Core.Cryptography
{
    class PELRORIO_CRYPARAMS_APPLOGINUSER : PELRORIO_CRYPARAMS_BASE
    {
        internal PELRORIO_CRYPARAMS_APPLOGINUSER(string Key, string Password ) : base(Key, Password) { }
        internal override CryptoHashAlgorithm PasswordHashAlgorithm
        {
            get
            {
                CryptoHashAlgorithm Ret;
                // Trimmed and uppercased, so " pbkdf2 " matches PBKDF2.
                string HashAlgo = PelroRio.SVCLib.Core.Util.PELRORIO_INI_READER.Instance().Read("Backend", "HashAlgorithmForApplicationUserPassword", "").Trim().ToUpper();
                if( HashAlgo == "" )
                    HashAlgo = base.PasswordHashAlgorithm.ToString();
                if(HashAlgo == "")
                    HashAlgo = "MD5";
                switch(HashAlgo)
                {
                    case "MD5": Ret = CryptoHashAlgorithm.MD5; break;
                    case "SHA256": Ret = CryptoHashAlgorithm.SHA256; break;
                    case "PBKDF2": Ret = CryptoHashAlgorithm.PBKDF2; break;
                    default: throw new NotSupportedException("Password hash algorithm [" + HashAlgo + "] is not supported by PelroRio!");
                }
                return Ret;
            }
        }
    }
}
