/*
 * Resolves a configured identifier to a certificate from a Windows certificate store.
 * GetCertificate reads the certificateStoreSection through ConfigurationManager and falls back to
 * the DEFAULT entry when the identifier is empty or absent. It parses the entry's strings into
 * StoreName, StoreLocation and X509FindType, then opens the store read-only and returns the first
 * match. Each step is reported to the optional Logger, and an invalid setting or missing match
 * gives null rather than an exception.
 */
using System;
using System.Configuration;
using System.Security.Cryptography.X509Certificates;
using PelroRio.NDLib.Core.Com;

namespace PelroRio.NDLib.CSHandler
{
    internal sealed class CertificateStoreIdentityReader
    {
        /// <summary>
        /// Created on the first call to Instance and then reused; it carries no other state between
        /// GetCertificate calls.
        /// </summary>
        private static CertificateStoreIdentityReader oInstance;

        internal static CertificateStoreIdentityReader Instance()
        {
            if (oInstance == null)
            {
                oInstance = new CertificateStoreIdentityReader();
            }

            return oInstance;
        }

        /// <summary>
        /// Returns null when the section is missing, the resolved identifier has no entry, any
        /// setting fails to parse, the value is empty or no certificate matches; Logger may be
        /// null.
        /// </summary>
        internal X509Certificate2 GetCertificate(string ServiceKey, Logger Logger)
        {
            try
            {
                if (Logger != null)
                {
                    Logger.LogDebugMessage(@"Certificate store identifier parameter is [" + ServiceKey + "]");
                }

                X509Certificate2 ObjXCert;
                CertificateStoreSectionManager lCertificateStoreSection = ConfigurationManager.GetSection(CertificateStoreSectionManager.SectionName) as CertificateStoreSectionManager;
                if (Logger != null && lCertificateStoreSection == null)
                {
                    Logger.LogErrorMessage(@"certificateStoreSection is not found in the configuration file!");
                }

                if (lCertificateStoreSection == null)
                {
                    return null;
                }

                // An empty or unknown key is swapped for DEFAULT, e.g. passing "billing" with no
                // such entry looks up "DEFAULT" instead; if DEFAULT is also absent the indexer
                // below returns null.
                if (string.IsNullOrEmpty(ServiceKey) || !lCertificateStoreSection.CertificateStoreIdentities.Contains(ServiceKey))
                {
                    ServiceKey = CertificateStoreSectionManager.DefaultKeyNameForCertificateIdentifier;
                }

                if (Logger != null)
                {
                    Logger.LogDebugMessage(@"Certificate store identifier parameter about to use is [" + ServiceKey + "]");
                }

                CertificateStoreIdentityElement CertificateStoreIdentity = lCertificateStoreSection.CertificateStoreIdentities[ServiceKey];
                if (CertificateStoreIdentity == null)
                {
                    if (Logger != null)
                    {
                        Logger.LogErrorMessage(@"Certificate store not found with the identifier name [" + ServiceKey + "]");
                    }

                    return null;
                }

                ObjXCert = null;

                //Parse to Enum and check for errors
                StoreLocation cStoreLocation;
                // TryParse without ignoreCase is case-sensitive, so "localmachine" fails while
                // "LocalMachine" parses; the failure is only recorded here and decides the outcome
                // further down.
                bool bStoreLocation = Enum.TryParse(CertificateStoreIdentity.StoreLocation, out cStoreLocation);
                if (Logger != null)
                {
                    Logger.LogDebugMessage(@"Certificate store location is [" + CertificateStoreIdentity.StoreLocation + @"]. Store location is [" + (bStoreLocation ? "Valid" : "Invalid") + @"]");
                }

                //Parse to Enum and check for errors
                StoreName cStoreName;
                bool bStoreName = Enum.TryParse(CertificateStoreIdentity.StoreName, out cStoreName);
                if (Logger != null)
                {
                    Logger.LogDebugMessage(@"Certificate store name is [" + CertificateStoreIdentity.StoreName + @"]. Store name is [" + (bStoreName ? "Valid" : "Invalid") + @"]");
                }

                //Parse to Enum and check for errors
                X509FindType cFindType;
                bool bFindType = Enum.TryParse(CertificateStoreIdentity.CertificateAttribFindType, out cFindType);
                if (Logger != null)
                {
                    Logger.LogDebugMessage(@"Certificate attribute find by type is [" + CertificateStoreIdentity.CertificateAttribFindType + @"]. Certificate attribute find by type is [" + (bFindType ? "Valid" : "Invalid") + @"]");
                }

                //Check for empty value       
                bool bCertificateAttribValue = CertificateStoreIdentity.CertificateAttribValue != null && CertificateStoreIdentity.CertificateAttribValue != string.Empty;
                if (Logger != null)
                {
                    Logger.LogDebugMessage(@"Certificate attribute value is [" + CertificateStoreIdentity.CertificateAttribValue + @"]. Certificate attribute value is [" + (bCertificateAttribValue ? "Non-Empty" : "Empty/Invalid") + @"]");
                }

                // If all check has passed, start initializing.
                if (bStoreLocation && bStoreName && bFindType && bCertificateAttribValue)
                {
                    //Create the store and open                    
                    X509Store CertificateStore = new X509Store(cStoreName, cStoreLocation);
                    if (Logger != null && CertificateStore == null)
                    {
                        Logger.LogErrorMessage(@"Certificate store object is null");
                    }

                    // Opened read-only because the store is only searched, never changed; the Find
                    // below needs the store open to see its certificates.
                    CertificateStore.Open(OpenFlags.ReadOnly);

                    //Select the certificate from the store
                    X509Certificate2Collection lX509Certificate2Collection = CertificateStore.Certificates.Find(cFindType, CertificateStoreIdentity.CertificateAttribValue, false);
                    if (Logger != null && lX509Certificate2Collection == null)
                    {
                        Logger.LogErrorMessage(@"Certificate collection object is null");
                    }

                    // Find was called with validOnly false, so expired or untrusted certificates
                    // also count as matches; when several match, the store's enumeration order
                    // decides which comes first.
                    if (lX509Certificate2Collection != null && lX509Certificate2Collection.Count > 0)
                    {
                        if (Logger != null)
                        {
                            Logger.LogDebugMessage(@"Certificate collection contains [" + lX509Certificate2Collection.Count + @"] certificate(s)");
                        }

                        // Only the first match is returned; e.g. three matching certificates log a
                        // count of 3 and yield index 0.
                        ObjXCert = lX509Certificate2Collection[0];
                        if (Logger != null && ObjXCert.SubjectName != null)
                        {
                            Logger.LogDebugMessage(@"Selected certificate SubjectName is [" + ObjXCert.SubjectName.Name + @"]");
                        }
                    }
                    CertificateStore.Close();
                }
                else
                {
                    if (Logger != null)
                    {
                        Logger.LogErrorMessage(@"No certificate selected!");
                    }

                    // Reached when any of the four checks failed, so a bad setting is reported
                    // only as this one error plus the earlier debug lines.
                    ObjXCert = null;
                }

                return ObjXCert;
            }
            catch (Exception ex)
            {
                // Exceptions, such as from opening the store, propagate to the caller; only the
                // checked invalid states produce null.
                throw ex;
            }
        }
    }

}
