/*
 * Defines crypto-parameter objects that supply a key string, a password and a key identifier, and
 * that use INI settings for the password hash algorithm and for whether the password joins the
 * encryption key. PELRORIO_CRYPARAMS_BASE holds the three strings; subclasses differ in where the
 * key comes from. It can be an external file decrypted at construction, that file key joined with
 * a caller key, a registry value joined with a key file's text, or the caller's key as given. The
 * identifier is fixed to the constructor's Key argument, so subclasses that build sKey later keep
 * an empty identifier.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using PelroRio.NDLib.Core.SysUtil;
using PelroRio.SVCLib.Core.Util;
using PelroRio.SVCLib.Core.DB;
using PelroRio.NDLib.Core.Com;

namespace PelroRio.SVCLib.Core.Cryptography
{
    class PELRORIO_CRYPARAMS_1KeyExt : PELRORIO_CRYPARAMS_BASE
    {
        // one password and the reading from an external key.
        public PELRORIO_CRYPARAMS_1KeyExt(string Password) : base("", Password) 
        {
            // The key is read and decrypted during construction, so any file or decryption error
            // makes construction fail.
            sKey = Get_External_Key();
        }
        private string Get_External_Key ()
        {
            string kv;
            string[] fc = null;
            try
            {
                // The path comes from ReadFilePathName/PelroRio_Value_User; only the first element
                // of the returned array is decrypted, using a key/value object built by the
                // factory under the Other context.
                fc = PelroRio_FileInfo.GetFileDataArray(
                    PelroRio.SVCLib.Core.Util.PELRORIO_INI_READER.Instance().Read("ReadFilePathName","PelroRio_Value_User",""));
                if( fc == null || fc.Length <= 0 )
                {
                    throw new Exception ("Program failed to read the external key.\r\nPossible reasons could be \r\n1). Key source path configured incorrectly \r\n2). Permissions not allow to read the configured source \r\n3). External key source contains no data");
                }
                PELRORIO_ED_PROCESSOR fned = 
                        new PELRORIO_ED_PROCESSOR(PELRORIO_CRYPARAM_FACTORY.CreateKVPairObject("PELRORIO",fc[0],PelroRioCyptoContext.Other));
                kv = fned.Get_Decrypted_Val();
            }
            catch (Exception ex)
            {
                throw;
            }
            finally
            {
                fc = null;
            }
            return kv;


        }
    }

    class PELRORIO_CRYPARAMS_2KeyFL : PELRORIO_CRYPARAMS_1KeyExt
    {
        public PELRORIO_CRYPARAMS_2KeyFL(string Key, string Password, bool Sequence_Is_FileKey_plus_LoginID )
            : base (Password)
        {
            // Worked example: file key "F1" and Key "u7" give "F1u7" when true and "u7F1" when
            // false; decryption must use the same order as encryption.
            if(Sequence_Is_FileKey_plus_LoginID)
                sKey = sKey + Key ;
            else
                sKey = Key + sKey;
        }
    }

    class PELRORIO_CRYPARAMS_2KeyRT : PELRORIO_CRYPARAMS_BASE
    {
        public PELRORIO_CRYPARAMS_2KeyRT(string Password, PelroRioCyptoContext EncryptContext ) 
            : base("", Password)
        {
            string sRegistryKey  = string.Empty;
            string sKeyFileName  = string.Empty;
            try
            {
                // Only the alternate and login password contexts are supported, and each reads its
                // own registry path and key file settings.
                switch(EncryptContext)
                {
                    case PelroRioCyptoContext.PelroRioAltPassword : 
                        sRegistryKey = PELRORIO_INI_READER.Instance().Read("ReadFilePathName","PelroRioAltRegKeyPath","");
                        sKeyFileName = PELRORIO_INI_READER.Instance().Read("ReadFilePathName","PelroRioAltKeyFilePathName","");
                        break;
                    case PelroRioCyptoContext.PelroRioLoginPassword :
                       sRegistryKey = PELRORIO_INI_READER.Instance().Read("ReadFilePathName","PelroRioLoginRegKeyPath","");
                       sKeyFileName = PELRORIO_INI_READER.Instance().Read("ReadFilePathName","PelroRioLoginKeyFilePathName","");
                       break ;
                    default:
                        throw new NotSupportedException ("Encryption context " + EncryptContext.ToString() + " not supported by this class!.");
                }
                // The registry part comes before the file part; either is empty when its setting
                // is blank, so with both blank the key is "".
                sKey = KeyStoredInRegistry(sRegistryKey) + KeyStoredInPlainText(sKeyFileName);
            }
            catch(Exception ex)
            {
                throw;
            }
        }
        /// <summary>
        /// Worked example: "Root\Sub\Name\" loses its trailing backslash, splits into Root, Sub and
        /// Name, takes "Name" as the value name, blanks it and rejoins to "Root\Sub\", so the key
        /// path keeps a trailing backslash. The value read is converted with BinaryToText.
        /// </summary>
        protected string KeyStoredInRegistry (string sRegistryPath)
        {
            string Ret;
            if(string.IsNullOrEmpty(sRegistryPath))
            {
                Ret = "";
            }
            else
            {
                string sValueName ;
                string[] ma;
                char deli = '\\';
                try 
                {
                    if ( sRegistryPath.EndsWith (deli.ToString ()))
                        sRegistryPath = sRegistryPath.Substring (0, sRegistryPath.Length -1);
                    ma = sRegistryPath.Split (deli ) ;
                    sValueName = ma [ ma.GetUpperBound (0) ];
                    ma [ ma.GetUpperBound (0) ] = "";
                    sRegistryPath = String.Join (deli.ToString (), ma ) ;
                    Ret = PelroRio.NDLib.Core.Com.Core_String.BinaryToText ( PelroRio.SVCLib.Core.Util.RegistryHelper.Read (sRegistryPath, sValueName) );
                }
                catch(Exception ex)
                {
                    throw;
                }
            }
            return Ret;
        }
        protected string KeyStoredInPlainText( string sKeyFileName )
        {
            string Ret;
            if (string.IsNullOrEmpty(sKeyFileName))
            {
                Ret = "";
            }
            else
            {
                try
                {
                    // The whole file is read with Encoding.Default, so line breaks, including a
                    // trailing newline, become part of the key.
                    Ret = System.IO.File.ReadAllText (sKeyFileName, Encoding.Default);
                }
                catch(Exception ex)
                {
                    throw;
                }
            }
            return Ret;
        }
        /// <summary>
        /// This class never puts the password in the key, whatever the INI setting says.
        /// </summary>
        public override bool UsePasswordInEncryptionKey  { get { return false; }}
    }

    /// <summary>
    /// Default parameter holder; derived classes override the key source, hash algorithm or
    /// password use, and the PBKDF2 wrapper replaces sKey through SetCryptoKey.
    /// </summary>
    public class PELRORIO_CRYPARAMS_BASE : IPelroRioCryptoParams
    {
        protected string sKey;
        protected string sPassword;
        protected string sKeyIdentifier;

        public PELRORIO_CRYPARAMS_BASE(string Key, string Password)
        {
            sKey = Key;
            sKeyIdentifier = Key;
            sPassword = Password;
        }
        internal virtual string CryptoKey()
        {
            return sKey;
        }
        string IPelroRioCryptoParams.CryptoKey()
        {
            return CryptoKey();
        }
        internal virtual string Password()
        {
            return sPassword;
        }
        string IPelroRioCryptoParams.Password()
        {
            return Password();
        }
        internal virtual string InternalKeyIdentifier()
        {
            return sKeyIdentifier;
        }
        /// <summary>
        /// Read on every access from BackEnd/PasswordHashAlgorithm with a default of MD5; the value
        /// is uppercased but not trimmed, so surrounding spaces or PBKDF2 throw
        /// NotSupportedException.
        /// </summary>
        internal virtual CryptoHashAlgorithm PasswordHashAlgorithm
        {
            get
            {
                CryptoHashAlgorithm Ret;
                string HashAlgo = PelroRio.SVCLib.Core.Util.PELRORIO_INI_READER.Instance().Read("BackEnd", "PasswordHashAlgorithm", "MD5").ToUpper();
                switch (HashAlgo)
                {
                    case "MD5": Ret = CryptoHashAlgorithm.MD5; break;
                    case "SHA256": Ret = CryptoHashAlgorithm.SHA256; break;
                    default: throw new NotSupportedException("Password hash algorithm [" + HashAlgo + "] is not supported by PelroRio!");
                }
                return Ret;
            }
        }
        public virtual bool UsePasswordInEncryptionKey
        {
            get
            {
                bool ret;
                try
                {
                    // 1, TRUE, YES or Y after trimming and uppercasing mean true; any other value,
                    // or an error while reading the setting, means false.
                    string Key = PelroRio.SVCLib.Core.Util.PELRORIO_INI_READER.Instance().Read("Backend", "UsePasswordInEncryptionKey", "").Trim().ToUpper();
                    if (Key == "1" || Key == "TRUE" || Key == "YES" || Key == "Y")
                    {
                        ret = true;
                    }
                    else
                    {
                        ret = false;
                    }
                }
                catch (Exception ex)
                {
                    ret = false;
                }
                return ret;
            }
        }
        // We use this when we run PBKDF2 hasing function. Then hashed key has to be set.
        public void SetCryptoKey(string CryptoKey) { sKey = CryptoKey; }
    }

    class PELRORIO_CRYPARAMS_SYMMETRIC : PELRORIO_CRYPARAMS_BASE
    {
        public PELRORIO_CRYPARAMS_SYMMETRIC(string Key, string Password) : base ( Key, Password ) { }
        /// <summary>
        /// Symmetric parameters, and the license-patch class derived from them, never put the
        /// password in the key.
        /// </summary>
        public override bool UsePasswordInEncryptionKey { get { return false; } }
    }
    class PELRORIO_CRYPARAMS_LICPATCH : PELRORIO_CRYPARAMS_SYMMETRIC
    {
        public PELRORIO_CRYPARAMS_LICPATCH(string Key, string Password) : base(Key, Password) { }
        internal override CryptoHashAlgorithm PasswordHashAlgorithm
        {
            get
            {
                CryptoHashAlgorithm Ret;
                // Read from Backend/HashAlgorithmForLicensePatch and trimmed, with a blank value
                // meaning MD5; PBKDF2 is not accepted.
                string HashAlgo = PelroRio.SVCLib.Core.Util.PELRORIO_INI_READER.Instance().Read("Backend", "HashAlgorithmForLicensePatch", "").Trim().ToUpper();
                if (HashAlgo == "")
                    HashAlgo = "MD5";
                switch (HashAlgo)
                {
                    case "MD5": Ret = CryptoHashAlgorithm.MD5; break;
                    case "SHA256": Ret = CryptoHashAlgorithm.SHA256; break;
                    default: throw new NotSupportedException("Password hash algorithm [" + HashAlgo + "] is not supported by PelroRio!");
                }
                return Ret;
            }
        }
    }
}
