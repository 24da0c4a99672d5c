using System;
using System.Security.Cryptography.X509Certificates;
using PelroRio.NDLib.Core.Com;
using PelroRio.NDLib.CSHandler;


namespace PelroRio.NDLib.CertificateStore
{
    /// <summary>
    /// Public entry point for loading a mutual-authentication client certificate. Lookup, fallback
    /// and logging rules are all kept in CertificateStoreIdentityReader.
    /// </summary>
    public static class MutualAuthenticationCertificate
    {
        /// <summary>
        /// Works the same as the one mentioned below. Just doesn't require Logger
        /// </summary>
        public static X509Certificate2 GetFromPelroRioConfiguration(string CertificateInfoIdentifier)
        {
            // Passing a null Logger turns off every log call in the reader, since each one is
            // guarded by a null check.
            return GetFromPelroRioConfiguration(CertificateInfoIdentifier, null);
        }

        /// <summary>
        /// Finds a certificate in the certificate store described by the certificateStoreSection of App.config/Web.config
        /// </summary>
        /// <param name="CertificateInfoIdentifier">Identifier of the certificate store entry. Falls back to DEFAULT when empty or not found.</param>
        /// <param name="Logger">Optional. Debug messages are logged for each step, error messages for invalid states,
        /// e.g. missing section, unknown identifier, invalid store settings.</param>
        /// <returns>Values returned are
        /// Success = the first matching certificate.
        /// Failure = NULL.
        /// </returns>
        public static X509Certificate2 GetFromPelroRioConfiguration(string CertificateInfoIdentifier, Logger Logger)
        {
            try
            {
                // Returns null rather than throwing when the section, the identifier or the store
                // settings are not usable.
                return CertificateStoreIdentityReader.Instance().GetCertificate(CertificateInfoIdentifier, Logger);
            }
            catch (Exception)
            {
                throw;
            }
           
        }
    }
}
