/*
 * Encrypts or decrypts the value carried by a crypto parameter object, choosing the cipher
 * implementation from Backend settings. The constructor stores the parameters; every public method
 * checks they are not null and reads PasswordCryptoAlgorithm, or CryptoAlgorithmForLicensePatch
 * for license strings, before dispatching to an unmanaged 3DES, managed 3DES or AES-256 helper.
 * Inside each managed helper the parameters' hash algorithm picks the overload: PBKDF2 calls the
 * two-argument form, and every other algorithm passes its name. The helpers turn their own
 * failures into an empty string; exceptions raised outside a helper's own handler, such as null
 * parameters or SHA256 with unmanaged 3DES encryption, reach the caller.
 */
using System;
using PelroRio.SVCLib.Core.Util;

namespace PelroRio.SVCLib.Core.Cryptography
{
    public class PELRORIO_ED_PROCESSOR : IPelroRioCrypto
    {
        private PELRORIO_CRYPARAMS_BASE oCP;

        /// <summary>
        /// Exposes the same parameter object to derived classes; it is read on every call, so
        /// changes to the object affect later operations.
        /// </summary>
        protected PELRORIO_CRYPARAMS_BASE CryptoParam
        {
            get
            {
                return this.oCP;
            }
        }

        public PELRORIO_ED_PROCESSOR(PELRORIO_CRYPARAMS_BASE oCryptParam)
        {
            this.oCP = oCryptParam;
        }

        /// <summary>
        /// Unmanaged code is used only for the exact value 3DES; 3DES_MANAGED and any unrecognised
        /// value both go to managed 3DES.
        /// </summary>
        public string Get_Encrypted_Val()
        {
            ThrowExceptionIfCryptoParamIsNothing();

            try
            {
                switch (PasswordCryptoAlgorithm())
                {
                    case "3DES":
                        return Get_Encrypted_Val_UnManaged_3DES();

                    case "AES256":
                        return Get_Encrypted_Val_Managed_AES256();

                    case "3DES_MANAGED":
                        return Get_Encrypted_Value_Managed_3DES();

                    default:
                        return Get_Encrypted_Value_Managed_3DES();
                }
            }
            catch (ApplicationException ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// For license strings an empty setting becomes 3DES, which is not one of the inner cases
        /// and so lands on managed 3DES; this path never reaches the unmanaged implementation.
        /// Every other context defers to the setting-driven overload.
        /// </summary>
        public string Get_Encrypted_Val(PelroRioCyptoContext EncyptionContext)
        {
            ThrowExceptionIfCryptoParamIsNothing();

            try
            {
                switch (EncyptionContext)
                {
                    case PelroRioCyptoContext.PelroRioLicenseString:
                        string PassAlgo = PELRORIO_INI_READER.Instance().Read("Backend", "CryptoAlgorithmForLicensePatch", "").Trim();
                        // Set the default algorithm to 3DES
                        if (PassAlgo.Trim() == "")
                        {
                            PassAlgo = "3DES";
                        }

                        switch (PassAlgo.Trim().ToUpper())
                        {
                            case "AES256":
                                return Get_Encrypted_Val_Managed_AES256();

                            case "3DES_MANAGED":
                                return Get_Encrypted_Value_Managed_3DES();

                            default:
                                return Get_Encrypted_Value_Managed_3DES();
                        }

                    default:
                        return Get_Encrypted_Val();
                }
            }
            catch (ApplicationException ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }



        /// <summary>
        /// Must resolve to the same implementation used for encryption, so changing
        /// PasswordCryptoAlgorithm after values are stored makes their decryption return an empty
        /// string.
        /// </summary>
        public string Get_Decrypted_Val()
        {
            ThrowExceptionIfCryptoParamIsNothing();

            try
            {
                switch (PasswordCryptoAlgorithm())
                {
                    case "3DES":
                        return Get_Decrypted_Val_UnManaged_3DES();

                    case "AES256":
                        return Get_Decrypted_Val_Managed_AES256();

                    case "3DES_MANAGED":
                        return Get_Decrypted_Val_Managed_3DES();

                    default:
                        return Get_Decrypted_Val_Managed_3DES();
                }
            }
            catch (ApplicationException ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }


        public string Get_Decrypted_Val(PelroRioCyptoContext EncyptionContext)
        {
            ThrowExceptionIfCryptoParamIsNothing();

            try
            {
                switch (EncyptionContext)
                {
                    case PelroRioCyptoContext.PelroRioLicenseString:
                        string PassAlgo = PELRORIO_INI_READER.Instance().Read("Backend", "CryptoAlgorithmForLicensePatch", "").Trim();
                        // Set the default algorithm to 3DES
                        if (PassAlgo.Trim() == "")
                        {
                            PassAlgo = "3DES";
                        }

                        switch (PassAlgo.Trim().ToUpper())
                        {
                            case "AES256":
                                return Get_Decrypted_Val_Managed_AES256();

                            case "3DES_MANAGED":
                                return Get_Decrypted_Val_Managed_3DES();

                            default:
                                return Get_Decrypted_Val_Managed_3DES();
                        }

                    default:
                        return Get_Decrypted_Val();
                }
            }
            catch (ApplicationException ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }


        /// <summary>
        /// Read on every call rather than cached; 3DES is passed as the reader's default, then the
        /// value is trimmed and upper-cased for the case labels.
        /// </summary>
        private string PasswordCryptoAlgorithm()
        {
            return PELRORIO_INI_READER.Instance().Read("Backend", "PasswordCryptoAlgorithm", "3DES").Trim().ToUpper();
        }

        #region MANAGED AES 256

        /// <summary>
        /// CryptoKey supplies the key and Password the value to decrypt; the same pair feeds the
        /// encrypt helpers in the other direction.
        /// </summary>
        private string Get_Decrypted_Val_Managed_AES256()
        {
            try
            {
                PelroRio_AES256_WITH_HASHEDKEY_Crypto oCrypto = new PelroRio_AES256_WITH_HASHEDKEY_Crypto();

                // PBKDF2 uses the overload without an algorithm name; MD5, SHA256 and any other
                // value all pass the enum name as text.
                switch (oCP.PasswordHashAlgorithm)
                {
                    case CryptoHashAlgorithm.MD5:
                        return oCrypto.Decrypt(this.CryptoParam.CryptoKey(), this.CryptoParam.Password(), this.oCP.PasswordHashAlgorithm.ToString());
                    case CryptoHashAlgorithm.SHA256:
                        return oCrypto.Decrypt(this.CryptoParam.CryptoKey(), this.CryptoParam.Password(), this.oCP.PasswordHashAlgorithm.ToString());
                    case CryptoHashAlgorithm.PBKDF2:
                        return oCrypto.Decrypt(this.CryptoParam.CryptoKey(), this.CryptoParam.Password());
                    default:
                        return oCrypto.Decrypt(this.CryptoParam.CryptoKey(), this.CryptoParam.Password(), this.oCP.PasswordHashAlgorithm.ToString());
                }
            }
            catch (Exception)
            {
                // Any failure, such as a wrong key or damaged input, comes back as an empty string
                // rather than an exception.
                return "";
            }
        }
        #endregion

        #region AES 256
        private string Get_Encrypted_Val_Managed_AES256()
        {
            try
            {
                PelroRio_AES256_WITH_HASHEDKEY_Crypto oCrypto = new PelroRio_AES256_WITH_HASHEDKEY_Crypto();
                byte[] encryptedData;

                switch (oCP.PasswordHashAlgorithm)
                {
                    case CryptoHashAlgorithm.MD5:
                        encryptedData = oCrypto.Encrypt(this.CryptoParam.CryptoKey(), this.CryptoParam.Password(), this.oCP.PasswordHashAlgorithm.ToString());
                        break;
                    case CryptoHashAlgorithm.SHA256:
                        encryptedData = oCrypto.Encrypt(this.CryptoParam.CryptoKey(), this.CryptoParam.Password(), this.oCP.PasswordHashAlgorithm.ToString());
                        break;
                    case CryptoHashAlgorithm.PBKDF2:
                        encryptedData = oCrypto.Encrypt(this.CryptoParam.CryptoKey(), this.CryptoParam.Password());
                        break;
                    default:
                        encryptedData = oCrypto.Encrypt(this.CryptoParam.CryptoKey(), this.CryptoParam.Password(), this.oCP.PasswordHashAlgorithm.ToString());
                        break;
                }

                // The cipher bytes are Base64-encoded so they can be returned and stored as a
                // string.
                return Convert.ToBase64String(encryptedData);
            }
            catch (Exception)
            {
                return string.Empty;
            }
        }
        #endregion

        #region UNMANAGED 3DES IMPLEMENTATION
        /// <summary>
        /// The wrapper takes the key in Password and the value in InBuffer; GeneratePasswordKey
        /// must succeed before DecryptData, and a false from either returns an empty string.
        /// DestroyEncryptionKey is reached only on success.
        /// </summary>
        private string Get_Decrypted_Val_UnManaged_3DES()
        {
            EncryptDecryptDNetv35 oEd = null;

            try
            {
                oEd = new EncryptDecryptDNetv35();
                oEd.Password = this.CryptoParam.CryptoKey();
                oEd.InBuffer = this.CryptoParam.Password();

                if (!oEd.GeneratePasswordKey()) return "";
                if (!oEd.DecryptData()) return "";

                oEd.DestroyEncryptionKey();

                return oEd.OutBuffer;
            }
            catch (Exception)
            {
                return "";
            }
            finally
            {
                oEd = null;
            }
        }

        /// <summary>
        /// SHA256 throws NotSupportedException outside any handler here, so it reaches the caller
        /// through Get_Encrypted_Val; MD5 and every other algorithm, PBKDF2 included, take the MD5
        /// route.
        /// </summary>
        private string Get_Encrypted_Val_UnManaged_3DES()
        {
            switch (oCP.PasswordHashAlgorithm)
            {
                case CryptoHashAlgorithm.SHA256:
                    throw new NotSupportedException("SHA256 key hashing not supported with unmanaged TripleDES implementation in PelroRio");

                case CryptoHashAlgorithm.MD5:
                    return Get_Encrypted_Value_UnManaged_3DES_MD5();

                default:
                    return Get_Encrypted_Value_UnManaged_3DES_MD5();
            }
        }

        /// <summary>
        /// Same call order as the unmanaged decrypt path; EncryptData's result is converted to a
        /// boolean, and false yields an empty string.
        /// </summary>
        private string Get_Encrypted_Value_UnManaged_3DES_MD5()
        {
            EncryptDecryptDNetv35 oEd = null;

            try
            {
                oEd = new EncryptDecryptDNetv35();
                oEd.Password = oCP.CryptoKey();
                oEd.InBuffer = oCP.Password();

                if (!oEd.GeneratePasswordKey()) return "";
                if (!Convert.ToBoolean(oEd.EncryptData())) return "";

                oEd.DestroyEncryptionKey();

                return oEd.OutBuffer;
            }
            catch (Exception)
            {
                return "";
            }
            finally
            {
                oEd = null;
            }
        }

        #endregion

        #region MANAGED 3DES IMPLEMENTATION

        /// <summary>
        /// Same dispatch as the AES-256 encrypt helper, but with the Triple DES class; the result
        /// is also Base64 text, and any failure gives an empty string.
        /// </summary>
        private string Get_Encrypted_Value_Managed_3DES()
        {
            try
            {
                PelroRio_TripleDES_WITH_HASHEDKEY_Crypto oCrypto = new PelroRio_TripleDES_WITH_HASHEDKEY_Crypto();
                byte[] encryptedData;

                switch (oCP.PasswordHashAlgorithm)
                {
                    case CryptoHashAlgorithm.MD5:
                        encryptedData = oCrypto.Encrypt(this.CryptoParam.CryptoKey(), this.CryptoParam.Password(), this.oCP.PasswordHashAlgorithm.ToString());
                        break;
                    case CryptoHashAlgorithm.SHA256:
                        encryptedData = oCrypto.Encrypt(this.CryptoParam.CryptoKey(), this.CryptoParam.Password(), this.oCP.PasswordHashAlgorithm.ToString());
                        break;
                    case CryptoHashAlgorithm.PBKDF2:
                        encryptedData = oCrypto.Encrypt(this.CryptoParam.CryptoKey(), this.CryptoParam.Password());
                        break;
                    default:
                        encryptedData = oCrypto.Encrypt(this.CryptoParam.CryptoKey(), this.CryptoParam.Password(), this.oCP.PasswordHashAlgorithm.ToString());
                        break;
                }

                return Convert.ToBase64String(encryptedData);
            }
            catch (Exception)
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Counterpart of Get_Encrypted_Value_Managed_3DES; the hash algorithm must match the one
        /// used when encrypting.
        /// </summary>
        private string Get_Decrypted_Val_Managed_3DES()
        {
            try
            {
                PelroRio_TripleDES_WITH_HASHEDKEY_Crypto oCrypto = new PelroRio_TripleDES_WITH_HASHEDKEY_Crypto();

                switch (oCP.PasswordHashAlgorithm)
                {
                    case CryptoHashAlgorithm.MD5:
                        return oCrypto.Decrypt(this.CryptoParam.CryptoKey(), this.CryptoParam.Password(), this.oCP.PasswordHashAlgorithm.ToString());
                    case CryptoHashAlgorithm.SHA256:
                        return oCrypto.Decrypt(this.CryptoParam.CryptoKey(), this.CryptoParam.Password(), this.oCP.PasswordHashAlgorithm.ToString());
                    case CryptoHashAlgorithm.PBKDF2:
                        return oCrypto.Decrypt(this.CryptoParam.CryptoKey(), this.CryptoParam.Password());
                    default:
                        return oCrypto.Decrypt(this.CryptoParam.CryptoKey(), this.CryptoParam.Password(), this.oCP.PasswordHashAlgorithm.ToString());
                }
            }
            catch (Exception)
            {
                return string.Empty;
            }
        }

        #endregion

        /// <summary>
        /// Guards only against a null parameter object; the parameter values themselves are not
        /// checked here.
        /// </summary>
        private void ThrowExceptionIfCryptoParamIsNothing()
        {
            if (oCP == null)
            {
                throw new Exception("Cryptographic parameters cannot be empty!.");
            }
        }
    }
}
