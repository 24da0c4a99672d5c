/*
 * Exposes encryption and decryption as service calls over two mechanisms. Context-based calls
 * build a parameter object from the key, text and crypto context through PELRORIO_CRYPARAM_FACTORY
 * and run it through PELRORIO_ED_PROCESSOR; custom calls create a new PELRORIO_ENCRYPT_DECRYPT for
 * each call. The keyed custom pair works in mirrored steps, so text from the keyed encrypt is
 * meant to pass through the keyed decrypt. Each failure is wrapped in PelroRioServiceException and
 * logged to disk.
 */
using System;
using Microsoft.VisualBasic.CompilerServices;
using PelroRio.SVCLib.Core.Cryptography;
using PelroRio.SVCLib.Core.Com;

namespace PelroRio.Services.Crypto
{
    public class PelroRioCryptographicService : IPelroRioCryptographicService
    {
        public PelroRioCryptographicService()
        {
            
        }

        /// <summary>
        /// The crypto context is passed both into the parameter object and to the decryption call
        /// itself.
        /// </summary>
        public string GetDecryptedString(string Key, string CipherText, PelroRioCyptoContext CryptoContext) { 
            try
            {
                var cryparams = PELRORIO_CRYPARAM_FACTORY.CreateKVPairObject(Key, CipherText, CryptoContext);
                return new PELRORIO_ED_PROCESSOR(cryparams).Get_Decrypted_Val(CryptoContext);
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex, LogDestination.DISKFILE);
            }
            }
        public string GetEncryptedString(string Key, string PlainText, PelroRioCyptoContext CryptoContext) { 
            try
            {
                var cryparams = PELRORIO_CRYPARAM_FACTORY.CreateKVPairObject(Key, PlainText, CryptoContext);
                return new PELRORIO_ED_PROCESSOR(cryparams).Get_Encrypted_Val(CryptoContext);
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex, LogDestination.DISKFILE);
            }
            }
        public string GetCustomDecryptedString(string CipherText) { 
            try
            {
                return new PELRORIO_ENCRYPT_DECRYPT().Decrypt(CipherText);
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex, LogDestination.DISKFILE);
            }
            finally
            {
            }
        }
        public string GetCustomEncryptedString(string PlainText) { 
            try
            {
                return new PELRORIO_ENCRYPT_DECRYPT().Encrypt(PlainText);
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex, LogDestination.DISKFILE);
            }
            finally
            {
            }
        }
        public string GetCustomDecryptedString(string Key, string CipherText) { 
            try
            {
                PELRORIO_ENCRYPT_DECRYPT ENC_DEC = new PELRORIO_ENCRYPT_DECRYPT();
                // Runs in the reverse order of the keyed encrypt below: decrypt first, remove
                // escape characters from the result, then pass it with the key to ExtractDate.
                return ENC_DEC.ExtractDate(PelroRio.NDLib.Core.Com.Core_String.RemoveEscapeCharacter(ENC_DEC.Decrypt(CipherText)), Key);
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex, LogDestination.DISKFILE);
            }
            finally
            {
            }
        }
        public string GetCustomEncryptedString(string Key, string PlainText) {
            PELRORIO_ENCRYPT_DECRYPT ENC_DEC = null;
            try
            {
                
                ENC_DEC = new PELRORIO_ENCRYPT_DECRYPT();
                // ExpiryDateText combines the key and plain text before encryption; the keyed
                // decrypt above reverses these steps.
                return ENC_DEC.Encrypt(ENC_DEC.ExpiryDateText(Key, PlainText));
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex, LogDestination.DISKFILE);
            }
            finally
            {
                ENC_DEC = null;
            }
        }
/// <summary>
/// Works like the three-argument encrypt, but also passes the hash parameter store action to the
/// parameter factory.
/// </summary>
public string GetEncryptedString(string Key, string PlainText, PelroRioCyptoContext CryptoContext, PelroRioHashParamStoreAction HashParamStoreAction) {
            try
            {
                var cryparams = PELRORIO_CRYPARAM_FACTORY.CreateKVPairObject(Key, PlainText, CryptoContext, HashParamStoreAction);
                return new PELRORIO_ED_PROCESSOR(cryparams).Get_Encrypted_Val(CryptoContext);
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex, LogDestination.DISKFILE);
            }
        }
    }
}
