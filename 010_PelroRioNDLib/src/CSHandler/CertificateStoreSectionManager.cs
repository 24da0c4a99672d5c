/*
 * Maps the certificateStoreSection configuration section, whose certificateStores element lists
 * certificateStore entries that the reader looks up by identifier.
 */
using System.Configuration;

namespace PelroRio.NDLib.CSHandler
{
    internal class CertificateStoreSectionManager : ConfigurationSection
    {
        internal const string SectionName = "certificateStoreSection";
        /// <summary>
        /// Identifier the reader falls back to when the requested one is empty or not listed.
        /// </summary>
        internal const string DefaultKeyNameForCertificateIdentifier = "DEFAULT";

        private const string CertificateStoreCollectionName = "certificateStores";
        private const string CertificateStoreElementName = "certificateStore";

        /// <summary>
        /// AddItemName lets entries be written as certificateStore elements instead of the default
        /// add.
        /// </summary>
        [ConfigurationProperty(CertificateStoreCollectionName)]
        [ConfigurationCollection(typeof(CertificateStoreIdentityCollection), AddItemName = CertificateStoreElementName)]
        public CertificateStoreIdentityCollection CertificateStoreIdentities
        {
            get
            {
                return (CertificateStoreIdentityCollection)base[CertificateStoreCollectionName];
            }
        }

        
    }

}
